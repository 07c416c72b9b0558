#pragma warning disable 1591

namespace JALSALIA.Commodity
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_SPFYList")]
	public class TCS_SPFYList : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ID;
		
		private System.Guid _SPSortID;
		
		private System.Guid _SPID;
		
		private System.Guid _FYID;

		public TCS_SPFYList()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPSortID", DbType="UniqueIdentifier NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FYID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FYID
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_ProjectInfo")]
	public class TCS_ProjectInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _XMID;
		
		private string _Name;
		
		private string _ShortTitle;
		
		private System.Nullable<System.Guid> _Principal;
		
		private string _Description;
		
		private bool _Status;
		
		private System.Nullable<System.DateTime> _completeDate;

		public TCS_ProjectInfo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid XMID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortTitle", DbType="VarChar(150)")]
		public string ShortTitle
		{
			get
			{
				return this._ShortTitle;
			}
			set
			{
				if ((this._ShortTitle != value))
				{
					this.SendPropertyChanging();
					this._ShortTitle = value;
					this.SendPropertyChanged("ShortTitle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Principal", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Principal
		{
			get
			{
				return this._Principal;
			}
			set
			{
				if ((this._Principal != value))
				{
					this.SendPropertyChanging();
					this._Principal = value;
					this.SendPropertyChanged("Principal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Bit NOT NULL")]
		public bool Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_completeDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> completeDate
		{
			get
			{
				return this._completeDate;
			}
			set
			{
				if ((this._completeDate != value))
				{
					this.SendPropertyChanging();
					this._completeDate = value;
					this.SendPropertyChanged("completeDate");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_ZyFYB")]
	public class TCS_ZyFYB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _mxid;
		
		private System.Guid _rkdid;
		
		private System.Guid _FYID;
		
		private System.Guid _SPID;
		
		private decimal _Price;
		
		private decimal _num;
		
		private decimal _fyje;
		
		private string _Summary;
		
		private string _jldw;
		
		private System.Guid _operatorID;
		
		private System.DateTime _operatorTime;
		
		private System.DateTime _fsrq;

		public TCS_ZyFYB()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mxid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid mxid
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rkdid", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid rkdid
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FYID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid FYID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num", DbType="Decimal(18,4) NOT NULL")]
		public decimal num
		{
			get
			{
				return this._num;
			}
			set
			{
				if ((this._num != value))
				{
					this.SendPropertyChanging();
					this._num = value;
					this.SendPropertyChanged("num");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fyje", DbType="Money NOT NULL")]
		public decimal fyje
		{
			get
			{
				return this._fyje;
			}
			set
			{
				if ((this._fyje != value))
				{
					this.SendPropertyChanging();
					this._fyje = value;
					this.SendPropertyChanged("fyje");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operatorID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid operatorID
		{
			get
			{
				return this._operatorID;
			}
			set
			{
				if ((this._operatorID != value))
				{
					this.SendPropertyChanging();
					this._operatorID = value;
					this.SendPropertyChanged("operatorID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fsrq", DbType="DateTime NOT NULL")]
		public System.DateTime fsrq
		{
			get
			{
				return this._fsrq;
			}
			set
			{
				if ((this._fsrq != value))
				{
					this.SendPropertyChanging();
					this._fsrq = value;
					this.SendPropertyChanged("fsrq");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SPBaseInfo")]
	public class TSPBaseInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _SPID;
		
		private string _SPName;
		
		private string _ggxh;
		
		private string _mnemonic;
		
		private System.Guid _SPSortID;
		
		private string _jldw;
		
		private decimal _SPPrice;
		
		private decimal _zyPrice;
		
		private string _explain;
		
		private string _imagepath;
		
		private bool _stopflag;
		
		private decimal _safeMinValue;
		
		private decimal _safeMaxValue;
		
		private decimal _hsxs;
		
		private string _hsdw;
		
		private bool _isSummarizing;
		
		private bool _isCombination;
		
		private System.Guid _TJLB;

		public TSPBaseInfo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPName", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string SPName
		{
			get
			{
				return this._SPName;
			}
			set
			{
				if ((this._SPName != value))
				{
					this.SendPropertyChanging();
					this._SPName = value;
					this.SendPropertyChanged("SPName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ggxh", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string ggxh
		{
			get
			{
				return this._ggxh;
			}
			set
			{
				if ((this._ggxh != value))
				{
					this.SendPropertyChanging();
					this._ggxh = value;
					this.SendPropertyChanged("ggxh");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mnemonic", DbType="VarChar(20)")]
		public string mnemonic
		{
			get
			{
				return this._mnemonic;
			}
			set
			{
				if ((this._mnemonic != value))
				{
					this.SendPropertyChanging();
					this._mnemonic = value;
					this.SendPropertyChanged("mnemonic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPSortID", DbType="UniqueIdentifier NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SPPrice", DbType="Money NOT NULL")]
		public decimal SPPrice
		{
			get
			{
				return this._SPPrice;
			}
			set
			{
				if ((this._SPPrice != value))
				{
					this.SendPropertyChanging();
					this._SPPrice = value;
					this.SendPropertyChanged("SPPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zyPrice", DbType="Money NOT NULL")]
		public decimal zyPrice
		{
			get
			{
				return this._zyPrice;
			}
			set
			{
				if ((this._zyPrice != value))
				{
					this.SendPropertyChanging();
					this._zyPrice = value;
					this.SendPropertyChanged("zyPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_explain", DbType="VarChar(2000)")]
		public string explain
		{
			get
			{
				return this._explain;
			}
			set
			{
				if ((this._explain != value))
				{
					this.SendPropertyChanging();
					this._explain = value;
					this.SendPropertyChanged("explain");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imagepath", DbType="VarChar(500)")]
		public string imagepath
		{
			get
			{
				return this._imagepath;
			}
			set
			{
				if ((this._imagepath != value))
				{
					this.SendPropertyChanging();
					this._imagepath = value;
					this.SendPropertyChanged("imagepath");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stopflag", DbType="Bit NOT NULL")]
		public bool stopflag
		{
			get
			{
				return this._stopflag;
			}
			set
			{
				if ((this._stopflag != value))
				{
					this.SendPropertyChanging();
					this._stopflag = value;
					this.SendPropertyChanged("stopflag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_safeMinValue", DbType="Decimal(18,2) NOT NULL")]
		public decimal safeMinValue
		{
			get
			{
				return this._safeMinValue;
			}
			set
			{
				if ((this._safeMinValue != value))
				{
					this.SendPropertyChanging();
					this._safeMinValue = value;
					this.SendPropertyChanged("safeMinValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_safeMaxValue", DbType="Decimal(18,2) NOT NULL")]
		public decimal safeMaxValue
		{
			get
			{
				return this._safeMaxValue;
			}
			set
			{
				if ((this._safeMaxValue != value))
				{
					this.SendPropertyChanging();
					this._safeMaxValue = value;
					this.SendPropertyChanged("safeMaxValue");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isSummarizing", DbType="Bit NOT NULL")]
		public bool isSummarizing
		{
			get
			{
				return this._isSummarizing;
			}
			set
			{
				if ((this._isSummarizing != value))
				{
					this.SendPropertyChanging();
					this._isSummarizing = value;
					this.SendPropertyChanged("isSummarizing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isCombination", DbType="Bit NOT NULL")]
		public bool isCombination
		{
			get
			{
				return this._isCombination;
			}
			set
			{
				if ((this._isCombination != value))
				{
					this.SendPropertyChanging();
					this._isCombination = value;
					this.SendPropertyChanged("isCombination");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TJLB", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TJLB
		{
			get
			{
				return this._TJLB;
			}
			set
			{
				if ((this._TJLB != value))
				{
					this.SendPropertyChanging();
					this._TJLB = value;
					this.SendPropertyChanged("TJLB");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_FKDetail")]
	public class TCS_FKDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FKID;
		
		private System.Guid _HTID;
		
		private System.DateTime _PJRQ;
		
		private string _PJLB;
		
		private string _PJNo;
		
		private decimal _FKMoney;
		
		private string _Qzr;
		
		private string _Note;
		
		private System.Guid _operatorID;
		
		private System.DateTime _operatorTime;

		public TCS_FKDetail()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid FKID
		{
			get
			{
				return this._FKID;
			}
			set
			{
				if ((this._FKID != value))
				{
					this.SendPropertyChanging();
					this._FKID = value;
					this.SendPropertyChanged("FKID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HTID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid HTID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PJRQ", DbType="DateTime NOT NULL")]
		public System.DateTime PJRQ
		{
			get
			{
				return this._PJRQ;
			}
			set
			{
				if ((this._PJRQ != value))
				{
					this.SendPropertyChanging();
					this._PJRQ = value;
					this.SendPropertyChanged("PJRQ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PJLB", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string PJLB
		{
			get
			{
				return this._PJLB;
			}
			set
			{
				if ((this._PJLB != value))
				{
					this.SendPropertyChanging();
					this._PJLB = value;
					this.SendPropertyChanged("PJLB");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PJNo", DbType="VarChar(100)")]
		public string PJNo
		{
			get
			{
				return this._PJNo;
			}
			set
			{
				if ((this._PJNo != value))
				{
					this.SendPropertyChanging();
					this._PJNo = value;
					this.SendPropertyChanged("PJNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKMoney", DbType="Decimal(18,2) NOT NULL")]
		public decimal FKMoney
		{
			get
			{
				return this._FKMoney;
			}
			set
			{
				if ((this._FKMoney != value))
				{
					this.SendPropertyChanging();
					this._FKMoney = value;
					this.SendPropertyChanged("FKMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Qzr", DbType="VarChar(100)")]
		public string Qzr
		{
			get
			{
				return this._Qzr;
			}
			set
			{
				if ((this._Qzr != value))
				{
					this.SendPropertyChanging();
					this._Qzr = value;
					this.SendPropertyChanged("Qzr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operatorID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid operatorID
		{
			get
			{
				return this._operatorID;
			}
			set
			{
				if ((this._operatorID != value))
				{
					this.SendPropertyChanging();
					this._operatorID = value;
					this.SendPropertyChanged("operatorID");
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
}
#pragma warning restore 1591
