using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using DatasheetManage;
using PlatformApplications.PageDesigner;
using Microsoft.CSharp;
using Xunit;

namespace Enterprise.Tests
{
    // 生成器: DatasheetManage 的一对多树编辑页与处理程序, Office 服务, 红头 XML, 压缩包, 流程表单页
    [Collection("Database")]
    public class GeneratorsTests
    {
        /// <summary>
        /// Shared database fixture; only its connection string is used here.
        /// </summary>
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
                // ExecuteScalar yields the first column of the first row; Convert.ToString turns a
                // null result, e.g. from DDL, into "".
                return Convert.ToString(new SqlCommand(sql, conn).ExecuteScalar());
            }
        }

        // 在一个请求中运行 (会话中有 Global.asax 登录的成员); Mono 的 System.Web 换掉的配置系统放回
        internal static string InRequest(string url, Action<HttpContext> run)
        {
            // Collects whatever the request writes; its text is returned as the answer.
            StringWriter output = new StringWriter();
            HttpContext context = Database.Request(url, output);
            try
            {
                // Both "memid" and "MemID" hold the configured online member, so code reading
                // either key finds the member.
                context.Session["memid"] = context.Session["MemID"] = ConfigurationManager.AppSettings["OnLineMemberID"];
                run(context);
                return output.ToString();
            }
            finally
            {
                // Cleared in finally so that a failing run does not leave its context current for
                // the next test.
                HttpContext.Current = null;
            }
        }

        // 如站点: 编译处理程序 (去掉 WebHandler 指令), 在一个请求中运行, 返回应答
        private static string RunHandler(string ashx, string className, string query)
        {
            string code = File.ReadAllText(ashx);
            // The ScriptBuilder assembly is referenced so that generated handlers can use
            // DatasheetManage types.
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Web.dll", "System.Data.dll", "System.Xml.dll", "System.Configuration.dll", typeof(ScriptBuilder).Assembly.Location });
            // Everything up to and including the first "%>" is dropped, so the WebHandler
            // directive must come before any code.
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, code.Substring(code.IndexOf("%>") + 2));
            Assert.False(compiled.Errors.HasErrors);
            // The URL is "className.ashx?query", and each call creates a new handler instance.
            return InRequest(className + ".ashx?" + query, c => ((IHttpHandler)Activator.CreateInstance(compiled.CompiledAssembly.GetType(className))).ProcessRequest(c));
        }

        [Fact]
        public void DatasheetTreePagesEditSaveWithAccessoriesAndDelete()
        {
            Sql("create table DM_Dept (DeptID int primary key, DeptName nvarchar(50), Doc nvarchar(200), Files nvarchar(400))");
            Sql("create table DM_Tree (NodeID int primary key, ParentID int, Sort int)");
            // Seeds department 2 and tree node 2 under parent 1, the record the save and delete
            // steps act on.
            Sql("insert into DM_Dept values (2, N'车间', '', ''); insert into DM_Tree values (2, 1, 0)");
            // This snippet closes its Field element, so each text field is written as an opening
            // Field tag followed by it.
            string text = "<Control type='text' DictCode='' /></Field>";
            XmlDocument xml = new XmlDocument();
            // DM_Tree links to DM_Dept: NodeID is the child, ParentID the parent, DeptID the
            // matching department key and DeptName the node text.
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
            // ProjectPath is static and set to a new temp folder per run, so generated files do
            // not collide.
            ScriptBuilder.ProjectPath = Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ScriptBuilder.ProjectPath);
            // Each generator gets the whole table list along with DM_Dept, so it can find the tree
            // table that points at it.
            ScriptBuilder.Create_M_Tree_Edit_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            ScriptBuilder.Create_M_Tree_Edit_Save_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            ScriptBuilder.Create_M_Tree_Delete_Script(xml.DocumentElement.ChildNodes, dept, dept.SelectNodes("./Field"));
            // The builder's log names the save handler it wrote.
            Assert.Contains(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", ScriptBuilder.OutBuilder.ToString());
            string edit = File.ReadAllText(ScriptBuilder.ProjectPath + "/DM_Dept_Edit.aspx");
            // The edit page loads the tree row by NodeID.
            Assert.Contains("select * from DM_Tree where [NodeID] = '\" + DM_Tree_NodeID.Replace(", edit);
            Assert.Contains("action=\"DM_Dept_Edit_Save.ashx\"", edit);
            // CopyDirectory copies the folder itself into the target, hence the extra folder-name
            // segment in the path read back.
            BaseFuncLib.CopyDirectory(new DirectoryInfo(ScriptBuilder.ProjectPath), Directory.CreateDirectory(ScriptBuilder.ProjectPath + "-copy"));
            Assert.Equal(edit, File.ReadAllText(ScriptBuilder.ProjectPath + "-copy/" + Path.GetFileName(ScriptBuilder.ProjectPath) + "/DM_Dept_Edit.aspx"));
            // The CopyTo extension nests the same way, giving the same path shape.
            new DirectoryInfo(ScriptBuilder.ProjectPath + "-copy").CopyTo(ScriptBuilder.ProjectPath + "-copy2");
            Assert.Equal(edit, File.ReadAllText(ScriptBuilder.ProjectPath + "-copy2/" + Path.GetFileName(ScriptBuilder.ProjectPath) + "/DM_Dept_Edit.aspx"));

            // 上传到临时文件夹的文档与附件
            string site = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            Directory.CreateDirectory(site + "Temp/dm");
            File.WriteAllText(site + "Temp/dm/a.docx", "doc");
            File.WriteAllText(site + "Temp/dm/b.txt", "file");
            // Key fields are sent with _old copies; Sort 5 and the new name (URL-encoded) are the
            // changes; back_page sets where the answer redirects.
            string keys = "DM_Dept_DeptID=2&DM_Dept_DeptID_old=2&DM_Tree_NodeID=2&DM_Tree_NodeID_old=2&DM_Tree_ParentID=1&DM_Tree_Sort=5&DM_Dept_back_page=list.aspx&DM_Dept_DeptName=" + HttpUtility.UrlEncode("一车间");
            // Doc and Files point at the temp uploads written above.
            string answer = RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", "DM_Dept_Edit_Save", keys + "&DM_Dept_Doc=/Temp/dm/a.docx&DM_Dept_Files=/Temp/dm/b.txt");
            // The answer redirects to the back page carrying both keys and updates the tree node's
            // text.
            Assert.Contains("location.href=\"list.aspx?DM_Dept_DeptID=2&DM_Tree_NodeID=2&\";parent.__tree.dynamic_edit('1','DM_Dept_ParentID','2','DM_Dept_NodeID','一车间','list.aspx')", answer);
            Assert.Equal("5", Sql("select Sort from DM_Tree where NodeID = 2"));
            // Both files end up under /Accessories/DatasheetManage/DM_Dept/2/, and the row stores
            // those paths.
            Assert.Equal("一车间|/Accessories/DatasheetManage/DM_Dept/2/a.docx|/Accessories/DatasheetManage/DM_Dept/2/b.txt", Sql("select DeptName + '|' + Doc + '|' + Files from DM_Dept"));
            Assert.Equal("doc", File.ReadAllText(site + "Accessories/DatasheetManage/DM_Dept/2/a.docx"));

            // 再次保存而没有新文档: 文档不变, 附件照旧
            RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Edit_Save.ashx", "DM_Dept_Edit_Save", keys + "&DM_Dept_Files=/Accessories/DatasheetManage/DM_Dept/2/b.txt");
            // Doc keeps its stored path and Files is unchanged.
            Assert.Equal("/Accessories/DatasheetManage/DM_Dept/2/a.docx|/Accessories/DatasheetManage/DM_Dept/2/b.txt", Sql("select Doc + '|' + Files from DM_Dept"));

            // Delete answers with a tree removal call for node 2.
            Assert.Contains("dynamic_delete('2')", RunHandler(ScriptBuilder.ProjectPath + "/DM_Dept_Delete.ashx", "DM_Dept_Delete", "DM_Dept_DeptID=2&DM_Tree_NodeID=2&DM_Dept_back_page=list.aspx"));
            // Sums both tables' counts, so 0 means the department and its tree node are both gone.
            Assert.Equal("0", Sql("select (select count(*) from DM_Dept) + (select count(*) from DM_Tree)"));
        }

        [Fact]
        public void FlowFormPageIsWrittenFromItsControlsWithTheUsersFields()
        {
            // The controls come from JSON in this order: a Word document, a text field and an HTML
            // editor.
            JALSALIAFlowControl[] controls = PageFactory.FromJson<JALSALIAFlowControl>("[{CtrlName:'JALSALIAFlowWord',Field:'FF_Leave.Doc',TxtValue:'/Templates/leave.doc'}," +
                "{CtrlName:'JALSALIAFlowText',Field:'FF_Leave.Applicant',TxtValue:'FieldHelper.CurrentMemberName'},{CtrlName:'JALSALIAFlowHtmlEditor',Field:'FF_Leave.Reason'}]").ToArray();
            // Only the page text is built and checked here; FlowFormTests compiles it.
            string page = PageFactory.GenPageHead("FF_Leave", "流程.请假") + PageFactory.GenSetDefaultValue("FF_Leave", controls) +
                PageFactory.GenSetFieldValue("FF_Leave", controls) + PageFactory.GenSetValue("FF_Leave", controls) + PageFactory.GenDefaultJavaScript();
            Assert.Contains("FormParam.Topic = \"FF_Leave.请假\";", page);
            // A plain TxtValue is emitted as a quoted string.
            Assert.Contains("dataset.GetField(\"Doc\").DefaultValue = \"/Templates/leave.doc\";", page);
            // A TxtValue naming FieldHelper is emitted as an expression, evaluated when the page
            // runs.
            Assert.Contains("dataset.GetField(\"Applicant\").DefaultValue = FieldHelper.CurrentMemberName;", page);
            Assert.Contains("FF_Leave_field_Reason.ControlType = \"flowhtmleditor\";", page);
            // A Word field's stored value is turned into a download URL.
            Assert.Contains("FF_Leave_setfield_Doc.Value = Share.IO.GetDownloadUrl(FF_Leave_setfield_Doc.Value);", page);
            InRequest("form.aspx", c =>
            {
                // GenFormTitle returns an inline expression that shows the step's form head with
                // the unit "本单位".
                Assert.Equal("<%=JALSALIA.Extensions.Workflow.FrameworkUtility.ShowFormHead(FormParam.Step,\"本单位\")%>", PageFactory.GenFormTitle());
                // FieldHelper is reached under the namespace as spelled, PlatfromApplications; its
                // Date uses yyyy-MM-dd.
                Assert.Equal("系统管理员|本单位|" + DateTime.Now.ToString("yyyy-MM-dd"), PlatfromApplications.PageDesigner.FieldHelper.CurrentMemberName + "|" + PlatfromApplications.PageDesigner.FieldHelper.MemberMainDeptName + "|" + PlatfromApplications.PageDesigner.FieldHelper.Date);
            });
        }

        [Fact]
        public void FlowFormDataComesAsXmlByNumberDateOrSqlAndCodeCompilesInMemory()
        {
            Sql("create table FF_Leave (ID int primary key, Applicant nvarchar(20), StartDate datetime)");
            Sql("insert into FF_Leave values (1, N'张三', '2024-05-01 08:30'); insert into FF_Leave values (2, N'李四', '2024-05-02 09:00')");
            const string link = "JALSALIAApplicationConnectionString";
            // Filters by column ID = "2" with no extra condition, and exactly one Row must come
            // back.
            System.Xml.Linq.XElement row = System.Xml.Linq.XElement.Parse(PageFactory.GetGridData(link, "FF_Leave", "ID", "2", null)).Elements("Row").Single();
            // The Row's index attribute is 1, followed by the column values; the datetime is given
            // to minutes.
            Assert.Equal("1|2|李四|2024-05-02 09:00", string.Join("|", new[] { row.Attribute("index").Value }.Concat(row.Elements().Select(e => e.Value))));
            // The fifth argument adds a condition to the column match.
            Assert.Contains("<Applicant>张三</Applicant>", PageFactory.GetGridData(link, "FF_Leave", "StartDate", "2024-05-01 08:30", "Applicant <> ''"));
            // Only the row with that exact date matches.
            Assert.DoesNotContain("李四", PageFactory.GetGridData(link, "FF_Leave", "StartDate", "2024-05-01 08:30", null));
            // 日期列与字符串比较时按日期比较, 不按字面
            Assert.Contains("李四", PageFactory.GetGridData(link, "FF_Leave", "StartDate", "2024-05-02 09:00:00", null));
            // Result rows hold one element per column, named by the alias.
            Assert.Contains("<n>2</n>", PageFactory.GetExecuteSQLValue(link, "select count(*) as n from FF_Leave"));
            // The source is compiled with the given references, and the type is called by
            // reflection: Of(2, 3) gives 5.
            System.CodeDom.Compiler.CompilerResults compiled = PageFactory.DynamicAssembly("public class Sum { public static int Of(int a, int b) { return a + b; } }", new[] { "System.dll" });
            Assert.Equal(5, compiled.CompiledAssembly.GetType("Sum").GetMethod("Of").Invoke(null, new object[] { 2, 3 }));
        }

        [Fact]
        public void FlowFormIsInstalledAsAProgramAndRemoved()
        {
            PageFactory.InstallAppliction("ff_leave", "/Workflow/leave/form.aspx");
            // Installing the same code twice leaves a single program carrying the later URL.
            PageFactory.InstallAppliction("ff_leave", "/Workflow/leave/form2.aspx");
            JALSALIA.ProgramLibrary.Program p = JALSALIA.ProgramLibrary.Instance.GetPrograms().Single(x => x.Code == "ff_leave");
            // Title is the code; the sort, program sort and manager values are the fixed ones
            // shown.
            Assert.Equal("ff_leave|流程表单|flowpage|/Workflow/leave/form2.aspx|a0000000-0000-0000-0000-000000000001", p.Title + "|" + p.Sort + "|" + p.ProgramSort + "|" + p.URL + "|" + p.Manager);
            PageFactory.UninstallApplication("ff_leave");
            Assert.DoesNotContain(JALSALIA.ProgramLibrary.Instance.GetPrograms(), x => x.Code == "ff_leave");
        }

        [Fact]
        public void FlowDesignsArePackedAndUnpackedWithTheirFolders()
        {
            // Site root and a fresh temp folder, each ending in a slash.
            string site = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/", tmp = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(site + "Workflow/zipflow/forms");
            // 20000 identical characters compress well, which the size checks below rely on.
            File.WriteAllText(site + "Workflow/zipflow/flow.xml", new string('a', 20000));
            File.WriteAllText(site + "Workflow/zipflow/forms/form.aspx", "<%@ page %>");
            PlatformApplications.FlowDesigner.SimpleZipPackage zip = new PlatformApplications.FlowDesigner.SimpleZipPackage();
            // A path starting with "/" is taken relative to the site root; the absolute path at
            // the later Create gives an archive of the same size.
            zip.Create("/Workflow/zipflow", tmp + "flow.zip", System.IO.Packaging.CompressionOption.Maximum);
            // Extraction recreates the subfolders under the site-relative target.
            zip.Extract(tmp + "flow.zip", "/Workflow/zipout");
            Assert.Equal("<%@ page %>", File.ReadAllText(site + "Workflow/zipout/forms/form.aspx"));
            Assert.Equal(20000, File.ReadAllText(site + "Workflow/zipout/flow.xml").Length);
            zip.Create(site + "Workflow/zipflow", tmp + "absolute.zip", System.IO.Packaging.CompressionOption.Maximum);
            Assert.Equal(new FileInfo(tmp + "flow.zip").Length, new FileInfo(tmp + "absolute.zip").Length);
            // 不压缩与压缩
            zip.Create("/Workflow/zipflow/flow.xml", tmp + "stored.zip");
            zip.Create("/Workflow/zipflow/flow.xml", tmp + "deflated.zip", System.IO.Packaging.CompressionOption.Maximum);
            // Maximum compression brings the same file below 2000 bytes.
            Assert.True(new FileInfo(tmp + "stored.zip").Length > 20000 && new FileInfo(tmp + "deflated.zip").Length < 2000);
        }

        [Fact]
        public void RedHeadBookmarksFromAQueryGoToTheOfficeService()
        {
            Sql("create table RH_Doc (ID int, Title nvarchar(50), Body nvarchar(200), Files nvarchar(200))");
            // Files holds several paths separated by '|'.
            Sql("insert into RH_Doc values (1, N'关于放假的通知', '/Docs/body.doc', '/Docs/a.txt|/Docs/b.txt')");
            string site = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            // The query's columns become bookmarks named in upper case; the "body" column is
            // flagged as Word with template format and the "files" column as accessories; their
            // paths get the site root prepended, each '|' part separately.
            ServiceTool.RedHeadXMLHelper xml = ServiceTool.RedHeadXMLHelper.GetNewXMLHelper(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ConnectionString,
                "select ID, Title, Body, Files from RH_Doc where ID = 1", "body", "files", true);
            // Overrides the ID bookmark's value with "2012-1".
            xml.SetBookmark("ID", "2012-1", false, false, false);
            // Deleting a missing bookmark leaves the XML unchanged.
            xml.DeleteBookmark("NONE");
            Assert.Equal("<Root><Bookmark Name=\"ID\" IsWord=\"0\" IsAccessory=\"0\" UseTemplateFileFormat=\"0\">2012-1</Bookmark>" +
                "<Bookmark Name=\"TITLE\" IsWord=\"0\" IsAccessory=\"0\" UseTemplateFileFormat=\"0\">关于放假的通知</Bookmark>" +
                "<Bookmark Name=\"BODY\" IsWord=\"1\" IsAccessory=\"0\" UseTemplateFileFormat=\"1\">" + site + "Docs/body.doc</Bookmark>" +
                "<Bookmark Name=\"FILES\" IsWord=\"0\" IsAccessory=\"1\" UseTemplateFileFormat=\"0\">" + site + "Docs/a.txt|" + site + "Docs/b.txt</Bookmark></Root>",
                System.Xml.Linq.XElement.Parse(xml.ToString()).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));

            // 本测试自己的 Office 服务替身
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("python3", "\"" + Path.Combine(Database.Root, "stubs", "OfficeService", "service.py") + "\" --port " + port);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (System.Diagnostics.Process service = System.Diagnostics.Process.Start(psi))
            {
                try
                {
                    Assert.StartsWith("ready", service.StandardOutput.ReadLine());
                    ServiceTool.WebServiceHelper office = new ServiceTool.WebServiceHelper();
                    // Swaps only the port in the service URL, e.g. ":8080/" becomes ":" + port +
                    // "/".
                    office.Url = Regex.Replace(office.Url, @":\d+/", ":" + port + "/");
                    Directory.CreateDirectory(site + "Templates");
                    File.WriteAllText(site + "Templates/red.doc", "red head");
                    Assert.Equal(site + "Docs/out.doc", office.BuildWordContent(site + "Templates/red.doc", site + "Docs/out.doc", xml.ToString()));
                    Assert.Equal("red head", File.ReadAllText(site + "Docs/out.doc"));
                    Assert.True(File.Exists(office.WordToImage(site + "Docs/out.doc")));
                    office.LockDoc(site + "Docs/out.doc", true);
                    office.BuildExcelReport(site + "Templates/red.doc", site + "Docs/out.xls", "<Root />");
                    Assert.Equal("|<Root />", office.GetXMLSourceNames(site + "Docs/out.xls") + "|" + office.UpdateXmlData("", "select 1", true));
                }
                finally
                {
                    service.Kill();
                }
            }
        }
    }
}
