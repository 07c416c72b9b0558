/*
 * Models one member's share of a cycle task as a hierarchy node: work scale, completion scale and
 * several text fields, saved to the App_Plan_Cycle_Dispose_Member table through a LINQ to SQL data
 * context. Each property setter marks the node dirty only when the stored value really changes.
 * OnAddNew inserts a row and OnModify updates the row with the same Id. OnRemove drops the node
 * from the factory's Items list and deletes its rows. Each of the three submits to the database at
 * once, through the context obtained from Context.DbContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.Common;
using JALSALIA.Common.HierarchyModel;

namespace Applications.Plan
{
    public class CycleTaskDisposeMember : JALSALIA.Common.HierarchyModel.Node
    {
        /// <summary>
        /// Assigns a fresh random Guid. The factory uses this constructor both for new nodes and
        /// when loading, where its object initializer then replaces the Id with the stored one.
        /// </summary>
        internal CycleTaskDisposeMember() : base(System.Guid.NewGuid())
        {
        }

        /// <summary>
        /// Keeps a given Id, for a node whose identity already exists.
        /// </summary>
        internal CycleTaskDisposeMember(System.Guid Id) : base(Id)
        {
        }

        #region Private Members

        private CycleTask _CycleTask;
        private SimpleMemberInfo _Member;
        private double _WorkScale;
        private double _CompleteScale;
        private string _Content;
        private string _Accessories;
        private string _Memo;
        private string _Auditing;
        private string _Examine;

        #endregion

        #region Public Property

        public CycleTask CycleTask
        {
            get { return _CycleTask; }
            set
            {
                // Casting both sides to object forces a reference comparison, so any overloaded ==
                // on CycleTask is bypassed. Assigning the same instance again leaves the node
                // clean.
                if ((object)_CycleTask == (object)value) return;

                _CycleTask = value;
                this.SetDirty();
            }
        }

        public SimpleMemberInfo Member
        {
            get { return _Member; }
            set
            {
                // The first assignment always marks the node dirty. After that, a change counts
                // only when the Id differs, so a different SimpleMemberInfo object with the same
                // Id is ignored. Once a member is set, value must not be null, because value.Id is
                // read.
                if (_Member == null)
                {
                    _Member = value;
                    this.SetDirty();
                }
                else if (_Member.Id != value.Id)
                {
                    _Member = value;
                    this.SetDirty();
                }
            }
        }

        public double WorkScale
        {
            get { return _WorkScale; }
            set
            {
                // Exact floating-point comparison, so any difference, however small, marks the
                // node dirty.
                if (_WorkScale != value)
                {
                    _WorkScale = value;
                    this.SetDirty();
                }
            }
        }

        public double CompleteScale
        {
            get { return _CompleteScale; }
            set
            {
                if (_CompleteScale != value)
                {
                    _CompleteScale = value;
                    this.SetDirty();
                }
            }
        }

        public string Content
        {
            get { return _Content; }
            set
            {
                // String != compares by value, so going from null to an empty string counts as a
                // change.
                if (_Content != value)
                {
                    _Content = value;
                    this.SetDirty();
                }
            }
        }

        public string Memo
        {
            get { return _Memo; }
            set
            {
                if (_Memo != value)
                {
                    _Memo = value;
                    this.SetDirty();
                }
            }
        }

        public string Auditing
        {
            get { return _Auditing; }
            set
            {
                if (_Auditing != value)
                {
                    _Auditing = value;
                    this.SetDirty();
                }
            }
        }

        public string Examine
        {
            get { return _Examine; }
            set
            {
                if (_Examine != value)
                {
                    _Examine = value;
                    this.SetDirty();
                }
            }
        }

        public string Accessories
        {
            get { return _Accessories; }
            set
            {
                if (_Accessories != value)
                {
                    _Accessories = value;
                    this.SetDirty();
                }
            }
        }

        #endregion

        #region Overrid Methods

        protected override void OnAddNew()
        {
            // CycleTask and Member must both be set before the insert, because their Ids are read
            // here. Both Ids are stored as strings via ToString, while the row's own id takes the
            // node's Id directly.
            App_PlanDataClassesDataContext dbContext = Context.DbContext;
            var tmp = new App_Plan_Cycle_Dispose_Member();
            tmp.accessories = this.Accessories;
            tmp.auditing = this.Auditing;
            tmp.complete_scale = this.CompleteScale;
            tmp.content = this.Content;
            tmp.cycle_task_id = this.CycleTask.Id.ToString();
            tmp.examine = this.Examine;
            tmp.id = this.Id;
            tmp.member = this.Member.Id.ToString();
            tmp.memo = this.Memo;
            tmp.work_scale = this.WorkScale;

            dbContext.App_Plan_Cycle_Dispose_Member.InsertOnSubmit(tmp);
            // Submitting here means each new node costs its own database round trip.
            dbContext.SubmitChanges();
        }

        protected override void OnModify()
        {
            App_PlanDataClassesDataContext dbContext = Context.DbContext;
            // If no row has this Id, the method returns without writing anything; it never falls
            // back to an insert.
            var tmp = dbContext.App_Plan_Cycle_Dispose_Member.Where(p => p.id == this.Id).FirstOrDefault();
            if (tmp != null)
            {
                tmp.accessories = this.Accessories;
                tmp.auditing = this.Auditing;
                tmp.complete_scale = this.CompleteScale;
                tmp.content = this.Content;
                tmp.cycle_task_id = this.CycleTask.Id.ToString();
                tmp.examine = this.Examine;
                tmp.member = this.Member.Id.ToString();
                tmp.memo = this.Memo;
                tmp.work_scale = this.WorkScale;

                dbContext.SubmitChanges();
            }
        }

        protected override void OnRemove()
        {
            // The node leaves the factory's in-memory Items list before the row is deleted, so it
            // is gone from the list even if the database call then throws.
            CycleTaskDisposeMemberFactory.Instance().Items.Remove(this);

            App_PlanDataClassesDataContext dbContext = Context.DbContext;
            // DeleteAllOnSubmit over a query deletes every row with this Id and does nothing when
            // there is none.
            dbContext.App_Plan_Cycle_Dispose_Member.DeleteAllOnSubmit(
                dbContext.App_Plan_Cycle_Dispose_Member.Where(p => p.id == this.Id));
            dbContext.SubmitChanges();
        }

        #endregion
    }
}
