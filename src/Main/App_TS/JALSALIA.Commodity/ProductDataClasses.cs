/*
 * Defines a LINQ to SQL DataContext for the JALSALIAApplication database together with the entity
 * classes TSPFL, mapped to dbo.SPFL, and TSPInventory, mapped to dbo.SPInventory. The context
 * hands out a Table<T> per mapped entity through GetTable. Queries written against those tables
 * are translated to SQL using the attribute mapping held in a shared static
 * AttributeMappingSource. Each entity setter that receives a different value raises
 * PropertyChanging, stores the value, then raises PropertyChanged, which is how the context's
 * change tracking learns which rows SubmitChanges must update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace JALSALIA.Commodity
{	
	/// <summary>
	/// Names the database this context maps to. Table and column details come from the attributes
	/// on each entity class.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JALSALIAApplication")]
	public class ProductDataClassesDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so every context created by the constructors without a mapping argument reuses
		/// one mapping model instead of re-reading the attributes each time.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the connection string from application configuration. If the
		/// JALSALIAApplicationConnectionString entry is absent, the indexer returns null and
		/// reading ConnectionString throws before the context exists.
		/// </summary>
		public ProductDataClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// Accepts either a connection string or a file path that the base DataContext opens
		/// itself.
		/// </summary>
		public ProductDataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Uses a connection owned by the caller. The context does not create one of its own.
		/// </summary>
		public ProductDataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// This parameter hides the static field, so the mapping passed in replaces the shared
		/// attribute mapping for this context only.
		/// </summary>
		public ProductDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ProductDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// GetTable returns the table object that the context keeps for this entity type. Queries
		/// built on it run only when enumerated, and inserts or deletes queued on it are sent at
		/// SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<TSPFL> TSPFL
		{
			get
			{
				return this.GetTable<TSPFL>();
			}
		}
		
		public System.Data.Linq.Table<TSPInventory> TSPInventory
		{
			get
			{
				return this.GetTable<TSPInventory>();
			}
		}
		
		public System.Data.Linq.Table<TZy_Provider> TZy_Provider
		{
			get
			{
				return this.GetTable<TZy_Provider>();
			}
		}
		
		public System.Data.Linq.Table<TZy_Provider_Commodity> TZy_Provider_Commodity
		{
			get
			{
				return this.GetTable<TZy_Provider_Commodity>();
			}
		}
		
		public System.Data.Linq.Table<TDamageInfo> TDamageInfo
		{
			get
			{
				return this.GetTable<TDamageInfo>();
			}
		}
		
		public System.Data.Linq.Table<TSPCKB> TSPCKB
		{
			get
			{
				return this.GetTable<TSPCKB>();
			}
		}
		
		public System.Data.Linq.Table<TSPCKMXB> TSPCKMXB
		{
			get
			{
				return this.GetTable<TSPCKMXB>();
			}
		}
		
		public System.Data.Linq.Table<TSPRKB> TSPRKB
		{
			get
			{
				return this.GetTable<TSPRKB>();
			}
		}
		
		public System.Data.Linq.Table<TSPRKMXB> TSPRKMXB
		{
			get
			{
				return this.GetTable<TSPRKMXB>();
			}
		}
		
		public System.Data.Linq.Table<TCS_HTDetail> TCS_HTDetail
		{
			get
			{
				return this.GetTable<TCS_HTDetail>();
			}
		}
		
		public System.Data.Linq.Table<TCS_ProjectMember> TCS_ProjectMember
		{
			get
			{
				return this.GetTable<TCS_ProjectMember>();
			}
		}
		
		public System.Data.Linq.Table<TCS_SPFYList> TCS_SPFYList
		{
			get
			{
				return this.GetTable<TCS_SPFYList>();
			}
		}
		
		public System.Data.Linq.Table<TCS_ProjectInfo> TCS_ProjectInfo
		{
			get
			{
				return this.GetTable<TCS_ProjectInfo>();
			}
		}
		
		public System.Data.Linq.Table<TCS_ZyFYB> TCS_ZyFYB
		{
			get
			{
				return this.GetTable<TCS_ZyFYB>();
			}
		}
		
		public System.Data.Linq.Table<TSPBaseInfo> TSPBaseInfo
		{
			get
			{
				return this.GetTable<TSPBaseInfo>();
			}
		}
		
		public System.Data.Linq.Table<TCS_FKDetail> TCS_FKDetail
		{
			get
			{
				return this.GetTable<TCS_FKDetail>();
			}
		}
		
		public System.Data.Linq.Table<TCS_HTInfo> TCS_HTInfo
		{
			get
			{
				return this.GetTable<TCS_HTInfo>();
			}
		}
		
		public System.Data.Linq.Table<TCS_ExpenseInfo> TCS_ExpenseInfo
		{
			get
			{
				return this.GetTable<TCS_ExpenseInfo>();
			}
		}
	}
	
	/// <summary>
	/// Entity for dbo.SPFL. The empty constructor leaves ParentID and SPSortName null, so both must
	/// be set before inserting because their columns are NOT NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPFL")]
	public class TSPFL : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _SPSortID;
		
		private string _ParentID;
		
		private string _SPSortName;
		
		private int _Index;
		
		#region 构造函数
		public TSPFL()
		{
		}
		#endregion
	
		/// <summary>
		/// The key is not database-generated, so the caller must assign SPSortID before
		/// InsertOnSubmit. Two new rows left with the same value would collide on the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPSortID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid SPSortID
		{
			get
			{
				return this._SPSortID;
			}
			set
			{
				if ((this._SPSortID != value))
				{
					this.SendPropertyChanging();
					this._SPSortID = value;
					this.SendPropertyChanged("SPSortID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPSortName", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string SPSortName
		{
			get
			{
				return this._SPSortName;
			}
			set
			{
				if ((this._SPSortName != value))
				{
					this.SendPropertyChanging();
					this._SPSortName = value;
					this.SendPropertyChanged("SPSortName");
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because INDEX is a T-SQL keyword. Without the brackets, the
		/// generated SQL would not parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Index]", Storage="_Index", DbType="Int NOT NULL")]
		public int Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				if ((this._Index != value))
				{
					this.SendPropertyChanging();
					this._Index = value;
					this.SendPropertyChanged("Index");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Entity for dbo.SPInventory. Each row links a GysID and an SPID to a quantity-like decimal
	/// under its own key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPInventory")]
	public class TSPInventory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _KCID;
		
		private System.Guid _GysID;
		
		private System.Guid _SPID;
		
		private decimal _SPSL;
		
		#region 构造函数
		public TSPInventory()
		{
		}
		#endregion
	
		/// <summary>
		/// Like SPSortID, this key is supplied by the application rather than the database, so
		/// assign it before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KCID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid KCID
		{
			get
			{
				return this._KCID;
			}
			set
			{
				if ((this._KCID != value))
				{
					this.SendPropertyChanging();
					this._KCID = value;
					this.SendPropertyChanged("KCID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GysID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid GysID
		{
			get
			{
				return this._GysID;
			}
			set
			{
				if ((this._GysID != value))
				{
					this.SendPropertyChanging();
					this._GysID = value;
					this.SendPropertyChanged("GysID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SPID
		{
			get
			{
				return this._SPID;
			}
			set
			{
				if ((this._SPID != value))
				{
					this.SendPropertyChanging();
					this._SPID = value;
					this.SendPropertyChanged("SPID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) stores two places after the point, for example 1234.56, with up to sixteen
		/// digits before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPSL", DbType="Decimal(18,2) NOT NULL")]
		public decimal SPSL
		{
			get
			{
				return this._SPSL;
			}
			set
			{
				if ((this._SPSL != value))
				{
					this.SendPropertyChanging();
					this._SPSL = value;
					this.SendPropertyChanged("SPSL");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so a tracking context can snapshot the original values. Reusing
		/// the shared args object keeps each property change free of allocations.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	#pragma warning restore 1591
}
