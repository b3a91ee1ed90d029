/*
 * The three analysis types are numbered 0 to 2 in order, so AJustLength is the default.
 */
namespace CalculationLib
{
	// 分析方式
	public enum EAnalyseType
	{
		AJustLength,
		AJustSpeed,
		AJustPileLength
	}
}
