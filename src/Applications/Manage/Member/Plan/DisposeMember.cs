/*
 * Keeps one assignment of a member to a task, with its work scale, content and memo, in memory and
 * writes it to the App_Plan_Dispose_Member table through the LINQ to SQL context in
 * Context.DbContext. Property setters call SetDirty only when a value changes. The OnAddNew,
 * OnModify and OnRemove overrides insert, update or delete the row and submit at once.
 * DisposeMemberFactory is one shared instance: Create builds a blank object and adds it to Items,
 * while GetEntity and LoadByEntity read a row back and rebuild the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Common.HierarchyModel;
using System.Data.Linq;
using Comm;
using JALSALIA.Common;

namespace Applications.Plan
{ 
    /// <summary>
    /// 处置小组成员
    /// </summary>
    public class DisposeMember : Node
    {
        private Task _Task;
        private SimpleMemberInfo _Member;
        private double _WorkScale;
        private string _Content;
        private string _Memo;

        /// <summary>
        /// Used for brand-new objects; the fresh Guid becomes the Id that OnAddNew later writes as
        /// the row key.
        /// </summary>
        internal DisposeMember():base(Guid.NewGuid())
        { }

        internal DisposeMember(Guid Id):base(Id)
        {          }

        /// <summary>
        /// 任务
        /// </summary>
        public Task Task
        {
            get { return _Task; }
            set
            {
                if (_Task != value)
                {
                    _Task = value; 
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// 小组成员
        /// </summary>
        public SimpleMemberInfo Member
        {
            get { return _Member; }
            set
            {
                // Compares by Id, not by reference, so assigning another object with the same Id
                // keeps the old one and skips SetDirty; the first assignment always takes because
                // _Member starts null.
                if (_Member == null || _Member.Id != value.Id)
                {
                    _Member = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// 工作量
        /// </summary>
        public double WorkScale
        {
            get { return _WorkScale; }
            set
            {
                if (_WorkScale != value)
                {
                    _WorkScale = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// 工作内容
        /// </summary>
        public String Content
        {
            get { return _Content; }
            set
            {
                if (_Content != value)
                {
                    _Content = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// 工作描述
        /// </summary>
        public String Memo
        {
            get { return _Memo; }
            set
            {
                if (_Memo != value)
                {
                    _Memo = value;
                    SetDirty();
                }
            }
        }

        protected override void OnAddNew()
        {
            // Member and Task must both be non-null before this runs, since their Ids are read;
            // the member Id is stored in its string form.
            App_PlanDataClassesDataContext ctx = Context.DbContext;
            App_Plan_Dispose_Member entity = new App_Plan_Dispose_Member();
            entity.content = this.Content;
            entity.id = Id;
            entity.member = this.Member.Id.ToString();
            entity.memo = this.Memo;
            entity.task_id = this.Task.Id;
            entity.work_scale = this.WorkScale;

            ctx.App_Plan_Dispose_Member.InsertOnSubmit(entity);
            ctx.SubmitChanges();
        }

        protected override void OnModify()
        {
            App_PlanDataClassesDataContext ctx = Context.DbContext;
            var entity = ctx.App_Plan_Dispose_Member.Where(p => p.id == this.Id).FirstOrDefault();
            // When no row has this Id, nothing is written and nothing is reported.
            if (entity != null)
            {
                entity.content = this.Content;
                entity.member = this.Member.Id.ToString();
                entity.memo = this.Memo;
                entity.task_id = this.Task.Id;
                entity.work_scale = this.WorkScale;
                ctx.SubmitChanges();
            }
        }

        protected override void OnRemove()
        {
            // The object leaves the factory's Items before the delete runs, so it is gone from
            // memory even if SubmitChanges then throws; every row with this id is deleted, and
            // finding none is not an error.
            DisposeMemberFactory.Instance().Items.Remove(this);
            App_PlanDataClassesDataContext ctx = Context.DbContext;
            ctx.App_Plan_Dispose_Member.DeleteAllOnSubmit(ctx.App_Plan_Dispose_Member.Where(p => p.id == this.Id));
            ctx.SubmitChanges();
        }
    }

    /// <summary>
    /// 处置小组工厂类
    /// </summary>
    public class DisposeMemberFactory : NodeFactory<DisposeMember>
    {
        /// <summary>
        /// Single shared factory; the private constructor leaves Instance() as the only way to
        /// reach it.
        /// </summary>
        private static readonly DisposeMemberFactory _Factory = new DisposeMemberFactory();

        private DisposeMemberFactory() { }

        /// <summary>
        /// 获取工厂类实例
        /// </summary>
        public static DisposeMemberFactory Instance()
        {
            return _Factory;
        }

        /// <summary>
        /// 创建一个新对象
        /// </summary>
        /// <returns>处置小组对象</returns>
        public override DisposeMember Create()
        {
            // Content and Memo go from null to empty here, which counts as a change, so SetDirty
            // runs for both before the New status is set.
            DisposeMember obj = new DisposeMember();
            obj.Content = string.Empty;
            obj.Memo = string.Empty;
            obj.Name = string.Empty;
            obj.SerializStatus = SerializStatusType.New;
            this.Items.Add(obj);

            return obj;
        }

        /// <summary>
        /// 根据指定的任务创建一个新的处置小组
        /// </summary>
        /// <param name="Task">任务对象</param>
        /// <returns>处置小组对象</returns>
        public DisposeMember Create(Task Task)
        {
            // Goes through Create(), so the object is already in Items before its Task is
            // assigned.
            DisposeMember obj = Create();
            obj.Task = Task;
            return obj;
        }

        protected override object GetEntity(Guid Id)
        {
            // Returns the first row with this id, or null when there is none.
            return Context.DbContext.App_Plan_Dispose_Member.Where(p => p.id == Id).FirstOrDefault();
        }

        protected override DisposeMember LoadByEntity(object Entity)
        {
            // A null argument or one of another type yields null rather than an exception.
            App_Plan_Dispose_Member entity = Entity as App_Plan_Dispose_Member;
            if (entity == null)
                return null;
            // The object initializer runs the setters, so every value that differs from the
            // default also calls SetDirty; the Guid from the parameterless constructor is replaced
            // by the row's id, and the Task is loaded through TaskFactory.
            return new DisposeMember() 
            { 
                Id = entity.id ,
                Content = entity.content,
                Member = new SimpleMemberInfo(entity.member),
                Memo = entity.memo,
                WorkScale = entity.work_scale,
                Task = TaskFactory.Instance().Load(entity.task_id)
            };
        }
    }
}
