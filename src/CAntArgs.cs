/*
 * Holds the system arguments that CAntConfig reads from XML; each property starts with its
 * default.
 */
using System;

namespace IxteRel
{
	// 系统参数
	[Serializable]
	public class CAntArgs
	{
		public string CloudDevNo { get; set; } = "";				// 云端设备编号
		public EAxisUnit XAxisUnit { get; set; } = EAxisUnit.Time;	// 横轴单位
		public string CloudServerUrl { get; set; } = "http://203.0.113.10:9526/file/";	// 云端文件服务器地址
	}
}
