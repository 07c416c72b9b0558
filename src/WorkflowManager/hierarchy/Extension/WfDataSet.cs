/*
 * Creates, loads and caches workflow dataset nodes through one shared factory instance. Create
 * builds a blank node marked INSERT, and LoadByEntity maps a database row onto a node.
 * GetWfDataSets queries the rows for a flow, loads any not already in the inherited Items cache,
 * marks them SYNCHED and adds them. It then returns the cached nodes whose Flow Id matches.
 * GetEntity fetches one row by Id for the base class.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using JALSALIA.Common.HierarchyModel;
using JALSALIA.Workflow;

namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 工作流数据集管理类。
    /// 功能：创建、装载工作流数据集实例、获取工作流数据集列表。
    /// 说明：本类只能被工作流数据集工厂类[WfDataSetFactory]创建。
    /// </summary>
    public class WfDataSetFactory : NodeFactory<WfDataSet>
    {
        /// <summary>
        /// Shared instance, created on the first call to Instance and reused afterwards.
        /// </summary>
        private static WfDataSetFactory _Factory = null;

        // Singleton
        private WfDataSetFactory() { }
        public static WfDataSetFactory Instance()
        {
            if (_Factory == null)
            {
                _Factory = new WfDataSetFactory();
            }
            return _Factory;
        }

        // 获取实体对象
        protected override object GetEntity(Guid Id)
        {
            Basic_WokflowDataClassesDataContext dataFramworkDB = new Basic_WokflowDataClassesDataContext();
            // FirstOrDefault yields null when no row has this Id.
            return dataFramworkDB.Basic_WfDataSet.FirstOrDefault(p => p.Id == Id);
        }

        // 创建节点对象
        public override WfDataSet Create()
        {
            WfDataSet wfDataSet = new WfDataSet();

            wfDataSet.Connection = string.Empty;
            wfDataSet.DataSet = string.Empty;
            wfDataSet.Flow = null;
            wfDataSet.ForeignKey = string.Empty;
            wfDataSet.IsMaster = false;
            wfDataSet.PrimaryKey = string.Empty;

            // INSERT marks the node as new and not yet stored; adding it to Items keeps it in the
            // cache with loaded nodes.
            wfDataSet.SerializStatus = SerializStatusType.INSERT;
            base.Items.Add(wfDataSet);
            return wfDataSet;
        }

        // 从实体对象装载节点
        protected override WfDataSet LoadByEntity(object Entity)
        {
            Basic_WfDataSet entity = Entity as Basic_WfDataSet;

            // A null input, or one of another type, gives null.
            if (entity == null) return null;

            return new WfDataSet(entity.Id)
            {
                Connection = entity.Connection,
                DataSet = entity.DataSet,
                Flow = FlowFactory.Instance().Load(entity.FlowId),
                ForeignKey = entity.ForeignKey,
                IsMaster = entity.IsMaster,
                PrimaryKey = entity.PrimaryKey
            };
        }

        // 获取工作流数据集列表
        public IEnumerable<WfDataSet> GetWfDataSets(Flow thisFlow)
        {
            // 获取数据集的实体对象列表
            Basic_WokflowDataClassesDataContext dataFramworkDB = new Basic_WokflowDataClassesDataContext();
            Basic_WfDataSet[] entityArray = dataFramworkDB.Basic_WfDataSet.Where(p => p.FlowId == thisFlow.Id).ToArray();

            // 更新临时集合
            foreach (Basic_WfDataSet entity in entityArray)
            {
                // A node already in the cache is kept as it is, so edits held in memory are not
                // overwritten by the stored row.
                WfDataSet wfDataSet = base.FindByCache(entity.Id);
                if (wfDataSet == null)
                {
                    wfDataSet = LoadByEntity(entity);
                    wfDataSet.SerializStatus = SerializStatusType.SYNCHED;
                    base.Items.Add(wfDataSet);
                }
            }
            // Filters the whole cache, not just the rows queried here, and runs lazily when the
            // result is enumerated.
            return base.Items.Where(p => (p.Flow).Id == thisFlow.Id);
        }
    }
}
