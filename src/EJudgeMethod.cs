/*
 * TopOrBtm is the only member and is fixed at 1, so default(EJudgeMethod) names no member.
 */
namespace CalculationLib
{
	// 顶点判定方法
	public enum EJudgeMethod
	{
		TopOrBtm = 1
	}
}
