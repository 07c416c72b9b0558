/*
 * Represents a plan task as a hierarchy node that carries its creation time, with a singleton
 * factory that creates tasks or loads them from app_plan_task by id.
 */
using System;
using System.Linq;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    /// <summary>
    /// 计划任务 (表 app_plan_task)
    /// </summary>
    public class Task : Node
    {
        /// <summary>
        /// Internal, so code outside this assembly gets tasks through TaskFactory.
        /// </summary>
        internal Task(Guid Id)
            : base(Id)
        {
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDatetime { get; set; }
    }

    /// <summary>
    /// 计划任务工厂类
    /// </summary>
    public class TaskFactory : NodeFactory<Task>
    {
        private static readonly TaskFactory _Factory = new TaskFactory();

        private TaskFactory() { }

        public static TaskFactory Instance()
        {
            return _Factory;
        }

        public override Task Create()
        {
            Task item = new Task(Guid.NewGuid());
            // A new task takes the current local time as its creation time.
            item.CreateDatetime = DateTime.Now;
            item.SerializStatus = SerializStatusType.New;
            Items.Add(item);
            return item;
        }

        protected override object GetEntity(Guid Id)
        {
            return new App_PlanDataClassesDataContext().App_Plan_Task.Where(p => p.id == Id).FirstOrDefault();
        }

        protected override Task LoadByEntity(object Entity)
        {
            App_Plan_Task entity = Entity as App_Plan_Task;
            if (entity == null)
                return null;
            // Only the id and create_datetime are copied from the row, so the other columns do not
            // reach the Task.
            return new Task(entity.id) { CreateDatetime = entity.create_datetime };
        }
    }
}
