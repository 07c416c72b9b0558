/*
 * Maps dbo.SPRKB rows to TSPRKB objects for LINQ to SQL, keyed by RKDID. Alongside Guid, text,
 * money, int and bit columns, it carries three nullable columns, Self_jbr, shr and shrq. These are
 * typed as Nullable, so a database NULL reads back as null rather than a default value. Like the
 * other entity classes here, each setter reports changes through PropertyChanging and
 * PropertyChanged, so a tracking DataContext can write only modified rows.
 */
namespace JALSALIA.Commodity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPRKB")]
	public class TSPRKB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This instance is shared across all TSPRKB objects. Its empty property name means
		/// listeners cannot tell which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _RKDID;
		
		private string _RKDJH;
		
		private System.DateTime _RKSJ;
		
		private int _rkxz;
		
		private decimal _hjje;
		
		private global::System.Guid _GysID;
		
		private string _GysName;
		
		private global::System.Guid _operator;
		
		private string _operatorName;
		
		private System.DateTime _operatorTime;
		
		private string _Explain;
		
		private global::System.Guid _HTID;
		
		private bool _isFirstDay;
		
		private string _Gys_jbr;
		
		/// <summary>
		/// Nullable fields start as null, whereas the non-nullable Guid and DateTime fields above
		/// start at their type defaults.
		/// </summary>
		private System.Nullable<global::System.Guid> _Self_jbr;
		
		private System.Nullable<global::System.Guid> _shr;

		private System.Nullable<System.DateTime> _shrq;

		private global::System.Guid _XMID;

		public TSPRKB()
		{
		}

		/// <summary>
		/// RKDID is the key and is not generated by the database, so callers set it. RKDJH is a
		/// separate NOT NULL string column, not part of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RKDID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid RKDID
		{
			get
			{
				return this._RKDID;
			}
			set
			{
				if ((this._RKDID != value))
				{
					this.SendPropertyChanging();
					this._RKDID = value;
					this.SendPropertyChanged("RKDID");
				}
			}
		}

		/// <summary>
		/// This column is required and limited to 50 characters; CanBeNull=false mirrors the NOT
		/// NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RKDJH", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string RKDJH
		{
			get
			{
				return this._RKDJH;
			}
			set
			{
				if ((this._RKDJH != value))
				{
					this.SendPropertyChanging();
					this._RKDJH = value;
					this.SendPropertyChanged("RKDJH");
				}
			}
		}

		/// <summary>
		/// RKSJ and operatorTime are non-nullable DateTime columns. An unset value is
		/// DateTime.MinValue, which SQL Server's datetime cannot store, so both need a real date
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RKSJ", DbType="DateTime NOT NULL")]
		public System.DateTime RKSJ
		{
			get
			{
				return this._RKSJ;
			}
			set
			{
				if ((this._RKSJ != value))
				{
					this.SendPropertyChanging();
					this._RKSJ = value;
					this.SendPropertyChanged("RKSJ");
				}
			}
		}

		/// <summary>
		/// rkxz is a plain Int column. No range or allowed values are checked here, so any int is
		/// accepted and stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rkxz", DbType="Int NOT NULL")]
		public int rkxz
		{
			get
			{
				return this._rkxz;
			}
			set
			{
				if ((this._rkxz != value))
				{
					this.SendPropertyChanging();
					this._rkxz = value;
					this.SendPropertyChanged("rkxz");
				}
			}
		}

		/// <summary>
		/// hjje is a stored Money column, and nothing in this class derives it from other values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hjje", DbType="Money NOT NULL")]
		public decimal hjje
		{
			get
			{
				return this._hjje;
			}
			set
			{
				if ((this._hjje != value))
				{
					this.SendPropertyChanging();
					this._hjje = value;
					this.SendPropertyChanged("hjje");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GysID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid GysID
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GysName", DbType="VarChar(100)")]
		public string GysName
		{
			get
			{
				return this._GysName;
			}
			set
			{
				if ((this._GysName != value))
				{
					this.SendPropertyChanging();
					this._GysName = value;
					this.SendPropertyChanged("GysName");
				}
			}
		}

		/// <summary>
		/// Name="operator" gives the column name, since the C# member needs the @ prefix to use a
		/// keyword as an identifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="operator", Storage="_operator", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid @operator
		{
			get
			{
				return this._operator;
			}
			set
			{
				if ((this._operator != value))
				{
					this.SendPropertyChanging();
					this._operator = value;
					this.SendPropertyChanged("@operator");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operatorName", DbType="VarChar(100)")]
		public string operatorName
		{
			get
			{
				return this._operatorName;
			}
			set
			{
				if ((this._operatorName != value))
				{
					this.SendPropertyChanging();
					this._operatorName = value;
					this.SendPropertyChanged("operatorName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operatorTime", DbType="DateTime NOT NULL")]
		public System.DateTime operatorTime
		{
			get
			{
				return this._operatorTime;
			}
			set
			{
				if ((this._operatorTime != value))
				{
					this.SendPropertyChanging();
					this._operatorTime = value;
					this.SendPropertyChanged("operatorTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Explain", DbType="VarChar(500)")]
		public string Explain
		{
			get
			{
				return this._Explain;
			}
			set
			{
				if ((this._Explain != value))
				{
					this.SendPropertyChanging();
					this._Explain = value;
					this.SendPropertyChanged("Explain");
				}
			}
		}

		/// <summary>
		/// HTID here and HTID in TCS_HTDetail are both Guid columns. No association links them, so
		/// matching rows is done in queries.
		/// </summary>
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

		/// <summary>
		/// Bit NOT NULL maps to bool, so an unset value is false and is stored as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isFirstDay", DbType="Bit NOT NULL")]
		public bool isFirstDay
		{
			get
			{
				return this._isFirstDay;
			}
			set
			{
				if ((this._isFirstDay != value))
				{
					this.SendPropertyChanging();
					this._isFirstDay = value;
					this.SendPropertyChanged("isFirstDay");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gys_jbr", DbType="VarChar(100)")]
		public string Gys_jbr
		{
			get
			{
				return this._Gys_jbr;
			}
			set
			{
				if ((this._Gys_jbr != value))
				{
					this.SendPropertyChanging();
					this._Gys_jbr = value;
					this.SendPropertyChanged("Gys_jbr");
				}
			}
		}

		/// <summary>
		/// For this nullable Guid column, the lifted != treats null and null as equal and null
		/// against any Guid as unequal. Setting null on a null field therefore raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Self_jbr", DbType="UniqueIdentifier")]
		public System.Nullable<global::System.Guid> Self_jbr
		{
			get
			{
				return this._Self_jbr;
			}
			set
			{
				if ((this._Self_jbr != value))
				{
					this.SendPropertyChanging();
					this._Self_jbr = value;
					this.SendPropertyChanged("Self_jbr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shr", DbType="UniqueIdentifier")]
		public System.Nullable<global::System.Guid> shr
		{
			get
			{
				return this._shr;
			}
			set
			{
				if ((this._shr != value))
				{
					this.SendPropertyChanging();
					this._shr = value;
					this.SendPropertyChanged("shr");
				}
			}
		}
		
		/// <summary>
		/// shrq is a nullable DateTime. Unlike RKSJ, an unset value stays null and is written as
		/// NULL instead of failing the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shrq", DbType="DateTime")]
		public System.Nullable<System.DateTime> shrq
		{
			get
			{
				return this._shrq;
			}
			set
			{
				if ((this._shrq != value))
				{
					this.SendPropertyChanging();
					this._shrq = value;
					this.SendPropertyChanged("shrq");
				}
			}
		}
		
		/// <summary>
		/// XMID is NOT NULL and not part of the key. CS_ProjectMember also has an XMID column, with
		/// no mapped association between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid XMID
		{
			get
			{
				return this._XMID;
			}
			set
			{
				if ((this._XMID != value))
				{
					this.SendPropertyChanging();
					this._XMID = value;
					this.SendPropertyChanged("XMID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before each field write, so a tracking DataContext can copy original
		/// values at this point.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This is raised after the write, with the property name that the setter passes.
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
