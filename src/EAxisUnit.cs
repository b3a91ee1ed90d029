namespace IxteRel
{
	// 坐标横轴单位
	public enum EAxisUnit : int
	{
		/// <summary>
		/// Length follows Time implicitly as 1; inserting a member before it would shift that
		/// value.
		/// </summary>
		Time = 0,		// 时间轴
		Length			// 长度单位
	}
}
