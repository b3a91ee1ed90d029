/*
 * This one-member enum has BtmPos as its only value, which is also its default.
 */
namespace CalculationLib
{
	// 外露长度的调整方式
	public enum EAdjustSpeedType
	{
		BtmPos
	}
}
