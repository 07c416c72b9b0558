/*
 * Maps the per-step form field settings of a workflow (dataset name, field name, field status,
 * validation status, display sequence) to rows of the Basic_WfDataFieldConfig table and keeps
 * loaded objects in a shared factory cache. WfDataFieldConfig calls SetDirty only when a property
 * value actually changes, and its OnAddNew, OnModify and OnRemove overrides insert, update or
 * delete the matching row, each through a fresh data context. WfDataFieldConfigFactory is one
 * lazily created instance that creates new configs, turns table rows into objects, and merges a
 * step's rows with cached objects when that step's fields are requested.
 */
namespace JALSALIA.Extensions.Workflow
{
    using JALSALIA.Workflow;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// 工作流动态表单数据字段配置：业务流程图上的活动步骤有唯一相关的动态表单，表单内含项目。
    /// </summary>
    public class WfDataFieldConfig : JALSALIA.Common.HierarchyModel.Node
    {
        /// <summary>
        /// _Step starts null; OnAddNew and OnModify read Step.Id, so a Step must be assigned before
        /// either runs.
        /// </summary>
        private JALSALIA.Workflow.HandcraftStep _Step = null;
        private string _DataSet;
        private string _Field;
        private FieldStatusType _FieldStatus;
        private FieldValidateStatusType _FieldValidateStatus;
        private int _Sequence;
        /// <summary>
        /// 构造函数
        /// </summary>
        public WfDataFieldConfig()
            : base(Guid.NewGuid())
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Id">对象的ID</param>
        public WfDataFieldConfig(Guid Id)
            : base(Id)
        {
        }

        #region Public Properties
        public JALSALIA.Workflow.HandcraftStep Step
        {
            get
            {
                return this._Step;
            }
            set
            {
                // Comparing as object checks reference identity, so assigning a different
                // HandcraftStep instance with the same Id still marks the object dirty.
                if ((object)this._Step != (object)value)
                {
                    this._Step = value;
                    this.SetDirty();
                }
            }
        }
        public String DataSet
        {
            get
            {
                return this._DataSet;
            }
            set
            {
                // String comparison is by value, so assigning an equal string does not mark the
                // object dirty; the remaining setters follow the same rule for their types.
                if (this._DataSet != value)
                {
                    this._DataSet = value;
                    this.SetDirty();
                }
            }
        }
        public String Field
        {
            get
            {
                return this._Field;
            }
            set
            {
                if (this._Field != value)
                {
                    this._Field = value;
                    this.SetDirty();
                }
            }
        }
        public FieldStatusType FieldStatus
        {
            get
            {
                return this._FieldStatus;
            }
            set
            {
                if (this._FieldStatus != value)
                {
                    this._FieldStatus = value;
                    this.SetDirty();
                }
            }
        }
        public FieldValidateStatusType FieldValidateStatus
        {
            get
            {
                return this._FieldValidateStatus;
            }
            set
            {
                if (this._FieldValidateStatus != value)
                {
                    this._FieldValidateStatus = value;
                    this.SetDirty();
                }
            }
        }
        public int Sequence
        {
            get
            {
                return this._Sequence;
            }
            set
            {
                if (this._Sequence != value)
                {
                    this._Sequence = value;
                    this.SetDirty();
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 将新的WfDataFieldConfig对象保存到数据库
        /// </summary>
        protected override void OnAddNew()
        {
            // Each call opens its own data context and submits once, so the insert is sent on its
            // own rather than together with other objects' changes.
            Basic_WokflowDataClassesDataContext dataconnect = new Basic_WokflowDataClassesDataContext();

            Basic_WfDataFieldConfig original = new Basic_WfDataFieldConfig();
            original.Id = this.Id;
            original.DataSet = this.DataSet;
            original.Field = this.Field;
            // Enums are stored as their int values and cast back in LoadByEntity.
            original.FieldStatus = (int)this.FieldStatus;
            original.FieldValidateStatus = (int)this.FieldValidateStatus;
            original.Sequence = this.Sequence;
            original.StepId = this.Step.Id;

            dataconnect.Basic_WfDataFieldConfig.InsertOnSubmit(original);
            dataconnect.SubmitChanges();
        }
        /// <summary>
        /// 将修改了的WfDataFieldConfig对象保存到数据库
        /// </summary>
        protected override void OnModify()
        {
            Basic_WokflowDataClassesDataContext dataconnect = new Basic_WokflowDataClassesDataContext();

            // When no row has this Id, nothing is written and no error is raised.
            Basic_WfDataFieldConfig original = dataconnect.Basic_WfDataFieldConfig.FirstOrDefault(p => p.Id == this.Id);
            if (null != original)
            {
                original.DataSet = this.DataSet;
                original.Field = this.Field;
                original.FieldStatus = (int)this.FieldStatus;
                original.FieldValidateStatus = (int)this.FieldValidateStatus;
                original.Sequence = this.Sequence;
                original.StepId = this.Step.Id;

                dataconnect.SubmitChanges();
            }
        }
        /// <summary>
        /// 删除WfDataFieldConfig对象
        /// </summary>
        protected override void OnRemove()
        {
            // The object leaves the factory cache before the row is deleted, so it no longer
            // appears in results that GetWfDataFieldConfigs builds from the cache.
            WfDataFieldConfigFactory.Instance().Items.Remove(this);
            Basic_WokflowDataClassesDataContext dataconnect = new Basic_WokflowDataClassesDataContext();
            // Deletes every row matching the Id; when none match, SubmitChanges has nothing to
            // delete.
            dataconnect.Basic_WfDataFieldConfig.DeleteAllOnSubmit<Basic_WfDataFieldConfig>(dataconnect.Basic_WfDataFieldConfig.Where(t => t.Id == this.Id));
            dataconnect.SubmitChanges();
        }
        #endregion
    }

    public class WfDataFieldConfigFactory : JALSALIA.Common.HierarchyModel.NodeFactory<WfDataFieldConfig>
    {
        static WfDataFieldConfigFactory _Factory = null;
        private WfDataFieldConfigFactory()
        {
        }
        /// <summary>
        /// 接口转接方法
        /// </summary>
        /// <returns>工厂实例</returns>
        public static WfDataFieldConfigFactory Instance()
        {
            // The instance is created on first use and reused afterwards, so every caller shares
            // one Items cache.
            if (null == _Factory)
            {
                _Factory = new WfDataFieldConfigFactory();
            }
            return _Factory;
        }
        /// <summary>
        /// 创建一个新的WfDataFieldConfigFactory对象
        /// </summary>
        /// <returns>新创建的WfDataFieldConfigFactory对象</returns>
        public override WfDataFieldConfig Create()
        {
            // Builds a config with a fresh Guid and default values, marks it New and adds it to
            // the cache at once; Step is left null, so the caller must set it before the object is
            // saved or listed by GetWfDataFieldConfigs.
            WfDataFieldConfig p = new WfDataFieldConfig();
            p.DataSet = String.Empty;
            p.Field = String.Empty;
            p.FieldStatus = FieldStatusType.Write;
            p.FieldValidateStatus = FieldValidateStatusType.NotValidate;
            p.Sequence = 0;
            p.Step = null;
            p.SerializStatus = JALSALIA.Common.HierarchyModel.SerializStatusType.New;

            this.Items.Add(p);

            return p;
        }
        /// <summary>
        /// 根据ID查找数据
        /// </summary>
        /// <param name="Id">WfDataFieldConfig对象ID</param>
        /// <returns>Linq数据对象</returns>
        protected override object GetEntity(Guid Id)
        {
            Basic_WokflowDataClassesDataContext dataconnect = new Basic_WokflowDataClassesDataContext();
            // Returns null when no row has the Id.
            return dataconnect.Basic_WfDataFieldConfig.FirstOrDefault(p => p.Id == Id);
        }
        /// <summary>
        /// 加载WfDataFieldConfig对象
        /// </summary>
        /// <param name="Entity">Linq数据对象</param>
        /// <returns>WfDataFieldConfig对象</returns>
        protected override WfDataFieldConfig LoadByEntity(object Entity)
        {
            // Returns null for a null entity or any object that is not a Basic_WfDataFieldConfig
            // row.
            Basic_WfDataFieldConfig original = Entity as Basic_WfDataFieldConfig;
            if (null == original)
            {
                return null;
            }
            WfDataFieldConfig p = new WfDataFieldConfig(original.Id);
            p.DataSet = original.DataSet;
            p.Field = original.Field;
            p.FieldStatus = (FieldStatusType)original.FieldStatus;
            p.FieldValidateStatus = (FieldValidateStatusType)original.FieldValidateStatus;
            p.Sequence = original.Sequence;
            // The step is loaded through HandcraftStepFactory from the stored StepId, so Step
            // holds whatever instance that factory returns.
            p.Step = JALSALIA.Workflow.HandcraftStepFactory.Instance().Load(original.StepId);
            
            return p;
        }

        public IEnumerable<WfDataFieldConfig> GetWfDataFieldConfigs(JALSALIA.Workflow.HandcraftStep thisStep)
        {
            Basic_WokflowDataClassesDataContext dataconnect = new Basic_WokflowDataClassesDataContext();
            // Rows are read into an array first so the query runs once before the cache is checked
            // row by row.
            IQueryable<Basic_WfDataFieldConfig> related = dataconnect.Basic_WfDataFieldConfig.Where(p => p.StepId == thisStep.Id).OrderBy(p => p.Sequence);
            Basic_WfDataFieldConfig[] relatedArray = related.ToArray();
            foreach (Basic_WfDataFieldConfig original in relatedArray)
            {
                // An object already in the cache wins over its table row, so edits not yet saved
                // on a cached object are kept; only rows not yet cached are loaded, marked
                // Original and added.
                WfDataFieldConfig p = FindByCache(original.Id);
                if (p == null)
                {
                    p = LoadByEntity(original);
                    p.SerializStatus = JALSALIA.Common.HierarchyModel.SerializStatusType.Original;
                    Items.Add(p);
                }
            }
            // The result comes from the cache, not the rows, so new unsaved configs with this step
            // also appear; rows with Sequence 2 and 1 plus a new cached config with Sequence 0
            // come back as 0, 1, 2. The query is deferred and runs against Items when enumerated,
            // and every cached config's Step must be non-null since its Id is read.
            return Items.Where(p => p.Step.Id == thisStep.Id).OrderBy(p => p.Sequence);
        }

    }
}
