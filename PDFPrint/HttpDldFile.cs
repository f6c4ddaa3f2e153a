/*
 * Copies a remote file to disk over HTTP in two requests: GetHttpLength first reads the response
 * length, then Download requests the body and writes it in 512-byte blocks. The shared lock covers
 * only choosing and creating the target file, so two concurrent downloads to the same name get
 * different files while the transfers themselves run in parallel. Callers pass the wanted path by
 * ref and must read it back afterwards, because an existing file sends the data into the temp
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PDFPrint.Tools;
namespace PDFPrint
{
    /// <summary>
    /// Downloads a remote file over HTTP into a local file, opening the target under a process-wide
    /// lock. localfile is set to the file that was written.
    /// </summary>
    public class HttpDldFile
    {
        private static object _lockobj = new object();

        /// <summary>
        /// Returns false for an empty url or a probed length of 745, and in those cases creates no
        /// file; returns true once the whole body is written. Errors from the length probe and from
        /// the transfer reach the caller as exceptions rather than as a false result.
        /// </summary>
        public bool Download(string url, ref string localfile)
        {
            bool flag = false;
            //开始位置 
            long startPosition = 0;
            //文件流 
            FileStream writeStream = null;
            Stream readStream = null;

            //获取文件的总共大小 
            long remoteFileLength = 0;

            if (String.IsNullOrEmpty(url))
            {
                return false;
            }

            // Exceptions from this probe are not caught here, so a failed probe leaves no file
            // behind.
            remoteFileLength = GetHttpLength(url);
            WriteLog.Current.LogMessage("远程数据的长度" + remoteFileLength);
            
            if (remoteFileLength == 745)
            {
                WriteLog.Current.LogError(url+"远程文件不存在");
                return false;
            }
            // Checking for the file and creating it happen under one lock, so a second thread in
            // this process sees the file the first one just created and moves to a temp name.
            lock (_lockobj)
            {
                if (System.IO.File.Exists(localfile))
                {
                    Random r = new Random();
                    var x = r.Next(1, 999);
                    // An existing localfile is never overwritten; the data goes to temp instead,
                    // and localfile is set to that name. The name uses the 12-hour clock plus 1 to
                    // 998, so 03:15:42 with 57 gives "03_15_4257.pdf". If that name is taken, a
                    // hyphen-free GUID is appended.
                    var uri = Application.StartupPath + "/temp/" + DateTime.Now.ToString("hh_mm_ss") + x + ".pdf";                   
                    // The temp folder under the startup path must already exist, because
                    // FileStream does not create directories.
                    if (System.IO.File.Exists(uri))
                    {
                        uri = Application.StartupPath + "/temp/" + DateTime.Now.ToString("hh_mm_ss") + x + Guid.NewGuid().ToString().Replace("-", string.Empty) + ".pdf";
                        writeStream = new FileStream(uri, System.IO.FileMode.Create);                        
                        startPosition = 0;
                    }
                    else
                    {
                        writeStream = new FileStream(uri, System.IO.FileMode.Create);
                        startPosition = 0;
                    }
                    localfile = uri;
                }
                else
                {
                    // FileMode.Create creates the file, or truncates one that appeared after the
                    // check through another process.
                    writeStream = new FileStream(localfile, System.IO.FileMode.Create);
                    startPosition = 0;
                }
            }
            try
            {
                //打开网络连接 
                HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                // A fixed cookie is sent with the download request only; the length probe in
                // GetHttpLength sends none.
                myRequest.Headers.Add("cookie", "user=userid=USER_ID_PLACEHOLDER&userpwd=PASSWORD_HASH_PLACEHOLDER");
                if (startPosition > 0)
                {
                    myRequest.AddRange(startPosition);//设置Range值 
                }
                //向服务器请求,获得服务器的回应数据流 
                readStream = myRequest.GetResponse().GetResponseStream();
                byte[] btArray = new byte[512];
                // Read returns 0 only at the end of the stream and may return fewer than 512
                // bytes, so each write uses contentSize; a 1300-byte body could arrive as 512, 512
                // and 276.
                int contentSize = readStream.Read(btArray, 0, btArray.Length);
                long currPosition = startPosition;
                int currPercent = 0;

                while (contentSize > 0)
                {
                    currPosition += contentSize;

                    // The guard skips the percentage when the length is 0 or -1 (no
                    // Content-Length); with 1024 of 4096 bytes read, currPercent is 25.
                    if (remoteFileLength > 0)
                    {
                        currPercent = (int)((currPosition * 100) / remoteFileLength);
                    }
                    writeStream.Write(btArray, 0, contentSize);
                    contentSize = readStream.Read(btArray, 0, btArray.Length);
                }
                flag = true;
            }
            catch (WebException ex)
            {
                // A WebException logs only its message, while other exceptions log their full
                // text; both are rethrown after logging, so flag is returned only on success.
                if (WriteLog.Current != null)
                {
                    WriteLog.Current.LogError(ex.Message);
                }
                flag = false;
                throw ex;
            }
            catch (Exception ex)
            {
                if (WriteLog.Current != null)
                {
                    WriteLog.Current.LogError(ex.ToString());
                }
                flag = false;
                throw ex;
            }
            finally
            {
                // The file and the response are closed even on failure, leaving whatever was
                // written so far on disk.
                writeStream.Close();
                if (readStream != null)
                {
                    readStream.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Sends a separate GET and keeps only the headers. It returns ContentLength for status
        /// 200, which is -1 when that header is absent, and returns 0 for any other status. Error
        /// statuses make GetResponse throw a WebException, which reaches the caller.
        /// </summary>
        private static long GetHttpLength(string url)
        {
            long length = 0;
            HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
            if (myResponse.StatusCode == HttpStatusCode.OK)
            {
                length = myResponse.ContentLength;                
            }
            myResponse.Close();

            return length;
        }
    }
}
