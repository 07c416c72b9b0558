/*
 * A FlowInstance is one run of a Flow, stored as a Basic_WfFlowInstance row holding the flow id,
 * name, first task id and completion time. The Flow and FirstTask are kept as ids and resolved
 * through their factories when read. Task.Execute calls Complete once no pending task is left;
 * Complete stamps the time, saves the instance, and raises Completed. FlowInstanceFactory refuses
 * Create, so instances come from Flow.CreateInstance or from database rows, and cached objects are
 * reused by id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALSALIA.Common.HierarchyModel;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 流程实例: 一次流转. 没有尚待处理的任务时完成, 引发 Completed
    /// </summary>
    public class FlowInstance : Node
    {
        /// <summary>
        /// _FlowId is what gets persisted. _Flow is filled on the first read of Flow for instances
        /// loaded from a row.
        /// </summary>
        private Flow _Flow;
        private Guid _FlowId;
        private Guid? _FirstTaskId;
        private bool _Removed;

        internal FlowInstance(Guid Id)
            : base(Id)
        {
        }

        public event EventHandler<RuntimeEventArgs> Completed;

        internal Flow Flow
        {
            // The ?? operator loads the flow once and keeps it for later reads.
            get { return _Flow ?? (_Flow = FlowFactory.Instance().Load(_FlowId)); }
            // The setter dereferences value, so it needs a non-null flow.
            set { _Flow = value; _FlowId = value.Id; }
        }

        internal DateTime? CompletedDatetime { get; private set; }

        public Task FirstTask
        {
            // Each read loads the task through HandcraftTaskFactory and returns null when no first
            // task id is stored. The setter saves the instance immediately.
            get { return _FirstTaskId.HasValue ? HandcraftTaskFactory.Instance().Load(_FirstTaskId.Value) : null; }
            set { _FirstTaskId = value.Id; Update(); }
        }

        /// <summary>
        /// 在步骤上建一个任务 (尚无承办人: 由第一个办理它的人承办)
        /// </summary>
        public Task CreateTask(Step step)
        {
            // The new task gets a new group and has no previous task, sender, receiver or comment.
            // Its status is Underway, so it counts as pending. Task.Execute makes the first person
            // who handles it both receiver and sender.
            return HandcraftTaskFactory.Instance().Create(this, (HandcraftStep)step, Guid.NewGuid(), null, null, null, null);
        }

        internal IEnumerable<HandcraftTask> Tasks
        {
            // Each read runs a query, and only HandcraftTask rows are returned because Find
            // filters by Kind.
            get { return HandcraftTaskFactory.Instance().Find("InstanceId=@p0", Id); }
        }

        internal void Complete(RuntimeContext context)
        {
            // The completion time is saved before Completed is raised, so handlers see a
            // persisted, completed instance.
            CompletedDatetime = DateTime.Now;
            Update();
            if (Completed != null)
                Completed(this, new RuntimeEventArgs(context));
        }

        protected override void OnCustomUpdate()
        {
            if (!_Removed)
                Store.Save("Basic_WfFlowInstance", Id, "FlowId", _FlowId, "Name", Name, "FirstTaskId", _FirstTaskId, "Completed", CompletedDatetime);
        }

        protected override void OnRemove()
        {
            // Task rows are deleted before the instance row. Cached tasks of this instance are
            // then dropped from the task factory, and the instance from its own factory.
            Store.Execute("delete from Basic_WfTask where InstanceId=@p0", Id);
            Store.Execute("delete from Basic_WfFlowInstance where Id=@p0", Id);
            HandcraftTaskFactory.Instance().Items.RemoveAll(t => t.InstanceId == Id);
            FlowInstanceFactory.Instance().Items.Remove(this);
            _Removed = true;
        }

        internal static FlowInstance Load(DataRow row)
        {
            FlowInstance instance = new FlowInstance((Guid)row["Id"]) { Name = row["Name"] as string };
            instance._FlowId = (Guid)row["FlowId"];
            // Store.Id turns DBNull into null, so an instance without a first task has no
            // FirstTask.
            instance._FirstTaskId = Store.Id(row["FirstTaskId"]);
            instance.CompletedDatetime = row["Completed"] as DateTime?;
            return instance;
        }
    }

    internal class FlowInstanceFactory : NodeFactory<FlowInstance>
    {
        private static readonly FlowInstanceFactory _Factory = new FlowInstanceFactory();

        internal static FlowInstanceFactory Instance()
        {
            return _Factory;
        }

        public override FlowInstance Create()
        {
            throw new NotSupportedException("流程实例由 Flow.CreateInstance 创建");
        }

        protected override object GetEntity(Guid Id)
        {
            return Store.Query("select * from Basic_WfFlowInstance where Id=@p0", Id).FirstOrDefault();
        }

        protected override FlowInstance LoadByEntity(object Entity)
        {
            DataRow row = Entity as DataRow;
            return row == null ? null : FlowInstance.Load(row);
        }

        internal IEnumerable<FlowInstance> GetInstances(Flow flow)
        {
            // FindByCache returns the object already cached for an id, so every caller shares one
            // object per instance. Only uncached rows are built anew.
            return Store.Query("select * from Basic_WfFlowInstance where FlowId=@p0", flow.Id).Select(r => FindByCache((Guid)r["Id"]) ?? Cache(r));
        }

        private FlowInstance Cache(DataRow row)
        {
            FlowInstance instance = FlowInstance.Load(row);
            // Instances built from an existing row are marked Original before being added to the
            // cache.
            instance.SerializStatus = SerializStatusType.Original;
            Items.Add(instance);
            return instance;
        }
    }
}
