/*
 * Builds, as text, the source of an ASP.NET form page and of a print page for a workflow data set,
 * from a table name and the designer's controls. GenPageHead opens a server block and an unclosed
 * "if(dataset != null){". GenSetDefaultValue and GenSetFieldValue emit statements meant to sit
 * inside that block, and GenSetValue emits the closing brace and "%>", so the parts must be joined
 * in that order for the generated page to compile. The emitted statements rely on the FormParam,
 * dataset and row locals that the head declares. GenPrintForm produces a separate page that loads
 * its data from a task id in the request instead of from the session.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System;
using System.Web;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Web.Script.Serialization;
using JALSALIA.Workflow;
using JALSALIA.Common;
using JALSALIA.Members;
using JALSALIA.Extensions.Workflow;
using System.Security.Cryptography;
using Share;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data.Odbc;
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
        /// <summary>
        /// The title must contain a dot, because Split('.')[1] takes its second segment: tableName
        /// "Order" and title "Flow.Apply" give FormParam.Topic = "Order.Apply". A title without a
        /// dot throws IndexOutOfRangeException here.
        /// </summary>
        public static string GenPageHead(string tableName, string title) {
            // The emitted CanSetDefaultValue helper lets a default be assigned only when the cell
            // exists, has no value yet, and has the status Write or ReadOnly.
            string[] sPageHead ={ 
                "<%@ page language=\"C#\"%>"
                ,"<%@ Import NameSpace=\"System.Xml.Linq\"%>"
                ,"<%@ Import NameSpace=\"System.Xml.XPath\"%>"
                ,"<%@ Import NameSpace=\"JALSALIA.Extensions.Workflow\"%>"
                ,"<%@ Import NameSpace=\"JALSALIA.Workflow\"%>"
                ,"<%@ Import NameSpace=\"PlatfromApplications.PageDesigner\"%>", ""
                ,"<script type=\"text/C#\" runat=\"server\">"
                ,"private bool CanSetDefaultValue(FrameworkUtility.FormParam.FormDataSet.FormCell Cell) {"
                ,"    return Cell != null && string.IsNullOrEmpty(Cell.Value) && (Cell.Status == FieldStatusType.Write || Cell.Status == FieldStatusType.ReadOnly);"
                ,"}"
                ,"</script>"
                ,"<%"
                ,"var FormParam = new FrameworkUtility.FormParam((XElement)Session[\"params\"]);"
                ,string.Format("FormParam.Topic = \"{0}.{1}\";", tableName, title.Split('.')[1])
                ,string.Format("var dataset = FormParam.DataSets.GetDataSet(\"{0}\");", tableName)
                ,"if(dataset != null){"
                ,""
                ,"    var row = dataset.GetRow();"
            };

            // The result ends inside the open if block, right after "var row = dataset.GetRow();",
            // so the generated code that follows can use row and dataset.
            return string.Join("\n", sPageHead);
        }

        /// <summary>
        /// 生成设置默认值代码
        /// </summary>
        public static string GenSetDefaultValue(string tableName, IEnumerable<JALSALIAFlowControl> ctrlSet) {
            List<string> code = new List<string>();

            code.Add(Indent(4) + "//设置默认值");
            // Each control adds one block that reads its cell into a local named table_field and
            // assigns the field's DefaultValue only if CanSetDefaultValue allows it. With
            // tableName "Order" and Field "Order.Amount", the local is Order_Amount and the lookup
            // uses "Amount". A Field without a dot throws.
            foreach (var ctrl in ctrlSet) {
                switch (ctrl.CtrlName) {
                    // Word and Excel controls always emit TxtValue as a quoted string literal. A
                    // null TxtValue becomes "" because concatenating null yields an empty string.
                    case "JALSALIAFlowWord":
                        code.Add(string.Join("\n", new string[] { 
                             Indent(4) + string.Format("var {0}_{1} = row.GetCell(\"{1}\");",tableName,ctrl.Field.Split('.')[1])
                            ,Indent(4) + "if(CanSetDefaultValue(" + tableName + "_" + ctrl.Field.Split('.')[1] + ")){"
                            ,Indent(8) + string.Format("dataset.GetField(\"{0}\").DefaultValue = {1};",ctrl.Field.Split('.')[1], "\"" + ctrl.TxtValue + "\"")
                            ,Indent(4) + "}"
                            ,""
                        }));
                        break;
                    case "JALSALIAFlowExcel":
                        code.Add(string.Join("\n", new string[] { 
                             Indent(4) + string.Format("var {0}_{1} = row.GetCell(\"{1}\");",tableName,ctrl.Field.Split('.')[1])
                            ,Indent(4) + "if(CanSetDefaultValue(" + tableName + "_" + ctrl.Field.Split('.')[1] + ")){"
                            ,Indent(8) + string.Format("dataset.GetField(\"{0}\").DefaultValue = {1};",ctrl.Field.Split('.')[1], "\"" + ctrl.TxtValue + "\"")
                            ,Indent(4) + "}"
                            ,""
                        }));
                        break;
                    default:
                        // For other controls, TxtValue is emitted as a C# expression rather than a
                        // literal. Empty or null gives string.Empty, and single quotes are turned
                        // into double quotes, so a designer value 'abc' becomes the literal "abc",
                        // while an unquoted value is emitted as page code.
                        string defaultValue = string.IsNullOrEmpty(ctrl.TxtValue) ? "string.Empty" : ctrl.TxtValue.Replace("'", "\"");
                        code.Add(string.Join("\n", new string[] { 
                        Indent(4) + string.Format("var {0}_{1} = row.GetCell(\"{1}\");",tableName,ctrl.Field.Split('.')[1])
                            ,Indent(4) + "if(CanSetDefaultValue(" + tableName + "_" + ctrl.Field.Split('.')[1] + ")){"
                            ,Indent(8) + string.Format("dataset.GetField(\"{0}\").DefaultValue = {1};",ctrl.Field.Split('.')[1], defaultValue)
                            ,Indent(4) + "}"
                            ,""
                        }));
                        break;
                }

            }

            // Blocks are joined with "\n". If two controls are bound to the same field, the same
            // local is declared twice, which the C# compiler rejects in the generated page.
            return string.Join("\n", code.ToArray());
        }
        /// <summary>
        /// 设置控件类型
        /// </summary>
        public static string GenSetFieldValue(string tableName, IEnumerable<JALSALIAFlowControl> ctrlSet) {
            // These locals are named table_field_name, which keeps them apart from the table_name
            // locals of GenSetDefaultValue and the table_setfield_name locals of GenSetValue,
            // since all of them share one server code scope.
            StringBuilder code = new StringBuilder();
            code.Append(Indent(4) + "//设置字段属性\n");

            foreach (var ctrl in ctrlSet) {

                // The four checks compare against distinct names, so a control matches at most one
                // of them. A control of any other type emits nothing here.
                if (ctrl.CtrlName == "JALSALIAFlowHtmlEditor") {

                    code.Append("".PadLeft(4, ' ') + string.Format("var {0}_field_{1} = dataset.GetField(\"{1}\");\n", tableName, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + tableName + "_field_" + ctrl.Field.Split('.')[1] + " != null){\n");


                    code.Append("".PadLeft(8, ' ') + string.Format("{0}_field_{1}.ControlType = \"flowhtmleditor\";", tableName, ctrl.Field.Split('.')[1]) + "\n");
                    // Session["memid"] is inside the emitted text, so it is read when the
                    // generated page runs, not during generation. The @"/{1}" becomes a verbatim
                    // literal that appends the field name to the temp files path.
                    code.Append("".PadLeft(8, ' ') + string.Format("{0}_field_{1}.ExtendedProperty = FileSystemUtility.GetFilesPath(Share.IO.GetNewTempRelativePath(Session[\"memid\"].ToString())) + @\"/{1}\";", tableName, ctrl.Field.Split('.')[1]) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }

                // Word, Excel and upload controls only get a ControlType: "flowword", "flowexcel"
                // and "flowuploadfile" respectively.
                if (ctrl.CtrlName == "JALSALIAFlowWord") {
                    code.Append("".PadLeft(4, ' ') + string.Format("var {0}_field_{1} = dataset.GetField(\"{1}\");\n", tableName, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + tableName + "_field_" + ctrl.Field.Split('.')[1] + " != null){\n");

                    code.Append("".PadLeft(8, ' ') + string.Format("{0}_field_{1}.ControlType = \"flowword\";", tableName, ctrl.Field.Split('.')[1]) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }

                if (ctrl.CtrlName == "JALSALIAFlowExcel") {
                    code.Append("".PadLeft(4, ' ') + string.Format("var {0}_field_{1} = dataset.GetField(\"{1}\");\n", tableName, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + tableName + "_field_" + ctrl.Field.Split('.')[1] + " != null){\n");

                    code.Append("".PadLeft(8, ' ') + string.Format("{0}_field_{1}.ControlType = \"flowexcel\";", tableName, ctrl.Field.Split('.')[1]) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }

                if (ctrl.CtrlName == "JALSALIAFlowFileUpload") {
                    code.Append("".PadLeft(4, ' ') + string.Format("var {0}_field_{1} = dataset.GetField(\"{1}\");\n", tableName, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + tableName + "_field_" + ctrl.Field.Split('.')[1] + " != null){\n");

                    code.Append("".PadLeft(8, ' ') + string.Format("{0}_field_{1}.ControlType = \"flowuploadfile\";", tableName, ctrl.Field.Split('.')[1]) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }
            }

            return code.ToString();
        }
        /// <summary>
        /// 设置值
        /// </summary>
        public static string GenSetValue(string tableName, IEnumerable<JALSALIAFlowControl> ctrlSet) {
            StringBuilder code = new StringBuilder();
            code.Append(Indent(4) + "//设置值\n");

            foreach (var ctrl in ctrlSet) {
                // For Link, Word and Excel cells that hold a non-empty value, the emitted code
                // replaces the value with the result of Share.IO.GetDownloadUrl, so the page works
                // with a URL in place of the stored value.
                if (ctrl.CtrlName == "JALSALIAFlowLink") {

                    string data = string.Format("{0}_setfield_{1}", tableName, ctrl.Field.Split('.')[1]);

                    code.Append("".PadLeft(4, ' ') + string.Format("var {0} = row.GetCell(\"{1}\");\n", data, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + data + " != null && !string.IsNullOrEmpty(" + data + ".Value)){\n");

                    code.Append(Indent(8) + string.Format("{0}.Value = Share.IO.GetDownloadUrl({0}.Value);", data) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }

                if (ctrl.CtrlName == "JALSALIAFlowWord") {
                    string data = string.Format("{0}_setfield_{1}", tableName, ctrl.Field.Split('.')[1]);

                    code.Append("".PadLeft(4, ' ') + string.Format("var {0} = row.GetCell(\"{1}\");\n", data, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + data + " != null && !string.IsNullOrEmpty(" + data + ".Value)){\n");

                    code.Append(Indent(8) + string.Format("{0}.Value = Share.IO.GetDownloadUrl({0}.Value);", data) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }

                if (ctrl.CtrlName == "JALSALIAFlowExcel") {
                    string data = string.Format("{0}_setfield_{1}", tableName, ctrl.Field.Split('.')[1]);

                    code.Append("".PadLeft(4, ' ') + string.Format("var {0} = row.GetCell(\"{1}\");\n", data, ctrl.Field.Split('.')[1]));

                    code.Append("".PadLeft(4, ' ') + "if(" + data + " != null && !string.IsNullOrEmpty(" + data + ".Value)){\n");

                    code.Append(Indent(8) + string.Format("{0}.Value = Share.IO.GetDownloadUrl({0}.Value);", data) + "\n");

                    code.Append("".PadLeft(4, ' ') + "}\n");
                    code.Append("\n");
                }


                if (ctrl.CtrlName == "JALSALIAFlowHtmlEditor") {

                    string data = string.Format("{0}_setfield_{1}", tableName, ctrl.Field.Split('.')[1]);

                    code.Append(Indent(4) + string.Format("var {0} = row.GetCell(\"{1}\");\n", data, ctrl.Field.Split('.')[1]));

                    code.Append(Indent(4) + "if(" + data + " != null && !string.IsNullOrEmpty(" + data + ".Value)){\n");

                    // Unlike the other branches, this one uses Split('.')[0], the first segment of
                    // Field. So Field "Order.Body" builds the path base path + "files/Order" and
                    // passes it, with the cell value, to GetDisplayHTML.
                    code.Append(Indent(8) + string.Format("{0}.Value = Share.IO.GetDisplayHTML(FormParam.FlowInstance.GetBasePath() + \"files/{1}\",{0}.Value);", data, ctrl.Field.Split('.')[0]) + "\n");
                    code.Append(Indent(4) + "}\n");
                    code.Append("\n");
                }
            }
            // These two lines close the "if(dataset != null){" and the "<%" opened by GenPageHead.
            // GenSetValue therefore has to come last among the server block generators and be used
            // once per page.
            code.Append("}\n");
            code.Append("%>\n");
            return code.ToString();
        }
        /// <summary>
        /// 表单页的默认JS脚本，放在加头和加尾的程序前面
        /// </summary>
        public static string GenDefaultJavaScript() {
            // Returns a script block with an empty LoadScript and a SubmitScript that returns
            // true, with its body wrapped in "<!--" and "-->".
            return string.Join("\n", new string[] {
                 "<script type=\"text/javascript\">"
                ,"<!--"
                ,"function LoadScript(){"
                ,"}"
                ,""
                ,"function SubmitScript(){"
                ,"   return true;"
                ,"}"
                ,""
                ,"-->"
                ,"</script>"
            });
        }
        public static string GenFormTitle() {

            // Reading Session["MemID"] throws NullReferenceException when the current session has
            // no member id.
            var memberId = JALSALIA.Common.ID.GetIdByString(HttpContext.Current.Session["MemID"].ToString());
            // The title is the Name attribute of the first element from
            // Members.DescendantsAndSelf(). It is placed inside a quoted string literal in the
            // emitted expression.
            string title = JALSALIA.Extensions.Member.Members.DescendantsAndSelf().FirstOrDefault().Attribute("Name").Value;
            // The emitted <%= %> expression reads FormParam.Step, so it has to appear in the page
            // after GenPageHead has declared FormParam.
            return "<%=" + string.Format("JALSALIA.Extensions.Workflow.FrameworkUtility.ShowFormHead(FormParam.Step,\"{0}\")", title) + "%>";
        }
        /// <summary>
        /// 打印表单
        /// </summary>
        /// <returns></returns>
        public static string GenPrintForm() {
            // Emits a standalone page that loads the task named by the taskid request parameter,
            // then that task's flow, step and instance. It then looks for the master data set's
            // table among the instance data by comparing names case-insensitively.
            string[] code = new string[] { 
                "<%@ page language=\"C#\"%>"
                ,"<%@ Import NameSpace=\"System.Data\"%>"
                ,"<%@ Import NameSpace=\"System.Data.Linq\"%>"
                ,"<%@ Import NameSpace=\"System.Xml.Linq\"%>"
                ,"<%@ Import NameSpace=\"System.Xml.XPath\"%>"                
                ,"<%@ Import NameSpace=\"JALSALIA.Extensions.Workflow\"%>"
                ,"<%@ Import NameSpace=\"JALSALIA.Workflow\"%>"
                ,""
                ,"<%"
                ,Indent(4) + "HandcraftTask thisTask = HandcraftTaskFactory.Instance().Load(Request[\"taskid\"]);"
                ,Indent(4) + "Flow thisFlow = thisTask.Flow;"
                ,Indent(4) + "HandcraftStep thisStep = (HandcraftStep)thisTask.Step;"
                ,Indent(4) + "FlowInstance thisFlowInstance = thisTask.FlowInstance;"
                ,""
                ,Indent(4) + "var master_dataset = thisFlow.GetWfDataSets().Where(p => p.IsMaster).FirstOrDefault();"
                ,Indent(4) + "DataSet ds = thisFlowInstance.GetData();"
                ,Indent(4) + "DataTable table = null;"
                ,""
                ,Indent(4) + "foreach (DataTable tb in ds.Tables) {"
                ,Indent(8) + "if (tb.TableName.ToLower() == master_dataset.DataSet.ToLower()) {"
                ,Indent(12) + "table = tb;"
                ,Indent(12) + "break;"
                ,Indent(8) + "}"
                ,Indent(4) + "}"
                ,""
                ,Indent(4) + "if (table == null || table.Rows.Count == 0) {"
                ,Indent(8) + "Response.Write(\"没有找到数据\");"
                ,Indent(8) + "Response.End();"
                ,Indent(4) + "}"
                ,""
                ,Indent(4) + "DataRow Row = table.Rows[0];"
                ,"%>"
                ,"<%=FrameworkUtility.ShowFormHead(thisStep, JALSALIA.Members.Instance.GetRootDept().Name)%>"
            };
            // When no table matches or the table has no rows, the emitted code writes a message
            // and calls Response.End. Otherwise Row is the first row, and the page head uses the
            // root department's name as its title.
            return string.Join("\n", code);
        }
    }
}
