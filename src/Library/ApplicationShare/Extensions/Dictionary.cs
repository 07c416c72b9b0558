/*
 * Keeps a static XML cache of the JALSALIA.Dictionary root items and refreshes it through three
 * static events. The static constructor fills the cache and subscribes its own handlers. Callers
 * then report changes through the three On...EventHandler methods, which raise the event with
 * JALSALIA.Dictionary.Instance as sender. An update rebuilds the changed item's element, while an
 * insert or delete rebuilds the parent's element. Items hands out a detached copy of the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace JALSALIA.Extensions
{
    public static class Dictionary
    {
        public static bool Initialize = false;

        public static event UpdateEventHandler OnUpdate;
        public static event DeleteEventHandler OnDelete;
        public static event InsertEventHandler OnInsert;

        public static void OnUpdateEventHandler(UpdateEventArgs e)
        {
            // Calling this method first triggers the static constructor, so the cache handler is
            // already attached when the event is raised.
            if (OnUpdate != null) OnUpdate(JALSALIA.Dictionary.Instance, e);
        }
        public static void OnDeleteEventHandler(DeleteEventArgs e)
        {
            if (OnDelete != null) OnDelete(JALSALIA.Dictionary.Instance, e);
        }
        public static void OnInsertEventHandler(InsertEventArgs e)
        {
            if (OnInsert != null) OnInsert(JALSALIA.Dictionary.Instance, e);
        }

        /// <summary>
        /// Root of the cache; its children are the ToXElement output of each root item.
        /// </summary>
        static XElement _Items = new XElement("Dictionary");

        static Dictionary()
        {
            JALSALIA.Dictionary.Item item;
            // Runs once, before any static member of this class is first used.
            JALSALIA.Dictionary.Item[] items = JALSALIA.Dictionary.Instance.GetRootItems();
            for (int i = 0; i < items.Length; i++)
            {
                item = items[i];
                _Items.Add(item.ToXElement());
            }

            // Subscribed before any outside handler can be added, so the cache is refreshed before
            // other subscribers see the event.
            OnDelete += new DeleteEventHandler(Dictionary_OnDelete);
            OnInsert += new InsertEventHandler(Dictionary_OnInsert);
            OnUpdate += new UpdateEventHandler(Dictionary_OnUpdate);
        }

        static void Dictionary_OnUpdate(object sender, UpdateEventArgs e)
        {
            UpdateData(e.Item);
        }

        static void Dictionary_OnInsert(object sender, InsertEventArgs e)
        {
            // The new or removed child lives inside its parent's element, so the parent is the
            // element that gets rebuilt.
            UpdateData(e.ParentItem);
        }

        static void Dictionary_OnDelete(object sender, DeleteEventArgs e)
        {
            UpdateData(e.ParentItem);
        }

        static void UpdateData(JALSALIA.Dictionary.Item item)
        {
            // Searches only descendants named Item, each of which must have an ID attribute. The
            // ID is compared as text with item.ID. An item not found in the cache is ignored.
            XElement dname = _Items.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(item.ID.ToString())).FirstOrDefault();
            if (dname != null)
            {
                XElement _Item = item.ToXElement();
                // RemoveAll clears attributes and children but keeps the element itself, so its
                // place among its siblings is kept. Only attributes and child elements are copied
                // back.
                dname.RemoveAll();
                dname.Add(_Item.Attributes(), _Item.Elements());
            }
        }
        /// <summary>
        /// Serializing and reparsing gives a new deep copy on every call, so changes a caller makes
        /// never reach the cache.
        /// </summary>
        public static XElement Items { get { return XElement.Parse(_Items.ToString()); } }



        public class UpdateEventArgs : EventArgs
        {
            public UpdateEventArgs(JALSALIA.Dictionary.Item item, XElement oldItem)
            {
                Item = item;
                OldItem = oldItem;
            }
            public JALSALIA.Dictionary.Item Item { get; private set; }
            /// <summary>
            /// The XML of the item before the change; the cache handler uses only Item.
            /// </summary>
            public XElement OldItem { get; private set; }


        }
        public class DeleteEventArgs : EventArgs
        {
            public DeleteEventArgs(XElement item, JALSALIA.Dictionary.Item parentItem)
            {
                Item = item;
                ParentItem = parentItem;

            }
            /// <summary>
            /// The deleted item is passed as XML, while its parent is passed as a live Item for the
            /// refresh.
            /// </summary>
            public XElement Item { get; private set; }
            public JALSALIA.Dictionary.Item ParentItem { get; private set; }


        }
        public class InsertEventArgs : EventArgs
        {
            public InsertEventArgs(JALSALIA.Dictionary.Item item, JALSALIA.Dictionary.Item parentItem)
            {
                Item = item;
                ParentItem = parentItem;

            }
            public JALSALIA.Dictionary.Item Item { get; private set; }
            public JALSALIA.Dictionary.Item ParentItem { get; private set; }

        }
        public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);
        public delegate void DeleteEventHandler(object sender, DeleteEventArgs e);
        public delegate void InsertEventHandler(object sender, InsertEventArgs e);
    }
}
