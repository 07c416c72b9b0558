/*
 * Maps dbo.SPRKMXB rows to TSPRKMXB objects for LINQ to SQL, keyed by mxid, with rkdid and spid as
 * further Guid columns. Every member follows the same compare, notify, store, notify setter
 * pattern. LINQ to SQL writes the private fields named in Storage directly when it loads a row,
 * bypassing the setters.
 */
namespace JALSALIA.Commodity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPRKMXB")]
	public class TSPRKMXB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This is one reusable instance, and its empty name gives PropertyChanging listeners no
		/// property information.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _mxid;
		
		private global::System.Guid _rkdid;
		
		private global::System.Guid _spid;
		
		private decimal _zynum;
		
		private decimal _zyjg;
		
		private decimal _spjg;
		
		private string _Summary;
		
		private decimal _shnum;
		
		private string _jldw;
		
		private decimal _hsxs;
		
		private string _hsdw;
		
		private decimal _hs_zynum;

		public TSPRKMXB()
		{
		}

		/// <summary>
		/// mxid is the only key column. LINQ to SQL uses the key to identify tracked objects, so
		/// within one DataContext an mxid stands for one row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mxid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid mxid
		{
			get
			{
				return this._mxid;
			}
			set
			{
				if ((this._mxid != value))
				{
					this.SendPropertyChanging();
					this._mxid = value;
					this.SendPropertyChanged("mxid");
				}
			}
		}

		/// <summary>
		/// rkdid is a NOT NULL Guid, and SPRKB's key RKDID has the same type. No association is
		/// declared, so neither object loads the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rkdid", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid rkdid
		{
			get
			{
				return this._rkdid;
			}
			set
			{
				if ((this._rkdid != value))
				{
					this.SendPropertyChanging();
					this._rkdid = value;
					this.SendPropertyChanged("rkdid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_spid", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid spid
		{
			get
			{
				return this._spid;
			}
			set
			{
				if ((this._spid != value))
				{
					this.SendPropertyChanging();
					this._spid = value;
					this.SendPropertyChanged("spid");
				}
			}
		}

		/// <summary>
		/// zynum, shnum and hs_zynum are separate Decimal(18,2) columns. Nothing here derives one
		/// from another; for example, setting zynum leaves shnum unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zynum", DbType="Decimal(18,2) NOT NULL")]
		public decimal zynum
		{
			get
			{
				return this._zynum;
			}
			set
			{
				if ((this._zynum != value))
				{
					this.SendPropertyChanging();
					this._zynum = value;
					this.SendPropertyChanged("zynum");
				}
			}
		}

		/// <summary>
		/// zyjg and spjg are Money columns, which the database keeps to four decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zyjg", DbType="Money NOT NULL")]
		public decimal zyjg
		{
			get
			{
				return this._zyjg;
			}
			set
			{
				if ((this._zyjg != value))
				{
					this.SendPropertyChanging();
					this._zyjg = value;
					this.SendPropertyChanged("zyjg");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_spjg", DbType="Money NOT NULL")]
		public decimal spjg
		{
			get
			{
				return this._spjg;
			}
			set
			{
				if ((this._spjg != value))
				{
					this.SendPropertyChanging();
					this._spjg = value;
					this.SendPropertyChanged("spjg");
				}
			}
		}

		/// <summary>
		/// Summary is the only nullable column in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="VarChar(200)")]
		public string Summary
		{
			get
			{
				return this._Summary;
			}
			set
			{
				if ((this._Summary != value))
				{
					this.SendPropertyChanging();
					this._Summary = value;
					this.SendPropertyChanged("Summary");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shnum", DbType="Decimal(18,2) NOT NULL")]
		public decimal shnum
		{
			get
			{
				return this._shnum;
			}
			set
			{
				if ((this._shnum != value))
				{
					this.SendPropertyChanging();
					this._shnum = value;
					this.SendPropertyChanged("shnum");
				}
			}
		}

		/// <summary>
		/// This text is required: CanBeNull=false and NOT NULL both demand a non-null value of at
		/// most 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jldw", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string jldw
		{
			get
			{
				return this._jldw;
			}
			set
			{
				if ((this._jldw != value))
				{
					this.SendPropertyChanging();
					this._jldw = value;
					this.SendPropertyChanged("jldw");
				}
			}
		}

		/// <summary>
		/// Decimal(18,2) keeps two decimal places, so a value of 0.125 does not read back as 0.125.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hsxs", DbType="Decimal(18,2) NOT NULL")]
		public decimal hsxs
		{
			get
			{
				return this._hsxs;
			}
			set
			{
				if ((this._hsxs != value))
				{
					this.SendPropertyChanging();
					this._hsxs = value;
					this.SendPropertyChanged("hsxs");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hsdw", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string hsdw
		{
			get
			{
				return this._hsdw;
			}
			set
			{
				if ((this._hsdw != value))
				{
					this.SendPropertyChanging();
					this._hsdw = value;
					this.SendPropertyChanged("hsdw");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hs_zynum", DbType="Decimal(18,2) NOT NULL")]
		public decimal hs_zynum
		{
			get
			{
				return this._hs_zynum;
			}
			set
			{
				// An equal value returns early, so no change events fire and the row stays
				// unmodified.
				if ((this._hs_zynum != value))
				{
					this.SendPropertyChanging();
					this._hs_zynum = value;
					this.SendPropertyChanged("hs_zynum");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method is virtual, so a subclass can add behaviour. It does nothing when no handler
		/// is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fresh arguments are created on each call because, unlike the changing event, they carry
		/// the specific property name.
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
