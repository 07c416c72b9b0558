/*
 * Represents a product row and moves it between the database, XML and the shared ProductTree. A
 * Product is built from a LINQ to SQL TSPBaseInfo row (as GetItem does), from an XML element, or
 * empty, and ToXElement writes the XML form back. Update inserts when ID is Guid.Empty and
 * otherwise updates the existing row, while Delete removes the row and its fee rows. Each
 * successful write then calls ProductTree.Instance.UpdateData with the matching OperationMode.
 * Every database method opens and disposes its own data context on Common.ConnectionString, and
 * ParentSort keeps a lazily loaded category node in step with SPSortID.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace JALSALIA.Commodity
{
    public class Product
    {
        #region product 实体

        /// <summary>
        /// 获取或设置一个值表明该商品的ID
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的规格
        /// </summary>
        public string Specification { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的助记码
        /// </summary>
        public string Mnemonic { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的分类ID
        /// </summary>
        public Guid SPSortID { get; set; }
        /// <summary>
        /// 获取一个值表明该商品的完整名称
        /// </summary>
        public string FullName { get { return this.Name + (string.IsNullOrEmpty(this.Specification) ? "" : "[" + this.Specification + "]"); } }

        /// <summary>
        /// Cache for ParentSort; it is not cleared when SPSortID changes, so the getter checks its
        /// ID before reusing it.
        /// </summary>
        ProductTreeItem _spSortParent = null;
        /// <summary>
        /// 获取或设置一个值表明该服务商品所在类别的父节点
        /// </summary>
        public ProductTreeItem ParentSort
        {
            get
            {
                // Reloads when nothing is cached or the cached node belongs to another category,
                // e.g. after SPSortID is set directly; if the lookup yields null, the next read
                // tries again.
                if (_spSortParent == null || !_spSortParent.ID.Equals(this.SPSortID))
                {
                    // An empty SPSortID means no category: null is returned, and any old cached
                    // node is left in place but ignored.
                    if (this.SPSortID.Equals(Guid.Empty)) { return null; }
                    _spSortParent = ProductTreeItem.GetItem(this.SPSortID); return _spSortParent;
                }
                return _spSortParent;
            }
            set
            {
                // Setting the node also sets SPSortID, so the getter and the key stay consistent;
                // null clears SPSortID to Guid.Empty.
                _spSortParent = value; if (_spSortParent == null) { this.SPSortID = Guid.Empty; }
                else { this.SPSortID = _spSortParent.ID; }
            }
        }

        /// <summary>
        /// 获取或设置一个值表明该商品规格使用的单位
        /// </summary>
        public string MeasureUnit { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的售价
        /// </summary>
        public decimal CommodityPrice { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的执行价格
        /// </summary>
        public decimal ZyPrice { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的描述
        /// </summary>
        public string Explain { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的图片路径
        /// </summary>
        public string ImagePath { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品是否有效
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的安全数量低限值
        /// </summary>
        public decimal SafeMinValue { get; set; }
        /// <summary>
        /// 获取或设置一个值表明该商品的安全数量高限值
        /// </summary>
        public decimal SafeMaxValue { get; set; }

        /// <summary>
        /// 换算系数
        /// </summary>
        public decimal Hsxs { get; set; }
        /// <summary>
        /// 换算的单位名称
        /// </summary>
        public string Hsdw { get; set; }
        /// <summary>
        /// 是否是汇总材料
        /// </summary>
        public bool IsSummarizing { get; set; }
        /// <summary>
        /// 是否是组合材料
        /// </summary>
        public bool IsCombination { get; set; }
        /// <summary>
        /// 诊疗类别ID
        /// </summary>
        public Guid ZJ_TJLB { get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Both deletes are queued and sent by one SubmitChanges, which LINQ to SQL runs in a
            // single transaction when none is active, so the product row and its fee rows are
            // removed together.
            using (ProductDataClassesDataContext ProductDataContext = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                ProductDataContext.TSPBaseInfo.DeleteAllOnSubmit(from p in ProductDataContext.TSPBaseInfo where p.SPID == this.ID select p);
                //删除费用表中的数据
                ProductDataContext.TCS_SPFYList.DeleteAllOnSubmit(from d in ProductDataContext.TCS_SPFYList where d.SPID == this.ID select d);
                ProductDataContext.SubmitChanges();
                // The tree is told only after the submit succeeds. If SubmitChanges throws, the
                // exception propagates and the tree stays as it was, so true is the only value
                // ever returned.
                ProductTree.Instance.UpdateData(this, OperationMode.Delete); return true;
            }
        }
        /// <summary>
        /// 初始化 - from LinqToSql Entity
        /// </summary>
        /// <param name="tmpTSPBaseInfo"></param>
        internal Product(TSPBaseInfo tmpTSPBaseInfo)
        {
            this.Explain = tmpTSPBaseInfo.explain;
            this.ID = tmpTSPBaseInfo.SPID;
            this.ImagePath = tmpTSPBaseInfo.imagepath;
            // The table stores a stop flag, so IsEnabled is its negation; Update writes it back
            // the same way.
            this.IsEnabled = !tmpTSPBaseInfo.stopflag;
            this.MeasureUnit = tmpTSPBaseInfo.jldw;
            this.Mnemonic = tmpTSPBaseInfo.mnemonic;
            this.Name = tmpTSPBaseInfo.SPName;
            this.CommodityPrice = tmpTSPBaseInfo.SPPrice;
            this.SafeMaxValue = tmpTSPBaseInfo.safeMaxValue;
            this.SafeMinValue = tmpTSPBaseInfo.safeMinValue;
            this.ZyPrice = tmpTSPBaseInfo.zyPrice;
            this.Specification = tmpTSPBaseInfo.ggxh;
            this.SPSortID = tmpTSPBaseInfo.SPSortID;
            this.Hsxs = tmpTSPBaseInfo.hsxs;
            this.Hsdw = tmpTSPBaseInfo.hsdw;
            this.IsSummarizing = tmpTSPBaseInfo.isSummarizing;
            this.IsCombination = tmpTSPBaseInfo.isCombination;
            this.ZJ_TJLB = tmpTSPBaseInfo.TJLB;
        }
        /// <summary>
        /// 初始化 - from xml
        /// </summary>
        /// <param name="element"></param>
        internal Product(XElement element)
        {
            // Every attribute must be present, since Attribute returns null for a missing one and
            // reading Value then throws. Numbers, flags and GUIDs throw FormatException when they
            // don't parse. FullName, which ToXElement writes, is not read here because it is
            // derived from Name and Specification.
            this.Explain = element.Attribute("Explain").Value;
            this.ID = new Guid(element.Attribute("ID").Value);
            this.ImagePath = element.Attribute("ImagePath").Value;
            this.IsEnabled = bool.Parse(element.Attribute("IsEnabled").Value);
            this.MeasureUnit = element.Attribute("MeasureUnit").Value;
            this.Mnemonic = element.Attribute("Mnemonic").Value;
            this.Name = element.Attribute("Name").Value;
            // decimal.Parse uses the current culture, matching the current-culture ToString calls
            // in ToXElement, so a round trip is consistent only within one culture.
            this.CommodityPrice = decimal.Parse(element.Attribute("CommodityPrice").Value);
            this.SafeMaxValue = decimal.Parse(element.Attribute("SafeMaxValue").Value);
            this.SafeMinValue = decimal.Parse(element.Attribute("SafeMinValue").Value);
            this.ZyPrice = decimal.Parse(element.Attribute("ZyPrice").Value);
            this.Specification = element.Attribute("Specification").Value;
            this.SPSortID = new Guid(element.Attribute("SPSortID").Value);
            this.Hsxs = decimal.Parse(element.Attribute("Hsxs").Value);
            this.Hsdw = element.Attribute("Hsdw").Value;
            this.IsSummarizing = bool.Parse(element.Attribute("IsSummarizing").Value);
            this.IsCombination = bool.Parse(element.Attribute("IsCombination").Value);
            this.ZJ_TJLB = new Guid(element.Attribute("ZJ_TJLB").Value);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Product() { this.Explain = string.Empty; ID = Guid.Empty; ImagePath = string.Empty; IsEnabled = true; MeasureUnit = string.Empty; Mnemonic = string.Empty; Name = string.Empty; CommodityPrice = decimal.Zero; SafeMaxValue = decimal.Zero; SafeMinValue = decimal.Zero; ZyPrice = decimal.Zero; Specification = string.Empty; SPSortID = Guid.Empty; Hsxs = 1; Hsdw = ""; IsSummarizing = false; IsCombination = false; ZJ_TJLB = Guid.Empty; }
        /// <summary>
        /// 获取指定ID的商品信息
        /// </summary>
        /// <param name="itemID">商品ID</param>
        /// <returns>Product实例</returns>
        public static Product GetItem(Guid itemID)
        {
            using (ProductDataClassesDataContext ProductDataContext = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                // Tracking is off because the row is only read into a new Product; FirstOrDefault
                // returns null when no row has that ID.
                ProductDataContext.ObjectTrackingEnabled = false;
                return (from d in ProductDataContext.TSPBaseInfo where d.SPID.Equals(itemID) select new Product(d)).FirstOrDefault();
            }
        }
        /// <summary>
        /// 将当前商品信息对象写入XML元素
        /// </summary>
        /// <returns>XElement</returns>
        public XElement ToXElement()
        {
            // Each string property must be non-null here, since XAttribute throws
            // ArgumentNullException for a null value; the parameterless constructor sets them all
            // to empty strings. Prices are written with two decimals and Hsxs with at most two, so
            // 12.347 becomes 12.35 and 0.333 becomes 0.33 after a round trip. Flags are written as
            // true or false, which bool.Parse accepts, and GUIDs are lower-cased.
            XElement e = new XElement
                (
                    "Product",
                    new XAttribute("ID", this.ID.ToString().ToLower()),
                    new XAttribute("Name", this.Name),
                    new XAttribute("Explain", this.Explain),
                    new XAttribute("ImagePath", this.ImagePath),
                    new XAttribute("IsEnabled", this.IsEnabled),
                    new XAttribute("MeasureUnit", this.MeasureUnit),
                    new XAttribute("Mnemonic", this.Mnemonic),
                    new XAttribute("CommodityPrice", this.CommodityPrice.ToString("0.00")),
                    new XAttribute("SafeMaxValue", this.SafeMaxValue.ToString()),
                    new XAttribute("SafeMinValue", this.SafeMinValue.ToString()),
                    new XAttribute("ZyPrice", this.ZyPrice.ToString("0.00")),
                    new XAttribute("Specification", this.Specification),
                    new XAttribute("SPSortID", this.SPSortID.ToString().ToLower()),
                    new XAttribute("FullName", this.FullName),
                    new XAttribute("Hsxs", this.Hsxs.ToString("0.##")),
                    new XAttribute("Hsdw", this.Hsdw),
                    new XAttribute("IsSummarizing", this.IsSummarizing),
                    new XAttribute("IsCombination", this.IsCombination),
                    new XAttribute("ZJ_TJLB", this.ZJ_TJLB.ToString().ToLower())
                );
            return e;
        }
        /// <summary>
        /// 添加或更新商品成员
        /// </summary>
        public void Update()
        {
            using (ProductDataClassesDataContext ProductDataContext = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                TSPBaseInfo tmp = null;
                if (this.ID.Equals(Guid.Empty))      //如果为保留键,则把该商品创建到数据库
                {
                    // New record: every field is copied into a fresh row, and the key comes from
                    // JALSALIA.Common.ID.NewID(), not from this object.
                    tmp = new TSPBaseInfo(); tmp.explain = this.Explain;
                    tmp.ggxh = this.Specification; tmp.imagepath = this.ImagePath;
                    tmp.jldw = this.MeasureUnit; tmp.SPPrice = this.CommodityPrice;
                    tmp.mnemonic = this.Mnemonic; tmp.safeMaxValue = this.SafeMaxValue;
                    tmp.safeMinValue = this.SafeMinValue; tmp.zyPrice = this.ZyPrice;
                    tmp.SPID = JALSALIA.Common.ID.NewID(); tmp.SPName = this.Name;
                    tmp.SPSortID = this.SPSortID; tmp.stopflag = !this.IsEnabled;
                    tmp.hsxs = this.Hsxs; tmp.hsdw = this.Hsdw;
                    tmp.isSummarizing = this.IsSummarizing; tmp.isCombination = this.IsCombination;
                    tmp.TJLB = this.ZJ_TJLB;
                    ProductDataContext.TSPBaseInfo.InsertOnSubmit(tmp); ProductDataContext.SubmitChanges();
                    // Copying SPID back into ID means a second Update call takes the update branch
                    // instead of inserting a duplicate; the tree is told Insert only after the row
                    // is saved.
                    this.ID = tmp.SPID; ProductTree.Instance.UpdateData(this, OperationMode.Insert);
                }
                else
                {
                    // Existing record: the tracked row is loaded, overwritten field by field, and
                    // then saved by SubmitChanges.
                    tmp = (from p in ProductDataContext.TSPBaseInfo where p.SPID.Equals(this.ID) select p).FirstOrDefault();
                    // If no row has this ID, nothing is written, the tree is not notified and no
                    // error is raised.
                    if (tmp != null)
                    {
                        tmp.explain = this.Explain;
                        tmp.ggxh = this.Specification; tmp.imagepath = this.ImagePath;
                        tmp.jldw = this.MeasureUnit; tmp.SPPrice = this.CommodityPrice;
                        tmp.mnemonic = this.Mnemonic; tmp.safeMaxValue = this.SafeMaxValue;
                        tmp.safeMinValue = this.SafeMinValue; tmp.zyPrice = this.ZyPrice;
                        tmp.SPName = this.Name; tmp.SPSortID = this.SPSortID;
                        tmp.stopflag = !this.IsEnabled;
                        tmp.hsxs = this.Hsxs; tmp.hsdw = this.Hsdw;
                        tmp.isSummarizing = this.IsSummarizing; tmp.isCombination = this.IsCombination;
                        tmp.TJLB = this.ZJ_TJLB;
                        ProductDataContext.SubmitChanges();
                        ProductTree.Instance.UpdateData(this, OperationMode.Update);
                    }
                }
            }
        }
        /// <summary>
        /// 根据商品ID获取该商品的费用
        /// </summary>
        /// <returns></returns>
        public List<TCS_SPFYList> GetSPFYDetail()
        {
            using (ProductDataClassesDataContext ProductDataContext = new ProductDataClassesDataContext(Common.ConnectionString))
            {
                ProductDataContext.ObjectTrackingEnabled = false;
                // ToList runs the query before the context is disposed at the end of the using
                // block. The returned rows are untracked, so editing them saves nothing, and an
                // empty list means the product has no fee rows.
                return ProductDataContext.TCS_SPFYList.Where(d => d.SPID.Equals(ID)).ToList();
            }
        }
        #endregion
    }
}
