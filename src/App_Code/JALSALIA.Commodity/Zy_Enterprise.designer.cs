using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using JALSALIA;
using System.Web;

namespace JALSALIA.Commodity
{
    #region TZy_Provider
    [Table(Name = "dbo.Zy_Provider")]
    public class TZy_Provider : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private System.Guid _ProviderID;
        private string _Name;
        private string _Address;
        private string _Bank;
        private string _Account;
        private System.Nullable<int> _IsVaild;
        private string _Code;
        private string _Type;
        private System.Nullable<System.DateTime> _CreateDate;
        private System.Nullable<System.DateTime> _StartDate;
        private string _Note;
        private string _PY;
        private string _ProvidePowerScope;
        private string _TeamScope;

        public TZy_Provider()
        {
        }

        /// <summary>
        /// 供应商ID【系统主键】 ：供应商ID
        /// </summary>
        [Column(Storage = "_ProviderID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid ProviderID
        {
            get
            {
                return this._ProviderID;
            }
            set
            {
                if ((this._ProviderID != value))
                {
                    this.SendPropertyChanging();
                    this._ProviderID = value;
                    this.SendPropertyChanged("ProviderID");
                }
            }
        }

        /// <summary>
        /// 供应商名称 ：供应商名称
        /// </summary>
        [Column(Storage = "_Name", DbType = "VarChar(200)")]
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

        /// <summary>
        /// 地址 ：地址
        /// </summary>
        [Column(Storage = "_Address", DbType = "VarChar(200)")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    this.SendPropertyChanging();
                    this._Address = value;
                    this.SendPropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// 开户银行 ：开户银行
        /// </summary>
        [Column(Storage = "_Bank", DbType = "VarChar(200)")]
        public string Bank
        {
            get
            {
                return this._Bank;
            }
            set
            {
                if ((this._Bank != value))
                {
                    this.SendPropertyChanging();
                    this._Bank = value;
                    this.SendPropertyChanged("Bank");
                }
            }
        }

        /// <summary>
        /// 银行账户 ：银行账户
        /// </summary>
        [Column(Storage = "_Account", DbType = "VarChar(200)")]
        public string Account
        {
            get
            {
                return this._Account;
            }
            set
            {
                if ((this._Account != value))
                {
                    this.SendPropertyChanging();
                    this._Account = value;
                    this.SendPropertyChanged("Account");
                }
            }
        }

        /// <summary>
        /// 是否有效 ：是否有效
        /// </summary>
        [Column(Storage = "_IsVaild", DbType = "Int")]
        public System.Nullable<int> IsVaild
        {
            get
            {
                return this._IsVaild;
            }
            set
            {
                if ((this._IsVaild != value))
                {
                    this.SendPropertyChanging();
                    this._IsVaild = value;
                    this.SendPropertyChanged("IsVaild");
                }
            }
        }

        /// <summary>
        /// 编号 ：编号
        /// </summary>
        [Column(Storage = "_Code", DbType = "VarChar(50)")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// 类型 ：类型
        /// </summary>
        [Column(Storage = "_Type", DbType = "VarChar(50)")]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// 创建日期 ：创建日期
        /// </summary>
        [Column(Storage = "_CreateDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// 生效日期 ：生效日期
        /// </summary>
        [Column(Storage = "_StartDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                if ((this._StartDate != value))
                {
                    this.SendPropertyChanging();
                    this._StartDate = value;
                    this.SendPropertyChanged("StartDate");
                }
            }
        }

        /// <summary>
        /// 备注 ：备注
        /// </summary>
        [Column(Storage = "_Note", DbType = "VarChar(1000)")]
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
        /// 拼音码 ：拼音码
        /// </summary>
        [Column(Storage = "_PY", DbType = "VarChar(200)")]
        public string PY
        {
            get
            {
                return this._PY;
            }
            set
            {
                if ((this._PY != value))
                {
                    this.SendPropertyChanging();
                    this._PY = value;
                    this.SendPropertyChanged("PY");
                }
            }
        }

        /// <summary>
        /// 供应商权限范围 ：供应商拥有审批的权限范围(1省,2市,3区,4镇,......)
        /// </summary>
        [Column(Storage = "_ProvidePowerScope", DbType = "VarChar(200)")]
        public string ProvidePowerScope
        {
            get
            {
                return this._ProvidePowerScope;
            }
            set
            {
                if ((this._ProvidePowerScope != value))
                {
                    this.SendPropertyChanging();
                    this._ProvidePowerScope = value;
                    this.SendPropertyChanged("ProvidePowerScope");
                }
            }
        }

        /// <summary>
        /// 地区范围 ：地区范围
        /// </summary>
        [Column(Storage = "_TeamScope", DbType = "VarChar(200)")]
        public string TeamScope
        {
            get
            {
                return this._TeamScope;
            }
            set
            {
                if ((this._TeamScope != value))
                {
                    this.SendPropertyChanging();
                    this._TeamScope = value;
                    this.SendPropertyChanged("TeamScope");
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
    #endregion

    #region TZy_Provider_Commodity
    [Table(Name = "dbo.Zy_Provider_Commodity")]
    public class TZy_Provider_Commodity : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private System.Guid _GysSPID;
        private System.Guid _ProviderID;
        private System.Guid _SPID;
        private decimal _spprice;
        private decimal _zyprice;
        private decimal _max_num;

        public TZy_Provider_Commodity()
        {
        }

        /// <summary>
        /// ID【系统主键】 ：供应商商品ID
        /// </summary>
        [Column(Storage = "_GysSPID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid GysSPID
        {
            get
            {
                return this._GysSPID;
            }
            set
            {
                if ((this._GysSPID != value))
                {
                    this.SendPropertyChanging();
                    this._GysSPID = value;
                    this.SendPropertyChanged("GysSPID");
                }
            }
        }

        /// <summary>
        /// 供应商ID ：供应商ID
        /// </summary>
        [Column(Storage = "_ProviderID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ProviderID
        {
            get
            {
                return this._ProviderID;
            }
            set
            {
                if ((this._ProviderID != value))
                {
                    this.SendPropertyChanging();
                    this._ProviderID = value;
                    this.SendPropertyChanged("ProviderID");
                }
            }
        }

        /// <summary>
        /// 商品ID ：商品ID
        /// </summary>
        [Column(Storage = "_SPID", DbType = "UniqueIdentifier NOT NULL")]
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
        /// 供应商价 ：供应商价
        /// </summary>
        [Column(Storage = "_spprice", DbType = "Money NOT NULL")]
        public decimal spprice
        {
            get
            {
                return this._spprice;
            }
            set
            {
                if ((this._spprice != value))
                {
                    this.SendPropertyChanging();
                    this._spprice = value;
                    this.SendPropertyChanged("spprice");
                }
            }
        }

        /// <summary>
        /// 自营价 ：自营价
        /// </summary>
        [Column(Storage = "_zyprice", DbType = "Money NOT NULL")]
        public decimal zyprice
        {
            get
            {
                return this._zyprice;
            }
            set
            {
                if ((this._zyprice != value))
                {
                    this.SendPropertyChanging();
                    this._zyprice = value;
                    this.SendPropertyChanged("zyprice");
                }
            }
        }

        /// <summary>
        /// 每次入库的上限 ：每次入库的上限
        /// </summary>
        [Column(Storage = "_max_num", DbType = "Decimal(18,2) NOT NULL")]
        public decimal max_num
        {
            get
            {
                return this._max_num;
            }
            set
            {
                if ((this._max_num != value))
                {
                    this.SendPropertyChanging();
                    this._max_num = value;
                    this.SendPropertyChanged("max_num");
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
    #endregion

    #region TDamageInfo
    [Table(Name = "dbo.DamageInfo")]
    public class TDamageInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private System.Guid _shID;
        private System.Guid _rkmxID;
        private System.Guid _spid;
        private decimal _shsl;
        private decimal _spprice;
        private decimal _collectje;
        private System.Guid _operator;
        private string _operatorName;
        private System.DateTime _bhsj;
        private string _Summary;

        public TDamageInfo()
        {
        }

        /// <summary>
        /// 记录ID【系统主键】 ：记录ID
        /// </summary>
        [Column(Storage = "_shID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid shID
        {
            get
            {
                return this._shID;
            }
            set
            {
                if ((this._shID != value))
                {
                    this.SendPropertyChanging();
                    this._shID = value;
                    this.SendPropertyChanged("shID");
                }
            }
        }

        /// <summary>
        /// 商品入库明细ID ：商品入库明细ID
        /// </summary>
        [Column(Storage = "_rkmxID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid rkmxID
        {
            get
            {
                return this._rkmxID;
            }
            set
            {
                if ((this._rkmxID != value))
                {
                    this.SendPropertyChanging();
                    this._rkmxID = value;
                    this.SendPropertyChanged("rkmxID");
                }
            }
        }

        /// <summary>
        /// 商品ID ：商品ID
        /// </summary>
        [Column(Storage = "_spid", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid spid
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
        /// 损坏数量 ：损坏数量
        /// </summary>
        [Column(Storage = "_shsl", DbType = "Decimal(18,2) NOT NULL")]
        public decimal shsl
        {
            get
            {
                return this._shsl;
            }
            set
            {
                if ((this._shsl != value))
                {
                    this.SendPropertyChanging();
                    this._shsl = value;
                    this.SendPropertyChanged("shsl");
                }
            }
        }

        /// <summary>
        /// 商品价格 ：商品价格
        /// </summary>
        [Column(Storage = "_spprice", DbType = "Money NOT NULL")]
        public decimal spprice
        {
            get
            {
                return this._spprice;
            }
            set
            {
                if ((this._spprice != value))
                {
                    this.SendPropertyChanging();
                    this._spprice = value;
                    this.SendPropertyChanged("spprice");
                }
            }
        }

        /// <summary>
        /// 赔偿金额 ：赔偿金额
        /// </summary>
        [Column(Storage = "_collectje", DbType = "Money NOT NULL")]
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
        /// 操作人ID ：操作人ID
        /// </summary>
        [Column(Name = "operator", Storage = "_operator", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid @operator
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

        /// <summary>
        /// 操作人名称 ：操作人名称
        /// </summary>
        [Column(Storage = "_operatorName", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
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

        /// <summary>
        /// 报损时间 ：报损时间
        /// </summary>
        [Column(Storage = "_bhsj", DbType = "DateTime NOT NULL")]
        public System.DateTime bhsj
        {
            get
            {
                return this._bhsj;
            }
            set
            {
                if ((this._bhsj != value))
                {
                    this.SendPropertyChanging();
                    this._bhsj = value;
                    this.SendPropertyChanged("bhsj");
                }
            }
        }

        /// <summary>
        /// 摘要 ：摘要
        /// </summary>
        [Column(Storage = "_Summary", DbType = "VarChar(500)")]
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
    #endregion

    #region TSPCKB
    [Table(Name = "dbo.SPCKB")]
    public class TSPCKB : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
        private System.Guid _CKDID;
        private string _CKDJH;
        private System.DateTime _CKSJ;
        private int _CKXZ;
        private decimal _HJJE;
        private System.Guid _GysID;
        private string _GysName;
        private System.Guid _operator;
        private string _operatorName;
        private System.DateTime _operatorTime;
        private string _Explain;
        private System.Nullable<System.Guid> _RKDID;
        private decimal _jsts;
        private System.Guid _HTID;
        private bool _isLastDay;
        private string _Gys_jbr;
        private System.Nullable<System.Guid> _Self_jbr;
        private System.Nullable<System.Guid> _shr;
        private System.Nullable<System.DateTime> _shrq;
        private System.Guid _XMID;

        public TSPCKB()
        {
        }

        /// <summary>
        /// 单据ID【系统主键】 ：单据ID
        /// </summary>
        [Column(Storage = "_CKDID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid CKDID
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

        /// <summary>
        /// 出库单据号 ：出库单据号
        /// </summary>
        [Column(Storage = "_CKDJH", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string CKDJH
        {
            get
            {
                return this._CKDJH;
            }
            set
            {
                if ((this._CKDJH != value))
                {
                    this.SendPropertyChanging();
                    this._CKDJH = value;
                    this.SendPropertyChanged("CKDJH");
                }
            }
        }

        /// <summary>
        /// 出库时间 ：出库时间
        /// </summary>
        [Column(Storage = "_CKSJ", DbType = "DateTime NOT NULL")]
        public System.DateTime CKSJ
        {
            get
            {
                return this._CKSJ;
            }
            set
            {
                if ((this._CKSJ != value))
                {
                    this.SendPropertyChanging();
                    this._CKSJ = value;
                    this.SendPropertyChanged("CKSJ");
                }
            }
        }

        /// <summary>
        /// 出库性质(1损坏，2陈旧) ：出库性质(1损坏，2陈旧)
        /// </summary>
        [Column(Storage = "_CKXZ", DbType = "Int NOT NULL")]
        public int CKXZ
        {
            get
            {
                return this._CKXZ;
            }
            set
            {
                if ((this._CKXZ != value))
                {
                    this.SendPropertyChanging();
                    this._CKXZ = value;
                    this.SendPropertyChanged("CKXZ");
                }
            }
        }

        /// <summary>
        /// 合计金额 ：合计金额
        /// </summary>
        [Column(Storage = "_HJJE", DbType = "Money NOT NULL")]
        public decimal HJJE
        {
            get
            {
                return this._HJJE;
            }
            set
            {
                if ((this._HJJE != value))
                {
                    this.SendPropertyChanging();
                    this._HJJE = value;
                    this.SendPropertyChanged("HJJE");
                }
            }
        }

        /// <summary>
        /// 供应商ID ：供应商ID
        /// </summary>
        [Column(Storage = "_GysID", DbType = "UniqueIdentifier NOT NULL")]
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

        /// <summary>
        /// 供应商名称 ：供应商名称
        /// </summary>
        [Column(Storage = "_GysName", DbType = "VarChar(100)")]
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
        /// 操作人 ：操作人
        /// </summary>
        [Column(Name = "operator", Storage = "_operator", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid @operator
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

        /// <summary>
        /// 操作名称 ：操作名称
        /// </summary>
        [Column(Storage = "_operatorName", DbType = "VarChar(100)")]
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

        /// <summary>
        /// 操作日期 ：操作日期
        /// </summary>
        [Column(Storage = "_operatorTime", DbType = "DateTime NOT NULL")]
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

        /// <summary>
        /// 摘要 ：摘要
        /// </summary>
        [Column(Storage = "_Explain", DbType = "VarChar(500)")]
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
        /// ID（自营时用，与入库表进行关联） ：ID（自营时用，与入库表进行关联）
        /// </summary>
        [Column(Storage = "_RKDID", DbType = "UniqueIdentifier")]
        public System.Nullable<System.Guid> RKDID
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
        /// 结算天数 ：结算天数
        /// </summary>
        [Column(Storage = "_jsts", DbType = "Decimal(18,2) NOT NULL")]
        public decimal jsts
        {
            get
            {
                return this._jsts;
            }
            set
            {
                if ((this._jsts != value))
                {
                    this.SendPropertyChanging();
                    this._jsts = value;
                    this.SendPropertyChanged("jsts");
                }
            }
        }

        /// <summary>
        /// 合同ID ：合同ID
        /// </summary>
        [Column(Storage = "_HTID", DbType = "UniqueIdentifier NOT NULL")]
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

        /// <summary>
        /// 末期 ：末期
        /// </summary>
        [Column(Storage = "_isLastDay", DbType = "Bit NOT NULL")]
        public bool isLastDay
        {
            get
            {
                return this._isLastDay;
            }
            set
            {
                if ((this._isLastDay != value))
                {
                    this.SendPropertyChanging();
                    this._isLastDay = value;
                    this.SendPropertyChanged("isLastDay");
                }
            }
        }

        /// <summary>
        /// 供应商结算经办人 ：供应商结算经办人
        /// </summary>
        [Column(Storage = "_Gys_jbr", DbType = "VarChar(100)")]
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
        /// 自营结算经办人ID ：自营结算经办人ID
        /// </summary>
        [Column(Storage = "_Self_jbr", DbType = "UniqueIdentifier")]
        public System.Nullable<System.Guid> Self_jbr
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

        /// <summary>
        /// 审核人 ：审核人
        /// </summary>
        [Column(Storage = "_shr", DbType = "UniqueIdentifier")]
        public System.Nullable<System.Guid> shr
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
        /// 审核日期 ：审核日期
        /// </summary>
        [Column(Storage = "_shrq", DbType = "DateTime")]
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
        /// 项目ID ：项目ID
        /// </summary>
        [Column(Storage = "_XMID", DbType = "UniqueIdentifier NOT NULL")]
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
    #endregion
}
