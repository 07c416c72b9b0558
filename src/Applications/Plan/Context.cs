/*
 * Supplies the plan pages with shared request helpers and task queries. It gives one data context
 * per web request, reads request values by case-insensitive name, and rewrites the current Form
 * and QueryString as hidden inputs or as a query string so that previous and next page links keep
 * the same parameters. GetTasks narrows a set of task ids in stages: each filter builds a SQL
 * statement over the surviving id list, runs it through DbContext, and returns an empty list once
 * nothing is left. GetTopLevelTasks calls GetTasks and then descends into child tasks. The
 * permission checks match the ids from GetAllMembersByUser against semicolon-delimited member
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;

namespace Applications.Plan
{
    /// <summary>
    /// 上下文处理类
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// 数据访问类
        /// </summary>
        public static App_PlanDataClassesDataContext DbContext
        {
            // Outside a web request HttpContext.Current is null, so every access builds a new
            // context and nothing is shared between callers. Inside a request the first access
            // creates a context and stores it in Items under DbContextKey. Later accesses in the
            // same request get that same instance back.
            get
            {
                HttpContext http = HttpContext.Current;
                if (http == null)
                {
                    return new App_PlanDataClassesDataContext();
                }
                var db = http.Items[DbContextKey] as App_PlanDataClassesDataContext;
                if (db == null)
                {
                    db = new App_PlanDataClassesDataContext();
                    http.Items[DbContextKey] = db;
                }
                return db;
            }
        }

        /// <summary>
        /// A private object instance serves as the Items key. No other code holds a reference to
        /// it, so no other Items entry can use the same key.
        /// </summary>
        private static readonly object DbContextKey = new object();

        #region 页面处理函数
        /// <summary>
        /// 用于任务，计划，周期上下页传递变量
        /// 从Request中得到值
        /// 不区分大小写
        /// </summary>
        /// <param name="ParamName">参数名</param>
        /// <returns>string</returns>
        public static string GetRequest(string ParamName)
        {
            // QueryString is searched before Form. A name that appears in both returns the query
            // string value. Both sides are lowercased before comparing, so "TaskId" matches
            // "taskid".
            object key;
            foreach (var item in HttpContext.Current.Request.QueryString)
            {
                key = item;
                // Entries with an empty key are skipped and never compared.
                if (!string.IsNullOrEmpty(key.ToString()))
                {
                    if (key.ToString().ToLower() == ParamName.ToLower())
                    {
                        return HttpContext.Current.Request.QueryString[key.ToString()];
                    }
                }
            }
            foreach (var item in HttpContext.Current.Request.Form)
            {
                key = item;
                if (!string.IsNullOrEmpty(key.ToString()))
                {
                    if (key.ToString().ToLower() == ParamName.ToLower())
                    {
                        return HttpContext.Current.Request.Form[key.ToString()];
                    }
                }
            }
            // When no key matches, the result is an empty string rather than null. Callers
            // therefore cannot tell a missing parameter from one sent empty.
            return string.Empty;
        }

        /// <summary>
        /// 用于任务，计划，周期上下页传递变量
        /// </summary>
        /// <param name="ExceptionField">自定义排除字段，逗号分隔</param>
        /// <returns>string</returns>
        public static string CreateTransferField(string ExceptionField)
        {
            // Form entries are written before QueryString entries. A key present in both produces
            // two hidden inputs with the same name. With no exclusion list, every non-empty key is
            // copied.
            string ReturnTag = string.Empty;
            if (string.IsNullOrEmpty(ExceptionField))
            {
                foreach (var item in HttpContext.Current.Request.Form)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        // Every value passes through CreateHiddenInput, which attribute-encodes
                        // it, so posted text cannot break out of the value attribute.
                        ReturnTag = ReturnTag + CreateHiddenInput(key.ToString(), HttpContext.Current.Request.Form[key.ToString()]);
                    }
                }
                foreach (var item in HttpContext.Current.Request.QueryString)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        ReturnTag = ReturnTag + CreateHiddenInput(key.ToString(), HttpContext.Current.Request.QueryString[key.ToString()]);
                    }
                }
            }
            else
            {
                foreach (var item in HttpContext.Current.Request.Form)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        // Commas wrap both the exclusion list and the key so that only whole names
                        // match. With ExceptionField "id,page", key "Page" becomes ",page," and is
                        // excluded. Key "pid" becomes ",pid," and is kept. A space after a comma
                        // in the list stops that entry from matching.
                        if (("," + ExceptionField.ToLower() + ",").IndexOf("," + key.ToString().ToLower() + ",") == -1)
                        {
                            ReturnTag = ReturnTag + CreateHiddenInput(key.ToString(), HttpContext.Current.Request.Form[key.ToString()]);
                        }
                    }
                }
                foreach (var item in HttpContext.Current.Request.QueryString)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        if (("," + ExceptionField.ToLower() + ",").IndexOf("," + key.ToString().ToLower() + ",") == -1)
                        {
                            ReturnTag = ReturnTag + CreateHiddenInput(key.ToString(), HttpContext.Current.Request.QueryString[key.ToString()]);
                        }
                    }
                }
            }
            return ReturnTag;
        }

        private static string CreateHiddenInput(string name, string value)
        {
            // The name is encoded once and used for both id and name. Quotes or angle brackets in
            // the key or the value are escaped by HtmlAttributeEncode.
            string encodedName = HttpUtility.HtmlAttributeEncode(name);
            return "<input type=\"hidden\" id=\"" + encodedName + "\" name=\"" + encodedName + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\" />";
        }

        /// <summary>
        /// 创建上下条跳转地址
        /// </summary>
        /// <param name="ExceptionField">自定义排除字段，逗号分隔</param>
        /// <returns>string</returns>
        public static string CreateTransferString(string ExceptionField)
        {
            // Builds pairs joined by "&", with no leading "?". Values are URL-encoded but keys are
            // appended as they are. For example, Form {a = "x y"} plus QueryString {b = "1"} gives
            // "a=x+y&b=1".
            string ReturnTag = string.Empty;
            if (string.IsNullOrEmpty(ExceptionField))
            {
                foreach (var item in HttpContext.Current.Request.Form)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        if (string.IsNullOrEmpty(ReturnTag))
                        {
                            // The first pair gets no leading ampersand, because ReturnTag is still
                            // empty at that point.
                            ReturnTag = key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.Form[key.ToString()]);
                        }
                        else
                        {
                            ReturnTag = ReturnTag + "&" + key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.Form[key.ToString()]);
                        }
                    }
                }
                foreach (var item in HttpContext.Current.Request.QueryString)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        if (string.IsNullOrEmpty(ReturnTag))
                        {
                            ReturnTag = key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[key.ToString()]);
                        }
                        else
                        {
                            ReturnTag = ReturnTag + "&" + key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[key.ToString()]);
                        }
                    }
                }
            }
            else
            {
                foreach (var item in HttpContext.Current.Request.Form)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        // Uses the same whole-name, case-insensitive comma test as
                        // CreateTransferField.
                        if (("," + ExceptionField.ToLower() + ",").IndexOf("," + key.ToString().ToLower() + ",") == -1)
                        {
                            if (string.IsNullOrEmpty(ReturnTag))
                            {
                                ReturnTag = key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.Form[key.ToString()]);
                            }
                            else
                            {
                                ReturnTag = ReturnTag + "&" + key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.Form[key.ToString()]);
                            }
                        }
                    }
                }
                foreach (var item in HttpContext.Current.Request.QueryString)
                {
                    var key = item;
                    if (!string.IsNullOrEmpty(key.ToString()))
                    {
                        if (("," + ExceptionField.ToLower() + ",").IndexOf("," + key.ToString().ToLower() + ",") == -1)
                        {
                            if (string.IsNullOrEmpty(ReturnTag))
                            {
                                ReturnTag = key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[key.ToString()]);
                            }
                            else
                            {
                                ReturnTag = ReturnTag + "&" + key.ToString() + "=" + HttpContext.Current.Server.UrlEncode(HttpContext.Current.Request.QueryString[key.ToString()]);
                            }
                        }
                    }
                }
            }
            // When every key is empty or excluded, the result is an empty string.
            return ReturnTag;
        }

        /// <summary>
        /// 剔除word组件保存时增加的多余逗号
        /// </summary>
        /// <param name="str">filterString</param>
        /// <returns>string</returns>
        public static string filterString(string str)
        {
            // Removes at most one trailing comma, then at most one leading comma. For example,
            // ",a,b," becomes ",a,b" and then "a,b". The input ",,a" becomes ",a", because only
            // one leading comma is removed.
            string returnValue = str;
            if (!string.IsNullOrEmpty(returnValue))
            {
                if (returnValue.Substring(returnValue.Length - 1, 1) == ",")
                {
                    returnValue = returnValue.Substring(0, returnValue.Length - 1);
                }
            }
            // Emptiness is checked again because the first trim can empty the string. A lone ","
            // becomes "" after the first step, and calling Substring on it would fail.
            if (!string.IsNullOrEmpty(returnValue))
            {
                if (returnValue.Substring(0, 1) == ",")
                {
                    returnValue = returnValue.Substring(1, returnValue.Length - 1);
                }
            }
            return returnValue;
        }
        #endregion

        #region 数据读取相关
        /// <summary>
        /// 将对象列表中的ID用于数据库访问
        /// </summary>
        /// <param name="ids">ids</param>
        /// <returns>string</returns>
        public static string GetSqlString(IEnumerable<Guid> ids)
        {
            // Joins the ids into a quoted, comma-separated list for an SQL IN clause. Two ids give
            // "'g1','g2'", and an empty sequence gives an empty string.
            string result = string.Empty;
            foreach (var id in ids)
            {
                if (string.IsNullOrEmpty(result))
                {
                    // The quotes matter beyond SQL. GetTasks later recovers each id by cutting the
                    // first and last character of every comma-separated element.
                    result = "'" + id.ToString() + "'";
                }
                else
                {
                    result = result + ",'" + id.ToString() + "'";
                }
            }
            return result;
        }

        /// <summary>
        /// 将对象列表中的ID用于数据库访问
        /// </summary>
        /// <param name="ids">ids</param>
        /// <returns>string</returns>
        public static string GetSqlString(IEnumerable<int> ids)
        {
            // Integer ids are joined without quotes. For example, {3, 7} gives "3,7".
            string result = string.Empty;
            foreach (var id in ids)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = id.ToString();
                }
                else
                {
                    result = result + "," + id.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 根据条件过滤某一任务集合
        /// </summary>
        /// <param name="tasks">原始集合</param>
        /// <param name="start_datetime">开始时间</param>
        /// <param name="end_datetime">结束时间</param>
        /// <param name="disposemembers">执行人</param>
        /// <param name="status">任务状态</param>
        /// <param name="is_exceed">是否超时完成</param>
        /// <returns>IEnumerable<Task></returns>
        public static IEnumerable<Task> GetTasks(IEnumerable<Task> tasks, DateTime? start_datetime, DateTime? end_datetime, 
            IEnumerable<JALSALIA.Common.SimpleMemberInfo> disposemembers, StatusType? status, bool? is_exceed)
        {
            List<Task> tasklist = new List<Task>();
            // A null or empty input returns an empty list before the session or the database is
            // touched.
            if (tasks == null || tasks.Count() == 0)
            {
                return tasklist;
            }
            else
            {
                //根据权限过滤
                IEnumerable<Guid> taskids;
                // strsql always holds the quoted ids that survived so far. Each active filter
                // replaces it with the ids it kept. Filters therefore run in this order:
                // permission, date range, status, dispose member, exceed. Each one sees only the
                // result of the one before.
                string strsql = GetSqlString(tasks.Select(p => p.Id));
                string strsql1 = string.Empty;
                // Requires Session["memid"] to hold the current user's id in a form the Guid
                // constructor accepts.
                var memberlist = GetAllMembersByUser(new Guid(HttpContext.Current.Session["memid"].ToString()));
                foreach (var item in memberlist)
                {
                    if (string.IsNullOrEmpty(strsql1))
                    {
                        // Semicolons wrap both the member id and view_members so that only a whole
                        // entry matches. The clauses for the user, their departments and their
                        // stations are ORed, so any one of them listed in view_members lets the
                        // task through.
                        strsql1 = " charindex(';" + item.ID.ToString() + ";', ';' + view_members + ';') <> 0";
                    }
                    else
                    {
                        strsql1 = strsql1 + " or charindex(';" + item.ID.ToString() + ";', ';' + view_members + ';') <> 0";
                    }
                }
                strsql1 = "select id from app_plan_task where id in (" + strsql + ") and (" + strsql1 + ")";
                // ExecuteQuery with typeof(Guid) returns objects, and Cast<Guid> unboxes them into
                // ids.
                taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
                if (taskids.Count() == 0)
                {
                    // tasklist is still empty here, so this returns an empty sequence whenever no
                    // task passes the permission check.
                    return tasklist.OrderBy(p => p.CreateDatetime);
                }
                strsql = GetSqlString(taskids);


                //根据开始日期和完成日期进行过滤
                if (start_datetime.HasValue && end_datetime.HasValue)
                {
                    // Applies only when both bounds are given; a single bound is ignored. The
                    // first pair of datediff checks keeps tasks whose start falls inside the
                    // range, the second those whose end falls inside, and the third those that
                    // begin at or before the range start and end at or after the range end.
                    // Comparison is at minute precision. For example, with a range of the 1st to
                    // the 10th, a task from the 5th to the 20th is kept by its start. The dates
                    // are inserted with DateTime.ToString, so the database must accept the current
                    // culture's date format.
                    strsql1 = "select id from app_plan_task where id in (" + strsql + ") and (" +
                        "(datediff(n, start_datetime, '" + start_datetime.ToString() + "') <= 0 and " +
                        "datediff(n, start_datetime, '" + end_datetime.ToString() + "') >= 0) or " +
                        "(datediff(n, end_datetime, '" + start_datetime.ToString() + "') <= 0 and " +
                        "datediff(n, end_datetime, '" + end_datetime.ToString() + "') >= 0) or " +
                        "(datediff(n, start_datetime, '" + start_datetime.ToString() + "') >= 0 and datediff(n, end_datetime, '" + end_datetime.ToString() + "') <= 0))";
                    taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
                    if (taskids.Count() == 0)
                    {
                        return tasklist.OrderBy(p => p.CreateDatetime);
                    }
                    strsql = GetSqlString(taskids);
                }

                //根据任务状态过滤
                if (status.HasValue)
                {
                    // Derives a status for each task. It is 0 when none of its cycle tasks has a
                    // status, for example when it has no cycle tasks. It is 2 when the lowest
                    // cycle-task status is 2 and the summed complete_scale is exactly 100, and 1
                    // otherwise. Each cycle task contributes
                    // (work_scale/100)*(complete_scale/100)*(end_scale-start_scale) for each of
                    // its members. For example, two cycle tasks covering 0–50 and 50–100, each
                    // with one member at 100 work and 100 complete, sum to 100. The derived value
                    // is compared with the integer value of status.
                    strsql1 = "select id from (select b.id, (case when min(b.status) is null then 0 " +
                        "else (case when min(b.status) = 2 then " +
                        "(case when sum(complete_scale) = 100 then 2 else 1 end) " +
                        "else 1 end) end) as status from (" +
                        "select app_plan_task.id, a.plan_cycle_task_id, a.status, a.complete_scale from " +
                        "app_plan_task left join (" +
                        "select app_plan_cycle_task.task_id, a1.plan_cycle_task_id, a1.status, a1.complete_scale " +
                        "from app_plan_cycle_task left join ( " +
                        "select app_plan_cycle_task.id as plan_cycle_task_id, min(app_plan_cycle_task.status) as status, " +
                        "sum((app_plan_cycle_dispose_member.work_scale / 100) * (app_plan_cycle_dispose_member.complete_scale / 100) * " +
                        "(app_plan_cycle_task.end_scale - app_plan_cycle_task.start_scale)) as complete_scale " +
                        "from app_plan_cycle_task " +
                        "left join app_plan_cycle_dispose_member on app_plan_cycle_task.id = app_plan_cycle_dispose_member.cycle_task_id " +
                        "group by app_plan_cycle_task.id) a1 on app_plan_cycle_task.id = plan_cycle_task_id "+
                        ") a on app_plan_task.id = a.task_id where app_plan_task.id in (" + strsql + ")) b group by b.id) c " +
                        "where c.status = " + ((int)status).ToString();
                    taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
                    if (taskids.Count() == 0)
                    {
                        return tasklist.OrderBy(p => p.CreateDatetime);
                    }
                    strsql = GetSqlString(taskids);
                }

                //根据任务执行人过滤
                if (disposemembers != null && disposemembers.Count() != 0)
                {
                    string dismemids = GetSqlString(disposemembers.Select(p => p.Id));
                    // A task is kept if any requested member is listed as its own dispose member
                    // or as a dispose member of any of its cycle tasks. The two left joins can
                    // repeat a task id, which distinct removes.
                    strsql1 = "select distinct id from " +
                        "(select b.id, b.member as member1, a.member as member2 from " +
                        "(select app_plan_task.id, app_plan_dispose_member.member " +
                        "from app_plan_task left join app_plan_dispose_member on app_plan_task.id = app_plan_dispose_member.task_id) b " +
                        "left join (select app_plan_cycle_task.task_id as task_id, app_plan_cycle_task.id as plan_cycle_task_id, app_plan_cycle_dispose_member.member as member " +
                        "from app_plan_cycle_task left join app_plan_cycle_dispose_member on app_plan_cycle_task.id = app_plan_cycle_dispose_member.cycle_task_id) a " +
                        "on b.id = a.task_id where b.id in (" + strsql + ")) c " +
                        "where c.member1 in (" + dismemids + ") or c.member2 in (" + dismemids + ")";
                    taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
                    if (taskids.Count() == 0)
                    {
                        return tasklist.OrderBy(p => p.CreateDatetime);
                    }
                    strsql = GetSqlString(taskids);
                }

                //根据完成情况过滤
                if (is_exceed.HasValue)
                {
                    // is_exceed is 1 when the latest end_datetime among the task's cycles is later
                    // than the task's own end_datetime, and 0 otherwise, including when the task
                    // has no cycles. For example, a task ending on the 10th whose last cycle ends
                    // on the 12th gives a negative datediff, so the value is 1.
                    strsql1 = "select id from (select app_plan_task.id as id, " +
                        "(case when max(a.end_datetime) is null then 0 " +
                        "else case when datediff(n, max(a.end_datetime), max(app_plan_task.end_datetime)) < 0 then 1 else 0 end " +
                        "end) as is_exceed from app_plan_task left join " +
                        "(select app_plan_cycle_task.task_id, app_plan_cycle.start_datetime, app_plan_cycle.end_datetime " +
                        "from app_plan_cycle_task left join app_plan_cycle on app_plan_cycle_task.cycle_id = app_plan_cycle.id) a " +
                        "on app_plan_task.id = a.task_id where app_plan_task.id in (" + strsql + ") group by app_plan_task.id) b " +
                        "where b.is_exceed = " + (is_exceed.Value == true ? "1" : "0");
                    taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
                    if (taskids.Count() == 0)
                    {
                        return tasklist.OrderBy(p => p.CreateDatetime);
                    }
                    strsql = GetSqlString(taskids);
                }

                // At this point strsql holds the final list, such as "'id1','id2'". Splitting on
                // commas and trimming one character from each end gives the raw id that
                // TaskFactory loads.
                foreach (string id in strsql.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string taskid = id.Substring(1, id.Length - 1);
                    taskid = taskid.Substring(0, taskid.Length - 1);
                    tasklist.Add(TaskFactory.Instance().Load(taskid));
                }

                // The database's row order does not matter, because the result is reordered by
                // CreateDatetime, oldest first.
                return tasklist.OrderBy(p => p.CreateDatetime);
            }
        }

        /// <summary>
        /// 获取任务集合呈现给用户使用的最终列表，呈现树状结构
        /// </summary>
        /// <param name="alltasks">原始集合</param>
        /// <param name="start_datetime">开始时间</param>
        /// <param name="end_datetime">结束时间</param>
        /// <param name="disposemembers">执行人</param>
        /// <param name="status">任务状态</param>
        /// <param name="is_exceed">是否超时完成</param>
        /// <returns>IEnumerable<Task> </returns>
        public static IEnumerable<Task> GetTopLevelTasks(IEnumerable<Task> alltasks, DateTime? start_datetime, DateTime? end_datetime,
            IEnumerable<JALSALIA.Common.SimpleMemberInfo> disposemembers, StatusType? status, bool? is_exceed)
        {
            List<Task> tasklist = new List<Task>();
            // A null or empty input returns an empty list without running GetTasks or any query.
            if (alltasks == null || alltasks.Count() == 0)
            {
                return tasklist;
            }
            
            //根据任务集合获取父任务集合列表
            string strsql = GetSqlString(alltasks.Select(p => p.Id));
            string strsql1 = string.Empty;
            //根据条件筛选原始任务列表，这是提供有查询结果的任务列表
            IEnumerable<Task> tasks = GetTasks(alltasks, start_datetime, end_datetime, disposemembers, status, is_exceed);
            // Fetches the children of the input tasks. When some tasks matched, children of those
            // matching tasks are left out, so the search continues only beneath parents that did
            // not match.
            if (tasks.Count() != 0)
            {
                string idstr = GetSqlString(tasks.Select(p => p.Id));
                strsql1 = "select id from app_plan_task where parent_task_id in (" + strsql + ") and parent_task_id not in (" + idstr + ")";
            }
            else
            {
                // When nothing matched at this level, every child of every input task is searched
                // next.
                strsql1 = "select id from app_plan_task where parent_task_id in (" + strsql + ")";
            }
            List<Guid> taskids = DbContext.ExecuteQuery(typeof(Guid), strsql1).Cast<Guid>().ToList();
            // The recursion stops at the first level that has no further child rows. The matches
            // found there are returned as they are.
            if(taskids.Count() == 0)
            {
                return tasks.OrderBy(p => p.CreateDatetime);
            }
            
            List<Task> tasklist1 = tasks.ToList<Task>();
            // The children are loaded one by one and passed back through the same filters. Matches
            // from every depth end up in one flat list ordered by CreateDatetime.
            tasklist1.AddRange(GetTopLevelTasks(taskids.Select(p => TaskFactory.Instance().Load(p)), start_datetime, end_datetime,
                disposemembers, status, is_exceed));
            return tasklist1.OrderBy(p => p.CreateDatetime);
        }
        #endregion

        #region 权限处理函数
        /// <summary>
        /// 获取用户的所有部门、科室和岗位
        /// </summary>
        /// <param name="UserID">用户id</param>
        /// <returns>IEnumerable<JALSALIA.Members.MemberCommon></returns>
        public static IEnumerable<JALSALIA.Members.MemberCommon> GetAllMembersByUser(Guid UserID)
        {
            //获取用户的所有岗位
            JALSALIA.Members.MemberCommon member = JALSALIA.Members.Instance.GetMember(UserID);
            // The list holds the user's own member entry first, then the entries from
            // GetAllParentDepts, then those from GetStations. Duplicates are not removed.
            List<JALSALIA.Members.MemberCommon> memberlist = new List<JALSALIA.Members.MemberCommon>();
            memberlist.Add(member);
            memberlist.AddRange(member.GetAllParentDepts());
            memberlist.AddRange(member.GetStations());
            return memberlist;
        }

        /// <summary>
        /// 判断用户是否有管理任务的权限
        /// </summary>
        /// <param name="Task">任务</param>
        /// <param name="UserID">用户id</param>
        /// <returns>bool</returns>
        public static bool IsManager(Task Task, Guid UserID)
        {
            bool result = false;
            //判断是否有管理任务的权限
            string strsql = string.Empty;
            // Matches against manage_members with the same whole-entry semicolon test and the same
            // set of member ids that GetTasks uses against view_members.
            var memberlist = GetAllMembersByUser(UserID);
            foreach (var item in memberlist)
            {
                if (string.IsNullOrEmpty(strsql))
                {
                    strsql = " charindex(';" + item.ID.ToString() + ";', ';' + manage_members + ';') <> 0";
                }
                else
                {
                    strsql = strsql + " or charindex(';" + item.ID.ToString() + ";', ';' + manage_members + ';') <> 0";
                }
            }
            // The result is true only when this one task row has at least one of the user's member
            // ids in manage_members.
            strsql = "select id from app_plan_task where id = '" + Task.Id.ToString() + "' and (" + strsql + ")";
            List<Guid> taskids1 = DbContext.ExecuteQuery(typeof(Guid), strsql).Cast<Guid>().ToList();
            if (taskids1.Count() != 0)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region 其它函数
        /// <summary>
        /// Titles longer than length are cut to length characters and six dots are appended. For
        /// example, "abcdef" with length 4 gives "abcd......". Titles at or under the limit come
        /// back unchanged.
        /// </summary>
        public static string SetTitle(string title, int length)
        {
            if (title.Length > length)
            {
                return title.Substring(0, length) + "......";
            }
            else
            {
                return title;
            }
        }
        #endregion
    }
}
