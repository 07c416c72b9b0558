/*
 * Static helpers for the data-sheet pages. CreateTransferString and CreateTransferField carry the
 * current request's form and query-string values forward, one as a URL query string and the other
 * as hidden input elements. Each can skip a comma-separated list of field names, compared without
 * regard to case. Both read HttpContext.Current, so they only work while a request is being
 * handled. The remaining members take the last segment of a path, build an HTML navigation bar,
 * run OLE DB queries and commands on a connection the caller supplies, classify a connection
 * string by provider keyword, and copy an uploaded temporary file into a target folder.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using Share;

namespace DatasheetManage
{
    /// <summary>
    /// 公共辅助方法类。
    /// </summary>
    public static class ProgRunLib
    {
        /// <summary>
        /// Form pairs come first, then query-string pairs, joined by '&amp;'. Values are
        /// URL-encoded with Encoding.Default, the system code page, but keys are inserted as they
        /// are. Example: form a=1 and query b="x y" give "a=1&amp;b=x+y". A key present in both
        /// collections appears twice.
        /// </summary>
        public static string CreateTransferString(string strExceptionField)
        {
            string RetValue = "";
            string s;
            if (string.IsNullOrEmpty(strExceptionField))
            {
                foreach (Object key in System.Web.HttpContext.Current.Request.Form)
                {
                    s = (string)key;
                    if (s != null && !string.IsNullOrEmpty(s))
                    {
                        // The first pair gets no leading '&'. Each later pair is prefixed with
                        // one.
                        if (string.IsNullOrEmpty(RetValue)) RetValue = s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Form[s], Encoding.Default);
                        else RetValue += "&" + s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Form[s], Encoding.Default);
                    }
                }
                foreach (Object key in System.Web.HttpContext.Current.Request.QueryString)
                {
                    s = (string)key;
                    if (s != null && !string.IsNullOrEmpty(s))
                    {
                        if (string.IsNullOrEmpty(RetValue)) RetValue = s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.QueryString[s], Encoding.Default);
                        else RetValue += "&" + s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.QueryString[s], Encoding.Default);
                    }
                }
            }
            else
            {
                // Wrapping the list in commas makes IndexOf match whole names only. "id,name"
                // becomes ",id,name,", so key "Name" (",name,") is excluded, while key "na"
                // (",na,") is kept. Spaces are not trimmed, so "id, name" would not exclude
                // "name".
                strExceptionField = "," + strExceptionField.ToLower() + ",";
                foreach (Object key in System.Web.HttpContext.Current.Request.Form)
                {
                    s = (string)key;
                    if (s != null && !string.IsNullOrEmpty(s))
                    {
                        // A result below zero means the key is not in the exclusion list, so the
                        // pair is emitted.
                        if (strExceptionField.IndexOf("," + s.ToString().ToLower() + ",") < 0)
                        {
                            if (string.IsNullOrEmpty(RetValue)) RetValue = s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Form[s], Encoding.Default);
                            else RetValue += "&" + s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.Form[s], Encoding.Default);
                        }
                    }
                }
                foreach (Object key in System.Web.HttpContext.Current.Request.QueryString)
                {
                    s = (string)key;
                    if (s != null && !string.IsNullOrEmpty(s))
                    {
                        if (strExceptionField.IndexOf("," + s.ToString().ToLower() + ",") < 0)
                        {
                            if (string.IsNullOrEmpty(RetValue)) RetValue = s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.QueryString[s], Encoding.Default);
                            else RetValue += "&" + s + "=" + HttpUtility.UrlEncode(System.Web.HttpContext.Current.Request.QueryString[s], Encoding.Default);
                        }
                    }
                }
            }
            return RetValue;

        }
        public static string GetFileName(string strVirtualPath)
        {
            int i;

            // '/' is preferred, and '\\' is only searched when no '/' exists. So "a\\b/c" gives
            // "c", but "a/b\\c" gives "b\\c". A trailing separator gives an empty string, and a
            // path with no separator is returned unchanged.
            i = strVirtualPath.LastIndexOf("/");
            if (i < 0) i = strVirtualPath.LastIndexOf("\\");
            if (i < 0) return (strVirtualPath);

            return strVirtualPath.Substring(i + 1, strVirtualPath.Length - i - 1);
        }

        public static string CreateTblNavigatorBody(string strTableName, string strActionName)
        {
            // The div starts hidden. The link's navigation depends on the value returned by the
            // page's showTableList function.
            return ("<div id=\"area_Navigation\" style=\"display:none;width:100%;height:22px;background-color:sandybrown;padding:4px\">\r\n\t导航条： <a href=\"about:blank\" onclick=\"return showTableList();\" id=\"Navigation_Table_Menu\">" + strTableName + "</a> --> <span id=\"Navigation_Action\">" + strActionName + "</span>\r\n</div>\r\n");
        }

        /// <summary>
        /// Follows the same ordering and exclusion rules as CreateTransferString, but emits hidden
        /// inputs instead. The key is HTML-attribute-encoded and used as both id and name, so a key
        /// present in both form and query string yields two inputs with the same id.
        /// </summary>
        public static string CreateTransferField(string strExceptionField)
        {
            StringBuilder sb = new StringBuilder();
            Object key;
            if (string.IsNullOrEmpty(strExceptionField))
            {
                foreach (Object key_loopVariable in System.Web.HttpContext.Current.Request.Form)
                {
                    key = key_loopVariable;
                    if (key != null && !string.IsNullOrEmpty(key.ToString()))
                    {
                        sb.Append("<input type=\"hidden\" id=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(System.Web.HttpContext.Current.Request.Form[key.ToString()]) + "\" />");
                    }
                }
                foreach (Object key_loopVariable in System.Web.HttpContext.Current.Request.QueryString)
                {
                    key = key_loopVariable;
                    if (key != null && !string.IsNullOrEmpty(key.ToString()))
                    {
                        sb.Append("<input type=\"hidden\" id=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(System.Web.HttpContext.Current.Request.QueryString[key.ToString()]) + "\" />");
                    }
                }
            }
            else
            {
                // The same comma-wrapped whole-name matching as in CreateTransferString.
                string s = "," + strExceptionField.ToLower() + ",";
                foreach (Object key_loopVariable in System.Web.HttpContext.Current.Request.Form)
                {
                    key = key_loopVariable;
                    if (key != null && !string.IsNullOrEmpty(key.ToString()))
                    {
                        if (s.IndexOf("," + key.ToString().ToLower() + ",") < 0)
                        {
                            sb.Append("<input type=\"hidden\" id=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(System.Web.HttpContext.Current.Request.Form[key.ToString()]) + "\" />");
                        }
                    }
                }
                foreach (Object key_loopVariable in System.Web.HttpContext.Current.Request.QueryString)
                {
                    key = key_loopVariable;
                    if (key != null && !string.IsNullOrEmpty(key.ToString()))
                    {
                        if (s.IndexOf("," + key.ToString().ToLower() + ",") < 0)
                        {
                            sb.Append("<input type=\"hidden\" id=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(key.ToString()) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(System.Web.HttpContext.Current.Request.QueryString[key.ToString()]) + "\" />");
                        }
                    }
                }
            }
            return sb.ToString();
        }

        public static DataTable GetTable(OleDbConnection conn, string strcmdText)
        {
            DataSet objDs = new DataSet();
            OleDbDataAdapter objDa;

            objDa = new OleDbDataAdapter(strcmdText, conn);
            // DbDataAdapter.Fill opens a closed connection and closes it again afterwards. A
            // statement that returns no result set leaves the DataSet with no tables, and
            // Tables[0] then throws.
            objDa.Fill(objDs);

            return objDs.Tables[0];
        }

        public static bool ExecSQL(OleDbConnection conn, string strcmdText)
        {
            OleDbCommand objCmd;
            objCmd = new OleDbCommand(strcmdText, conn);
            // Unlike Fill, ExecuteNonQuery requires conn to be open already. Failures surface as
            // exceptions, so the method only ever returns true.
            objCmd.ExecuteNonQuery();

            return true;
        }

        public static string GetDatabaseType(string strConnString)
        {
            string lowcase = strConnString.ToLower();
            string RetValue = "";
            // The match is case-insensitive and "sqloledb" is tested first. For example,
            // "Provider=OraOLEDB.Oracle;..." gives "ORACLE", and any string with neither keyword
            // gives "".
            if (lowcase.IndexOf("sqloledb") >= 0) RetValue = "SQLSERVER";
            else if (lowcase.IndexOf("oracle") >= 0) RetValue = "ORACLE";
            return RetValue;
        }

        ///<summary>清理附件，如果路径不存在，则返回空字符串。</summary>
        public static string ClearUpAccessories(string RelativeTargetPath, string strTempFilePath, string strSrcFilePath)
        {
            // When the temporary file does not exist, the existing source path is returned
            // unchanged. An empty string is returned only when the temporary path contains no
            // separator at all.
            if (!File.Exists(IO.GetAbsolutePath(strTempFilePath))) return (strSrcFilePath);
            // Unlike GetFileName, '\\' is searched first here, and '/' is used only as a fallback.
            int i = strTempFilePath.LastIndexOf('\\');
            if (i < 0)
            {
                i = strTempFilePath.LastIndexOf('/');
                if (i < 0) return ("");
            }
            string strNewFileName = strTempFilePath.Substring(i + 1);

            //  1. 检查文件存放路径是否存在，如果不存在，则创建。
            if (!RelativeTargetPath.EndsWith("/")) RelativeTargetPath += "/";
            string tmp = IO.GetAbsolutePath(RelativeTargetPath);
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(tmp))
                Directory.CreateDirectory(tmp);


            // Overwrite is true, so a file with the same name already in the target is replaced.
            // Example: temp "tmp/x.doc" and target "files" resolve the name to "x.doc" and the
            // target to "files/", and the method returns "files/x.doc".
            File.Copy(IO.GetAbsolutePath(strTempFilePath), tmp + strNewFileName, true);
            return (RelativeTargetPath + strNewFileName);
        }
    }
}
