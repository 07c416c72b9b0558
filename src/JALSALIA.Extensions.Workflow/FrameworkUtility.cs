/*
 * Wraps a task form's XML parameters and collects workflow helpers shared by pages and the task
 * service engine. FormParam reads and writes param elements by name paths such as task/id. Other
 * members delete an instance's task messages, turn an instance Id into its master record key, post
 * a task form to an engine address, log errors and build the instance folder path.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Xml.XPath;
using Basic_Messages;
using JALSALIA.Common;
using JALSALIA.Workflow;

namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 流程页面和任务服务引擎的公用操作
    /// </summary>
    public static partial class FrameworkUtility
    {
        /// <summary>
        /// 表单参数 (params 下的 param 元素): 任务, 办理人, 处理方式, 是否签名, 办理意见
        /// </summary>
        public partial class FormParam
        {
            private readonly XElement _Params;

            public FormParam(XElement Params)
            {
                _Params = Params;
            }

            private XElement Find(string path)
            {
                // Each path segment becomes a nested param step below any descendant, and the
                // first match is taken. For example, task/id becomes
                // .//param[@name='task']/param[@name='id'].
                return _Params.XPathSelectElement(".//" + string.Join("/", path.Split('/').Select(p => "param[@name='" + p + "']")));
            }

            private string Get(string path)
            {
                XElement param = Find(path);
                // Returns null when the param is absent, which differs from an empty string for an
                // empty element.
                return param == null ? null : param.Value;
            }

            private void Set(string name, string value)
            {
                XElement param = Find(name);
                if (param == null)
                {
                    // A missing param is created under the first params element, counting the root
                    // itself, or under the root when there is none.
                    param = new XElement("param", new XAttribute("name", name));
                    (_Params.DescendantsAndSelf("params").FirstOrDefault() ?? _Params).Add(param);
                }
                // Null is stored as an empty string, so Get then returns "" rather than null.
                param.Value = value ?? string.Empty;
            }

            public HandcraftTask Task
            {
                // Loads through the task factory on every access. Returns null when task/id is
                // missing or empty.
                get { return string.IsNullOrEmpty(Get("task/id")) ? null : HandcraftTaskFactory.Instance().Load(Get("task/id")); }
            }

            public SimpleMemberInfo User
            {
                get { return string.IsNullOrEmpty(Get("user/id")) ? null : new SimpleMemberInfo(Get("user/id")); }
            }

            public string DisposeType
            {
                get { return Get("disposetype"); }
                set { Set("disposetype", value); }
            }

            public string HasSign
            {
                get { return Get("hassign"); }
                set { Set("hassign", value); }
            }

            public string DisposeContent
            {
                get { return Get("disposecontent"); }
                set { Set("disposecontent", value); }
            }
        }

        // 留言的 Code 为任务的标识
        private static void DeleteMessages(FlowInstance thisFlowInstance, Func<Task, bool> which)
        {
            // Ids are compared as strings in Guid's default format, so Code values must use that
            // format to match.
            string[] codes = thisFlowInstance.Tasks.Where(which).Select(p => p.Id.ToString()).ToArray();
            Basic_MessagesDataClassesDataContext Context = new Basic_MessagesDataClassesDataContext();
            // The Contains over the array becomes a SQL IN list. Nothing is deleted until
            // SubmitChanges.
            Context.Basic_Message.DeleteAllOnSubmit(Context.Basic_Message.Where(p => codes.Contains(p.Code)));
            Context.SubmitChanges();
        }

        /// <summary>
        /// 删除流程实例各任务的留言
        /// </summary>
        public static void DeleteWorkflowInstanceMessages(FlowInstance thisFlowInstance)
        {
            DeleteMessages(thisFlowInstance, p => true);
        }

        /// <summary>
        /// 删除流程实例中已经处理了的任务的留言
        /// </summary>
        public static void DeleteInvalidWorkflowInstanceMessages(FlowInstance thisFlowInstance)
        {
            // A task counts as handled when its Status lacks the Pending flag, whatever other
            // flags it carries.
            DeleteMessages(thisFlowInstance, p => (p.Status & TaskStatusType.Pending) == TaskStatusType.None);
        }

        /// <summary>
        /// 流程实例对应的主数据集记录的主键值: 实例标识即主键 (Guid), 或由整数主键得来 (前四个字节)
        /// </summary>
        public static object ConvertMasterDataSetPrimaryKeyValue(Flow thisFlow, string Value)
        {
            // First throws an InvalidOperationException when the flow has no master dataset.
            WfDataSet master = thisFlow.GetWfDataSets().First(p => p.IsMaster);
            Type type = master.PrimaryKeyDataType;
            if (type == typeof(Guid))
                return new Guid(Value);
            if (type == typeof(string))
                return Value;
            // Any other key type takes the first four bytes of the Guid as an Int32 and converts
            // it to that type. For example, int 5 turned into a Guid by ID.ToGuid comes back as 5.
            return Convert.ChangeType(BitConverter.ToInt32(new Guid(Value).ToByteArray(), 0), type);
        }

        /// <summary>
        /// 把任务的表单提交给任务服务引擎的地址
        /// </summary>
        public static void UploadForm(Uri Address, RuntimeContext Context)
        {
            NameValueCollection values = new NameValueCollection();
            // Absent context members are sent as empty strings, so every field is present in the
            // post.
            values.Add("params", Context.FormParams.ToString());
            values.Add("flowid", Context.CurrentFlow == null ? "" : Context.CurrentFlow.Id.ToString());
            values.Add("stepid", Context.CurrentStep == null ? "" : Context.CurrentStep.Id.ToString());
            values.Add("instanceid", Context.CurrentFlowInstance == null ? "" : Context.CurrentFlowInstance.Id.ToString());
            values.Add("taskid", Context.CurrentTask == null ? "" : Context.CurrentTask.Id.ToString());
            values.Add("userid", Context.CurrentUser == null ? "" : Context.CurrentUser.Id.ToString());
            values.Add("disposetype", Context.DisposeType.ToString());
            values.Add("content", Context.Content ?? "");
            using (WebClient client = new WebClient())
            {
                // Posts the values form-encoded and waits for the reply, which is discarded.
                client.UploadValues(Address, values);
            }
        }
    }

    public static class LogUtility
    {
        /// <summary>
        /// 记下流程运行的错误
        /// </summary>
        public static void AddNewErrorLog(Exception ex)
        {
            new JALSALIA.EventLog.Log
            {
                // Puts the message in Opcode and the full exception text, including the stack
                // trace, in Data.
                Title = "流程运行",
                Opcode = ex.Message,
                Data = ex.ToString(),
                Level = System.Diagnostics.EventLogEntryType.Error,
                Computer = Environment.MachineName,
                TimeCreated = DateTime.Now
            }.InsertLog();
        }
    }

    public static partial class FileSystemUtility
    {
        /// <summary>
        /// 流程实例的文件夹 (相对路径): /Workflow/流程/实例/
        /// </summary>
        public static string GetBasePath(this FlowInstance thisFlowInstance)
        {
            // Writes both ids with their default ToString. The trailing slash is the one
            // GetFilesPath trims.
            return "/Workflow/" + thisFlowInstance.Flow.Id + "/" + thisFlowInstance.Id + "/";
        }
    }
}
