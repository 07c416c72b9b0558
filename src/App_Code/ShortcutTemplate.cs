/*
 * Loads a named template's shortcut rows from the database into a local list, lets callers add and
 * remove entries in memory, then writes the list back in one batch with Update. Update renumbers
 * the list's orders from 1, deletes this template's rows whose TID is no longer in the list,
 * copies values onto rows that still match, and inserts rows for new entries. Static helpers list
 * template names, delete a whole template by name, and remove one application's rows from both
 * shortcut tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Basic_Shortcut
{
    public class ShortcutTemplate
    {
        private string _NAME;

        public string Name
        {
            get { return _NAME; }
            private set { _NAME = value; }
        }

        /// <summary>
        /// Filled only by GetShortcutTemplate; Add, Remove and Update all work on this list.
        /// </summary>
        private List<Shortcut> tmpShortcuts;
        public IEnumerable<Shortcut> Shortcuts
        {
            get
            {
                return this.tmpShortcuts.AsEnumerable<Shortcut>();
            }
        }

        /// <summary>
        /// Private, so GetShortcutTemplate is the only way to get an instance, which ensures the
        /// list is set before use.
        /// </summary>
        private ShortcutTemplate()
        {
        }

        /// <summary>
        /// 得到模板，直接读取数据库中的数据
        /// </summary>
        /// <param name="templateName">模板名称</param>
        /// <returns></returns>
        public static ShortcutTemplate GetShortcutTemplate(string templateName)
        {
            ShortcutTemplate tmpShortcutTemplate = new ShortcutTemplate();
            tmpShortcutTemplate.Name = templateName;

            using (Basic_ShortcutDataClassesDataContext tmpData = new Basic_ShortcutDataClassesDataContext())
            {
                // ToList runs the query before the context is disposed; the rows arrive sorted by
                // SOrder.
                tmpShortcutTemplate.tmpShortcuts = tmpData.Basic_ShortcutTemplate.Where(s => s.TName.Equals(tmpShortcutTemplate.Name)).OrderBy(s => s.SOrder)
                    .Select(s => new Shortcut(s)).ToList();

                
            }
            return tmpShortcutTemplate;
        }

        /// <summary>
        /// 根据模板名称删除模板，直接修改数据库
        /// </summary>
        /// <param name="name">模板名称</param>
        public static void DeleteName(string name)
        {
            using (Basic_ShortcutDataClassesDataContext tmpData = new Basic_ShortcutDataClassesDataContext())
            {
                // Removes every row of the template at once; a name with no rows deletes nothing.
                tmpData.Basic_ShortcutTemplate.DeleteAllOnSubmit(tmpData.Basic_ShortcutTemplate.Where(s => s.TName.Equals(name)));
                tmpData.SubmitChanges();
            }
        }

        /// <summary>
        /// 得到模板名称列表
        /// </summary>
        /// <returns></returns>
        public static string[] GetNames()
        {
            using (Basic_ShortcutDataClassesDataContext tmpData = new Basic_ShortcutDataClassesDataContext())
            {
                // Each row repeats its template name, so the names are fetched sorted and
                // duplicates are dropped in memory after ToArray.
                return tmpData.Basic_ShortcutTemplate.OrderBy(s => s.TName).Select(s => s.TName).ToArray().Distinct().ToArray();
            }
        }

        /// <summary>
        /// 添加快捷图标，由于快捷图标总量不多，先操作本地集合，在修改数据库
        /// </summary>
        /// <param name="shortcut">快捷图标</param>
        public Shortcut Add(Shortcut shortcut)
        {
            // A copy is stored rather than the caller's object, so the returned instance is the
            // one to pass to Remove later; nothing reaches the database until Update.
            Shortcut tmp = new Shortcut();
            tmp.AppID = shortcut.AppID;
            tmp.ICON = shortcut.ICON;
            tmp.Name = shortcut.Name;
            tmp.Order = shortcut.Order;

            tmpShortcuts.Add(tmp);

            return tmp;
        }

        /// <summary>
        /// 移除快捷图标，由于快捷图标总量不多，先操作本地集合，在修改数据库
        /// </summary>
        /// <param name="shortcut"></param>
        public void Remove(Shortcut shortcut)
        {
            // List.Remove matches by Shortcut's equality, so the caller's original object may not
            // match the stored copy; the row is deleted only on Update.
            tmpShortcuts.Remove(shortcut);
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        public void Update()
        {
            // Renumbers by current order, for example orders 5, 2, 9 become 2, 1, 3; ties keep
            // list order because OrderBy is stable.
            int count = 1;
            foreach (Shortcut tmpShortcut in tmpShortcuts.OrderBy(s => s.Order))
            {
                tmpShortcut.Order = count;
                count++;
            }

            using (Basic_ShortcutDataClassesDataContext tmpData = new Basic_ShortcutDataClassesDataContext())
            {
                Guid[] tmpGUID = tmpShortcuts.Select(s => s.GUID).ToArray();

                // Queued deletes are not sent yet, so the load below still returns these rows; the
                // TID filter there skips them.
                tmpData.Basic_ShortcutTemplate.DeleteAllOnSubmit(tmpData.Basic_ShortcutTemplate.Where(s => !tmpGUID.Contains(s.TID) && s.TName.Equals(this.Name)));

                // 修改数据
                Basic_ShortcutTemplate[] tmpBasic_ShortcutTemplate = tmpData.Basic_ShortcutTemplate.Where(s => s.TName.Equals(Name)).OrderBy(s => s.SOrder).ToArray();
                foreach (Basic_ShortcutTemplate tmp in tmpBasic_ShortcutTemplate.Where(s => tmpGUID.Contains(s.TID)))
                {
                    Shortcut tmpShortcut = tmpShortcuts.Where(s => s.GUID.Equals(tmp.TID)).FirstOrDefault();
                    tmp.SName = tmpShortcut.Name;
                    tmp.SICON = tmpShortcut.ICON;
                    tmp.SOrder = tmpShortcut.Order;
                    tmp.SAppID = tmpShortcut.AppID;
                }

                // Now holds TIDs that already have rows, so only entries without one are inserted
                // below.
                tmpGUID = tmpBasic_ShortcutTemplate.Select(s => s.TID).ToArray();

                // 新增数据
                foreach (Shortcut s in tmpShortcuts.Where(s => !tmpGUID.Contains(s.GUID)))
                {
                    tmpData.Basic_ShortcutTemplate.InsertOnSubmit(new Basic_ShortcutTemplate()
                    {
                        TID = s.GUID,
                        TName = this.Name,
                        SAppID = s.AppID,
                        SICON = s.ICON,
                        SName = s.Name,
                        SOrder = s.Order
                    });
                }
                
                // Deletes, updates and inserts go out in this single call.
                tmpData.SubmitChanges();
            }
        }
    }
    public static class Common
    {
        public static void DeleteApplication(Guid applicationID)
        {
            using (Basic_ShortcutDataClassesDataContext tmpData = new Basic_ShortcutDataClassesDataContext())
            {
                tmpData.Basic_Shortcut.DeleteAllOnSubmit(tmpData.Basic_Shortcut.Where(s => s.AppID.Equals(applicationID)));
                // Both tables are cleared for the application in one submit.
                tmpData.Basic_ShortcutTemplate.DeleteAllOnSubmit(tmpData.Basic_ShortcutTemplate.Where(s => s.SAppID.Equals(applicationID)));
                tmpData.SubmitChanges();
            }
        }
    }
}
