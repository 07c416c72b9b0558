/*
 * Builds C# and HTML source text as strings, which are concatenated into a table's edit page and
 * its save/delete handler. All of it is driven by a table XML node and its Field children. Every
 * field becomes a variable and form item named table_field, and key fields (FldKey '1') also get a
 * table_field_old copy. Several fragments open or close a string literal of the surrounding
 * generated code, so each must be spliced in at its intended place. Indentation comes from
 * BaseFuncLib.CreateTabs and optional attributes are read through BaseFuncLib.GetAttributeValue.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace DatasheetManage
{
    /// <summary>
    /// 脚本片段: ScriptBuilder 用它们拼出表的编辑页 (.aspx) 与保存、删除处理程序 (.ashx).
    /// 表的配置: Table @TblName, 其下 Field @FldName @FldCaption @FldKey ("1" 为关键字段) @FldEdit @FldAutoIncrement @FldHtmlTag @FldType,
    /// Field/Control[@type] @DictCode @Mode. 生成的代码里字段的变量与表单项都名为 表名_字段名, 关键字段原来的值为 表名_字段名_old,
    /// 控件的 HTML 在变量 表名_字段名_str 中
    /// </summary>
    public static class ScriptSegment
    {
        /// <summary>
        /// Reads both attributes directly, so a missing TblName or FldName throws a
        /// NullReferenceException. For example, table Orders with field Id gives Orders_Id.
        /// </summary>
        private static string VarName(System.Xml.XmlNode tableNode, System.Xml.XmlNode fieldNode)
        {
            return tableNode.Attributes["TblName"].Value + "_" + fieldNode.Attributes["FldName"].Value;
        }

        /// <summary>
        /// Lists key-field variable names in document order with the suffix appended. The list is
        /// empty when no field has FldKey '1'.
        /// </summary>
        private static List<string> KeyVarNames(System.Xml.XmlNode tableNode, string suffix)
        {
            List<string> names = new List<string>();
            foreach (System.Xml.XmlNode fieldNode in tableNode.SelectNodes("./Field[@FldKey='1']"))
                names.Add(VarName(tableNode, fieldNode) + suffix);
            return names;
        }

        /// <summary>
        /// 表的全部字段 (表名_字段名, 逗号分隔): 转带其它参数时除去它们
        /// </summary>
        public static string CreateException(System.Xml.XmlNode tableNode)
        {
            List<string> names = new List<string>();
            foreach (System.Xml.XmlNode fieldNode in tableNode.SelectNodes("./Field"))
                names.Add(VarName(tableNode, fieldNode));
            // Returns an empty string for a table with no Field children.
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 关键字段原来的值的表单项 (逗号分隔)
        /// </summary>
        public static string CreateKeyException(System.Xml.XmlNode tableNode, string suffix)
        {
            return string.Join(",", KeyVarNames(tableNode, suffix).ToArray());
        }

        /// <summary>
        /// 按关键字段查询的条件: 接在 "select * from 表 where 之后, 并结束该字符串
        /// </summary>
        public static string CreateKeyWhereString(System.Xml.XmlNode tableNode)
        {
            // Uses an empty suffix, so the conditions compare against the current field variables,
            // not the _old ones.
            return CreateKeyWhereString(tableNode, "");
        }

        public static string CreateKeyWhereString(System.Xml.XmlNode tableNode, string suffix)
        {
            List<string> where = new List<string>();
            // Each key field yields generated code like [Id] = '" + Orders_Id_old.Replace("'",
            // "''") + "'. Doubling single quotes keeps the value inside its SQL literal.
            foreach (System.Xml.XmlNode fieldNode in tableNode.SelectNodes("./Field[@FldKey='1']"))
                where.Add("[" + fieldNode.Attributes["FldName"].Value + "] = '\" + " + VarName(tableNode, fieldNode) + suffix + ".Replace(\"'\", \"''\") + \"'");
            // The trailing quote closes the caller's string literal. For keys A and B the result
            // reads [A] = '...' and [B] = '...'".
            return string.Join(" and ", where.ToArray()) + "\"";
        }

        /// <summary>
        /// 编辑页中以隐藏项带上关键字段原来的值
        /// </summary>
        public static string CreateKeyTransfer(System.Xml.XmlNode tableNode, int tabs)
        {
            StringBuilder sb = new StringBuilder();
            // Writes one hidden input per key field carrying its current value, attribute-encoded.
            // The handler reads it back as table_field_old through CreateKeyVarDef, so a record
            // whose key was edited can still be found by its original key.
            foreach (string name in KeyVarNames(tableNode, ""))
                sb.Append(BaseFuncLib.CreateTabs(tabs) + string.Format("<input type=\"hidden\" id=\"{0}_old\" name=\"{0}_old\" value=\"<%=HttpUtility.HtmlAttributeEncode({0})%>\" />\r\n", name));
            return sb.ToString();
        }

        /// <summary>
        /// 处理程序中取关键字段原来的值
        /// </summary>
        public static string CreateKeyVarDef(System.Xml.XmlNode tableNode)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string name in KeyVarNames(tableNode, "_old"))
                sb.Append("          string " + name + " = " + RequestValue(name) + ";\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 记录的附件文件夹 (接在保存路径之后): "表名/" + 关键字段值 (多个以 _ 连接) + "/"
        /// </summary>
        public static string CreateKeyCombs(System.Xml.XmlNode tableNode)
        {
            // For example, table Orders with keys Id and Line gives "Orders/" + Orders_Id + "_" +
            // Orders_Line + "/".
            return "\"" + tableNode.Attributes["TblName"].Value + "/\" + " + string.Join(" + \"_\" + ", KeyVarNames(tableNode, "").ToArray()) + " + \"/\"";
        }

        /// <summary>
        /// 返回页地址中的关键字段参数 (在字符串中: 先结束, 再接上)
        /// </summary>
        public static string CreateKeyQueryString(System.Xml.XmlNode tableNode)
        {
            List<string> pairs = new List<string>();
            foreach (string name in KeyVarNames(tableNode, ""))
                pairs.Add(name + "=\" + HttpUtility.UrlEncode(" + name + ") + \"");
            return string.Join("&", pairs.ToArray());
        }

        private static string RequestValue(string name)
        {
            // The generated expression reads the named item through the request indexer and
            // substitutes an empty string when it is absent.
            return "(System.Web.HttpContext.Current.Request[\"" + name + "\"] ?? \"\")";
        }

        /// <summary>
        /// 各字段的变量, 初值取自请求
        /// </summary>
        public static string CreateRequestVarDef(System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList, int tabs)
        {
            StringBuilder sb = new StringBuilder();
            // Declares variables only for the supplied node list, which can be a subset of the
            // table's fields. The names still take TblName from tableNode.
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList)
                sb.Append(BaseFuncLib.CreateTabs(tabs) + "string " + VarName(tableNode, fieldNode) + " = " + RequestValue(VarName(tableNode, fieldNode)) + ";\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 各字段控件 HTML 的变量
        /// </summary>
        public static string CreateVarControlDef(System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList, int tabs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList)
                sb.Append(BaseFuncLib.CreateTabs(tabs) + "string " + VarName(tableNode, fieldNode) + "_str = \"\";\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 字段的编辑控件: 按 FldHtmlTag 所指的控件 (text, textarea, select [DictCode: 数据字典的下级], file, editor [Mode office/excel 为文档])
        /// </summary>
        public static string GetField(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList, System.Xml.XmlNode fieldNode, int tabs, string mode)
        {
            string name = VarName(tableNode, fieldNode);
            string t = BaseFuncLib.CreateTabs(tabs);
            // View mode ignores the control type and only HTML-encodes the value into the _str
            // variable.
            if (mode == "view")
                return t + name + "_str = HttpUtility.HtmlEncode(" + name + ");\r\n";

            // Any FldHtmlTag other than the handled types falls through to the plain text input at
            // the end.
            string type = BaseFuncLib.GetAttributeValue(fieldNode, "FldHtmlTag").ToLower();
            // The Control child whose type matches the lowered tag supplies DictCode and Mode.
            System.Xml.XmlNode controlNode = fieldNode.SelectSingleNode("./Control[@type='" + type + "']");
            // The quotes are backslash-escaped because this attribute text ends up inside a string
            // literal of the generated code.
            string idName = "id=\\\"" + name + "\\\" name=\\\"" + name + "\\\"";
            string docMode = BaseFuncLib.GetAttributeValue(controlNode, "Mode").ToLower();
            // && binds tighter than ||, so this branch takes textarea, or an editor whose Mode is
            // neither office nor excel. An editor with Mode "Office" lowers to office and moves on
            // to the file branch.
            if (type == "textarea" || type == "editor" && docMode != "office" && docMode != "excel")
                return t + name + "_str = \"<textarea " + idName + " rows=\\\"5\\\" style=\\\"width:95%\\\">\" + HttpUtility.HtmlEncode(" + name + ") + \"</textarea>\";\r\n";
            // Reached by file fields and by office/excel editors. It emits a text box holding the
            // value, plus one link per non-empty |-separated path, labelled with that path's file
            // name.
            if (type == "file" || type == "editor")
                return t + name + "_str = \"<input type=\\\"text\\\" " + idName + " style=\\\"width:60%\\\" value=\\\"\" + HttpUtility.HtmlAttributeEncode(" + name + ") + \"\\\" />\";\r\n" +
                       t + "foreach (string file in " + name + ".Split('|'))\r\n" +
                       t + "\tif (file != \"\") " + name + "_str += \" <a href=\\\"\" + HttpUtility.HtmlAttributeEncode(file) + \"\\\" target=\\\"_blank\\\">\" + HttpUtility.HtmlEncode(DatasheetManage.ProgRunLib.GetFileName(file)) + \"</a>\";\r\n";
            string dictCode = BaseFuncLib.GetAttributeValue(controlNode, "DictCode");
            // A select needs a DictCode, and without one it falls to the text input. Options are
            // the children of that dictionary item after an empty first option. The option whose
            // value equals the field's current value is marked selected.
            if (type == "select" && dictCode != "")
                return t + name + "_str = \"<select " + idName + "><option value=\\\"\\\"></option>\";\r\n" +
                       t + "foreach (JALSALIA.Dictionary.Item item in JALSALIA.Dictionary.Instance.GetItem(\"" + dictCode + "\").GetChilds())\r\n" +
                       t + "\t" + name + "_str += \"<option value=\\\"\" + HttpUtility.HtmlAttributeEncode(item.Value) + \"\\\"\" + (item.Value == " + name + " ? \" selected\" : \"\") + \">\" + HttpUtility.HtmlEncode(item.Title) + \"</option>\";\r\n" +
                       t + name + "_str += \"</select>\";\r\n";
            return t + name + "_str = \"<input type=\\\"text\\\" " + idName + " value=\\\"\" + HttpUtility.HtmlAttributeEncode(" + name + ") + \"\\\" />\";\r\n";
        }

        /// <summary>
        /// 字段只显示值
        /// </summary>
        public static string GetFieldView(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList, System.Xml.XmlNode fieldNode, int tabs, string mode)
        {
            // Passes the caller's mode through unchanged, so the output is read-only only when
            // mode is "view".
            return GetField(tablesNodeList, tableNode, fieldsNodeList, fieldNode, tabs, mode);
        }

        /// <summary>
        /// 页面加载时触发上级字段的 onchange, 由它载入下级字段 (childFieldNode) 的选项
        /// </summary>
        public static string GetLoadClientScript(System.Xml.XmlNode tableNode, System.Xml.XmlNode fieldNode, System.Xml.XmlNode childFieldNode, int tabs)
        {
            string parent = "document.getElementById(\"" + VarName(tableNode, fieldNode) + "\")";
            // The existence and onchange checks stop the generated script from failing when the
            // parent element or its handler is absent. The child's name appears only as a trailing
            // JavaScript comment.
            return BaseFuncLib.CreateTabs(tabs) + "if (" + parent + " && " + parent + ".onchange) " + parent + ".onchange(); // " + VarName(tableNode, childFieldNode) + "\r\n";
        }

        /// <summary>
        /// 表格中各字段一行: 标题与控件 (flagAttribute 为 "1" 的非自动递加字段)
        /// </summary>
        public static string CreateDataRow(System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList, string flagAttribute, int tabs)
        {
            StringBuilder sb = new StringBuilder();
            string t = BaseFuncLib.CreateTabs(tabs);
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList)
            {
                // Skips fields whose flag attribute is not exactly "1", and also auto-increment
                // fields. So FldEdit='1' together with FldAutoIncrement='1' gets no row.
                if (BaseFuncLib.GetAttributeValue(fieldNode, flagAttribute) != "1" || BaseFuncLib.GetAttributeValue(fieldNode, "FldAutoIncrement") == "1")
                    continue;
                string caption = BaseFuncLib.GetAttributeValue(fieldNode, "FldCaption");
                sb.Append(t + "<tr class=\"List\" onmouseover=\"MoveClass(this,'ListOver');\" onmouseout=\"MoveClass(this,'List');\">\r\n");
                // Falls back to FldName when FldCaption is empty.
                sb.Append(t + "\t<td class=\"Head\" width=\"20%\">" + (caption == "" ? fieldNode.Attributes["FldName"].Value : caption) + "</td>\r\n");
                // Writes the _str variable as-is through <%= %>, so any encoding must already have
                // been done by GetField.
                sb.Append(t + "\t<td><%=" + VarName(tableNode, fieldNode) + "_str%></td>\r\n");
                sb.Append(t + "</tr>\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 编辑页的开头: 页面指令, 打开连接 objConn (平台的 OleDb 连接)
        /// </summary>
        public static string CreateAspxFileHeader()
        {
            // Declares objConn for the whole page. CreateAspxFileFooter, placed at the end, closes
            // it.
            return "<%@ Page Language=\"C#\" %>\r\n" +
                   "<%@ Import Namespace=\"System.Data\" %>\r\n" +
                   "<%@ Import Namespace=\"DatasheetManage\" %>\r\n" +
                   "<%\r\n" +
                   "var objConn = new AppMaker.OledbHelper().Conn;\r\n" +
                   "%>\r\n";
        }

        public static string CreateAspxFileFooter()
        {
            // Must come after every block that uses objConn, since it closes the connection.
            return "<%\r\nobjConn.Close();\r\n%>\r\n";
        }

        /// <summary>
        /// 处理程序的开头: 类, context, 连接 objConn, 附件的保存路径 strSave_Path
        /// </summary>
        public static string CreateAshxFileHeader(string className, DatasheetManage.DBConnType connType)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<%@ WebHandler Language=\"C#\" Class=\"" + className + "\" %>\r\n");
            sb.Append("using System;\r\nusing System.Collections.Generic;\r\nusing System.Web;\r\nusing DatasheetManage;\r\n\r\n");
            sb.Append("public class " + className + " : IHttpHandler\r\n{\r\n");
            sb.Append("    public void ProcessRequest(HttpContext context)\r\n    {\r\n");
            sb.Append("          context.Response.ContentType = \"text/html\";\r\n");
            // AdoDB only declares the connection and sets its connection string, leaving opening
            // to later generated code. OleDB registers the connection for disposal when the
            // response ends. Any other type declares no objConn.
            if (connType == DBConnType.AdoDB)
                sb.Append("          ADODB.Connection objConn = new ADODB.Connection();\r\n" +
                          "          objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[\"JALSALIAApplicationConnectionString(OleDb)\"].ConnectionString;\r\n");
            else if (connType == DBConnType.OleDB)
                sb.Append("          var objConn = new AppMaker.OledbHelper().Conn;\r\n" +
                          "          context.Response.RegisterForDispose(objConn);\r\n");
            // strSave_Path followed by CreateKeyCombs gives a record's folder, for example
            // /Accessories/DatasheetManage/Orders/5/.
            sb.Append("          string strSave_Path = \"/Accessories/DatasheetManage/\";\r\n");
            return sb.ToString();
        }

        public static string CreateAshxFileFooter()
        {
            // Closes ProcessRequest and the class. IsReusable returning false makes ASP.NET create
            // a new handler for each request.
            return "\r\n    }\r\n\r\n    public bool IsReusable\r\n    {\r\n        get { return false; }\r\n    }\r\n}\r\n";
        }
    }
}
