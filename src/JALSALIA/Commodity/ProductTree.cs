/*
 * Keeps an in-memory XML tree of product categories ("Item" elements) and products ("Product"
 * elements) under one "ProductRoot" element, built from the database when an instance is
 * constructed. The singleton Instance is created lazily, and the two UpdateData overloads mirror
 * category and product inserts, updates and deletes into that tree. One static lock guards the
 * tree writes, the copying getter and singleton creation. The GetAllProducts overloads and
 * GetAllProductCount filter and page a copy of the tree in memory. The "ByParams" methods use the
 * tree only to collect category IDs and run the name, ggxh and paging filters in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;

namespace JALSALIA.Commodity
{
    public class ProductTree
    {
        /// <summary>
        /// Static, so every ProductTree object shares it. The Instance initialiser, both UpdateData
        /// overloads and the CommondityItems getter all serialise on it.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// The live tree. It is only changed inside UpdateData under _lockObject, and it is never
        /// returned directly; readers get a copy.
        /// </summary>
        private XElement _CommondityItems;

        /// <summary>
        /// Each construction queries the database and builds a separate tree. UpdateData on one
        /// object does not reach another object's tree, and GetAllProducts and GetAllProductCount
        /// always read Instance, not this object.
        /// </summary>
        public ProductTree()
		{
            _CommondityItems = ToXElement();
        }

        internal static ProductTree _instance = null;

        public XElement CommondityItems
        {
            // Serialising and reparsing gives a deep copy, so callers can walk or change it
            // without holding the lock. Every read costs a copy of the whole tree.
            get { lock (_lockObject) { return XElement.Parse(_CommondityItems.ToString()); } }
        }

        /// <summary>
        /// Nodes are found by comparing the "ID" attribute text exactly with the lowercase Guid
        /// string, so IDs stored in the tree must be lowercase.
        /// </summary>
        internal void UpdateData(ProductTreeItem item, OperationMode opMode)
        {
            lock (_lockObject)
            {
                switch (opMode)
                {
                    case OperationMode.Insert:

                        // An empty ParentID means a top-level category, attached directly under
                        // ProductRoot.
                        if (String.IsNullOrEmpty(item.ParentID))
                        {
                            _CommondityItems.Add(item.ToXElement());
                        }
                        else
                        {
                            XElement parentElement = null;
                            Guid tmpParentID = ID.GetParentIdByParent(item.ParentID);
                            parentElement = _CommondityItems.Descendants("Item").Where(d =>
                            {
                                return d.Attribute("ID").Value.Equals(tmpParentID.ToString().ToLower());
                            }).FirstOrDefault();
                            // If the parent category is not in the tree, the insert is dropped
                            // without an error.
                            if (parentElement != null)
                            {
                                parentElement.Add(item.ToXElement());
                            }
                        }
                        break;
                    case OperationMode.Update:
                        XElement childElement = _CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(item.ID.ToString().ToLower())).FirstOrDefault();
                        if (childElement != null)
                        {
                            XElement tmpElement = item.ToXElement();
                            // For a top-level item the parent is ProductRoot, whose ID is the
                            // Guid.Empty string. The Guid.Empty default below therefore makes
                            // top-level to top-level compare as "same parent".
                            string oldParentId = childElement.Parent.Attribute("ID").Value;
                            string tmpParentID = Guid.Empty.ToString();
                            if (!String.IsNullOrEmpty(item.ParentID))//如果之前有父节点，则需要处理
                            {
                                tmpParentID = ID.GetParentIdByParent(item.ParentID).ToString();
                            }
                            // The parent changed, so the node is detached and the freshly built
                            // tmpElement is attached instead of the old node. Old children survive
                            // only if item.ToXElement() produces them. If the new parent is not
                            // found, the item drops out of the tree.
                            if (!tmpParentID.Equals(oldParentId, StringComparison.CurrentCultureIgnoreCase))
                            {
                                childElement.Remove();

                                if (String.IsNullOrEmpty(item.ParentID))
                                {
                                    _CommondityItems.Add(tmpElement);
                                }
                                else
                                {

                                    XElement parentElement = _CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(tmpParentID.ToString().ToLower())).FirstOrDefault();
                                    if (parentElement != null)
                                    {
                                        parentElement.Add(tmpElement);
                                    }
                                }
                            }
                            else
                            {
                                // Same parent: the content is replaced in place so the node keeps
                                // its position among its siblings. RemoveAll clears attributes as
                                // well as children, so both are copied back from tmpElement.
                                childElement.RemoveAll();
                                childElement.Add(tmpElement.Attributes(), tmpElement.Elements());
                            }
                        }
                        break;
                    case OperationMode.Delete:
                        // Removing the node also removes every nested category and product beneath
                        // it.
                        childElement = _CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(item.ID.ToString().ToLower())).FirstOrDefault();
                        if (childElement != null)
                        {
                            childElement.Remove();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Products hang under the Item whose ID equals SPSortID. ProductRoot is not an "Item", so
        /// a product with SPSortID Guid.Empty finds no parent and is not added.
        /// </summary>
        internal void UpdateData(Product item, OperationMode opMode)
        {
            lock (_lockObject)
            {
                switch (opMode)
                {
                    case OperationMode.Insert:
                        Guid tmpParentID = item.SPSortID;
                        XElement parentElement = _CommondityItems.Descendants("Item").Where(d =>
                        {
                            return d.Attribute("ID").Value.Equals(tmpParentID.ToString().ToLower());
                        }).FirstOrDefault();
                        if (parentElement != null)
                        {
                            parentElement.Add(item.ToXElement());
                        }
                        break;
                    case OperationMode.Update:
                        XElement childElement = _CommondityItems.Descendants("Product").Where(d => d.Attribute("ID").Value.Equals(item.ID.ToString().ToLower())).FirstOrDefault();
                        if (childElement != null)
                        {
                            XElement tmpElement = item.ToXElement();
                            childElement.RemoveAll();
                            childElement.Add(tmpElement.Attributes(), tmpElement.Elements());
                            // Content is refreshed first; if the category changed, the node is
                            // removed and the Insert case runs recursively. Monitor locks are
                            // re-entrant, so the nested lock does not deadlock. If the new
                            // category is missing, the product leaves the tree.
                            if (!childElement.Parent.Attribute("ID").Value.Equals(item.SPSortID.ToString().ToLower()))//商品换了分类，则移到新分类下
                            { childElement.Remove(); UpdateData(item, OperationMode.Insert); }
                        }
                        break;
                    case OperationMode.Delete:
                        // Looks only at "Product" elements, so a category sharing the same ID
                        // string is never removed here.
                        childElement = _CommondityItems.Descendants("Product").Where(d => d.Attribute("ID").Value.Equals(item.ID.ToString().ToLower())).FirstOrDefault();
                        if (childElement != null)
                        {
                            childElement.Remove();
                        }
                        break;
                }
            }
        }

        public ProductTreeItem[] GetRootItems()
        {
            ProductTreeItem[] retValues;
            using (ProductDataClassesDataContext sheets = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                sheets.ObjectTrackingEnabled = false;
                // Tracking is off because the rows are only read. ToArray runs the query before
                // the context is disposed. Rows are ordered by Index.
                retValues = sheets.TSPFL.Where(p => p.ParentID.Equals("")).OrderBy(p => p.Index).Select(p => new ProductTreeItem(p)).ToArray();
            }
            return retValues;
        }

        public ProductTreeItem GetItem(Guid itemID)
        {
            return ProductTreeItem.GetItem(itemID);
        }

        public void InsertRootItem(ProductTreeItem item)
        {
            item.ParentID = "";
            item.ID = ID.Empty;
            item.Update();
        }

        /// <summary>
        /// Guid.Empty selects the whole tree. Any other ID selects that category's subtree,
        /// including products in nested categories. An unknown ID yields an empty array.
        /// </summary>
        public Product[] GetAllProducts(Guid SortID)
        {
            XElement tmpXNode = Instance.CommondityItems;
            if (!SortID.Equals(Guid.Empty))//如果ID不为空，则取指定的数据
            {
                // Reading Instance.CommondityItems again makes a second full copy of the tree.
                tmpXNode = Instance.CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(SortID.ToString().ToLower())).FirstOrDefault();
            }
            if (tmpXNode != null)
            {
                return tmpXNode.Descendants("Product").Select(d => new Product(d)).ToArray();
            }
            else
            {
                return new Product[] { };
            }
        }

        /// <summary>
        /// Uses the same selection and name filter as the paged GetAllProducts below, so the count
        /// matches the total it pages through.
        /// </summary>
        public int GetAllProductCount(Guid SortID, string strPattern)
        {
            XElement tmpXNode = Instance.CommondityItems;
            if (!SortID.Equals(Guid.Empty))//如果ID不为空，则取指定的数据
            {
                tmpXNode = Instance.CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(SortID.ToString().ToLower())).FirstOrDefault();
            }
            if (tmpXNode != null)
            {
                var tmpArray = tmpXNode.Descendants("Product").ToArray();
                if (!String.IsNullOrEmpty(strPattern))
                {
                    // Case-insensitive substring match on the Name attribute under the current
                    // culture.
                    tmpArray = tmpArray.Where(d => d.Attribute("Name").Value.IndexOf(strPattern, StringComparison.CurrentCultureIgnoreCase) >= 0).ToArray();
                }
                return tmpArray.Length;

            }
            else
            {
                return 0;
            }
        }


        public Product[] GetAllProducts(Guid SortID, string strPattern, int iPageNum, int iPageCount)
        {

            XElement tmpXNode = Instance.CommondityItems;
            if (!SortID.Equals(Guid.Empty))//如果ID不为空，则取指定的数据
            {
                tmpXNode = Instance.CommondityItems.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(SortID.ToString().ToLower())).FirstOrDefault();
            }
            if (tmpXNode != null)
            {
                var tmpArray = tmpXNode.Descendants("Product").ToArray();
                if (!String.IsNullOrEmpty(strPattern))
                {
                    tmpArray = tmpArray.Where(d => d.Attribute("Name").Value.IndexOf(strPattern, StringComparison.CurrentCultureIgnoreCase) >= 0).ToArray();
                }
                // Paging is off when iPageNum is -1 or iPageCount is zero or less; then every
                // match is returned.
                if (iPageNum == -1 || iPageCount <= 0)
                {
                    return tmpArray.Select(d => new Product(d)).ToArray();
                }
                else
                {
                    // Pages are 1-based: for iPageNum 3 and iPageCount 20 this skips 40 and takes
                    // 20, giving matches 41–60 in document order.
                    return tmpArray.Skip(iPageCount * (iPageNum - 1)).Take(iPageCount).Select(d => new Product(d)).ToArray();
                }
            }
            else
            {
                return new Product[] { };
            }

        }



        #region 单位例外报价功能
        /// <summary>
        /// Counts rows matching the same filters that GetProductsByParams pages through, so the two
        /// must be changed together.
        /// </summary>
        public int GetProductsCountByParams(Guid[] id, string strSpName, string strGgxh)
        {
            int retValue;
            using (ProductDataClassesDataContext SJML = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                SJML.ObjectTrackingEnabled = false;
                // Unlike GetAllProducts, this reads the tree of this object rather than Instance.
                XElement tmpXNode = CommondityItems;
                var tmpObjects = SJML.TSPBaseInfo.AsQueryable();
                bool canNotFind = false;
                List<XElement> tmpElementList = new List<XElement>();
                foreach (Guid item in id)
                {
                    // A Guid.Empty anywhere in id removes the category filter. For id {A,
                    // Guid.Empty}, A is collected, the loop stops, and the filter is skipped.
                    if (item.Equals(Guid.Empty))//如果为空则为全部材料信息
                    {
                        tmpElementList.Add(tmpXNode);
                        canNotFind = true;
                        break;
                    }
                    // IDs are compared case-insensitively here. IDs not found in the tree are
                    // ignored.
                    var tmpXElement = tmpXNode.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(item.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    if (tmpXElement != null)
                    {
                        tmpElementList.Add(tmpXElement);
                    }
                }
                if (!canNotFind)
                {
                    var tmpSortList = new List<Guid>();
                    // DescendantsAndSelf("Item") expands each chosen category to itself plus all
                    // nested categories. If none of the IDs were found, the list is empty and
                    // nothing matches.
                    tmpSortList.AddRange(tmpElementList.DescendantsAndSelf("Item").Select(d => new Guid(d.Attribute("ID").Value)));

                    // The Guid list is sent into the SQL query as a set-membership test on
                    // SPSortID.
                    tmpObjects = tmpObjects.Where(d => tmpSortList.Contains(d.SPSortID));
                }

                if (!String.IsNullOrEmpty(strSpName))
                {
                    // The terms are wrapped in % for a substring LIKE, so % or _ typed by a user
                    // act as wildcards.
                    tmpObjects = tmpObjects.Where(d => SqlMethods.Like(d.SPName, "%" + strSpName + "%"));
                }
                if (!String.IsNullOrEmpty(strGgxh))
                {
                    tmpObjects = tmpObjects.Where(d => SqlMethods.Like(d.ggxh, "%" + strGgxh + "%"));
                }
                int count = 0;
                try
                {
                    // The query runs in the database here. Any failure is swallowed and reported
                    // as a count of 0.
                    count = tmpObjects.Count();
                }
                catch (Exception) { }
                retValue = count;
            }
            return retValue;
        }

        /// <summary>
        /// Builds the same category, SPName and ggxh filters as GetProductsByParamsCount, then
        /// pages in the database.
        /// </summary>
        public Product[] GetProductsByParams(Guid[] id, string strSpName, string strGgxh, int iPageNum, int iPageCount)
        {
            Product[] retValue;
            using (ProductDataClassesDataContext SJML = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                SJML.ObjectTrackingEnabled = false;
                XElement tmpXNode = CommondityItems;
                var tmpObjects = SJML.TSPBaseInfo.AsQueryable();
                bool canNotFind = false;
                List<XElement> tmpElementList = new List<XElement>();
                foreach (Guid item in id)
                {
                    if (item.Equals(Guid.Empty))//如果为空则为全部材料信息
                    {
                        tmpElementList.Add(tmpXNode);
                        canNotFind = true;
                        break;
                    }
                    var tmpXElement = tmpXNode.Descendants("Item").Where(d => d.Attribute("ID").Value.Equals(item.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    if (tmpXElement != null)
                    {
                        tmpElementList.Add(tmpXElement);
                    }
                }
                if (!canNotFind)
                {
                    var tmpSortList = new List<Guid>();
                    tmpSortList.AddRange(tmpElementList.DescendantsAndSelf("Item").Select(d => new Guid(d.Attribute("ID").Value)));

                    tmpObjects = tmpObjects.Where(d => tmpSortList.Contains(d.SPSortID));
                }

                if (!String.IsNullOrEmpty(strSpName))
                {
                    tmpObjects = tmpObjects.Where(d => SqlMethods.Like(d.SPName, "%" + strSpName + "%"));
                }
                if (!String.IsNullOrEmpty(strGgxh))
                {
                    tmpObjects = tmpObjects.Where(d => SqlMethods.Like(d.ggxh, "%" + strGgxh + "%"));
                }



                // Same paging rule as the in-memory GetAllProducts: -1 or a non-positive page size
                // returns everything, otherwise pages are 1-based.
                if (iPageNum == -1 || iPageCount <= 0)
                {
                    retValue = tmpObjects.Select(d => new Product(d)).ToArray();
                }
                else
                {
                    retValue = tmpObjects.Skip(iPageCount * (iPageNum - 1)).Take(iPageCount).Select(d => new Product(d)).ToArray();
                }

            }
            return retValue;
        }
        #endregion

        public static ProductTree Instance
        {
            get
            {
                // Double-checked creation. The first caller builds the whole tree from the
                // database while holding the shared lock, blocking UpdateData and CommondityItems
                // readers on every object until it finishes.
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new ProductTree();
                        }
                    }
                }
                return _instance;
            }
        }

        public XElement ToXElement()
        {
            // The root ID is the Guid.Empty string, which UpdateData relies on to recognise
            // top-level categories.
            var tmpItemRoot = new XElement("ProductRoot", //树根
                   new XAttribute("ID", Guid.Empty.ToString()), new XAttribute("Name", "材料大类"));
            // Top-level categories are added in the Index order returned by GetRootItems.
            ProductTreeItem[] itemArray = GetRootItems();//根节点
            foreach (var item in itemArray)
            {
                tmpItemRoot.Add(item.ToXElement());
            }
            return tmpItemRoot;
        }
    }
}
