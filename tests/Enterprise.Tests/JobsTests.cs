/*
 * Checks the job scheduler registry against the shared database. Jobs get a cron trigger built the
 * way the job management page builds one. They are inserted through JobSchedulers and then checked
 * twice: through the registry, and by reading the Basic_JobSchedulers row directly. Timed tests
 * poll with Until. The WebClientJob tests lay out a queue of N_id.xml request files, each with a
 * folder of the same name. A local HttpListener answers the requests, and afterwards the whole
 * queue folder is deleted so the next test starts with an empty queue.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using Basic_JobSchedulers;
using JALSALIA.Net;
using ShareHelper;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// xUnit runs every class in the "Database" collection one at a time and hands each the same
    /// Database instance, which the constructor stores.
    /// </summary>
    [Collection("Database")]
    public class JobsTests
    {
        /// <summary>
        /// Full name of CronTrigger; Every writes it into TriggerType for each job it builds.
        /// </summary>
        const string Cron = "Basic_JobSchedulers.CronTrigger";
        private readonly Database db;
        /// <summary>
        /// Enqueue and the assertions append file names straight onto this path, so it is used as
        /// ending in a separator.
        /// </summary>
        private static readonly string Queue = Share.IO.GetAbsolutePath(Share.IO.GetDatabaseRelativePath("WebClient"));

        public JobsTests(Database db)
        {
            this.db = db;
        }

        // 作业管理页的做法: 由编辑器的输入生成触发器参数
        static string Trigger(string cron)
        {
            CronTrigger trigger = new CronTrigger();
            trigger.SetParameters(new NameValueCollection { { "Basic_JobSchedulers_CronTrigger_CronExpression", cron } });
            return trigger.Paramater;
        }

        /// <summary>
        /// Code and Name get the same string, and the cron text goes through Trigger so the stored
        /// parameter has the page's format.
        /// </summary>
        static JobDetail Every(string code, Type job, string cron)
        {
            return new JobDetail(code) { Name = code, JobType = job.FullName, TriggerType = Cron, TriggerParamater = Trigger(cron), Valid = true };
        }

        /// <summary>
        /// Reads the table through a new data context, skipping the registry, to see what was
        /// saved. Returns null when no row has the code.
        /// </summary>
        static Basic_JobSchedulers.Basic_JobSchedulers Row(string code)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                return dc.Basic_JobSchedulers.SingleOrDefault(j => j.Code == code);
            }
        }

        /// <summary>
        /// Polls done every 100 ms, up to 100 times (about ten seconds), then asserts once more so
        /// a timeout fails the test instead of letting it go on.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(100);
            Assert.True(done());
        }

        // 排一个请求: N_id.xml 和同名的文件夹
        static string Enqueue(string id, string url, params string[] files)
        {
            // Each upload file holds "内容 " plus its name; the WebClient test looks for that text
            // in the posted body.
            Directory.CreateDirectory(Queue + id);
            foreach (string file in files) File.WriteAllText(Queue + id + "/" + file, "内容 " + file);
            // One URL, a 5000 timeout, one X-Token header, one form value, and an empty Exceptions
            // element that gets one entry per failed try.
            new XElement("WebClient", new XElement("Url", url), new XElement("Timeout", 5000),
                new XElement("Headers", new XElement("Header", new XElement("Name", "X-Token"), new XElement("Value", "t1"))),
                new XElement("Values", new XElement("Value", new XElement("Name", "name"), new XElement("Value", "张三"))),
                new XElement("Exceptions")).Save(Queue + id + ".xml");
            return Queue + id + ".xml";
        }

        // WebClientJob 在第 0 分钟不处理队列
        static void NotAtMinuteZero()
        {
            while (DateTime.Now.Minute == 0 || DateTime.Now.Minute == 59 && DateTime.Now.Second > 57) Thread.Sleep(1000);
        }

        // 站点根下的一个请求 (Server.MapPath 映射到 site/)
        class Request : SimpleWorkerRequest
        {
            public Request() : base("/", Path.Combine(Database.Root, "site"), "Default.aspx", "", TextWriter.Null) { }
            /// <summary>
            /// Strips the leading slash because Path.Combine drops the earlier parts when a later
            /// part is rooted.
            /// </summary>
            public override string MapPath(string path) { return Path.Combine(Database.Root, "site", path.TrimStart('/')); }
        }

        [Fact]
        public void TheValidJobsOfTheTableAreScheduledWhenTheRegistryLoads()
        {
            // Application_Start 设 JobSchedulers.Initialize, 其类型初始化读入作业表
            DateTime next = JobSchedulers.GetJob("TempPathJob").NextFireTime.Value;
            // TempPathJob is expected at 01:00 on the next such time, with one minute of slack
            // below in case it is due right now.
            Assert.Equal(TimeSpan.FromHours(1), next.TimeOfDay);
            Assert.InRange(next, DateTime.Now.AddMinutes(-1), DateTime.Now.AddDays(1));
            // WebClientJob is in the table but not valid, so it is listed with no next fire time.
            Assert.False(JobSchedulers.GetJob("WebClientJob").Valid);
            Assert.Null(JobSchedulers.GetJob("WebClientJob").NextFireTime);
        }

        [Fact]
        public void JobsAreInsertedListedUpdatedAndDeleted()
        {
            JobSchedulers.InsertJob(Every(" yearly ", typeof(TempPathJob), "0 0 3 1 1 ? 2099"));
            // A second job with the same trimmed code must be refused.
            Assert.Throws<ArgumentException>(() => JobSchedulers.InsertJob(new JobDetail("yearly")));
            JobDetail job = JobSchedulers.GetJobs().Single(j => j.Code == "yearly");
            Assert.Equal(new DateTime(2099, 1, 1, 3, 0, 0), job.NextFireTime);

            job.Name = "停用";
            job.Valid = false;
            // Turning Valid off through UpdateJob must unschedule the job and save both changed
            // fields to the row.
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
            JobDetail bad = Every("badcron", typeof(TempPathJob), "0 0 3 * * ?");
            // Writes the JSON parameter by hand, which skips the check that SetParameters does;
            // the job is stored but never scheduled.
            bad.TriggerParamater = "{\"cronExpression\":\"every day\"}";
            JobSchedulers.InsertJob(bad);
            Assert.Null(JobSchedulers.GetJob("badcron").NextFireTime);
            JobSchedulers.DeleteJob("badcron");

            // InputHTML needs a current HttpContext, so a request to the site root is built first.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new Request());
            try
            {
                string html = new CronTrigger("{\"startTime\":\"2026-01-02T08:30:00\",\"cronExpression\":\"0 0 3 * * ?\"}").InputHTML;
                // The start time is shown as yyyy-MM-dd HH:mm, with the seconds dropped.
                Assert.Contains("name=\"Basic_JobSchedulers_CronTrigger_StartTime\" value=\"2026-01-02 08:30\"", html);
                Assert.Contains("name=\"Basic_JobSchedulers_CronTrigger_CronExpression\" value=\"0 0 3 * * ?\"", html);
            }
            finally
            {
                // Cleared so no later test runs with this context.
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void TheTempPathJobFiresEverySecondAndKeepsTodayAndYesterday()
        {
            string temp = Share.IO.GetAbsolutePath("/Temp/");
            int[] days = { 0, -1, -2, -40 };
            // Date folders for today, yesterday, two days ago and forty days ago; only the first
            // two should survive a run.
            foreach (int d in days) Directory.CreateDirectory(temp + Share.IO.GetDateFolder(DateTime.Now.AddDays(d)));

            DateTime start = DateTime.Now;
            JobSchedulers.InsertJob(Every("temp", typeof(TempPathJob), "* * * * * ?"));
            Until(() => Row("temp").PreviousFireTime != null);
            // The first recorded fire time must fall after the insert, with one second of slack
            // because cron times are whole seconds.
            Assert.InRange(Row("temp").PreviousFireTime.Value, start.AddSeconds(-1), DateTime.Now);
            JobSchedulers.DeleteJob("temp");
            Assert.Equal(new[] { true, true, false, false }, days.Select(d => Directory.Exists(temp + Share.IO.GetDateFolder(DateTime.Now.AddDays(d)))));
        }

        [Fact]
        public void TheWebClientJobReplaysQueuedPostsAndBacksOffOnFailure()
        {
            // Binding port 0 gets a free port from the system; it is released so HttpListener can
            // take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            List<string> received = new List<string>();
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        // Stores path, X-Token and body, so each assertion can match on the path
                        // and then read the rest.
                        received.Add(c.Request.Url.AbsolutePath + " " + c.Request.Headers["X-Token"] + "\n" + new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd());
                        // Anything but /ok gets a 500, so the bad request fails.
                        c.Response.StatusCode = c.Request.Url.AbsolutePath == "/ok" ? 200 : 500;
                        c.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            });
            try
            {
                NotAtMinuteZero();
                string ok = Enqueue("1_ok", url + "ok", "a.txt"), bad = Enqueue("1_bad", url + "bad");
                // Runs the job once, directly and synchronously, outside the scheduler.
                new WebClientJob().Execute(new JobExecutionContext());

                string post = received.Single(r => r.StartsWith("/ok"));
                Assert.StartsWith("/ok t1", post);
                // The body is multipart form data: the value is a plain part, and the file is an
                // octet-stream part with its file name.
                Assert.Contains("name=\"name\"\r\n\r\n张三\r\n", post);
                Assert.Contains("filename=\"a.txt\"\r\nContent-Type: application/octet-stream\r\n\r\n内容 a.txt\r\n", post);
                // After a successful post, both the request file and its folder are removed.
                Assert.False(File.Exists(ok) || Directory.Exists(Queue + "1_ok"));

                // 失败的请求改名为 2N_, 每次失败记一个 Exception
                Assert.False(File.Exists(bad));
                // The only request file left is the failed one under its new name.
                string retry = Directory.GetFiles(Queue, "*.xml").Single();
                // The number before the first underscore counts the attempts.
                int n = int.Parse(Path.GetFileName(retry).Split('_')[0]);
                int tries = received.Count(r => r.StartsWith("/bad"));
                Assert.Equal(tries, XElement.Load(retry).Element("Exceptions").Elements("Exception").Count());
                // Joining the two numbers makes a failure show both values.
                Assert.Equal("1 2", tries + " " + n); // 改名为 2_ 的请求本次不再重试
                // The upload folder is renamed along with its request file.
                Assert.True(Directory.Exists(Path.ChangeExtension(retry, null)));
            }
            finally
            {
                listener.Stop();
                // Other tests need the queue folder gone.
                Directory.Delete(Queue, true);
            }
        }

        [Fact]
        public void TheWebClientJobDisablesItselfWhenTheQueueIsEmpty()
        {
            // The queue is empty here, so after one firing the job is expected to mark itself
            // invalid, both in the registry and in the row.
            JobSchedulers.InsertJob(Every("webclient", typeof(WebClientJob), "* * * * * ?"));
            Until(() => !JobSchedulers.GetJob("webclient").Valid);
            Assert.False(Row("webclient").Valid);
            Assert.Null(JobSchedulers.GetJob("webclient").NextFireTime);
            JobSchedulers.DeleteJob("webclient");
        }

        [Fact]
        public void AFailingJobIsLoggedAndItsFireTimeKept()
        {
            NotAtMinuteZero();
            Directory.CreateDirectory(Queue);
            // A request file that is not XML makes the job throw when it runs.
            File.WriteAllText(Queue + "1_broken.xml", "not xml");
            try
            {
                JobSchedulers.InsertJob(Every("broken", typeof(WebClientJob), "* * * * * ?"));
                // Although the run fails, the fire time is still written to the row.
                Until(() => Row("broken").PreviousFireTime != null);
                JobSchedulers.DeleteJob("broken");
            }
            finally
            {
                Directory.Delete(Queue, true);
            }
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                con.Open();
                // The error is written to the event log under this title, with the job code as
                // Opcode; Data holds the job as XML plus the error text.
                SqlCommand cmd = new SqlCommand("select top 1 Data from Basic_EventLog where Title = N'作业调度' and Opcode = 'broken'", con);
                string data = (string)cmd.ExecuteScalar();
                Assert.Contains("<JobDetail><Code>broken</Code>", data);
                Assert.Contains("调度时发生错误", data);
            }
        }
    }
}
