/*
 * Holds one stock exit or entry detail line, together with copies of descriptive data from related
 * records, and tracks whether it is new and whether it has been modified. The parameterless
 * constructor marks an object as new and changed, while the ItemID constructor marks it as
 * existing and unchanged; after that, every setter raises the changed flag. The R_ fields and
 * ExitInputDate are filled by UpdateRedundanceData, which walks a chain of lookups through the
 * Stock_*OP classes: the exit/input header yields the logic depot, the logic depot yields the
 * physical depot, and the breed yields the factory. Because these steps feed each other, their
 * order in that method matters.
 */
using System;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 数据对象：Stock_ExitInputDetail
    /// 备注：出入库详细信息
    /// </summary>
    public class Stock_ExitInputDetail
    {
        #region 私有变量

        /// <summary>
        /// Set true by every property setter, including setters called from UpdateRedundanceData;
        /// within this class only the ItemID constructor assigns false.
        /// </summary>
        private bool _isChange;
        /// <summary>
        /// Fixed at construction and exposed read-only through IsNewData; no member changes it
        /// afterwards.
        /// </summary>
        private bool _isNewData;


            //编号	
            private decimal _ItemID;
            //出入库标识	
            private decimal _ExitInputID;
            //材料标识	
            private decimal _MeterialID;
            //材料子标识	
            private decimal _MeterialBreedID;
            //厂家标识	
            private decimal _FactoryID;
            //数量	
            private decimal _Num;
            //单价	
            private decimal _Price;
            //金额	
            private decimal _Money;
            //备注	
            private string _Note;

        //出入库编码	
        private string _R_Code;
        //项目标识	
        private decimal _R_ProjectID;
        //项目名称	
        private string _R_ProjectName;
        //材料名称	
        private string _R_MeterialName;
        //材料编码	
        private string _R_MeterialCode;
        //材料类别	
        private int _R_IsTurnOverMeterial;
        //库位标识	
        private decimal _R_LogicDepotID;
        //库房标识	
        private decimal _R_PhyDepotID;
        //库位名称	
        private string _R_LogincDepotName;
        //库房名称	
        private string _R_PhyDepotName;
        //材料分类标识	
        private decimal _R_MeterialTypeID;
        //分类名称	
        private string _R_MeterialTypeName;
        //分类编码	
        private string _R_MeterialTypeCode;
        //单位	
        private string _R_Unit;
        //品牌名稿	
        private string _R_BreedName;
        //厂家名称	
        private string _R_FactoryName;
        //厂家编码	
        private string _R_FactoryCode;
        //出入库日期
        private DateTime _ExitInputDate;

        #endregion

        #region 构造函数

        /// <summary>
        /// 根据对象编号，构造一个已有数据对象
        /// </summary>
        public Stock_ExitInputDetail(decimal ItemID)
        {
            // Both flags start false, so a freshly opened record is not treated as changed. Every
            // field except ItemID keeps its default (0 for numbers, null for strings,
            // DateTime.MinValue for the date) until assigned, and any assignment through a
            // property raises _isChange.
            _isChange = false;
            _isNewData = false;

            _ItemID = ItemID;
        }

        /// <summary>
        /// 构造一个新的对象
        /// </summary>
        public Stock_ExitInputDetail()
        {
            // A new object starts already marked as changed, so it counts as changed even if no
            // property is ever set; ItemID stays 0.
            _isNewData = true;
            _isChange = true;
        }
        #endregion

        #region 公共属性

            /// <summary>
            /// 编号	
            /// </summary>
            public decimal ItemID
            {
                // The flag is raised without comparing old and new values, so writing back the
                // same value still marks the object changed; ItemID itself can also be reassigned
                // here.
                set 
                {
                    _ItemID = value;
                    _isChange = true;}
                get { return _ItemID; }
            }

            /// <summary>
            /// 出入库标识	
            /// </summary>
            public decimal ExitInputID
            {
                set 
                {
                    _ExitInputID = value;
                    _isChange = true;}
                get { return _ExitInputID; }
            }
            /// <summary>
            /// 材料标识	
            /// </summary>
            public decimal MeterialID
            {
                set 
                {
                    _MeterialID = value;
                    _isChange = true;}
                get { return _MeterialID; }
            }
            /// <summary>
            /// 材料子标识	
            /// </summary>
            public decimal MeterialBreedID
            {
                set 
                {
                    _MeterialBreedID = value;
                    _isChange = true;}
                get { return _MeterialBreedID; }
            }
            /// <summary>
            /// 厂家标识	
            /// </summary>
            public decimal FactoryID
            {
                set 
                {
                    _FactoryID = value;
                    _isChange = true;}
                get { return _FactoryID; }
            }
            /// <summary>
            /// 数量	
            /// </summary>
            public decimal Num
            {
                set 
                {
                    _Num = value;
                    _isChange = true;}
                get { return _Num; }
            }
            /// <summary>
            /// 单价	
            /// </summary>
            public decimal Price
            {
                set 
                {
                    _Price = value;
                    _isChange = true;}
                get { return _Price; }
            }
            /// <summary>
            /// 金额	
            /// </summary>
            public decimal Money
            {
                set 
                {
                    _Money = value;
                    _isChange = true;}
                get { return _Money; }
            }
            /// <summary>
            /// 备注	
            /// </summary>
            public string Note
            {
                set 
                {
                    _Note = value;
                    _isChange = true;}
                get { return _Note; }
            }

        /// <summary>
        /// 出入库编码	
        /// </summary>
        public string R_Code
        {
            set 
            {
                _R_Code = value;
                _isChange = true;}
            get { return _R_Code; }
        }
        /// <summary>
        /// 项目标识	
        /// </summary>
        public decimal R_ProjectID
        {
            set 
            {
                _R_ProjectID = value;
                _isChange = true;}
            get { return _R_ProjectID; }
        }
        /// <summary>
        /// 项目名称	
        /// </summary>
        public string R_ProjectName
        {
            set 
            {
                _R_ProjectName = value;
                _isChange = true;}
            get { return _R_ProjectName; }
        }
        /// <summary>
        /// 材料名称	
        /// </summary>
        public string R_MeterialName
        {
            set 
            {
                _R_MeterialName = value;
                _isChange = true;}
            get { return _R_MeterialName; }
        }
        /// <summary>
        /// 材料编码	
        /// </summary>
        public string R_MeterialCode
        {
            set 
            {
                _R_MeterialCode = value;
                _isChange = true;}
            get { return _R_MeterialCode; }
        }
        /// <summary>
        /// 材料类别	
        /// </summary>
        public int R_IsTurnOverMeterial
        {
            // Typed int, unlike the decimal identifiers; UpdateRedundanceData may write it twice,
            // first from the header's MeterialType and then from the material's
            // IsTurnOverMeterial.
            set 
            {
                _R_IsTurnOverMeterial = value;
                _isChange = true;}
            get { return _R_IsTurnOverMeterial; }
        }
        /// <summary>
        /// 库位标识	
        /// </summary>
        public decimal R_LogicDepotID
        {
            set 
            {
                _R_LogicDepotID = value;
                _isChange = true;}
            get { return _R_LogicDepotID; }
        }
        /// <summary>
        /// 库房标识	
        /// </summary>
        public decimal R_PhyDepotID
        {
            set 
            {
                _R_PhyDepotID = value;
                _isChange = true;}
            get { return _R_PhyDepotID; }
        }
        /// <summary>
        /// 库位名称	
        /// </summary>
        public string R_LogincDepotName
        {
            set 
            {
                _R_LogincDepotName = value;
                _isChange = true;}
            get { return _R_LogincDepotName; }
        }
        /// <summary>
        /// 库房名称	
        /// </summary>
        public string R_PhyDepotName
        {
            set 
            {
                _R_PhyDepotName = value;
                _isChange = true;}
            get { return _R_PhyDepotName; }
        }
        /// <summary>
        /// 材料分类标识	
        /// </summary>
        public decimal R_MeterialTypeID
        {
            set 
            {
                _R_MeterialTypeID = value;
                _isChange = true;}
            get { return _R_MeterialTypeID; }
        }
        /// <summary>
        /// 分类名称	
        /// </summary>
        public string R_MeterialTypeName
        {
            set 
            {
                _R_MeterialTypeName = value;
                _isChange = true;}
            get { return _R_MeterialTypeName; }
        }
        /// <summary>
        /// 分类编码	
        /// </summary>
        public string R_MeterialTypeCode
        {
            set 
            {
                _R_MeterialTypeCode = value;
                _isChange = true;}
            get { return _R_MeterialTypeCode; }
        }
        /// <summary>
        /// 单位	
        /// </summary>
        public string R_Unit
        {
            set 
            {
                _R_Unit = value;
                _isChange = true;}
            get { return _R_Unit; }
        }
        /// <summary>
        /// 品牌名稿	
        /// </summary>
        public string R_BreedName
        {
            set 
            {
                _R_BreedName = value;
                _isChange = true;}
            get { return _R_BreedName; }
        }
        /// <summary>
        /// 厂家名称	
        /// </summary>
        public string R_FactoryName
        {
            set 
            {
                _R_FactoryName = value;
                _isChange = true;}
            get { return _R_FactoryName; }
        }
        /// <summary>
        /// 厂家编码	
        /// </summary>
        public string R_FactoryCode
        {
            set 
            {
                _R_FactoryCode = value;
                _isChange = true;}
            get { return _R_FactoryCode; }
        }

        /// <summary>
        /// 出入库日期
        /// </summary>
        public DateTime ExitInputDate
        {
            // Although it lacks the R_ prefix, this value is also copied from the exit/input
            // header by UpdateRedundanceData.
            set
            {
                _ExitInputDate = value;
                _isChange = true;
            }
            get { return _ExitInputDate; }
        }
        /// <summary>
        /// 对象是否改变过（包括已经保存到数据库后进行修改的对象）
        /// 只有IsChange为真的时候才会被保存到数据库
        /// </summary>
        public bool IsChange { get { return _isChange; } }
        /// <summary>
        /// 是否新的数据（如果为真，保存时将插入数据库，否则更新数据库）
        /// </summary>
        public bool IsNewData { get { return _isNewData; } }
        #endregion

        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
                // Each lookup is guarded by an identifier greater than zero, so a 0 or negative
                // identifier skips it. When OpenOne returns null, the matching fields keep
                // whatever values they already had. Every assignment goes through the property
                // setters, so any successful lookup marks the object changed.
                if (this.ExitInputID > 0)
                {
                    // Copies code, material type, project, logic depot and date from the header;
                    // setting R_LogicDepotID here is what lets the next block run for a detail
                    // whose depot was previously unset.
                    JALSALIA.MeterialManage.Stock_ExitInput oInfo = JALSALIA.MeterialManage.Stock_ExitInputOP.OpenOne(this.ExitInputID);
                    if (oInfo != null)
                    {
                        this.R_Code = oInfo.Code;
                        this.R_IsTurnOverMeterial = oInfo.MeterialType;
                        this.R_ProjectID = oInfo.R_ProjectID;
                        this.R_LogicDepotID = oInfo.StockID;
                        this.ExitInputDate = oInfo.InputDate;
                    }
                }
            // Reads R_LogicDepotID after the header block may have replaced it, so when the header
            // was found, the depot lookup uses the header's StockID.
            if (this.R_LogicDepotID > 0)
            {
                // The explicit decimal-to-int cast drops any fraction (for example 12.9 becomes
                // 12) and throws OverflowException for values beyond the int range.
                JALSALIA.MeterialManage.Stock_LogicDepot oInfo = JALSALIA.MeterialManage.Stock_LogicDepotOP.OpenOne((int)this.R_LogicDepotID);
                if (oInfo != null)
                {
                    this.R_LogincDepotName = oInfo.Name;
                    this.R_PhyDepotID = oInfo.PDID;
                }
            }
            // Depends on R_PhyDepotID, which the previous block sets from the logic depot's PDID;
            // moving this block above it would look up an outdated or zero physical depot.
            if (this.R_PhyDepotID > 0)
            {
                // Same truncating, overflow-checked cast as for the logic depot.
                JALSALIA.MeterialManage.Stock_PhysicsDepot oInfo = JALSALIA.MeterialManage.Stock_PhysicsDepotOP.OpenOne((int)this.R_PhyDepotID);
                if (oInfo != null)
                {
                    this.R_PhyDepotName = oInfo.Name;
                }
            }
            // Material data is copied after the header block, so when the material is found, its
            // IsTurnOverMeterial overwrites the value taken from the header's MeterialType.
            if (this.MeterialID > 0)
            {
                JALSALIA.MeterialManage.Stock_Meterial oInfo = JALSALIA.MeterialManage.Stock_MeterialOP.OpenOne(this.MeterialID);
                if (oInfo != null)
                {
                    this.R_IsTurnOverMeterial = oInfo.IsTurnOverMeterial;
                    this.R_MeterialCode = oInfo.Code;
                    this.R_MeterialName = oInfo.Name;
                    this.R_MeterialTypeCode = oInfo.R_MeterialTypeCode;
                    this.R_MeterialTypeID = oInfo.TypeID;
                    this.R_MeterialTypeName = oInfo.R_MeterialTypeName;
                    this.R_Unit = oInfo.Unit;
                } 
            }
            // The breed lookup replaces FactoryID with the breed's own factory, so a FactoryID set
            // by the caller is overwritten whenever the breed is found; the factory block below
            // must stay after this one to read that value.
            if (this.MeterialBreedID > 0)
            {
                JALSALIA.MeterialManage.Stock_MeterialBreed oInfo = JALSALIA.MeterialManage.Stock_MeterialBreedOP.OpenOne(this.MeterialBreedID);
                if (oInfo != null)
                {
                    this.R_BreedName = oInfo.Name;
                    this.FactoryID = oInfo.FactoryID;
                }
            }
            // Uses the FactoryID possibly just taken from the breed. For example, with
            // MeterialBreedID 5 whose breed has FactoryID 9, the factory code and name come from
            // factory 9, whatever FactoryID was assigned earlier.
            if (this.FactoryID > 0)
            {
                JALSALIA.MeterialManage.Stock_MeterialFactory oInfo = JALSALIA.MeterialManage.Stock_MeterialFactoryOP.OpenOne(this.FactoryID);
                if (oInfo != null)
                {
                    this.R_FactoryCode = oInfo.Code;
                    this.R_FactoryName = oInfo.Name;
                }
            }
        }

        public void UpdateRedundanceDataToTable() 
        {
        }
    }
}
