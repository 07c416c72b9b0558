/*
 * Builds HTML fragments (select options, checkboxes and radio buttons) for a code-generator
 * settings UI, and reads SQL Server schema metadata through named connections resolved by
 * PublicFunction.GetConnectionString. The schema readers only query when the resolved type is
 * "sqlserver" and otherwise return empty results. GetAllFields merges live column metadata with
 * per-field settings saved in an XML file, numbering new columns after the fields of earlier table
 * nodes. GetFields feeds GetFieldsOption and GetTableDeleteModel, and GetNodeAttributeValue is the
 * shared XML reader that turns a missing node or attribute into an empty string. The methods keep
 * no shared state: each call reloads its XML file or builds its own database helper.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AppMaker
{
    /// <summary>
    /// Groups the helpers as static members, so callers use them without creating an instance.
    /// </summary>
    public class MakerFunction
    {
        /// <summary>
        /// Has nothing to set up, because no method reads instance state.
        /// </summary>
        public MakerFunction()
        {       
        }

        //转义SQL字符串常量中的单引号
        private static string SqlQuote(string value)
        {
            // Null becomes an empty string and each single quote is doubled, so a'b becomes a''b
            // and stays inside the quoted SQL literals built below.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        //取得功能分类的下拉列表
        public static string GetAppTypeOption(string value)
        {
            // The first option has an empty value, so the list posts nothing when no category
            // matches.
            System.Text.StringBuilder strOption = new System.Text.StringBuilder("<option value=''>==请选择==</option>",2000);

            string[] xmlStr = JALSALIA.ProgramLibrary.Instance.Sort;
            foreach (string tmpStr in xmlStr)
            {
                // The comparison is exact and case-sensitive; a null value never matches, leaving
                // only the placeholder selected.
                if (tmpStr.Equals(value))
                {
                    strOption.Append("<option value='" + tmpStr + "' selected='selected'>" + tmpStr + "</option>");
                }
                else
                {
                    strOption.Append("<option value='" + tmpStr + "'>" + tmpStr + "</option>");
                }
            }
            return strOption.ToString();
        }

        //取得数据库连接配置的下拉列表
        public static string GetDBConnOption(string name)
        {
            // Unlike most builders here, this one writes double-quoted attributes.
            System.Text.StringBuilder strOption = new System.Text.StringBuilder("<option value=\"\">==请选择==</option>",2000);
            
            //读取数据库连接xml文件,将已有连接显示在下拉列表框中
            XmlDocument xmlDoc = new XmlDocument();
            // Each child element of the root element is one connection, and its element name is
            // the connection name.
            xmlDoc.Load(PublicFunction.GetSysPath() + "/AppMaker/DBConn.xml");

            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                // The name must not be null, because it is trimmed before comparing; the match
                // ignores case under the current culture, so "Main" selects an element named main.
                if(node.Name.Equals(name.Trim(),StringComparison.CurrentCultureIgnoreCase))
                {
                    strOption.Append("<option value=\"" + node.Name + "\" selected=\"selected\">" + node.Name + "</option>");
                }
                else
                {
                    strOption.Append("<option value=\"" + node.Name + "\">" + node.Name + "</option>");
                }
            }

            return strOption.ToString();
        }

        //取得数据库连接配置的table 与 view
        //返回格式为：表名1,表名2,|视图名1,视图名2,
        public static string GetTables(string connName)
        {
            // Table names and view names go into separate builders and are joined by a bar at the
            // end.
            System.Text.StringBuilder tnames = new System.Text.StringBuilder(1000);
            System.Text.StringBuilder vnames = new System.Text.StringBuilder(1000);

            string dbType = string.Empty;
            // dbType is set through the out parameter and chooses the query; an empty connection
            // string skips the database entirely.
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);

            if (!string.IsNullOrEmpty(connStr))
            {
                OledbHelper helper = new OledbHelper(connStr);

                DataTable dt;
                // Only "sqlserver" has a case, so any other type leaves both builders empty and
                // the result is just "|".
                switch (dbType)
                {
                    case "sqlserver":
                        {
                            // The union returns user tables and views in one result, and type_desc
                            // tells them apart.
                            dt = helper.GetDataTable("select * from(select name as TABLE_NAME,type_desc from sys.tables union select name as TABLE_NAME,type_desc from sys.views ) x");
                            foreach (DataRow row in dt.Rows)
                            {
                                // USER_TABLE rows go to the table list and every other row to the
                                // view list; the lookup by "Table_Name" finds the TABLE_NAME alias
                                // because DataTable column lookup falls back to a case-insensitive
                                // match.
                                if (row["type_desc"].ToString().Equals("USER_TABLE"))
                                    tnames.Append(row["Table_Name"].ToString() + ",");
                                else
                                    vnames.Append(row["Table_Name"].ToString() + ",");
                            }

                            if (dt != null)
                            {
                                // Releases the result table once its names have been copied out.
                                dt.Dispose();
                            }

                            break;
                        }
                }
            }
            // Tables A and B with view V give "A,B,|V,"; every name keeps a trailing comma, so
            // splitting leaves an empty last entry.
            return tnames.ToString() + "|" + vnames.ToString();
        }

        //获取数据库连接下某一个表的字段信息,格式为： p_name,ClassID,
        public static string GetFields(string connName, string tableName)
        {
            // Blank names return an empty string without opening a connection; null arguments are
            // not allowed, since both are trimmed.
            if (string.IsNullOrEmpty(connName.Trim()) || string.IsNullOrEmpty(tableName.Trim())) return string.Empty;
            System.Text.StringBuilder fields = new System.Text.StringBuilder(800);
            string dbType = string.Empty;
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);
            if (!string.IsNullOrEmpty(connStr))
            {
                OledbHelper helper = new OledbHelper(connStr);
                // object_id yields null for an unknown name, so the query returns 1 only when the
                // object exists.
                string exists = helper.GetOneFieldValue("select case when object_id('" + SqlQuote(tableName.Trim()) + "') is null then 0 else 1 end");
                // A missing table, or any value other than "1" including null, ends the call with
                // an empty string.
                if (exists == null || !exists.Trim().Equals("1")) return string.Empty;
                // The always-false condition returns no rows but still fills the column schema,
                // which is all the loop below reads.
                DataTable dt = helper.GetDataTable("select * from " + tableName + " where 1=0");
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Columns Id and Name give "Id,Name,", with a trailing comma after the last
                    // name.
                    fields.Append(dt.Columns[i].ColumnName + ",");
                }

                if (dt != null)
                {
                    dt.Dispose();
                }
            }
            return fields.ToString();
        }

        //获取数据库连接下某一个表的字段信息
        public static DataTable GetAllFields(string fileName, string tableName)
        {
            // The returned table always has these thirteen columns, even when the file is missing;
            // all but taxis hold strings.
            DataTable dt = new DataTable();
            dt.Columns.Add("name");
            dt.Columns.Add("type");
            dt.Columns.Add("ftype");
            dt.Columns.Add("length");
            dt.Columns.Add("identity");
            dt.Columns.Add("note");
            // taxis is typed as an integer so callers can sort the rows numerically instead of as
            // text.
            dt.Columns.Add("taxis", typeof(Int32));
            dt.Columns.Add("islist");
            dt.Columns.Add("isview");
            dt.Columns.Add("isedit");
            dt.Columns.Add("isadd");
            dt.Columns.Add("isorderby");
            dt.Columns.Add("query");
            // A missing settings file yields the empty schema with no rows.
            if(!File.Exists(fileName))
                return dt;
            
            XmlDocument tmpXmlDoc = new XmlDocument();
            tmpXmlDoc.Load(fileName);

            //获取数据库连接配置
            OledbHelper helper = new OledbHelper();
            // The connection name comes from the dbConnectionName attribute of the first dataBase
            // element anywhere in the file; a missing element or attribute gives an empty name.
            string connName = GetNodeAttributeValue(tmpXmlDoc.SelectSingleNode("//dataBase"), "dbConnectionName");
            string dbType = string.Empty;
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);

            //获取tableName前面的所有字段
            int j = 0;
            //用于得到当前格式最顶层字段顺序
            XmlNode tmp_currentNode = tmpXmlDoc.SelectSingleNode("//table[@tblName='" + tableName + "']");
            // j becomes the number of child nodes under all earlier siblings of this table node,
            // so new columns are numbered after them.
            if (tmp_currentNode != null)
            {
                //用于当前字段的顺序
                for (XmlNode preNode = tmp_currentNode.PreviousSibling; preNode != null; preNode = preNode.PreviousSibling)
                {
                    // With two earlier table nodes holding 3 and 4 children, j reaches 7 here and
                    // the first new column gets taxis 8.
                    j = j + preNode.ChildNodes.Count;
                }
            }
            // With no matching table node j is 1, so new columns are numbered from 1.
            j = j + 1;
            if (!string.IsNullOrEmpty(connStr))
            {
                // Only "sqlserver" reads table columns; any other type skips straight to the
                // custom fields.
                switch (dbType)
                {
                    case "sqlserver":
                        {
                                DataTable tmpTable;
                                // Binds a helper to the resolved connection string before
                                // querying.
                                helper = new OledbHelper(connStr);

                                //第一步:就是获取表中的所有字段
                                tmpTable = helper.GetDataTable("select a.name as field_name,a.max_length as length,a.is_identity as isidentity,b.name as type_name from sys.columns a left join sys.types b on a.system_type_id=b.system_type_id where object_id=object_id('" + SqlQuote(tableName) + "') and b.name<>'sysname'");

                                //第二步:根据条件是否是xml中的格式
                                for (int i = 0; i < tmpTable.Rows.Count; i++)
                                {
                                    //数据行
                                    DataRow row = dt.NewRow();
                                    // Each metadata row supplies the column name, type name,
                                    // max_length and identity flag; sysname rows are left out by
                                    // the query.
                                    row["name"] = tmpTable.Rows[i]["field_name"].ToString();
                                    row["type"] = tmpTable.Rows[i]["type_name"].ToString();
                                    // ftype "0" marks a real table column, against "1" for custom
                                    // fields below.
                                    row["ftype"] = "0";
                                    row["length"] = tmpTable.Rows[i]["length"].ToString();
                                    // The identity flag is kept as the bool text, for example
                                    // "True".
                                    row["identity"] = tmpTable.Rows[i]["isidentity"].ToString();

                                    // Looks for saved settings of this column under the matching
                                    // table node.
                                    XmlNode tmpField = tmpXmlDoc.SelectSingleNode("//table[@tblName='" + tableName + "']/field[@fldName='" + tmpTable.Rows[i]["field_name"].ToString() + "']");
                                    // A column not yet saved in the XML gets default settings.
                                    if (tmpField == null)
                                    {
                                        // The caption defaults to the column's description stored
                                        // in the database.
                                        row["note"] = GetFieldNote(tableName, tmpTable.Rows[i]["field_name"].ToString(), connName);
                                        // Post-increment gives this column the current j and moves
                                        // j on for the next new column.
                                        row["taxis"] = (j++);
                                        row["islist"] = "1";
                                        row["isview"] = "1";
                                        // Bool text "True" lowercases to "true", so identity
                                        // columns are marked not editable and not addable, and all
                                        // others get "1".
                                        row["isedit"] = tmpTable.Rows[i]["isidentity"].ToString().ToLower().Equals("true") ? "0" : "1";
                                        row["isadd"] = tmpTable.Rows[i]["isidentity"].ToString().ToLower().Equals("true") ? "0" : "1"; ;
                                        row["isorderby"] = "0";
                                        // New columns are not sortable and not queried by default.
                                        row["query"] = "0";
                                    }
                                    else
                                    {
                                        //表示原来的是数据表字段
                                        row["note"] = GetNodeAttributeValue(tmpField, "fldCaption");
                                        // A missing or non-integer fldTaxis gives 0, so such a
                                        // field sorts ahead of numbered ones.
                                        row["taxis"] = (PublicFunction.IsInt(GetNodeAttributeValue(tmpField, "fldTaxis")) ? int.Parse(GetNodeAttributeValue(tmpField, "fldTaxis")) : 0);
                                        row["islist"] = GetNodeAttributeValue(tmpField, "fldIsList");
                                        row["isview"] = GetNodeAttributeValue(tmpField, "fldIsView");
                                        row["isedit"] = GetNodeAttributeValue(tmpField, "fldIsEdit");
                                        row["isadd"] = GetNodeAttributeValue(tmpField, "fldIsAdd");
                                        row["isorderby"] = GetNodeAttributeValue(tmpField, "fldIsOrderBy");
                                        row["query"] = GetNodeAttributeValue(tmpField, "fldQuery");
                                    }
                                    // Rows are added in database column order; this method never
                                    // sorts them by taxis.
                                    dt.Rows.Add(row);
                                }
                            break;
                        }
                }
            }
            //获取自定义字段
            XmlNodeList customField = tmpXmlDoc.SelectNodes("//table[@tblName='" + tableName + "']/field[@fldType='1']");
            // Custom fields (fldType 1) are appended after the table columns and are read even
            // when the connection name did not resolve.
            foreach (XmlNode node in customField)
            {
                DataRow row = dt.NewRow();
                row["name"] = GetNodeAttributeValue(node, "fldName");
                // Custom fields have no database column, so type, length and identity take fixed
                // values.
                row["type"] = "custom";
                row["ftype"] = "1";
                row["length"] = "0";
                row["identity"] = "false";
                row["note"] = GetNodeAttributeValue(node, "fldCaption");
                // Same rule as for saved columns: a missing or non-integer fldTaxis becomes 0.
                row["taxis"] = PublicFunction.IsInt(GetNodeAttributeValue(node, "fldTaxis")) ? int.Parse(GetNodeAttributeValue(node, "fldTaxis")) : 0;
                row["islist"] = GetNodeAttributeValue(node, "fldIsList");
                row["isview"] = GetNodeAttributeValue(node, "fldIsView");
                row["isedit"] = GetNodeAttributeValue(node, "fldIsEdit");
                row["isadd"] = GetNodeAttributeValue(node, "fldIsAdd");
                row["isorderby"] = GetNodeAttributeValue(node, "fldIsOrderBy");
                row["query"] = GetNodeAttributeValue(node, "fldQuery");
                dt.Rows.Add(row);
            }
            // The table holds database columns first, then custom fields in document order.
            return dt;
        }

        //得到数据库的字段的描述(适用于sqlserver2005 及以后的版本)
        public static string GetFieldNote(string tableName, string filedName, string connName)
        {
            string dbType = string.Empty;
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);

            string returnStr = string.Empty;
            // Any type other than "sqlserver" returns an empty string without a query.
            switch (dbType)
            {
                case "sqlserver":
                    OledbHelper helper = new OledbHelper(connStr);
                    // Reads the MS_Description extended property, joined to the column through
                    // major_id and minor_id matching the table id and column id.
                    string note = "select value from sys.extended_properties a left join sys.syscolumns b on a.major_id=b.id and a.minor_id=b.colid where a.name='MS_Description' and object_id('" + SqlQuote(tableName) + "')=a.major_id and b.name='" + SqlQuote(filedName) + "'";
                    // The first value found becomes the note shown as a field caption.
                    returnStr = helper.GetOneFieldValue(note);
                    break;
            }
            return returnStr;
        }

        //得到数据库字段的数据类型()
        public static string GetFieldDataType(string tableName, string filedName, string connName)
        {
            string dbType = string.Empty;
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);

            string returnStr = string.Empty;
            // Any type other than "sqlserver" returns an empty string.
            switch (dbType)
            {
                case "sqlserver":
                    OledbHelper helper = new OledbHelper(connStr);
                    // The type name comes from matching the column's xtype to
                    // sys.types.user_type_id.
                    string strSql = "select b.name as t_name from sys.syscolumns a inner join sys.types b on b.user_type_id=a.xtype where object_id('" + SqlQuote(tableName) + "')=id and a.name='" + SqlQuote(filedName) + "' order by a.colid";
                    string strValue = helper.GetOneFieldValue(strSql);
                    returnStr = strValue;
                    break;
            }
            return returnStr;
        }

        /// <summary>
        /// 根据数据库字段的数据类型判断到到底是哪种类型
        /// </summary>
        /// <param name="tName">数据库字段的数据类型</param>
        public static string GetFieldNormalType(string tName)
        {
            string returnStr = string.Empty;
            // Input is trimmed and lowercased first, so "NVarChar " maps to "string"; a null name
            // is not allowed.
            switch (tName.Trim().ToLower())
            {
                //字符串
                case "varchar":
                // Fixed and variable character types, Unicode or not, all map to string.
                case "nvarchar":
                case "text":
                case "ntext":
                case "char":
                case "nchar":
                    returnStr = "string";
                    break;
                //全局标识
                case "uniqueidentifier":
                    returnStr = "guid";
                    break;
                //整形
                case "bigint":
                    // bigint needs a 64-bit type, so it maps to long.
                    returnStr = "long";
                    break;
                case "bit":
                    returnStr = "bool";
                    break;
                // tinyint and smallint fit in int, so they share the int mapping.
                case "tinyint":
                case "int":
                case "smallint":
                    returnStr = "int";
                    break;
                //decimal
                case "smallmoney":
                // Money and exact numeric types all map to decimal.
                case "decimal":
                case "numeric":
                case "money":
                    returnStr = "decimal";
                    break;
                //real
                case "real":
                    // real is a 4-byte float, so it maps to float.
                    returnStr = "float";
                    break;
                //float
                case "float":
                    // float is 8-byte at its default precision, so it maps to double.
                    returnStr = "double";
                    break;
                //时间格式
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                    returnStr = "datetime";
                    break;
            }
            // Any type not listed, such as varbinary, returns an empty string.
            return returnStr;
        }

        /// <summary>
        /// 根据表名称与连接名称取得主键名称
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="connName">数据库连接名称</param>
        /// <returns>主键字符串(如果多个的话,用“,”链接)</returns>
        public static string GetPrimaryKey(string tableName, string connName)
        {
            string dbType = string.Empty;
            string connStr = PublicFunction.GetConnectionString(connName, out dbType);
            // The helper is built before the type check, but it only queries in the "sqlserver"
            // case.
            OledbHelper helper = new OledbHelper(connStr);

            System.Text.StringBuilder primaryKeyName = new System.Text.StringBuilder(50);

            switch (dbType)
            {
                case "sqlserver":
                    // Reads primary-key columns from the information_schema views, filtering by
                    // table name only.
                    string strSql = "select b.column_name from information_schema.table_constraints a inner join information_schema.constraint_column_usage b on a.constraint_name = b.constraint_name where a.constraint_type = 'PRIMARY KEY' and a.table_name ='" + SqlQuote(tableName) + "'";
                    
                    DataTable tmpTable = helper.GetDataTable(strSql);

                    for(int i = 0;i<tmpTable.Rows.Count;i++)
                    {
                        // A separator follows every name but the last, so keys A and B give "A,B"
                        // with no trailing comma, unlike GetFields.
                        string tmpStr = i == tmpTable.Rows.Count - 1 ? "" : ",";
                        primaryKeyName.Append(tmpTable.Rows[i][0].ToString() + tmpStr);
                    }

                    break;
            }
            // No key, or a type other than "sqlserver", gives an empty string.
            return primaryKeyName.ToString();
        }

        //取得数据系统提供的所有主题的下拉列表
        public static string GetThemeOption(string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            XmlDocument xmlDoc = new XmlDocument();
            // Each child of the root is one theme, with its value in the style attribute and its
            // label in name.
            xmlDoc.Load(PublicFunction.GetSysPath() + "/AppMaker/AppTheme.xml");
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                // This list has no placeholder option, so when nothing matches the browser shows
                // the first theme.
                if (GetNodeAttributeValue(node, "style").Equals(name.Trim()))
                {
                    sb.Append("<option value='" + GetNodeAttributeValue(node, "style") + "' selected='selected'>" + GetNodeAttributeValue(node, "name") + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + GetNodeAttributeValue(node, "style") + "'>" + GetNodeAttributeValue(node, "name") + "</option>");
                }
            }
            return sb.ToString();
        }

        //功能模块样式
        public static string GetAppModelOption(string model)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            // The labels and values are parallel arrays: index i pairs the label n1[i] with the
            // value n2[i].
            string[] n1 = { "列表类型", "树型结构(常规)", "树型结构(复杂)" };
            string[] n2 = { "0", "1", "2" };

            for (int i = 0; i < n1.Length; i++)
            {
                // The model must not be null, since it is trimmed before comparing.
                if (n2[i].Equals(model.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //获取数据库连接下table的所有字段
        public static string GetFieldsOption(string connName, string tableName, string fieldName)
        {
            // The split keeps empty entries, so the trailing comma from GetFields adds a last
            // option with an empty value, which is selected when fieldName is blank; an empty
            // field list gives only that option.
            string[] tmpFields = GetFields(connName, tableName).Split(new char[] { ',' });
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);
            foreach (string fields in tmpFields)
            {
                if (fields.Trim().Equals(fieldName.Trim()))
                {
                    sb.Append("<option value='" + fields + "' selected='selected'>" + fields + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + fields + "'>" + fields + "</option>");
                }
            }
            return sb.ToString();
        }

        //功能模块，输出样式
        public static string GetOutputModelOption(string model)
        {
            // The empty placeholder option is selected when no value matches.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value=''>==请选择==</option>",1000);

            string[] n1 = { "所有页", "当前页", "选择记录" };
            string[] n2 = { "0", "1", "2" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(model.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }
            }
            return sb.ToString();
        }

        //功能模块，输出栏目
        public static string GetOutputTypeOption(string defaultValue, string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            string[] n1 = { "Excel" };

            for (int i = 0; i < n1.Length; i++)
            {
                // The test is for containment, so a value such as "Excel,..." checks the Excel
                // box.
                if (defaultValue.IndexOf(n1[i]) >= 0)
                {
                    // All checkboxes share one name, so they post together as one field.
                    sb.Append("<input type='checkbox' value='" + n1[i] + "' checked='checked' name='" + name + "' />" + n1[i]);
                }
                else
                {
                    sb.Append("<input type='checkbox' value='" + n1[i] + "' name='" + name + "' />" + n1[i]);
                }
            }
            return sb.ToString();
        }

        //功能模块，条件查询
        public static string GetQueryModelOption(string model)
        {
            // Value 0 is the "none" query mode, listed ahead of the two real modes.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value='0'>无</option>",1000);

            string[] n1 = { "常规", "详细" };
            string[] n2 = { "1", "2" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(model.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //功能模块，列表显示模式
        public static string GetFieldDisplayModelOption(string defaultValue, string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            string[] n1 = { "加粗", "斜体", "下划线" };

            for (int i = 0; i < n1.Length; i++)
            {
                // Containment test: a stored value of "加粗,下划线" checks the first and third boxes,
                // the same comma list GetFieldDisyPlayString reads.
                if (defaultValue.IndexOf(n1[i]) >= 0)
                {
                    sb.Append("<input type='checkbox' value='" + n1[i] + "' checked='checked' name='" + name + "' />" + n1[i]);
                }
                else
                {
                    sb.Append("<input type='checkbox' value='" + n1[i] + "' name='" + name + "' />" + n1[i]);
                }

            }
            return sb.ToString();
        }

        //功能模块，栏目对齐方式
        public static string GetFieldAlignModelOption(string defaultValue, string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            string[] n1 = { "左对齐", "居中对齐", "右对齐" };

            for (int i = 0; i < n1.Length; i++)
            {
                // The match is exact, so an unknown value leaves no radio checked; the labels are
                // also the values that GetFieldDisplayAlign converts.
                if (defaultValue.Equals(n1[i]))
                {
                    sb.Append("<input type='radio' value='" + n1[i] + "' checked='checked' name='" + name + "' />" + n1[i]);
                }
                else
                {
                    sb.Append("<input type='radio' value='" + n1[i] + "' name='" + name + "' />" + n1[i]);
                }

            }
            return sb.ToString();
        }

        //单选按钮(是，否)
        public static string GetYesNoOption(string defaultValue, string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            string[] n1 = { "是", "否" };
            // "1" means yes and "0" means no, the same flags GetAllFields stores in islist, isview
            // and similar columns.
            string[] n2 = { "1", "0" };

            for (int i = 0; i < n1.Length; i++)
            {
                // The value is compared untrimmed, so " 1" checks neither button.
                if (defaultValue.Equals(n2[i]))
                {
                    sb.Append("<input type='radio' value='" + n2[i] + "' checked='checked' name='" + name + "' />" + n1[i]);
                }
                else
                {
                    sb.Append("<input type='radio' value='" + n2[i] + "' name='" + name + "' />" + n1[i]);
                }
            }
            return sb.ToString();
        }

        //功能模块,显示方式
        public static string GetFieldShowModelOption(string model)
        {
            // Value 0 is plain display and is listed ahead of the numbered formats.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value='0'>常规显示</option>",1000);

            string[] n1 = { "组织机构ID显示为名称",
                            "长日期格式",
                            "短日期格式",
                            "长日期时间格式",
                            "短日期时间格式",
                            "货币形式",
                            "金额两位小数",
                            "数据字典ID显示为标题",
                            "数据字典ID显示为值",
                            "数据字典代码显示为标题",
                            "数据字典代码显示为值",
                            "附件显示为链接",
                            "附件显示为图片"
            };

            // Values "1" to "13" match the labels above by position, so value 8 is the eighth
            // label.
            string[] n2 = { "1", "2", "3", "4", "5", "6", "7", "8","9","10","11","12","13" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(model.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //功能模块,验证方式
        public static string GetFieldValidationModelOption(string model)
        {
            // Value 0 means no validation and is listed ahead of the non-empty check.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value='0'>无验证</option>",1000);

            string[] n1 = { "非空验证" };

            string[] n2 = { "1" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(model.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //功能模块,显示长度方式
        public static string GetFieldDisplayLengthOption(string defaultValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            // Value 0 shows the full text and value 1 cuts it to a set length.
            string[] n1 = { "完整显示", "截取指定长度" };

            string[] n2 = { "0", "1" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //数据连接方式
        public static string GetConnTypeOption(string defaultValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            string[] n1 = { "SqlServer" };

            // The value "sqlserver" is the same dbType string the schema readers test in their
            // switch.
            string[] n2 = { "sqlserver" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }
            }
            return sb.ToString();
        }

        //数据删除方式
        public static string GetTableDeleteModel(string tableName, string connName, string defaultValue)
        {
            // The list holds the two fixed delete modes first, then one option for each table
            // column that can serve as a delete mark.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);

            //获取数据表中的字段数据列表
            string tmpStr = GetFields(connName, tableName);

            // Value 0 means no delete and 1 means delete the row outright.
            string[] n1 = { "不删除", "直接删除数据" };

            string[] n2 = { "0", "1" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }
            }



            // Empty entries are dropped here, so the trailing comma from GetFields adds no blank
            // option.
            string[] tmpN = tmpStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tmpN.Length; i++)
            {
                string tmpStr1 = tmpN[i];
                // Columns Id and IsDel with defaultValue "IsDel" give options 0, 1, Id and IsDel,
                // with IsDel selected.
                if (tmpStr1.Trim().Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + tmpStr1 + "' selected='selected'>" + tmpStr1 + " 作删除标记</option>");
                }
                else
                {
                    sb.Append("<option value='" + tmpStr1 + "'>" + tmpStr1 + " 作删除标记</option>");
                }
            }
            return sb.ToString();
        }

        //功能模块,HTML编辑方式
        public static string GetFieldEditModelOption(string defaultValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value=''>==请选择==</option>",1000);

            string[] n1 = { "文本框", "密码框", "文本域", "单选按钮", "复选框", "下拉列表框", "上传附件", "日期时间", "数据字典选择", "组织机构选择", "HTML编辑框", "隐藏域", "选择其它表数据" };

            // Values are the edit-control keys and labels are their captions, paired by position.
            string[] n2 = { "text", "password", "textarea", "radio", "checkbox", "select", "upload", "datetime", "dict", "member", "html", "hidden", "lookuptable" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n2[i].Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + n2[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n2[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //默认值
        public static string GetFieldDefaultValueOption(string defaultValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<option value=''>无默认值</option>",1000);

            // Each option's value is its own label, so the stored default value is the label text
            // itself.
            string[] n1 = { "当前用户ID", "当前用户姓名", "当前用户部门ID", "当前用户部门名称", "当前用户岗位ID", "当前用户岗位名称", "当前日期", "当前年月", "当前日期时间", "当前用户IP", "自定义值" };

            for (int i = 0; i < n1.Length; i++)
            {
                if (n1[i].Equals(defaultValue.Trim()))
                {
                    sb.Append("<option value='" + n1[i] + "' selected='selected'>" + n1[i] + "</option>");
                }
                else
                {
                    sb.Append("<option value='" + n1[i] + "'>" + n1[i] + "</option>");
                }

            }
            return sb.ToString();
        }

        //根据分类ID,查找所有父节点的标题路径
        public static string GetAllParentClassName(string classID)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000);
            XmlDocument xml = new XmlDocument();
            // The category tree is read from AppType.xml on every call.
            xml.Load(PublicFunction.GetSysPath() + "/AppMaker/AppType.xml");
            // Starts at the tree element whose id matches and climbs through its ancestors.
            for (XmlNode node = xml.SelectSingleNode("//tree[@id='" + classID + "']"); node != null; node = node.ParentNode)
            {
                // The climb stops at the first child of the root element, so that node's title is
                // never added.
                if (node == xml.DocumentElement.ChildNodes[0]) { break; }
                string title = GetNodeAttributeValue(node, "title");
                // Titles are added from the matched node upward, so under first child A with path
                // A, B, C and id on C, the result is "\C\B\".
                sb.Append("\\" + title);
            }
            // An unknown id skips the loop and returns just "\".
            return sb.ToString() + "\\";
        }

        /// <summary>
        /// 得到XmlNode中某个属性的值
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <param name="attName">属性名称</param>
        /// <returns>属性名称的值</returns>
        public static string GetNodeAttributeValue(XmlNode node,string attName)
        {
            string attValue = string.Empty;
            // A null node or a missing attribute returns an empty string rather than null, which
            // lets callers compare or parse the result directly.
            if (node != null)
            {
                if (node.Attributes[attName] != null)
                {
                    attValue = node.Attributes[attName].Value;
                }
            }
            return attValue;
        }

        //检查文件路径是否存在,不存在则建立目录
        public static void CheckPathExists(string path)
        {
            // Creates the directory, with any missing parent folders, only when it does not
            // already exist.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        #region 生成列表页中,对字段值的格式进行处理

        //得到文字的格式,endStyle为结束条件
        public static string GetFieldDisyPlayString(string style, out string endStyle)
        {
            System.Text.StringBuilder tmpStr = new System.Text.StringBuilder();
            System.Text.StringBuilder tmpEndStr = new System.Text.StringBuilder();
            // The style is a comma list, and empty entries are dropped.
            string[] tmpArray = style.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string tmpS in tmpArray)
            {
                // Tokens other than the three known styles are ignored.
                switch (tmpS)
                {
                    case "加粗":
                        tmpStr.Append("<b>");
                        tmpEndStr.Append("</b>");
                        break;
                    case "斜体":
                        tmpStr.Append("<i>");
                        tmpEndStr.Append("</i>");
                        break;
                    case "下划线":
                        tmpStr.Append("<u>");
                        tmpEndStr.Append("</u>");
                        break;
                }
            }
            // Open tags and close tags are built in the same token order, and the close tags come
            // back through endStyle.
            endStyle = tmpEndStr.ToString();
            return tmpStr.ToString();
        }

        //对齐字符串
        public static string GetFieldDisplayAlign(string align)
        {
            // Left is the default, so a blank or unknown label gives "left".
            string returnStr = "left";

            // The label is trimmed before matching; a null label is not allowed.
            switch (align.Trim())
            {
                case "左对齐": returnStr = "left"; break;
                case "居中对齐": returnStr = "center"; break;
                case "右对齐": returnStr = "right"; break;
            }
            return returnStr;
        }
        #endregion
    }
}
