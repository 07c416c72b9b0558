/*
 * CycleTask is a hierarchy node linking a Task template to a Cycle, with a start and end scale,
 * text fields and a status. Each property setter calls SetDirty only when the assigned value
 * differs from the stored one. The Node overrides persist through the shared LINQ to SQL context
 * in Context.DbContext. OnAddNew inserts a row, OnModify updates it, OnRemove deletes it, and
 * OnCustomUpdate calls Update on each dispose member. The singleton CycleTaskFactory creates new
 * tasks flagged AddNew and registered in Items. It also rebuilds tasks from rows, resolving Cycle
 * and Task through their own factories by stored id strings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    /// <summary>
    /// 循环任务
    /// </summary>
    public partial class CycleTask : Node
    {
        /// <summary>
        /// 任务模板
        /// </summary>
        private Task _Task;
        /// <summary>
        /// Stored as cycle_id, the Cycle's Id converted to a string.
        /// </summary>
        private Cycle _Cycle;

        /// <summary>
        /// EndScale minus StartScale is the task quantity that CompleteScale distributes among
        /// dispose members.
        /// </summary>
        private double _StartScale;
        private double _EndScale;
        private string _Content;
        private string _Memo;
        private string _Auditing;
        private string _Examine;
        /// <summary>
        /// Both constructors start the task as Ready.
        /// </summary>
        private StatusType _Status;
        private string _Accessories;

        private NodeList<CycleTaskDisposeMember> _CycleTaskDisposeMembers;




        /// <summary>
        /// Gives the node a fresh Guid; LoadByEntity later overwrites it with the stored id.
        /// </summary>
        internal CycleTask()
            : base(Guid.NewGuid())
        {
            _Status = StatusType.Ready;
        }

        /// <summary>
        /// Lets derived types build a node around an existing Id.
        /// </summary>
        protected CycleTask(Guid Id)
            : base(Id)
        {
            _Status = StatusType.Ready;
        }

        /// <summary>
        /// 任务
        /// </summary>
        public Task Task
        {
            get { return _Task; }
            set
            {
                // Checking before assigning means reassigning the same value leaves the node's
                // dirty state untouched.
                if (_Task != value)
                {
                    this._Task = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务阶段
        /// </summary>
        public Cycle Cycle
        {
            get { return _Cycle; }
            set
            {
                if (_Cycle != value)
                {
                    this._Cycle = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务状态
        /// </summary>
        public StatusType Status
        {
            get { return _Status; }
            set
            {
                if (_Status != value)
                {
                    this._Status = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 开始度
        /// </summary>
        public double StartScale
        {
            get { return _StartScale; }
            set
            {
                if (_StartScale != value)
                {
                    this._StartScale = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 结束度
        /// </summary>
        public double EndScale
        {
            get { return _EndScale; }
            set
            {
                if (_EndScale != value)
                {
                    this._EndScale = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set
            {
                // For strings, != compares content, so setting equal text does not mark the node
                // dirty.
                if (_Content != value)
                {
                    this._Content = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务说明
        /// </summary>
        public string Memo
        {
            get { return _Memo; }
            set
            {
                if (_Memo != value)
                {
                    this._Memo = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 审计意见
        /// </summary>
        public string Auditing
        {
            get { return _Auditing; }
            set
            {
                if (_Auditing != value)
                {
                    this._Auditing = value;
                    base.SetDirty();
                }
            }
        }


        /// <summary>
        /// 审查意见
        /// </summary>
        public string Examine
        {
            get { return _Examine; }
            set
            {
                if (_Examine != value)
                {
                    this._Examine = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务附件
        /// </summary>
        public string Accessories
        {
            get { return _Accessories; }
            set
            {
                if (_Accessories != value)
                {
                    this._Accessories = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// 任务完成量
        /// </summary>
        public double CompleteScale
        {
            get
            {
                // Stays 0 unless Status is Completed, however much work the members report.
                double Result = 0;
                //============完成量计算==============
                if (this.Status == StatusType.Completed)//完成状态
                {
                    //任务量
                    double Scale = this._EndScale - this._StartScale;
                    foreach (CycleTaskDisposeMember m in this.CycleTaskDisposeMembers)
                    {
                        // Each member adds WorkScale% times CompleteScale% of the range, assuming
                        // double values. For example, start 10 and end 50 give Scale 40, and a
                        // member with WorkScale 50 and CompleteScale 80 adds 0.5 × 0.8 × 40 = 16.
                        Result += ((m.WorkScale / 100) * (m.CompleteScale / 100)) * Scale;
                    }
                }
                return Result;
            }
        }


        //==================以上为属性公开变量=================
        //==================以下为变量内部处理=================

        #region Node Override
        /// <summary>
        /// 新建
        /// </summary>
        protected override void OnAddNew()
        {
            // Every field is copied into a new row, with Cycle and Task ids stored as strings. A
            // null Cycle or Task throws NullReferenceException before anything is queued.
            App_PlanDataClassesDataContext db = Applications.Plan.Context.DbContext;

            Applications.Plan.App_Plan_Cycle_Task pj = new Applications.Plan.App_Plan_Cycle_Task();

            pj.accessories = this.Accessories;
            pj.auditing = this.Auditing;
            pj.content = this.Content;
            pj.cycle_id = this.Cycle.Id.ToString();
            pj.end_scale = this.EndScale;
            pj.examine = this.Examine;
            pj.id = this.Id;
            pj.memo = this.Memo;
            pj.name = base.Name;
            pj.start_scale = this.StartScale;
            pj.status = (int)this.Status;
            pj.task_id = this.Task.Id.ToString();

            // InsertOnSubmit only queues the row; the SubmitChanges call below writes it, along
            // with any other pending changes on the shared context.
            db.App_Plan_Cycle_Task.InsertOnSubmit(pj);

            db.SubmitChanges();

        }
        /// <summary>
        /// 修改
        /// </summary>
        protected override void OnModify()
        {
            App_PlanDataClassesDataContext db = Applications.Plan.Context.DbContext;

            // Looks the row up by id; if none exists, nothing is written and no error is raised.
            // The id itself is never reassigned here.
            Applications.Plan.App_Plan_Cycle_Task pj = db.App_Plan_Cycle_Task.Where(p => p.id == this.Id).FirstOrDefault();
            if (pj != null)
            {
                pj.accessories = this.Accessories;
                pj.auditing = this.Auditing;
                pj.content = this.Content;
                pj.cycle_id = this.Cycle.Id.ToString();
                pj.end_scale = this.EndScale;
                pj.examine = this.Examine;
                pj.memo = this.Memo;
                pj.name = base.Name;
                pj.start_scale = this.StartScale;
                pj.status = (int)this.Status;
                pj.task_id = this.Task.Id.ToString();

                db.SubmitChanges();

            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected override void OnRemove()
        {

            // The task leaves the factory's in-memory Items before the row is deleted, so it is
            // gone from Items even if the database call then throws.
            CycleTaskFactory.Instance().Items.Remove(this);
            App_PlanDataClassesDataContext db = Applications.Plan.Context.DbContext;

            // Queues every row matching this id; when no row matches, nothing is deleted.
            db.App_Plan_Cycle_Task.DeleteAllOnSubmit(
                db.App_Plan_Cycle_Task.Where(p => p.id == this.Id) as IEnumerable<Applications.Plan.App_Plan_Cycle_Task>);

            db.SubmitChanges();

        }

        /// <summary>
        /// 任务更新记录
        /// </summary>
        protected override void OnCustomUpdate()
        {
            //更新修改任务负责人记录
            for (int i = this.CycleTaskDisposeMembers.Count() - 1; i >= 0; i--)
            {
                // Indexes run from last to first. ElementAtOrDefault returns null past the end
                // instead of throwing, and the null check skips such slots.
                CycleTaskDisposeMember m = this.CycleTaskDisposeMembers.ElementAtOrDefault(i);
                if (m != null)
                {
                    m.Update();
                }
            }

        }
        #endregion

    }

    /// <summary>
    /// A single shared instance is reachable only through Instance(), because the constructor is
    /// private.
    /// </summary>
    public class CycleTaskFactory : NodeFactory<CycleTask>
    {
        private static readonly CycleTaskFactory _Factory = new CycleTaskFactory();
        private CycleTaskFactory() { }

        public static CycleTaskFactory Instance()
        {
            return _Factory;
        }

        /// <summary>
        /// String fields start empty rather than null and the status starts as Ready. Task and
        /// Cycle remain null, and OnAddNew needs both before it can save.
        /// </summary>
        public override CycleTask Create()
        {
            CycleTask item = new CycleTask();
            item.Accessories = string.Empty;
            item.Auditing = string.Empty;
            item.Content = string.Empty;
            item.Examine = string.Empty;
            item.Memo = string.Empty;
            item.Name = string.Empty;
            item.Status = StatusType.Ready;

            //状态为序列化
            item.SerializStatus = SerializStatusType.AddNew;
            //增加新节点
            base.Items.Add(item);
            // The item is already in Items with status AddNew when returned.
            return item;
        }

        /// <summary>
        /// Builds through Create() and then assigns the two links, each through its setter.
        /// </summary>
        public CycleTask Create(Task Task, Cycle Cycle)
        {
            CycleTask item = this.Create();
            item.Task = Task;
            item.Cycle = Cycle;

            return item;
        }


        /// <summary>
        /// Queries through a new data context rather than the shared Context.DbContext, and returns
        /// null when no row has this id.
        /// </summary>
        protected override object GetEntity(Guid Id)
        {
            Applications.Plan.App_PlanDataClassesDataContext db = new Applications.Plan.App_PlanDataClassesDataContext();
            var entity = db.App_Plan_Cycle_Task.Where(p => p.id == Id).FirstOrDefault();

            return entity;
        }

        /// <summary>
        /// Returns null for anything that is not an App_Plan_Cycle_Task row. Values are assigned
        /// through the property setters, so each changed value calls SetDirty.
        /// </summary>
        protected override CycleTask LoadByEntity(object Entity)
        {
            Applications.Plan.App_Plan_Cycle_Task entity = Entity as Applications.Plan.App_Plan_Cycle_Task;
            if (entity == null)
                return null;
            CycleTask Item = new CycleTask();
            {
                Item.Id = entity.id;
                Item.Name = entity.name;
                Item.Content = entity.content;
                Item.Memo = entity.memo;
                Item.EndScale = entity.end_scale;
                Item.StartScale = entity.start_scale;
                Item.Auditing = entity.auditing;
                Item.Examine = entity.examine;
                Item.Accessories = entity.accessories;
                // Reverses the (int)this.Status cast used when saving.
                Item.Status = (StatusType)entity.status;

                // The links are resolved by the id strings stored in cycle_id and task_id.
                Item.Cycle = CycleFactory.Instance().Load(entity.cycle_id);
                Item.Task = TaskFactory.Instance().Load(entity.task_id);

            };
            return Item;
        }
    }

}
