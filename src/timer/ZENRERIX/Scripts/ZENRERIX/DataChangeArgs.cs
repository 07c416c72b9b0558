/*
 * Carries change-notification data for an event: a flag for whether anything changed, a key
 * identifying the affected item, and an untyped info object.
 */
using System;

namespace ZENRERIX
{
    /// <summary>
    /// 事件参数
    /// </summary>
    public class DataChangeArgs : EventArgs
    {
        /// <summary>
        /// 是否有变化
        /// </summary>
        private bool m_IsChange;
        /// <summary>
        /// 对应的关键值，如果是数据集一般设置是主键，也可能是编码
        /// </summary>
        private object m_Key;
        /// <summary>
        /// 该参数的相关信息
        /// </summary>
        private object m_Info;

        /// <summary>
        /// Values go through the property setters with no checks, so key and info may be null.
        /// </summary>
        public DataChangeArgs(bool ischange, object key, object info)
        {
            this.IsChange = ischange;
            this.Key = key;
            this.Info = info;
        }

        /// <summary>
        /// The setters are public, so any holder of the instance can overwrite these values after
        /// construction.
        /// </summary>
        public bool IsChange
        {
            get { return m_IsChange; }
            set { m_IsChange = value; }
        }

        public object Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        public object Info
        {
            get { return m_Info; }
            set { m_Info = value; }
        }
    }
}
