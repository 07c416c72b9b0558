/*
 * Maps the dbo.App_Head_ShowSettion table for LINQ to SQL. The data context hands out the table as
 * a queryable Table of row objects. Each row's property setters raise changing and changed events,
 * so the context can track edits before changes are submitted. Rows are keyed by the Location and
 * Taxis pair, and all constructors that take no mapping source share one attribute-based mapping.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace PlatformManage.HeadPageMagage
{
	#pragma warning disable 1591
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JALSALIAApplication")]
	public class HeadPageDataClassesDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Built once from the Table and Column attributes and reused by every constructor that is
		/// not given its own mapping source.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Looks up the connection string by name in the application configuration. If no entry has
		/// that name, the lookup yields null and reading ConnectionString throws.
		/// </summary>
		public HeadPageDataClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
		{
		}
		
		public HeadPageDataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public HeadPageDataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public HeadPageDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public HeadPageDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<App_Head_ShowSettion> App_Head_ShowSettion
		{
			get
			{
				// GetTable is called on each access and returns the context's table for this
				// entity type, which queries and inserts go through.
				return this.GetTable<App_Head_ShowSettion>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Head_ShowSettion")]
	public class App_Head_ShowSettion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name, so PropertyChanging never says
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Location;
		
		private int _Taxis;
		
		private string _Source;
		
		private int _Amount;
		
		private string _Parameter;
		
		#region 构造函数
		public App_Head_ShowSettion()
		{
		}
		#endregion
	
		/// <summary>
		/// Location and Taxis are both marked as primary key, so a row is identified by the pair,
		/// e.g. (1, 2) and (1, 3) are separate rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				// Assigning an equal value raises no events. Otherwise Changing fires before the
				// write so a tracker can record the old state, and Changed fires after it with the
				// property name.
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taxis", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Taxis
		{
			get
			{
				return this._Taxis;
			}
			set
			{
				if ((this._Taxis != value))
				{
					this.SendPropertyChanging();
					this._Taxis = value;
					this.SendPropertyChanged("Taxis");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares this column non-null with up to 500 characters; Parameter below
		/// allows 1000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Int NOT NULL")]
		public int Amount
		{
			get
			{
				return this._Amount;
			}
			set
			{
				if ((this._Amount != value))
				{
					this.SendPropertyChanging();
					this._Amount = value;
					this.SendPropertyChanged("Amount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parameter", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string Parameter
		{
			get
			{
				return this._Parameter;
			}
			set
			{
				if ((this._Parameter != value))
				{
					this.SendPropertyChanging();
					this._Parameter = value;
					this.SendPropertyChanged("Parameter");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when a handler is attached.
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
