/*
 * Wraps a JALSALIA.JobSchedulers.CronTrigger behind the Trigger base and keeps its configuration
 * as a JSON string. SetParameters reads posted form values whose keys start with the type's full
 * name, with dots turned into underscores. It checks the cron expression with Quartz, serializes
 * the values and assigns Paramater. The Paramater setter deserializes that JSON, builds the inner
 * eITrigger and stores the string. InputHTML fills an HTML template with the same key prefix and
 * the current values, so a posted form round-trips back through SetParameters.
 */
using System;
using Newtonsoft.Json;
using JALSALIA.JobSchedulers;

namespace Basic_JobSchedulers
{
    ///<summary>作业 CRON 周期触发器实现类，用于生成此作业类型实例。</summary>
    public class CronTrigger : Trigger
    {
        #region 成员
        ///<summary>用于存储触发器初始化参数</summary>
        private string _paramater = string.Empty;
        /// <summary>
        /// The defaults hold an empty expression and no times, so InputHTML renders empty fields
        /// before any parameter is set.
        /// </summary>
        private CronTriggerParamater _CronTriggerParamater = new CronTriggerParamater()
        {
            cronExpression = string.Empty,
            endTime = null,
            startTime = null
        };
        #endregion
        #region 构造函数
        ///<summary>创建默认实例</summary>
        public CronTrigger() : base() { }
        ///<summary>通过作业存根信息创建实例</summary>
        public CronTrigger(string paramater) : base(paramater) { }
        #endregion
        #region 属性
        ///<summary>获取或者设置作业触发器初始化参数</summary>
        public override string Paramater
        {
            get
            {
                return _paramater;
            }
            protected set
            {
                // _paramater is assigned last. If building the inner trigger throws, the stored
                // string keeps its old value while _CronTriggerParamater already holds the new
                // one.
                _CronTriggerParamater = JsonConvert.DeserializeObject<CronTriggerParamater>(value);
                // The end time is used only together with a start time. JSON that carries only an
                // endTime produces an expression-only trigger.
                if (_CronTriggerParamater.startTime.HasValue)
                {
                    eITrigger = new JALSALIA.JobSchedulers.CronTrigger(_CronTriggerParamater.startTime.Value, _CronTriggerParamater.endTime,
                    _CronTriggerParamater.cronExpression);
                }
                else
                {
                    eITrigger = new JALSALIA.JobSchedulers.CronTrigger(_CronTriggerParamater.cronExpression);
                }
                _paramater = value;
            }
        }
        ///<summary>获取控制当前触发器配置的 HTML 输入元素代码。</summary>
        public override string InputHTML
        {
            get
            {
                // The template is read from disk on every get, and the path is mapped from the
                // site root. This needs HttpContext.Current, so it works only inside a web
                // request.
                string strHTML = System.IO.File.ReadAllText(System.Web.HttpContext.Current.Server.MapPath("/App_Code/Basic_JobSchedulers/CronTrigger.html"));
                // For example, Basic_JobSchedulers.CronTrigger becomes
                // Basic_JobSchedulers_CronTrigger, matching the keys SetParameters reads.
                strHTML = strHTML.Replace("<%=TypeName%>", this.GetType().FullName.Replace('.', '_'));
                // The yyyy-MM-dd HH:mm format drops seconds, so a start time with seconds comes
                // back rounded down to the minute.
                strHTML = strHTML.Replace("<%=StartTime%>", _CronTriggerParamater.startTime.HasValue ? _CronTriggerParamater.startTime.Value.ToString("yyyy-MM-dd HH:mm") : string.Empty);
                strHTML = strHTML.Replace("<%=EndTime%>", _CronTriggerParamater.endTime.HasValue ? _CronTriggerParamater.endTime.Value.ToString("yyyy-MM-dd HH:mm") : string.Empty);
                // If the deserialized JSON had no cronExpression, the value is null, and Replace
                // then removes the placeholder instead of inserting text.
                strHTML = strHTML.Replace("<%=CronExpression%>", _CronTriggerParamater.cronExpression);
                return strHTML;
            }
        }
        #endregion
        #region 方法
        ///<summary>通过指定的请求参数配置当前实例</summary>
        ///<param name="requestValue">用于为当前实例进行配置的参数集合</param>
        ///<exception cref="System.ArgumentException">requestValue 配置值无效</exception>
        public override void SetParameters(System.Collections.Specialized.NameValueCollection requestValue)
        {
            string strPrefix = this.GetType().FullName.Replace('.', '_');
            CronTriggerParamater triggerParamater = new CronTriggerParamater()
            {
                cronExpression = string.Empty,
                endTime = null,
                startTime = null
            };
            // A missing key makes DateTime.Parse(null) throw, which is caught just like bad text,
            // so the time stays null.
            try
            {
                triggerParamater.startTime = DateTime.Parse(requestValue[strPrefix + "_StartTime"]);
            }
            catch { }
            try
            {
                triggerParamater.endTime = DateTime.Parse(requestValue[strPrefix + "_EndTime"]);
            }
            catch { }
            triggerParamater.cronExpression = requestValue[strPrefix + "_CronExpression"];
            // A missing key returns null, which is turned into an empty string before validation.
            if (string.IsNullOrEmpty(triggerParamater.cronExpression)) triggerParamater.cronExpression = string.Empty;
            // JSON is stored only when Quartz accepts the expression. Otherwise the method throws
            // and the current configuration is left untouched.
            if (Quartz.CronExpression.IsValidExpression(triggerParamater.cronExpression))
            {
                // Assigning Paramater runs the protected setter, which rebuilds eITrigger from
                // this JSON.
                Paramater = JsonConvert.SerializeObject(triggerParamater);
            }
            else
            {
                throw new ArgumentException("无效的 Cron 表达式");
            }
        }
        #endregion
    }

    ///<summary>Cron Trigger 参数定义</summary>
    class CronTriggerParamater
    {
        ///<summary>开始时间</summary>
        [JsonProperty]
        internal DateTime? startTime { get; set; }
        ///<summary>结束时间</summary>
        [JsonProperty]
        internal DateTime? endTime { get; set; }
        ///<summary>Cron 表达式</summary>
        [JsonProperty]
        internal string cronExpression { get; set; }
    }
}
