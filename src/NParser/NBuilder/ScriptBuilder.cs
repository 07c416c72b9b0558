/*
 * Generates three kinds of server files for a one-to-many tree layout, driven by XML table
 * definitions: an .aspx edit page, an .ashx save handler and .ashx delete handlers. Each method
 * starts from a Table node and finds the companion tree-structure table, the sibling Table whose
 * TblTreeNexusTbl attribute equals this table's TblName. It then builds code for both tables as
 * text, with helpers from ScriptSegment and BaseFuncLib. The edit page posts to
 * <TblName>_Edit_Save.ashx, which is the file the save generator writes, so the field and variable
 * names used in both must stay in step. Each generator writes its file under ProjectPath and
 * appends a line to OutBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Odbc;

namespace DatasheetManage
{
    /// <summary>
    /// 创建文件的内容
    /// </summary>
    public static partial class ScriptBuilder
    {
        #region 一对多树状编辑

        #region 一对多树状编辑
        /// <summary>
        /// 生成多视图编辑的脚本内容
        /// </summary>
        /// <param name="tablesNodeList"></param>
        /// <param name="tableNode"></param>
        /// <param name="fieldsNodeList"></param>
        public static void Create_M_Tree_Edit_Script(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList)
        {
            // Collects one server-side line per field of the tree-structure table, copying that
            // column from row 0 of its query result into a <table>_<field> variable.
            StringBuilder sb = new StringBuilder();

            // The name of the table being edited. Below it is used to find the tree-structure
            // table and to name the output file, form and save handler.
            string sTableName = tableNode.Attributes["TblName"].Value;
            // Selects the sibling Table whose TblTreeNexusTbl points at this table. If no such
            // sibling exists, SelectSingleNode gives null and the next line throws, so the XML
            // must define one.
            System.Xml.XmlNode tableNode1 = tableNode.ParentNode.SelectSingleNode("./Table[@TblTreeNexusTbl='" + sTableName + "']");
            System.Xml.XmlNodeList fieldsNodeList1 = tableNode1.SelectNodes("./Field");

            // Holds the server code that renders the edit controls for the tree-structure table.
            // It is placed inside the first HTML table of the page.
            StringBuilder tpf = new StringBuilder();

            // A comma-joined list of <table>_<field> names that already have client load code,
            // such as ",Node_Parent,Node_Type". It keeps a parent field's load call from being
            // emitted twice.
            string loadedFields = ""; //已生成加载脚本的字段
            string loadScript = "";
            // The exception list and key strings of the tree-structure table. They are placed in
            // the form's transfer field and hidden key inputs further down.
            string exception = ScriptSegment.CreateException(tableNode1);
            string whereQuery = ScriptSegment.CreateKeyWhereString(tableNode1);
            string keyValue = ScriptSegment.CreateKeyTransfer(tableNode1,2);

            // Prefix of the variables generated for the tree-structure table, for example
            // Node_Name for table Node and field Name.
            string sTableName1 = tableNode1.Attributes["TblName"].Value;

            // Collects hidden inputs for auto-increment fields. These fields get no edit control
            // but must still be posted back.
            string topTextAutoKeyFld = "";

            //取得指定记录.
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList1)
            {
                // Each field gets a load line, including fields that are not editable, so every
                // generated variable has a value before the HTML is rendered.
                string fldName = fieldNode.Attributes["FldName"].Value;
                // With table Node and field Name this emits: Node_Name =
                // rs_Node.Rows[0]["Name"].ToString();
                sb.Append(string.Format("{0}_{1} = rs_{0}.Rows[0][\"{1}\"].ToString();\r\n", sTableName1, fldName));
                // Only editable fields that are not auto-increment get a control. Auto-increment
                // fields are handled by the hidden-input step at the end of the loop.
                if (fieldNode.Attributes["FldEdit"].Value.Equals("1") && fieldNode.Attributes["FldAutoIncrement"].Value.Equals("0"))
                {
                    //为非树型关键字段.
                    if (!tableNode1.Attributes["TblTreeChildFld"].Value.Equals(fldName))
                    {
                        // An ordinary editable field gets an edit-mode control, built at indent
                        // level 3.
                        tpf.Append(ScriptSegment.GetField(tablesNodeList, tableNode1, fieldsNodeList1, fieldNode, 3, "edit"));
                        // Looks for any field of the same table whose control names this field as
                        // its FldParentFld. Such a field is a dependent (cascading) control, and
                        // this field needs load code on the client.
                        foreach (System.Xml.XmlNode fieldNode2 in fieldsNodeList1)
                        {
                            // Picks the Control child whose type matches the field's FldHtmlTag,
                            // compared in lower case.
                            System.Xml.XmlNode controlNode = fieldNode2.SelectSingleNode("./Control[@type='" + BaseFuncLib.GetAttributeValue(fieldNode2, "FldHtmlTag").ToLower() + "']");
                            // GetAttributeValue is used here, and not the Attributes indexer,
                            // because many fields have no matching Control or no FldParentFld
                            // attribute.
                            if (BaseFuncLib.GetAttributeValue(controlNode, "FldParentFld").Equals(fldName))
                            {
                                //排除字典表及无下接的情况
                                if (string.IsNullOrEmpty(controlNode.Attributes["DictCode"].Value))
                                {   
                                    // The list is wrapped in commas on both sides so that only
                                    // whole names match. With list ",Node_A" and name Node_A the
                                    // test string ",,Node_A," contains ",Node_A,", so nothing is
                                    // added again.
                                    if(("," + loadedFields + ",").IndexOf("," + sTableName1 + "_" + fldName + ",") < 0)
                                    {
                                        // The load code is added to the one page-wide loadScript
                                        // that the child loop also appends to.
                                        loadScript += ScriptSegment.GetLoadClientScript(tableNode1, fieldNode, fieldNode2, 1);
                                        loadedFields += "," + sTableName1 + "_" + fldName;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The tree child key field (TblTreeChildFld) is shown read-only in view
                        // mode, so the key of the tree node cannot be changed from this page.
                        tpf.Append(ScriptSegment.GetFieldView(tablesNodeList, tableNode1, fieldsNodeList1, fieldNode, 3, "view"));
                        tpf.Append("\r\n");
                        // The read-only key also gets a hidden input with the same id and name, so
                        // its value is still posted to the save handler.
                        tpf.Append("\t\t\t" + sTableName1 + "_" + fieldNode.Attributes["FldName"].Value + "_str += \"<input type=\\\"hidden\\\" id=\\\"" + sTableName1 + "_" + fieldNode.Attributes["FldName"].Value + "\\\" + name=\\\"" + sTableName1 + "_" + fieldNode.Attributes["FldName"].Value + "\\\" value=\\\"\" + " + sTableName1 + "_" + fieldNode.Attributes["FldName"].Value + " + \"\\\">\";\r\n");
                    }
                }

                //处理自动递加字段.
                if (fieldNode.Attributes["FldAutoIncrement"].Value.Equals("1"))
                    topTextAutoKeyFld += 
                        string.Format("\t\t<input type=\"hidden\" id=\"{0}_{1}\" name=\"{0}_{1}\" value=\"<%={0}_{1}%>\" />\r\n", sTableName1, fldName);
                        
            }

            //child node
            string whereQuery1 = ScriptSegment.CreateKeyWhereString(tableNode);
            // Same steps for the child (detail) table itself. These strings, builders and lists
            // are separate, so its variables and load tracking do not mix with the tree-structure
            // table's.
            string keyValue1 = ScriptSegment.CreateKeyTransfer(tableNode, 2);
            StringBuilder sb2 = new StringBuilder();
            StringBuilder sb3 = new StringBuilder();
            string topTextAutoKeyFld1 = "";
            string loadedFields1 = ""; //已生成加载脚本的字段
            string exception1 = ScriptSegment.CreateException(tableNode);
            // Walks the detail table's fields in the same way as the first loop, writing into sb2
            // (row loads) and sb3 (controls).
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList)
            {
                string fldName = fieldNode.Attributes["FldName"].Value;
                // With detail table Item and field Qty this emits: Item_Qty =
                // rs_Item.Rows[0]["Qty"].ToString();
                sb2.Append(string.Format("{0}_{1} = rs_{0}.Rows[0][\"{1}\"].ToString();\r\n", sTableName, fldName));
                // Same filter as in the first loop: editable and not auto-increment.
                if (fieldNode.Attributes["FldEdit"].Value.Equals("1") && fieldNode.Attributes["FldAutoIncrement"].Value.Equals("0"))
                {
                    //为非树型关键字段.
                    if (!BaseFuncLib.GetAttributeValue(tableNode1, "TblTreeNexusChildFld").Equals(fldName))
                    {
                        // The read-only test uses the tree-structure table's TblTreeNexusChildFld.
                        // That field is the detail table's link to the tree node, so it is shown
                        // but not edited.
                        sb3.Append(ScriptSegment.GetField(tablesNodeList, tableNode, fieldsNodeList, fieldNode, 3, "edit"));
                        // Same search for dependent controls, this time among the detail table's
                        // fields.
                        foreach (System.Xml.XmlNode fieldNode2 in fieldsNodeList)
                        {
                            System.Xml.XmlNode controlNode = fieldNode2.SelectSingleNode("./Control[@type='" + BaseFuncLib.GetAttributeValue(fieldNode2, "FldHtmlTag").ToLower() + "']");
                            if (BaseFuncLib.GetAttributeValue(controlNode, "FldParentFld").Equals(fldName))
                            {
                                //排除字典表及无下接的情况
                                if (string.IsNullOrEmpty(controlNode.Attributes["DictCode"].Value))
                                {
                                    // The duplicate check uses loadedFields1, the detail table's
                                    // own list. Its names carry the detail table prefix, so they
                                    // cannot clash with the first list anyway.
                                    if (("," + loadedFields1 + ",").IndexOf("," + sTableName + "_" + fldName + ",") < 0)
                                    {
                                        // The code is still added to the shared loadScript, so a
                                        // single window_onload runs the load code of both tables.
                                        loadScript += ScriptSegment.GetLoadClientScript(tableNode, fieldNode, fieldNode2, 1);
                                        loadedFields1 += "," + sTableName + "_" + fldName;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The link field is shown in view mode, with a hidden input holding its
                        // value for the post.
                        sb3.Append(ScriptSegment.GetFieldView(tablesNodeList, tableNode, fieldsNodeList, fieldNode, 3, "view"));
                        sb3.Append("\r\n");
                        sb3.Append("\t\t\t" + sTableName + "_" + fieldNode.Attributes["FldName"].Value + "_str += \"<input type=\\\"hidden\\\" id=\\\"" + sTableName + "_" + fieldNode.Attributes["FldName"].Value + "\\\" + name=\\\"" + sTableName + "_" + fieldNode.Attributes["FldName"].Value + "\\\" value=\\\"\" + " + sTableName + "_" + fieldNode.Attributes["FldName"].Value + " + \"\\\">\";\r\n");
                    }
                }

                //处理自动递加字段.
                if (fieldNode.Attributes["FldAutoIncrement"].Value.Equals("1"))
                    topTextAutoKeyFld1 +=
                        string.Format("\t\t<input type=\"hidden\" id=\"{0}_{1}\" name=\"{0}_{1}\" value=\"<%={0}_{1}%>\" />\r\n", sTableName, fldName);

            }

            // Wraps all collected load code in window_onload, which the body's onload attribute
            // calls. If no field has dependents, the function is empty.
            string frmLoadScript = "function window_onload()\r\n{\r\n" + loadScript + "}\r\n";

            //开始生成脚本
            StringBuilder sb10 = new StringBuilder();
            // Page assembly begins. The server block must come first, because it declares and
            // fills every variable the later markup reads.
            sb10.Append(ScriptSegment.CreateAspxFileHeader());
            sb10.Append("<%\r\n");
            // Request and control variables are declared for the tree-structure table first, then
            // for the detail table.
            sb10.Append(ScriptSegment.CreateRequestVarDef(tableNode1, fieldsNodeList1, 0));
            sb10.Append(ScriptSegment.CreateVarControlDef(tableNode1, fieldsNodeList1, 0));
            sb10.Append(ScriptSegment.CreateRequestVarDef(tableNode, fieldsNodeList, 0));
            sb10.Append(ScriptSegment.CreateVarControlDef(tableNode, fieldsNodeList, 0));
            // Queries the tree-structure row by its key condition. The row-load lines in sb then
            // read row 0 of rs_<table>, so the key must match a row.
            sb10.Append("  string strSQL = \"select * from " + sTableName1 + " where " + whereQuery + ";\r\n");
            // The DataTable variable is named rs_<table>, which is the name the lines in sb refer
            // to.
            sb10.Append(string.Format("DataTable rs_{0} = DatasheetManage.ProgRunLib.GetTable(objConn, strSQL);\r\n", sTableName1));
            // These assignments must follow the query that declares rs_<table> and come before any
            // markup that prints the variables.
            sb10.Append(sb.ToString());
            // The detail table is queried second, reusing the strSQL variable declared for the
            // first query.
            sb10.Append("  strSQL = \"select * from " + sTableName + " where " + whereQuery1 + ";\r\n");
            sb10.Append(string.Format("DataTable rs_{0} = DatasheetManage.ProgRunLib.GetTable(objConn, strSQL);\r\n", sTableName));
            sb10.Append(sb2.ToString());
            // Closes the server block opened before the variable declarations.
            sb10.Append("%>\r\n");

            sb10.Append("<html>\r\n");
            sb10.Append("<head>\r\n");
            sb10.Append("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" charset=\"utf-8\">\r\n");
            sb10.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"<%=Session[\"ThemePath\"]%>/css/share.css\">\r\n");
            sb10.Append("<script type=\"text/javascript\" src=\"/PublicFunction/JALSALIALibrary/JALSALIA.js\"></script>\r\n");
            // The page title and header box use the detail table's TblCaption followed by the word
            // for "edit".
            sb10.Append("<title>" + tableNode.Attributes["TblCaption"].Value + "编辑</title>\r\n");
            sb10.Append("<script>\r\n");
            sb10.Append("<!--\r\n");
            sb10.Append("function MoveClass(src,clrName) {\r\n");
            sb10.Append("\tsrc.className = clrName;\r\n");
            sb10.Append("}\r\n");
            // Writes the window_onload function built above into the head script.
            sb10.Append(frmLoadScript);
            sb10.Append("-->\r\n");
            sb10.Append("</script>\r\n");
            sb10.Append("</head>\r\n"); 
            // onload calls window_onload, so dependent controls are filled once the page has
            // loaded.
            sb10.Append("<body leftMargin=\"0\" topMargin=\"0\" marginheight=\"0\" marginwidth=\"0\" onload=\"window_onload();\">\r\n");
            sb10.Append("<%=Share.strGetHeadbox(\"" + tableNode.Attributes["TblCaption"].Value + "编辑\")%>\r\n");
            sb10.Append("\t<br />\r\n");
            sb10.Append("\t<div class=\"DataRepeater\">\r\n");
            // The form posts to <detail table>_Edit_Save.ashx, the handler that
            // Create_M_Tree_Edit_Save_Script writes for the same table.
            sb10.Append("\t<form id=\"form_" + sTableName + "_edit\" name=\"form_" + sTableName + "_edit\" action=\"" + sTableName + "_Edit_Save.ashx\" method=\"post\">\r\n");
            // Passes the exception lists of both tables, detail first, to the runtime helper that
            // emits the transfer fields.
            sb10.Append("\t\t<%=DatasheetManage.ProgRunLib.CreateTransferField(\"" + exception1 + "," + exception + "\")%>\r\n");
            // Key hidden inputs and auto-increment hidden inputs, first for the detail table and
            // then for the tree-structure table.
            sb10.Append(keyValue1);
            sb10.Append(topTextAutoKeyFld1);
            sb10.Append(keyValue);
            sb10.Append(topTextAutoKeyFld);
            // The first HTML table holds the tree-structure table's controls, wrapped in a server
            // block because tpf holds server code.
            sb10.Append("\t\t<table id=\"" + sTableName1 + "_con\" name=\"" + sTableName1 + "_con\" align=\"center\" width=\"95%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\" class=\"Border\">\r\n");
            sb10.Append("<%\r\n");
            // Rendering code for the tree-structure table's fields, built in the first loop.
            sb10.Append(tpf.ToString());
            sb10.Append("%>\r\n");
            // Data rows for the tree-structure table, taken from its FldEdit fields at level 2.
            // The detail table below uses level 3.
            sb10.Append(ScriptSegment.CreateDataRow(tableNode1, tableNode1.SelectNodes("./Field"), "FldEdit", 2));
            sb10.Append("\t\t</table>\r\n");
            sb10.Append("\t\t<br/><br/>\r\n");
            // The second HTML table holds the detail table's controls, built in sb3.
            sb10.Append("\t\t<table id=\"" + sTableName + "_con\" name=\"" + sTableName + "_con\" align=\"center\" width=\"95%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\" class=\"Border\">\r\n");
            sb10.Append("<%\r\n");
            sb10.Append(sb3.ToString());
            sb10.Append("%>\r\n");
            // Data rows for the detail table, using the field list that was passed in.
            sb10.Append(ScriptSegment.CreateDataRow(tableNode, fieldsNodeList, "FldEdit", 3));
            sb10.Append("\t\t</table>\r\n");
            sb10.Append("\t\t<br/>\r\n");
            sb10.Append("\t\t<center>\r\n");
            // The save button disables itself before it submits the form, which stops a second
            // click from posting twice. The back button does the same before going back in
            // history.
            sb10.Append("\t\t\t<button id=\"" + sTableName + "_save_btn\" name=\"" + sTableName + "_save_btn\" onclick=\"this.disabled = true;form_" + sTableName + "_edit.submit();\">&nbsp;&nbsp;保存&nbsp;&nbsp;</button>&nbsp;\r\n");
            sb10.Append("\t\t\t<button id=\"back_btn\" name=\"back_btn\" onclick=\"this.disabled = true;history.back();\">&nbsp;&nbsp;返回&nbsp;&nbsp;</button>&nbsp;\r\n");
            sb10.Append("\t\t</center>\r\n");
            sb10.Append("\t</form>\r\n");
            sb10.Append("\t</div>\r\n");
            sb10.Append("<br />\r\n");
            sb10.Append("<br />\r\n");
            sb10.Append("</body>\r\n");
            sb10.Append("</html>\r\n");
            // The footer closes what CreateAspxFileHeader opened.
            sb10.Append(ScriptSegment.CreateAspxFileFooter());

            // Writes <detail table>_Edit.aspx under ProjectPath and logs the path.
            BaseFuncLib.CreateFile(ProjectPath + "/" + sTableName + "_Edit.aspx", sb10.ToString());
            OutBuilder.Append("生成文件:" + ProjectPath + "/" + sTableName + "_Edit.aspx\r\n");
        }
        #endregion

        #region 多视图树编辑_保存
        /// <summary>
        /// 生成多视图树编辑_保存
        /// </summary>
        /// <param name="tablesNodeList"></param>
        /// <param name="tableNode"></param>
        /// <param name="fieldsNodeList"></param>
        public static void Create_M_Tree_Edit_Save_Script(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList)
        {
            // Collects, for each field of the tree-structure table, a line that reads the saved
            // column back into its <table>_<field> variable after the update.
            string queryField = "";
            // The detail table's name. It prefixes the handler, the back-page request key and the
            // detail variables.
            string tableName = tableNode.Attributes["TblName"].Value;
            // Key pieces for the detail table. keyComb is added to strSave_Path to build
            // attachment paths, keyParameter goes on the redirect URL, and keyWhere selects the
            // row.
            string keyComb = ScriptSegment.CreateKeyCombs(tableNode);
            string keyParameter = ScriptSegment.CreateKeyQueryString(tableNode);
            // The "_old" suffix makes the WHERE clause use the key values as they were before
            // editing, so the row is still found if the key fields were changed in the form.
            string keyWhere = ScriptSegment.CreateKeyWhereString(tableNode,"_old");
            string exception = ScriptSegment.CreateException(tableNode);
            string keyVarDef = ScriptSegment.CreateKeyVarDef(tableNode);
            // The old key names are also passed to the transfer string of the response, next to
            // the exception list.
            string keyException = ScriptSegment.CreateKeyException(tableNode, "_old");
            string content = "";

            //获取修改字段
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList)
            {
                // The control matching the field's FldHtmlTag decides how its value is saved. A
                // field without that Control fails on the type check below.
                System.Xml.XmlNode controlNode = fieldNode.SelectSingleNode("./Control[@type='" + BaseFuncLib.GetAttributeValue(fieldNode, "FldHtmlTag").ToLower() + "']");
                string fldName = fieldNode.Attributes["FldName"].Value;
                // Auto-increment fields are never written back. They only appear in the key and in
                // the read-back lines.
                if (fieldNode.Attributes["FldAutoIncrement"].Value.Equals("0"))
                {
                    // A file control's value goes through Share.IO.GetCleanAccessories, together
                    // with the save path plus the row's key combination.
                    if (controlNode.Attributes["type"].Value.ToLower().Equals("file"))
                        content += "Fields.Add(\"" + fldName + "\");\r\n" +
                                   "FieldValues.Add(Share.IO.GetCleanAccessories(strSave_Path + " + keyComb + "," + tableName + "_" + fldName + "));\r\n";
                    else if (BaseFuncLib.GetAttributeValue(controlNode, "type").ToLower().Equals("editor") && (controlNode.Attributes["Mode"].Value.ToLower().Equals("office") || controlNode.Attributes["Mode"].Value.ToLower().Equals("excel")))
                        content += "Fields.Add(\"" + fldName + "\");\r\n" +
                                   "FieldValues.Add(ProgRunLib.ClearUpAccessories(strSave_Path + " + keyComb + "," + tableName + "_" + fldName + ",rs.Fields[\"" + fldName + "\"].Value.ToString()));\r\n";
                    else
                    {
                        // FldType is parsed as an ADODB DataTypeEnum number. A value that is not
                        // numeric makes int.Parse throw while the file is being generated.
                        switch ((ADODB.DataTypeEnum)int.Parse(fieldNode.Attributes["FldType"].Value))
                        {
                            // For numeric, date, time and boolean columns the assignment is
                            // wrapped in a non-empty test, so an empty posted value leaves the
                            // stored value unchanged instead of writing an empty string to a typed
                            // column.
                            case ADODB.DataTypeEnum.adSmallInt:
                            case ADODB.DataTypeEnum.adInteger:
                            case ADODB.DataTypeEnum.adSingle:
                            case ADODB.DataTypeEnum.adDouble:
                            case ADODB.DataTypeEnum.adCurrency:
                            case ADODB.DataTypeEnum.adDate:
                            case ADODB.DataTypeEnum.adBoolean:
                            case ADODB.DataTypeEnum.adDecimal:
                            case ADODB.DataTypeEnum.adTinyInt:
                            case ADODB.DataTypeEnum.adUnsignedTinyInt:
                            case ADODB.DataTypeEnum.adUnsignedSmallInt:
                            case ADODB.DataTypeEnum.adUnsignedInt:
                            case ADODB.DataTypeEnum.adBigInt:
                            case ADODB.DataTypeEnum.adUnsignedBigInt:
                            case ADODB.DataTypeEnum.adNumeric:
                            case ADODB.DataTypeEnum.adDBDate:
                            case ADODB.DataTypeEnum.adDBTime:
                            case ADODB.DataTypeEnum.adDBTimeStamp:
                            case ADODB.DataTypeEnum.adVarNumeric:
                                // The generated code adds the column name and the posted string to
                                // the two parallel lists, Fields and FieldValues, which later go
                                // to rs.Update.
                                content +=
                                    "if (!string.IsNullOrEmpty(" + tableName + "_" + fldName + "))\r\n{\r\n" +
                                    "Fields.Add(\"" + fldName + "\");\r\n" +
                                    "FieldValues.Add(" + tableName + "_" + fldName + ");\r\n}\r\n";
                                break;
                            // A GUID value is wrapped in braces before it is stored, for example
                            // abc becomes {abc}. An empty value is skipped.
                            case ADODB.DataTypeEnum.adGUID:
                                    content +=
                                        "if (!string.IsNullOrEmpty(" + tableName + "_" + fldName + "))\r\n{\r\n" +
                                        "Fields.Add(\"" + fldName + "\");\r\n" +
                                        "FieldValues.Add(\"{\" + " + tableName + "_" + fldName + " + \"}\");\r\n}\r\n";
                                break;
                            // All other types, such as text, are always written, even when the
                            // posted value is empty.
                            default:
                                content +=
                                    "Fields.Add(\"" + fldName + "\");\r\n" +
                                    "FieldValues.Add(" + tableName + "_" + fldName + ");\r\n";
                                break;
                        }
                        
                    }
                }
            }

            //节点的结构表.
            System.Xml.XmlNode tableNode1 = tableNode.ParentNode.SelectSingleNode("./Table[@TblTreeNexusTbl='" + tableName + "']");
            // Finds the tree-structure table by the same TblTreeNexusTbl lookup the edit page
            // uses, so both files refer to the same companion table.
            System.Xml.XmlNodeList fieldsNodeList1 = tableNode1.SelectNodes("./Field");

            //获取修改字段
            string keyComb1 = ScriptSegment.CreateKeyCombs(tableNode1);
            // The same key pieces for the tree-structure table. These also use the old key values.
            string keyParameter1 = ScriptSegment.CreateKeyQueryString(tableNode1);
            string keyWhere1 = ScriptSegment.CreateKeyWhereString(tableNode1,"_old");
            string exception1 = ScriptSegment.CreateException(tableNode1);
            string keyVarDef1 = ScriptSegment.CreateKeyVarDef(tableNode1);
            string keyException1 = ScriptSegment.CreateKeyException(tableNode1, "_old");
            // The tree-structure table's name, used as the prefix of its request variables.
            string tableAlias = tableNode1.Attributes["TblName"].Value;
            // Update code for the tree-structure table, built by the same rules as for the detail
            // table.
            string content1 = "";
            // The same per-field rules as in the detail loop. In addition, every field of this
            // table, auto-increment included, gets a read-back line.
            foreach (System.Xml.XmlNode fieldNode in fieldsNodeList1)
            {
                System.Xml.XmlNode controlNode = fieldNode.SelectSingleNode("./Control[@type='" + BaseFuncLib.GetAttributeValue(fieldNode, "FldHtmlTag").ToLower() + "']");
                string fldName = fieldNode.Attributes["FldName"].Value;
                // Auto-increment fields are skipped for writing. They still get a read-back line,
                // so their values are known for the tree refresh.
                if (fieldNode.Attributes["FldAutoIncrement"].Value.Equals("0"))
                {
                    if (controlNode.Attributes["type"].Value.ToLower().Equals("file"))
                        content1 += "Fields.Add(\"" + fldName + "\");\r\n" +
                                   "FieldValues.Add(Share.IO.GetCleanAccessories(strSave_Path + " + keyComb1 + "," + tableAlias + "_" + fldName + "));\r\n";
                    else if (BaseFuncLib.GetAttributeValue(controlNode, "type").ToLower().Equals("editor") && (controlNode.Attributes["Mode"].Value.ToLower().Equals("office") || controlNode.Attributes["Mode"].Value.ToLower().Equals("excel")))
                        content1 += "Fields.Add(\"" + fldName + "\");\r\n" +
                                   "FieldValues.Add(ProgRunLib.ClearUpAccessories(strSave_Path + " + keyComb1 + "," + tableAlias + "_" + fldName + ",rs.Fields[\"" + fldName + "\"].Value.ToString()));\r\n";
                    else
                    {
                        // The same type switch as in the detail loop, applied to the
                        // tree-structure table's field.
                        switch ((ADODB.DataTypeEnum)int.Parse(fieldNode.Attributes["FldType"].Value))
                        {
                            case ADODB.DataTypeEnum.adSmallInt:
                            case ADODB.DataTypeEnum.adInteger:
                            case ADODB.DataTypeEnum.adSingle:
                            case ADODB.DataTypeEnum.adDouble:
                            case ADODB.DataTypeEnum.adCurrency:
                            case ADODB.DataTypeEnum.adDate:
                            case ADODB.DataTypeEnum.adBoolean:
                            case ADODB.DataTypeEnum.adDecimal:
                            case ADODB.DataTypeEnum.adTinyInt:
                            case ADODB.DataTypeEnum.adUnsignedTinyInt:
                            case ADODB.DataTypeEnum.adUnsignedSmallInt:
                            case ADODB.DataTypeEnum.adUnsignedInt:
                            case ADODB.DataTypeEnum.adBigInt:
                            case ADODB.DataTypeEnum.adUnsignedBigInt:
                            case ADODB.DataTypeEnum.adNumeric:
                            case ADODB.DataTypeEnum.adDBDate:
                            case ADODB.DataTypeEnum.adDBTime:
                            case ADODB.DataTypeEnum.adDBTimeStamp:
                            case ADODB.DataTypeEnum.adVarNumeric:
                                // Typed columns are written only when a value was posted.
                                content1 +=
                                    "if (!string.IsNullOrEmpty(" + tableAlias + "_" + fldName + "))\r\n{\r\n" +
                                    "Fields.Add(\"" + fldName + "\");\r\n" +
                                    "FieldValues.Add(" + tableAlias + "_" + fldName + ");\r\n}\r\n";
                                break;
                            // GUIDs are braced here as well.
                            case ADODB.DataTypeEnum.adGUID:
                                content1 +=
                                    "if (!string.IsNullOrEmpty(" + tableAlias + "_" + fldName + "))\r\n{\r\n" +
                                    "Fields.Add(\"" + fldName + "\");\r\n" +
                                    "FieldValues.Add(\"{\" + " + tableAlias + "_" + fldName + " + \"}\");\r\n}\r\n";
                                break;
                            default:
                                content1 +=
                                    "Fields.Add(\"" + fldName + "\");\r\n" +
                                    "FieldValues.Add(" + tableAlias + "_" + fldName + ");\r\n";
                                break;
                        }
                        
                    }
                }
                // Runs after rs.Update in the generated handler, so the variables hold the values
                // as saved. The tree refresh call in the response reads them.
                queryField += " " + tableAlias + "_" + fldName + " = rs.Fields[\"" + fldName + "\"].Value.ToString();\r\n";
            }

            // Handler assembly. Order matters: header, request variables, then the update of the
            // tree-structure table before the update of the detail table.
            StringBuilder sb = new StringBuilder();
            // Creates the <detail table>_Edit_Save handler on an ADODB connection.
            sb.Append(ScriptSegment.CreateAshxFileHeader(tableName + "_Edit_Save", DatasheetManage.DBConnType.AdoDB));
            // Request variables are declared for both tables, because the edit page posts the
            // fields of both.
            sb.Append(ScriptSegment.CreateRequestVarDef(tableNode1, fieldsNodeList1, 0));
            sb.Append(ScriptSegment.CreateRequestVarDef(tableNode, fieldsNodeList, 0));

            // In the generated handler, the tree-structure row is opened with a keyset cursor and
            // optimistic lock, updated if found, read back and closed. Fields and FieldValues are
            // then cleared and reused for the detail row. The response shows a success alert,
            // redirects to the posted back page with both tables' key parameters and transfer
            // values, and calls parent.__tree.dynamic_edit with the read-back parent id, child id
            // and display text, so the tree in the parent frame is updated.
            sb.Append(
            "          //得到关键字段的原来的值\r\n" +
            keyVarDef1 +
            "          string strSQL = \"select * from " + tableAlias + " where " + keyWhere1 + ";\r\n" +
            "List<object> Fields = new List<object>();\r\n" +
            "List<object> FieldValues = new List<object>();\r\n" +
            "          ADODB._Recordset rs = new ADODB.RecordsetClass();\r\n" +
            "          rs.Open(strSQL,objConn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,8);\r\n" +
            "          if (rs.RecordCount != 0)\r\n" +
            "          {\r\n" +
            content1+
            "          if (Fields.Count > 0)\r\n" +
            "              rs.Update(Fields.ToArray(), FieldValues.ToArray());\r\n" +
            queryField +
            "          }\r\n" +
            "          rs.Close();\r\n" +
            "          //得到关键字段的原来的值\r\n" +
            keyVarDef +
            "          Fields.Clear();\r\n" +
            "          FieldValues.Clear();\r\n"+
            "          strSQL = \"select * from " + tableName + " where " + keyWhere + ";\r\n" +
            "          rs.Open(strSQL,objConn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,8);\r\n" +
            "          if (rs.RecordCount != 0)\r\n" +
            "          {\r\n" +
            content+
            "          if (Fields.Count > 0)\r\n" +
            "              rs.Update(Fields.ToArray(), FieldValues.ToArray());\r\n" +
            "          }\r\n" +
            "          rs.Close();\r\n" +
            "          context.Response.Write(\"<script>\\r\\n<!--\\r\\nalert(\\\"修改成功\\\");\\r\\nlocation.href=\\\"\" + context.Request[\"" + tableName + "_back_page\"] + \"?" + keyParameter + "&" + keyParameter1 + "&\" + DatasheetManage.ProgRunLib.CreateTransferString(\"" + tableName + "_back_page," + exception + "," + keyException + "," + exception1 + "," + keyException1 + "\") + \"\\\";parent.__tree.dynamic_edit('\" + " + tableAlias + "_" + tableNode1.Attributes["TblTreeParentFld"].Value + " + \"','" + tableName + "_" + tableNode1.Attributes["TblTreeParentFld"].Value + "','\" + " + tableAlias + "_" + tableNode1.Attributes["TblTreeChildFld"].Value + " + \"','" + tableName + "_" + tableNode1.Attributes["TblTreeChildFld"].Value + "','\" + " + tableNode1.Attributes["TblTreeNexusTbl"].Value + "_" + tableNode1.Attributes["TblTreeNexusChildTextFld"].Value + " + \"','\" + context.Request[\"" + tableName + "_back_page\"] + \"');\\r\\n-->\\r\\n</script>\\r\\n\");");
            // The footer closes what CreateAshxFileHeader opened.
            sb.Append(ScriptSegment.CreateAshxFileFooter());

            // Writes <detail table>_Edit_Save.ashx, the action target of the edit page's form.
            BaseFuncLib.CreateFile(ProjectPath + "/" + tableName + "_Edit_Save.ashx", sb.ToString());
            OutBuilder.Append("生成文件:" + ProjectPath + "/" + tableName + "_Edit_Save.ashx\r\n");
        }

        #endregion

        #region 一对多树状删除
        /// <summary>
        /// 生成多视图删除的脚本内容
        /// </summary>
        /// <param name="tablesNodeList"></param>
        /// <param name="tableNode"></param>
        /// <param name="fieldsNodeList"></param>
        public static void Create_Tree_Delete_Script(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList)
        {
            // Deletes a single tree row, identified by its current key values, since no "_old"
            // suffix is used.
            string keyWhere = ScriptSegment.CreateKeyWhereString(tableNode);
            string exception = ScriptSegment.CreateException(tableNode);
            string tableName = tableNode.Attributes["TblName"].Value;

            StringBuilder sb = new StringBuilder();
            // Writes a <table>_Delete handler on an ADODB connection.
            sb.Append(ScriptSegment.CreateAshxFileHeader(tableName + "_Delete", DatasheetManage.DBConnType.AdoDB));
            sb.Append(ScriptSegment.CreateRequestVarDef(tableNode, fieldsNodeList, 0));
            // If the key matches a row, the generated handler deletes the current record and then
            // closes the recordset. After the success alert it redirects to the back page and
            // calls parent.__tree.dynamic_delete with the row's TblTreeChildFld value, so the node
            // is removed from the tree in the parent frame.
            sb.Append("          string strSQL = \"select * from " + tableName + " where " + keyWhere + ";\r\n" +
            "          ADODB._Recordset rs = new ADODB.RecordsetClass();\r\n" +
            "          rs.Open(strSQL,objConn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,8);\r\n" +
            "          if (rs.RecordCount != 0)\r\n" +
            "          {\r\n" +
            "              rs.Delete(ADODB.AffectEnum.adAffectCurrent);\r\n" +
            "          }\r\n" +
            "          rs.Close();\r\n" +
            "          context.Response.Write(\"<script>\\r\\n<!--\\r\\nalert(\\\"删除成功\\\");\\r\\nlocation.href=\\\"\" + context.Request[\"" + tableName + "_back_page\"] + \"?\" + DatasheetManage.ProgRunLib.CreateTransferString(\"" + tableName + "_back_page," + exception + "\") + \"\\\";parent.__tree.dynamic_delete('\" + " + tableName + "_" + BaseFuncLib.GetAttributeValue(tableNode, "TblTreeChildFld") + " + \"');\\r\\n-->\\r\\n</script>\\r\\n\");");
            // The footer closes what CreateAshxFileHeader opened.
            sb.Append(ScriptSegment.CreateAshxFileFooter());

            // This is the same path that Create_M_Tree_Delete_Script uses for the same table, so
            // if both run, the file written later replaces the other.
            BaseFuncLib.CreateFile(ProjectPath + "/" + tableName + "_Delete.ashx", sb.ToString());
            OutBuilder.Append("生成文件:" + ProjectPath + "/" + tableName + "_Delete.ashx\r\n");
        }
        #endregion

        #region 多视图树节点删除
        /// <summary>
        /// 生成多视图删除的脚本内容
        /// </summary>
        /// <param name="tablesNodeList"></param>
        /// <param name="tableNode"></param>
        /// <param name="fieldsNodeList"></param>
        public static void Create_M_Tree_Delete_Script(System.Xml.XmlNodeList tablesNodeList, System.Xml.XmlNode tableNode, System.Xml.XmlNodeList fieldsNodeList)
        {
            // Deletes both rows: the row in the tree-structure table and the row in the detail
            // table that it points to.
            string keyWhere = ScriptSegment.CreateKeyWhereString(tableNode);
            string exception = ScriptSegment.CreateException(tableNode);
            string tableName = tableNode.Attributes["TblName"].Value;

            // Same companion lookup as in the edit generators. The generation throws if no sibling
            // Table has TblTreeNexusTbl equal to this table's name.
            System.Xml.XmlNode tableNode1 = tableNode.ParentNode.SelectSingleNode("./Table[@TblTreeNexusTbl='" + tableName + "']");
            System.Xml.XmlNodeList fieldsNodeList1 = tableNode1.SelectNodes("./Field");
            string keyWhere1 = ScriptSegment.CreateKeyWhereString(tableNode1);
            string exception1 = ScriptSegment.CreateException(tableNode1);
            string tableName1 = tableNode1.Attributes["TblName"].Value;

            StringBuilder sb = new StringBuilder();
            // The handler is named after the detail table but declares request variables for both
            // tables, the tree-structure table first.
            sb.Append(ScriptSegment.CreateAshxFileHeader(tableName + "_Delete", DatasheetManage.DBConnType.AdoDB));
            // Variables of the tree-structure table must exist for its delete query and for the
            // dynamic_delete argument.
            sb.Append(ScriptSegment.CreateRequestVarDef(tableNode1, fieldsNodeList1, 0));
            sb.Append(ScriptSegment.CreateRequestVarDef(tableNode,fieldsNodeList,0));
            // The tree-structure row is deleted first, then the recordset is reopened on the
            // detail row and that row is deleted. Each delete runs only if its query finds a row.
            // The response passes both tables' exception lists to the transfer string and removes
            // the node from the tree by the tree-structure table's TblTreeChildFld value.
            sb.Append("          string strSQL = \"select * from " + tableName1 + " where " + keyWhere1 + ";\r\n" +
            "          ADODB._Recordset rs = new ADODB.RecordsetClass();\r\n" +
            "          rs.Open(strSQL,objConn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,8);\r\n" +
            "          if (rs.RecordCount != 0)\r\n" +
            "          {\r\n" +
            "              rs.Delete(ADODB.AffectEnum.adAffectCurrent);\r\n" +
            "          }\r\n" +
            "          rs.Close();\r\n" +
            "          strSQL = \"select * from " + tableName + " where " + keyWhere + ";\r\n" +
            "          rs.Open(strSQL,objConn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,8);\r\n" +
            "          if (rs.RecordCount != 0)\r\n" +
            "          {\r\n" +
            "              rs.Delete(ADODB.AffectEnum.adAffectCurrent);\r\n" +
            "          }\r\n" +
            "          rs.Close();\r\n" +
            "          context.Response.Write(\"<script>\\r\\n<!--\\r\\nalert(\\\"删除成功\\\");\\r\\nlocation.href=\\\"\" + context.Request[\"" + tableName + "_back_page\"] + \"?\" + DatasheetManage.ProgRunLib.CreateTransferString(\"" + tableName + "_back_page," + exception + "," + exception1 + "\") + \"\\\";parent.__tree.dynamic_delete('\" + " + tableName1 + "_" + tableNode1.Attributes["TblTreeChildFld"].Value + " + \"');\\r\\n-->\\r\\n</script>\\r\\n\");");
            // The footer closes what CreateAshxFileHeader opened.
            sb.Append(ScriptSegment.CreateAshxFileFooter());

            // Writes <detail table>_Delete.ashx under ProjectPath and logs the path.
            BaseFuncLib.CreateFile(ProjectPath + "/" + tableName + "_Delete.ashx", sb.ToString());
            OutBuilder.Append("生成文件:" + ProjectPath + "/" + tableName + "_Delete.ashx\r\n");
        }
        #endregion

        #endregion
    }
}
