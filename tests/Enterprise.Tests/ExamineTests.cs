/*
 * Tests the Applications.Examine assessment module and its workflow hookup against the fixture's
 * database. Private helpers insert members into Basic_Members under a fixed parent, plus models,
 * manual (handcraft) models with evaluator rule rows, and tasks. Instantiate fakes a signed-in
 * request, calls helper.CreateTaskInstance, then clears HttpContext.Current. Each test then reads
 * the resulting tables directly or asks HandcraftTaskFactory for pending workflow tasks. All tests
 * share one database, so the root model is created once by whichever test first calls RootModel,
 * and rows from earlier tests remain.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Applications.Examine;
using JALSALIA.Common;
using JALSALIA.Workflow;
using Xunit;

namespace Enterprise.Tests
{
    // 考核: 模型及其结构与分段, 任务实例 (自动打分, 评价流程), 人工打分与计算, 评价人规则, MyPage
    [Collection("Database")]
    public class ExamineTests
    {
        /// <summary>
        /// Fixed parent ID for every department and loose person these tests create.
        /// </summary>
        private static readonly Guid Root = new Guid("a0000000-0000-0000-0000-000000000001");
        /// <summary>
        /// Name of a connection-string setting, stored as data_connection on automatic models;
        /// their data_sql runs through it.
        /// </summary>
        private const string Conn = "JALSALIAApplicationConnectionString(OleDb)";
        private readonly Database db;

        public ExamineTests(Database db)
        {
            this.db = db;
        }

        private string Scalar(string sql, params object[] args)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        private Guid Member(Guid parent, string type, string name, int order = 1, Guid? id = null)
        {
            // A caller-supplied id is used when given; otherwise a new one is generated. The id is
            // returned, so calls can nest to build a tree.
            Guid m = id ?? Guid.NewGuid();
            Scalar("insert into Basic_Members(ID,ParentID,Type,Name,OrderID) values(@p0,@p1,@p2,@p3,@p4)", m, parent, type, name, order);
            return m;
        }

        // 部门: 正职, 分管, 科员 三个岗位各一人; 返回 部门, 正职人, 分管人, 科员
        private Guid[] Dept(string name)
        {
            Guid d = Member(Root, "Dept", name, 5);
            // Each inner call creates a station under the department and passes its ID as the
            // parent of the person.
            return new[] { d, Member(Member(d, "Station", "正职", 1), "Personnel", name + "长"),
                Member(Member(d, "Station", "分管", 2), "Personnel", name + "分管"), Member(Member(d, "Station", "科员", 3), "Personnel", name + "员") };
        }

        /// <summary>
        /// Arguments alternate between column name and value. Booleans are stored as 1 or 0, so
        /// Insert("t", "a", true, "b", 5) writes a=1 and b=5. The returned "id" is converted to
        /// int.
        /// </summary>
        private static int Insert(string table, params object[] nameValues)
        {
            List<DataItem> values = new List<DataItem>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                object v = nameValues[i + 1] is bool ? ((bool)nameValues[i + 1] ? 1 : 0) : nameValues[i + 1];
                values.Add(new DataItem((string)nameValues[i], v));
            }
            return Convert.ToInt32(helper.InsertData(table, values, "id"));
        }

        // 全部考核模型挂在一个根模型下
        private static int RootModel()
        {
            // Only when app_examine_model_bom is empty does it link a root model to a placeholder
            // child (scale 100, "+"), so GetRootModelId has a tree to find; later calls reuse it.
            if (helper.RunQuery("select * from app_examine_model_bom").Rows.Count == 0)
                model_body.insert_child_model_body(Insert("app_examine_model", "name", "考核模型"), Insert("app_examine_model", "name", "占位"), 100, "+");
            return helper.GetRootModelId();
        }

        private static int Auto(string name, string sql, int? valueCompute = null)
        {
            // An automatic model gets its value from data_sql; the value compute model column is
            // written only when one is given.
            return valueCompute.HasValue ? Insert("app_examine_model", "name", name, "data_connection", Conn, "data_sql", sql, "value_compute_model_id", valueCompute.Value)
                : Insert("app_examine_model", "name", name, "data_connection", Conn, "data_sql", sql);
        }

        // 人工模型及其评价人 (规则, 成员, 权重)
        private static int Manual(string name, bool chain, bool filter, int valueCompute, params object[] rules)
        {
            // chain is stored as link_relation (1 or 0) and decides whether evaluators act in
            // series, as the department test shows.
            int hm = Insert("app_examine_handcraft_model", "name", name, "link_relation", chain);
            // Rules come in triples of member type, member and scale. The sequence is the 1-based
            // triple index, the member is stored as a string, and the scale column is omitted when
            // null. So (5, Guid.Empty, null, 0, outsider, null) gives sequence 1 of type 5 and
            // sequence 2 of type 0.
            for (int i = 0; i < rules.Length; i += 3)
            {
                List<DataItem> values = new List<DataItem> { new DataItem("handcraft_model_id", hm), new DataItem("sequence", i / 3 + 1),
                    new DataItem("member_type", rules[i]), new DataItem("member", rules[i + 1].ToString()) };
                if (rules[i + 2] != null) values.Add(new DataItem("scale", rules[i + 2]));
                helper.InsertData("app_examine_handcraft_model_details", values, "id");
            }
            return Insert("app_examine_model", "name", name, "is_handcraft", true, "handcraft_model_id", hm, "is_filter_limit", filter, "value_compute_model_id", valueCompute);
        }

        // 任务的模型: 由各子模型合成, 其人工评价模型 (评价流程的评价人) 与人工子模型的相同
        private int Top(string name, int manual)
        {
            // The manual child's handcraft_model_id is read and reused, so the task model's
            // evaluation flow has the same evaluators.
            return Insert("app_examine_model", "name", name, "is_handcraft", true, "handcraft_model_id", Convert.ToInt32(Scalar("select handcraft_model_id from app_examine_model where id=@p0", manual)));
        }

        private static int Task(int model, int type, string members, bool expand)
        {
            // Every task is named 年度考核 and starts with is_execute false. members holds a
            // department ID or is empty, and expand is stored as is_expand.
            return Insert("app_examine_task", "name", "年度考核", "type", type, "model_id", model, "members", members, "is_expand", expand, "is_execute", false);
        }

        // 如 Global.asax: 请求中登录的成员 (Mono: 用过 System.Web 后放回测试的配置系统)
        private static Guid SignIn()
        {
            HttpContext context = Database.Request();
            // The signed-in member comes from the OnLineMemberID setting, which must hold a GUID
            // string for the next line to parse.
            context.Session["memid"] = ConfigurationManager.AppSettings["OnLineMemberID"];
            return new Guid((string)context.Session["memid"]);
        }

        private static void Instantiate(int task, bool merge)
        {
            Guid me = SignIn();
            try
            {
                helper.CreateTaskInstance(task, Guid.NewGuid(), me, merge);
            }
            finally
            {
                // Cleared even when instantiation throws, so no later test sees this request.
                HttpContext.Current = null;
            }
        }

        private static IEnumerable<HandcraftTask> Pending(Guid user)
        {
            // Tasks still pending for that user, across every flow.
            return HandcraftTaskFactory.Instance().GetTasks(new SimpleMemberInfo(user), TaskStatusType.Pending);
        }

        [Fact]
        public void AModelIsBuiltWithItsBomSegmentsAndManualEvaluators()
        {
            // The scale and operator are given when a child is attached in the BOM, not on the
            // model row itself.
            int root = RootModel(), vc = Insert("app_examine_value_compute_model", "name", "取整");
            int model = Insert("app_examine_model", "name", "综合"), a = Auto("出勤", "select 1 as value", vc), b = Insert("app_examine_model", "name", "业绩");
            model_body.insert_child_model_body(root, model, 100, "+");
            model_body.insert_child_model_body(model, a, 40, "+");
            model_body.insert_child_model_body(model, b, 60, "+");
            // Changes b's scale from 60 to 50.5 and its operator to "-"; its sequence stays 2
            // because it was attached second.
            model_body.update_child_model_body(model, b, "业绩", 50.5, "-");
            Assert.Equal(new[] { "出勤|40|+|1", "业绩|50.5|-|2" }, model_body.get_all_child_model_bodys(model).Tables[0].Rows.Cast<DataRow>()
                .Select(r => r["name"] + "|" + r["scale"] + "|" + r["operater"] + "|" + r["sequence"]));
            // The flat model list carries the name of each model's value compute model.
            Assert.Contains(model_body.get_all_model_bodys1().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == a && (string)r["value_compute_model_name"] == "取整");
            model_body.delete_child_model_body(model, b);
            Assert.Single(model_body.get_all_child_model_bodys(model).Tables[0].Rows);

            value_compute_model_details_body.insert_value_compute_model_detail_body(vc, 0, 60, "Floor");
            value_compute_model_details_body.insert_value_compute_model_detail_body(vc, 60, 100, "Round");
            // Rows[1] is taken to be the second segment inserted, [60, 100).
            int last = (int)value_compute_model_details_body.get_value_compute_model_detail_body_by_value_compute_model_id(vc).Tables[0].Rows[1]["id"];
            value_compute_model_details_body.update_value_compute_model_detail_body(last, 60, 101, "Ceiling");
            // Skip(2) drops the first two columns, leaving the lower bound, upper bound and
            // rounding mode.
            Assert.Equal("60|101|Ceiling", string.Join("|", value_compute_model_details_body.get_value_compute_model_detail_body_by_id(last).Tables[0].Rows[0].ItemArray.Skip(2)));
            value_compute_model_details_body.delete_value_compute_model_detail_body_by_value_compute_model_id(vc);
            Assert.Empty(value_compute_model_details_body.get_value_compute_model_detail_body_by_value_compute_model_id(vc).Tables[0].Rows);

            // Two rules: type 1 with no scale, and type 5 with scale 30.
            int h = Manual("评议", false, false, vc, 1, Guid.Empty, null, 5, Guid.Empty, 30.0);
            int hm = Convert.ToInt32(Scalar("select handcraft_model_id from app_examine_model where id=@p0", h));
            handcraft_model_body.update_handcraft_model_body(hm, "民主评议", "设计人", new DateTime(2013, 5, 1), "管理人", true);
            // Columns 1 and 6 hold the updated name and the boolean passed last to the update.
            Assert.Equal("民主评议|True", string.Join("|", handcraft_model_body.get_handcraft_model_body_by_id(hm).Tables[0].Rows[0].ItemArray.Where((v, i) => i == 1 || i == 6)));
            handcraft_model_body.delete_handcraft_model_body(hm);
            // Deleting the manual model also removes its evaluator rows.
            Assert.Equal("0", Scalar("select count(*) from app_examine_handcraft_model_details where handcraft_model_id=@p0", hm));
        }

        [Fact]
        public void ADepartmentsTaskIsInstantiatedPerPersonScoredAutomaticallyWithAnEvaluationFlowEach()
        {
            Guid[] d = Dept("质检部");
            Guid outsider = Member(Root, "Personnel", "督查员");
            // 被考核人 (科员) 本期考核等级: 区分大小写的等级 A 才计分
            foreach (string grade in new[] { "A", "A", "a" })
                Scalar("insert into app_plan_cycle_dispose_member(id,member,work_scale,complete_scale,examine) values(newid(),@p0,0,0,@p1)", d[3].ToString(), grade);
            int auto = Auto("等级", "select count(*) * 50 as value from app_plan_cycle_dispose_member where member = @member_id and cast(examine as varbinary(20)) = cast('A' as varbinary(20))");
            // The manual part is chained, with no extremes filter and no value compute model. Its
            // rules are type 5 first, then type 0 naming the outsider.
            int manual = Manual("评议", true, false, 0, 5, Guid.Empty, null, 0, outsider, null), top = Top("季度考核", manual);
            model_body.insert_child_model_body(RootModel(), top, 100, "+");
            model_body.insert_child_model_body(top, auto, 40, "+");
            model_body.insert_child_model_body(top, manual, 60, "+");

            int task = Task(top, 0, d[0].ToString(), true);
            // merge false gives one instance and one flow per person in the expanded department.
            Instantiate(task, false);

            DataTable instances = helper.RunQuery("select id, member, topic from app_examine_task_instance where task_id = " + task + " order by id");
            // Instances follow the department's order: head, deputy, clerk.
            Assert.Equal(new[] { d[1], d[2], d[3] }, instances.Rows.Cast<DataRow>().Select(r => new Guid((string)r["member"])));
            int clerk = (int)instances.Rows[2]["id"];
            // Only the prefix is checked; it joins the task name and the model name, and the topic
            // carries a further suffix after the last hyphen.
            Assert.StartsWith("年度考核-季度考核-系统管理员-", (string)instances.Rows[2]["topic"]);
            // Only the first column of each query comes back. The first part is the automatic
            // model's scored value (100) and the second its flow_completed flag: automatic models
            // are scored and completed during instantiation.
            Assert.Equal("100|1", Scalar("select d.value, m.flow_completed from app_examine_task_instance_model m join app_examine_task_instance_model_details d on d.instance_model_id = m.id where m.instance_id=@p0 and m.model_id=@p1", clerk, auto)
                + "|" + Scalar("select flow_completed from app_examine_task_instance_model where instance_id=@p0 and model_id=@p1", clerk, auto));
            // Three instance-model rows for the clerk: the task model and its two children.
            Assert.Equal("3", Scalar("select count(*) from app_examine_task_instance_model where instance_id=@p0", clerk));

            // 发起人已办理第一步: 各被考核人的流程到了本部门负责人 (串行, 督查员其后)
            HandcraftTask[] head = Pending(d[1]).ToArray();
            // Each flow's ID is its instance ID converted by ToGuid, and the head holds a pending
            // step in every flow, including the one assessing the head.
            Assert.Equal(instances.Rows.Cast<DataRow>().Select(r => ((int)r["id"]).ToGuid()).OrderBy(g => g), head.Select(t => t.FlowInstance.Id).OrderBy(g => g));
            Assert.All(head, t => Assert.Equal("考核1", t.Step.Name));
            // The chain is serial, so the outsider's step is not reached while the head's is
            // pending.
            Assert.Empty(Pending(outsider));
            Assert.Equal("2", Scalar("select count(*) from app_examine_task_instance_workflow_map where instance_id=@p0", clerk));
        }

        [Fact]
        public void AMergedFlowKeepsTheExpandedPersonnelOfTheDepartment()
        {
            Guid[] d = Dept("仓储部");
            // Not chained, so the type 5 and type 7 evaluators can each hold a step.
            int manual = Manual("互评", false, false, 0, 5, Guid.Empty, null, 7, Guid.Empty, null), top = Top("月度考核", manual);
            model_body.insert_child_model_body(RootModel(), top, 100, "+");
            model_body.insert_child_model_body(top, manual, 100, "+");

            int task = Task(top, 0, d[0].ToString(), true);
            // merge true gathers all expanded instances into one shared flow.
            Instantiate(task, true);

            string ids = string.Join(",", helper.RunQuery("select id from app_examine_task_instance where task_id = " + task + " order by id").Rows.Cast<DataRow>().Select(r => r["id"]));
            DataTable maps = helper.RunQuery("select id, instance_id_s, topic from app_examine_task_map where task_id = " + task);
            // A single map row lists every instance ID, comma-separated in ID order, so merging
            // drops none of the expanded personnel.
            Assert.Equal(ids, (string)maps.Rows.Cast<DataRow>().Single()["instance_id_s"]);
            // The merged flow's ID carries the map row's ID in its first four bytes.
            Assert.Equal((int)maps.Rows[0]["id"], BitConverter.ToInt32(Pending(d[1]).Single().FlowInstance.Id.ToByteArray(), 0));
            // The deputy's pending step in the same flow is the second one.
            Assert.Equal("考核2", Pending(d[2]).Single().Step.Name);
        }

        [Fact]
        public void AnInstancesValueCombinesItsModelsByOperatorAndScaleFilteringExtremesAndConvertingSegments()
        {
            Guid e1 = Member(Root, "Personnel", "评委甲"), e2 = Member(Root, "Personnel", "评委乙");
            // Segments are [0, 60) rounded down and [60, 80) rounded up.
            int vc = Insert("app_examine_value_compute_model", "name", "分段");
            value_compute_model_details_body.insert_value_compute_model_detail_body(vc, 0, 60, "Floor");
            value_compute_model_details_body.insert_value_compute_model_detail_body(vc, 60, 80, "Ceiling");
            // Extremes filtering is on; both rules are type 0, for the first evaluator at scale 60
            // and the second at scale 35.
            int manual = Manual("评分", false, true, vc, 0, e1, 60.0, 0, e2, 35.0), top = Top("绩效", manual);
            model_body.insert_child_model_body(RootModel(), top, 100, "+");
            // The operators pair with the children in order: 80 "+", the manual model "+" at scale
            // 50, 10 "-", 2 "*", 4 "/"; every other child has scale 100.
            int[] children = { Auto("甲", "select 80 as value"), manual, Auto("乙", "select 10 as value"), Auto("丙", "select 2 as value"), Auto("丁", "select 4 as value") };
            string[] ops = { "+", "+", "-", "*", "/" };
            for (int i = 0; i < children.Length; i++)
                model_body.insert_child_model_body(top, children[i], i == 1 ? 50 : 100, ops[i]);

            // Type 1 with no members and no expansion yields a single instance, which the next
            // line reads.
            int task = Task(top, 1, "", false);
            Instantiate(task, false);
            int instance = Convert.ToInt32(Scalar("select id from app_examine_task_instance where task_id=@p0", task));
            int instanceModel = Convert.ToInt32(Scalar("select id from app_examine_task_instance_model where instance_id=@p0 and model_id=@p1", instance, manual));
            // Ordered by sequence, so row 0 is the first evaluator's rule and row 1 the second's.
            DataTable details = helper.RunQuery("select id from app_examine_handcraft_model_details where handcraft_model_id = (select handcraft_model_id from app_examine_model where id = " + manual + ") order by sequence");
            // 评委甲的明细去掉最高、最低分后平均, 评委乙只有一个分数: 不去
            foreach (object[] score in new[] { new object[] { 0, 90.0 }, new object[] { 0, 75.0 }, new object[] { 0, 80.0 }, new object[] { 0, 100.0 }, new object[] { 1, 55.0 } })
                Insert("app_examine_task_instance_model_details", "instance_model_id", instanceModel, "handcraft_model_details_id", (int)details.Rows[(int)score[0]]["id"], "examine_member", e1.ToString(), "value", score[1]);
            // The flow is marked completed directly instead of by running the workflow steps.
            helper.UpdateData("app_examine_task_instance", new List<DataItem> { new DataItem("flow_completed", 1) }, new List<DataItem> { new DataItem("id", instance) });

            // 评分 = (90, 80)*60% 平均 51 + 55*35% = 70.25, 分段 [60,80) 取 Ceiling: 71; 绩效 = ((0 + 80) + 71*50% - 10) * 2 / 4
            Assert.Equal(52.75, helper.GetTaskInstanceValue(instance));
            // The manual model's stored value is the segment-converted 71, not the raw 70.25.
            Assert.Equal("71", Scalar("select value from app_examine_task_instance_model where id=@p0", instanceModel));
            // The instance row keeps the computed total, and flow_completed stays 1.
            Assert.Equal("52.75|1", Scalar("select cast(value as varchar(20)) + '|' + cast(flow_completed as varchar(5)) from app_examine_task_instance where id=@p0", instance));
        }

        [Fact]
        public void EvaluatorRulesResolveOthersTheirDepartmentAndTheLeadersOfOtherDepartments()
        {
            Guid[] d1 = Dept("技术部"), d2 = Dept("财务部");
            Guid clerk = d1[3];
            // Rule 9 resolves to the Member0 type.
            Assert.IsType<Member0>(MemberFactory.GetMember(9));
            // Rule 2 excludes the person being assessed, and its result must fall within the five
            // other people of the two departments.
            List<Guid> others = MemberFactory.GetMember(2).GetUsers(clerk);
            Assert.DoesNotContain(clerk, others);
            Assert.Subset(new HashSet<Guid>(others), new HashSet<Guid> { d1[1], d1[2], d2[1], d2[2], d2[3] });
            // Rule 3 returns the clerk's whole department in station order, including the clerk.
            Assert.Equal(new[] { d1[1], d1[2], d1[3] }, MemberFactory.GetMember(3).GetUsers(clerk));
            // Rule 4 draws only from other departments; the next line checks that none of the
            // clerk's own department appears.
            List<Guid> outside = MemberFactory.GetMember(4).GetUsers(clerk);
            Assert.Subset(new HashSet<Guid>(outside), new HashSet<Guid> { d2[1], d2[2], d2[3] });
            Assert.Empty(outside.Intersect(d1));

            // 规则 6 与 8 遍历全单位的部门: 没有正职、分管岗位的部门略过
            Guid bare = Member(Root, "Dept", "无岗位部", 5);
            try
            {
                // Rule 6 yields other departments' heads but not the head of the clerk's own
                // department.
                List<Guid> heads = MemberFactory.GetMember(6).GetUsers(clerk);
                Assert.Contains(d2[1], heads);
                Assert.DoesNotContain(d1[1], heads);
                // Rule 8's result must fall within the deputies of the two departments.
                Assert.Subset(new HashSet<Guid>(MemberFactory.GetMember(8).GetUsers(clerk)), new HashSet<Guid> { d1[2], d2[2] });
            }
            finally
            {
                // The station-less department is removed even if an assertion fails, so later
                // tests that walk all departments never see it.
                Scalar("delete from Basic_Members where ID = @p0", bare);
            }
        }

        /// <summary>
        /// Exposes MyPage's query, insert and update members as public methods so the test can call
        /// them without a request.
        /// </summary>
        private class ReportPage : MyPage
        {
            public DataTable Query(string sql) { return RunQuery(sql); }
            public object Add(string table, List<DataItem> values) { return InsertData(table, values, "id"); }
            public void Set(string table, List<DataItem> values, List<DataItem> keys) { UpdateData(table, values, keys); }
        }

        [Fact]
        public void APageDerivedFromMyPageQueriesInsertsAndUpdates()
        {
            ReportPage page = new ReportPage();
            // The new row's "id" is returned and used as the key for the update and the query.
            object id = page.Add("app_examine_value_compute_model", new List<DataItem> { new DataItem("name", "页面") });
            page.Set("app_examine_value_compute_model", new List<DataItem> { new DataItem("name", "页面模型") }, new List<DataItem> { new DataItem("id", id) });
            DataTable t = page.Query("select id, name from app_examine_value_compute_model where id = " + id);
            // Single also proves that exactly one row has that id.
            Assert.Equal("页面模型", t.Rows.Cast<DataRow>().Single()["name"]);
        }
    }
}
