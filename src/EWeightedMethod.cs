/*
 * NewMothod is fixed at 1, so the type's zero default names no member.
 */
namespace CalculationLib
{
	// 平均波计算方式，1表示参与平均
	public enum EWeightedMethod
	{
		NewMothod = 1
	}
}
