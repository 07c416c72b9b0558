/*
 * Holds one provider business record: its IDs and amounts, plus redundant "R_" copies of account
 * period, provider, contact and depot details. Every property setter sets IsChange, and the two
 * constructors mark the record as new or existing. UpdateRedundanceData fills the R_ copies by
 * loading the account, provider, the provider's contacts and the logical depot by their IDs, so
 * those IDs must be set before it is called.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
/// <summary>
///供应商业务表 数据类
/// </summary>
namespace JALSALIA.MeterialManage
{
    public class Stock_ProviderDetail
    {
        /// <summary>
        /// 结构<see cref="Stock_ProviderDetail"/>类的实例。
        /// </summary>
		public Stock_ProviderDetail(decimal ItemID)
        {
            this.IsChange = false;
            this.IsNewData = false;
            // Writes the backing field, not the ItemID property, so the record stays unchanged
            // after construction.
            this._ItemID = ItemID;
        }
		/// <summary>
		/// Builds a new record: IsNewData and IsChange both start true, so the record counts as
		/// changed before any property is set.
		/// </summary>
		public Stock_ProviderDetail()
        {
            this.IsNewData = true;
            this.IsChange = true;
        }
		#region 字段
		private decimal _ItemID;
		private decimal _ProviderID;
		private decimal _AccountID;
		private decimal _MoneyByMonth;
		private decimal _TotalMoney;
		private int _R_AccountYear;
		private int _R_AccountMonth;
		private string _R_ProviderName;
		private string _R_ProviderCode;
		private string _R_LinkManName;
		private string _R_LinkManTel;
		private decimal _R_LinkManID;
		private decimal _StockID;
		private string _R_StockName;
		private string _R_StockCode;
		private string _R_PhysicsName;
		private decimal _R_PhysicsID;
		private string _R_PhysicsCode;
		#endregion
		#region 属性
		/// <summary>
		/// Like every property below, the setter sets IsChange to true even when the new value
		/// equals the old one.
		/// </summary>
		public decimal ItemID{
			get{
				return this._ItemID;
			}
			set{
			     this._ItemID = value;
                 this.IsChange = true; 
			}
		}
		public decimal ProviderID{
			get{
				return this._ProviderID;
			}
			set{
			     this._ProviderID = value;
                 this.IsChange = true; 
			}
		}
		public decimal AccountID{
			get{
				return this._AccountID;
			}
			set{
			     this._AccountID = value;
                 this.IsChange = true; 
			}
		}
		public decimal MoneyByMonth{
			get{
				return this._MoneyByMonth;
			}
			set{
			     this._MoneyByMonth = value;
                 this.IsChange = true; 
			}
		}
		public decimal TotalMoney{
			get{
				return this._TotalMoney;
			}
			set{
			     this._TotalMoney = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --开户年度
        /// </summary>
		public int R_AccountYear{
			get{
				return this._R_AccountYear;
			}
			set{
			     this._R_AccountYear = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --开户月度
        /// </summary>
		public int R_AccountMonth{
			get{
				return this._R_AccountMonth;
			}
			set{
			     this._R_AccountMonth = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --供应商名称
        /// </summary>
		public string R_ProviderName{
			get{
				return this._R_ProviderName;
			}
			set{
			     this._R_ProviderName = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --供应商编号
        /// </summary>
		public string R_ProviderCode{
			get{
				return this._R_ProviderCode;
			}
			set{
			     this._R_ProviderCode = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --供应商联系人
        /// </summary>
		public string R_LinkManName{
			get{
				return this._R_LinkManName;
			}
			set{
			     this._R_LinkManName = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 冗余字段 --供应商联系人电话
        /// </summary>
		public string R_LinkManTel{
			get{
				return this._R_LinkManTel;
			}
			set{
			     this._R_LinkManTel = value;
                 this.IsChange = true; 
			}
		}
		public decimal R_LinkManID{
			get{
				return this._R_LinkManID;
			}
			set{
			     this._R_LinkManID = value;
                 this.IsChange = true; 
			}
		}
		public decimal StockID{
			get{
				return this._StockID;
			}
			set{
			     this._StockID = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 库房名称
        /// </summary>
		public string R_StockName{
			get{
				return this._R_StockName;
			}
			set{
			     this._R_StockName = value;
                 this.IsChange = true; 
			}
		}
        /// <summary>
        /// 库房代码
        /// </summary>
		public string R_StockCode{
			get{
				return this._R_StockCode;
			}
			set{
			     this._R_StockCode = value;
                 this.IsChange = true; 
			}
		}
		public string R_PhysicsName{
			get{
				return this._R_PhysicsName;
			}
			set{
			     this._R_PhysicsName = value;
                 this.IsChange = true; 
			}
		}
		public decimal R_PhysicsID{
			get{
				return this._R_PhysicsID;
			}
			set{
			     this._R_PhysicsID = value;
                 this.IsChange = true; 
			}
		}
		public string R_PhysicsCode{
			get{
				return this._R_PhysicsCode;
			}
			set{
			     this._R_PhysicsCode = value;
                 this.IsChange = true; 
			}
		}
		#endregion
		#region 其他属性
		/// <summary>
		/// 值是否发生变化
		/// </summary>
		bool _isChange;
        /// <summary>
        /// The setter is private: only the constructors and this class's property setters change
        /// it, and nothing here sets it back to false after construction.
        /// </summary>
        public bool IsChange
        {
            get { return _isChange; }
            private set { _isChange = value; }
        }
		/// <summary>
		/// 是否是新数据
		/// </summary>
		bool _isNewData;
        /// <summary>
        /// Set only by the constructors: true for the parameterless one and false for the ItemID
        /// one, and never changed afterwards.
        /// </summary>
        public bool IsNewData
        {
            get { return _isNewData; }
            private set { _isNewData = value; }
        }
		#endregion
        /// <summary>
        /// 设置冗余字段
        /// </summary>
        public void UpdateRedundanceData()
        {
            #region 会计期间
            // Each block runs only when its ID is above zero. A zero or negative ID, or a lookup
            // that returns null, leaves the matching R_ fields unchanged rather than cleared.
            // Filled fields go through the setters, so IsChange becomes true.
            if (AccountID > 0)
            {
                Stock_Account sa = Stock_AccountOP.OpenOne(this.AccountID);
                if (sa != null)
                {
                    // Year and Month are cast explicitly to int before being stored.
                    R_AccountYear = (int)sa.Year;
                    R_AccountMonth = (int)sa.Month;
                }
            }
            #endregion
            #region 供应商联系人
            if (ProviderID > 0)
            {
                Stock_Provider pro = Stock_ProviderOP.OpenOne(ProviderID);
                if (pro != null)
                {
                    R_ProviderCode = pro.Code;
                    R_ProviderName = pro.Name;
                    //供应商联系人
                    Stock_ProviderLinkManOP lkOP = new Stock_ProviderLinkManOP();
                    // Loads every contact of the provider through a filter string built from
                    // ProviderID.ToString().
                    List<Stock_ProviderLinkMan> li = lkOP.GetData(" ProviderID =" + ProviderID.ToString());
                    // Prefers a contact whose IsMaster is 1 and takes the first such match. For
                    // contacts A (IsMaster 0) and B (IsMaster 1), B is used. For A (0) and C (0),
                    // the fallback below takes A. With no contacts at all, the contact fields keep
                    // their previous values.
                    List<Stock_ProviderLinkMan> li1 = li.Where(item => item.IsMaster == 1).ToList();
                    if (li1.Count > 0)
                    {
                        R_LinkManID = li1[0].LinkManID;
                        R_LinkManName = li1[0].Name;
                        R_LinkManTel = li1[0].Tel;
                    }
                    else
                    {
                        if (li.Count > 0)
                        {
                            R_LinkManID = li[0].LinkManID;
                            R_LinkManName = li[0].Name;
                            R_LinkManTel = li[0].Tel;
                        }
                    }
                }
            }
            #endregion
            #region 库房
            if (StockID > 0)
            {
                // StockID is cast to int for this lookup, which drops any fractional part.
                Stock_LogicDepot sl = Stock_LogicDepotOP.OpenOne((int)StockID);
                if (sl != null)
                {
                    R_StockName = sl.Name;
                    // The stock code is always set to an empty string rather than copied from the
                    // depot.
                    R_StockCode = "";
                    // R_PhysicsCode is not filled by this method; only the physical depot ID and
                    // name are taken from the logical depot.
                    R_PhysicsID = sl.PDID;
                    R_PhysicsName = sl.R_PhyDepotName;
                }
            }
            #endregion
        }
        public void UpdateRedundanceDataToTable()
        {
 
        }
    }
}
