/*
 * Adapts the base scheduler's job for jobs that take a string parameter. Subclasses implement the
 * abstract Execute overload. The sealed override copies the base context into this namespace's
 * context type and runs it, logging any exception. It then records fire times on the shared job
 * detail and saves the previous fire time to the database.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Specialized;
using JALSALIA.JobSchedulers;
using JALSALIA.EventLog;
using JALSALIA.Extensions;
using Newtonsoft.Json;

namespace Basic_JobSchedulers
{
    /// <summary>
    /// 代表带参数的作业调度的接口
    /// </summary>
    public abstract class Job : JALSALIA.JobSchedulers.Job
    {
        public abstract void Execute(JobExecutionContext context);
        public Job()
        {
        }
        public Job(string paramater)
        {
            this.Description = string.Empty;
            this.Paramater = paramater;
        }
        private string _Description;
        public virtual string Description
        {
            get
            {
                return this._Description;
            }
            protected set
            {
                this._Description = value;
            }
        }
        private string _Paramater;
        public virtual string Paramater
        {
            get
            {
                return this._Paramater;
            }
            protected set
            {
                this._Paramater = value;
            }
        }

        //执行作业
        public sealed override void Execute(JALSALIA.JobSchedulers.JobExecutionContext context)
        {
            // Looked up before the try so the catch can log this job's details and the steps after
            // it can update the same detail.
            JobDetail tmpJob = JobSchedulers._JobDetail[context.Key];
            try
            {
                this.Execute(new JobExecutionContext
                {
                    FireTime = context.FireTime,
                    Key = context.Key,
                    NextFireTime = context.NextFireTime,
                    Paramater = context.Paramater,
                    PreviousFireTime = context.PreviousFireTime
                });
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message and stack trace when one exists, otherwise
                // the outer one's; the job detail is serialized to JSON and turned into XML under
                // a JobDetail root.
                Log log = new Log()
                {
                    Title = "作业调度",
                    Data = "作业(" +
                        JsonConvert.DeserializeXmlNode("{\"JobDetail\":" + JsonConvert.SerializeObject(tmpJob) + "}").OuterXml +
                        ")调度时发生错误！\r\n\r\n错误 Message：" + (ex.InnerException == null ? ex.Message : ex.InnerException.Message) +
                        "\r\n\r\n错误 StackTrace：" + (ex.InnerException == null ? ex.StackTrace : ex.InnerException.StackTrace),
                    Level = EventLogEntryType.Error,
                    Opcode = tmpJob.Name
                };
                log.InsertLog();
            }
            // The catch does not rethrow, so fire times are recorded whether or not the job
            // failed.
            tmpJob.PreviousFireTime = context.FireTime;
            tmpJob.NextFireTime = context.NextFireTime;
            using (var dc = new DataClassesDataContext())
            {
                // Rows are matched by Code; with no match, only the in-memory detail changes.
                var job = dc.Basic_JobSchedulers.Where(j => j.Code == tmpJob.Code).FirstOrDefault();
                if (job != null)
                {
                    // Only the previous fire time is saved; the next fire time stays in memory.
                    job.PreviousFireTime = tmpJob.PreviousFireTime;
                    dc.SubmitChanges();
                }
            }
        }

        public virtual string InputHTML
        {
            // Default text for jobs that need no parameter input.
            get { return "作业不需要参数"; }
        }

        public virtual void SetParameters(NameValueCollection requestValue)
        {
        }
    }
}
