/*
 * Keeps a per-factory cache of nodes. Load returns a cached node by Id, or builds one from the
 * entity a subclass fetches, marks it in sync and caches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALSALIA.Common.HierarchyModel
{
    /// <summary>
    /// 节点集合
    /// </summary>
    public class NodeList<T> : List<T> where T : Node
    {
    }

    /// <summary>
    /// 节点工厂: 创建节点, 按标识从缓存或数据库装载
    /// </summary>
    public abstract class NodeFactory<T> where T : Node
    {
        private readonly NodeList<T> _Items = new NodeList<T>();

        /// <summary>
        /// 已创建或装载的节点
        /// </summary>
        public NodeList<T> Items
        {
            get { return _Items; }
        }

        public abstract T Create();

        protected abstract object GetEntity(Guid Id);

        protected abstract T LoadByEntity(object Entity);

        public T FindByCache(Guid Id)
        {
            return Items.FirstOrDefault(p => p.Id == Id);
        }

        public T Load(Guid Id)
        {
            T node = FindByCache(Id);
            if (node == null)
            {
                // A null result from LoadByEntity is returned without being cached, so a later
                // Load tries storage again.
                node = LoadByEntity(GetEntity(Id));
                if (node != null)
                {
                    node.SerializStatus = SerializStatusType.Original;
                    Items.Add(node);
                }
            }
            return node;
        }

        public T Load(string Id)
        {
            // Throws a FormatException for a string that is not a Guid.
            return Load(new Guid(Id));
        }
    }
}
