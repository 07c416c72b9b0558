/*
 * RuntimeContext carries what a single Task.Execute call needs. That includes the acting
 * CurrentUser, the DisposeType (submit, save or back), the opinion in Content, and an optional new
 * instance Name. RuntimeEventArgs wraps the context for the Completed, Submitting and Submited
 * events, so handlers see the same object that drove the call.
 */
using System;
using System.Xml.Linq;
using JALSALIA.Common;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 办理任务的上下文: 当前流程, 步骤, 实例, 任务, 办理人, 处理方式和意见, 表单参数
    /// </summary>
    public class RuntimeContext
    {
        /// <summary>
        /// By default FormParams holds a skeleton with task, step, group and user parameters, each
        /// with an id child, and the user parameter also has a name child. No values are filled in.
        /// </summary>
        public RuntimeContext()
        {
            // 表单参数: 任务, 步骤, 任务组和办理人的标识 (页面和短信按它找回任务)
            FormParams = new XElement("form", new XElement("params",
                new XElement("param", new XAttribute("name", "task"), new XElement("param", new XAttribute("name", "id"))),
                new XElement("param", new XAttribute("name", "step"), new XElement("param", new XAttribute("name", "id"))),
                new XElement("param", new XAttribute("name", "group"), new XElement("param", new XAttribute("name", "id"))),
                new XElement("param", new XAttribute("name", "user"), new XElement("param", new XAttribute("name", "id")),
                    new XElement("param", new XAttribute("name", "name")))));
        }

        public XElement FormParams { get; set; }
        public Flow CurrentFlow { get; set; }
        public Step CurrentStep { get; set; }
        public Task CurrentTask { get; set; }
        public FlowInstance CurrentFlowInstance { get; set; }
        public SimpleMemberInfo CurrentUser { get; set; }
        /// <summary>
        /// Left unset, DisposeType is Submit, because Submit is the enum's zero member.
        /// </summary>
        public FlowInstanceDisposeType DisposeType { get; set; }
        public CompleteDeletedType CompleteDeleted { get; set; }
        public bool HasSign { get; set; }
        /// <summary>办理意见</summary>
        public string Content { get; set; }
        /// <summary>实例名称</summary>
        public string Name { get; set; }
        public string App { get; set; }
        public string AppParameters { get; set; }
        public string Comment { get; set; }
        public string ConditionParameters { get; set; }
    }

    public class RuntimeEventArgs : EventArgs
    {
        public RuntimeEventArgs(RuntimeContext Context)
        {
            this.Context = Context;
        }

        public RuntimeContext Context { get; private set; }
    }
}
