using System;
using System.Xml.Serialization;

namespace IxteRel
{
	/// <summary>
	/// Enum values double as A4 dimensions in millimetres, so read them by casting to int.
	/// </summary>
	[Serializable]
	public enum EA4Paper : int	//A4纸张
	{
		Width = 210,	// mm
		Height = 297,	// mm
	}

	/// <summary>
	/// 导出图片信息结构体
	/// </summary>
	public struct SPITOutImgInfo
	{
		/// <summary>
		/// A default-constructed struct leaves Name null and every number zero.
		/// </summary>
		public string Name;				// 名称
		public int ImgWidth;			// 图片宽度（像素）
		public int ImgHeight;			// 图片高度（像素）
		public int WaveWidth;			// 波形宽度（像素）
		public EAxisUnit AxisUnit;		// 坐标单位
		public int ExpMultiple;			// 扩展倍数
		public bool ShowBorder;			// 显示边框
		public bool ShowInfo;			// 显示信息
		/// <summary>
		/// Derived from A4 size: for example, Width 210 mm with a zoom of 4 gives 840 pixels.
		/// </summary>
		public int Zoom;				// 放大倍数（根据A4纸张计算）
		public SPITOutImgLayout Layout; // 布局
	}
}
