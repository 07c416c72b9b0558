/*
 * Tests cover AppMaker's schema reading, designer option lists, generated controls and lookup
 * pages, and the runtime helpers, all against the shared "Database" collection. Several tests fake
 * an ASP.NET request. Request sets HttpContext.Current over a SimpleWorkerRequest rooted at the
 * application base directory, and EndRequest clears it again, so each Request is paired with
 * EndRequest in a finally block. Generated pages are written under Apps in that directory. Rows
 * are inserted through OledbHelper so their ids can be used in later assertions.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using AppMaker;
using Microsoft.CSharp;
using Xunit;

namespace Enterprise.Tests
{
    // AppMaker: 读库结构, 设计器的选择列表, 生成页面的控件与选择页, 生成页面的运行时
    [Collection("Database")]
    public class AppMakerTests
    {
        /// <summary>
        /// This is a connection name, not a connection string; PublicFunction.GetConnectionString
        /// turns it into one wherever a helper needs it.
        /// </summary>
        private const string Conn = "JALSALIAApplication";
        /// <summary>
        /// The base directory is the physical root of the fake site, and both MapPath and the
        /// generated file paths resolve against it.
        /// </summary>
        private static readonly string Site = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The collection fixture is injected but not kept; these tests reach the database through
        /// the named connection instead.
        /// </summary>
        public AppMakerTests(Database db)
        {
        }

        [Fact]
        public void TablesAndFieldsOfTheNamedConnection()
        {
            // The first '|' segment of GetTables holds table names, each followed by a comma.
            Assert.Contains("AppMaker_Sample,", MakerFunction.GetTables(Conn).Split('|')[0]);
            // Columns come back in table order, and every name, including the last, is followed by
            // a comma.
            Assert.Equal("ID,ParentID,Title,Kind,AddTime,", MakerFunction.GetFields(Conn, "AppMaker_Sample"));
            // A two-column key is joined by a comma with no trailing comma, unlike GetFields.
            Assert.Equal("SampleID,ItemNo", MakerFunction.GetPrimaryKey("AppMaker_SampleItem", Conn));
            // The raw column type is first read and then mapped to its normal name; for AddTime
            // both steps end at "datetime".
            Assert.Equal("datetime", MakerFunction.GetFieldNormalType(MakerFunction.GetFieldDataType("AppMaker_Sample", "AddTime", Conn)));
            string project = Path.Combine(Site, "project.xml");
            // The project XML overrides caption, order and list flag for AddTime, and adds Age, a
            // custom field that is not in the table.
            File.WriteAllText(project, "<project><dataBase dbConnectionName='" + Conn + "'/><table tblName='AppMaker_Sample'>" +
                "<field fldName='AddTime' fldCaption='添加时间' fldTaxis='9' fldIsList='0'/><field fldName='Age' fldType='1' fldCaption='年龄'/></table></project>");
            DataTable fields = MakerFunction.GetAllFields(project, "AppMaker_Sample");
            // 库中字段 (说明取自 MS_Description, 项目 XML 中已有的取其设置) 与项目中的自定义字段; 标识列不可编辑
            Assert.Equal(new[] { "AddTime|datetime|False|添加时间|9|", "Age|custom|false|年龄|0|", "ID|int|True||1|0", "Kind|nvarchar|False|类别|4|1", "ParentID|int|False|上级|2|1", "Title|nvarchar|False|标题|3|1" },
                fields.Select("", "name").Select(r => string.Join("|", r["name"], r["type"], r["identity"], r["note"], r["taxis"], r["isedit"])).OrderBy(x => x));
            // 库中字段按表中的定义顺序 (column_id), 自定义字段在后
            Assert.Equal("ID,ParentID,Title,Kind,AddTime,Age", string.Join(",", fields.Rows.Cast<DataRow>().Select(r => r["name"])));
        }

        /// <summary>
        /// Each option helper renders its fixed choices and marks the passed value as selected or
        /// checked.
        /// </summary>
        [Fact]
        public void DesignerChoiceLists()
        {
            // Inserts a program filed under the category 办公, so that GetAppTypeOption has that
            // category to offer.
            JALSALIA.ProgramLibrary.Instance.InsertProgram(new JALSALIA.ProgramLibrary.Program { Code = "am", Title = "示例", Sort = "办公" });
            Assert.Contains("<option value='办公' selected='selected'>办公</option>", MakerFunction.GetAppTypeOption("办公"));
            // The lower-cased name still selects the configured connection, and that option is
            // rendered last; these options use double quotes where most helpers use single quotes.
            Assert.EndsWith("<option value=\"" + Conn + "\" selected=\"selected\">" + Conn + "</option>", MakerFunction.GetDBConnOption(Conn.ToLower()));
            Assert.Equal("<option value='/AppMaker/Theme/Default.css' selected='selected'>默认主题</option>", MakerFunction.GetThemeOption("/AppMaker/Theme/Default.css"));
            Assert.Equal("\\办公\\", MakerFunction.GetAllParentClassName("1"));
            Assert.Contains("<option value='Title' selected='selected'>Title</option>", MakerFunction.GetFieldsOption(Conn, "AppMaker_Sample", "Title"));
            Assert.EndsWith("<option value='AddTime' selected='selected'>AddTime 作删除标记</option>", MakerFunction.GetTableDeleteModel("AppMaker_Sample", Conn, "AddTime"));
            Assert.Contains("<option value='2' selected='selected'>树型结构(复杂)</option>", MakerFunction.GetAppModelOption("2"));
            Assert.Contains("<option value='1' selected='selected'>当前页</option>", MakerFunction.GetOutputModelOption("1"));
            Assert.Equal("<input type='checkbox' value='Excel' checked='checked' name='o' />Excel", MakerFunction.GetOutputTypeOption("Excel", "o"));
            Assert.Contains("<option value='2' selected='selected'>详细</option>", MakerFunction.GetQueryModelOption("2"));
            // Several choices are passed as one comma-separated value, and each listed one is
            // checked.
            Assert.Contains("<input type='checkbox' value='斜体' checked='checked' name='d' />斜体", MakerFunction.GetFieldDisplayModelOption("加粗,斜体", "d"));
            Assert.Contains("<input type='radio' value='右对齐' checked='checked' name='a' />右对齐", MakerFunction.GetFieldAlignModelOption("右对齐", "a"));
            Assert.Contains("<input type='radio' value='0' checked='checked' name='y' />否", MakerFunction.GetYesNoOption("0", "y"));
            Assert.Contains("<option value='13' selected='selected'>附件显示为图片</option>", MakerFunction.GetFieldShowModelOption("13"));
            Assert.Contains("<option value='1' selected='selected'>非空验证</option>", MakerFunction.GetFieldValidationModelOption("1"));
            Assert.Contains("<option value='1' selected='selected'>截取指定长度</option>", MakerFunction.GetFieldDisplayLengthOption("1"));
            Assert.Equal("<option value='sqlserver' selected='selected'>SqlServer</option>", MakerFunction.GetConnTypeOption("sqlserver"));
            Assert.Contains("<option value='lookuptable' selected='selected'>选择其它表数据</option>", MakerFunction.GetFieldEditModelOption("lookuptable"));
            Assert.Contains("<option value='当前用户部门名称' selected='selected'>当前用户部门名称</option>", MakerFunction.GetFieldDefaultValueOption("当前用户部门名称"));
            string end;
            // Opening tags come back for each chosen style in the given order; the closing tags
            // come back through the out parameter in that same order.
            Assert.Equal("<b><u>", MakerFunction.GetFieldDisyPlayString("加粗,下划线", out end));
            // GetFieldDisplayAlign turns the alignment label into the CSS value "center".
            Assert.Equal("</b></u>|center", end + "|" + MakerFunction.GetFieldDisplayAlign("居中对齐"));
        }

        // 在站点 (测试目录) 的一次请求中
        private static SiteRequest Request(string page, string query)
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/"); // HttpRequest.MapPath 只映射本应用之下的路径
            // SiteRequest both serves as the worker request and captures the response text.
            SiteRequest request = new SiteRequest(page, query);
            // Library code reads HttpContext.Current, so it must point at this request while the
            // helpers run.
            HttpContext.Current = new HttpContext(request);
            return request;
        }

        private static void EndRequest()
        {
            // Clearing both values keeps the fake request out of tests that do not create one.
            HttpContext.Current = null;
            AppDomain.CurrentDomain.SetData(".appVPath", null);
        }

        /// <summary>
        /// The response is written into Output, so a test can read what a page or handler produced
        /// once the response is flushed.
        /// </summary>
        private class SiteRequest : SimpleWorkerRequest
        {
            public readonly StringWriter Output;

            /// <summary>
            /// The chained constructor lets the same StringWriter go to the base constructor and
            /// into Output.
            /// </summary>
            public SiteRequest(string page, string query) : this(page, query, new StringWriter()) { }

            private SiteRequest(string page, string query, StringWriter output) : base("/", Site, page, query, output)
            {
                Output = output;
            }

            /// <summary>
            /// Virtual paths map straight onto Site; for example "/Apps/x.aspx" becomes Site
            /// combined with "Apps/x.aspx".
            /// </summary>
            public override string MapPath(string path)
            {
                return Path.Combine(Site, path.TrimStart('/'));
            }
        }

        /// <summary>
        /// Returns the id that ExecuteSql reports through its out parameter, and later assertions
        /// treat it as the new row's ID.
        /// </summary>
        private static long Insert(string sql)
        {
            long id;
            new OledbHelper(PublicFunction.GetConnectionString(Conn)).ExecuteSql(sql, null, out id);
            return id;
        }

        /// <summary>
        /// Columns whose names end in "_id" are int and all others are string; values are laid out
        /// row by row.
        /// </summary>
        private static DataTable Table(string columns, params object[] values)
        {
            DataTable dt = new DataTable();
            foreach (string c in columns.Split(','))
                dt.Columns.Add(c, c.EndsWith("_id") ? typeof(int) : typeof(string));
            // Steps by the column count: with "field_id,parName,parValue", every three values make
            // one row.
            for (int i = 0; i < values.Length; i += dt.Columns.Count)
                dt.Rows.Add(values.Skip(i).Take(dt.Columns.Count).ToArray());
            return dt;
        }

        [Fact]
        public void GeneratedControlsAndLookupHandler()
        {
            if (Directory.Exists(Path.Combine(Site, "Apps"))) Directory.Delete(Path.Combine(Site, "Apps"), true); // 选择页只在其 .htc 不存在时写出
            Directory.CreateDirectory(Path.Combine(Site, "Apps"));
            // The generated files below are found under /Apps with the S_ prefix, which matches
            // this project's save path and prefix; the project file itself is passed in the query
            // string as filename.
            File.WriteAllText(Path.Combine(Site, "Apps", "sample.xml"), "<project proFileSavePath='/Apps' proFilePrefix='S_' proTheme='/AppMaker/Theme/Default.css'/>");
            Request("Default.aspx", "filename=" + Path.Combine(Site, "Apps", "sample.xml"));
            try
            {
                // Three tables are passed: tables, fields keyed by table_id, and field parameters
                // keyed by field_id. Fields 4 and 5 are both lookups and differ only in
                // fieldstaxis: ParentID orders its fields Kind, Title, ID, while OwnerID orders
                // them Kind, ID, Title.
                MakerControl maker = new MakerControl(Table("table_id,tblName", 1, "AppMaker_Sample"),
                    Table("table_id,field_id,fldName,fldCaption,fldEditModel,fldDefault,fldDefaultValue",
                        1, 1, "Title", "标题", "text", "", "", 1, 2, "AddTime", "添加时间", "datetime", "当前日期", "",
                        1, 3, "Kind", "类别", "radio", "自定义值", "RK", 1, 4, "ParentID", "上级", "lookuptable", "", "",
                        1, 5, "OwnerID", "所属", "lookuptable", "", ""),
                    Table("field_id,parName,parValue", 2, "datetime_YearMonth", "yearmonth",
                        3, "radio_datasource", "0", 3, "radio_datasource_dict", "5A1C0001-0000-0000-0000-000000000000", 3, "radio_datasource_dict_valuefield", "value",
                        4, "lookuptable_connname", Conn, 4, "lookuptable_ismore", "0", 4, "lookuptable_valuefields", "AppMaker_Sample.ID",
                        4, "lookuptable_titlefields", "AppMaker_Sample.Title", 4, "lookuptable_fields", "AppMaker_Sample.Kind,AppMaker_Sample.Title,AppMaker_Sample.ID",
                        4, "lookuptable_fieldstaxis", "1,2,3", 4, "lookuptable_fieldsCaption", "类别,标题,编号",
                        5, "lookuptable_connname", Conn, 5, "lookuptable_ismore", "0", 5, "lookuptable_valuefields", "AppMaker_Sample.ID",
                        5, "lookuptable_titlefields", "AppMaker_Sample.Title", 5, "lookuptable_fields", "AppMaker_Sample.Kind,AppMaker_Sample.Title,AppMaker_Sample.ID",
                        5, "lookuptable_fieldstaxis", "1,3,2", 5, "lookuptable_fieldsCaption", "类别,标题,编号"));
                // The control name is the table and field joined by an underscore, and the query
                // value is echoed back.
                Assert.Equal("<input type=\"text\" name=\"AppMaker_Sample_Title\" class=\"MyText\" style=\"width:150px;\" value=\"a\" />", maker.GetQueryControlHtml("1", "Title", "a", ""));
                // The year-month parameter gives the range's second box the suffix 2 and a yyyy-MM
                // picker.
                Assert.Contains("name=\"AppMaker_Sample_AddTime2\" value=\"2012-09\" type=\"text\" onclick=\"WdatePicker({dateFmt:'yyyy-MM'});\"", maker.GetQueryControlHtml("1", "AddTime", "2012-01", "2012-09"));
                // The 当前日期 default is emitted as an inline expression, so the date is taken when
                // the generated page runs, and it is cut to yyyy-MM by the year-month parameter.
                Assert.Contains("value=\"<%=DateTime.Parse(DateTime.Now.ToString(\"yyyy-MM-dd\") ).ToString(\"yyyy-MM\") %>\"", maker.GetEditControlHtml("1", "AddTime", ""));
                // A dictionary radio list is emitted as a runtime call carrying the dictionary id,
                // the control name and the custom default RK.
                Assert.Equal("<%=AppMaker.PublicFunction.GetRadioStringFromDictValue(\"5A1C0001-0000-0000-0000-000000000000\",\"AppMaker_Sample_Kind\",\"RK\")%>", maker.GetEditControlHtml("1", "Kind", ""));
                // The class Select_AppMaker_Sample_ParentID is what ties this input to the
                // generated .htc behaviour.
                Assert.EndsWith("<input type=\"text\" style=\"width:160px;\" name=\"AppMaker_Sample_ParentID\" value=\"\" class=\"Select_AppMaker_Sample_ParentID\" />", maker.GetEditControlHtml("1", "ParentID", ""));
                maker.GetEditControlHtml("1", "OwnerID", ""); // 标题字段不在第二列: 类别, 编号, 标题
            }
            finally
            {
                EndRequest();
            }
            // The behaviour file fetches titles for the chosen values from the generated GetTitles
            // handler.
            Assert.Contains("/Apps/S_Select_AppMaker_Sample_ParentID_GetTitles.ashx?values=", File.ReadAllText(Path.Combine(Site, "Apps", "S_Select_AppMaker_Sample_ParentID.htc")));
            // These rows are inserted after generation, so the generated query and handler must
            // find rows they were not built with.
            long first = Insert("insert into AppMaker_Sample(Title) values(N'甲')"), second = Insert("insert into AppMaker_Sample(Title) values(N'乙')");

            // 选择页的查询: 按主键分页取出 (出错时 OledbHelper 把错误写进应答)
            string aspx = File.ReadAllText(Path.Combine(Site, "Apps", "S_Select_AppMaker_Sample_ParentID.aspx"));
            // The SQL literal is taken from the generated page, and the paging key written there
            // must be ID.
            string sql = System.Text.RegularExpressions.Regex.Match(aspx, "string sql=\"(.*)\";").Groups[1].Value, pager;
            Assert.Equal("ID", System.Text.RegularExpressions.Regex.Match(aspx, "GetPageSql\\(sql, \"(.*?)\", 1").Groups[1].Value);
            // The selected value is column 2 of a row; with fieldstaxis 1,2,3 the columns are
            // Kind, Title, ID, so column 2 is the ID.
            Assert.Contains("name=\"myselect\" value=\"<%=dt.Rows[i][2].ToString() %>\"", aspx);
            // OledbHelper writes its errors into the current response, so this request is where
            // any error would show.
            SiteRequest page = Request("Apps/S_Select_AppMaker_Sample_ParentID.aspx", "");
            try
            {
                OledbHelper helper = new OledbHelper(PublicFunction.GetConnectionString(Conn));
                // Order flag 1 puts the latest insert first: Kind is null, Title is 乙 and the ID
                // is second, matching the Kind, Title, ID column order.
                Assert.Equal(new object[] { DBNull.Value, "乙", (int)second }, helper.GetDataTable(helper.GetPageSql(sql, "ID", 1, null, 12, "1", "", out pager)).Rows[0].ItemArray);
                // Flushing moves the buffered response into Output; no "Invalid" there means no
                // error was written.
                HttpContext.Current.Response.Flush();
                Assert.DoesNotContain("Invalid", page.Output.ToString());
            }
            finally
            {
                EndRequest();
            }

            // 选择页取标题的处理程序: 如站点那样编译 (引用 System.Data 与 bin 中的 Enterprise.dll), 按选中的值取回标题
            foreach (string name in new[] { "S_Select_AppMaker_Sample_ParentID_GetTitles", "S_Select_AppMaker_Sample_OwnerID_GetTitles" })
            {
                string ashx = File.ReadAllText(Path.Combine(Site, "Apps", name + ".ashx"));
                CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Web.dll", "System.Data.dll", "System.Xml.dll", typeof(OledbHelper).Assembly.Location });
                // Everything up to the first "%>" is the handler directive, and the rest is
                // compiled as C# with the references the site would have.
                CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, ashx.Substring(ashx.IndexOf("%>") + 2));
                Assert.Empty(compiled.Errors);
                // The values are asked for as second, first, and the handler answers with their
                // titles in that order.
                SiteRequest request = Request("Apps/" + name + ".ashx", "values=" + second + "," + first);
                try
                {
                    IHttpHandler handler = (IHttpHandler)Activator.CreateInstance(compiled.CompiledAssembly.GetType(name));
                    // If the handler ends the response, ASP.NET aborts the thread; ResetAbort
                    // cancels that so the test can read the output.
                    try { handler.ProcessRequest(HttpContext.Current); } catch (ThreadAbortException) { Thread.ResetAbort(); }
                    HttpContext.Current.Response.Flush();
                    // Only the end of the output is checked, because the response may hold other
                    // text before the titles.
                    Assert.EndsWith("乙,甲", request.Output.ToString());
                }
                finally
                {
                    EndRequest();
                }
            }
        }

        [Fact]
        public void RuntimeInputListsOfGeneratedPages()
        {
            long a = Insert("insert into AppMaker_Sample(Title,Kind) values(N'丙',N'RK')"), b = Insert("insert into AppMaker_Sample(Title,Kind) values(N'丁',N'CK')");
            // The first value is the parent dictionary id and the second is an item id within it;
            // they are used as they stand.
            string prefixes = "5A1C0001-0000-0000-0000-000000000000", input = "5A1C0001-0000-0000-0000-000000000005";
            Assert.Contains("【&nbsp;选择上级】", PublicFunction.GetHeadTitle("选择上级"));
            Assert.Contains("<input type=\"radio\" name=\"k\" value=\"" + new Guid(input) + "\" checked=\"checked\" />入库单", PublicFunction.GetRadioStringFromDictID(prefixes, "k", input.ToLower()));
            Assert.Contains("<input type=\"checkbox\" name=\"k\" value=\"CK\" checked=\"checked\" />出库单", PublicFunction.GetCheckboxStringFromDictValue(prefixes, "k", "RK,CK"));
            Assert.Contains("<option value=\"RK\" selected=\"selected\" >入库单</option>", PublicFunction.GetSelectStringFromDictValue(prefixes, "k", "RK"));
            string sql = "select ID,Title from AppMaker_Sample where ID in (" + a + "," + b + ") order by ID";
            // The first SQL column becomes the value and the second the label, and only the
            // matching value gets checked.
            Assert.Equal("<input type=\"radio\" name=\"p\" value=\"" + a + "\" />丙<input type=\"radio\" checked=\"checked\" name=\"p\" value=\"" + b + "\" />丁",
                PublicFunction.GetRadioStringFromSql(Conn, sql, "p", b.ToString()));
            // The select always starts with an empty ==请选择== option.
            Assert.Equal("<select name=\"p\"><option value=\"\">==请选择==</option><option selected=\"selected\" value=\"" + a + "\">丙</option><option value=\"" + b + "\">丁</option></select>",
                PublicFunction.GetSelectStringFromSql(Conn, sql, "p", a.ToString()));
            // Labels and values are paired by position, so "是,否" with "1,0" gives 是=1 and 否=0.
            Assert.Equal("<option value='1'>是</option><option value='0' selected='selected'>否</option>", PublicFunction.GetCustomOption("是,否", "1,0", "0"));
        }

        [Fact]
        public void RuntimeDisplayStringsChildIdsAndPaging()
        {
            // Mode "0" returns the text unchanged, while the other modes format it: "1" maps ids
            // to names joined by "; ", "4" and "5" format dates, "6" and "7" format numbers with
            // and without thousands separators, "8" maps dictionary items and "11" looks the text
            // up as a key.
            Assert.Equal("车间", RuntimeFunction.GetDisplayString("车间", "0"));
            Assert.Equal("系统管理员; 本单位", RuntimeFunction.GetDisplayString("a0000000-0000-0000-0000-000000000002,a0000000-0000-0000-0000-000000000001", "1"));
            Assert.Equal("2012年09月18日 20时09分|2012-09-18 20:09", RuntimeFunction.GetDisplayString("2012-9-18 20:09:51", "4") + "|" + RuntimeFunction.GetDisplayString("2012-9-18 20:09:51", "5"));
            Assert.Equal("1,234.50|1234.50", RuntimeFunction.GetDisplayString("1234.5", "6") + "|" + RuntimeFunction.GetDisplayString("1234.5", "7"));
            Assert.Equal("入库单; 出库单|RK", RuntimeFunction.GetDisplayString("5A1C0001-0000-0000-0000-000000000005,5A1C0001-0000-0000-0000-000000000006", "8")
                + "|" + RuntimeFunction.GetDisplayString("Stock_InputPreCode", "11"));
            // With a limit equal to the text's length, the last character still gives way to the
            // suffix.
            Assert.Equal("中文…", RuntimeFunction.GetSubString("中文字", 3, "…"));

            // 树: 根 > 子1 (> 孙), 子2
            long root = Insert("insert into AppMaker_Sample(Title) values(N'根')");
            long child1 = Insert("insert into AppMaker_Sample(ParentID,Title) values(" + root + ",N'子1')");
            long child2 = Insert("insert into AppMaker_Sample(ParentID,Title) values(" + root + ",N'子2')");
            long grandchild = Insert("insert into AppMaker_Sample(ParentID,Title) values(" + child1 + ",N'孙')");
            OledbHelper helper = new OledbHelper(PublicFunction.GetConnectionString(Conn));
            // Follows ParentID links down from root and returns root itself with every descendant;
            // the order is not fixed, so both sides are sorted.
            string ids = RuntimeFunction.GetAllChildIDInt(root.ToString(), "AppMaker_Sample", "ID", "ParentID", new System.Text.StringBuilder(), helper);
            Assert.Equal(new[] { root, child1, child2, grandchild }.OrderBy(x => x), ids.Split(',').Select(long.Parse).OrderBy(x => x));
            // Each comma-separated id is wrapped in single quotes, ready for an in list.
            Assert.Equal("'1','2'", RuntimeFunction.GetAllChildIDString("1,2"));

            // 按两列主键分页: 第二页是第三、四行
            foreach (string key in new[] { "1,1", "1,2", "1,3", "2,1", "2,2" })
                helper.ExecuteSql("insert into AppMaker_SampleItem(SampleID,ItemNo,Title) values(" + key + ",N'" + key + "')");
            string pager;
            // Order flag 0 sorts ascending on the composite key SampleID, ItemNo, so page 2 of
            // size 2 holds the third and fourth keys, 1,3 and 2,1.
            string page = helper.GetPageSql("select * from AppMaker_SampleItem", MakerFunction.GetPrimaryKey("AppMaker_SampleItem", Conn), 0, null, 2, "2", "", out pager);
            Assert.Equal(new[] { "1,3", "2,1" }, helper.GetDataTable(page).Select().Select(r => r["Title"].ToString()));
            Assert.Contains("共5条数据", pager);

            // GetPageSize needs a request because it stores the chosen size in the pagesize
            // response cookie.
            Request("Default.aspx", "");
            try
            {
                Assert.Equal(20, RuntimeFunction.GetPageSize("20"));
                Assert.Equal("20", HttpContext.Current.Response.Cookies["pagesize"].Value);
            }
            finally
            {
                EndRequest();
            }
        }

        [Fact]
        public void UploadedAttachmentIsMovedFromTempToAccessories()
        {
            // The file is written into a fresh folder under the temp path, and it is that
            // temp-relative path that SaveAccessories is given.
            string folder = Share.IO.GetTempRelativePath(Guid.NewGuid().ToString("N")), temp = folder + "照片.jpg";
            File.WriteAllText(Share.IO.GetAbsolutePath(folder) + "照片.jpg", "jpg");
            // The file is moved to /Accessories/year/month/new-guid/name and the path is returned
            // followed by a colon, which is trimmed off before use.
            string saved = RuntimeFunction.SaveAccessories(temp);
            // Year and month are plain integers, so the month in the path is not zero-padded.
            Assert.Matches("^/Accessories/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/[0-9a-f-]{36}/照片.jpg:$", saved);
            string path = saved.TrimEnd(':');
            Assert.Equal("jpg", File.ReadAllText(Share.IO.GetAbsolutePath(path)));
            // 生成的列表页显示附件
            Assert.Equal("<a target='_blank' href=\"" + path + "\">照片.jpg</a>", RuntimeFunction.GetDisplayString(saved, "12"));
            // Mode 12 renders the saved path as a link and mode 13 renders it as an image.
            Assert.Equal("<img src=\"" + path + "\" align=\"absmiddle\" />", RuntimeFunction.GetDisplayString(saved, "13"));
        }
    }
}
