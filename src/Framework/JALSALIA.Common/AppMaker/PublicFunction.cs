/*
 * Static helpers for AppMaker pages that return HTML fragments: a title bar, and radio, checkbox
 * and select markup built from dictionary children, from SQL result sets or from paired comma
 * lists, plus string format checks. Connection strings are read by name from DBConn.xml under the
 * FileSavePath setting and cached in HttpRuntime.Cache. Each entry is keyed by "ConnString_" plus
 * the lowercased name and holds a two-element array of link type and connection string, with a
 * file dependency on the XML. The SQL-driven builders resolve that connection before querying
 * through OledbHelper. The control builders pass names, values and titles through HtmlText, while
 * dictionary IDs are written as they are.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Text;

namespace AppMaker
{
    /// <summary>
    /// PublicFunction 的摘要说明
    /// </summary>
    public static class PublicFunction
    {
        /// <summary>
        /// 页面标题
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static string GetHeadTitle(string title)
        {
            StringBuilder sb = new StringBuilder(1000);
            sb.Append("<table width='100%' height='30' cellspacing='0' cellpadding='0'>");
            sb.Append("<tr valign=center>");
            sb.AppendFormat("<td style=\"background-image: url(/AppMaker/Images/bg1.jpg);color: #3369C1;font-size: 12px\" align=left valign=center ID=\"strGetHeadbox\">&nbsp;");
            // A blank or whitespace-only title leaves just the non-breaking space in the cell;
            // otherwise the untrimmed title is wrapped in the bracket marks. The title must not be
            // null, because Trim is called on it.
            if (!string.IsNullOrEmpty(title.Trim()))
                sb.Append("【&nbsp;" + title + "】");
            sb.Append("</td>");
            sb.Append("</tr></table>");
            return sb.ToString();
        }

        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string str)
        {
            decimal num;
            // decimal.TryParse uses the current culture's number rules, so in en-US "1,000.5" and
            // " 12 " count as numeric, while null or an empty string returns false.
            return decimal.TryParse(str, out num); 
        }

        /// <summary>
        /// 判断字符串是否为整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsInt(this string str)
        {
            long _out;
            // Accepts any text that fits a 64-bit signed integer, such as "-42"; "3.0" and numbers
            // beyond long's range return false.
            return long.TryParse(str, out _out);
        }

        /// <summary>
        /// 判断字符串是否为日期
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsDateTime(this string str)
        {
            DateTime _out;
            // The result depends on the current culture's date formats, so the same text can pass
            // on one server and fail on another.
            return DateTime.TryParse(str, out _out);
        }

        /// <summary>
        /// 判断字符串是否为GUID格式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsGuid(this string str)
        {
            // Relies on the Guid constructor throwing for text it cannot parse; any exception,
            // including the ArgumentNullException for null, turns into false.
            try
            {
                var guid = new Guid(str);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region 获取数据料源连接
        /// <summary>
        /// 获取数据源连接
        /// </summary>
        /// <param name="connName">数据源名称</param>
        /// <param name="linkType">连接类型</param>
        /// <returns></returns>
        public static string GetConnectionString(string connName, out string linkType)
        {
            // ToLower makes the cache key ignore case, but the XPath lookup below matches the
            // element name case-sensitively, so "Main" and "main" share a cache entry only once
            // one of them has been loaded.
            var cache = HttpRuntime.Cache;
            var connString = cache["ConnString_" + connName.ToLower()];
            if (connString != null)
            {
                // Cached entries are string arrays in the order {linkType, connection string};
                // both overloads store and read this same shape.
                var conn = (string[])connString;
                linkType = conn[0];
                return conn[1];
            }
            else
            {
                var xmlDoc = new XmlDocument();
                // The XML file is loaded on every cache miss, and its path is built from the
                // FileSavePath app setting.
                xmlDoc.Load(GetSysPath() + "/AppMaker/DBConn.xml");
                var sb = new StringBuilder(1000);
                // Selects the first element anywhere in the document whose tag equals the trimmed
                // name; e.g. name "main" matches an element such as <main type="sqlserver" .../>.
                var node = xmlDoc.SelectSingleNode("//" + connName.Trim());
                if (node != null)
                {
                    // The type attribute is trimmed and lowercased, so "SqlServer " still reaches
                    // the sqlserver branch.
                    linkType = MakerFunction.GetNodeAttributeValue(node, "type").Trim().ToLower();
                    switch (linkType)
                    {
                        case "sqlserver":
                            // A non-blank connectionString attribute is used verbatim, and the
                            // break inside the if leaves the switch. Only without it is an OLE DB
                            // string assembled; e.g. server db1 and database assets give
                            // "provider=sqloledb;server=db1;database=assets;uid=...;pwd=...;".
                            if (!string.IsNullOrEmpty(MakerFunction.GetNodeAttributeValue(node, "connectionString").Trim()))
                            {
                                sb.Append(MakerFunction.GetNodeAttributeValue(node, "connectionString"));
                                break;
                            }
                            sb.Append("provider=sqloledb;server=" + MakerFunction.GetNodeAttributeValue(node, "server") + ";");
                            sb.Append("database=" + MakerFunction.GetNodeAttributeValue(node, "database") + ";");
                            sb.Append("uid=" + MakerFunction.GetNodeAttributeValue(node, "userName") + ";");
                            sb.Append("pwd=" + MakerFunction.GetNodeAttributeValue(node, "password") + ";");
                            break;
                        // For access and any other type, the still-empty builder is returned at
                        // once, so nothing is cached and linkType reports the type read from the
                        // file.
                        case "access":
                            return sb.ToString();
                        default:
                            return sb.ToString();
                    }
                    var conn = new string[] { linkType, sb.ToString() };
                    // The file dependency evicts the entry when DBConn.xml changes, so the next
                    // call rereads the file. If another request has already cached the same key,
                    // Cache.Add keeps the existing entry.
                    var cacheDependency = new CacheDependency(GetSysPath() + "/AppMaker/DBConn.xml");
                    cache.Add("ConnString_" + connName.ToLower(), conn, cacheDependency, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    // An unknown name gives an empty link type and an empty connection string, and
                    // nothing is cached, so every later call for that name loads the file again.
                    linkType = string.Empty;
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 获取数据源连接
        /// </summary>
        /// <param name="connName">数据源名称</param>
        /// <returns></returns>
        public static string GetConnectionString(string connName)
        {
            // This overload does the same lookup and shares the cache entries of the overload
            // above, but does not report the link type; an unknown name simply returns an empty
            // string.
            var cache = HttpRuntime.Cache;
            var connString = cache["ConnString_" + connName.ToLower()];
            if (connString != null)
            {
                var conn = (string[])connString;
                return conn[1];
            }
            else
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(GetSysPath() + "/AppMaker/DBConn.xml");
                var sb = new StringBuilder(1000);
                var node = xmlDoc.SelectSingleNode("//" + connName.Trim());
                var linkType = string.Empty;
                if (node != null)
                {
                    linkType = MakerFunction.GetNodeAttributeValue(node, "type").Trim().ToLower();
                    switch (linkType)
                    {
                        case "sqlserver":
                            if (!string.IsNullOrEmpty(MakerFunction.GetNodeAttributeValue(node, "connectionString").Trim()))
                            {
                                sb.Append(MakerFunction.GetNodeAttributeValue(node, "connectionString"));
                                break;
                            }
                            sb.Append("provider=sqloledb;server=" + MakerFunction.GetNodeAttributeValue(node, "server") + ";");
                            sb.Append("database=" + MakerFunction.GetNodeAttributeValue(node, "database") + ";");
                            sb.Append("uid=" + MakerFunction.GetNodeAttributeValue(node, "userName") + ";");
                            sb.Append("pwd=" + MakerFunction.GetNodeAttributeValue(node, "password") + ";");
                            break;
                        case "access":
                            return sb.ToString();
                        default:
                            return sb.ToString();
                    }
                    var conn = new string[] { linkType, sb.ToString() };
                    var cacheDependency = new CacheDependency(GetSysPath() + "/AppMaker/DBConn.xml");
                    cache.Add("ConnString_" + connName.ToLower(), conn, cacheDependency, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return sb.ToString();
            }
        }
        #endregion

        #region 和数据字典有关的方法
        /// <summary>
        /// 生成Radio格式代码 值为字典中的ID
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetRadioStringFromDictID(string id, string controlName, string defaultValue)
        {
            // A non-GUID id returns empty markup before the dictionary is consulted, so the Guid
            // constructor below cannot throw.
            if (!IsGuid(id)) return string.Empty;
            // Null becomes empty so that IndexOf below can run; an empty default checks nothing,
            // because no ID text is empty.
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbRadio = new StringBuilder(2000);
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // Selection is a substring test, so defaultValue can carry several IDs joined by
                // any separator; e.g. "idA,idB" checks both items.
                if (defaultValue.IndexOf(item.ID.ToString()) >= 0)
                    sbRadio.Append("<input type=\"radio\" name=\"" + HtmlText(controlName) + "\" value=\"" + item.ID + "\" checked=\"checked\" />" + HtmlText(item.Title));
                else
                    sbRadio.Append("<input type=\"radio\" name=\"" + HtmlText(controlName) + "\" value=\"" + item.ID + "\" />" + HtmlText(item.Title));
            }
            return sbRadio.ToString();
        }

        /// <summary>
        /// 生成Radio格式代码 值为字典中的Value
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetRadioStringFromDictValue(string id, string controlName, string defaultValue)
        {
            if (!IsGuid(id)) return string.Empty;
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbRadio = new StringBuilder(2000);
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // Here the default is trimmed and compared exactly with the value text, so only a
                // value equal to the whole default is checked.
                if (defaultValue.Trim().Equals(item.Value.ToString()))
                    sbRadio.Append("<input type=\"radio\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(item.Value) + "\" checked=\"checked\" />" + HtmlText(item.Title));
                else
                    sbRadio.Append("<input type=\"radio\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(item.Value) + "\" />" + HtmlText(item.Title));
            }
            return sbRadio.ToString();
        }

        /// <summary>
        /// 生成CheckBox格式代码 值为字典中的ID
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetCheckboxStringFromDictID(string id, string controlName, string defaultValue)
        {
            if (!IsGuid(id)) return string.Empty;
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbCheckbox = new StringBuilder(2000);
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // As with the ID radios, the substring match lets a joined list of IDs check
                // several boxes at once.
                if (defaultValue.IndexOf(item.ID.ToString()) >= 0)
                    sbCheckbox.Append("<input type=\"checkbox\" name=\"" + HtmlText(controlName) + "\" value=\"" + item.ID + "\" checked=\"checked\" />" + HtmlText(item.Title));
                else
                    sbCheckbox.Append("<input type=\"checkbox\" name=\"" + HtmlText(controlName) + "\" value=\"" + item.ID + "\" />" + HtmlText(item.Title));
            }
            return sbCheckbox.ToString();
        }

        /// <summary>
        /// 生成CheckBox格式代码 值为字典中的Value
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetCheckboxStringFromDictValue(string id, string controlName, string defaultValue)
        {
            if (!IsGuid(id)) return string.Empty;
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbCheckbox = new StringBuilder(2000);
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // Wrapping both the default list and each value in commas makes the test match
                // whole entries. With default "1,12", values "1" and "12" are checked but "2" is
                // not, although "2" occurs inside "12".
                if (("," + defaultValue + ",").IndexOf("," + item.Value.ToString() + ",") >= 0)
                    sbCheckbox.Append("<input type=\"checkbox\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(item.Value) + "\" checked=\"checked\" />" + HtmlText(item.Title));
                else
                    sbCheckbox.Append("<input type=\"checkbox\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(item.Value) + "\" />" + HtmlText(item.Title));
            }
            return sbCheckbox.ToString();
        }

        /// <summary>
        /// 生成Select格式代码 值为字典中的ID
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetSelectStringFromDictID(string id, string controlName, string defaultValue)
        {
            if (!IsGuid(id)) return string.Empty;
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbSelect = new StringBuilder(500);
            sbSelect.Append("<select name=\"" + HtmlText(controlName) + "\">");
            // The leading option has an empty value and stands for "nothing chosen"; the browser
            // shows it when no item carries the selected attribute.
            sbSelect.Append("<option value=\"\">==请选择==</option>");
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // The comparison is exact and untrimmed. Guid.ToString gives the lowercase
                // hyphenated form, so an uppercase or braced default selects nothing.
                if (defaultValue.Equals(item.ID.ToString()))
                    sbSelect.Append("<option value=\"" + item.ID + "\" selected=\"selected\" >" + HtmlText(item.Title) + "</option>");
                else
                    sbSelect.Append("<option value=\"" + item.ID + "\" >" + HtmlText(item.Title) + "</option>");
            }
            sbSelect.Append("</select>");
            return sbSelect.ToString();
        }

        /// <summary>
        /// 生成Select格式代码 值为字典中的Value
        /// </summary>
        /// <param name="id">字典节点</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetSelectStringFromDictValue(string id, string controlName, string defaultValue)
        {
            if (!IsGuid(id)) return string.Empty;
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbSelect = new StringBuilder(500);
            sbSelect.Append("<select name=\"" + HtmlText(controlName) + "\">");
            sbSelect.Append("<option value=\"\">==请选择==</option>");
            var items = JALSALIA.Dictionary.Instance.GetItem(new Guid(id)).GetChilds();
            foreach (var item in items)
            {
                // Unlike the value-based radio builder, the default is not trimmed here before it
                // is compared.
                if (defaultValue.Equals(item.Value))
                    sbSelect.Append("<option value=\"" + HtmlText(item.Value) + "\" selected=\"selected\" >" + HtmlText(item.Title) + "</option>");
                else
                    sbSelect.Append("<option value=\"" + HtmlText(item.Value) + "\" >" + HtmlText(item.Title) + "</option>");
            }
            sbSelect.Append("</select>");
            return sbSelect.ToString();
        }
        #endregion

        #region 和数据源有关的方法
        /// <summary>
        /// 生成Radio格式代码
        /// </summary>
        /// <param name="connName">连接字符串名称</param>
        /// <param name="sql">查询语句</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetRadioStringFromSql(string connName, string sql, string controlName, string defaultValue)
        {
            // An empty default checks no radio unless a row's first column renders as empty text.
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbRadio = new StringBuilder(500);
            var linkType = string.Empty;
            // The connection string is resolved by name through the cached DBConn.xml lookup, and
            // the sql text is run exactly as given.
            var obj = new OledbHelper(GetConnectionString(connName, out linkType));
            var dataTable = obj.GetDataTable(sql);
            foreach (DataRow dr in dataTable.Rows)
            {
                string value = dr[0].ToString();
                // The first column supplies each value and the second, if there is one, the label;
                // with a one-column result the value doubles as the label.
                string title = dataTable.Columns.Count > 1 ? dr[1].ToString() : dr[0].ToString();
                // Values are compared as the column's ToString text; e.g. a numeric 1 matches the
                // default "1", but " 1" does not, because the default is not trimmed.
                if (defaultValue.Equals(value))
                    sbRadio.Append("<input type=\"radio\" checked=\"checked\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(value) + "\" />" + HtmlText(title));
                else
                    sbRadio.Append("<input type=\"radio\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(value) + "\" />" + HtmlText(title));
            }
            // The table is disposed once the markup is built, and the returned string keeps
            // nothing from it.
            dataTable.Dispose();
            return sbRadio.ToString();
        }

        /// <summary>
        /// 生成CheckBox格式代码
        /// </summary>
        /// <param name="connName">连接字符串名称</param>
        /// <param name="sql">查询语句</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetCheckboxStringFromSql(string connName, string sql, string controlName, string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbCheckbox = new StringBuilder(500);
            var linkType = string.Empty;
            var obj = new OledbHelper(GetConnectionString(connName, out linkType));
            var dataTable = obj.GetDataTable(sql);
            foreach (DataRow dr in dataTable.Rows)
            {
                string value = dr[0].ToString();
                string title = dataTable.Columns.Count > 1 ? dr[1].ToString() : dr[0].ToString();
                // Unlike GetCheckboxStringFromDictValue, only a value equal to the whole default
                // is checked, so a comma-joined default checks no box unless some row's value
                // contains the same commas.
                if (defaultValue.Equals(value))
                    sbCheckbox.Append("<input type=\"checkbox\" checked=\"checked\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(value) + "\" />" + HtmlText(title));
                else
                    sbCheckbox.Append("<input type=\"checkbox\" name=\"" + HtmlText(controlName) + "\" value=\"" + HtmlText(value) + "\" />" + HtmlText(title));
            }
            dataTable.Dispose();
            return sbCheckbox.ToString();
        }

        /// <summary>
        /// 生成Select格式代码
        /// </summary>
        /// <param name="connName">连接字符串名称</param>
        /// <param name="sql">查询语句</param>
        /// <param name="controlName">控件名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetSelectStringFromSql(string connName, string sql, string controlName, string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sbSelect = new StringBuilder(500);
            sbSelect.Append("<select name=\"" + HtmlText(controlName) + "\">");
            // The empty-valued first option is added before the query runs, so an empty result
            // still gives a select with that single option.
            sbSelect.Append("<option value=\"\">==请选择==</option>");
            var linkType = string.Empty;
            var obj = new OledbHelper(GetConnectionString(connName, out linkType));
            var dataTable = obj.GetDataTable(sql);
            foreach (DataRow dr in dataTable.Rows)
            {
                string value = dr[0].ToString();
                string title = dataTable.Columns.Count > 1 ? dr[1].ToString() : dr[0].ToString();
                // Exact, untrimmed text match, so at most the rows whose first column equals the
                // default are marked selected.
                if (defaultValue.Equals(value))
                    sbSelect.Append("<option selected=\"selected\" value=\"" + HtmlText(value) + "\">" + HtmlText(title) + "</option>");
                else
                    sbSelect.Append("<option value=\"" + HtmlText(value) + "\">" + HtmlText(title) + "</option>");
            }
            dataTable.Dispose();
            // The closing tag comes after the rows, so the fragment is a complete select element
            // ready to insert.
            sbSelect.Append("</select>");
            return sbSelect.ToString();
        }
        #endregion

        #region 自定义格式
        /// <summary>
        /// 取下拉框信息
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetCustomOption(string strTitle, string strValue, string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sb = new StringBuilder(1000);
            // Titles and values are parallel comma lists, and empty entries are dropped before
            // pairing; e.g. "A,,B" with "1,2" gives A with 1 and B with 2.
            var titleArr = strTitle.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var valueArr = strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Pairing stops at the shorter list, so extra titles or values are ignored. The result
            // is bare options, and the caller wraps them in its own select.
            for (var i = 0; i < titleArr.Length && i < valueArr.Length; i++)
            {
                // The default is trimmed but list entries are not, so a value written with spaces
                // around it in strValue never matches.
                if (valueArr[i].Equals(defaultValue.Trim()))
                    sb.Append("<option value='" + HtmlText(valueArr[i]) + "' selected='selected'>" + HtmlText(titleArr[i]) + "</option>");
                else
                    sb.Append("<option value='" + HtmlText(valueArr[i]) + "'>" + HtmlText(titleArr[i]) + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取Radio信息
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetCustomRadio(string strTitle, string strValue, string defaultValue, string ctlName)
        {
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sb = new StringBuilder(1000);
            var titleArr = strTitle.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var valueArr = strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The loop runs over the titles and reads the value at the same position, so strValue
            // must hold at least as many non-empty entries as strTitle.
            for (var i = 0; i < titleArr.Length; i++)
            {
                // Only a value equal to the whole trimmed default is checked, so a comma-joined
                // default matches nothing unless one entry holds the same text.
                if (valueArr[i].Equals(defaultValue.Trim()))
                    sb.Append("<input type=\"radio\" name=\"" + HtmlText(ctlName) + "\" value='" + HtmlText(valueArr[i]) + "' checked='checked'>" + HtmlText(titleArr[i]) + "</option>");
                else
                    sb.Append("<input type=\"radio\" name=\"" + HtmlText(ctlName) + "\" value='" + HtmlText(valueArr[i]) + "'>" + HtmlText(titleArr[i]) + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取Checkbox信息
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strValue"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetCustomCheckbox(string strTitle, string strValue, string defaultValue, string ctlName)
        {
            if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
            var sb = new StringBuilder(1000);
            var titleArr = strTitle.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var valueArr = strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Titles drive the loop here as well, so the value list must be at least as long as
            // the title list.
            for (var i = 0; i < titleArr.Length; i++)
            {
                // As in GetCustomRadio, a box is checked only when its value equals the whole
                // trimmed default; no multi-value matching is done.
                if (valueArr[i].Equals(defaultValue.Trim()))
                    sb.Append("<input type=\"checkbox\" name=\"" + HtmlText(ctlName) + "\" value='" + HtmlText(valueArr[i]) + "' checked='checked'>" + HtmlText(titleArr[i]) + "</option>");
                else
                    sb.Append("<input type=\"checkbox\" name=\"" + HtmlText(ctlName) + "\" value='" + HtmlText(valueArr[i]) + "'>" + HtmlText(titleArr[i]) + "</option>");
            }
            return sb.ToString();
        }
        #endregion

        #region 获取配置文件中设置的EIIS站点保存路径
        public static string GetSysPath()
        {
            // Returns null when FileSavePath is not set; the string concatenations above then
            // yield just "/AppMaker/DBConn.xml".
            return System.Configuration.ConfigurationManager.AppSettings["FileSavePath"];
        }
        #endregion

        private static string HtmlText(object value)
        {
            // Convert.ToString turns null into an empty string before HtmlEncode, so null names,
            // values or titles render as nothing instead of throwing.
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }
    }
}
