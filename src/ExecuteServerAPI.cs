/*
 * Sends a blocking POST request whose form body is data encoded as UTF-8, and returns the whole
 * reply read as UTF-8. data is sent as given, with no URL encoding here.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace IxteRel
{
    /// <summary>
    /// 云端服务器接口：以表单数据POST到指定地址，返回应答文本
    /// </summary>
    public class ExecuteServerAPI
    {
        public string ExecuteCommand(string url, List<string> headers, string data)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            // 头信息（如charset=UTF-8）作为表单内容类型的参数
            request.ContentType = "application/x-www-form-urlencoded; " + string.Join("; ", headers);
            // A null headers list makes string.Join throw before any request is sent. An empty
            // list leaves a trailing "; " in the content type.
            byte[] body = Encoding.UTF8.GetBytes(data);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // GetResponse throws WebException for an error HTTP status, so failures reach the
            // caller as exceptions rather than as text.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
