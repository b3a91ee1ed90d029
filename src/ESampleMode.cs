/*
 * Explicit codes 0 to 2 pin each mode's integer, and EndtoEnd is the default.
 */
namespace IxteRel
{
	// 采样方式
	public enum ESampleMode
	{
		EndtoEnd = 0,
		EndtoSide = 1,
		SidetoSide = 2
	}
}
