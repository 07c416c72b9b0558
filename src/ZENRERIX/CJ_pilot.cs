/*
 * Holds one pilot record and tracks whether it is new or has unsaved edits, using two flags that
 * the constructors set and every property setter updates. It can refresh two cached car fields
 * from the car record with the current CarID. It can also report whether the pilot may be deleted
 * by checking CJ_DefineCarOP rows for its ID.
 */
namespace ZENRERIX
{
    public class CJ_pilot
    {
        private decimal _PilotID;
        private string _Name;
        private string _DrivingLicence;
        private string _LinkInfo;
        private string _IdentityCard;
        private string _Address;
        private decimal _CarID;
        private string _PY;
        private string _R_CarCard;
        private string _R_Owners;
        #region 构造函数

        /// <summary>
        /// Use this constructor for an existing record: both flags start false, but any property
        /// set afterwards, including filling fields from stored data, turns IsChange true.
        /// </summary>
        public CJ_pilot(decimal PilotID)
        {
            IsChange = false;
            IsNewData = false;
            this._PilotID = PilotID;
        }

        /// <summary>
        /// A new record starts with IsNewData and IsChange both true, and PilotID stays 0 until it
        /// is assigned.
        /// </summary>
        public CJ_pilot()
        {
            IsNewData = true;
            this.IsChange = true;
        }
        #endregion 构造函数

        #region 基本属性
        public decimal PilotID
        {
            get { return _PilotID; }
            set { _PilotID = value; IsChange = true; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; IsChange = true; }
        }

        public string DrivingLicence
        {
            get { return _DrivingLicence; }
            set { _DrivingLicence = value; IsChange = true; }
        }

        public string LinkInfo
        {
            get { return _LinkInfo; }
            set { _LinkInfo = value; IsChange = true; }
        }

        public string IdentityCard
        {
            get { return _IdentityCard; }
            set { _IdentityCard = value; IsChange = true; }
        }
        /// <summary>
        /// 住址
        /// </summary>		
        public string Address
        {
            get { return _Address; }
            set { _Address = value; IsChange = true; }
        }
        /// <summary>
        /// 当前车辆
        /// </summary>		
        public decimal CarID
        {
            get { return _CarID; }
            set { _CarID = value; IsChange = true; }
        }

        public string PY
        {
            get { return _PY; }
            set { _PY = value; IsChange = true; }
        }

        /// <summary>
        /// 冗余车牌号
        /// </summary>
        public string R_CarCard
        {
            get { return _R_CarCard; }
            set { _R_CarCard = value; IsChange = true; }
        }
        /// <summary>
        /// 冗余主人
        /// </summary>
        public string R_Owners
        {
            get { return _R_Owners; }
            set { _R_Owners = value; IsChange = true; }
        }


        private bool _IsChange;
        private bool _IsNewData;
        /// <summary>
        /// Only the ID constructor leaves IsChange false, and nothing in this class sets it back to
        /// false afterwards.
        /// </summary>
        public bool IsChange { get { return _IsChange; } private set { _IsChange = value; } }
        public bool IsNewData { get { return _IsNewData; } private set { _IsNewData = value; } }

        #endregion 基本属性
        #region 冗余更新函数
        //记住冗余的调用对象方法为实体对象.UpdateRedundaceData就可更新冗余
        /// <summary>
        /// 只更新冗余数据放在实体对象中
        /// </summary>
        public void UpdateRedundanceData()
        {
            //车辆
            if (CarID > 0)
            {
                // The lookup only runs when CarID is positive, so the default 0 skips it; if
                // OpenOne returns null, the old R_CarCard and R_Owners values are kept.
                CJ_Cars p = CJ_CarsOP.OpenOne(CarID);
                if (p != null)
                {
                    // These assignments go through the setters, so a refresh marks the object
                    // changed even when the copied values are the same.
                    R_CarCard = p.CarCard;
                    R_Owners = p.Owners;

                }
            }

        }

        public void UpdateRedundanceDataToTable()
        {
        }

        #endregion

        #region 删除验证

        public bool IsDel
        {
            get
            {
                // Each read runs the query again; for example, PilotID 5 gives the filter "
                // PilotID = 5", and any matching row makes IsDel false.
                if (new CJ_DefineCarOP().GetData(" PilotID = " + PilotID).Count > 0)
                {
                    return false;
                }

                else
                {
                    return true;
                }


            }
        }
        #endregion
    }
}
