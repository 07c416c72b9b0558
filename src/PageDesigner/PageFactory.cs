/*
 * Static helpers for a page designer, sharing no state. GetSaveHTML copies files from a temporary
 * folder into a target folder when the HTML references them, and repoints those links at the
 * copies. GetGridData and GetExecuteSQLValue run SELECT queries through Dao.ExecSelelctQuery and
 * turn the result table into a Data/Row XML string, returning an empty string on failure.
 * GetAssemblies builds a list of reference paths of the kind DynamicAssembly takes when compiling
 * C# source in memory.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Web;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Web.Script.Serialization;
using JALSALIA.Workflow;
using JALSALIA.Common;
using JALSALIA.Members;
using JALSALIA.Extensions.Workflow;
using System.Security.Cryptography;
using System.Globalization;
using Share;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Configuration;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Security;
using System.Net.Mail;
using System.Data.Linq;
using System.Data.Linq.SqlClient;

namespace PlatformApplications.PageDesigner {
    /// <summary>
    /// 表单页面类，根据输入的参数创建表单页面
    /// </summary>
    public partial class PageFactory {

        #region 工作流常用操作

        /// <summary>
        /// Returns the path from one character before the first "Workflow" onward, with backslashes
        /// turned into slashes; for example "D:\site\Workflow\img\a.png" gives
        /// "/Workflow/img/a.png". A path without "Workflow" gives "".
        /// </summary>
        private static string GetRelativePath(string path) {
            if (path.Contains("Workflow")) {
                return path.Substring(path.IndexOf("Workflow") - 1).Replace("\\", "/");
            } else
                return "";
        }

        /// <summary>
        /// 缩进
        /// </summary>
        private static string Indent(int width) {
            // Builds a string of width spaces by padding an empty string, so 4 gives four spaces.
            return "".PadLeft(width, ' ');
        }

        /// <summary>
        /// Expects a JSON array and deserializes it into a sequence of T with JavaScriptSerializer.
        /// </summary>
        public static IEnumerable<T> FromJson<T>(string json) {
            var jss = new JavaScriptSerializer();
            return jss.Deserialize<IEnumerable<T>>(json);
        }
        #endregion

        #region 提供给内部开发的方法

        /// <summary>
        /// 保存富文本
        /// </summary>
        public static string GetSaveHTML(string RelativeTargetPath, string RelativeTempPath, string HTML) {
            // Both folder paths are given a trailing "/" so file names can be appended directly
            // below.
            string AbsoluteTempPath = IO.GetAbsolutePath(RelativeTempPath);
            AbsoluteTempPath = AbsoluteTempPath.EndsWith("/") ? AbsoluteTempPath : AbsoluteTempPath + "/";
            string AbsoluteTargetPath = HttpContext.Current.Server.MapPath(RelativeTargetPath);
            AbsoluteTargetPath = AbsoluteTargetPath.EndsWith("/") ? AbsoluteTargetPath : AbsoluteTargetPath + "/";
            // Whether the target folder exists is remembered, so it is created at most once, and
            // only when some file is actually referenced.
            bool AbsoluteTargetPathExists = Directory.Exists(AbsoluteTargetPath);
            // With no temp path, or with temp and target being the same folder ignoring case, the
            // HTML is returned unchanged.
            if (!string.IsNullOrEmpty(RelativeTempPath) && AbsoluteTempPath.ToLower() != AbsoluteTargetPath.ToLower()) {
                DirectoryInfo jFolder = new DirectoryInfo(AbsoluteTempPath);
                if (jFolder.Exists) {
                    // Every file under the temp folder, subfolders included, is checked by
                    // searching for its display URL as a plain substring of the HTML.
                    foreach (FileInfo file in jFolder.GetFiles("*", SearchOption.AllDirectories)) {
                        string FilePath = IO.GetDisplayUrl(IO.GetRelativePath(file.FullName));
                        if (HTML.IndexOf(FilePath) >= 0) {
                            if (!AbsoluteTargetPathExists) {
                                AbsoluteTargetPathExists = Directory.CreateDirectory(AbsoluteTargetPath).Exists;
                            }
                            // Files are copied flat by name into the target folder, overwriting
                            // any same-named file there. Every occurrence of the old URL is
                            // replaced by the copy's path as reduced by GetRelativePath.
                            HTML = HTML.Replace(FilePath, GetRelativePath(file.CopyTo(AbsoluteTargetPath + file.Name, true).FullName));
                        }
                    }
                }
            }
            return HTML;
        }

        /// <summary>
        /// 获取表格控件数据源
        /// </summary>
        /// <param name="vDatabaseLink">数据库连接</param>
        /// <param name="sTable">表名>
        /// <param name="sAssociated">关联字段>
        /// <param name="sValue">字段的值>
        /// <param name="sCondition">一些过滤条件s>
        public static string GetGridData(string vDatabaseLink, string sTable, string sAssociated, string sValue, string sCondition) {
            // The named connection string is parsed as an OLE DB string only so its Provider can
            // be read for date handling.
            string sConnectionString = ConfigurationManager.ConnectionStrings[vDatabaseLink].ConnectionString;
            OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder(sConnectionString);
            string sSql = "";

            // The "1 = 2" query returns no rows but still carries the schema, so the .NET type of
            // the sAssociated column can be read from Columns[0].
            sSql = string.Format("select {0} from {1} where 1 = 2", sAssociated, sTable);

            bool blnIsNumOrDate = false;
            // Single quotes are doubled so the value can sit inside a quoted SQL literal; null
            // stays null.
            string sSafeValue = sValue == null ? null : sValue.Replace("'", "''");
            DataTable dtAssociated = Dao.ExecSelelctQuery(sSql, vDatabaseLink, null, null);
            // For numeric columns the value must parse as an invariant-culture decimal, or "" is
            // returned. For example "3.50" yields "... where col = 3.50", unquoted.
            if (new string[] { "Decimal", "Double", "Single", "Int64", "Int32", "Int16", "Byte" }.Contains(dtAssociated.Columns[0].DataType.Name))//数字型
            {
                decimal numValue;
                if (!decimal.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out numValue)) { return ""; }
                sSql = string.Format("select * from {0} where {1} = {2}", sTable, sAssociated, numValue.ToString(CultureInfo.InvariantCulture));
                blnIsNumOrDate = true;
            }

            if (dtAssociated.Columns[0].DataType.Name == "DateTime")//日期
            {
                // With the provider "sqloledb", dates match when datediff in seconds is zero.
                // Other providers compare against the quoted value directly. The provider name
                // comparison is case-sensitive.
                if (connBuilder.Provider == "sqloledb") {
                    sSql = string.Format("select * from {0} where datediff(s,{1},'{2}') = 0", sTable, sAssociated, sSafeValue);
                } else {
                    sSql = string.Format("select * from {0} where {1} = '{2}'", sTable, sAssociated, sSafeValue);
                }

                blnIsNumOrDate = true;
            }

            if (new string[] { "Char", "String" }.Contains(dtAssociated.Columns[0].DataType.Name))//字符型
            {
                sSql = string.Format("select * from {0} where {1} = '{2}'", sTable, sAssociated, sSafeValue);
                blnIsNumOrDate = true;
            }

            // Columns of any other type, such as Boolean or Guid, leave the flag false, and "" is
            // returned without querying.
            if (!blnIsNumOrDate || string.IsNullOrEmpty(sSql)) { return ""; }

            if (!string.IsNullOrEmpty(sCondition)) {
                // The extra condition is wrapped in parentheses, so an "or" inside it cannot widen
                // the match on the key.
                sSql += string.Format(" and ({0})", sCondition);
            }

            // The result has the form Data, then Row elements with index 1, 2, 3..., each holding
            // one element per column named after that column. A query with no rows gives an empty
            // Data element, not "".
            XElement rootEl = new XElement("Data");
            try {
                int num = 1;
                DataTable dt = Dao.ExecSelelctQuery(sSql, vDatabaseLink, null, null);

                foreach (DataRow dr in dt.Rows) {
                    XElement row = new XElement("Row",
                        new XAttribute("index", num)
                        );
                    for (int i = 0; i < dt.Columns.Count; i++) {
                        // A column name that is not a valid XML name throws here; the catch below
                        // then turns it into "".
                        XElement ei = new XElement(dt.Columns[i].ColumnName);
                        // DBNull and empty strings both become empty elements.
                        if (string.IsNullOrEmpty(dr[i].ToString())) {
                            ei.Value = "";
                        } else {
                            // Dates are reparsed from their text and written to minute precision,
                            // for example "2020-05-01 14:30", so seconds are dropped.
                            if (dt.Columns[i].DataType.Name == "DateTime") {
                                DateTime dTime = DateTime.Parse(dr[i].ToString());
                                ei.Value = string.Format("{0:yyyy-MM-dd HH:mm}", dTime);
                            } else {
                                ei.Value = dr[i].ToString();
                            }
                        }
                        row.Add(ei);
                    }
                    rootEl.Add(row);
                    num++;
                }
            } catch (Exception) {
                // Any failure while querying or building the XML gives "", which callers can tell
                // apart from an empty result.
                return "";
            }
            return rootEl.ToString();
        }

        /// <summary>
        /// 执行SQL语句获取数据
        /// </summary>
        /// <param name="vDatabaseLink">数据库连接</param>
        /// <param name="vSql">SQL语句</param>
        public static string GetExecuteSQLValue(string vDataBaseLink, string vSql) {
            // Same XML shape and value rules as GetGridData, but the caller's SQL is run exactly
            // as given.
            XElement rootEl = new XElement("Data");
            try {
                int num = 1;
                DataTable dt = Dao.ExecSelelctQuery(vSql, vDataBaseLink, null, null);
                foreach (DataRow dr in dt.Rows) {
                    XElement row = new XElement("Row",
                        new XAttribute("index", num)
                        );
                    for (int i = 0; i < dt.Columns.Count; i++) {
                        XElement ei = new XElement(dt.Columns[i].ColumnName);
                        if (string.IsNullOrEmpty(dr[i].ToString())) {
                            ei.Value = "";
                        } else {
                            if (dt.Columns[i].DataType.Name == "DateTime") {
                                DateTime dTime = DateTime.Parse(dr[i].ToString());
                                ei.Value = string.Format("{0:yyyy-MM-dd HH:mm}", dTime);
                            } else {
                                ei.Value = dr[i].ToString();
                            }
                        }
                        row.Add(ei);
                    }
                    rootEl.Add(row);
                    num++;
                }
            } catch (Exception) {
                return "";
            }
            return rootEl.ToString();
        }

        /// <summary>
        /// 动态的编译
        /// </summary>
        public static CompilerResults DynamicAssembly(string code, string[] refAssemblies) {
            // The source is compiled as a single snippet of C# code.
            CodeSnippetCompileUnit compileUnit = new CodeSnippetCompileUnit(code);
            CodeDomProvider provider = new Microsoft.CSharp.CSharpCodeProvider();

            CompilerParameters param = new CompilerParameters();
            param.GenerateExecutable = false;
            // The assembly is produced in memory as a library rather than an executable.
            param.GenerateInMemory = true;
            foreach (string dll in refAssemblies) {
                param.ReferencedAssemblies.Add(dll);
            }
            var result = provider.CompileAssemblyFromDom(param, compileUnit);
            // The Errors collection also holds warnings, so any warning as well as any error makes
            // this return null.
            if (result.Errors.Count > 0) {
                return null;
            }
            return result;
        }

        public static string[] GetAssemblies() {
            DirectoryInfo di;
            // Core framework assemblies are given by file name, leaving the compiler to resolve
            // them.
            string dllPaths = "mscorlib.dll;System.dll;System.Configuration.dll;System.Data.dll;System.Xml.dll;System.Xml.Linq.dll";

            di = new DirectoryInfo(AppDomain.CurrentDomain.RelativeSearchPath);

            foreach (FileInfo fl in di.GetFiles()) {
                // Every .dll in the relative search path is added by full path, except those whose
                // path contains either excluded name, ignoring case.
                if (!string.IsNullOrEmpty(fl.Extension) && fl.Extension.ToLower() == ".dll" && fl.FullName.ToLower().IndexOf("jalsalia.framework.dll") == -1 && fl.FullName.ToLower().IndexOf("toolbox.dll") == -1) {
                    dllPaths += ";" + fl.FullName;
                }
            }

            di = new DirectoryInfo(AppDomain.CurrentDomain.DynamicDirectory);

            // Every .dll in the app domain's dynamic directory is added as well.
            foreach (FileInfo fl in di.GetFiles()) {
                if (!string.IsNullOrEmpty(fl.Extension) && fl.Extension.ToLower() == ".dll") {
                    dllPaths += ";" + fl.FullName;
                }
            }

            // Splitting on ";" with empty entries removed gives one array element per assembly.
            return dllPaths.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
        }


        #endregion
    }
}
