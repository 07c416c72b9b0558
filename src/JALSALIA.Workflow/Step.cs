/*
 * A Step is a persisted node of a flow. Its Settings XML in Basic_WfStep holds the simple
 * properties, the Nexts and Backer ids, and, for HandcraftStep, the Handlers ids. Loading takes
 * two phases: Load parses the XML and keeps it in _Settings, then Link, once all of the flow's
 * steps exist, turns the ids into step objects. HandcraftStep.GetDisposeUsers decides who must
 * handle the step, returning either the fixed Handlers or members derived from the organization
 * around the submitter. HandcraftStepFactory caches steps, and loading one by id loads its whole
 * flow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Common;
using JALSALIA.Common.HierarchyModel;
using JALSALIA.Members;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 流程的步骤: 提交后流向后续步骤 (Nexts), 没有后续步骤的是最后一步
    /// </summary>
    public abstract class Step : Node
    {
        /// <summary>
        /// Holds the parsed settings from Load until Link reads the Nexts and Backer ids from them.
        /// </summary>
        internal XElement _Settings;
        private bool _Removed;

        internal Step(Guid Id)
            : base(Id)
        {
            // Nexts starts empty and is filled by Link or by callers. An empty Nexts marks the
            // last step.
            Nexts = new List<Step>();
        }

        internal Flow Flow { get; set; }
        public string OnSubmitBeforeEvent { get; set; }
        public string OnSubmitAfterEvent { get; set; }
        public List<Step> Nexts { get; private set; }
        public Step Backer { get; set; }

        internal virtual XElement ToXml()
        {
            return Store.ToXml(this, new XAttribute("Nexts", Store.Ids(Nexts.Select(s => s.Id))),
                new XAttribute("Backer", Backer == null ? "" : Backer.Id.ToString()));
        }

        internal virtual void Load(DataRow row)
        {
            _Settings = Store.FromXml(this, (string)row["Settings"]);
        }

        // 装载流程的全部步骤后, 接上后续步骤和退回步骤
        internal void Link(List<Step> steps)
        {
            // First throws if a stored next id does not match any step of the flow.
            Nexts.AddRange(Store.Ids(_Settings.Attribute("Nexts")).Select(id => steps.First(s => s.Id == id)));
            // An empty Backer attribute matches no step and leaves Backer null.
            Backer = steps.FirstOrDefault(s => s.Id.ToString() == _Settings.Attribute("Backer").Value);
        }

        protected override void OnCustomUpdate()
        {
            // Flow must be set, because its Id is stored in the row.
            if (!_Removed)
                Store.Save("Basic_WfStep", Id, "FlowId", Flow.Id, "Settings", ToXml().ToString());
        }

        protected override void OnRemove()
        {
            Store.Execute("delete from Basic_WfStep where Id=@p0", Id);
            // For a step that is not a HandcraftStep the cast gives null, and removing it from the
            // cache does nothing.
            HandcraftStepFactory.Instance().Items.Remove(this as HandcraftStep);
            _Removed = true;
        }
    }

    /// <summary>
    /// 人工步骤: 由承办人办理. 承办人为指定的 Handlers, 或按办理人规则 (Transactor) 相对提交人得出
    /// </summary>
    public class HandcraftStep : Step
    {
        internal HandcraftStep(Guid Id)
            : base(Id)
        {
            Handlers = new List<SimpleMemberInfo>();
        }

        public string App { get; set; }
        public string AppParameters { get; set; }
        public string ArchiveParameters { get; set; }
        public string Comment { get; set; }
        public string SelectionParameters { get; set; }
        public ArchiveType Archive { get; set; }
        public AwayType Away { get; set; }
        public BackDisposeType BackDispose { get; set; }
        public BackPolicyType BackPolicy { get; set; }
        public DisposePolicyType DisposePolicy { get; set; }
        public HistoryType History { get; set; }
        public OvertimeWarningType OvertimeWarning { get; set; }
        public RuntimeSelectionType RuntimeSelectionType { get; set; }
        public SignType Sign { get; set; }
        public TransactorType Transactor { get; set; }
        public int DisposeScale { get; set; }
        /// <summary>办理期限 (工作日)</summary>
        public int DisposeTimeSpan { get; set; }
        public int ExpandDisposeTimeSpan { get; set; }
        public int Worktime { get; set; }
        public List<SimpleMemberInfo> Handlers { get; private set; }

        // 全体承办人都办理后才流转, 否则一人办理即可
        internal bool AllMustHandle
        {
            // Execute uses this to decide whether the step moves on after one group member submits
            // or only after every member of the group has submitted.
            get { return Transactor == TransactorType.MustHandle || Transactor == TransactorType.StationWideAll; }
        }

        /// <summary>
        /// 步骤的承办人: 相对规则由组织机构按提交人 (thisUser) 得出, 其余为指定的承办人
        /// </summary>
        public IEnumerable<SimpleMemberInfo> GetDisposeUsers(Task thisTask, SimpleMemberInfo thisUser, object filter)
        {
            // When the submitter is not found as a member, depts is empty. Then only Reporter,
            // ApplyForUser and the Handlers fallback can return anyone.
            MemberCommon user = JALSALIA.Members.Instance.GetMember(thisUser.Id);
            Dept[] depts = user == null ? new Dept[0] : user.GetParentDepts();
            IEnumerable<MemberCommon> users;
            switch (Transactor)
            {
                case TransactorType.Reporter:
                    // The submitter handles the step.
                    return new[] { thisUser };
                case TransactorType.ApplyForUser:
                    // The receiver of the instance's first task handles the step, falling back to
                    // the submitter when there is none. This rule needs a non-null thisTask.
                    HandcraftTask first = thisTask.FlowInstance.FirstTask as HandcraftTask;
                    return new[] { first != null && first.ReceiveUser != null ? first.ReceiveUser : thisUser };
                case TransactorType.DepartmentManager:
                case TransactorType.DirectManager:
                case TransactorType.PositionManager:
                    // In every parent department of the submitter, PositionManager takes stations
                    // of order Second, while DepartmentManager and DirectManager take order First.
                    // The rule then returns all personnel of those stations.
                    StationOrder order = Transactor == TransactorType.PositionManager ? StationOrder.Second : StationOrder.First;
                    users = depts.SelectMany(d => d.GetStations().Where(s => s.GetOrder() == order)).SelectMany(s => s.GetPersonnels());
                    break;
                case TransactorType.StationManager:
                    // Takes the first person of each of the submitter's own stations and skips
                    // stations that have nobody.
                    users = user == null ? new Personnel[0] : user.GetStations().Select(s => s.GetPersonnels().FirstOrDefault()).Where(p => p != null);
                    break;
                case TransactorType.Subordinate:
                case TransactorType.SubordinateExceptSelf:
                    // Takes all personnel below the submitter's parent departments.
                    // SubordinateExceptSelf also drops the submitter by id.
                    users = depts.SelectMany(d => d.GetAllChildPersonnels())
                        .Where(p => Transactor == TransactorType.Subordinate || p.ID != thisUser.Id);
                    break;
                default:
                    // Returns the Handlers list object itself, not a copy.
                    return Handlers;
            }
            // Duplicates are removed by ID. For example, a person who sits in two matching
            // stations appears once. ToList runs the organization queries only once.
            return users.Select(m => m.ID).Distinct().Select(id => new SimpleMemberInfo(id)).ToList();
        }

        internal override XElement ToXml()
        {
            XElement settings = base.ToXml();
            // Handlers are added after the base attributes as a semicolon-joined id list.
            settings.Add(new XAttribute("Handlers", Store.Ids(Handlers.Select(h => h.Id))));
            return settings;
        }

        internal override void Load(DataRow row)
        {
            base.Load(row);
            // base.Load must run first, because it sets _Settings from the row.
            Handlers.AddRange(Store.Ids(_Settings.Attribute("Handlers")).Select(id => new SimpleMemberInfo(id)));
        }
    }

    public class HandcraftStepFactory : NodeFactory<HandcraftStep>
    {
        private static readonly HandcraftStepFactory _Factory = new HandcraftStepFactory();

        private HandcraftStepFactory()
        {
        }

        public static HandcraftStepFactory Instance()
        {
            return _Factory;
        }

        public override HandcraftStep Create()
        {
            // A new step defaults to SpecificUser, so until Transactor changes, GetDisposeUsers
            // returns Handlers.
            HandcraftStep step = new HandcraftStep(Guid.NewGuid()) { Name = string.Empty, Transactor = TransactorType.SpecificUser };
            Items.Add(step);
            return step;
        }

        protected override object GetEntity(Guid Id)
        {
            return Store.Query("select * from Basic_WfStep where Id=@p0", Id).FirstOrDefault();
        }

        // 步骤随它的流程装载
        protected override HandcraftStep LoadByEntity(object Entity)
        {
            DataRow row = Entity as DataRow;
            if (row == null) return null;
            // The step is taken from its loaded flow so that its Nexts and Backer are linked.
            // Loading the flow also puts its steps into this factory's Items.
            Flow flow = FlowFactory.Instance().Load((Guid)row["FlowId"]);
            HandcraftStep step = flow.Steps.OfType<HandcraftStep>().First(s => s.Id == (Guid)row["Id"]);
            // The found step is taken out of Items before it is returned.
            Items.Remove(step);
            return step;
        }

        internal HandcraftStep Load(DataRow row, Flow flow)
        {
            HandcraftStep step = new HandcraftStep((Guid)row["Id"]) { Flow = flow };
            step.Load(row);
            step.SerializStatus = SerializStatusType.Original;
            // Any earlier object with the same id is dropped, so reloading a flow leaves one
            // cached step per id.
            Items.RemoveAll(s => s.Id == step.Id);
            Items.Add(step);
            return step;
        }
    }
}
