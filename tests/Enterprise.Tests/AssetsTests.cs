/*
 * Tests cover asset types, parameters, purviews, devices with their logs, and the report catalog
 * helpers. Writes go through the asset classes, and results are read back directly with SqlClient
 * on the fixture's connection string. LastId takes max(id) to find the row just added, so each
 * test reads it immediately after its own insert.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Applications.ReportDesigner;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class AssetsTests
    {
        /// <summary>
        /// The fixture is kept only for its connection string.
        /// </summary>
        private readonly Database db;

        public AssetsTests(Database db)
        {
            this.db = db;
        }

        /// <summary>
        /// Opens a new connection per call and returns the first cell; Convert.ToString turns null
        /// or DBNull into an empty string.
        /// </summary>
        private string Scalar(string sql)
        {
            using (SqlConnection conn = new SqlConnection(db.ConnectionString))
            {
                conn.Open();
                return Convert.ToString(new SqlCommand(sql, conn).ExecuteScalar());
            }
        }

        private string LastId(string table)
        {
            return Scalar("select max(id) from " + table);
        }

        /// <summary>
        /// The lists are compared without regard to order, because the subtree queries return ids
        /// in no fixed order.
        /// </summary>
        private static string[] Sorted(string ids)
        {
            return ids.Split(',').OrderBy(s => s).ToArray();
        }

        [Fact]
        public void TypesAreAddedModifiedAndDeletedWithTheirWholeSubtree()
        {
            assetsType type = new assetsType();
            // AddNew returns the affected row count, and parent "0" makes a root type.
            Assert.Equal(1, type.AddNew("办公设备", "1", "0"));
            string root = LastId("app_assets_type");
            type.AddNew("电脑", "1", root);
            string pc = LastId("app_assets_type");
            type.AddNew("笔记本", "1", pc);
            string laptop = LastId("app_assets_type");
            // The apostrophe in the name is read back intact below, so quotes in names must
            // survive the SQL.
            type.AddNew("打印机's", "0", root);
            string printer = LastId("app_assets_type");
            type.AddNew("车辆", "1", "0");
            string cars = LastId("app_assets_type");

            Assert.Equal(1, type.Modify("台式电脑", "0", pc));
            Assert.Equal("台式电脑|0", Scalar("select typename + '|' + selectflag from app_assets_type where id=" + pc));
            Assert.Equal("打印机's", Scalar("select typename from app_assets_type where id=" + printer));

            // The result includes the given id as well as all its descendants; a leaf returns only
            // itself.
            Assert.Equal(Sorted(root + "," + pc + "," + laptop + "," + printer), Sorted(new AssetsType().GetSubTypeId(root)));
            Assert.Equal(laptop, new AssetsType().GetSubTypeId(laptop));
            // Deleting root removes all four types in its subtree, while the separate root 车辆
            // survives.
            Assert.Equal(4, type.Delete(root));
            Assert.Equal("0", Scalar("select count(*) from app_assets_type where id in (" + root + "," + pc + "," + laptop + "," + printer + ")"));
            Assert.Equal("车辆", Scalar("select typename from app_assets_type where id=" + cars));
        }

        [Fact]
        public void ParametersAreAddedModifiedAndDeletedWithTheirWholeSubtree()
        {
            parameter p = new parameter();
            Assert.Equal(1, p.AddNew("规格", 3, "", 0, "大;中;小", 0, 1));
            long root = long.Parse(LastId("app_assets_parameter"));
            p.AddNew("长度", 1, "米", 0, "", root, 1);
            string length = LastId("app_assets_parameter");
            p.AddNew("精度", 1, "毫米", 0, "", long.Parse(length), 0);
            string precision = LastId("app_assets_parameter");

            // The new values are read back as type 0, length 20 and select flag 0.
            Assert.Equal(1, p.Modiyf("长度", 0, "", 20, "", 0, length));
            Assert.Equal("0|20|0", Scalar("select cast(parametertype as varchar(5)) + '|' + cast(varcharlength as varchar(5)) + '|' + cast(selectflag as varchar(5)) from app_assets_parameter where id=" + length));

            // The parameter subtree is collected the same way as the type subtree: root, child and
            // grandchild.
            Assert.Equal(Sorted(root + "," + length + "," + precision), Sorted(new Parameter1().GetSubParameterId(root.ToString())));
            Assert.Equal(3, p.Delete(root.ToString()));
            Assert.Equal("0", Scalar("select count(*) from app_assets_parameter where id in (" + root + "," + length + "," + precision + ")"));
        }

        [Fact]
        public void DataTypeListMarksTheDefaultAsSelected()
        {
            // The option matching the default gets a bare selected attribute.
            string html = new Parameter1().GetDataTypeString("2");
            Assert.StartsWith("<option value=''>==请选择==</option><option value='0'>字符型</option>", html);
            Assert.Contains("<option value='2' selected>日期型</option><option value='3'>枚举型</option>", html);
        }

        [Fact]
        public void PurviewsAreAddedModifiedAndDeleted()
        {
            Purview purview = new Purview();
            string user = Guid.NewGuid().ToString();
            Assert.Equal(1, purview.AddNew(user, "财务部", "add;modify"));
            string id = Scalar("select id from app_assets_purview where userid='" + user + "'");
            Assert.Equal(1, purview.Modify("财务部;行政部", "add", id));
            Assert.Equal("财务部;行政部|add", Scalar("select managedept + '|' + purview from app_assets_purview where id=" + id));
            Assert.Equal(1, purview.Delete(id));
            Assert.Equal("0", Scalar("select count(*) from app_assets_purview where userid='" + user + "'"));
        }

        [Fact]
        public void DevicesAreRegisteredWithTheirRecords()
        {
            device d = new device();
            // Every argument is passed as text, including the dates and the device type.
            Assert.Equal(1, d.AddNew("复印机", "2", "行政部", "2024-03-01", "张三", "5", "维修站", "010-1234", "F001", "2025-03-01", "采购", "", "厂家", "二楼", "X-1", "电源线"));
            string id = LastId("app_assets_device");
            Assert.Equal("复印机|行政部|5|2024-03-01", Scalar("select DeviceName + '|' + Dept + '|' + cast(DeviceType as varchar(10)) + '|' + convert(varchar(10), BuyDate, 120) from app_assets_device where id=" + id));
            // 空的日期是 1900-01-01; 不能转换的日期, SQL Server 以转换错误 (241) 拒绝
            Assert.Equal(Convert.ToString(new DateTime(1900, 1, 1)), Scalar("select OutDate from app_assets_device where id=" + id));
            // The DbException that is thrown carries the SqlException as its inner exception.
            Assert.Equal(241, Assert.IsType<SqlException>(Assert.ThrowsAny<DbException>(() => d.AddNew("复印机", "2", "行政部", "昨天", "张三", "5", "", "", "", "", "", "", "", "", "", "")).InnerException).Number);

            Assert.Equal(1, d.AddNewTransfer(id, "财务部", "李四", "2024-06-01", "调拨"));
            Assert.Equal("财务部|李四|2024-06-01", Scalar("select usedept + '|' + usename + '|' + convert(varchar(10), transferdate, 120) from app_assets_transferlog where deviceid=" + id));

            // 空的费用按 0 记
            Assert.Equal(1, d.AddNewMend(id, "2024-07-01", "卡纸", "2024-07-02", "", "", "0", "1", "1", ""));
            Assert.Equal("0", Scalar("select cast(mendfee as int) from app_assets_mendlog where deviceid=" + id));
            Assert.Equal(1, d.AddNewChange(id, "2024-07-02", "更换", "搓纸轮", "2", "个", "", ""));
            Assert.Equal("2|0", Scalar("select cast(cast(partcount as int) as varchar(5)) + '|' + cast(cast(ChangeFee as int) as varchar(5)) from app_assets_changelog where deviceid=" + id));
            Assert.Equal(1, d.AddNewDeduct(id, "120.5", "2024-12-31", "年度折旧", "王五", ""));
            Assert.Equal(1, d.AddNewDisposal(id, "300", "2025-01-10", "老化", "王五", "变卖", ""));
            // Both rows are read in one query, joined only by the device id.
            Assert.Equal("120.5|300", Scalar("select cast(cast(Deduct_Money as decimal(18,1)) as varchar(10)) + '|' + cast(cast(Disposal_Residuals as int) as varchar(10)) from App_Assets_Deduct, app_assets_Disposal where App_Assets_Deduct.Device_ID=" + id + " and app_assets_Disposal.Device_ID=" + id));
        }

        [Fact]
        public void AFailingStatementThrowsOleDbExceptionAndLeavesTheConnectionUsable()
        {
            // 非数字的参数 id: 子树为空, 删除语句 "id in()" 出错
            DbException e = Assert.ThrowsAny<DbException>(() => new parameter().Delete("规格"));
            // The exception is checked by its full type name.
            Assert.Equal("System.Data.OleDb.OleDbException", e.GetType().FullName);
            // A later statement through the asset classes still succeeds after the failure.
            Assert.Equal(1, new Purview().AddNew(Guid.NewGuid().ToString(), "行政部", "view"));
        }

        [Fact]
        public void CatalogReadsFieldDescriptionsOrFallsBackToTheName()
        {
            // Only the connection string is set; DBCatalog works from it.
            ADODB.Connection conn = new ADODB.Connection();
            conn.ConnectionString = ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ConnectionString;
            Assert.Equal("SQLSERVER", DBCatalog.GetDatabaseType(conn));
            Assert.Equal("设备名称", DBCatalog.GetDatabaseFieldDescribing(conn, "app_assets_device", "DeviceName"));
            // A column with no description falls back to its own name.
            Assert.Equal("Place", DBCatalog.GetDatabaseFieldDescribing(conn, "app_assets_device", "Place"));
        }

        [Fact]
        public void ReportDataSetsGiveTheirSqlOnlyForSqlTypes()
        {
            Assert.Equal("select 1", DBCatalog.strGetDataSetSql(new App_Report_DataSet { type = 1, sql_str = "select 1" }));
            // For type 2, the result is empty even though sql_str is set.
            Assert.Equal("", DBCatalog.strGetDataSetSql(new App_Report_DataSet { type = 2, sql_str = "select 1", cus_prog = "p", return_variable = "v" }));
        }
    }
}
