using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class PinYinTests
    {
        [Fact]
        public void GetPYGivesInitialsOrWholeSyllables()
        {
            Assert.Equal("CLGL", Comm.Config.GetPY("材料管理"));
            Assert.Equal("CAILIAOGUANLI", Comm.Config.GetPY("材料管理", true));
            Assert.Equal("LV", Comm.Config.GetPY("绿", true));
            Assert.Equal("A-1", Comm.Config.GetPY("A-1"));
        }
    }

    [Collection("Database")]
    public class NullProcessTests
    {
        [Fact]
        public void NullValuesBecomeTheEmptyValueOfTheirType()
        {
            Assert.Equal(0, int.Parse(Comm.Config.NullProcess("int", DBNull.Value)));
            Assert.Equal(Guid.Empty, new Guid(Comm.Config.NullProcess("Guid", null)));
            Assert.Equal(0m, decimal.Parse(Comm.Config.NullProcess("decimal", DBNull.Value)));
            Assert.Equal(Comm.Config.MinDateTimeValue, DateTime.Parse(Comm.Config.NullProcess("datetime", DBNull.Value)));
            Assert.Equal("", Comm.Config.NullProcess("string", DBNull.Value));
        }

        [Fact]
        public void DatesKeepTheirTimeOfDay()
        {
            DateTime t = new DateTime(2020, 5, 6, 13, 45, 10);
            Assert.Equal(t, DateTime.Parse(Comm.Config.NullProcess("datetime", t)));
        }
    }
}
