namespace IxteRel
{
	// 旋转方向
	public enum ROTATE_DIRECTION
	{
		RD_CLOCKWISE = 1	// 顺时针
	}
}
