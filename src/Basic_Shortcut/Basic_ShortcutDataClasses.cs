/*
 * Maps two SQL Server tables for LINQ to SQL: the shortcut templates and the shortcuts placed on a
 * member's desktop. The data context reads its connection string from configuration. Each table
 * property returns that context's table for its entity type, so queries through either property
 * share one context and its change tracking.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Basic_Shortcut
{
    /// <summary>
    /// 桌面快捷图标的 LINQ to SQL 映射: 模板 (表 Basic_ShortcutTemplate) 和成员桌面上的快捷图标 (表 Basic_Shortcut)
    /// </summary>
    [Database(Name = "JALSALIAApplication")]
    public class Basic_ShortcutDataClassesDataContext : DataContext
    {
        /// <summary>
        /// Throws a NullReferenceException if the named connection string is missing from
        /// configuration, because the indexer then yields null before ConnectionString is read.
        /// </summary>
        public Basic_ShortcutDataClassesDataContext() :
            base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString)
        {
        }

        public Table<Basic_ShortcutTemplate> Basic_ShortcutTemplate
        {
            get { return GetTable<Basic_ShortcutTemplate>(); }
        }

        public Table<Basic_Shortcut> Basic_Shortcut
        {
            get { return GetTable<Basic_Shortcut>(); }
        }
    }

    /// <summary>
    /// 模板中的一个快捷图标
    /// </summary>
    [Table(Name = "dbo.Basic_ShortcutTemplate")]
    public class Basic_ShortcutTemplate
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid TID { get; set; }

        /// <summary>模板名称</summary>
        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string TName { get; set; }

        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string SName { get; set; }

        /// <summary>
        /// UpdateCheck.Never keeps the icon bytes out of the optimistic-concurrency check when a
        /// template row is updated.
        /// </summary>
        [Column(DbType = "VarBinary(MAX)", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public Binary SICON { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int SOrder { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid SAppID { get; set; }
    }

    /// <summary>
    /// 成员桌面上的快捷图标
    /// </summary>
    [Table(Name = "dbo.Basic_Shortcut")]
    public class Basic_Shortcut
    {
        [Column(DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ID { get; set; }

        [Column(DbType = "UniqueIdentifier NOT NULL")]
        public Guid AppID { get; set; }
    }
}
