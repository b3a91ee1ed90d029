/*
 * Only ANTX has an explicit value, 0, so ANTR takes 1 and unset fields select ANTX.
 */
namespace IxteRel
{
	// 原始数据文件格式
	public enum EFileType
	{
		ANTX = 0,
		ANTR
	}
}
