/*
 * Defines the base class that scheduled jobs derive from and the per-firing data handed to them;
 * internal setters leave filling the context to this assembly.
 */
using System;

namespace JALSALIA.JobSchedulers
{
    ///<summary>作业: 调度器按作业类型创建实例, 每次触发时调用 Execute</summary>
    public abstract class Job
    {
        public abstract void Execute(JobExecutionContext context);
    }

    ///<summary>一次触发的作业参数</summary>
    public class JobExecutionContext
    {
        ///<summary>作业 Code</summary>
        public string Key { get; internal set; }
        ///<summary>作业参数</summary>
        public string Paramater { get; internal set; }
        /// <summary>
        /// Fire times are local; Next and Previous are null when Quartz has none.
        /// </summary>
        public DateTime? FireTime { get; internal set; }
        public DateTime? NextFireTime { get; internal set; }
        public DateTime? PreviousFireTime { get; internal set; }
    }
}
