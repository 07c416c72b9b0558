/*
 * Schedules Job subclasses on a private Quartz scheduler. ScheduleJob stores the job type and
 * parameter in the job's data map, keyed by code, and the inner QuartzJob reads them back on each
 * firing to create and run the Job. Quartz's async calls are waited on synchronously.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Quartz;
using Quartz.Impl;

namespace JALSALIA.JobSchedulers
{
    ///<summary>作业调度器: 在 Quartz 调度器上按触发器运行 Job 的子类, 作业以 Code 为键</summary>
    public class Scheduler
    {
        private readonly IScheduler scheduler;

        public Scheduler()
        {
            // 每个实例一个独立的 Quartz 调度器 (StdSchedulerFactory 按名字共用实例)
            scheduler = new StdSchedulerFactory(new NameValueCollection { { "quartz.scheduler.instanceName", "JALSALIA-" + Guid.NewGuid() } }).GetScheduler().Result;
            // Waited on so the scheduler is running before the constructor returns.
            scheduler.Start().Wait();
        }

        ///<summary>调度作业, 返回首次触发时间</summary>
        public DateTime? ScheduleJob(string code, Type jobType, string jobParamater, ITrigger trigger)
        {
            // The code becomes the JobKey name, which DeleteJob uses to find the job.
            IJobDetail detail = JobBuilder.Create<QuartzJob>().WithIdentity(code).Build();
            detail.JobDataMap["JobType"] = jobType;
            detail.JobDataMap["Paramater"] = jobParamater;
            // Quartz returns the first fire time as a DateTimeOffset, converted here to local
            // time.
            return scheduler.ScheduleJob(detail, trigger).Result.LocalDateTime;
        }

        ///<summary>删除作业及其触发器</summary>
        public void DeleteJob(string code)
        {
            scheduler.DeleteJob(new JobKey(code)).Wait();
        }

        ///<summary>Quartz 触发时创建作业类型的实例并执行</summary>
        [DisallowConcurrentExecution]
        internal class QuartzJob : IJob
        {
            /// <summary>
            /// Creates a new instance of the stored type for each firing through its parameterless
            /// constructor; DisallowConcurrentExecution keeps firings of the same job key from
            /// overlapping.
            /// </summary>
            public Task Execute(IJobExecutionContext context)
            {
                Job job = (Job)Activator.CreateInstance((Type)context.JobDetail.JobDataMap["JobType"]);
                job.Execute(new JobExecutionContext
                {
                    Key = context.JobDetail.Key.Name,
                    Paramater = (string)context.JobDetail.JobDataMap["Paramater"],
                    FireTime = context.FireTimeUtc.LocalDateTime,
                    NextFireTime = context.NextFireTimeUtc.HasValue ? context.NextFireTimeUtc.Value.LocalDateTime : (DateTime?)null,
                    PreviousFireTime = context.PreviousFireTimeUtc.HasValue ? context.PreviousFireTimeUtc.Value.LocalDateTime : (DateTime?)null
                });
                // Job.Execute is synchronous, so a completed task is returned.
                return Task.FromResult(0);
            }
        }
    }
}
