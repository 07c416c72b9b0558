/*
 * Entity for a provider contact record with simple change tracking. The parameterless constructor
 * marks a new, changed record, and the id constructor marks an existing, unchanged one. Every
 * property setter sets IsChange, and nothing here resets it. The R_ fields hold copies of the
 * linked provider's code, name and PY, refreshed by UpdateRedundanceData.
 */
using System.Data.OleDb;
namespace JALSALIA.MeterialManage
{
	/// <summary>
	/// Stock_ProviderLinkMan:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Stock_ProviderLinkMan
	{
		/// <summary>
		/// Only the key is set; other fields keep their defaults, and assigning any of them later
		/// flips IsChange to true.
		/// </summary>
		public Stock_ProviderLinkMan(decimal LinkManID)
		{
			IsChange = false;
			IsNewData = false;
			this._LinkManID=LinkManID;
		}
		public Stock_ProviderLinkMan()
		{
			IsNewData = true;
			IsChange = true;
		}
        #region Model
        private decimal _LinkManID;
        private string _Name;
        private string _Sex;
        private int _Age;
        private string _Work;
        private string _Tel;
        private string _Note;
        private decimal _ProviderID;
        private int _IsMaster;
        private int _IsVaild;
		/// <summary>
		/// The R_ values copy the provider's data alongside ProviderID, so they can go stale when
		/// the provider changes.
		/// </summary>
		private string _R_ProviderName;
        private string _R_ProviderCode;
        private string _R_ProviderPY;
        public decimal LinkManID
        {
            // Setters do not compare values, so assigning the same value still marks the record
            // changed.
            set{ _LinkManID=value;IsChange = true;}
            get{return _LinkManID;}
        }
        public string Name
        {
            set{ _Name=value;IsChange = true;}
            get{return _Name;}
        }
        public string Sex
        {
            set{ _Sex=value;IsChange = true;}
            get{return _Sex;}
        }
        public int Age
        {
            set{ _Age=value;IsChange = true;}
            get{return _Age;}
        }
        public string Work
        {
            set{ _Work=value;IsChange = true;}
            get{return _Work;}
        }
        public string Tel
        {
            set{ _Tel=value;IsChange = true;}
            get{return _Tel;}
        }
        public string Note
        {
            set{ _Note=value;IsChange = true;}
            get{return _Note;}
        }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public decimal ProviderID
        {
            set{ _ProviderID=value;IsChange = true;}
            get{return _ProviderID;}
        }
        public int IsMaster
        {
            set{ _IsMaster=value;IsChange = true;}
            get{return _IsMaster;}
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public int IsVaild
        {
            set{ _IsVaild=value;IsChange = true;}
            get{return _IsVaild;}
        }
		public string R_ProviderName
		{
			set{ _R_ProviderName=value;IsChange = true;}
			get{return _R_ProviderName;}
		}
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string R_ProviderCode
        {
            set { _R_ProviderCode = value; IsChange = true; }
            get { return _R_ProviderCode; }
        }
        public string R_ProviderPY
        {
            set { _R_ProviderPY = value; IsChange = true; }
            get { return _R_ProviderPY; }
        }

        /// <summary>
        /// 是否已修改
        /// </summary>
        private bool _isChange;
        /// <summary>
        /// The private setter means only this class's constructors and property setters change the
        /// flag.
        /// </summary>
        public bool IsChange
        {
            get { return _isChange; }
            private set { _isChange = value; }
        }


        /// <summary>
        /// 是否是新数据
        /// </summary>
        private bool _isNewData;
        /// <summary>
        /// Set only by the constructors: true for the parameterless one, false for the id one.
        /// </summary>
        public bool IsNewData
        {
            get { return _isNewData; }
            private set { _isNewData = value; }
        }

        /// <summary>
        /// Runs only when ProviderID &gt; 0. If OpenOne finds the provider, its Code, Name and PY
        /// are copied into the R_ fields, which also sets IsChange. If no provider is found, the
        /// old values stay.
        /// </summary>
        public void UpdateRedundanceData()
        {
            //供应商
            if (this.ProviderID > 0)
            {
               Stock_Provider provider = Stock_ProviderOP.OpenOne(this.ProviderID);
                if (provider != null)
                {
                    this.R_ProviderCode = provider.Code;
                    this.R_ProviderName = provider.Name;
                    this.R_ProviderPY = provider.PY;
                }
            }
        }

        public void UpdateRedundanceDataToTable()
        {
        }
        #endregion
	}
}
