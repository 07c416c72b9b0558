/*
 * These tests compile the form page text that PageFactory produces for a flow step into an
 * in-memory IHttpHandler, mimicking how the site compiles an .aspx. They then run it inside a
 * request whose session carries the task's form parameters. Sql executes statements against the
 * shared database fixture, Start creates a flow instance and its first task, and Run points the
 * parameters at that task before executing the handler. The one test installs a flow with one step
 * and checks the installed dataset and field config through PageFactory's data service. It then
 * renders the form for a new instance, for an existing instance backed by a row, and as a print
 * form.
 */
using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using System.Xml.XPath;
using JALSALIA.Common;
using JALSALIA.Extensions.Workflow;
using JALSALIA.Workflow;
using Microsoft.CSharp;
using PlatformApplications.PageDesigner;
using Xunit;

namespace Enterprise.Tests
{
    // 流程表单页: PageFactory 生成的页面如站点那样编译, 以任务的表单参数运行 (新实例取默认值, 已有实例取字段值)
    [Collection("Database")]
    public class FlowFormTests
    {
        /// <summary>
        /// Fixture shared through the "Database" collection; it supplies the connection string that
        /// Sql connects with.
        /// </summary>
        private readonly Database db;

        public FlowFormTests(Database db)
        {
            this.db = db;
        }

        private void Sql(string sql)
        {
            // Each call opens its own connection, and the result of ExecuteNonQuery is discarded;
            // a string holding several statements runs as one batch.
            using (SqlConnection conn = new SqlConnection(db.ConnectionString))
            {
                conn.Open();
                new SqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        // 如站点编译 .aspx: Import 指令为 using, <script runat="server"> 为页面类的成员, 其余 (文字, <% %>, <%= %>) 依次为 Render;
        // 页面类如 Page 给出 Session, Request, Response (Page 本身要站点的配置才能建立); 默认导入的命名空间如站点 (含 site/Web.config 加的 System.Linq)
        private static Type Compile(string aspx)
        {
            // Each Import directive becomes a using line, e.g. <%@ Import
            // NameSpace="JALSALIA.Workflow" %> turns into "using JALSALIA.Workflow;"; the match
            // ignores case, so "Namespace" also matches.
            string usings = string.Concat(Regex.Matches(aspx, "<%@\\s*Import\\s+NameSpace=\"([^\"]+)\"\\s*%>", RegexOptions.IgnoreCase).Cast<Match>().Select(m => "using " + m.Groups[1].Value + ";\n"));
            // Singleline lets a script body span lines, and the lazy .*? keeps two script blocks
            // from merging into one match.
            Regex script = new Regex("<script[^>]*runat=\"server\"[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Script bodies are pasted verbatim, one after another, as members of the generated
            // class.
            string members = string.Concat(script.Matches(aspx).Cast<Match>().Select(m => m.Groups[1].Value));
            StringBuilder render = new StringBuilder();
            // Directives are stripped first and server script blocks second; the remainder is
            // split into tokens, each either a <% %> block with an optional "=" or a run of
            // literal text up to the next "<%".
            foreach (Match m in Regex.Matches(script.Replace(Regex.Replace(aspx, "<%@.*?%>", ""), ""), "<%(=?)(.*?)%>|((?:(?!<%).)+)", RegexOptions.Singleline))
            {
                // Literal text becomes a verbatim-string Write with its quotes doubled; "<%= x %>"
                // becomes __w.Write(x); plain "<% code %>" is pasted as a statement. For example,
                // "[<%= f %>=" yields Write(@"["), Write( f ) and Write(@"=").
                render.AppendLine(m.Groups[3].Success ? "__w.Write(@\"" + m.Groups[3].Value.Replace("\"", "\"\"") + "\");" : m.Groups[1].Value == "=" ? "__w.Write(" + m.Groups[2].Value + ");" : m.Groups[2].Value);
            }
            // Session, Request and Response read HttpContext.Current, so the handler only works
            // while a context is current, which InRequest provides; ProcessRequest renders into
            // the response's writer.
            string code = "using System; using System.Collections; using System.Linq; using System.Text; using System.Web; using System.Web.SessionState; using System.Web.UI;\n" + usings +
                "public class FlowFormPage : IHttpHandler {\nHttpSessionState Session { get { return HttpContext.Current.Session; } }\nHttpRequest Request { get { return HttpContext.Current.Request; } }\n" +
                "HttpResponse Response { get { return HttpContext.Current.Response; } }\npublic bool IsReusable { get { return false; } }\n" +
                "public void ProcessRequest(HttpContext c) { Render(new HtmlTextWriter(c.Response.Output)); }\n" + members + "\nvoid Render(HtmlTextWriter __w) {\n" + render + "}\n}";
            // Referencing PageFactory's assembly lets the generated page code use the platform's
            // types.
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Web.dll", "System.Data.dll", "System.Data.Linq.dll", "System.Xml.dll", "System.Xml.Linq.dll", "System.Configuration.dll", typeof(PageFactory).Assembly.Location });
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, code);
            // On failure, the assertion message lists each error with its line in the generated
            // source.
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>().Select(e => e.Line + ": " + e.ErrorText)));
            // The class name is fixed in the generated code, so the type lookup uses the same
            // name.
            return compiled.CompiledAssembly.GetType("FlowFormPage");
        }

        // 页面以任务的表单参数 (Session["params"]) 在一个请求中运行
        private static string Run(Type page, HandcraftTask task, XElement formParams)
        {
            // Writes the task id into the caller's XElement in place, so the caller can read back
            // what the page wrote (the topic check relies on this); the param task/id element must
            // exist, or XPathSelectElement returns null and the assignment throws.
            formParams.XPathSelectElement(".//param[@name='task']/param[@name='id']").Value = task.Id.ToString();
            return GeneratorsTests.InRequest("form.aspx?taskid=" + task.Id, c =>
            {
                // The parameters go into the session before a fresh handler instance is created
                // and run.
                c.Session["params"] = formParams;
                ((IHttpHandler)Activator.CreateInstance(page)).ProcessRequest(c);
            });
        }

        private static HandcraftTask Start(Flow flow, int key)
        {
            // The instance is keyed by key.ToGuid(); the existing-instance case uses key + 1, the
            // same number it inserts as the row ID.
            FlowInstance instance = flow.CreateInstance(key.ToGuid());
            // The first step's task is created and then recorded as the instance's FirstTask.
            HandcraftTask task = (HandcraftTask)instance.CreateTask(flow.FirstStep);
            instance.FirstTask = task;
            return task;
        }

        [Fact]
        public void AGeneratedFlowFormShowsDefaultsForANewInstanceAndFieldValuesForAnExistingOne()
        {
            // 安装的流程: 主数据集 FF_Trip, 第一步的字段 (Dept 隐藏, Reason 只读)
            Sql("create table FF_Trip (ID int primary key, Applicant nvarchar(20), Dept nvarchar(50), Doc nvarchar(200), Reason nvarchar(2000))");
            Flow flow = FlowFactory.Instance().Create();
            flow.Name = "出差申请";
            HandcraftStep step = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
            step.Name = "申请";
            flow.FirstStep = step;
            // The flow is saved before its dataset and field config are installed against its id.
            flow.Update();
            flow.InstallWfDataSet(new[] { new XElement("dataset", new XAttribute("connection", "JALSALIAApplicationConnectionString(OleDb)"), new XAttribute("dataset", "FF_Trip"),
                new XAttribute("ismaster", "1"), new XAttribute("primarykey", "ID")) });
            // Each "name:status" pair is split on ':', e.g. "Dept:2" becomes field Dept with
            // status 2; checkstatus is 0 for every field.
            step.InstallWfDataFieldConfig(new[] { "Applicant:0", "Dept:2", "Doc:0", "Reason:1" }.Select(f => new XElement("field", new XAttribute("dataset", "FF_Trip"),
                new XAttribute("field", f.Split(':')[0]), new XAttribute("status", f.Split(':')[1]), new XAttribute("checkstatus", "0"))));

            // 表单的数据服务 (经 Dao 和 DbProviderFactories) 以流程的 OleDb 连接名读出安装的数据集和字段
            XElement grid = XElement.Parse(PageFactory.GetGridData("JALSALIAApplicationConnectionString(OleDb)", "Basic_WfDataSet", "DataSet", "FF_Trip", "FlowId = '" + flow.Id + "'"));
            // Expects exactly one installed dataset row: FF_Trip, primary key ID, master flag
            // True.
            Assert.Equal(new[] { "FF_Trip|ID|True" }, grid.Elements("Row").Select(r => r.Element("DataSet").Value + "|" + r.Element("PrimaryKey").Value + "|" + r.Element("IsMaster").Value));
            // Field names are concatenated in Sequence order, which must match the order in which
            // they were installed.
            Assert.Equal("ApplicantDeptDocReason", string.Concat(XElement.Parse(PageFactory.GetExecuteSQLValue("JALSALIAApplicationConnectionString(OleDb)",
                "select Field from Basic_WfDataFieldConfig where StepId = '" + step.Id + "' order by Sequence")).Elements("Row").Select(r => r.Element("Field").Value)));

            // 设计好的表单页: 生成的页头, 默认值, 字段属性, 值, 脚本和表单头; 表单体 (设计器的控件) 这里写出各字段的单元格和属性
            JALSALIAFlowControl[] controls = PageFactory.FromJson<JALSALIAFlowControl>("[{CtrlName:'JALSALIAFlowText',Field:'FF_Trip.Applicant',TxtValue:'FieldHelper.CurrentMemberName'}," +
                "{CtrlName:'JALSALIAFlowText',Field:'FF_Trip.Dept',TxtValue:'FieldHelper.MemberMainDeptName'},{CtrlName:'JALSALIAFlowWord',Field:'FF_Trip.Doc',TxtValue:'/Templates/trip.doc'}," +
                "{CtrlName:'JALSALIAFlowHtmlEditor',Field:'FF_Trip.Reason'}]").ToArray();
            string title = null;
            // The title is generated inside a request, as in GeneratorsTests; it is an inline
            // expression that the compiled page evaluates.
            GeneratorsTests.InRequest("design.aspx", c => title = PageFactory.GenFormTitle());
            // After the generated pieces comes a loop over the four fields that prints [name=cell
            // value|default|control type|extended property] for each field.
            Type page = Compile(PageFactory.GenPageHead("FF_Trip", "流程.出差") + PageFactory.GenSetDefaultValue("FF_Trip", controls) + PageFactory.GenSetFieldValue("FF_Trip", controls) +
                PageFactory.GenSetValue("FF_Trip", controls) + PageFactory.GenDefaultJavaScript() + title +
                "<% foreach (string f in new[] { \"Applicant\", \"Dept\", \"Doc\", \"Reason\" }) { var field = dataset.GetField(f); %>" +
                "[<%= f %>=<%= dataset.GetRow().GetCell(f).Value %>|<%= field.DefaultValue %>|<%= field.ControlType %>|<%= field.ExtendedProperty %>]<% } %>");

            // 新实例: 还没有记录, 可写和只读的字段取默认值, 隐藏的不取; 富文本上传到新的临时文件夹
            int key = new Random().Next(1 << 20, 1 << 30);
            XElement formParams = new RuntimeContext().FormParams;
            string answer = Run(page, Start(flow, key), formParams);
            Assert.Contains("<h2>本单位</h2><h3>出差申请</h3></td></tr><tr><td align=\"right\">申请</td></tr></table>", answer);
            // Applicant takes the current member's name as its default; hidden Dept gets no
            // default; Doc gets the template path and the flowword control type.
            Assert.Contains("[Applicant=|系统管理员||][Dept=|||][Doc=|/Templates/trip.doc|flowword|]", answer);
            // Reason's extended property is a temp folder /Temp/yyyyMMdd/member id/32 hex
            // chars/files/Reason, which is the last thing in the output.
            Assert.Matches(Regex.Escape("[Reason=||flowhtmleditor|/Temp/" + DateTime.Now.ToString("yyyyMMdd") + "/" + ConfigurationManager.AppSettings["OnLineMemberID"] + "/") + "[0-9a-f]{32}/files/Reason]$", answer);
            // Read from formParams because Run modified this same element, and the page head set
            // the topic to table name plus title.
            Assert.Equal("FF_Trip.出差", formParams.XPathSelectElement(".//param[@name='topic']").Value);

            // 已有实例: 记录的字段值, 文档为下载地址, 富文本中临时文件夹的图片改指实例的文件夹
            Sql("insert into FF_Trip values (" + (key + 1) + ", N'张三', N'销售部', 'Docs/trip.doc', N'<p>路线<img src=\"/Temp/20240501/m/a/files/Reason/map.png\" /></p>')");
            HandcraftTask task = Start(flow, key + 1);
            answer = Run(page, task, new RuntimeContext().FormParams);
            // Doc becomes "/Docs/trip.doc" with no default, and the image under /Temp is rewritten
            // to /Workflow/flow id/instance id/files/FF_Trip/.
            Assert.Contains("[Applicant=张三|||][Dept=销售部|||][Doc=/Docs/trip.doc||flowword|][Reason=<p>路线<img src=\"/Workflow/" + flow.Id + "/" + task.FlowInstance.Id +
                "/files/FF_Trip/map.png\" /></p>||flowhtmleditor|/Temp/", answer);

            // 打印表单: 实例的数据
            Assert.EndsWith("申请</td></tr></table>张三", Run(Compile(PageFactory.GenPrintForm() + "<%= Row[\"Applicant\"] %>"), task, new RuntimeContext().FormParams));
        }
    }
}
