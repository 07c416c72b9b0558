/*
 * Holds one outbound stock detail row as a mutable record: quantities, prices and key IDs, plus R_
 * copies of names and codes taken from related records. Every property setter raises IsChange, and
 * the two constructors decide the starting values of IsChange and IsNewData. UpdateRedundanceData
 * fills the R_ copies by calling each related OpenOne lookup in a fixed order. The output header
 * is read first, because it supplies the depot IDs the next two lookups use. The breed is read
 * before the factory, because the breed sets FactoryID.
 */
using System;
namespace JALSALIA.MeterialManage
{
    public class Stock_OutDetail
    {
        /// <summary>
        /// Stays 0 for a new object until ItemID is set, while the ItemID constructor stores the
        /// key here directly.
        /// </summary>
        private decimal _ItemID = 0;
        private decimal _OutPutID = 0;
        private decimal _MeterialID = 0;
        private decimal _Num = 0;
        private decimal _Price = 0;
        private decimal _Money = 0;
        private string _Note;
        private string _R_Code;
        private string _R_Unit;
        private string _R_MeterialName;
        private string _R_MeterialCode;
        /// <summary>
        /// Copied from the material's IsTurnOverMeterial as a plain int and never checked here.
        /// </summary>
        private int _R_IsTurnOverMeterial = 0;
        private decimal _R_LogicDepotID = 0;
        private decimal _R_PhyDepotID = 0;
        private string _R_LogincDepotName;
        private string _R_PhyDepotName;
        private decimal _R_MeterialTypeID = 0;
        private string _R_MeterialTypeName;
        private string _R_MeterialTypeCode;
        private decimal _R_ProjectID = 0;
        private string _R_ProjectName;
        private decimal _MeterialBreedID = 0;
        private decimal _FactoryID = 0;
        private string _R_BreedName;
        private string _R_FactoryName;
        private string _R_FactoryCode;
        private decimal _RealNum = 0;
        /// <summary>
        /// Holds default(DateTime) until set or filled from the output header in
        /// UpdateRedundanceData.
        /// </summary>
        private DateTime _OutputDate;
        private string _R_PurposeType;
         #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ItemID">数据主键ItemID</param>
        public Stock_OutDetail(decimal ItemID)
        {
            // Loads an existing row in a clean state. The key goes straight into the field, so the
            // setter does not run and IsChange stays false.
            IsChange = false;
            IsNewData = false;
            _ItemID = ItemID;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Stock_OutDetail()
        {
            // A new object counts as both new and changed from the start.
            IsNewData = true;
            IsChange = true;
        }
        #endregion

        #region 属性
		public decimal ItemID
		{
			get { return _ItemID; }
			set 
			{
				_ItemID = value; 
				// Every setter sets IsChange, even when the new value equals the old one, so any
				// assignment marks the row as changed.
				IsChange = true;
			}
		}


		public decimal OutPutID
		{
			get { return _OutPutID; }
			set 
			{
				_OutPutID = value; 
				IsChange = true;
			}
		}


		public decimal MeterialID
		{
			get { return _MeterialID; }
			set 
			{
				_MeterialID = value; 
				IsChange = true;
			}
		}


		public decimal Num
		{
			get { return _Num; }
			set 
			{
				_Num = value; 
				IsChange = true;
			}
		}


		public decimal Price
		{
			get { return _Price; }
			set 
			{
				_Price = value; 
				IsChange = true;
			}
		}


		public decimal Money
		{
			get { return _Money; }
			set 
			{
				_Money = value; 
				IsChange = true;
			}
		}


		public string Note
		{
			get { return _Note; }
			set 
			{
				_Note = value; 
				IsChange = true;
			}
		}


		public string R_Code
		{
			get { return _R_Code; }
			set 
			{
				_R_Code = value; 
				IsChange = true;
			}
		}


		public string R_Unit
		{
			get { return _R_Unit; }
			set 
			{
				_R_Unit = value; 
				IsChange = true;
			}
		}


		public string R_MeterialName
		{
			get { return _R_MeterialName; }
			set 
			{
				_R_MeterialName = value; 
				IsChange = true;
			}
		}


		public string R_MeterialCode
		{
			get { return _R_MeterialCode; }
			set 
			{
				_R_MeterialCode = value; 
				IsChange = true;
			}
		}


		public int R_IsTurnOverMeterial
		{
			get { return _R_IsTurnOverMeterial; }
			set 
			{
				_R_IsTurnOverMeterial = value; 
				IsChange = true;
			}
		}


		public decimal R_LogicDepotID
		{
			get { return _R_LogicDepotID; }
			set 
			{
				_R_LogicDepotID = value; 
				IsChange = true;
			}
		}


		public decimal R_PhyDepotID
		{
			get { return _R_PhyDepotID; }
			set 
			{
				_R_PhyDepotID = value; 
				IsChange = true;
			}
		}


		public string R_LogincDepotName
		{
			get { return _R_LogincDepotName; }
			set 
			{
				_R_LogincDepotName = value; 
				IsChange = true;
			}
		}


		public string R_PhyDepotName
		{
			get { return _R_PhyDepotName; }
			set 
			{
				_R_PhyDepotName = value; 
				IsChange = true;
			}
		}


		public decimal R_MeterialTypeID
		{
			get { return _R_MeterialTypeID; }
			set 
			{
				_R_MeterialTypeID = value; 
				IsChange = true;
			}
		}


		public string R_MeterialTypeName
		{
			get { return _R_MeterialTypeName; }
			set 
			{
				_R_MeterialTypeName = value; 
				IsChange = true;
			}
		}


		public string R_MeterialTypeCode
		{
			get { return _R_MeterialTypeCode; }
			set 
			{
				_R_MeterialTypeCode = value; 
				IsChange = true;
			}
		}


		public decimal R_ProjectID
		{
			get { return _R_ProjectID; }
			set 
			{
				_R_ProjectID = value; 
				IsChange = true;
			}
		}


		public string R_ProjectName
		{
			get { return _R_ProjectName; }
			set 
			{
				_R_ProjectName = value; 
				IsChange = true;
			}
		}


		public decimal MeterialBreedID
		{
			get { return _MeterialBreedID; }
			set 
			{
				_MeterialBreedID = value; 
				IsChange = true;
			}
		}


		public decimal FactoryID
		{
			get { return _FactoryID; }
			set 
			{
				_FactoryID = value; 
				IsChange = true;
			}
		}


		public string R_BreedName
		{
			get { return _R_BreedName; }
			set 
			{
				_R_BreedName = value; 
				IsChange = true;
			}
		}


		public string R_FactoryName
		{
			get { return _R_FactoryName; }
			set 
			{
				_R_FactoryName = value; 
				IsChange = true;
			}
		}


		public string R_FactoryCode
		{
			get { return _R_FactoryCode; }
			set 
			{
				_R_FactoryCode = value; 
				IsChange = true;
			}
		}


		public decimal RealNum
		{
			get { return _RealNum; }
			set 
			{
				_RealNum = value; 
				IsChange = true;
			}
		}


		public DateTime OutputDate
		{
			get { return _OutputDate; }
			set 
			{
				_OutputDate = value; 
				IsChange = true;
			}
		}


		public string R_PurposeType
		{
			get { return _R_PurposeType; }
			set 
			{
				_R_PurposeType = value; 
				IsChange = true;
			}
		}

        /// <summary>
        /// 判断该数据对象是否有过修正
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// 判断该数据对象是否是新建立的对象
        /// </summary>
        public bool IsNewData { get; private set; }
        #endregion

        /// <summary>
        /// 更新存入数据库的冗余字段数据的数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // 更新冗余字段数据
			if (OutPutID > 0)
			{
				// Runs only for a positive OutPutID. If the header is not found, the R_ fields it
				// would fill keep their current values.
				Stock_Output tmpOutPutID;
				tmpOutPutID = Stock_OutputOP.OpenOne(OutPutID);
				if (tmpOutPutID != null)
				{
					R_Code = tmpOutPutID.Code;
					R_PhyDepotID =tmpOutPutID.R_PhyDepotID;
					R_ProjectID = tmpOutPutID.ProjectID;
					// The logic depot comes from the header's StockDepotID. This value and
					// R_PhyDepotID drive the two depot-name lookups below, so this block must run
					// before them.
					R_LogicDepotID = tmpOutPutID.StockDepotID;
 
 
					OutputDate = tmpOutPutID.OutDate;
					R_PurposeType = tmpOutPutID.PurposeType;
					
				}
			}
			// A depot ID of 0, whether never set or left at 0 by the header, skips the name lookup
			// and leaves R_LogincDepotName as it was.
			if (R_LogicDepotID > 0)
			{
				Stock_LogicDepot tmpR_LogicDepotID;
				// The explicit decimal-to-int cast truncates any fraction (for example 7.9 becomes
				// 7) and throws OverflowException outside the int range.
				tmpR_LogicDepotID = Stock_LogicDepotOP.OpenOne((int)R_LogicDepotID);
				if (tmpR_LogicDepotID != null)
				{
					R_LogincDepotName = tmpR_LogicDepotID.Name;
				}
			}
			if (R_PhyDepotID > 0)
			{
				Stock_PhysicsDepot tmpR_PhyDepotID;
				// Uses the same truncating cast as the logic depot lookup.
				tmpR_PhyDepotID = Stock_PhysicsDepotOP.OpenOne((int)R_PhyDepotID);
				if (tmpR_PhyDepotID != null)
				{
					R_PhyDepotName = tmpR_PhyDepotID.Name;
				}
			}
			if (MeterialID > 0)
			{
				Stock_Meterial tmpMeterialID;
				// Copies the material's code, name, unit, type fields and turnover flag into the
				// R_ fields in one step. This happens only when the material is found.
				tmpMeterialID = Stock_MeterialOP.OpenOne(MeterialID);
				if (tmpMeterialID != null)
				{
					R_IsTurnOverMeterial = tmpMeterialID.IsTurnOverMeterial;
					R_MeterialCode = tmpMeterialID.Code;
					R_MeterialName = tmpMeterialID.Name;
					R_MeterialTypeCode = tmpMeterialID.R_MeterialTypeCode;
					R_MeterialTypeID = tmpMeterialID.TypeID;
					R_MeterialTypeName = tmpMeterialID.R_MeterialTypeName;
					R_Unit = tmpMeterialID.Unit;
 				}
			}


			if (MeterialBreedID > 0)
			{
				Stock_MeterialBreed tmpMeterialBreedID;
				// Breed lookup comes before the factory block on purpose. A found breed overwrites
				// FactoryID, so a FactoryID of 5 set earlier becomes the breed's value, for
				// example 9, before the factory is read.
				tmpMeterialBreedID = Stock_MeterialBreedOP.OpenOne(MeterialBreedID);
				if (tmpMeterialBreedID != null)
				{
					R_BreedName = tmpMeterialBreedID.Name;
					// The assignment goes through the setter, so IsChange becomes true here like
					// any other copied value. Because of this, calling UpdateRedundanceData on a
					// row loaded with the ItemID constructor marks it changed whenever any lookup
					// succeeds.
					FactoryID = tmpMeterialBreedID.FactoryID;
					
				}
			}
			// Reads the factory named by FactoryID, either the value set before or the one just
			// copied from the breed. A FactoryID of 0 or less leaves the factory code and name
			// untouched.
			if (FactoryID > 0)
			{
				Stock_MeterialFactory tmpFactoryID;
				tmpFactoryID = Stock_MeterialFactoryOP.OpenOne(FactoryID);
				if (tmpFactoryID != null)
				{
					R_FactoryCode = tmpFactoryID.Code;
					R_FactoryName = tmpFactoryID.Name;
				}
			}

	    }

        public void UpdateRedundanceDataToTable()
        {
        }
    }
}
