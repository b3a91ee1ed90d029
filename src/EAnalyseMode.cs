/*
 * This one-value enum has Ordinary at 0, which is the type's default.
 */
namespace CalculationLib
{
	// 分析模式
	public enum EAnalyseMode
	{
		Ordinary
	}
}
