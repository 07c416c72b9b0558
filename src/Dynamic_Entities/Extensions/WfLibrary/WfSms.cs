/*
 * Links workflow tasks to SMS. SendSms writes the task, step, group and receiver ids into the form
 * parameter XML. It then queues a text to the receiver's phone, carrying that XML as its parameter
 * and expiring after five days. Transact turns such a parameter back into a task, refuses tasks
 * that are missing, completed or canceled, and runs the task as a submit with the reply content as
 * its remark. During that run, the three event handlers mark the master dataset row as complete
 * and may delete the instance, post to the task service engine, send inbox messages to the next
 * handlers and write log entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JALSALIA;
using JALSALIA.Common.HierarchyModel;
using JALSALIA.EventLog;
using JALSALIA.Workflow;
using Microsoft.ApplicationBlocks.Data;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Data;
using System.Configuration;

using Applications.EMail;
using Applications.SMS;
using Basic_Messages;
using Share;
using System.Data.OleDb;
using System.Timers;
using System.Text;
using System.Xml.XPath;


namespace JALSALIA.Extensions.Workflow
{
    public class WfSms : ITransactSMS
    {
        public WfSms()
        {
        }

        /// <summary>
        /// 发送事务短信
        /// </summary>
        public void SendSms(RuntimeEventArgs e,HandcraftTask task)
        {
            string InstanceName = task.FlowInstance.Name;
            string TaskComment = task.Comment;

            XElement elem = e.Context.FormParams;
            // Each lookup targets a nested param slot. A missing slot is skipped, so form
            // parameters without it go out unchanged.
            XElement ele1 = elem.XPathSelectElement(".//param[@name='task']/param[@name='id']");
            if (ele1 != null)
            {
                ele1.Value = task.Id.ToString();
            }
            ele1 = elem.XPathSelectElement(".//param[@name='step']/param[@name='id']");
            if (ele1 != null)
            {
                ele1.Value = task.Step.Id.ToString();
            }
            ele1 = elem.XPathSelectElement(".//param[@name='group']/param[@name='id']");
            if (ele1 != null)
            {
                ele1.Value = task.Group.Id.ToString();
            }
            ele1 = elem.XPathSelectElement(".//param[@name='user']/param[@name='id']");
            if (ele1 != null)
            {
                ele1.Value = task.ReceiveUser.Id.ToString();
            }

            ele1 = elem.XPathSelectElement(".//param[@name='user']/param[@name='name']");
            if (ele1 != null)
            {
                ele1.Value = task.ReceiveUser.OriginalName;
            }

            string receiveTel = Applications.SMS.Helper.GetTelByMemID(task.ReceiveUser.Id);


            // The SMS text is "instance name-task comment". typeof(WfSms) and the XML string are
            // stored with it, and it expires five days from now.
            Applications.SMS.Send.Append(task.SendUser.Id, task.ReceiveUser.Id, receiveTel, InstanceName+"-"+TaskComment, typeof(WfSms), elem.ToString(),
                DateTime.Now.AddDays(5), "流程 " + task.Flow.Name + "-" + task.Step.Name + "-"+InstanceName);

        }

        #region ITransactSMS 成员

        /// <summary>
        /// Returns State false with no users set when the parameter does not resolve to a task.
        /// </summary>
        public TaskResult Transact(string enID, string Parameter, string Content)
        {
            //解析子流程短信参数

            XElement ele = XElement.Parse(Parameter);

            FrameworkUtility.FormParam formparam = new FrameworkUtility.FormParam(ele);

            HandcraftTask htask = formparam.Task;

            if (htask == null)
            {
                return new TaskResult
                {
                    State = false
                };
            }



            // Status is a flag set, so either the Completed or the Canceled bit is enough to
            // refuse the reply.
            if (((htask.Status & TaskStatusType.Completed) != TaskStatusType.None)
                 || ((htask.Status & TaskStatusType.Canceled) != TaskStatusType.None))
            {
                // Users are swapped relative to the task: the task's sender is returned as
                // Receiver, and its receiving user as Sender.
                return new TaskResult
                {
                    Receiver = htask.SendUser.Id,
                    State = false,
                    Sender = htask.ReceiveUser.Id
                };
            }


            //设置返回的参数变量值
            formparam.DisposeType = "submit";
            formparam.HasSign = "1";
            formparam.DisposeContent = Content;
            // Both stay empty and are added below as empty CDATA params.
            string appParameter = "";
            string ConParameter = "";



            //提交工作任务
            Flow flow = htask.Flow;
            HandcraftStep step = (HandcraftStep)htask.Step;
            FlowInstance instance = htask.FlowInstance;
            string instanceid = instance != null ? instance.Id.ToString() : string.Empty;
            // Removing before adding keeps each handler subscribed once, even when Transact runs
            // again on the same task objects; removing a handler that is not subscribed has no
            // effect.
            htask.FlowInstance.Completed -= new EventHandler<RuntimeEventArgs>(OnFlowInstanceCompleted);
            htask.FlowInstance.Completed += new EventHandler<RuntimeEventArgs>(OnFlowInstanceCompleted);

            htask.Submitting -= new EventHandler<RuntimeEventArgs>(OnTaskSubmitting);
            htask.Submitting += new EventHandler<RuntimeEventArgs>(OnTaskSubmitting);

            htask.Submited -= new EventHandler<RuntimeEventArgs>(OnTaskSubmited);
            htask.Submited += new EventHandler<RuntimeEventArgs>(OnTaskSubmited);

            RuntimeContext RunContext = new RuntimeContext();
            RunContext.CurrentFlow = flow;
            RunContext.CurrentStep = step;
            RunContext.CurrentTask = htask;
            RunContext.CurrentFlowInstance = instance;
            RunContext.CurrentUser = formparam.User;
            RunContext.Name = instance.Name;
            // PreferFlowInstance makes OnFlowInstanceCompleted follow the flow's own
            // CompleteDeleted setting.
            RunContext.CompleteDeleted = CompleteDeletedType.PreferFlowInstance;
            RunContext.HasSign = (formparam.HasSign == "1" ? true : false);
            RunContext.Content = formparam.DisposeContent;

            // Finds the first params element at any depth; if there is none, the two extra params
            // are not added.
            XElement param = RunContext.FormParams.XPathSelectElement(".//params");
            if (param != null)
            {
                param.Add(new XElement("param", new XAttribute("name", "appparameters"),
                                            new XCData(appParameter)));
                param.Add(new XElement("param", new XAttribute("name", "conditionparameters"),
                                        new XCData(ConParameter)));
            }

            switch (formparam.DisposeType.ToLower())
            {
                case "submit":
                    RunContext.DisposeType = FlowInstanceDisposeType.Submit;
                    break;
                case "save":
                    RunContext.DisposeType = FlowInstanceDisposeType.Save;
                    break;
                case "back":
                    RunContext.DisposeType = FlowInstanceDisposeType.Back;
                    break;
                default:
                    break;
            }

            // Any exception from execution is logged and reported as State false, with the same
            // swapped users.
            try
            {
                htask.Execute(RunContext);
            }
            catch (Exception ex)
            {
                LogUtility.AddNewErrorLog(ex);
                return new TaskResult
                {
                    Receiver = htask.SendUser.Id,
                    State = false,
                    Sender = htask.ReceiveUser.Id
                };
            }

            return new TaskResult
            {
                Receiver = htask.SendUser.Id,
                State = true,
                Sender = htask.ReceiveUser.Id
            };
        }

        #endregion
        #region 私有方法


        /// <summary>
        /// 新增入库日志
        /// </summary>
        public static void AddNewLog(string Opcode, string Info, EventLogEntryType Type, string Title, string UserName)
        {
            // Computer is the request's REMOTE_HOST inside a web request, and the machine name
            // outside one.
            Log tmpLog = new Log()
            {
                UserName = UserName,
                Title = Title,
                Computer = HttpContext.Current == null ? Environment.MachineName : HttpContext.Current.Request.ServerVariables["REMOTE_HOST"],
                Data = Info,
                Level = Type,
                Opcode = Opcode,
                TimeCreated = DateTime.Now
            };

            EventLog.InsertLog(tmpLog);

        }

        // 处理工作流实例完成事件
        private void OnFlowInstanceCompleted(object sender, RuntimeEventArgs e)
        {
            // 记录日志
            AddNewLog("完成流程实例", "完成了名称为[" + e.Context.CurrentFlowInstance.Name + "]的[" +
                e.Context.CurrentFlow.Name + "]流程实例",
                EventLogEntryType.Information, "流程运行", e.Context.CurrentUser.OriginalName);

            // 删除留言
            FrameworkUtility.DeleteWorkflowInstanceMessages(e.Context.CurrentFlowInstance);

            //清除数据集里相关的实例记录
            IEnumerable<WfDataSet> datasets = WfLibrary.GetWfDataSets(e.Context.CurrentFlow);
            // Only the first dataset marked IsMaster is updated.
            WfDataSet Masterdataset = datasets.FirstOrDefault(p => p.IsMaster);
            if (Masterdataset != null)
            {
                //修改相关字段值
                string connectionstring = ConfigurationManager.ConnectionStrings[Masterdataset.Connection].ConnectionString;

                // OleDb binds parameters by position, so the single ? takes the instance's
                // converted key whatever name is given to it.
                string strsql = "select * from " + Masterdataset.DataSet + " where " + Masterdataset.PrimaryKey + " = ?";


                OleDbConnection con = new OleDbConnection(connectionstring);
                OleDbDataAdapter da = new OleDbDataAdapter(strsql, con);
                da.SelectCommand.Parameters.AddWithValue("@key", FrameworkUtility.ConvertMasterDataSetPrimaryKeyValue(e.Context.CurrentFlow, e.Context.CurrentFlowInstance.Id.ToString()));
                // The builder derives the update command from the select and wraps identifiers in
                // square brackets.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(da);
                builder.QuotePrefix = "[";
                builder.QuoteSuffix = "]";
                
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Names are compared case-insensitively and the types must match: an Int32
                        // flow_completed becomes 1, and a DateTime flow_completedatetime becomes
                        // the current time. Only the first row is changed.
                        if (col.ColumnName.ToLower() == "flow_completed" && col.DataType.Name.ToLower() == "int32")
                        {

                            row[col] = 1;
                        }

                        if (col.ColumnName.ToLower() == "flow_completedatetime" && col.DataType.Name.ToLower() == "datetime")
                        {

                            row[col] = DateTime.Now;
                        }


                    }


                }

                // Writes the changed row back; when the select returned no rows, nothing is
                // written.
                da.Update(dt);
                con.Close();
                

            }

            // 删除实例数据
            if (e.Context.CompleteDeleted == CompleteDeletedType.Delete || (e.Context.CompleteDeleted == CompleteDeletedType.PreferFlowInstance && e.Context.CurrentFlow.CompleteDeleted == CompleteDeletedType.Delete))
            {
                // 删除实例路径
                string path = global::Share.IO.GetAbsolutePath(FileSystemUtility.GetBasePath(e.Context.CurrentFlowInstance));

                if (Directory.Exists(path))
                {
                    // Recursive delete of the instance's folder and everything in it.
                    Directory.Delete(path, true);
                }
                // Remove is followed by Update, which persists the removal.
                e.Context.CurrentFlowInstance.Remove();
                e.Context.CurrentFlowInstance.Update();

                // The flow's design-time and runtime definitions are deleted only when no
                // instances remain and CanInstanceCount is zero or less.
                if (e.Context.CurrentFlow.Instances.Count <= 0 && e.Context.CurrentFlow.CanInstanceCount <= 0)
                {
                    WfLibrary.DeleteFlowDesigntime(e.Context.CurrentFlow);
                    WfLibrary.DeleteFlowRuntime(e.Context.CurrentFlow);
                }

            }
        }

        // 处理工作任务提交前事件
        private void OnTaskSubmitting(object sender, RuntimeEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Context.CurrentStep.OnSubmitBeforeEvent))
            {
                // 执行请求
                FrameworkUtility.UploadForm(new Uri("http://" + ConfigurationManager.AppSettings["TaskServiceEngineAddress"] + ":" + ConfigurationManager.AppSettings["TaskServiceEnginePort"] + "/" + e.Context.CurrentStep.OnSubmitBeforeEvent), e.Context);
            }
        }

        // 处理工作任务提交后事件
        private void OnTaskSubmited(object sender, RuntimeEventArgs e)
        {
            // 删除已经无效工作任务相关的留言
            FrameworkUtility.DeleteInvalidWorkflowInstanceMessages(e.Context.CurrentFlowInstance);

            // 将工作任务以留言的方式传送到后续工作任务的承办人
            StringBuilder messageTargetList = new StringBuilder();
            // Next tasks are taken from the current task's Nexts, keeping only handcraft tasks
            // whose Pending flag is set.
            foreach (HandcraftTask task in e.Context.CurrentTask.Nexts.Select(p => p.Next).OfType<HandcraftTask>().Where(p => (p.Status & TaskStatusType.Pending) != TaskStatusType.None))
            {
                // Receiver names are joined with a trailing ';' for the log entry, for example
                // "A;B;".
                messageTargetList.Append(task.ReceiveUser.OriginalName + ";");

                // 建立消息对象
                Messages.Message messageObj = new Messages.Message();
                messageObj.Caption = task.Name;
                messageObj.Code = task.Id.ToString();
                messageObj.Title = "待办任务";
                // The query string carries the member, flow, step, instance, task and group ids,
                // which identify the task on the task page.
                messageObj.URL = "/PlatformApplications/WfPage/Default.aspx?disposetype=submit&memid=" + task.ReceiveUser.Id.ToString() + "&flowid=" + task.Flow.Id.ToString() + "&stepid=" + task.Step.Id.ToString() + "&instanceid=" + task.FlowInstance.Id.ToString() + "&taskid=" + task.Id.ToString() + "&groupid=" + task.Group.Id.ToString();
                messageObj.UserID = task.ReceiveUser.Id;

                // 新建消息
                Messages.InsertMessage(messageObj);
            }

            // 记录日志
            AddNewLog("流程实例提交", "将名称为[" + e.Context.CurrentFlowInstance.Name + "]的[" + e.Context.CurrentFlow.Name + "]流程实例发送给[" +
                messageTargetList.ToString() + "]进行处理", EventLogEntryType.Information, "流程运行", e.Context.CurrentUser.OriginalName);

            // 如果流程实例提交后执行onsubmitafterevent属性，则执行相应的事件（这个事件是一个URL地址）
            if (!string.IsNullOrEmpty(e.Context.CurrentStep.OnSubmitAfterEvent))
            {
                // 执行请求
                FrameworkUtility.UploadForm(new Uri("http://" + ConfigurationManager.AppSettings["TaskServiceEngineAddress"] + ":" + ConfigurationManager.AppSettings["TaskServiceEnginePort"] + "/" + e.Context.CurrentStep.OnSubmitAfterEvent), e.Context);
            }

            // 如果归档标识为：需要归档，则向任务服务引擎发出归档请求
            HandcraftStep hstep = e.Context.CurrentStep as HandcraftStep;
            // Archiving is requested only when the step is a HandcraftStep whose Archive is
            // NeedChoose.
            if (hstep != null && hstep.Archive == ArchiveType.NeedChoose)
            {
                FrameworkUtility.UploadForm(new Uri("http://" + ConfigurationManager.AppSettings["TaskServiceEngineAddress"] + ":" + ConfigurationManager.AppSettings["TaskServiceEnginePort"] + "/" + "ArchiveExternalDocument"), e.Context);
            }
        }

        #endregion
    }
}
