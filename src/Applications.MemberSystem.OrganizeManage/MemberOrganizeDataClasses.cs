/*
 * Maps the organization member phone table to LINQ to SQL. Each App_Member_User row holds one
 * member's mobile and office numbers, keyed by the member's ID.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Applications.MemberSystem.OrganizeManage
{
    ///<summary>组织机构人员表 dbo.App_Member_User 的 DataContext</summary>
    [Database(Name = "JALSALIAApplication")]
    public class MemberOrganizeDataClassesDataContext : DataContext
    {
        /// <summary>
        /// A fresh AttributeMappingSource is made for each context, and the connection string is
        /// looked up by name each time.
        /// </summary>
        public MemberOrganizeDataClassesDataContext() :
            base(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, new AttributeMappingSource())
        {
        }

        public Table<App_Member_User> App_Member_User
        {
            get { return this.GetTable<App_Member_User>(); }
        }
    }

    ///<summary>人员 (ID 为 Basic_Members 中人员的 ID): 手机 MoveTel, 电话 Tel</summary>
    [Table(Name = "dbo.App_Member_User")]
    public class App_Member_User
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        /// <summary>
        /// Both phone columns are NOT NULL, so a member without a number must be saved with an
        /// empty string.
        /// </summary>
        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string MoveTel { get; set; }

        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string Tel { get; set; }
    }
}
