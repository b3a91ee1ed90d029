/*
 * Reads the system arguments from an XML file and replaces the caller's object through ref, but
 * only when the file exists.
 */
using System.IO;
using System.Xml.Serialization;

namespace IxteRel
{
	// 系统参数配置文件，内容为CAntArgs的XML
	public class CAntConfig
	{
		private string _path;

		public CAntConfig(string path)
		{
			_path = path;
		}

		// 读取系统参数，文件不存在时保留默认值
		public void ReadSysArgs(ref CAntArgs args)
		{
			if (!File.Exists(_path)) return;
			using (FileStream fs = File.OpenRead(_path))
			{
				// A file that does not hold valid CAntArgs XML makes Deserialize throw, and args
				// is then left as it was.
				args = (CAntArgs)new XmlSerializer(typeof(CAntArgs)).Deserialize(fs);
			}
		}
	}
}
