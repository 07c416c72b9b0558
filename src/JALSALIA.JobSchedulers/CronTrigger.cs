/*
 * Wraps Quartz's CronTriggerImpl, naming each trigger with a new Guid and optionally bounding it
 * by start and end times.
 */
using System;
using Quartz.Impl.Triggers;

namespace JALSALIA.JobSchedulers
{
    ///<summary>CRON 周期触发器 (Quartz 的 CronTrigger); 无效的 Cron 表达式在构造时抛出 FormatException</summary>
    public class CronTrigger : CronTriggerImpl
    {
        public CronTrigger(string cronExpression) : base(Guid.NewGuid().ToString(), null, cronExpression) { }

        public CronTrigger(DateTime startTime, DateTime? endTime, string cronExpression) : this(cronExpression)
        {
            // The DateTime values convert implicitly to DateTimeOffset.
            StartTimeUtc = startTime;
            EndTimeUtc = endTime;
        }
    }
}
