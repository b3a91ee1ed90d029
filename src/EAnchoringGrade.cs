/*
 * Anchoring grades run from 0 to 3, and Good is 0, so it is the enum's default.
 */
namespace CalculationLib
{
	// 锚固等级，依次对应I、II、III、IV
	public enum EAnchoringGrade
	{
		Good = 0,
		Ⅰ,
		Ⅱ,
		Ⅲ
	}
}
