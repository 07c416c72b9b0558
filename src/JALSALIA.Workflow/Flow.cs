/*
 * A Flow is a persisted workflow definition. Its simple properties, first step, managers and
 * owners go into the Settings XML of a Basic_WfFlow row, and its steps are rows in Basic_WfStep.
 * Loading has to follow an order because steps refer to each other by id: all step rows are read
 * first, then each step links its Nexts and Backer, and only then is FirstStep resolved.
 * FlowFactory is a singleton cache that creates new flows or loads them by id through GetEntity
 * and LoadByEntity. CreateInstance spends one allowed instance and registers and saves the new
 * FlowInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Common;
using JALSALIA.Common.HierarchyModel;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 流程: 由步骤组成, 从第一步开始, 按各步的后续步骤流转; 可创建 CanInstanceCount 个实例 (负数不限)
    /// </summary>
    public class Flow : Node
    {
        /// <summary>
        /// Steps enter this list only through CreateStep or Load, and OnCustomUpdate saves each of
        /// them along with the flow.
        /// </summary>
        private readonly List<Step> _Steps = new List<Step>();
        /// <summary>
        /// Set by OnRemove so that a later Update writes nothing. Store.Save inserts a row when its
        /// update touches none, so without this flag the deleted row would come back.
        /// </summary>
        private bool _Removed;

        internal Flow(Guid Id)
            : base(Id)
        {
            Managers = new List<SimpleMemberInfo>();
            Owners = new List<SimpleMemberInfo>();
        }

        public string Comment { get; set; }
        public FlowStatusType Status { get; set; }
        public CompleteDeletedType CompleteDeleted { get; set; }
        public int CanInstanceCount { get; set; }
        public List<SimpleMemberInfo> Managers { get; private set; }
        public List<SimpleMemberInfo> Owners { get; private set; }
        public Step FirstStep { get; set; }

        public IEnumerable<Step> Steps
        {
            get { return _Steps; }
        }

        public List<FlowInstance> Instances
        {
            // Every access queries the database and builds a new list. Instances already in the
            // factory cache are returned as those same objects.
            get { return FlowInstanceFactory.Instance().GetInstances(this).ToList(); }
        }

        public Step CreateStep(HandcraftStepFactory factory)
        {
            // The factory's Create already adds the step to its own cache. Here it is bound to
            // this flow, and it is saved only when the flow is next updated.
            HandcraftStep step = factory.Create();
            step.Flow = this;
            _Steps.Add(step);
            return step;
        }

        /// <summary>
        /// 新建实例 (以标识对应主数据集的记录), 用去一次可实例化次数
        /// </summary>
        public FlowInstance CreateInstance(Guid Id)
        {
            // CanInstanceCount acts as a counter. For example, 2 becomes 1 after this call, 0
            // throws, and -1 (or any negative value) is never decremented and so allows unlimited
            // instances.
            if (CanInstanceCount == 0)
                throw new InvalidOperationException("流程[" + Name + "]不能再创建实例");
            if (CanInstanceCount > 0)
                CanInstanceCount--;
            // The flow is updated with the changed count before the instance is built.
            Update();
            FlowInstance instance = new FlowInstance(Id) { Flow = this };
            FlowInstanceFactory.Instance().Items.Add(instance);
            instance.Update();
            return instance;
        }

        protected override void OnCustomUpdate()
        {
            if (_Removed) return;
            // FirstStep is written as its Guid string, or as an empty string when unset. Managers
            // and Owners are written as semicolon-joined ids, and each step writes its own
            // settings row afterwards.
            Store.Save("Basic_WfFlow", Id, "Settings", Store.ToXml(this,
                new XAttribute("FirstStep", FirstStep == null ? "" : FirstStep.Id.ToString()),
                new XAttribute("Managers", Store.Ids(Managers.Select(m => m.Id))),
                new XAttribute("Owners", Store.Ids(Owners.Select(m => m.Id)))).ToString());
            foreach (Step step in _Steps)
                step.Update();
        }

        /// <summary>
        /// 删除流程和它的步骤, 实例, 任务
        /// </summary>
        protected override void OnRemove()
        {
            // Instances are removed first, each deleting its own tasks, then the steps, then the
            // flow row. Finally the flow leaves the factory cache.
            foreach (FlowInstance instance in Instances)
                instance.Remove();
            foreach (Step step in _Steps)
                step.Remove();
            Store.Execute("delete from Basic_WfFlow where Id=@p0", Id);
            FlowFactory.Instance().Items.Remove(this);
            _Removed = true;
        }

        internal void Load(DataRow row)
        {
            XElement settings = Store.FromXml(this, (string)row["Settings"]);
            Managers.AddRange(Store.Ids(settings.Attribute("Managers")).Select(id => new SimpleMemberInfo(id)));
            Owners.AddRange(Store.Ids(settings.Attribute("Owners")).Select(id => new SimpleMemberInfo(id)));
            // Step rows go through HandcraftStepFactory.Load, which also caches each step. ToList
            // ensures every step exists before any Link runs.
            _Steps.AddRange(Store.Query("select * from Basic_WfStep where FlowId=@p0", Id).Select(r => HandcraftStepFactory.Instance().Load(r, this)).ToList());
            foreach (Step step in _Steps)
                step.Link(_Steps);
            // Ids are compared as strings. An empty FirstStep attribute matches no step and leaves
            // FirstStep null. The attribute must be present, and OnCustomUpdate always writes it.
            FirstStep = _Steps.FirstOrDefault(s => s.Id.ToString() == settings.Attribute("FirstStep").Value);
        }
    }

    public class FlowFactory : NodeFactory<Flow>
    {
        private static readonly FlowFactory _Factory = new FlowFactory();

        private FlowFactory()
        {
        }

        public static FlowFactory Instance()
        {
            return _Factory;
        }

        public override Flow Create()
        {
            // A new flow has an empty name and comment and CanInstanceCount -1, meaning unlimited.
            // It is cached here but not saved until it is updated.
            Flow flow = new Flow(Guid.NewGuid()) { Name = string.Empty, Comment = string.Empty, CanInstanceCount = -1 };
            Items.Add(flow);
            return flow;
        }

        protected override object GetEntity(Guid Id)
        {
            // Returns null when no row has this id, and LoadByEntity then returns null too.
            return Store.Query("select * from Basic_WfFlow where Id=@p0", Id).FirstOrDefault();
        }

        protected override Flow LoadByEntity(object Entity)
        {
            DataRow row = Entity as DataRow;
            // Any entity that is not a DataRow, including null, yields no flow.
            if (row == null) return null;
            Flow flow = new Flow((Guid)row["Id"]);
            flow.Load(row);
            return flow;
        }
    }
}
