namespace IxteRel
{
	// 坐标轴
	public class CAxis
	{
		// 坐标轴类型
		public enum AxisType
		{
			AT_Depth = 1		// 深度（长度）轴
		}
	}
}
