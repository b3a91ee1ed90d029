/*
 * Attenuation is the only compactness method, fixed at 0 and therefore the default.
 */
namespace CalculationLib
{
	// 密实度计算方式
	public enum ECompactnessType
	{
		Attenuation = 0
	}
}
