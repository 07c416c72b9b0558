namespace Basic_JobSchedulers {
    using Comm;
    using Quartz;
    using Quartz.Impl;
    using Quartz.Spi;
    using System;
    using System.Data.Linq;
    using System.ServiceModel;
    using System.Web;

    /// <summary>
    /// This struct is provided to encapsulate runtime parameters during execute desized method.
    /// </summary>
    public struct JobExecutionContext {
        public string Key { get; internal set; }

        /// <summary>
        /// Paramater passed to execute method.
        /// </summary>
        public String Paramater { get; internal set; }
        /// <summary>
        /// Get the time at which the <see cref="T:Quartz.IJob"/>'s <see cref="M:Quartz.IJob.Execute(Quartz.JobExecutionContext)"/>
        /// method was invoked.
        /// </summary>
        public DateTime? FireTime { get; internal set; }
        /// <summary>
        /// The date/time at which the <see cref="M:Quartz.IJob.Execute(Quartz.JobExecutionContext)"/> method will be called.
        /// </summary>
        public DateTime? NextFireTime { get; internal set; }
        /// <summary>
        /// If the <see cref="T:Quartz.IJob"/> has been
        /// fired previously, this method will return the, possibly <see langword="null"/> time it
        /// was last fired.
        /// </summary>
        public DateTime? PreviousFireTime { get; internal set; }
    }
}
