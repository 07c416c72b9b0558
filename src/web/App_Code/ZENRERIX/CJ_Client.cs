/*
 * An in-memory client record with change tracking. Every property setter marks IsChange, and the
 * two constructors set IsNewData and IsChange to tell a loaded record from a new one. The R_
 * properties are redundant display copies that UpdateRedundanceData fills by looking up the
 * salesperson, domain and current contact by id through the *OP classes. IsDel decides whether the
 * client may be deleted by checking for transport plans that reference its ClientID.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ZENRERIX
{
    public class CJ_Client
    {
        #region 内部属性
        /// <summary>
        /// The decimal ids default to 0. UpdateRedundanceData treats only values above 0 as set.
        /// </summary>
        private decimal _ClientID;
        private string _Name;
        private string _Address;
        private int _IsFix;
        private decimal _DomainID;
        private string _Stars;
        private string _PY;
        private decimal _SMID;
        private string _R_DomainName;
        private string _R_SellMemberName;
        private decimal _CurLinkID;
        private string _R_CurLinkName;
        private string _R_CurLinkInfo;
        #endregion
        #region 构造函数
        /// <summary>
        /// Only the id is stored, and the backing field is written directly so IsChange stays
        /// false. Nothing is read here; filling other properties through their setters will flip
        /// IsChange to true.
        /// </summary>
        public CJ_Client(decimal ClientID) //读取现有对象的构造函数
        {
            IsChange = false;
            IsNewData = false;
            _ClientID = ClientID;
        }

        /// <summary>
        /// ClientID stays 0 here, and both flags start true, so the record counts as unsaved and
        /// changed.
        /// </summary>
        public CJ_Client() //建立新对象的构造函数
        {
           
            IsNewData = true;
            IsChange = true;
        }
        #endregion

        #region 表单内属性

        ///<summary> 客户ID </summary>
        public decimal ClientID
        {
            get { return _ClientID; }
            set
            {
                // Changing the id marks the record changed but leaves IsNewData as it was.
                _ClientID = value;
                IsChange = true;
            }
        }

        ///<summary> 客户名称 </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                IsChange = true;
            }
        }

        ///<summary> 客户地址 </summary>
        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                IsChange = true;
            }
        }

        ///<summary> 是否固定关系 </summary>
        public int IsFix
        {
            get { return _IsFix; }
            set
            {
                _IsFix = value;
                IsChange = true;
            }
        }

        ///<summary> 客户领域 </summary>
        public decimal DomainID
        {
            get { return _DomainID; }
            set
            {
                _DomainID = value;
                IsChange = true;
            }
        }

        ///<summary> 客户星级 </summary>
        public string Stars
        {
            get { return _Stars; }
            set
            {
                _Stars = value;
                IsChange = true;
            }
        }

        ///<summary> 拼音 </summary>
        public string PY
        {
            get { return _PY; }
            set
            {
                _PY = value;
                IsChange = true;
            }
        }

        ///<summary> 销售员 </summary>
        public decimal SMID
        {
            get { return _SMID; }
            set
            {
                _SMID = value;
                IsChange = true;
            }
        }
        #endregion

        #region 表单外属性

        ///<summary> 客户领域名称 </summary>
        public string R_DomainName
        {
            get { return _R_DomainName; }
            set
            {
                // The redundant copies also mark the record changed. A successful lookup in
                // UpdateRedundanceData therefore sets IsChange even on a freshly loaded record.
                _R_DomainName = value;
                IsChange = true;
            }
        }

        ///<summary> 销售员名称 </summary>
        public string R_SellMemberName
        {
            get { return _R_SellMemberName; }
            set
            {
                _R_SellMemberName = value;
                IsChange = true;
            }
        }

        ///<summary> 页面默认显示的联系人ID </summary>
        public decimal CurLinkID
        {
            get { return _CurLinkID; }
            set
            {
                _CurLinkID = value;
                IsChange = true;
            }
        }

        ///<summary> 页面默认显示的联系人姓名 </summary>
        public string R_CurLinkName
        {
            get { return _R_CurLinkName; }
            set
            {
                _R_CurLinkName = value;
                IsChange = true;
            }
        }

        ///<summary> 页眉显示的联系人信息 </summary>
        public string R_CurLinkInfo
        {
            get { return _R_CurLinkInfo; }
            set
            {
                _R_CurLinkInfo = value;
                IsChange = true;
            }
        }
        #endregion 属性

        /// <summary>
        /// Only the id constructor sets this false; every property setter sets it true, and nothing
        /// in this class resets it afterwards.
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// This is fixed at construction: true only for the parameterless constructor.
        /// </summary>
        public bool IsNewData { get; private set; }

        public void UpdateRedundanceData() //更新冗余数据
        {
            // A zero or negative id skips the lookup. A null lookup result also leaves the earlier
            // name in place, so a stale value can remain.
            if (SMID > 0)
            {
                CJ_SellMembers s1 = CJ_SellMembersOP.OpenOne(SMID);
                if (s1 != null)
                {
                    R_SellMemberName = s1.Name;
                }
            }
            if (DomainID > 0)
            {
                CJ_Domain d1 = CJ_DomainOP.OpenOne(DomainID);
                if (d1 != null)
                {
                    R_DomainName = d1.Name;
                }
            }
            // Both contact fields come from the same contact record and are updated together.
            if (CurLinkID > 0)
            {
                CJ_ClientLink l1 = CJ_ClientLinkOP.OpenOne(CurLinkID);
                if (l1 != null)
                {
                    R_CurLinkInfo = l1.LinkInfo;
                    R_CurLinkName = l1.Name;
                }
            }
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        public void UpdateRedundanceDataToTable() //更新冗余数据到table
        {
        }

        public bool IsDel
        {
            get
            {
                CJ_TransPlanOP TPO = new CJ_TransPlanOP();
                // The filter text is built from the id; for example, ClientID 12 gives " ClientID
                // = 12". Any matching transport plan blocks deletion, and each read of IsDel runs
                // the query again.
                if (TPO.GetData(" ClientID = " + ClientID).Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
