/*
 * Holds one template shortcut in memory. It is either created fresh with a new identifier or
 * copied field by field from a template row.
 */
using System;
using System.Data.Linq;

namespace Basic_Shortcut
{
    /// <summary>
    /// 快捷图标 (模板中的一项)
    /// </summary>
    public class Shortcut
    {
        /// <summary>
        /// 新的快捷图标, 有自己的标识
        /// </summary>
        public Shortcut()
        {
            GUID = Guid.NewGuid();
        }

        /// <summary>
        /// Reuses the template's TID as GUID, so a shortcut built this way keeps the row's key.
        /// </summary>
        public Shortcut(Basic_ShortcutTemplate template)
        {
            GUID = template.TID;
            AppID = template.SAppID;
            ICON = template.SICON;
            Name = template.SName;
            Order = template.SOrder;
        }

        public Guid GUID { get; private set; }
        public Guid AppID { get; set; }
        public Binary ICON { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
    }
}
