/*
 * Base for job triggers that keep their settings as parameter text, render an HTML input, read
 * posted values and expose the resulting scheduler trigger.
 */
using System.Collections.Specialized;
using Quartz;

namespace Basic_JobSchedulers
{
    ///<summary>作业触发器基类: 由保存的参数 (Paramater) 生成内部调度器的触发器</summary>
    public abstract class Trigger
    {
        ///<summary>内部调度器使用的触发器, 由子类在设置 Paramater 时生成</summary>
        protected ITrigger eITrigger;

        public Trigger() { }

        public Trigger(string paramater)
        {
            // The subclass's abstract setter runs here, before the subclass constructor body.
            // ToITrigger returns null until something sets eITrigger.
            this.Paramater = paramater;
        }

        public abstract string Paramater { get; protected set; }

        public abstract string InputHTML { get; }

        public abstract void SetParameters(NameValueCollection requestValue);

        public ITrigger ToITrigger()
        {
            return eITrigger;
        }
    }
}
