/*
 * Talks to an SMS gateway through HTTP form posts, as one ChannelInterface implementation.
 * Initialization reads the account serial, password and an optional base address from a
 * configuration element, and must run before Send or Receive, which use those values. Every
 * gateway call builds form fields and posts them through UploadValues to the base address plus an
 * action name. It then decodes the reply as UTF-8, drops anything before the first '<' and parses
 * the rest as XML. Send and the registration and logout calls return the integer in the reply's
 * error element, which IsSendSuccess and GetReturnDescribeByReturn interpret, while the private
 * UrlEncode helpers form-encode each field.
 */
namespace Applications.SMS
{
    using System;
    using System.IO;
    using System.Collections.Specialized;
    using System.Net;
    using System.Text;
    using System.Linq;
    using System.Xml.Linq;
    using System.Collections.Generic;

    public class HttpUrlChannelInterface : ChannelInterface
    {
        /// <summary>
        /// Account serial, sent as cdkey; set only by Initialization.
        /// </summary>
        public string SN { get; private set; }
        /// <summary>
        /// Password sent with every call; it is read from the Key element.
        /// </summary>
        public string PWD { get; private set; }
        //网关的地址: ChannelInterface 元素的 Url 设置, 默认为亿美的网关
        public string Url { get; private set; } = "http://sdkhttp.eucp.b2m.cn/sdkproxy/";
      

        /// <summary>
        /// The SN and Key elements, each with a value attribute, are required, and a missing one
        /// makes the chained access throw. Url is optional and, when present, replaces the default.
        /// Action names are appended to Url directly, so a configured address needs its trailing
        /// slash.
        /// </summary>
        public override void Initialization(XElement section)
        {
            SN = section.Element("SN").Attribute("value").Value;
            PWD = section.Element("Key").Attribute("value").Value;
            if (section.Element("Url") != null) Url = section.Element("Url").Attribute("value").Value;

        }

        /// <summary>
        /// Posts one message to sendsms.action, with the phone, the content and the task ID as
        /// addserial. The result is the gateway's error code, where 0 means success according to
        /// IsSendSuccess.
        /// </summary>
        public override int Send(Message mo)
        {
            NameValueCollection nvcData = new NameValueCollection();
       
            nvcData.Add("cdkey", SN);
            nvcData.Add("password", PWD);       
            nvcData.Add("phone", mo.mobile);
            nvcData.Add("message",  mo.content);
            nvcData.Add("addserial", mo.taskId);   
            byte[] byteResult  = UploadValues(Url + "sendsms.action", nvcData);
            String strResult = Encoding.UTF8.GetString(byteResult);
            //将返回结果用XML解析
            strResult = strResult.Substring(strResult.IndexOf("<"));
            var document = XElement.Parse(strResult);
            return int.Parse(document.Element("error").Value);
        }


        /// <summary>
        /// Fetches received messages from getmo.action and maps each message element's
        /// addSerialRev, msgcontent and srctermid to taskId, content and mobile. The list is filled
        /// only when at least one message carries a srctermid; otherwise an empty array is
        /// returned.
        /// </summary>
        public override Message[] Receive()
        {
            NameValueCollection nvcData = new NameValueCollection();
       
            nvcData.Add("cdkey", SN);
            nvcData.Add("password", PWD);
            byte[] byteResult  = UploadValues(Url + "getmo.action", nvcData);
            String strResult = Encoding.UTF8.GetString(byteResult);
            //将返回结果用XML解析
            strResult = strResult.Substring(strResult.IndexOf("<"));
            var document = XElement.Parse(strResult);
            List<Message> detailMo = new List<Message>();
            if (document.Elements("message").Elements("srctermid").Count() > 0)
            {
                foreach (XElement node in document.Elements("message"))
                {
                    detailMo.Add(new Message
                    {
                        taskId = node.Element("addSerialRev").Value,
                        content = node.Element("msgcontent").Value,
                        mobile = node.Element("srctermid").Value
                    });
                }

            }
            return detailMo.ToArray();

        }


        /// <summary>
        /// Only code 0 counts as success; every other code is treated as failure.
        /// </summary>
        public override bool IsSendSuccess(int re)
        {
            return re == 0 ? true : false;
        }


        /// <summary>
        /// Looks up a fixed description for each listed gateway code and appends the code in
        /// parentheses, so 0 gives 成功(0). Some codes share a text (20 and 21, 101 and 115, 113 and
        /// 122), and any code not listed falls to the default text.
        /// </summary>
        public override string GetReturnDescribeByReturn( int Re)
        {
            string stateDescribe = string.Empty;
            switch (Re)
            {

                case 0:
                    stateDescribe = "成功";
                    break;
                case 1:
                    stateDescribe = "失败";
                    break;
                case 2:
                    stateDescribe = "重复登录，如在同一TCP/IP连接中连续两次以上请求登录";
                    break;
                case 3:
                    stateDescribe = "超时";
                    break;
                case 4:
                    stateDescribe = "参数格式错，指命令中参数值与参数类型不符或与协议规定的范围不符";
                    break;
                case 7:
                    stateDescribe = "消息ID错";
                    break;
                case 8:
                    stateDescribe = "信息长度错";
                    break;
                case 9:
                    stateDescribe = "指令操作失败";
                    break;
                case 10:
                    stateDescribe = "客户端注册失败";
                    break;
                case 11:
                    stateDescribe = "企业信息注册失败";
                    break;
                case 12:
                    stateDescribe = "查询余额失败";
                    break;
                case 13:
                    stateDescribe = "充值失败";
                    break;
                case 14:
                    stateDescribe = "手机转移失败";
                    break;
                case 15:
                    stateDescribe = "手机扩展转移失败";
                    break;
                case 16:
                    stateDescribe = "取消转移失败";
                    break;
                case 17:
                    stateDescribe = "发送信息失败";
                    break;
                case 18:
                    stateDescribe = "发送定时信息失败";
                    break;
                case 19:
                    stateDescribe = "接收短信失败";
                    break;
                case 20:
                    stateDescribe = "审核失败";
                    break;
                case 21:
                    stateDescribe = "审核失败";
                    break;
                case 22:
                    stateDescribe = "注销失败";
                    break;
                case 23:
                    stateDescribe = "注册号码不存在";
                    break;
                case 24:
                    stateDescribe = "注册号码未注册";
                    break;
                case 25:
                    stateDescribe = "注册号码密码修改失败";
                    break;
                case 26:
                    stateDescribe = "获取代理信息错误";
                    break;
                case 27:
                    stateDescribe = "查询单条短信费用错误码";
                    break;
                case 100:
                    stateDescribe = "序列号码为空或无效";
                    break;
                case 101:
                    stateDescribe = "网络故障";
                    break;
                case 103:
                    stateDescribe = "注册企业基本信息失败，当软件注册号码注册成功,但整体还是失败，要重新注册";
                    break;
                case 104:
                    stateDescribe = "注册信息填写不完整";
                    break;
                case 107:
                    stateDescribe = "手机号码为空或者超过1000个";
                    break;
                case 108:
                    stateDescribe = "手机号码分割符号不正确";
                    break;
                case 109:
                    stateDescribe = "部分手机号码不正确，已删除，其余手机号码发送成功";
                    break;
                case 110:
                    stateDescribe = "短信内容为空或超长";
                    break;
                case 111:
                    stateDescribe = "附加号码过长（15位）";
                    break;
                case 113:
                    stateDescribe = "接口调用异常";
                    break;
                case 114:
                    stateDescribe = "得到标识错误";
                    break;
                case 115:
                    stateDescribe = "网络故障";
                    break;
                case 122:
                    stateDescribe = "接口调用异常";
                    break;
                case 125:
                    stateDescribe = "初始化通讯SOCKET失败";
                    break;
                case 126:
                    stateDescribe = "获取响应值失败";
                    break;
                case 999:
                    stateDescribe = "调用频率过快";
                    break;
                default:
                    stateDescribe = "未知异常";
                    break;
            }
            return stateDescribe + string.Format("({0})", Re);
        }


        /// <summary>
        /// Posts enterprise registration details to registdetailinfo.action. The SN and PWD
        /// parameters shadow the properties of the same names, so the credentials passed in are
        /// sent, not the configured ones.
        /// </summary>
        public int registDetailInfo(string SN, string PWD, string EntName, string LinkMan, string Phone, string Mobile, string Email, string Fax, string sAddress, string Postcode)
        {
                     
            NameValueCollection nvcData = new NameValueCollection();
            nvcData.Add("cdkey", SN);
            nvcData.Add("password", PWD);
            nvcData.Add("ename", EntName);       
            nvcData.Add("linkman", LinkMan);       
            nvcData.Add("phonenum", Phone);
            nvcData.Add("mobile", Mobile);
            nvcData.Add("email", Email);
            nvcData.Add("fax", Fax);   
            nvcData.Add("address", sAddress);            
            nvcData.Add("postcode", Postcode);           
            byte[] byteResult = UploadValues(Url + "registdetailinfo.action", nvcData);
            String strResult = Encoding.UTF8.GetString(byteResult);
            //将返回结果用XML解析
            strResult = strResult.Substring(strResult.IndexOf("<"));
            var document = XElement.Parse(strResult);
            return int.Parse(document.Element("error").Value);
        }

        /// <summary>
        /// Posts the passed serial and password to regist.action and returns the error code from
        /// the reply.
        /// </summary>
        public int registEx(string SN, string KEY, string PWD)
        {

            NameValueCollection nvcData = new NameValueCollection();

            nvcData.Add("cdkey", SN);
            nvcData.Add("password", PWD);
            byte[] byteResult = UploadValues(Url + "regist.action", nvcData);
            String strResult = Encoding.UTF8.GetString(byteResult);
            //将返回结果用XML解析
            strResult = strResult.Substring(strResult.IndexOf("<"));
            var document = XElement.Parse(strResult);
            return int.Parse(document.Element("error").Value);
        }


        /// <summary>
        /// Posts the passed serial and password to logout.action; the reply is handled the same way
        /// as in Send.
        /// </summary>
        public int logout(string SN, string PWD)
        {
            NameValueCollection nvcData = new NameValueCollection();
            nvcData.Add("cdkey", SN);
            nvcData.Add("password", PWD);
            byte[] byteResult = UploadValues(Url + "logout.action", nvcData);
            String strResult = Encoding.UTF8.GetString(byteResult);
       
            strResult = strResult.Substring(strResult.IndexOf("<"));
            var document = XElement.Parse(strResult);
            return int.Parse(document.Element("error").Value);
        }


        /// <summary>
        /// Posts the form data synchronously and returns the raw response body; the caller decodes
        /// it.
        /// </summary>
        public byte[] UploadValues(string address, NameValueCollection data)
        {
            WebRequest req = WebRequest.Create(address);
            // Halves the request's default timeout; for an HttpWebRequest the default of 100
            // seconds becomes 50.
            req.Timeout = req.Timeout / 2;
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            String Separator = string.Empty;

            StringBuilder sb = new StringBuilder();
            // Builds key=value pairs joined by '&': Separator is empty before the first pair and
            // '&' after it, giving for example cdkey=A&password=B.
            foreach (string key in data.AllKeys)
            {
                sb.Append(Separator);
                sb.Append(HttpUrlChannelInterface.UrlEncode(key));
                sb.Append("=");
                sb.Append(HttpUrlChannelInterface.UrlEncode(data[key]));
                Separator = "&";
            }
            // ASCII is enough because UrlEncode output holds only ASCII characters, so
            // ContentLength equals the number of characters.
            byte[] result = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
            req.ContentLength = result.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(result, 0, result.Length);
            }
            using (WebResponse response = req.GetResponse())
            {
                Stream stream = response.GetResponseStream();
                // A negative ContentLength means the length is unknown, so the whole stream is
                // copied into memory instead.
                if (response.ContentLength < 0)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        stream.CopyTo(ms);
                        stream.Close();
                        return ms.ToArray();
                    }
                }
                // With a known length, reading loops because Read may return fewer bytes than
                // asked. If the stream ends early, the rest of the buffer stays zero and is still
                // returned.
                byte[] ret = new byte[response.ContentLength];
                int totalBytesToRead = (int)response.ContentLength;
                int bytesRead = 0;
                while (totalBytesToRead > 0)
                {
                    int n1 = stream.Read(ret, bytesRead, totalBytesToRead);
                    if (n1 == 0)
                    {
                        break;
                    }
                    bytesRead += n1;
                    totalBytesToRead -= n1;
                }
                stream.Close();
                response.Close();
                return ret;
            }
        }

        /// <summary>
        /// Encodes the string's UTF-8 bytes; null passes through as null.
        /// </summary>
        private static String UrlEncode(String str)
        {
            if (str == null)
                return null;
            return UrlEncode(str, Encoding.UTF8);
        }
        private static String UrlEncode(String str, Encoding e)
        {
            if (str == null)
                return null;
            return Encoding.ASCII.GetString(UrlEncodeToBytes(str, e));
        }
        private static byte[] UrlEncodeToBytes(string str, Encoding e)
        {
            if (str == null)
                return null;
            byte[] bytes = e.GetBytes(str);
            return HttpUrlChannelInterface.UrlEncodeBytesToBytesInternal(bytes, 0, bytes.Length, false);
        }

        /// <summary>
        /// Works in two passes: the first counts spaces and bytes failing IsSafe to size the
        /// output, and the second writes it. Spaces become '+' and keep one byte, while other
        /// failing bytes become %XX and grow by two. Example: "a b&amp;" (bytes 61 20 62 26) has
        /// one space and one other, so 4 + 2 = 6 bytes: a+b%26. When nothing needs changing and
        /// alwaysCreateReturnValue is false, the input array itself is returned.
        /// </summary>
        private static byte[] UrlEncodeBytesToBytesInternal(byte[] bytes, int offset, int count, bool alwaysCreateReturnValue)
        {
            int cSpaces = 0;
            int cUnsafe = 0;
            for (int i = 0; i < count; i++)
            {
                // Each byte is tested as a char, so UTF-8 bytes of 0x80 and above always fail
                // IsSafe and are percent-encoded; é, for example, becomes %c3%a9.
                char ch = (char)bytes[offset + i];
                if (ch == ' ')
                    cSpaces++;
                else if (!IsSafe(ch))
                    cUnsafe++;
            }
            if (!alwaysCreateReturnValue && cSpaces == 0 && cUnsafe == 0)
                return bytes;
            byte[] expandedBytes = new byte[count + cUnsafe * 2];
            int pos = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = bytes[offset + i];
                char ch = (char)b;
                if (IsSafe(ch))
                {
                    expandedBytes[pos++] = b;
                }
                else if (ch == ' ')
                {
                    expandedBytes[pos++] = (byte)'+';
                }
                else
                {
                    expandedBytes[pos++] = (byte)'%';
                    // Writes the high nibble, then the low nibble; 0x26 gives 2 and 6.
                    expandedBytes[pos++] = (byte)HttpUrlChannelInterface.IntToHex(b >> 4 & 15);
                    expandedBytes[pos++] = (byte)HttpUrlChannelInterface.IntToHex(b & 15);
                }
            }
            return expandedBytes;

        }
        /// <summary>
        /// Letters, digits and ! ' ( ) * - . _ pass through unencoded; the caller turns spaces into
        /// '+' and everything else into %XX.
        /// </summary>
        private static bool IsSafe(char ch)
        {
            return ch >= 'a' && ch <= 'z' || ch >= 'A' && ch <= 'Z' || ch >= '0' && ch <= '9' ||
            ch == '!' || ch == '\'' || ch == '(' || ch == ')' || ch == '*' ||
            ch == '-' || ch == '.' || ch == '_';
        }
        /// <summary>
        /// Maps 0–9 to '0'–'9' (48 is '0') and 10–15 to lowercase 'a'–'f' (97 is 'a'); for example,
        /// 12 gives 'c'.
        /// </summary>
        private static char IntToHex(int n)
        {
            if (n <= 9)
                return (char)(n + 48);
            else
                return (char)(n - 10 + 97);

        }

    }
}
