/*
 * Accumulates a multipart/form-data body in memory, one part per CreateFieldData call, separated
 * by a random boundary fixed per instance.
 */
using System;
using System.IO;
using System.Text;

namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 以 multipart/form-data 构造 POST 请求的正文
    /// </summary>
    public class SimpleWebClient
    {
        private readonly string boundary = "----" + Guid.NewGuid().ToString("N");
        private readonly MemoryStream body = new MemoryStream();

        /// <summary>
        /// 向正文添加一个文件字段
        /// </summary>
        public void CreateFieldData(string name, string fullPath, string contentType, byte[] data)
        {
            // Each part is '--' plus boundary, headers, a blank line, the raw bytes and a closing
            // CRLF; name and fullPath go verbatim inside the quotes.
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name
                + "\"; filename=\"" + fullPath + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            body.Write(head, 0, head.Length);
            body.Write(data, 0, data.Length);
            body.Write(new byte[] { 13, 10 }, 0, 2);
        }
    }
}
