/*
 * Maps the plan tables to LINQ to SQL: tasks, cycles, members working on a task, tasks within
 * cycles, and members working on those. Every non-key column uses UpdateCheck.Never, so updates
 * and deletes find a row by its id alone, and a concurrent change is overwritten instead of
 * raising a conflict. The context shares one mapping source across all instances and looks up the
 * connection string by name on construction.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Applications.Plan
{
    /// <summary>
    /// 计划任务数据访问类 (LINQ to SQL, 表见 db/Plan.sql)
    /// </summary>
    [Database(Name = "JALSALIAApplication")]
    public class App_PlanDataClassesDataContext : DataContext
    {
        /// <summary>
        /// Static, so the attribute metadata is read once for every context.
        /// </summary>
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        public App_PlanDataClassesDataContext() :
            base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
        {
        }

        /// <summary>
        /// Each property returns the context's Table for its entity, which serves queries and
        /// queues inserts and deletes.
        /// </summary>
        public Table<App_Plan_Task> App_Plan_Task { get { return GetTable<App_Plan_Task>(); } }
        public Table<App_Plan_Cycle> App_Plan_Cycle { get { return GetTable<App_Plan_Cycle>(); } }
        public Table<App_Plan_Dispose_Member> App_Plan_Dispose_Member { get { return GetTable<App_Plan_Dispose_Member>(); } }
        public Table<App_Plan_Cycle_Task> App_Plan_Cycle_Task { get { return GetTable<App_Plan_Cycle_Task>(); } }
        public Table<App_Plan_Cycle_Dispose_Member> App_Plan_Cycle_Dispose_Member { get { return GetTable<App_Plan_Cycle_Dispose_Member>(); } }
    }

    [Table(Name = "dbo.app_plan_task")]
    public class App_Plan_Task
    {
        [Column(IsPrimaryKey = true)] public Guid id { get; set; }
        /// <summary>
        /// Nullable, so a task with no parent stores null here.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public Guid? parent_task_id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime create_datetime { get; set; }
        /// <summary>
        /// Start and end times may be null, meaning not set.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? start_datetime { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? end_datetime { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string view_members { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string manage_members { get; set; }
    }

    [Table(Name = "dbo.app_plan_cycle")]
    public class App_Plan_Cycle
    {
        [Column(IsPrimaryKey = true)] public Guid id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? start_datetime { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? end_datetime { get; set; }
    }

    [Table(Name = "dbo.app_plan_dispose_member")]
    public class App_Plan_Dispose_Member
    {
        [Column(IsPrimaryKey = true)] public Guid id { get; set; }
        /// <summary>
        /// Typed as Guid, whereas the cycle tables below hold task_id, cycle_id and cycle_task_id
        /// as strings. Comparing those with a Guid id needs a conversion.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public Guid task_id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string member { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public double work_scale { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string content { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string memo { get; set; }
    }

    [Table(Name = "dbo.app_plan_cycle_task")]
    public class App_Plan_Cycle_Task
    {
        [Column(IsPrimaryKey = true)] public Guid id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string task_id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string cycle_id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string name { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string content { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string memo { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string auditing { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string examine { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string accessories { get; set; }
        /// <summary>
        /// start_scale and end_scale are non-nullable doubles, so a row inserted without them
        /// stores 0.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public double start_scale { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public double end_scale { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public int status { get; set; }
    }

    [Table(Name = "dbo.app_plan_cycle_dispose_member")]
    public class App_Plan_Cycle_Dispose_Member
    {
        [Column(IsPrimaryKey = true)] public Guid id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string cycle_task_id { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string member { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public double work_scale { get; set; }
        /// <summary>
        /// work_scale and complete_scale also store 0 on insert when left unset.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)] public double complete_scale { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string content { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string memo { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string auditing { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string examine { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public string accessories { get; set; }
    }
}
