/*
 * Conforming is 0 and therefore the default; NotConforming is 1.
 */
namespace CalculationLib
{
	// 长度评价
	public enum ELengthEvaluation
	{
		Conforming = 0,
		NotConforming
	}
}
