/*
 * Tests cover the product category tree, products and their cached XML copy, product search with
 * paging, and CommodityHelper's stock-in and stock-out bill lists. ProductTree.Instance holds an
 * XElement tree of categories and products. AssertCachedAsInDatabase compares that copy with a
 * freshly constructed ProductTree, so it shows that each change kept the cached copy in step.
 * Bills are written directly through the LINQ to SQL data context and then read back through the
 * helper's filtered, paged queries. CommodityDictionaryTests only maps kind codes to labels.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using JALSALIA.Commodity;
using Xunit;

namespace Enterprise.Tests
{
    // 商品: category tree, products, product search and the stock-in/out bill lists, against the stand-in
    [Collection("Database")]
    public class CommodityTests
    {
        /// <summary>
        /// Root categories are inserted through the shared tree instance, so its cache sees them.
        /// </summary>
        private static ProductTreeItem Root(string name)
        {
            ProductTreeItem item = new ProductTreeItem { Name = name };
            ProductTree.Instance.InsertRootItem(item);
            return item;
        }

        private static ProductTreeItem Child(ProductTreeItem parent, string name)
        {
            ProductTreeItem item = new ProductTreeItem { Name = name };
            parent.InsertChild(item);
            // The child is read back by ID, so callers get its stored state, such as Index.
            return ProductTreeItem.GetItem(item.ID);
        }

        private static Product Add(ProductTreeItem sort, string name, string spec)
        {
            // The unit and price are fixed here; the price 12.5 is checked later.
            Product p = new Product { Name = name, Specification = spec, MeasureUnit = "个", CommodityPrice = 12.5m };
            sort.AddProduct(p);
            return p;
        }

        private static XElement Cached(ProductTreeItem item, ProductTree tree)
        {
            // Single fails if the category is missing from the cache or appears twice.
            return tree.CommondityItems.Descendants("Item").Single(e => e.Attribute("ID").Value == item.ID.ToString());
        }

        // the cached subtree holds the same categories and products as one built afresh from the database
        private static void AssertCachedAsInDatabase(ProductTreeItem item)
        {
            // Each descendant is listed as element name and ID in document order, so order must
            // match too.
            Func<XElement, string[]> ids = e => e.Descendants().Select(d => d.Name + ":" + d.Attribute("ID").Value).ToArray();
            Assert.Equal(ids(Cached(item, new ProductTree())), ids(Cached(item, ProductTree.Instance)));
        }

        [Fact]
        public void CategoryTreeIsBuiltWithItsProductsAndCached()
        {
            ProductTreeItem tools = Root("五金");
            ProductTreeItem hand = Child(tools, "手动工具"), power = Child(tools, "电动工具");
            ProductTreeItem wrench = Child(hand, "扳手");
            Product p = Add(wrench, "活动扳手", "8寸");

            // Children keep their insertion order by Index.
            Assert.Equal(new[] { "手动工具", "电动工具" }, tools.GetChilds().OrderBy(c => c.Index).Select(c => c.Name));
            Assert.Equal(hand.ID, wrench.GetParent().ID);
            Assert.Null(tools.GetParent());
            Assert.Equal(p.ID, wrench.GetProducts().Single().ID);
            // FullName is the name followed by the specification in brackets.
            Assert.Equal("活动扳手[8寸]", tools.GetAllProducts().Single().FullName);
            XElement cached = Cached(tools, ProductTree.Instance);
            // The cache lists categories depth first: 手动工具, its child 扳手, and then 电动工具.
            Assert.Equal(new[] { "手动工具", "扳手", "电动工具" }, cached.Descendants("Item").Select(e => e.Attribute("Name").Value));
            AssertCachedAsInDatabase(tools);
            // Placing 手动工具 one past 电动工具's Index reverses them, and GetChilds returns them in that
            // new order without explicit sorting.
            hand.SetOrder(power.Index + 1);
            Assert.Equal(new[] { "电动工具", "手动工具" }, tools.GetChilds().Select(c => c.Name));
        }

        [Fact]
        public void MovedCategoryKeepsItsSubtree()
        {
            ProductTreeItem from = Root("旧类"), to = Root("新类");
            ProductTreeItem moved = Child(from, "中类"), leaf = Child(moved, "小类");
            Product p = Add(leaf, "螺丝", "M6");

            // Moving a category carries its whole subtree and its products along.
            moved.MoveTo(to);
            Assert.Empty(from.GetChilds());
            Assert.Equal(leaf.ID, to.GetChilds().Single().GetChilds().Single().ID);
            Assert.Equal(p.ID, to.GetAllProducts().Single().ID);
            AssertCachedAsInDatabase(to);

            // Deleting a category removes its descendants, their products and their cache entries.
            to.Delete();
            Assert.Null(ProductTreeItem.GetItem(leaf.ID));
            Assert.Null(Product.GetItem(p.ID));
            Assert.DoesNotContain(ProductTree.Instance.CommondityItems.Descendants("Item"), e => e.Attribute("ID").Value == leaf.ID.ToString());
        }

        [Fact]
        public void RootCategoriesAreNumberedInTurnAndReordered()
        {
            ProductTreeItem first = Root("甲"), second = Root("乙");
            // Roots are numbered in turn, and the stored Index matches the one in memory.
            Assert.Equal(first.Index + 1, second.Index);
            Assert.Equal(second.Index, ProductTreeItem.GetItem(second.ID).Index);
            first.Name = "甲一";
            // Updating the name keeps the cached order of the roots.
            first.Update();
            var cached = ProductTree.Instance.CommondityItems.Elements("Item").Select(e => e.Attribute("ID").Value).ToList();
            Assert.True(cached.IndexOf(first.ID.ToString()) < cached.IndexOf(second.ID.ToString()));

            first.SetOrder(second.Index + 1);
            var roots = ProductTree.Instance.GetRootItems().Select(r => r.ID).ToList();
            Assert.True(roots.IndexOf(second.ID) < roots.IndexOf(first.ID));
            // The cache's Index attribute follows SetOrder as well.
            Assert.Equal((second.Index + 1).ToString(), Cached(first, ProductTree.Instance).Attribute("Index").Value);
        }

        [Fact]
        public void ProductIsSavedUpdatedAndDeletedWithItsFees()
        {
            ProductTreeItem sort = Root("办公用品");
            Product p = Add(sort, "签字笔", "0.5mm");
            // GetItem reads a fresh copy, so the checks that follow see stored values.
            Product read = Product.GetItem(p.ID);
            Assert.Equal(12.5m, read.CommodityPrice);
            Assert.Equal(sort.ID, read.ParentSort.ID);

            read.Name = "中性笔";
            read.ZyPrice = 11m;
            read.Update();
            Assert.Equal(11m, Product.GetItem(p.ID).ZyPrice);
            Assert.Equal("中性笔", sort.GetAllProducts().Single().Name);
            ProductTreeItem other = Root("文具");
            // Changing ParentSort and calling Update moves the product from one category to the
            // other.
            read.ParentSort = other;
            read.Update();
            Assert.Empty(sort.GetAllProducts());
            Assert.Equal(p.ID, other.GetAllProducts().Single().ID);

            using (ProductDataClassesDataContext dc = new ProductDataClassesDataContext())
            {
                // A fee row is inserted directly, tied to the product and its original category.
                dc.TCS_SPFYList.InsertOnSubmit(new TCS_SPFYList { ID = Guid.NewGuid(), SPSortID = sort.ID, SPID = p.ID, FYID = Guid.NewGuid() });
                dc.SubmitChanges();
            }
            Assert.Single(read.GetSPFYDetail());
            // Removing the product also removes its fee rows.
            other.RemoveProduct(read);
            Assert.Null(Product.GetItem(p.ID));
            Assert.Empty(read.GetSPFYDetail());
            Assert.Empty(other.GetAllProducts());
        }

        [Fact]
        public void CachedProductNumbersReadBackUnderACommaDecimalCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so the cached numbers must read back under that
            // culture; the finally block restores the thread's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ProductTreeItem sort = Root("劳保");
                sort.AddProduct(new Product { Name = "手套", MeasureUnit = "双", CommodityPrice = 3.5m, ZyPrice = 3.25m, SafeMinValue = 2.5m, SafeMaxValue = 12.5m, Hsxs = 1.5m });
                Product cached = sort.GetAllProducts().Single();
                Assert.Equal(new[] { 3.5m, 3.25m, 2.5m, 12.5m, 1.5m }, new[] { cached.CommodityPrice, cached.ZyPrice, cached.SafeMinValue, cached.SafeMaxValue, cached.Hsxs });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // 耗材 > 纸张: 打印纸A4 in 耗材; 打印纸A3, 复印纸, 碳带 in 纸张
        private static ProductTreeItem[] Supplies()
        {
            ProductTreeItem sort = Root("耗材"), paper = Child(sort, "纸张");
            Add(sort, "打印纸A4", "70g");
            Add(paper, "打印纸A3", "80g");
            Add(paper, "复印纸", "70g");
            Add(paper, "碳带", "");
            return new[] { sort, paper };
        }

        [Fact]
        public void CachedProductsOfACategoryAreSearchedAndPaged()
        {
            ProductTreeItem[] sorts = Supplies();
            // A category's products include those of its subcategories, so this gives four.
            Assert.Equal(4, sorts[0].GetAllProducts().Length);
            // The name filter drops 碳带, leaving three products under 耗材 and two under 纸张.
            Assert.Equal(3, sorts[0].GetAllProductCount("纸"));
            Assert.Equal(2, sorts[1].GetAllProductCount("纸"));
            // In this search, the subcategory's products come before the parent's own: A3 and 复印纸
            // fill page 1 and A4 is on page 2.
            Assert.Equal(new[] { "打印纸A3", "复印纸" }, sorts[0].GetAllProducts("纸", 1, 2).Select(p => p.Name));
            Assert.Equal(new[] { "打印纸A4" }, sorts[0].GetAllProducts("纸", 2, 2).Select(p => p.Name));
            // Page -1 returns every match whatever the page size.
            Assert.Equal(3, sorts[0].GetAllProducts("纸", -1, 2).Length);
        }

        [Fact]
        public void ProductsAreSearchedByCategoriesNameAndSpecInPages()
        {
            ProductTreeItem[] sorts = Supplies();
            ProductTree tree = ProductTree.Instance;
            Guid[] top = { sorts[0].ID };
            Assert.Equal(3, tree.GetProductsCountByParams(top, "纸", null));
            // The spec filter matches part of the text: "0g" hits 70g and 80g but not 碳带's empty
            // spec.
            Assert.Equal(2, tree.GetProductsCountByParams(new[] { sorts[1].ID }, null, "0g"));
            Assert.Equal(1, tree.GetProductsCountByParams(top, "纸", "80"));
            // Guid.Empty searches every category, so rows from other tests can raise the count
            // above three.
            Assert.True(tree.GetProductsCountByParams(new[] { Guid.Empty }, "纸", null) >= 3);

            Product[] first = tree.GetProductsByParams(top, "纸", null, 1, 2), second = tree.GetProductsByParams(top, "纸", null, 2, 2);
            Assert.Equal(new[] { 2, 1 }, new[] { first.Length, second.Length });
            // The order across pages is not pinned, so the names are compared after an ordinal
            // sort.
            Assert.Equal(new[] { "复印纸", "打印纸A3", "打印纸A4" }, first.Concat(second).Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(3, tree.GetProductsByParams(top, "纸", null, -1, 0).Length);
        }

        private static void Save(params object[] rows)
        {
            using (ProductDataClassesDataContext dc = new ProductDataClassesDataContext())
            {
                foreach (object row in rows)
                {
                    // The table is chosen from each row's runtime type, so mixed entity kinds can
                    // go in one submit.
                    dc.GetTable(row.GetType()).InsertOnSubmit(row);
                }
                dc.SubmitChanges();
            }
        }

        private static TSPRKB StockIn(Guid op, string no, DateTime date, Guid gys)
        {
            return new TSPRKB { RKDID = Guid.NewGuid(), RKDJH = no, RKSJ = date, rkxz = 1, GysID = gys, @operator = op, operatorTime = date };
        }

        private static TSPCKB StockOut(Guid op, string no, DateTime date, Guid? rkdid)
        {
            return new TSPCKB { CKDID = Guid.NewGuid(), CKDJH = no, CKSJ = date, CKXZ = 1, @operator = op, operatorTime = date, RKDID = rkdid };
        }

        private static string[] Column(DataView view, string name)
        {
            return view.Cast<DataRowView>().Select(r => r[name].ToString()).ToArray();
        }

        [Fact]
        public void StockInAndOutBillsAreListedByFiltersInPages()
        {
            Guid op = Guid.NewGuid(), gys = Guid.NewGuid();
            // Bill numbers RK-01 to RK-03 and CK-01 and CK-02 belong to op; RK-04 belongs to
            // another operator and RK-03 has another supplier.
            Save(StockIn(op, "RK-01", new DateTime(2024, 1, 5, 9, 0, 0), gys), StockIn(op, "RK-02", new DateTime(2024, 1, 31, 17, 0, 0), gys),
                StockIn(op, "RK-03", new DateTime(2024, 2, 1), Guid.NewGuid()), StockIn(Guid.NewGuid(), "RK-04", new DateTime(2024, 1, 6), gys),
                StockOut(op, "CK-01", new DateTime(2024, 1, 6), null), StockOut(op, "CK-02", new DateTime(2024, 3, 1), null));

            Assert.Equal(3, CommodityHelper.GetStoringOrderRecordCountByParams(op, null, null, null, null));
            // The end day counts in full: RK-02, timed late on that day, is included.
            Assert.Equal(2, CommodityHelper.GetStoringOrderRecordCountByParams(op, new DateTime(2024, 1, 5), new DateTime(2024, 1, 31), null, null));
            // "02" matches part of the bill number, and the supplier narrows the result to RK-02.
            Assert.Equal(1, CommodityHelper.GetStoringOrderRecordCountByParams(op, null, null, "02", gys));
            // false lists the newest bill first, and true lists the oldest first.
            Assert.Equal(new[] { "RK-03", "RK-02" }, Column(CommodityHelper.GetStoringOrderRecordsByParams(op, null, null, "RK", null, false, 1, 2), "RKDJH"));
            Assert.Equal(new[] { "RK-01" }, Column(CommodityHelper.GetStoringOrderRecordsByParams(op, null, null, "RK", null, false, 2, 2), "RKDJH"));
            Assert.Equal(new[] { "RK-01", "RK-02" }, Column(CommodityHelper.GetStoringOrderRecordsByParams(op, null, null, null, gys, true, -1, 0), "RKDJH"));

            Assert.Equal(1, CommodityHelper.GetOutboundOrderRecordCountByParams(op, null, new DateTime(2024, 2, 1), null, null));
            Assert.Equal(new[] { "CK-01", "CK-02" }, Column(CommodityHelper.GetOutboundOrderRecordsByParams(op, null, null, "CK-0", null, true, 1, 5), "CKDJH"));
            // rowNum numbers rows across pages, so page 2 of size 1 starts at 2.
            Assert.Equal(new[] { "2" }, Column(CommodityHelper.GetOutboundOrderRecordsByParams(op, null, null, null, null, true, 2, 1), "rowNum"));
        }

        [Fact]
        public void StockInBillsStayOpenUntilIssuedOrWrittenOff()
        {
            Guid op = Guid.NewGuid(), sp = Guid.NewGuid();
            // 每张入库单一行 10 件: 未出库 / 全部出库 / 出库 6 件 / 出库 6 件并报损 4 件
            foreach (var bill in new[] { new { No = "RK-A", Out = 0m, Damaged = 0m }, new { No = "RK-B", Out = 10m, Damaged = 0m },
                new { No = "RK-C", Out = 6m, Damaged = 0m }, new { No = "RK-D", Out = 6m, Damaged = 4m } })
            {
                TSPRKB rk = StockIn(op, bill.No, new DateTime(2024, 5, 1), Guid.Empty);
                TSPRKMXB line = new TSPRKMXB { mxid = Guid.NewGuid(), rkdid = rk.RKDID, spid = sp, zynum = 10, jldw = "个", hsdw = "个", hsxs = 1 };
                Save(rk, line);
                if (bill.Out > 0)
                {
                    TSPCKB ck = StockOut(op, "CK" + bill.No, new DateTime(2024, 5, 2), rk.RKDID);
                    Save(ck, new TSPCKMXB { MXID = Guid.NewGuid(), CKDID = ck.CKDID, SPID = sp, collect_num = bill.Out, jldw = "个", hsdw = "个", hsxs = 1 });
                }
                if (bill.Damaged > 0)
                {
                    Save(new TDamageInfo { shID = Guid.NewGuid(), rkmxID = line.mxid, spid = sp, shsl = bill.Damaged, @operator = op, operatorName = "张三", bhsj = new DateTime(2024, 5, 3) });
                }
            }

            // A bill stays open while stock remains on it: RK-A has 10 left and RK-C has 4, while
            // RK-B is fully issued and RK-D's 6 issued plus 4 written off uses up all 10.
            Assert.Equal(2, CommodityHelper.GetNoGhStoringOrderRecordCountByParams(op, null, null, null, null));
            Assert.Equal(new[] { "RK-A", "RK-C" }, Column(CommodityHelper.GetNoGhStoringOrderRecordsByParams(op, null, null, "RK-", null, true, -1, 0), "RKDJH").OrderBy(n => n));
            // With the same start and end day, both open bills match, and page 2 of size 1 holds
            // one of them.
            Assert.Single(CommodityHelper.GetNoGhStoringOrderRecordsByParams(op, new DateTime(2024, 5, 1), new DateTime(2024, 5, 1), null, null, true, 2, 1).Cast<DataRowView>());
        }
    }

    public class CommodityDictionaryTests
    {
        [Fact]
        public void KindCodesReadAsLabels()
        {
            Assert.Equal("调拨入库", SystemDictionary.GetDisplayText(SystemDictionary.StoringNature, (int)StoringNature.Allocate));
            Assert.Equal("商品报损", SystemDictionary.GetDisplayText(SystemDictionary.OutboundNature, (int)OutboundNature.Damage));
            // An unknown code gives an empty label.
            Assert.Equal("", SystemDictionary.GetDisplayText(SystemDictionary.StoringNature, 9));
        }
    }
}
