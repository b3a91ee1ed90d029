namespace IxteRel
{
	// 密实度计算选项
	public enum ECompactnessCalType
	{
		/// <summary>
		/// The explicit values 0 and 1 keep saved options stable.
		/// </summary>
		LengthRatio = 0,		// 长度比值
		EnergyRatio = 1,		// 能量比值
	}
}
