/*
 * Downloads a file on a background thread and reports START, DOWNLOADING, END or ERROR through one
 * static event. Every report is posted to the synchronization context that DownloadFile captured,
 * so handlers subscribed from a UI thread run on that thread. All downloads share this event, and
 * a report carries no identity of its download.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace IxteRel
{
    /// <summary>
    /// 文件下载：后台下载，进度事件回到调用方线程（界面线程）上触发
    /// </summary>
    public class ServiceAPI
    {
        public delegate void DownloadFileEvenHandler(DownloadFileState state, string info);

        public static event DownloadFileEvenHandler DownloadFileEven;

        public static void DownloadFile(string url, string localPath)
        {
            // On a thread with no context, the plain SynchronizationContext posts to the thread
            // pool. Handlers then run off the calling thread, with no order guaranteed.
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            // The thread is a background thread, so an unfinished download does not keep the
            // process alive at exit.
            new Thread(() => download(url, localPath, context)) { IsBackground = true }.Start();
        }

        // START带文件大小，DOWNLOADING带已下载字节数
        private static void download(string url, string localPath, SynchronizationContext context)
        {
            try
            {
                using (WebResponse response = WebRequest.Create(url).GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream file = File.Create(localPath))
                {
                    // ContentLength is -1 when the server sends no length, so START may carry -1.
                    raise(context, DownloadFileState.START, response.ContentLength.ToString());
                    byte[] buffer = new byte[8192];
                    long total = 0;
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, count);
                        total += count;
                        // This is raised once per read with the running total, for example 8192
                        // and then 16384 after two full buffers.
                        raise(context, DownloadFileState.DOWNLOADING, total.ToString());
                    }
                }
                raise(context, DownloadFileState.END, localPath);
            }
            catch (Exception ex)
            {
                // Any failure, including one while creating the local file, ends as ERROR with the
                // message. A file that was already created stays on disk.
                raise(context, DownloadFileState.ERROR, ex.Message);
            }
        }

        private static void raise(SynchronizationContext context, DownloadFileState state, string info)
        {
            context.Post(_ => DownloadFileEven?.Invoke(state, info), null);
        }
    }
}
