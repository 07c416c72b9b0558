/*
 * Keeps workflow form buttons and the per-step button configurations as cached nodes backed by
 * LINQ to SQL tables. Each factory is a singleton that creates nodes with new Guids into its Items
 * cache and turns rows fetched by Id into nodes. A configuration links a HandcraftStep, a button
 * and a sequence number, plus referenced buttons stored as one ';'-joined string of Ids. Property
 * setters call SetDirty, and the OnAddNew, OnModify and OnRemove overrides each open their own
 * data context and submit at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Common.HierarchyModel;
using JALSALIA.Workflow;

namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 表单按钮 (按钮库 Basic_WfButton)
    /// </summary>
    public class WfButton : Node
    {
        internal WfButton(Guid Id)
            : base(Id)
        {
        }

        /// <summary>
        /// Inserts only Id and Name into Basic_WfButton, through a new data context that is
        /// submitted immediately.
        /// </summary>
        protected override void OnAddNew()
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            Context.Basic_WfButton.InsertOnSubmit(new Basic_WfButton { Id = Id, Name = Name });
            Context.SubmitChanges();
        }
    }

    public class WfButtonFactory : NodeFactory<WfButton>
    {
        /// <summary>
        /// Created once when the type initializes; Instance returns this same object, so every
        /// caller shares its Items cache.
        /// </summary>
        private static readonly WfButtonFactory _Factory = new WfButtonFactory();

        private WfButtonFactory()
        {
        }

        public static WfButtonFactory Instance()
        {
            return _Factory;
        }

        /// <summary>
        /// The new button only goes into the in-memory Items cache; nothing reaches the table until
        /// its OnAddNew runs.
        /// </summary>
        public override WfButton Create()
        {
            WfButton button = new WfButton(Guid.NewGuid());
            Items.Add(button);
            return button;
        }

        protected override object GetEntity(Guid Id)
        {
            // Uses a new data context per call and returns null when no row has this Id.
            return new Basic_WokflowDataClassesDataContext().Basic_WfButton.FirstOrDefault(p => p.Id == Id);
        }

        protected override WfButton LoadByEntity(object Entity)
        {
            Basic_WfButton entity = Entity as Basic_WfButton;
            // A null or non-button object yields null instead of an exception.
            return entity == null ? null : new WfButton(entity.Id) { Name = entity.Name };
        }
    }

    /// <summary>
    /// 步骤表单上的按钮配置: 按钮, 次序, 引用的按钮
    /// </summary>
    public class WfButtonConfig : Node
    {
        /// <summary>
        /// Backing fields for the setters below, which call SetDirty only when the value changes
        /// (reference comparison for Step and WfButton).
        /// </summary>
        private HandcraftStep _Step;
        private WfButton _WfButton;
        private int _Sequence;

        internal WfButtonConfig(Guid Id)
            : base(Id)
        {
            References = new List<WfButton>();
        }

        public HandcraftStep Step
        {
            get { return _Step; }
            set
            {
                if (_Step != value)
                {
                    _Step = value;
                    SetDirty();
                }
            }
        }

        public WfButton WfButton
        {
            get { return _WfButton; }
            set
            {
                if (_WfButton != value)
                {
                    _WfButton = value;
                    SetDirty();
                }
            }
        }

        public int Sequence
        {
            get { return _Sequence; }
            set
            {
                if (_Sequence != value)
                {
                    _Sequence = value;
                    SetDirty();
                }
            }
        }

        public List<WfButton> References { get; private set; }

        /// <summary>
        /// Step and WfButton must be set, since their Id is read. References is saved as Ids joined
        /// by ';', so two buttons A and B give "A;B" and an empty list gives an empty string.
        /// </summary>
        private void CopyTo(Basic_WfButtonConfig entity)
        {
            entity.StepId = Step.Id;
            entity.ButtonId = WfButton.Id;
            entity.Sequence = Sequence;
            entity.References = string.Join(";", References.Select(p => p.Id));
        }

        protected override void OnAddNew()
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            Basic_WfButtonConfig entity = new Basic_WfButtonConfig { Id = Id };
            CopyTo(entity);
            Context.Basic_WfButtonConfig.InsertOnSubmit(entity);
            Context.SubmitChanges();
        }

        protected override void OnModify()
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            // If the row is gone, nothing is written.
            Basic_WfButtonConfig entity = Context.Basic_WfButtonConfig.FirstOrDefault(p => p.Id == Id);
            if (entity != null)
            {
                CopyTo(entity);
                Context.SubmitChanges();
            }
        }

        protected override void OnRemove()
        {
            // Drops the node from the shared factory cache first, then deletes every row with this
            // Id.
            WfButtonConfigFactory.Instance().Items.Remove(this);
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            Context.Basic_WfButtonConfig.DeleteAllOnSubmit(Context.Basic_WfButtonConfig.Where(t => t.Id == Id));
            Context.SubmitChanges();
        }
    }

    public class WfButtonConfigFactory : NodeFactory<WfButtonConfig>
    {
        private static readonly WfButtonConfigFactory _Factory = new WfButtonConfigFactory();

        private WfButtonConfigFactory()
        {
        }

        public static WfButtonConfigFactory Instance()
        {
            return _Factory;
        }

        public override WfButtonConfig Create()
        {
            WfButtonConfig config = new WfButtonConfig(Guid.NewGuid());
            Items.Add(config);
            return config;
        }

        protected override object GetEntity(Guid Id)
        {
            return new Basic_WokflowDataClassesDataContext().Basic_WfButtonConfig.FirstOrDefault(p => p.Id == Id);
        }

        protected override WfButtonConfig LoadByEntity(object Entity)
        {
            Basic_WfButtonConfig entity = Entity as Basic_WfButtonConfig;
            if (entity == null) return null;
            // The initializer goes through the property setters, so SetDirty runs for each changed
            // value.
            WfButtonConfig config = new WfButtonConfig(entity.Id)
            {
                Step = HandcraftStepFactory.Instance().Load(entity.StepId),
                WfButton = WfButtonFactory.Instance().Load(entity.ButtonId),
                Sequence = entity.Sequence
            };
            // RemoveEmptyEntries turns a null or empty string into no references and "A;;B" into
            // two; each segment goes to the button factory's Load as a string.
            config.References.AddRange((entity.References ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => WfButtonFactory.Instance().Load(p)));
            return config;
        }

        /// <summary>
        /// 步骤的按钮配置, 按次序
        /// </summary>
        public IEnumerable<WfButtonConfig> GetWfButtonConfigs(HandcraftStep thisStep)
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            // ToArray runs the query once; rows already cached are skipped, so edited cached nodes
            // are not replaced by stored values.
            foreach (Basic_WfButtonConfig entity in Context.Basic_WfButtonConfig.Where(p => p.StepId == thisStep.Id).ToArray())
            {
                if (FindByCache(entity.Id) == null)
                {
                    WfButtonConfig config = LoadByEntity(entity);
                    // Resets the status after the setters in LoadByEntity have run.
                    config.SerializStatus = SerializStatusType.Original;
                    Items.Add(config);
                }
            }
            // Filters the whole cache, so configs made by Create and given this step appear even
            // if unsaved; the query is deferred and reruns on each enumeration.
            return Items.Where(p => p.Step.Id == thisStep.Id).OrderBy(p => p.Sequence);
        }
    }
}
