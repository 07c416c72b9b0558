/*
 * Holds one detail row of a stock transfer between depots: keys, prices, quantities, money and
 * dates, plus R_ fields that hold copied descriptive data. Every public property setter marks the
 * object as changed. The two constructors decide the starting state: an existing record keyed by
 * ItemID starts unchanged, while a blank object starts as both new and changed.
 * UpdateRedundanceData fills the copied fields through a chain of OpenOne lookups, and earlier
 * lookups supply the keys that later ones use, so the order of its blocks matters.
 * UpdateRedundanceDataToTable has an empty body.
 */
using System;
using System.Data.SqlClient;
using Comm;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 内部调拨明细表实体类
    /// </summary>
    public class Stock_ExchageDetail
    {
        ///<summary>
        ///构造函数
        ///</summary>
        public Stock_ExchageDetail(decimal ItemID)
        {
            // The key is written straight to the field instead of through the ItemID property,
            // because the setter would set isChg to true and a freshly loaded record would then
            // look edited.
            isChg = false;
			isNew = false;
            _ItemID=ItemID;
        
        }
        ///<summary>
        ///构造函数
        ///</summary>
        public Stock_ExchageDetail()
        {
            // All other fields keep their defaults: decimals are 0, strings are null and DateTime
            // values are DateTime.MinValue. The zero keys matter because UpdateRedundanceData
            // skips any lookup whose key is not greater than 0.
            isNew = true;
			isChg = true;
		}
        #region 定义字段
        /// <summary>
        /// The row key. It stays 0 on an object made with the parameterless constructor unless a
        /// caller sets it.
        /// </summary>
        private decimal _ItemID;
        private decimal _MeterialID;
        private decimal _MeterialBreedID;
        private decimal _FactoryID;
        private decimal _InputPrice;
        private decimal _OutPrice;
        private decimal _ExchangeNum;
        private decimal _InputMoney;
        private decimal _OutMoney;
        private decimal _ExchangeID;
        /// <summary>
        /// The R_ fields are redundant copies of data from related rows, filled by
        /// UpdateRedundanceData from the keys in this object.
        /// </summary>
        private string _R_MeterialName;
        private string _R_MeterialCode;
        /// <summary>
        /// Stored as an int flag. UpdateRedundanceData can write it twice: first from the
        /// transfer's MeterialType, then from the material's IsTurnOverMeterial. When both lookups
        /// succeed, the material's value is the one that remains.
        /// </summary>
        private int _R_IsTurnOverMeterial;
        private decimal _R_MeterialTypeID;
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        private string _R_Unit;
        private string _R_Code;
        private string _R_BreedName;
        private string _R_FactoryName;
        /// <summary>
        /// Comes from the inbound logical depot's PDID and is then used as the key for the physical
        /// depot name lookup. _R_OutPhyDepotID plays the same role for the outbound side.
        /// </summary>
        private decimal _R_InPhyDepotID;
        private string _R_InLogicDepotName;
        private string _R_InPhyDepotName;
        private string _R_OutLogicDepotName;
        private string _R_OutPhyDepotName;
        private decimal _R_OutPhyDepotID;
        /// <summary>
        /// These two logical depot keys are overwritten from the parent transfer whenever that
        /// transfer is found.
        /// </summary>
        private decimal _InputStockID;
        private decimal _OutPutStockID;
        private string _R_FactoryCode;
        private decimal _RealNum;
        private int _R_ProvideMode;
        private DateTime _InputDate;
        private DateTime _OutPutDate;
        /// <summary>
        /// isChg and isNew start out set only by the constructors. After that, isChg becomes true
        /// whenever any public setter runs, and nothing in this class sets either flag back to
        /// false.
        /// </summary>
        private bool isChg;
        private bool isNew;
        #endregion

        #region 属性定义
        /// <summary>
		/// 获得或设置当前对象的数据修改状态.
		/// </summary>
		public bool IsChange
		{
			get
			{
				return isChg;
			}
			// Private, so outside code cannot clear or force the change flag; only this class's
			// setters and constructors change it.
			private set
			{
				isChg = value;
			}
		}


        /// <summary>
        /// 获得当前对象是否为新数据.
        /// </summary>
        public bool IsNewData
        {
            get
            {
                return isNew;
            }
            // Private and never called within the class, so isNew keeps whatever value the chosen
            // constructor gave it.
            private set
            {
                isNew = value;
            }
        }


        /// <summary>
		/// 。
        /// (键:自动编号;自增;)
        /// </summary>
		public decimal ItemID
		{
			get
			{
				return _ItemID;
			}
			set
			{
                _ItemID = value;
                // The flag is set even when the new value equals the old one, so assigning a
                // property its own value still marks the object as changed.
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资ID
		/// </summary>
		public decimal MeterialID
		{
			get
			{
				return _MeterialID;
			}
			set
			{
                _MeterialID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 厂家品牌主键
        /// 
        /// 引用自表：Stock_MeterialBreed
        /// </summary>
		public decimal MeterialBreedID
		{
			get
			{
				return _MeterialBreedID;
			}
			set
			{
                _MeterialBreedID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 生产厂家主键
        /// 
        /// 引用自表：Stock_MeterialFactory
        /// </summary>
		public decimal FactoryID
		{
			get
			{
				return _FactoryID;
			}
			set
			{
                _FactoryID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库单价
		/// </summary>
		public decimal InputPrice
		{
			get
			{
				return _InputPrice;
			}
			set
			{
                _InputPrice = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库单价
		/// </summary>
		public decimal OutPrice
		{
			get
			{
				return _OutPrice;
			}
			set
			{
                _OutPrice = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 调拨数量
		/// </summary>
		public decimal ExchangeNum
		{
			get
			{
				return _ExchangeNum;
			}
			set
			{
                _ExchangeNum = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库金额
		/// </summary>
		public decimal InputMoney
		{
			get
			{
				return _InputMoney;
			}
			set
			{
                _InputMoney = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库金额
		/// </summary>
		public decimal OutMoney
		{
			get
			{
				return _OutMoney;
			}
			set
			{
                _OutMoney = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 调拨ID
        /// 
        /// 引用自表：Stock_Exchange
        /// </summary>
		public decimal ExchangeID
		{
			get
			{
				return _ExchangeID;
			}
			set
			{
                _ExchangeID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_MeterialName
		{
			get
			{
				return _R_MeterialName;
			}
			set
			{
                _R_MeterialName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资编码
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_MeterialCode
		{
			get
			{
				return _R_MeterialCode;
			}
			set
			{
                _R_MeterialCode = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 是否周转物资
		/// </summary>
		public int R_IsTurnOverMeterial
		{
			get
			{
				return _R_IsTurnOverMeterial;
			}
			set
			{
                _R_IsTurnOverMeterial = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资类型ID
        /// 
        /// 引用自表：Stock_MeterialType
        /// </summary>
		public decimal R_MeterialTypeID
		{
			get
			{
				return _R_MeterialTypeID;
			}
			set
			{
                _R_MeterialTypeID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资类型名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_MeterialTypeName
		{
			get
			{
				return _R_MeterialTypeName;
			}
			set
			{
                _R_MeterialTypeName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资类型编码
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_MeterialTypeCode
		{
			get
			{
				return _R_MeterialTypeCode;
			}
			set
			{
                _R_MeterialTypeCode = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 物资单位
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_Unit
		{
			get
			{
				return _R_Unit;
			}
			set
			{
                _R_Unit = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 调拨单编码
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_Code
		{
			get
			{
				return _R_Code;
			}
			set
			{
                _R_Code = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 品牌名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_BreedName
		{
			get
			{
				return _R_BreedName;
			}
			set
			{
                _R_BreedName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 生成厂家名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_FactoryName
		{
			get
			{
				return _R_FactoryName;
			}
			set
			{
                _R_FactoryName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库物理仓库ID
		/// </summary>
		public decimal R_InPhyDepotID
		{
			get
			{
				return _R_InPhyDepotID;
			}
			set
			{
                _R_InPhyDepotID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库逻辑仓库名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_InLogicDepotName
		{
			get
			{
				return _R_InLogicDepotName;
			}
			set
			{
                _R_InLogicDepotName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库物理仓库名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_InPhyDepotName
		{
			get
			{
				return _R_InPhyDepotName;
			}
			set
			{
                _R_InPhyDepotName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库逻辑仓库名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_OutLogicDepotName
		{
			get
			{
				return _R_OutLogicDepotName;
			}
			set
			{
                _R_OutLogicDepotName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库物理仓库名称
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_OutPhyDepotName
		{
			get
			{
				return _R_OutPhyDepotName;
			}
			set
			{
                _R_OutPhyDepotName = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库物理仓库ID
		/// </summary>
		public decimal R_OutPhyDepotID
		{
			get
			{
				return _R_OutPhyDepotID;
			}
			set
			{
                _R_OutPhyDepotID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库仓库编码
        /// 
        /// 引用自表：Stock_LogicDepot
        /// </summary>
		public decimal InputStockID
		{
			get
			{
				return _InputStockID;
			}
			set
			{
                _InputStockID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库仓库编码
        /// 
        /// 引用自表：Stock_LogicDepot
        /// </summary>
		public decimal OutPutStockID
		{
			get
			{
				return _OutPutStockID;
			}
			set
			{
                _OutPutStockID = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 生产厂家编码
        /// 
        /// 长度限制:50
		/// </summary>
		public string R_FactoryCode
		{
			get
			{
				return _R_FactoryCode;
			}
			set
			{
                _R_FactoryCode = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库数量
		/// </summary>
		public decimal RealNum
		{
			get
			{
				return _RealNum;
			}
			set
			{
                _RealNum = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 领料单来源方式
		/// </summary>
		public int R_ProvideMode
		{
			get
			{
				return _R_ProvideMode;
			}
			set
			{
                _R_ProvideMode = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 入库日期
		/// </summary>
		public DateTime InputDate
		{
			get
			{
				return _InputDate;
			}
			set
			{
                _InputDate = value;
                IsChange = true;
			}
		}


        /// <summary>
		/// 出库日期
		/// </summary>
		public DateTime OutPutDate
		{
			get
			{
				return _OutPutDate;
			}
			set
			{
                _OutPutDate = value;
                IsChange = true;
			}
		}

        #endregion

        #region 操作方法

        /// <summary>
        /// 根据相应表的主键值，更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {

            // Every assignment in this method goes through a property setter. As soon as any
            // lookup below finds its row, the object is marked changed. With the default
            // ExchangeID of 0, the transfer lookup is skipped entirely.
            if (ExchangeID > 0)
            {
                Stock_Exchange _Stock_ExchangeTemp = Stock_ExchangeOP.OpenOne(ExchangeID);
                // If no transfer is found, the fields below keep their current values and the
                // depot lookups run on whatever InputStockID and OutPutStockID already hold.
                if (_Stock_ExchangeTemp != null)
                {
                    R_Code=_Stock_ExchangeTemp.Code;
                    // This block must run before the depot blocks. It replaces any caller-set
                    // depot keys with the transfer's own, and the lookups at 726 and 735 then use
                    // these values.
                    InputStockID = _Stock_ExchangeTemp.InputStockID;
                    OutPutStockID = _Stock_ExchangeTemp.OutputStockID;
                    R_IsTurnOverMeterial = _Stock_ExchangeTemp.MeterialType;
                    // ProvideMode is cast to int for storage. R_IsTurnOverMeterial on the previous
                    // line may be overwritten later by the material lookup.
                    R_ProvideMode = (int)_Stock_ExchangeTemp.ProvideMode;
                    InputDate = _Stock_ExchangeTemp.InputDate;
                    OutPutDate = _Stock_ExchangeTemp.OutputDate;
                    
                }
            }

            // The decimal key is cast to int, which drops any fraction; a key above int.MaxValue
            // throws OverflowException. For example, InputStockID 12 leads to OpenOne(12).
            if (InputStockID > 0)
            {
                Stock_LogicDepot _Stock_LogicDepotTemp = Stock_LogicDepotOP.OpenOne((int)InputStockID);
                if (_Stock_LogicDepotTemp != null)
                {
                    R_InLogicDepotName=_Stock_LogicDepotTemp.Name;
                    // This sets the key for the physical depot lookup at 744, so the logical depot
                    // block must come first. If this depot is not found, R_InPhyDepotID keeps its
                    // previous value.
                    R_InPhyDepotID = _Stock_LogicDepotTemp.PDID;
                }
            }
            if (OutPutStockID > 0)
            {
                Stock_LogicDepot _Stock_LogicDepotTemp = Stock_LogicDepotOP.OpenOne((int)OutPutStockID);
                if (_Stock_LogicDepotTemp != null)
                {
                    R_OutLogicDepotName = _Stock_LogicDepotTemp.Name;
                     // The same dependency holds on the outbound side: this PDID is the key read
                     // at 752.
                     R_OutPhyDepotID = _Stock_LogicDepotTemp.PDID;
                }
            }
            // This only runs when a logical depot lookup, or an earlier caller, has left a
            // positive physical depot ID.
            if (R_InPhyDepotID > 0)
            {
                Stock_PhysicsDepot _Stock_PhysicsDepotTemp = Stock_PhysicsDepotOP.OpenOne((int)R_InPhyDepotID);
                if (_Stock_PhysicsDepotTemp != null)
                {
                    R_InPhyDepotName = _Stock_PhysicsDepotTemp.Name;
                }
            }
            if (R_OutPhyDepotID > 0)
            { 
                Stock_PhysicsDepot _Stock_PhysicsDepotTemp = Stock_PhysicsDepotOP.OpenOne((int)R_OutPhyDepotID);
                if (_Stock_PhysicsDepotTemp != null)
                {
                    R_OutPhyDepotName = _Stock_PhysicsDepotTemp.Name;
                   
                }
            }
            // The material key is passed as a decimal, without the int cast used for the depots.
            if (MeterialID > 0)
            {
                Stock_Meterial _Stock_MeterialTemp = Stock_MeterialOP.OpenOne(MeterialID);
                if (_Stock_MeterialTemp != null)
                {
                    // This replaces the value taken from the transfer's MeterialType, so the
                    // material record decides the flag when both are found.
                    R_IsTurnOverMeterial=_Stock_MeterialTemp.IsTurnOverMeterial;
                    R_MeterialCode=_Stock_MeterialTemp.Code;
                    R_MeterialName=_Stock_MeterialTemp.Name;
                    R_MeterialTypeCode=_Stock_MeterialTemp.R_MeterialTypeCode;
                    R_MeterialTypeID=_Stock_MeterialTemp.TypeID;
                    R_MeterialTypeName=_Stock_MeterialTemp.R_MeterialTypeName;
                    R_Unit=_Stock_MeterialTemp.Unit;
                    
                }
            }
            // The breed lookup must come before the factory block because it overwrites FactoryID.
            // For example, breed 5 with FactoryID 9 makes the next block load factory 9, whatever
            // FactoryID held before.
            if (MeterialBreedID > 0)
            {
                Stock_MeterialBreed _Stock_MeterialBreedTemp = Stock_MeterialBreedOP.OpenOne(MeterialBreedID);
                if (_Stock_MeterialBreedTemp != null)
                {
                    R_BreedName=_Stock_MeterialBreedTemp.Name;
                    FactoryID = _Stock_MeterialBreedTemp.FactoryID;
                }
             }
            // If no breed was found, this block uses the FactoryID set by a caller, or skips the
            // lookup when that is still 0.
            if (FactoryID > 0)
            {
                Stock_MeterialFactory _Stock_MeterialFactoryTemp = Stock_MeterialFactoryOP.OpenOne(FactoryID);
                if (_Stock_MeterialFactoryTemp != null)
                {
                    R_FactoryCode=_Stock_MeterialFactoryTemp.Code;
                    R_FactoryName=_Stock_MeterialFactoryTemp.Name;
                }
            }   
        }
        /// <summary>
        /// 根据相应表的主键值，更新冗余数据(数据字段内容为显示格式)
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {                        
        }
        #endregion
    }
}
