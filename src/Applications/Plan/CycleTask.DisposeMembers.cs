/*
 * Gathers a cycle task's dispose members in two steps. It first loads every stored member row of
 * this task into the shared factory cache. It then keeps every cached item whose CycleTask has
 * this task's Id, so members that the factory holds but that are not yet saved are included as
 * well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    /// <summary>
    /// 循环任务的另一半: 任务负责人
    /// </summary>
    public partial class CycleTask
    {
        /// <summary>
        /// 任务负责人: 库中已有的 (app_plan_cycle_dispose_member) 装入工厂缓存, 连同新建未保存的
        /// </summary>
        public IEnumerable<CycleTaskDisposeMember> CycleTaskDisposeMembers
        {
            get
            {
                // The member table keeps the task id as text, so the Guid is compared in its
                // string form.
                string id = this.Id.ToString();
                CycleTaskDisposeMemberFactory factory = CycleTaskDisposeMemberFactory.Instance();
                foreach (Guid memberId in new App_PlanDataClassesDataContext().App_Plan_Cycle_Dispose_Member.Where(p => p.cycle_task_id == id).Select(p => p.id).ToList())
                {
                    factory.Load(memberId);
                }
                // A new list is built on every read, and the field keeps only the result of the
                // latest read.
                _CycleTaskDisposeMembers = new NodeList<CycleTaskDisposeMember>();
                _CycleTaskDisposeMembers.AddRange(factory.Items.Where(p => p.CycleTask != null && p.CycleTask.Id == this.Id));
                return _CycleTaskDisposeMembers;
            }
        }
    }
}
