/*
 * Maps dbo.SPCKMXB rows to TSPCKMXB objects for LINQ to SQL. It has three Guid columns, with MXID
 * as the key, followed by numeric, money and text columns. Each setter compares, raises
 * PropertyChanging, stores and raises PropertyChanged, which is how a tracking DataContext learns
 * that the row needs an UPDATE. No association is declared, so CKDID and SPID are plain Guid
 * values, and relating them to other tables happens only in queries.
 */
namespace JALSALIA.Commodity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPCKMXB")]
	public class TSPCKMXB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This instance is cached so that a set does not allocate arguments. Its empty name tells
		/// listeners nothing about which column is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _MXID;
		
		private global::System.Guid _CKDID;
		
		private global::System.Guid _SPID;
		
		/// <summary>
		/// The decimal columns in this class map to Decimal(18,2) or Money. The C# decimal holds
		/// more digits than either, so the database, not this class, limits precision.
		/// </summary>
		private decimal _src_num;
		
		private decimal _collect_num;
		
		private decimal _zyjg;
		
		private decimal _zyts;
		
		private decimal _collectjg;
		
		private decimal _zyje;
		
		private decimal _collectje;
		
		private string _Summary;
		
		private string _jldw;
		
		private decimal _hsxs;
		
		private string _hsdw;
		
		private decimal _hs_collect_num;

		public TSPCKMXB()
		{
		}

		/// <summary>
		/// MXID is the sole key and is not database-generated, so assign it before the object is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MXID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid MXID
		{
			get
			{
				return this._MXID;
			}
			set
			{
				if ((this._MXID != value))
				{
					this.SendPropertyChanging();
					this._MXID = value;
					this.SendPropertyChanged("MXID");
				}
			}
		}

		/// <summary>
		/// CKDID and SPID are NOT NULL Guid columns with no foreign-key mapping here, so a Guid
		/// that matches no other row is not rejected by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CKDID", DbType="UniqueIdentifier NOT NULL")]
		public global::System.Guid CKDID
		{
			get
			{
				return this._CKDID;
			}
			set
			{
				if ((this._CKDID != value))
				{
					this.SendPropertyChanging();
					this._CKDID = value;
					this.SendPropertyChanged("CKDID");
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

		/// <summary>
		/// src_num and collect_num are both Decimal(18,2). For example, 10.005 has three decimal
		/// places and cannot be kept exactly in this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_src_num", DbType="Decimal(18,2) NOT NULL")]
		public decimal src_num
		{
			get
			{
				return this._src_num;
			}
			set
			{
				if ((this._src_num != value))
				{
					this.SendPropertyChanging();
					this._src_num = value;
					this.SendPropertyChanged("src_num");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_collect_num", DbType="Decimal(18,2) NOT NULL")]
		public decimal collect_num
		{
			get
			{
				return this._collect_num;
			}
			set
			{
				if ((this._collect_num != value))
				{
					this.SendPropertyChanging();
					this._collect_num = value;
					this.SendPropertyChanged("collect_num");
				}
			}
		}

		/// <summary>
		/// zyjg, collectjg, zyje and collectje are Money columns. The class computes none of them
		/// from the others, so whatever a caller sets is what gets stored.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zyts", DbType="Decimal(18,2) NOT NULL")]
		public decimal zyts
		{
			get
			{
				return this._zyts;
			}
			set
			{
				if ((this._zyts != value))
				{
					this.SendPropertyChanging();
					this._zyts = value;
					this.SendPropertyChanged("zyts");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_collectjg", DbType="Money NOT NULL")]
		public decimal collectjg
		{
			get
			{
				return this._collectjg;
			}
			set
			{
				if ((this._collectjg != value))
				{
					this.SendPropertyChanging();
					this._collectjg = value;
					this.SendPropertyChanged("collectjg");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zyje", DbType="Money NOT NULL")]
		public decimal zyje
		{
			get
			{
				return this._zyje;
			}
			set
			{
				if ((this._zyje != value))
				{
					this.SendPropertyChanging();
					this._zyje = value;
					this.SendPropertyChanged("zyje");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_collectje", DbType="Money NOT NULL")]
		public decimal collectje
		{
			get
			{
				return this._collectje;
			}
			set
			{
				if ((this._collectje != value))
				{
					this.SendPropertyChanging();
					this._collectje = value;
					this.SendPropertyChanged("collectje");
				}
			}
		}

		/// <summary>
		/// Summary may be null. VarChar(200) stores non-Unicode text, so characters outside the
		/// database's code page may not be kept as entered.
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

		/// <summary>
		/// jldw and hsdw are NOT NULL with CanBeNull=false, so both need a string of at most 20
		/// characters before insert.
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

		/// <summary>
		/// hs_collect_num is an independent column, and no setter here recalculates it when another
		/// property changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hs_collect_num", DbType="Decimal(18,2) NOT NULL")]
		public decimal hs_collect_num
		{
			get
			{
				return this._hs_collect_num;
			}
			set
			{
				if ((this._hs_collect_num != value))
				{
					this.SendPropertyChanging();
					this._hs_collect_num = value;
					this.SendPropertyChanged("hs_collect_num");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before writing its field, which gives a DataContext the chance
		/// to save original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This is called after the field is written, with the property's own name, so a bound view
		/// can refresh that one value.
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
