/*
 * Maps rows of the SQL Server table dbo.CS_HTDetail to TCS_HTDetail objects for LINQ to SQL. Every
 * mapped setter follows one pattern: return if the value is unchanged, raise PropertyChanging,
 * store into the field named by Storage, then raise PropertyChanged with the property name. A
 * DataContext that tracks the object listens to these events to learn which rows need an UPDATE on
 * SubmitChanges.
 */
namespace JALSALIA.Commodity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_HTDetail")]
	public class TCS_HTDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging raise on every object of this class,
		/// so a set allocates nothing here. Its property name is empty, so listeners learn only
		/// that something on the object is about to change, not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This is the field named by Storage on ID. LINQ to SQL fills such fields directly when
		/// reading rows, so loading from the database raises no change events.
		/// </summary>
		private global::System.Guid _ID;
		
		private global::System.Guid _HTID;
		
		private global::System.Guid _SPID;
		
		private global::System.Guid _FYID;
		
		private decimal _Price;
		
		private string _Jldw;
		
		private System.DateTime _Zxsj;
		
		private string _Note;
		
		private decimal _Hsxs;
		
		private string _Hsdw;

		public TCS_HTDetail()
		{
		}

		/// <summary>
		/// ID alone is the key and is not marked database-generated, so the caller assigns it
		/// before insert. The tracker uses it to find the row for updates and deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The guard keeps a same-value assignment silent, so writing back an unchanged
				// value does not mark the row as modified.
				if ((this._ID != value))
				{
					// Raising PropertyChanging before the field changes lets a tracker copy the
					// original values first. Swapping these two steps would hand it the new value
					// as the original.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HTID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid HTID
		{
			get
			{
				return this._HTID;
			}
			set
			{
				if ((this._HTID != value))
				{
					this.SendPropertyChanging();
					this._HTID = value;
					this.SendPropertyChanged("HTID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid SPID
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FYID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid FYID
		{
			get
			{
				return this._FYID;
			}
			set
			{
				if ((this._FYID != value))
				{
					this.SendPropertyChanging();
					this._FYID = value;
					this.SendPropertyChanged("FYID");
				}
			}
		}

		/// <summary>
		/// SQL Server money keeps four decimal places, so a value with more digits, such as
		/// 12.34567, does not read back as set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Money NOT NULL")]
		public decimal Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so a null Jldw cannot be stored. A string
		/// over 20 characters does not fit VarChar(20).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Jldw", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Jldw
		{
			get
			{
				return this._Jldw;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string built
				// elsewhere raises no events.
				if ((this._Jldw != value))
				{
					this.SendPropertyChanging();
					this._Jldw = value;
					this.SendPropertyChanged("Jldw");
				}
			}
		}

		/// <summary>
		/// Zxsj is a non-nullable DateTime. Left unset, it stays DateTime.MinValue (year 1), which
		/// is earlier than SQL Server's datetime accepts (1753), so such a row cannot be inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zxsj", DbType="DateTime NOT NULL")]
		public System.DateTime Zxsj
		{
			get
			{
				return this._Zxsj;
			}
			set
			{
				if ((this._Zxsj != value))
				{
					this.SendPropertyChanging();
					this._Zxsj = value;
					this.SendPropertyChanged("Zxsj");
				}
			}
		}

		/// <summary>
		/// Note is the only column here without NOT NULL, so null is a valid value and is written
		/// as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="VarChar(500)")]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}

		/// <summary>
		/// Decimal(18,2) keeps two places after the point and at most 16 before it, so 3.456 does
		/// not read back as 3.456.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hsxs", DbType="Decimal(18,2) NOT NULL")]
		public decimal Hsxs
		{
			get
			{
				return this._Hsxs;
			}
			set
			{
				if ((this._Hsxs != value))
				{
					this.SendPropertyChanging();
					this._Hsxs = value;
					this.SendPropertyChanged("Hsxs");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hsdw", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Hsdw
		{
			get
			{
				return this._Hsdw;
			}
			set
			{
				if ((this._Hsdw != value))
				{
					this.SendPropertyChanging();
					this._Hsdw = value;
					this.SendPropertyChanged("Hsdw");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method is protected virtual, so a subclass can extend the notification. When
		/// nothing has subscribed, the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each raise builds new arguments carrying the property name
		/// that the setter passes.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
