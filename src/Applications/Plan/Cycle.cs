/*
 * Represents a task cycle as a hierarchy node, with a singleton factory that creates new cycles or
 * loads existing ones from app_plan_cycle by id.
 */
using System;
using System.Linq;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    /// <summary>
    /// 任务阶段 (表 app_plan_cycle)
    /// </summary>
    public class Cycle : Node
    {
        internal Cycle(Guid Id)
            : base(Id)
        {
        }
    }

    /// <summary>
    /// 任务阶段工厂类
    /// </summary>
    public class CycleFactory : NodeFactory<Cycle>
    {
        private static readonly CycleFactory _Factory = new CycleFactory();

        private CycleFactory() { }

        public static CycleFactory Instance()
        {
            return _Factory;
        }

        public override Cycle Create()
        {
            // A new cycle gets a fresh Guid and the New status, and is added to the factory's
            // Items.
            Cycle item = new Cycle(Guid.NewGuid());
            item.SerializStatus = SerializStatusType.New;
            Items.Add(item);
            return item;
        }

        protected override object GetEntity(Guid Id)
        {
            // Returns the row with that id, or null when there is none.
            return new App_PlanDataClassesDataContext().App_Plan_Cycle.Where(p => p.id == Id).FirstOrDefault();
        }

        protected override Cycle LoadByEntity(object Entity)
        {
            App_Plan_Cycle entity = Entity as App_Plan_Cycle;
            // Null, or any object that is not an App_Plan_Cycle, gives null.
            if (entity == null)
                return null;
            return new Cycle(entity.id);
        }
    }
}
