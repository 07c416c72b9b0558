/*
 * A Task is one unit of work on a step of a flow instance, stored in Basic_WfTask and tagged with
 * its class name as Kind. Execute drives the flow. It checks that the task is pending and belongs
 * to the acting user, then saves, returns the task to the previous task's receiver, or submits and
 * creates tasks for each next step. When the instance has no pending task left, Execute completes
 * it. Each TaskFactory<T> queries one Kind and returns cached objects by id. TaskBuilder merges
 * the three kinds for a member, filters and sorts newest first, and pages the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALSALIA.CalendarUtility;
using JALSALIA.Common;
using JALSALIA.Common.HierarchyModel;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 任务: 一个承办人 (ReceiveUser) 在流程实例的一个步骤上的工作, 由 SendUser 派出.
    /// 同一步骤同时派出的任务为一组 (Group)
    /// </summary>
    public abstract class Task : Node
    {
        /// <summary>
        /// These ids are what gets persisted. Instance, step and group objects are resolved from
        /// them on each read.
        /// </summary>
        internal Guid InstanceId, StepId, GroupId;
        /// <summary>
        /// PreviousId is null for the first task of an instance, so such a task cannot be sent
        /// back.
        /// </summary>
        internal Guid? PreviousId;
        private bool _Removed;

        internal Task(Guid Id)
            : base(Id)
        {
        }

        public TaskStatusType Status { get; internal set; }
        public DateTime ReceiveDatetime { get; internal set; }
        public DateTime NeedCompleteTime { get; internal set; }
        /// <summary>办理意见</summary>
        public string Comment { get; set; }
        public SimpleMemberInfo SendUser { get; internal set; }
        public SimpleMemberInfo ReceiveUser { get; internal set; }

        public FlowInstance FlowInstance
        {
            // Each read goes through FlowInstanceFactory.Load, and from it Flow and Step are
            // resolved in turn.
            get { return FlowInstanceFactory.Instance().Load(InstanceId); }
        }

        public Flow Flow
        {
            get { return FlowInstance.Flow; }
        }

        public Step Step
        {
            // First throws if the step is no longer among the flow's steps.
            get { return Flow.Steps.First(s => s.Id == StepId); }
        }

        public TaskGroup Group
        {
            // Each read makes a new TaskGroup that carries only GroupId.
            get { return new TaskGroup(GroupId); }
        }

        /// <summary>
        /// 本任务派出的任务
        /// </summary>
        public IEnumerable<TaskLink> Nexts
        {
            // Finds only HandcraftTask rows whose PreviousId is this task.
            get { return HandcraftTaskFactory.Instance().Find("PreviousId=@p0", Id).Select(t => new TaskLink(t)); }
        }

        /// <summary>
        /// 办理任务: 保存; 退回给派出它的人; 或提交 (步骤办完后派出后续步骤的任务, 实例再无待办任务时完成)
        /// </summary>
        public virtual void Execute(RuntimeContext context)
        {
            // For example, a saved task has status 66, and 66 & 67 = 66, so it may be handled
            // again. A Successed task has 256 & 67 = 0, so the call throws.
            if ((Status & TaskStatusType.Pending) == TaskStatusType.None)
                throw new InvalidOperationException("任务[" + Name + "]已经处理");
            // An unassigned task is claimed by whoever executes it first, becoming both receiver
            // and sender. An assigned task may be executed only by its receiver.
            if (ReceiveUser == null)
                ReceiveUser = SendUser = context.CurrentUser;
            else if (context.CurrentUser == null || context.CurrentUser.Id != ReceiveUser.Id)
                throw new InvalidOperationException("[" + (context.CurrentUser == null ? "" : context.CurrentUser.OriginalName) + "]不是任务[" + Name + "]的承办人");
            FlowInstance instance = FlowInstance;
            if (!string.IsNullOrEmpty(context.Name))
                instance.Name = context.Name;
            Comment = context.Content;
            if (context.DisposeType == FlowInstanceDisposeType.Save)
            {
                // Saving keeps the task pending (status 66) for a later call. It creates no new
                // tasks and raises no events.
                Status = TaskStatusType.Underway | TaskStatusType.SavedOut;
                Update();
                instance.Update();
                return;
            }

            // 先定后续任务的步骤和承办人, 再改状态
            bool back = context.DisposeType == FlowInstanceDisposeType.Back;
            HandcraftStep step = (HandcraftStep)Step;
            List<KeyValuePair<HandcraftStep, SimpleMemberInfo[]>> nexts = new List<KeyValuePair<HandcraftStep, SimpleMemberInfo[]>>();
            // These are the other pending tasks of the same group. The `t != this` test compares
            // references, so it relies on Find returning the cached object for this task's id.
            Task[] others = HandcraftTaskFactory.Instance().Find("GroupId=@p0", GroupId).Where(t => t != this && (t.Status & TaskStatusType.Pending) != TaskStatusType.None).ToArray();
            if (back)
            {
                // Sending back targets the previous task's step and its receiver. Without a
                // previous task the call throws before any status changes.
                Task previous = PreviousId.HasValue ? HandcraftTaskFactory.Instance().Load(PreviousId.Value) : null;
                if (previous == null)
                    throw new InvalidOperationException("任务[" + Name + "]没有可退回的步骤");
                nexts.Add(new KeyValuePair<HandcraftStep, SimpleMemberInfo[]>((HandcraftStep)previous.Step, new[] { previous.ReceiveUser }));
            }
            else if (!step.AllMustHandle || others.Length == 0)
            {
                // All next steps' users are worked out before any status changes, so a next step
                // with no handler throws and leaves the task pending. Next steps that are not
                // HandcraftStep are skipped.
                foreach (HandcraftStep next in step.Nexts.OfType<HandcraftStep>())
                {
                    SimpleMemberInfo[] users = next.GetDisposeUsers(this, context.CurrentUser, null).ToArray();
                    if (users.Length == 0)
                        throw new InvalidOperationException("步骤[" + next.Name + "]没有承办人");
                    nexts.Add(new KeyValuePair<HandcraftStep, SimpleMemberInfo[]>(next, users));
                }
            }

            // Submitting is raised before the status change and before anything is saved.
            Raise(false, context);
            Status = back ? TaskStatusType.Returned : TaskStatusType.Successed;
            Update();
            // When one handler is enough, a submit closes the rest of the group as ShouldPending
            // (16), a bit inside Completed and outside Pending. A send-back leaves the others
            // pending.
            if (!back && !step.AllMustHandle)
            {
                foreach (Task other in others)
                {
                    other.Status = TaskStatusType.ShouldPending;
                    other.Update();
                }
            }
            foreach (KeyValuePair<HandcraftStep, SimpleMemberInfo[]> next in nexts)
            {
                // Each next step gets its own new group with one task per user. Each task records
                // this task as previous, the current user as sender and Content as comment.
                Guid group = Guid.NewGuid();
                foreach (SimpleMemberInfo user in next.Value)
                    HandcraftTaskFactory.Instance().Create(instance, next.Key, group, this, context.CurrentUser, user, context.Content);
            }
            // This saves a possibly changed instance Name.
            instance.Update();
            Raise(true, context);
            // The instance completes once no HandcraftTask of it is pending, for example when the
            // last step, which has no Nexts, is submitted. A send-back always creates a new
            // pending task, so it never completes the instance.
            if (!instance.Tasks.Any(t => (t.Status & TaskStatusType.Pending) != TaskStatusType.None))
                instance.Complete(context);
        }

        // 提交前 (submited = false) 和提交后的事件
        internal virtual void Raise(bool submited, RuntimeContext context)
        {
        }

        protected override void OnCustomUpdate()
        {
            if (!_Removed)
                Store.Save("Basic_WfTask", Id, "Kind", GetType().Name, "InstanceId", InstanceId, "StepId", StepId, "GroupId", GroupId,
                    "PreviousId", PreviousId, "SendUserId", SendUser == null ? null : (object)SendUser.Id,
                    "ReceiveUserId", ReceiveUser == null ? null : (object)ReceiveUser.Id, "Name", Name, "Comment", Comment,
                    "Status", (int)Status, "ReceiveDatetime", ReceiveDatetime, "NeedCompleteTime", NeedCompleteTime);
        }

        protected override void OnRemove()
        {
            // Only this task's row is deleted. The object stays in the factory cache.
            Store.Execute("delete from Basic_WfTask where Id=@p0", Id);
            _Removed = true;
        }

        internal void Load(DataRow row)
        {
            Name = row["Name"] as string;
            InstanceId = (Guid)row["InstanceId"];
            StepId = (Guid)row["StepId"];
            GroupId = (Guid)row["GroupId"];
            PreviousId = Store.Id(row["PreviousId"]);
            SendUser = Store.Member(row["SendUserId"]);
            ReceiveUser = Store.Member(row["ReceiveUserId"]);
            Comment = row["Comment"] as string;
            // Status is stored as an int and cast back to the flag enum.
            Status = (TaskStatusType)(int)row["Status"];
            ReceiveDatetime = (DateTime)row["ReceiveDatetime"];
            NeedCompleteTime = (DateTime)row["NeedCompleteTime"];
        }
    }

    /// <summary>
    /// 人工任务: 办理时引发 Submitting (提交前) 和 Submited (提交后)
    /// </summary>
    public class HandcraftTask : Task
    {
        internal HandcraftTask(Guid Id)
            : base(Id)
        {
        }

        public event EventHandler<RuntimeEventArgs> Submitting;
        public event EventHandler<RuntimeEventArgs> Submited;

        internal override void Raise(bool submited, RuntimeContext context)
        {
            // Submitting runs before the task's status changes, and Submited runs after the next
            // tasks are created and before any completion check.
            EventHandler<RuntimeEventArgs> handler = submited ? Submited : Submitting;
            if (handler != null)
                handler(this, new RuntimeEventArgs(context));
        }
    }

    /// <summary>
    /// Has only a constructor, so it inherits Execute, and its Raise does nothing.
    /// </summary>
    public class AutoTask : Task
    {
        internal AutoTask(Guid Id)
            : base(Id)
        {
        }
    }

    /// <summary>
    /// Has only a constructor, so it uses the base Execute and raises no events.
    /// </summary>
    public class FlowReferenceTask : Task
    {
        internal FlowReferenceTask(Guid Id)
            : base(Id)
        {
        }
    }

    /// <summary>
    /// 一起派出的任务组
    /// </summary>
    public class TaskGroup
    {
        internal TaskGroup(Guid Id)
        {
            this.Id = Id;
        }

        public Guid Id { get; private set; }
    }

    /// <summary>
    /// 任务派出的后续任务
    /// </summary>
    public class TaskLink
    {
        internal TaskLink(Task Next)
        {
            this.Next = Next;
        }

        public Task Next { get; private set; }
    }

    /// <summary>
    /// 任务工厂: 按标识装载 (缓存中的同一对象), 列出成员承办的任务. 任务由流程实例和任务的办理创建
    /// </summary>
    public abstract class TaskFactory<T> : NodeFactory<T> where T : Task
    {
        /// <summary>
        /// Builds an object of the right subclass for LoadByEntity.
        /// </summary>
        private readonly Func<Guid, T> _New;

        internal TaskFactory(Func<Guid, T> New)
        {
            _New = New;
        }

        public override T Create()
        {
            throw new NotSupportedException("任务由流程实例创建");
        }

        protected override object GetEntity(Guid Id)
        {
            // The Kind filter keeps a factory from loading a row of another task kind and returns
            // null instead.
            return Store.Query("select * from Basic_WfTask where Id=@p0 and Kind=@p1", Id, typeof(T).Name).FirstOrDefault();
        }

        protected override T LoadByEntity(object Entity)
        {
            DataRow row = Entity as DataRow;
            if (row == null) return null;
            T task = _New((Guid)row["Id"]);
            task.Load(row);
            return task;
        }

        internal T[] Find(string where, params object[] args)
        {
            // The caller's where fragment is appended after the Kind condition, with args bound as
            // @p0 and so on. Rows already cached map to their cached objects, so repeated calls
            // return the same objects.
            return Store.Query("select * from Basic_WfTask where Kind='" + typeof(T).Name + "' and " + where, args)
                .Select(r => FindByCache((Guid)r["Id"]) ?? Cache(r)).ToArray();
        }

        private T Cache(DataRow row)
        {
            T task = LoadByEntity(row);
            task.SerializStatus = SerializStatusType.Original;
            Items.Add(task);
            return task;
        }

        public IEnumerable<T> GetTasks(SimpleMemberInfo User)
        {
            return Find("ReceiveUserId=@p0", User.Id);
        }

        public IEnumerable<T> GetTasks(SimpleMemberInfo User, TaskStatusType thisTaskStatusType)
        {
            // A task matches when any of its bits overlaps the filter. For example, passing
            // Pending returns CommonPending, SavedOut and Underway tasks.
            return GetTasks(User).Where(t => (t.Status & thisTaskStatusType) != TaskStatusType.None);
        }
    }

    public class HandcraftTaskFactory : TaskFactory<HandcraftTask>
    {
        private static readonly HandcraftTaskFactory _Factory = new HandcraftTaskFactory();

        private HandcraftTaskFactory()
            : base(id => new HandcraftTask(id))
        {
        }

        public static HandcraftTaskFactory Instance()
        {
            return _Factory;
        }

        internal HandcraftTask Create(FlowInstance instance, HandcraftStep step, Guid group, Task previous, SimpleMemberInfo sender, SimpleMemberInfo receiver, string comment)
        {
            HandcraftTask task = new HandcraftTask(Guid.NewGuid())
            {
                Name = step.Name, InstanceId = instance.Id, StepId = step.Id, GroupId = group, PreviousId = previous == null ? (Guid?)null : previous.Id,
                SendUser = sender, ReceiveUser = receiver, Comment = comment, Status = TaskStatusType.Underway, ReceiveDatetime = DateTime.Now
            };
            // With a positive DisposeTimeSpan, the due time is the receive time plus that many
            // workdays on the receiver's calendar. Otherwise it is DateTime.MaxValue.Date, which
            // acts as no deadline.
            task.NeedCompleteTime = step.DisposeTimeSpan > 0
                ? CalendarFactory.Instance().GetUserMapCalendar(receiver).AddWorkdays(task.ReceiveDatetime, step.DisposeTimeSpan) : DateTime.MaxValue.Date;
            // The new task is cached and saved at once.
            Items.Add(task);
            task.Update();
            return task;
        }
    }

    public class AutoTaskFactory : TaskFactory<AutoTask>
    {
        private static readonly AutoTaskFactory _Factory = new AutoTaskFactory();

        private AutoTaskFactory()
            : base(id => new AutoTask(id))
        {
        }

        public static AutoTaskFactory Instance()
        {
            return _Factory;
        }
    }

    public class FlowReferenceTaskFactory : TaskFactory<FlowReferenceTask>
    {
        private static readonly FlowReferenceTaskFactory _Factory = new FlowReferenceTaskFactory();

        private FlowReferenceTaskFactory()
            : base(id => new FlowReferenceTask(id))
        {
        }

        public static FlowReferenceTaskFactory Instance()
        {
            return _Factory;
        }
    }

    public class TaskBuilderFactory
    {
        private static readonly TaskBuilderFactory _Factory = new TaskBuilderFactory();

        private TaskBuilderFactory()
        {
            // A single TaskBuilder is created here and shared through Builder.
            Builder = new TaskBuilder();
        }

        public static TaskBuilderFactory Instance()
        {
            return _Factory;
        }

        public TaskBuilder Builder { get; private set; }
    }

    /// <summary>
    /// 按条件分页列出成员承办的各类任务, 新收到的在前
    /// </summary>
    public class TaskBuilder
    {
        internal TaskBuilder()
        {
        }

        public IEnumerable<Task> GetTasks(SimpleMemberInfo User, TaskStatusType thisTaskStatusType, Guid? FlowId, string Name, SimpleMemberInfo SendUser,
            DateTime? From, DateTime? To, int Skip, int Take, out int Total)
        {
            // Every task of the three kinds for the user is loaded, then filtered in memory. Each
            // FlowId test resolves the task's instance and flow. Name matches as a case-sensitive
            // substring, and From and To are inclusive.
            Task[] tasks = HandcraftTaskFactory.Instance().GetTasks(User, thisTaskStatusType).OfType<Task>()
                .Concat(AutoTaskFactory.Instance().GetTasks(User, thisTaskStatusType))
                .Concat(FlowReferenceTaskFactory.Instance().GetTasks(User, thisTaskStatusType))
                .Where(t => (FlowId == null || t.Flow.Id == FlowId) && (Name == null || (t.Name ?? "").Contains(Name))
                    && (SendUser == null || (t.SendUser != null && t.SendUser.Id == SendUser.Id))
                    && (From == null || t.ReceiveDatetime >= From) && (To == null || t.ReceiveDatetime <= To))
                .OrderByDescending(t => t.ReceiveDatetime).ToArray();
            // Total counts every filtered task before paging. For example, with 25 matches, Skip
            // 20 and Take 10, Total is 25 and 5 tasks are returned.
            Total = tasks.Length;
            return tasks.Skip(Skip).Take(Take);
        }
    }
}
