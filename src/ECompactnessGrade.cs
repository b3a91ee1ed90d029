/*
 * Compactness grades run from 0 to 3, and Good at 0 is the enum's default.
 */
namespace CalculationLib
{
	// 密实度等级，依次对应A、B、C、D
	public enum ECompactnessGrade
	{
		Good = 0,
		Ⅰ,
		Ⅱ,
		Ⅲ
	}
}
