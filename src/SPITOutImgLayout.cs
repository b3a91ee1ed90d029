namespace IxteRel
{
	// 导出图片布局
	public struct SPITOutImgLayout
	{
	}
}
