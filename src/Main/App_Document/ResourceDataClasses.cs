/*
 * Maps two database tables, dbo.App_RM_ModifyChange and dbo.App_RM_UseLog, to LINQ to SQL entity
 * classes in which each property mirrors one column. Every setter compares the incoming value with
 * the stored field. Only when they differ does it raise PropertyChanging before the write and
 * PropertyChanged, carrying the property name, after it, so a DataContext tracking the object can
 * record original values and detect edits. When rows are loaded, LINQ to SQL writes the private
 * fields named in each Storage setting directly, so materialization raises no events. The two
 * classes share no state, and no association between them is mapped here.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Applications.Resources
{
	/// <summary>
	/// Entity for dbo.App_RM_ModifyChange. The empty constructor leaves every string field null and
	/// every number zero, so callers must fill the NOT NULL columns before inserting.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_RM_ModifyChange")]
	public class App_RM_ModifyChange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance shared by all objects of this class and all of its properties, so raising
		/// PropertyChanging allocates nothing. Because the same args object is sent whichever
		/// property changes, handlers cannot use it to tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _resource_id;
		
		private System.DateTime _datetime;
		
		private string _users;
		
		private string _detail;
		
		private decimal _detail_count;
		
		private decimal _price;
		
		private string _memo;
		
		#region 构造函数
		public App_RM_ModifyChange()
		{
		}
		#endregion
	
		/// <summary>
		/// The database assigns this identity key. AutoSync.OnInsert makes LINQ to SQL read the
		/// generated value back into _id after SubmitChanges inserts the row, so the value set
		/// before insert is not what gets stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Guarding on inequality keeps a repeated assignment from marking the entity as
				// modified. For example, setting id to its current value raises neither event.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_resource_id", DbType="Int NOT NULL")]
		public int resource_id
		{
			get
			{
				return this._resource_id;
			}
			set
			{
				if ((this._resource_id != value))
				{
					this.SendPropertyChanging();
					this._resource_id = value;
					this.SendPropertyChanged("resource_id");
				}
			}
		}
		
		/// <summary>
		/// An unset value stays at DateTime.MinValue, which falls below the lower bound of the SQL
		/// DateTime type, so assign a real date before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datetime", DbType="DateTime NOT NULL")]
		public System.DateTime datetime
		{
			get
			{
				return this._datetime;
			}
			set
			{
				if ((this._datetime != value))
				{
					this.SendPropertyChanging();
					this._datetime = value;
					this.SendPropertyChanged("datetime");
				}
			}
		}
		
		/// <summary>
		/// Strings compare by value here, so assigning an equal string held by a different object
		/// raises no events. The column is NOT NULL, so a value left null cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_users", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string users
		{
			get
			{
				return this._users;
			}
			set
			{
				if ((this._users != value))
				{
					this.SendPropertyChanging();
					this._users = value;
					this.SendPropertyChanged("users");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detail", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string detail
		{
			get
			{
				return this._detail;
			}
			set
			{
				if ((this._detail != value))
				{
					this.SendPropertyChanging();
					this._detail = value;
					this.SendPropertyChanged("detail");
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,0) has scale zero, so the column holds whole numbers of up to ten digits,
		/// even though the CLR decimal can carry fractions.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detail_count", DbType="Decimal(10,0) NOT NULL")]
		public decimal detail_count
		{
			get
			{
				return this._detail_count;
			}
			set
			{
				if ((this._detail_count != value))
				{
					this.SendPropertyChanging();
					this._detail_count = value;
					this.SendPropertyChanged("detail_count");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,4) keeps four digits after the point, for example 12.3456, with up to fifteen
		/// before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Decimal(19,4) NOT NULL")]
		public decimal price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					this.SendPropertyChanging();
					this._price = value;
					this.SendPropertyChanged("price");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_memo", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string memo
		{
			get
			{
				return this._memo;
			}
			set
			{
				if ((this._memo != value))
				{
					this.SendPropertyChanging();
					this._memo = value;
					this.SendPropertyChanged("memo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before the field is overwritten, because change-tracking listeners capture the
		/// old state on this event. Calling it after the write would record the new value as the
		/// original.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs after the field is updated, so handlers reading the property see the new value. A
		/// new args object is built on each call because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Entity for dbo.App_RM_UseLog. It follows the same change-notification pattern as
	/// App_RM_ModifyChange but has its own copies of the events and helpers.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_RM_UseLog")]
	public class App_RM_UseLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _resource_id;
		
		private System.DateTime _start_datetime;
		
		/// <summary>
		/// Nullable because the end_datetime column allows NULL, unlike start_datetime.
		/// </summary>
		private System.Nullable<System.DateTime> _end_datetime;
		
		private string _users;
		
		private string _duty_users;
		
		private string _locality;
		
		private string _memo;
		
		private string _vehicle_driver;
		
		private decimal _vehicle_mileage_number;
		
		#region 构造函数
		public App_RM_UseLog()
		{
		}
		#endregion
	
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_resource_id", DbType="Int NOT NULL")]
		public int resource_id
		{
			get
			{
				return this._resource_id;
			}
			set
			{
				if ((this._resource_id != value))
				{
					this.SendPropertyChanging();
					this._resource_id = value;
					this.SendPropertyChanged("resource_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_start_datetime", DbType="DateTime NOT NULL")]
		public System.DateTime start_datetime
		{
			get
			{
				return this._start_datetime;
			}
			set
			{
				if ((this._start_datetime != value))
				{
					this.SendPropertyChanging();
					this._start_datetime = value;
					this.SendPropertyChanged("start_datetime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_end_datetime", DbType="DateTime")]
		public System.Nullable<System.DateTime> end_datetime
		{
			get
			{
				return this._end_datetime;
			}
			set
			{
				// Lifted comparison on Nullable: null to null counts as equal and raises nothing,
				// while null to a date, or a date to null, counts as a change.
				if ((this._end_datetime != value))
				{
					this.SendPropertyChanging();
					this._end_datetime = value;
					this.SendPropertyChanged("end_datetime");
				}
			}
		}
		
		/// <summary>
		/// Capped at 2000 characters, while locality and memo allow 8000. Longer text will not fit
		/// the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_users", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string users
		{
			get
			{
				return this._users;
			}
			set
			{
				if ((this._users != value))
				{
					this.SendPropertyChanging();
					this._users = value;
					this.SendPropertyChanged("users");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_duty_users", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string duty_users
		{
			get
			{
				return this._duty_users;
			}
			set
			{
				if ((this._duty_users != value))
				{
					this.SendPropertyChanging();
					this._duty_users = value;
					this.SendPropertyChanged("duty_users");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_locality", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string locality
		{
			get
			{
				return this._locality;
			}
			set
			{
				if ((this._locality != value))
				{
					this.SendPropertyChanging();
					this._locality = value;
					this.SendPropertyChanged("locality");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_memo", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string memo
		{
			get
			{
				return this._memo;
			}
			set
			{
				if ((this._memo != value))
				{
					this.SendPropertyChanging();
					this._memo = value;
					this.SendPropertyChanged("memo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vehicle_driver", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string vehicle_driver
		{
			get
			{
				return this._vehicle_driver;
			}
			set
			{
				if ((this._vehicle_driver != value))
				{
					this.SendPropertyChanging();
					this._vehicle_driver = value;
					this.SendPropertyChanged("vehicle_driver");
				}
			}
		}
		
		/// <summary>
		/// Scale zero, so only whole numbers are kept for this column, the same as detail_count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vehicle_mileage_number", DbType="Decimal(10,0) NOT NULL")]
		public decimal vehicle_mileage_number
		{
			get
			{
				return this._vehicle_mileage_number;
			}
			set
			{
				if ((this._vehicle_mileage_number != value))
				{
					this.SendPropertyChanging();
					this._vehicle_mileage_number = value;
					this.SendPropertyChanged("vehicle_mileage_number");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// A null check guards the raise, so the setters work on objects with no subscribers, such
		/// as ones never attached to a DataContext.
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
