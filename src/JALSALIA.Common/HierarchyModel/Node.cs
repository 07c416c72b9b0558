/*
 * Tracks whether a hierarchy node is new, in sync with storage, or changed, and drives saving
 * through virtual hooks. Property setters call SetDirty. Update dispatches to OnAddNew or OnModify
 * by state, marks the node in sync, then runs OnCustomUpdate. Subclasses override the hooks to do
 * the storage work.
 */
using System;

namespace JALSALIA.Common.HierarchyModel
{
    /// <summary>
    /// 节点的持久化状态 (两种写法互为别名)
    /// </summary>
    public enum SerializStatusType
    {
        /// <summary>新建, 未写入</summary>
        New = 0,
        /// <summary>
        /// The aliases share the value 0, so New, AddNew and INSERT all compare equal.
        /// </summary>
        AddNew = New,
        INSERT = New,
        /// <summary>与数据库一致</summary>
        Original = 1,
        SYNCHED = Original,
        /// <summary>已读入, 有修改未写入</summary>
        Modified = 2
    }

    /// <summary>
    /// 层次模型节点: 属性修改时 SetDirty, Update 时按状态新建或修改, Remove 删除
    /// </summary>
    public abstract class Node
    {
        private string _Name;

        protected Node(Guid Id)
        {
            this.Id = Id;
            SerializStatus = SerializStatusType.New;
        }

        public Guid Id { get; set; }

        public string Name
        {
            get { return _Name; }
            set
            {
                // Assigning an equal name leaves the state untouched.
                if (_Name != value)
                {
                    _Name = value;
                    SetDirty();
                }
            }
        }

        public SerializStatusType SerializStatus { get; set; }

        /// <summary>
        /// 标记已修改 (新建节点仍为新建)
        /// </summary>
        protected void SetDirty()
        {
            // Only an in-sync node becomes Modified. A New node stays New, so Update still inserts
            // it.
            if (SerializStatus == SerializStatusType.Original)
                SerializStatus = SerializStatusType.Modified;
        }

        /// <summary>
        /// 保存: 新建的写入, 修改的更新, 然后做节点自己的附带更新
        /// </summary>
        public void Update()
        {
            if (SerializStatus == SerializStatusType.New)
                OnAddNew();
            else if (SerializStatus == SerializStatusType.Modified)
                OnModify();
            // Set before OnCustomUpdate, so that hook sees the node as in sync. An Original node
            // only runs the hook.
            SerializStatus = SerializStatusType.Original;
            OnCustomUpdate();
        }

        public void Remove()
        {
            OnRemove();
        }

        protected virtual void OnAddNew() { }
        protected virtual void OnModify() { }
        protected virtual void OnRemove() { }
        protected virtual void OnCustomUpdate() { }
    }
}
