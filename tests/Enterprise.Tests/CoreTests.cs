/*
 * Exercises the shared Comm and JALSALIA helpers against the database that the Database collection
 * fixture starts. It covers pinyin conversion, mapping null inputs to typed empty values, bill
 * prefixes and drop-down lists read from Basic_Dictionary, and the DBHelper calls for text
 * commands, stored procedures and failed batches. Every class joins the "Database" collection, so
 * all of them share one fixture and one database. Rows inserted by one test stay visible to later
 * tests in the same run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Joining the collection makes xUnit build the Database fixture before any test here runs;
    /// that fixture writes the settings Comm.Config and DBHelper read.
    /// </summary>
    [Collection("Database")]
    public class PinYinTests
    {
        [Fact]
        public void GetPYGivesInitialsOrWholeSyllables()
        {
            // Without the second argument GetPY yields upper-case initials. Both expected strings
            // are six characters long, so the result is right-padded with spaces. Non-Chinese text
            // such as "A-1" passes through unchanged.
            Assert.Equal("CLGL  ", Comm.Config.GetPY("材料管理"));
            // With true, whole syllables are concatenated in upper case with no separator.
            Assert.Equal("CAILIAOGUANLI", Comm.Config.GetPY("材料管理", true));
            // The ü syllable of 绿 is expected as "LV".
            Assert.Equal("LV", Comm.Config.GetPY("绿", true));
            Assert.Equal("A-1   ", Comm.Config.GetPY("A-1"));
        }
    }

    [Collection("Database")]
    public class NullProcessTests
    {
        [Fact]
        public void NullValuesBecomeTheEmptyValueOfTheirType()
        {
            // Both DBNull.Value and null are accepted; the result is always a string that parses
            // back to the type's empty value.
            Assert.Equal(0, int.Parse(Comm.Config.NullProcess("int", DBNull.Value)));
            Assert.Equal(Guid.Empty, new Guid(Comm.Config.NullProcess("Guid", null)));
            Assert.Equal(0m, decimal.Parse(Comm.Config.NullProcess("decimal", DBNull.Value)));
            // A null datetime becomes Comm.Config.MinDateTimeValue, not DateTime.MinValue.
            Assert.Equal(Comm.Config.MinDateTimeValue, DateTime.Parse(Comm.Config.NullProcess("datetime", DBNull.Value)));
            Assert.Equal("", Comm.Config.NullProcess("string", DBNull.Value));
        }

        [Fact]
        public void DatesKeepTheirTimeOfDay()
        {
            DateTime t = new DateTime(2020, 5, 6, 13, 45, 10);
            // The value is parsed back and compared exactly, so the formatted string must keep
            // hours, minutes and seconds, not just the date.
            Assert.Equal(t, DateTime.Parse(Comm.Config.NullProcess("datetime", t)));
        }
    }
}

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class DictionaryTests
    {
        [Fact]
        public void BillPrefixesComeFromTheDictionary()
        {
            Assert.Equal("RK", Comm.Config.Stock_InputPreCode);
            // The code is the dictionary prefix, then a two-digit year and month, then the
            // sequence padded to four digits; for example 7 gives "0007".
            Assert.Equal("RK" + DateTime.Now.ToString("yyMM") + "0007", JALSALIA.MeterialManage.Base.Code.InputCode(7));
            // Factory codes pad the number to six digits after "CS", so 12 gives "CS000012".
            Assert.Equal("CS000012", JALSALIA.MeterialManage.Base.Code.FactoryCode(12));
        }

        [Fact]
        public void DictListReadsChildItems()
        {
            // GetDictList returns the child items of the dictionary whose Code is "Stock_PreCode",
            // and the first item is checked by position.
            var list = JALSALIA.MeterialManage.DictList.GetDictList("Stock_PreCode");
            Assert.Equal(12, list.Count);
            Assert.Equal("项目", list[0].Name);
            Assert.Equal("ProjectPreCode", list[0].Code);
            Assert.Equal("", JALSALIA.MeterialManage.DictList.GetDictValue(""));

            // 一页上两个下拉框绑定两个字典, 各得自己字典的项 (两个重载)
            Comm.DBHelper.ExecCommand("insert into Basic_Dictionary (ID, ParentID, Code, Title, Value, OrderID) values ('5A1C0002-0000-0000-0000-000000000000', NULL, 'Stock_Unit', N'计量单位', N'', 2)");
            // The child row's ParentID points at the Stock_Unit row inserted just above, giving
            // that dictionary exactly one item.
            Comm.DBHelper.ExecCommand("insert into Basic_Dictionary (ID, ParentID, Code, Title, Value, OrderID) values ('5A1C0002-0000-0000-0000-000000000001', '5A1C0002-0000-0000-0000-000000000000', 'Ton', N'吨', N't', 1)");
            var page = new JALSALIA.MeterialManage.DictList();
            var ddl = new System.Web.UI.WebControls.DropDownList[4];
            for (int i = 0; i < 4; i++) ddl[i] = new System.Web.UI.WebControls.DropDownList();
            page.BindDict(ddl[0], "Stock_PreCode", "入库单");
            page.BindDict(ddl[1], "Stock_Unit", "");
            page.BindDict(ddl[2], "Stock_PreCode", "入库单", "");
            page.BindDict(ddl[3], "Stock_Unit", "", "");
            // The pairs of lists bound to the same dictionary hold the same count under both
            // overloads. The Stock_Unit lists hold only their single item, so no binding adds
            // extra entries or items from the other dictionary.
            Assert.Equal(new[] { 12, 1, 12, 1 }, Array.ConvertAll(ddl, d => d.Items.Count));
        }
    }

    [Collection("Database")]
    public class DBHelperTests
    {
        [Fact]
        public void TextCommandsWriteAndReadRows()
        {
            Assert.True(Comm.DBHelper.TestConnect());
            Assert.True(Comm.DBHelper.ExecCommand("insert into CJ_User (Name) values ('文本行')"));
            Assert.True(Comm.DBHelper.CheckDataExists("select * from CJ_User where Name='文本行'"));
            Assert.False(Comm.DBHelper.CheckDataExists("select * from CJ_User where Name='无此行'"));
            DataSet ds = Comm.DBHelper.ReadData("select count(*) from CJ_User where Name='文本行'");
            // count(*) comes back boxed as an int, so it is compared with the int 1. The name
            // therefore has to be unique in CJ_User for this run.
            Assert.Equal(1, ds.Tables[0].Rows[0][0]);
            Assert.Equal(1, Comm.DBHelper.ExecuteScalar(CommandType.Text, "select count(*) from CJ_User where Name='文本行'"));
            // The caller owns the returned reader, so it is disposed when the using block ends.
            using (SqlDataReader r = Comm.DBHelper.DataReader(CommandType.Text, "select Name from CJ_User where Name='文本行'"))
            {
                Assert.True(r.Read());
                Assert.Equal("文本行", r.GetString(0));
            }
        }

        [Fact]
        public void StoredProceduresRunInATransaction()
        {
            Guid mem = Guid.NewGuid();
            DataSet ds = Comm.DBHelper.ReadDataByStoredProcedure("Insert_CJ_User", new[] {
                new SqlParameter("@Name", SqlDbType.VarChar, 200) { Value = "过程行" },
                new SqlParameter("@MemID", SqlDbType.UniqueIdentifier) { Value = mem } });
            decimal id = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            // Select_CJ_User takes a raw where clause in @Where instead of typed key parameters.
            ds = Comm.DBHelper.ReadDataByStoredProcedure("Select_CJ_User", new[] {
                new SqlParameter("@Where", SqlDbType.VarChar, 7000) { Value = "UserID=" + id } });
            Assert.Equal("过程行", ds.Tables[0].Rows[0]["Name"]);
            Assert.Equal(mem, ds.Tables[0].Rows[0]["MemID"]);
            Assert.Equal(id, ds.Tables[0].Rows[0]["UserID"]);
        }

        [Fact]
        public void AFailingCallIsRolledBack()
        {
            // The batch's second statement fails. ExecCommand reports this as false instead of
            // throwing, and the next line shows the first insert was undone as well.
            Assert.False(Comm.DBHelper.ExecCommand("insert into CJ_User (Name) values ('回滚行'); insert into NoSuchTable values (1)"));
            Assert.False(Comm.DBHelper.CheckDataExists("select * from CJ_User where Name='回滚行'"));
            // A failing stored procedure call yields null rather than an exception or an empty
            // DataSet.
            Assert.Null(Comm.DBHelper.ReadDataByStoredProcedure("No_Such_Procedure", new SqlParameter[0]));
        }
    }
}
