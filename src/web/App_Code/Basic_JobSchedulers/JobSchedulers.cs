/*
 * Keeps the job definitions stored in the Basic_JobSchedulers table in step with an internal
 * scheduler and with the _JobDetail dictionary keyed by Code. The static constructor loads every
 * row and passes each one through ScheduleJob. ScheduleJob registers valid, resolvable jobs with
 * the scheduler and then stores a clone in the dictionary, whether or not scheduling worked.
 * Insert, update and delete commit to the database first and only then change the scheduler and
 * dictionary, so a failed database call leaves memory as it was. GetJobs and GetJob hand out
 * results of Clone, never the stored objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ServiceModel;

namespace Basic_JobSchedulers
{
    ///<summary>作业计划</summary>
    public static class JobSchedulers
    {
        /// <summary>指示内部作业计划对象是否已经初始化。</summary>
        public static bool Initialize = false;

        ///<summary>用于控制作业的内部作业调度器</summary>
        private static JALSALIA.JobSchedulers.Scheduler eScheduler = new JALSALIA.JobSchedulers.Scheduler();

        ///<summary>用于描述所有作业的有效信息</summary>
        internal static Dictionary<string, JobDetail> _JobDetail = new Dictionary<string, JobDetail>();

        ///<summary>初始化 JobSchedulers 类</summary>
        static JobSchedulers()
        {
            // Runs once, on first use of the class. Two rows with the same Code make
            // _JobDetail.Add throw here, and any exception from a static constructor leaves the
            // class unusable for the rest of the application domain.
            using (DataClassesDataContext dataContext = new DataClassesDataContext())
            {
                // 将所有保存在数据库中的作业调度进内部作业调度器中
                foreach (Basic_JobSchedulers bjs in dataContext.Basic_JobSchedulers)
                {
                    ScheduleJob(new JobDetail(bjs));
                }
            }
        }

        ///<summary>调度作业</summary>
        internal static void ScheduleJob(JobDetail jobDetail)
        {
            //如果作业属性有效
            if (jobDetail.Valid)
            {
                //如果当前的作业类型有效
                Type jobType = Type.GetType(jobDetail.JobType, false);
                //如果当前的作业触发器类型有效
                Type triggerType = Type.GetType(jobDetail.TriggerType, false);
                // Type.GetType with throwOnError false returns null for a name it cannot resolve.
                // Such a job is skipped without error but is still stored below, with NextFireTime
                // unchanged.
                if (jobType != null && triggerType != null)
                {
                    //生成此作业的触发器
                    Trigger objTrigger = Extensions.CreateTypeInstance(jobDetail.TriggerType, new object[] { jobDetail.TriggerParamater }) as Trigger;
                    // The bare catch also swallows the NullReferenceException raised when the
                    // created instance is not a Trigger and the as-cast yields null. In every such
                    // case NextFireTime keeps its previous value.
                    try
                    {
                        //使用内部调度器调度作业，并获取下次作业调度时间
                        jobDetail.NextFireTime = eScheduler.ScheduleJob(
                            jobDetail.Code, jobType, jobDetail.JobParamater, objTrigger.ToITrigger()
                            );
                    }
                    catch { /*不记录调度异常*/}
                }
            }
            // Also runs for invalid and unresolvable jobs, so the dictionary lists every known
            // job. Add throws if the Code is already present, which is why UpdateJob removes the
            // entry before calling back in here.
            _JobDetail.Add(jobDetail.Code, jobDetail.Clone());  //将作业明细存储到容器中
        }

        ///<summary>删除指定的作业</summary>
        ///<param name="code">作业存根</param>
        public static void DeleteJob(string code)
        {
            // A code missing from the dictionary is ignored entirely, even if a matching database
            // row exists.
            if (_JobDetail.ContainsKey(code))
            {
                using (DataClassesDataContext _dataContext = new DataClassesDataContext())
                {
                    //删除数据库中的相关作业纪录
                    _dataContext.Basic_JobSchedulers.DeleteAllOnSubmit(
                        from j in _dataContext.Basic_JobSchedulers where j.Code == code select j);
                    // The scheduler and the dictionary are only changed after this commit
                    // succeeds.
                    _dataContext.SubmitChanges();
                }
                //删除内部调度器中的相关作业
                eScheduler.DeleteJob(code);
                _JobDetail.Remove(code);
            }
        }

        ///<summary>根据给定的作业 Code 更新作业计划信息</summary>
        public static void UpdateJob(JobDetail jobDetail)
        {
            using (DataClassesDataContext _dataContext = new DataClassesDataContext())
            {
                // If the Code is not found, the ArgumentException below is thrown before any
                // in-memory state is touched.
                Basic_JobSchedulers targetJob = (from j in _dataContext.Basic_JobSchedulers where j.Code == jobDetail.Code select j).FirstOrDefault();
                if (targetJob != null)
                {
                    targetJob.JobParamater = jobDetail.JobParamater;
                    targetJob.JobType = jobDetail.JobType;
                    targetJob.Name = jobDetail.Name;
                    targetJob.TriggerType = jobDetail.TriggerType;
                    targetJob.TriggerParamater = jobDetail.TriggerParamater;
                    targetJob.Valid = jobDetail.Valid;

                    _dataContext.SubmitChanges();
                }
                else throw new ArgumentException("没有找到需要更新的作业。");
            }
            //删除内部调度器中相应的作业
            jobDetail.NextFireTime = null;
            // NextFireTime is cleared first, so a job that is now invalid or unresolvable is not
            // left with a stale time. The entry is removed before ScheduleJob so that its Add does
            // not hit a duplicate key.
            eScheduler.DeleteJob(jobDetail.Code);
            _JobDetail.Remove(jobDetail.Code);
            //为此作业重新创建新的作业
            ScheduleJob(jobDetail);
        }

        ///<summary>插入作业计划</summary>
        public static void InsertJob(JobDetail jobDetail)
        {
            using (DataClassesDataContext _dataContext = new DataClassesDataContext())
            {
                // Uniqueness is checked against the database, not the dictionary. The in-memory
                // Add in ScheduleJob can still throw if the two disagree.
                if (_dataContext.Basic_JobSchedulers.Where(j => j.Code.Equals(jobDetail.Code)).Count() > 0)
                {
                    throw new ArgumentException("Code 已经存在。");
                }
                Basic_JobSchedulers newBasic_JobSchedulers = new Basic_JobSchedulers();
                newBasic_JobSchedulers.Code = jobDetail.Code;
                newBasic_JobSchedulers.JobParamater = jobDetail.JobParamater;
                newBasic_JobSchedulers.JobType = jobDetail.JobType;
                newBasic_JobSchedulers.Name = jobDetail.Name;
                newBasic_JobSchedulers.PreviousFireTime = jobDetail.PreviousFireTime;
                newBasic_JobSchedulers.TriggerParamater = jobDetail.TriggerParamater;
                newBasic_JobSchedulers.TriggerType = jobDetail.TriggerType;
                newBasic_JobSchedulers.Valid = jobDetail.Valid;
                _dataContext.Basic_JobSchedulers.InsertOnSubmit(newBasic_JobSchedulers);
                _dataContext.SubmitChanges();
            }
            //创建新作业
            ScheduleJob(jobDetail);
        }

        ///<summary>获取所有作业计划</summary>
        ///<returns>所有作业作业的明细信息集合</returns>
        public static JobDetail[] GetJobs()
        {
            // Snapshot of the values. Each element is then cloned, so callers receive copies.
            JobDetail[] JobDetails = _JobDetail.Values.ToArray<JobDetail>();
            JobDetail[] clones = new JobDetail[JobDetails.Length];
            for (int i = 0; i < JobDetails.Length; i++)
            {
                //对每个作业明细进行深度复制
                clones[i] = JobDetails[i].Clone();
            }
            return clones;
        }

        /// <summary>获取内部 JobSchedulers 类指定作业计划（对作业计划的加载、停止、运行等相应作业计划的再操作，不影响作业类内部的实际值）</summary>
        /// <param name="code">作业编码</param>
        /// <returns>作业计划实体</returns>
        public static JobDetail GetJob(string code)
        {
            if (_JobDetail.ContainsKey(code))
            {
                return _JobDetail[code].Clone();
            }
            else return null;
        }
    }
}
