/*
 * Represents one node of a product category tree stored in the TSPFL table. Each row's ParentID
 * holds the concatenated IDs of all its ancestors, so a node's direct children have ParentID equal
 * to its own ParentID plus its ID, and all its descendants start with that string. Reads open a
 * fresh data context with tracking turned off. Inserts, updates and deletes submit through their
 * own context and then pass the changed node to ProductTree.Instance.UpdateData. Products are
 * linked through TSPBaseInfo.SPSortID, and product queries across a whole subtree are delegated to
 * ProductTree.
 */
using Newtonsoft.Json;
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace JALSALIA.Commodity
{
    /// <summary>
    /// 商品分类树节点
    /// </summary>
    public class ProductTreeItem
    {
        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete()
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                // Selects this node by its ID plus every descendant at any depth, because each
                // descendant's path begins with ParentID + ID and the LIKE "%" matches any
                // remaining ancestors.
                var lstTSPFL = dcJALSALIA.TSPFL.Where(p => p.SPSortID == ID || SqlMethods.Like(p.ParentID, ParentID + ID.ToString() + "%")).ToList();

                if (lstTSPFL.Count() > 0)
                {
                    // The products in every category that is about to go are queued for deletion
                    // in the same SubmitChanges, so no product is left pointing at a removed
                    // category.
                    var lstIDs = lstTSPFL.Select(d => d.SPSortID).ToList();
                    var lstTSPBaseInfo = dcJALSALIA.TSPBaseInfo.Where(d => lstIDs.Contains(d.SPSortID)).ToList();

                    if (lstTSPBaseInfo.Count() > 0)
                    {
                        dcJALSALIA.TSPBaseInfo.DeleteAllOnSubmit(lstTSPBaseInfo);
                    }

                    dcJALSALIA.TSPFL.DeleteAllOnSubmit(lstTSPFL);
                    dcJALSALIA.SubmitChanges();

                    // ProductTree is told only when rows were actually found; the method still
                    // returns true when nothing matched.
                    ProductTree.Instance.UpdateData(this, OperationMode.Delete);
                }

                return true;
            }
        }

        /// <summary>
        /// 获取子节点
        /// </summary>
        /// <returns>所有子节点数组</returns>
        public ProductTreeItem[] GetChilds()
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                // This is a read-only query, so change tracking is off and the returned items are
                // detached copies of the rows.
                dcJALSALIA.ObjectTrackingEnabled = false;
                // Matches only direct children by exact path equality (deeper descendants have
                // longer paths) and returns them in Index order.
                return (from p in dcJALSALIA.TSPFL where p.ParentID.Equals(ParentID + ID.ToString().ToLower()) orderby p.Index select new ProductTreeItem(p)).ToArray();
            }
        }

        /// <summary>
        /// 获取父节点
        /// </summary>
        /// <returns>父节点对象</returns>
        public ProductTreeItem GetParent()
        {
            if (string.IsNullOrEmpty(ParentID))
                return null;

            // Turns the path string into the Guid of the parent row, which is then looked up by
            // SPSortID; null is returned if no such row exists.
            Guid tmpParentID = JALSALIA.Common.ID.GetParentIdByParent(ParentID);
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                dcJALSALIA.ObjectTrackingEnabled = false;
                TSPFL tmpTSPFL = dcJALSALIA.TSPFL.Where(p => p.SPSortID.Equals(tmpParentID)).FirstOrDefault();
                return tmpTSPFL != null ? new ProductTreeItem(tmpTSPFL) : null;
            }
        }

        /// <summary>
        /// 添加子节点
        /// </summary>
        public void InsertChild(ProductTreeItem item)
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                // A child passed in with an empty ID gets a fresh one, and that ID is written back
                // into the caller's item.
                if (item.ID.Equals(Guid.Empty))
                    item.ID = JALSALIA.Common.ID.NewID();

                TSPFL tmpTSPFL = new TSPFL();
                tmpTSPFL.SPSortID = item.ID;
                tmpTSPFL.ParentID = ParentID + ID.ToString();
                tmpTSPFL.SPSortName = item.Name;
                // GetChilds runs in its own context before the insert is submitted, so it counts
                // only the existing siblings; with three children the new one gets Index 4.
                tmpTSPFL.Index = GetChilds().Count() + 1;

                dcJALSALIA.TSPFL.InsertOnSubmit(tmpTSPFL);
                dcJALSALIA.SubmitChanges();

                // ProductTree receives a new item built from the saved row rather than the
                // caller's object, whose ParentID and Index are left unchanged.
                ProductTree.Instance.UpdateData(new ProductTreeItem(tmpTSPFL), OperationMode.Insert);
            }
        }

        /// <summary>
        /// 添加产品
        /// </summary>
        public void AddProduct(Product item)
        {
            // Moves the product into this category and saves it through the product's own Update.
            item.SPSortID = ID;
            item.Update();
        }

        /// <summary>
        /// 删除产品
        /// </summary>
        public void RemoveProduct(Product item)
        {
            // Deletes the product outright, whether or not it belongs to this category.
            item.Delete();
        }

        #region 构造函数
        /// <summary>
        /// 用商品分类树初始化
        /// </summary>
        internal ProductTreeItem(TSPFL tmpTSPFL)
        {
            ID = tmpTSPFL.SPSortID;
            ParentID = tmpTSPFL.ParentID;
            Name = tmpTSPFL.SPSortName;
            Index = tmpTSPFL.Index;
        }
        #endregion

        #region 静态方法
        public ProductTreeItem()
        {
            ID = JALSALIA.Common.ID.Empty;
            ParentID = string.Empty;
            Name = string.Empty;
            Index = 0;
        }
        public static ProductTreeItem GetItem(Guid itemID)
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                dcJALSALIA.ObjectTrackingEnabled = false;
                // Yields null when no row has this ID.
                return (from d in dcJALSALIA.TSPFL where d.SPSortID.Equals(itemID) select new ProductTreeItem(d)).FirstOrDefault();
            }
        }
        #endregion

        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="item">目标节点</param>
        public void MoveTo(ProductTreeItem item)
        {
            // Makes this node a direct child of the target; Update then rewrites the paths of this
            // node's whole subtree. Index keeps its old value.
            ParentID = item.ParentID + item.ID.ToString();
            Update();
        }

        /// <summary>
        /// 设置顺序
        /// </summary>
        /// <param name="index">顺序号</param>
        public void SetOrder(int index)
        {
            // Only this node's Index is stored; siblings keep their numbers.
            Index = index;
            Update();
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        public Product[] GetProducts()
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                dcJALSALIA.ObjectTrackingEnabled = false;
                return (from d in dcJALSALIA.TSPBaseInfo where d.SPSortID.Equals(ID) select new Product(d)).ToArray();
            }
        }

        public Product[] GetAllProducts()
        {
            return ProductTree.Instance.GetAllProducts(ID);
        }

        public int GetAllProductCount(string strPattern)
        {
            return ProductTree.Instance.GetAllProductCount(ID, strPattern);
        }

        public Product[] GetAllProducts(string strPattern, int iPageNum, int iPageCount)
        {
            return ProductTree.Instance.GetAllProducts(ID, strPattern, iPageNum, iPageCount);
        }

        #region 转换为XElement
        /// <summary>
        /// 转换为XElement
        /// </summary>
        /// <returns>XElement</returns>
        public XElement ToXElement()
        {
            // Recursive: child categories are added before this node's products, and each level
            // runs its own child and product queries.
            XElement retValue = new XElement("Item", new XAttribute("ID", ID.ToString().ToLower()), new XAttribute("Name", Name), new XAttribute("Index", Index));
            foreach (ProductTreeItem item in GetChilds())
                retValue.Add(item.ToXElement());

            Product[] tmpProduct = GetProducts();
            for (int i = 0; i < tmpProduct.Length; i++)
            {
                Product item = tmpProduct[i];
                retValue.Add(item.ToXElement());
            }

            return retValue;
        }
        #endregion // End ToXElement

        #region 更新
        public bool Update()
        {
            using (ProductDataClassesDataContext dcJALSALIA = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                TSPFL tmpTSPFL = null;

                // An empty ID means the node is not yet stored, so a new row is inserted instead
                // of an existing one being updated.
                if (ID.Equals(Guid.Empty))
                {
                    tmpTSPFL = new TSPFL();
                    tmpTSPFL.SPSortID = JALSALIA.Common.ID.NewID();
                    tmpTSPFL.ParentID = ParentID;
                    tmpTSPFL.SPSortName = Name;
                    // The new row goes last among its siblings: the root count is used when
                    // GetParent finds no parent row, otherwise the parent's child count, each plus
                    // one.
                    ProductTreeItem tmpItem = GetParent();
                    if (tmpItem == null)
                        tmpTSPFL.Index = ProductTree.Instance.GetRootItems().Count() + 1;
                    else
                        tmpTSPFL.Index = tmpItem.GetChilds().Count() + 1;

                    dcJALSALIA.TSPFL.InsertOnSubmit(tmpTSPFL);
                    dcJALSALIA.SubmitChanges();

                    // The generated ID and Index are copied back so this object matches the saved
                    // row before ProductTree is notified.
                    ID = tmpTSPFL.SPSortID;
                    Index = tmpTSPFL.Index;

                    ProductTree.Instance.UpdateData(this, OperationMode.Insert);

                    return true;
                }
                else
                {
                    tmpTSPFL = dcJALSALIA.TSPFL.Where(p => p.SPSortID.Equals(ID)).FirstOrDefault();
                    if (tmpTSPFL != null)
                    {
                        // Rewrites every descendant path before the node's own ParentID is
                        // overwritten, because both the LIKE prefix and the Substring length use
                        // the old path. Example: old ParentID "A", ID "B", grandchild path "ABC",
                        // new ParentID "X" gives "X" + "BC" = "XBC".
                        foreach (TSPFL tmpChild in dcJALSALIA.TSPFL.Where(p => SqlMethods.Like(p.ParentID, tmpTSPFL.ParentID + ID.ToString() + "%")).ToList())//下级分类的路径随之改变
                            tmpChild.ParentID = ParentID + tmpChild.ParentID.Substring(tmpTSPFL.ParentID.Length);
                        tmpTSPFL.ParentID = ParentID;
                        tmpTSPFL.SPSortName = Name;
                        tmpTSPFL.Index = Index;

                        dcJALSALIA.SubmitChanges();

                        ProductTree.Instance.UpdateData(this, OperationMode.Update);

                        return true;
                    }
                }

                // Reached only when a non-empty ID has no matching row; nothing is written and
                // ProductTree is not notified.
                return false;
            }
        }
        #endregion // End Update

        public Guid ID { get; set; }
        /// <summary>
        /// Concatenated ancestor IDs; an empty string marks a root node.
        /// </summary>
        public string ParentID { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
    }
}
