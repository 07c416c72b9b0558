/*
 * Reads entries of the platform data dictionary from the Basic_Dictionary table through a
 * singleton. Every lookup, including the nested Item's child listing, goes through one private
 * Read helper. Read appends a fixed condition to a select, binds one @p value and maps each row
 * into an Item. Items keep no link to the database, so each GetChilds call queries again.
 * ToXElement recurses through those calls to build a nested XML tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace JALSALIA
{
    /// <summary>
    /// 平台数据字典 (表 Basic_Dictionary)
    /// </summary>
    public class Dictionary
    {
        /// <summary>
        /// Created by the static initializer; with the constructor private, Instance is the only
        /// way to reach an object.
        /// </summary>
        private static readonly Dictionary _Instance = new Dictionary();

        public static Dictionary Instance
        {
            get { return _Instance; }
        }

        private Dictionary()
        {
        }

        /// <summary>
        /// 字典项
        /// </summary>
        [Serializable]
        public class Item
        {
            public Guid ID { get; set; }
            public Guid? ParentID { get; set; }
            public string Code { get; set; }
            public string Title { get; set; }
            public string Value { get; set; }

            public Item[] GetChilds()
            {
                // OrderID is not loaded into Item, so sibling order exists only through this
                // query's order by.
                return Read("ParentID=@p order by OrderID", ID);
            }

            public XElement ToXElement()
            {
                XElement e = new XElement("Item",
                    new XAttribute("ID", ID), new XAttribute("Code", Code ?? ""),
                    new XAttribute("Title", Title ?? ""), new XAttribute("Value", Value ?? ""));
                // One query per node: a tree of n items costs n queries, and recursion goes as
                // deep as the tree.
                foreach (Item child in GetChilds())
                {
                    e.Add(child.ToXElement());
                }
                return e;
            }
        }

        public Item GetItem(string code)
        {
            Item[] items = Read("Code=@p", code);
            // The query has no order by, so when several rows share a code, whichever the database
            // returns first wins; null when none match.
            return items.Length > 0 ? items[0] : null;
        }

        public Item GetItem(Guid id)
        {
            Item[] items = Read("ID=@p", id);
            return items.Length > 0 ? items[0] : null;
        }

        public Item[] GetRootItems()
        {
            // The condition does not use @p; DBNull is passed only because Read always binds @p.
            return Read("ParentID is null order by OrderID", DBNull.Value);
        }

        private static Item[] Read(string where, object value)
        {
            List<Item> items = new List<Item>();
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                // Only the value travels as a parameter; the where text is concatenated, so every
                // caller here passes a fixed condition.
                SqlCommand cmd = new SqlCommand("select ID,ParentID,Code,Title,Value from Basic_Dictionary where " + where, con);
                cmd.Parameters.AddWithValue("@p", value);
                con.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Item item = new Item();
                        item.ID = r.GetGuid(0);
                        item.ParentID = r.IsDBNull(1) ? (Guid?)null : r.GetGuid(1);
                        // Null text columns become "" rather than null, so Code, Title and Value
                        // read from the table are never null.
                        item.Code = r.IsDBNull(2) ? "" : r.GetString(2);
                        item.Title = r.IsDBNull(3) ? "" : r.GetString(3);
                        item.Value = r.IsDBNull(4) ? "" : r.GetString(4);
                        items.Add(item);
                    }
                }
            }
            return items.ToArray();
        }
    }
}
