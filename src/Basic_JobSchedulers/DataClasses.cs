/*
 * Maps the job scheduler table to LINQ to SQL. Each row is keyed by Code and stores a job type and
 * a trigger type with their parameter text, a Valid flag and the previous fire time.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Basic_JobSchedulers
{
    ///<summary>作业计划表 dbo.Basic_JobSchedulers 的 DataContext</summary>
    [Database(Name = "JALSALIAApplication")]
    public class DataClassesDataContext : DataContext
    {
        /// <summary>
        /// A new AttributeMappingSource is created for each context rather than shared.
        /// </summary>
        public DataClassesDataContext() :
            base(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, new AttributeMappingSource())
        {
        }

        public Table<Basic_JobSchedulers> Basic_JobSchedulers
        {
            get { return this.GetTable<Basic_JobSchedulers>(); }
        }
    }

    [Table(Name = "dbo.Basic_JobSchedulers")]
    public class Basic_JobSchedulers
    {
        [Column(DbType = "VarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Code { get; set; }

        /// <summary>
        /// Every column except Code uses UpdateCheck.Never, so updates find the row by Code alone
        /// and overwrite concurrent changes.
        /// </summary>
        [Column(DbType = "NVarChar(100) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string Name { get; set; }

        [Column(DbType = "VarChar(200) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string JobType { get; set; }

        [Column(DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string JobParamater { get; set; }

        [Column(DbType = "VarChar(200) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string TriggerType { get; set; }

        [Column(DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string TriggerParamater { get; set; }

        /// <summary>
        /// Bit NOT NULL, so a new row stores false unless Valid is set.
        /// </summary>
        [Column(DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public bool Valid { get; set; }

        /// <summary>
        /// The only nullable column here, so a row can exist without a previous fire time.
        /// </summary>
        [Column(DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? PreviousFireTime { get; set; }
    }
}
