/*
 * Singleton factory that creates, fetches and builds dispose-member nodes. Create makes a node
 * with empty strings, marks it New and adds it to Items; the CycleTask overload then attaches the
 * task. GetEntity reads a row by Guid, and LoadByEntity turns that row into a node, loading the
 * referenced cycle task through CycleTaskFactory.
 */
using System;
using System.Linq;
using JALSALIA.Common;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    public class CycleTaskDisposeMemberFactory : NodeFactory<CycleTaskDisposeMember>
    {
        private CycleTaskDisposeMemberFactory()
        {
        }
        /// <summary>
        /// Created once along with the type; the private constructor leaves Instance() as the only
        /// way to reach it.
        /// </summary>
        private static readonly CycleTaskDisposeMemberFactory _Factory = new CycleTaskDisposeMemberFactory();
        public static CycleTaskDisposeMemberFactory Instance()
        {
            return _Factory;
        }

        public override CycleTaskDisposeMember Create()
        {
            var node = new CycleTaskDisposeMember();
            // Strings start empty rather than null, so an insert writes empty text; both numeric
            // scales stay at 0.
            node.Accessories = string.Empty;
            node.Auditing = string.Empty;
            node.Content = string.Empty;
            node.Examine = string.Empty;
            node.Memo = string.Empty;
            node.Name = string.Empty;
            node.SerializStatus = SerializStatusType.New;

            Items.Add(node);
            return node;
        }

        public CycleTaskDisposeMember Create(CycleTask CycleTask)
        {
            var node = Create();
            node.CycleTask = CycleTask;
            return node;
        }

        protected override object GetEntity(Guid Id)
        {
            // Uses a new data context for each read rather than Context.DbContext, and returns
            // null when no row has this Id.
            App_PlanDataClassesDataContext dbContext = new App_PlanDataClassesDataContext();
            return dbContext.App_Plan_Cycle_Dispose_Member.Where(p => p.id == Id).FirstOrDefault();
        }

        protected override CycleTaskDisposeMember LoadByEntity(object Entity)
        {
            App_Plan_Cycle_Dispose_Member item = Entity as App_Plan_Cycle_Dispose_Member;
            // A null entity, or one of any other type, yields null.
            if (item == null) return null;

            // The Guid from the parameterless constructor is replaced by the stored id, and
            // cycle_task_id, saved as a string, is passed unchanged to CycleTaskFactory.Load.
            return new CycleTaskDisposeMember()
            {
                Id = item.id,
                Content = item.content,
                Member = new SimpleMemberInfo(item.member),
                Memo = item.memo,
                WorkScale = item.work_scale,
                Auditing = item.auditing,
                CompleteScale = item.complete_scale,
                Examine = item.examine,
                Accessories = item.accessories,
                CycleTask = CycleTaskFactory.Instance().Load(item.cycle_task_id),
            };
        }
    }
}
