using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Web;
using System.Xml;
using DatasheetManage;
using Microsoft.CSharp;
using Xunit;

namespace Enterprise.Tests
{
    // 生成器: DatasheetManage 的一对多树编辑页与处理程序, Office 服务, 红头 XML, 压缩包, 流程表单页
    [Collection("Database")]
    public class GeneratorsTests
    {
        private readonly Database db;

        public GeneratorsTests(Database db)
        {
            this.db = db;
        }

        private string Sql(string sql)
        {
            using (SqlConnection conn = new SqlConnection(db.ConnectionString))
            {
                conn.Open();
                return Convert.ToString(new SqlCommand(sql, conn).ExecuteScalar());
            }
        }

        // 如站点: 编译处理程序 (去掉 WebHandler 指令), 在一个请求中运行, 返回应答
        private static string RunHandler(string ashx, string className, string query)
        {
            string code = File.ReadAllText(ashx);
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Web.dll", "System.Data.dll", "System.Xml.dll", "System.Configuration.dll", typeof(ScriptBuilder).Assembly.Location });
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, code.Substring(code.IndexOf("%>") + 2));
            Assert.False(compiled.Errors.HasErrors);
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object settings = configSystem.GetValue(null);
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/" + className + ".ashx", query), new HttpResponse(output));
            HttpContext.Current = context;
            configSystem.SetValue(null, settings);
            try
            {
                ((IHttpHandler)Activator.CreateInstance(compiled.CompiledAssembly.GetType(className))).ProcessRequest(context);
                return output.ToString();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void DatasheetTreePagesEditSaveWithAccessoriesAndDelete()
        {
            Sql("create table DM_Dept (DeptID int primary key, DeptName nvarchar(50), Doc nvarchar(200), Files nvarchar(400))");
            Sql("create table DM_Tree (NodeID int primary key, ParentID int, Sort int)");
            Sql("insert into DM_Dept values (2, N'车间', '', ''); insert into DM_Tree values (2, 1, 0)");
            string text = "<Control type='text' DictCode='' /></Field>";
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<Tables><Table TblName='DM_Dept' TblCaption='部门'>" +
                "<Field FldName='DeptID' FldCaption='编号' FldKey='1' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='text' FldType='3'>" + text + "" +
                "<Field FldName='DeptName' FldCaption='名称' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='text' FldType='202'>" + text + "" +
                "<Field FldName='Doc' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='editor' FldType='202'><Control type='editor' Mode='office' DictCode='' /></Field>" +
                "<Field FldName='Files' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='file' FldType='202'><Control type='file' DictCode='' /></Field></Table>" +
                "<Table TblName='DM_Tree' TblCaption='部门树' TblTreeNexusTbl='DM_Dept' TblTreeChildFld='NodeID' TblTreeParentFld='ParentID' TblTreeNexusChildFld='DeptID' TblTreeNexusChildTextFld='DeptName'>" +
                "<Field FldName='NodeID' FldKey='1' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='text' FldType='3'>" + text + "" +
                "<Field FldName='ParentID' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='text' FldType='3'>" + text + "" +
                "<Field FldName='Sort' FldEdit='1' FldAutoIncrement='0' FldHtmlTag='text' FldType='3'>" + text + "</Table></Tables>");
            XmlNode dept = xml.SelectSingleNode("//Table[@TblName='DM_Dept']");
            ScriptBuilder.ProjectPath = Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ScriptBuilder.ProjectPath);
            ScriptBuilder.Create_M_Tree_Edit_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            ScriptBuilder.Create_M_Tree_Edit_Save_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            ScriptBuilder.Create_M_Tree_Delete_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            Assert.Contains(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", ScriptBuilder.OutBuilder.ToString());
            Assert.Contains("select * from DM_Tree where [NodeID] = '\" + DM_Tree_NodeID.Replace(", File.ReadAllText(ScriptBuilder.ProjectPath + "/DM_Dept_Edit.aspx"));

            // 上传到临时文件夹的文档与附件
            string site = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            Directory.CreateDirectory(site + "Temp/dm");
            File.WriteAllText(site + "Temp/dm/a.docx", "doc");
            File.WriteAllText(site + "Temp/dm/b.txt", "file");
            string keys = "DM_Dept_DeptID=2&DM_Dept_DeptID_old=2&DM_Tree_NodeID=2&DM_Tree_NodeID_old=2&DM_Tree_ParentID=1&DM_Tree_Sort=5&DM_Dept_back_page=list.aspx&DM_Dept_DeptName=" + HttpUtility.UrlEncode("一车间");
            string answer = RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", "DM_Dept_Edit_Save", keys + "&DM_Dept_Doc=/Temp/dm/a.docx&DM_Dept_Files=/Temp/dm/b.txt");
            Assert.Contains("location.href=\"list.aspx?DM_Dept_DeptID=2&DM_Tree_NodeID=2&\";parent.__tree.dynamic_edit('1','DM_Dept_ParentID','2','DM_Dept_NodeID','一车间','list.aspx')", answer);
            Assert.Equal("5", Sql("select Sort from DM_Tree where NodeID = 2"));
            Assert.Equal("一车间|/Accessories/DatasheetManage/DM_Dept/2/a.docx|/Accessories/DatasheetManage/DM_Dept/2/b.txt", Sql("select DeptName + '|' + Doc + '|' + Files from DM_Dept"));
            Assert.Equal("doc", File.ReadAllText(site + "Accessories/DatasheetManage/DM_Dept/2/a.docx"));

            // 再次保存而没有新文档: 文档不变, 附件照旧
            RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", "DM_Dept_Edit_Save", keys + "&DM_Dept_Files=/Accessories/DatasheetManage/DM_Dept/2/b.txt");
            Assert.Equal("/Accessories/DatasheetManage/DM_Dept/2/a.docx|/Accessories/DatasheetManage/DM_Dept/2/b.txt", Sql("select Doc + '|' + Files from DM_Dept"));

            Assert.Contains("dynamic_delete('2')", RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Delete.ashx", "DM_Dept_Delete", "DM_Dept_DeptID=2&DM_Tree_NodeID=2&DM_Dept_back_page=list.aspx"));
            Assert.Equal("0", Sql("select (select count(*) from DM_Dept) + (select count(*) from DM_Tree)"));
        }
    }
}
