/*
 * Plain data record for one cloud file entry: numeric id, name, url, and update time kept as text.
 */
namespace IxteRel
{
    /// <summary>
    /// 云端文件信息，字段名与服务器JSON的键一致
    /// </summary>
    public class ANTFileInfo
    {
        public int id;
        public string name;
        public string url { get; set; }
        public string updateTime;
    }
}
