using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Basic_JobSchedulers;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class JobsTests
    {
        const string Cron = "Basic_JobSchedulers.CronTrigger";

        // 作业管理页的做法: 由编辑器的输入生成触发器参数
        static string Trigger(string cron)
        {
            CronTrigger trigger = new CronTrigger();
            trigger.SetParameters(new NameValueCollection { { "Basic_JobSchedulers_CronTrigger_CronExpression", cron } });
            return trigger.Paramater;
        }

        static Basic_JobSchedulers.Basic_JobSchedulers Row(string code)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                return dc.Basic_JobSchedulers.SingleOrDefault(j => j.Code == code);
            }
        }

        // 站点根下的一个请求 (Server.MapPath 映射到 site/)
        class Request : SimpleWorkerRequest
        {
            public Request() : base("/", Path.Combine(Database.Root, "site"), "Default.aspx", "", TextWriter.Null) { }
            public override string MapPath(string path) { return Path.Combine(Database.Root, "site", path.TrimStart('/')); }
        }

        [Fact]
        public void JobsAreInsertedListedUpdatedAndDeleted()
        {
            JobSchedulers.InsertJob(new JobDetail(" yearly ") { Name = "每年", JobType = typeof(JALSALIA.Net.WebClient).FullName, TriggerType = Cron, TriggerParamater = Trigger("0 0 3 1 1 ? 2099"), Valid = true });
            Assert.Throws<ArgumentException>(() => JobSchedulers.InsertJob(new JobDetail("yearly")));
            JobDetail job = JobSchedulers.GetJobs().Single(j => j.Code == "yearly");
            Assert.Equal(new DateTime(2099, 1, 1, 3, 0, 0), job.NextFireTime);

            job.Name = "停用";
            job.Valid = false;
            JobSchedulers.UpdateJob(job);
            Assert.Null(JobSchedulers.GetJob("yearly").NextFireTime);
            Assert.Equal("停用", Row("yearly").Name);
            Assert.False(Row("yearly").Valid);

            JobSchedulers.DeleteJob("yearly");
            Assert.Null(JobSchedulers.GetJob("yearly"));
            Assert.Null(Row("yearly"));
        }

        [Fact]
        public void TheCronTriggerRefusesAnInvalidExpressionAndShowsItsEditor()
        {
            Assert.Throws<ArgumentException>(() => Trigger("every day"));
            // 表中的无效表达式: 作业照常列出, 但不被调度
            JobSchedulers.InsertJob(new JobDetail("badcron") { JobType = typeof(JALSALIA.Net.WebClient).FullName, TriggerType = Cron, TriggerParamater = "{\"cronExpression\":\"every day\"}", Valid = true });
            Assert.Null(JobSchedulers.GetJob("badcron").NextFireTime);
            JobSchedulers.DeleteJob("badcron");

            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new Request());
            try
            {
                string html = new CronTrigger("{\"startTime\":\"2026-01-02T08:30:00\",\"cronExpression\":\"0 0 3 * * ?\"}").InputHTML;
                Assert.Contains("name=\"Basic_JobSchedulers_CronTrigger_StartTime\" value=\"2026-01-02 08:30\"", html);
                Assert.Contains("name=\"Basic_JobSchedulers_CronTrigger_CronExpression\" value=\"0 0 3 * * ?\"", html);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
