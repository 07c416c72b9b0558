/*
 * A LINQ to SQL data context whose constructors hand DataContext a connection (a named config
 * entry, a string or an IDbConnection) and a mapping, and whose properties expose five SMS tables
 * as queryable Table<T> sets.
 */
namespace Applications.SMS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JALSALIAApplication")]
	public class DataClassesDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One static attribute mapping is shared by every instance, so entity metadata is read
		/// once; the last two constructors use a caller-supplied mapping instead.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// If the named connection string is missing from configuration, the indexer yields null
		/// and this throws NullReferenceException.
		/// </summary>
		public DataClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public DataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each property calls GetTable, so queries run only when enumerated and edits persist
		/// through SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<APP_SMS_BadOutBox> APP_SMS_BadOutBox
		{
			get
			{
				return this.GetTable<APP_SMS_BadOutBox>();
			}
		}
		
		public System.Data.Linq.Table<APP_SMS_Task> APP_SMS_Task
		{
			get
			{
				return this.GetTable<APP_SMS_Task>();
			}
		}
		
		public System.Data.Linq.Table<APP_SMS_InBox> APP_SMS_InBox
		{
			get
			{
				return this.GetTable<APP_SMS_InBox>();
			}
		}
		
		public System.Data.Linq.Table<APP_SMS_OutBox> APP_SMS_OutBox
		{
			get
			{
				return this.GetTable<APP_SMS_OutBox>();
			}
		}
		
		public System.Data.Linq.Table<APP_SMS_SendedOutBox> APP_SMS_SendedOutBox
		{
			get
			{
				return this.GetTable<APP_SMS_SendedOutBox>();
			}
		}
	}
}
