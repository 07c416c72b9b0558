/*
 * Posts the caller's form values and files to a URL as a single multipart/form-data request, then
 * reads and discards the response. The caller fills Headers, Values and Files before calling
 * Submit. Submit builds the whole body in memory, sets its length, and sends it. Submit does not
 * clear these collections, so a second call sends the same parts again. Timeout is in
 * milliseconds, and the constructor's default of 100000 is 100 seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace JALSALIA.Net
{
    ///<summary>以 multipart/form-data 方式提交表单值和文件; 服务器答错误状态时 Submit 抛出 WebException</summary>
    public class WebClient
    {
        public WebClient()
        {
            Headers = new NameValueCollection();
            Values = new NameValueCollection();
            Files = new List<FileInfo>();
            Timeout = 100000;
        }

        public NameValueCollection Headers { get; private set; }
        public NameValueCollection Values { get; private set; }
        public List<FileInfo> Files { get; private set; }
        ///<summary>超时 (毫秒)</summary>
        public int Timeout { get; set; }

        public void Submit(string url)
        {
            // The boundary is four dashes followed by a GUID in "N" format (32 hex digits), so it
            // is unlikely to appear inside any part's content.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = Timeout;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Headers.Add(Headers);
            // The body is buffered in memory so that ContentLength can be set before the request
            // stream is opened.
            using (MemoryStream body = new MemoryStream())
            {
                foreach (string name in Values)
                {
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + Values[name] + "\r\n");
                }
                foreach (FileInfo file in Files)
                {
                    // The file's Name, which has no directory, is used as both the form field name
                    // and the filename, and every file is sent as application/octet-stream.
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Name + "\"; filename=\"" + file.Name + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    byte[] data = File.ReadAllBytes(file.FullName);
                    body.Write(data, 0, data.Length);
                    Write(body, "\r\n");
                }
                // The closing delimiter is the boundary followed by "--", which ends the multipart
                // body.
                Write(body, "--" + boundary + "--\r\n");
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    body.WriteTo(stream);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // The response is read to its end only to drain it before the response and reader
                // are disposed; its text is not used.
                reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Text is encoded as UTF-8, so non-ASCII field names, values and file names go out as
        /// multibyte UTF-8 sequences.
        /// </summary>
        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
