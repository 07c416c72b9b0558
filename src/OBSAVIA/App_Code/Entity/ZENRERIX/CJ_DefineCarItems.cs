/*
 * Holds one assignment of a quantity from a transport plan item (PlanItemID) to a defined car
 * (DCID), and keeps that plan item's assigned totals and status flags in step with it. Every
 * public property setter marks the object as changed. UpdateRedundanceData copies descriptive R_
 * fields from the car, the plan item and the item's parent plan. Add, Update and Move shift the
 * plan item's TJSED, DWSED and JSED totals by this item's TJS, DWS and JS as the item is inserted,
 * changed or removed. Define, Begin, End and EndByCar pass defining, loading, departure and
 * completion flags between this item, its car and its plan item, reading and writing those records
 * through the OP classes.
 */
using System;
using System.Linq;

/// <summary>
/// CJ_DefineCarItems
/// 定义好的车辆（自有车）/调度详细业务实体类
/// </summary>
namespace ZENRERIX
{
    /// <summary>
    /// Instances are plain mutable objects; the OP classes load and save them, and every method
    /// below reopens the related car, plan item or plan on each call instead of holding references
    /// to them.
    /// </summary>
    public class CJ_DefineCarItems
    {


		#region Model
        /// <summary>
        /// ItemID identifies this record, DCID links the car and PlanItemID links the plan item.
        /// UpdateRedundanceData skips a lookup when its key is zero or less, and Define and Begin
        /// do nothing unless PlanItemID is positive.
        /// </summary>
        private decimal _ItemID ;
        private decimal _DCID ;
        private decimal _PlanItemID ;
        /// <summary>
        /// DWS, TJS and JS are the three quantities that Add, Update and Move add to or subtract
        /// from the plan item's DWSED, TJSED and JSED totals.
        /// </summary>
        private decimal _DWS ;
        private decimal _TJS ;
        private decimal _JS ;
        private decimal _TransTotalFee ;
        private decimal _TransPreFee ;
        private decimal _TransFee ;
        private decimal _SendFee ;
        private decimal _OtherFee ;
        private int _SendMode ;
        private int _AccountMode ;
        /// <summary>
        /// Fields prefixed R_ are copies of values held by the car, the plan item or the plan;
        /// UpdateRedundanceData fills them, and no logic in this class reads them back.
        /// </summary>
        private string _R_HTCode;
        private string _R_PilotName;
        private string _R_PilotLinkInfo;
        private string _R_CarCard;
        private string _R_Owners;
        private decimal _R_ClientID ;
        private decimal _R_SellMemberID ;
        private string _R_Code;
        private string _R_ClientName;
        private string _R_SellMemberName;
        private decimal _R_LinkID ;
        private string _R_LinkName;
        private string _R_LinkInfo;
        private string _R_ReceiveName;
        private string _R_ReceiveAddress;
        private string _R_ReceiveLinkName;
        private string _R_ReceiveLinkInfo;
        private string _R_Name;
        private decimal _R_DWS ;
        private decimal _R_TJS ;
        private decimal _R_JS ;
        private string _R_Spec;
        private string _R_SourceAddress;
        private string _R_TargetAddress;
        private int _R_AccountMode ;
        private int _R_IsAdd ;
        /// <summary>
        /// Date fields start at Comm.Config.MinDateTimeValue rather than default(DateTime), and a
        /// date keeps that value until a setter or UpdateRedundanceData replaces it.
        /// </summary>
        private DateTime _R_PreSendDate = Comm.Config.MinDateTimeValue;
        private decimal _R_PlanID ;
        /// <summary>
        /// IsDel, IsEdit and IsEnd are int flags compared against 0 and 1; within this class only
        /// End and EndByCar change IsEnd.
        /// </summary>
        private int _IsDel ;
        private int _IsEdit ;
        private int _IsEnd ;
        private string _EditRecord;
        private DateTime _R_LoadDate = Comm.Config.MinDateTimeValue;
        private string _SafeNo;
        private decimal _SafeFee ;
        private decimal _SafeMoney ;
        private string _SafeUnit;
        private decimal _SafePrice ;
        private string _SafeProcessMember;
        private string _Note;
        private DateTime _EndDate = Comm.Config.MinDateTimeValue;
        public decimal ItemID
        {
            // Every setter below also raises IsChange, even when the new value equals the old one,
            // so IsChange records that a property was assigned, not that its value differs.
            set{ _ItemID=value;IsChange=true;}
            get{return _ItemID;}
        }
        public decimal DCID
        {
            set{ _DCID=value;IsChange=true;}
            get{return _DCID;}
        }
        public decimal PlanItemID
        {
            set{ _PlanItemID=value;IsChange=true;}
            get{return _PlanItemID;}
        }
        public decimal DWS
        {
            set{ _DWS=value;IsChange=true;}
            get{return _DWS;}
        }
        public decimal TJS
        {
            set{ _TJS=value;IsChange=true;}
            get{return _TJS;}
        }
        public decimal JS
        {
            set{ _JS=value;IsChange=true;}
            get{return _JS;}
        }
        public decimal TransTotalFee
        {
            set{ _TransTotalFee=value;IsChange=true;}
            get{return _TransTotalFee;}
        }
        public decimal TransPreFee
        {
            set{ _TransPreFee=value;IsChange=true;}
            get{return _TransPreFee;}
        }
        public decimal TransFee
        {
            set{ _TransFee=value;IsChange=true;}
            get{return _TransFee;}
        }
        public decimal SendFee
        {
            set{ _SendFee=value;IsChange=true;}
            get{return _SendFee;}
        }
        public decimal OtherFee
        {
            set{ _OtherFee=value;IsChange=true;}
            get{return _OtherFee;}
        }
        public int SendMode
        {
            set{ _SendMode=value;IsChange=true;}
            get{return _SendMode;}
        }
        public int AccountMode
        {
            set{ _AccountMode=value;IsChange=true;}
            get{return _AccountMode;}
        }
        public string R_HTCode
        {
            set{ _R_HTCode=value;IsChange=true;}
            get{return _R_HTCode;}
        }
        public string R_PilotName
        {
            set{ _R_PilotName=value;IsChange=true;}
            get{return _R_PilotName;}
        }
        public string R_PilotLinkInfo
        {
            set{ _R_PilotLinkInfo=value;IsChange=true;}
            get{return _R_PilotLinkInfo;}
        }
        public string R_CarCard
        {
            set{ _R_CarCard=value;IsChange=true;}
            get{return _R_CarCard;}
        }
        public string R_Owners
        {
            set{ _R_Owners=value;IsChange=true;}
            get{return _R_Owners;}
        }
        public decimal R_ClientID
        {
            set{ _R_ClientID=value;IsChange=true;}
            get{return _R_ClientID;}
        }
        public decimal R_SellMemberID
        {
            set{ _R_SellMemberID=value;IsChange=true;}
            get{return _R_SellMemberID;}
        }
        public string R_Code
        {
            set{ _R_Code=value;IsChange=true;}
            get{return _R_Code;}
        }
        public string R_ClientName
        {
            set{ _R_ClientName=value;IsChange=true;}
            get{return _R_ClientName;}
        }
        public string R_SellMemberName
        {
            set{ _R_SellMemberName=value;IsChange=true;}
            get{return _R_SellMemberName;}
        }
        public decimal R_LinkID
        {
            set{ _R_LinkID=value;IsChange=true;}
            get{return _R_LinkID;}
        }
        public string R_LinkName
        {
            set{ _R_LinkName=value;IsChange=true;}
            get{return _R_LinkName;}
        }
        public string R_LinkInfo
        {
            set{ _R_LinkInfo=value;IsChange=true;}
            get{return _R_LinkInfo;}
        }
        public string R_ReceiveName
        {
            set{ _R_ReceiveName=value;IsChange=true;}
            get{return _R_ReceiveName;}
        }
        public string R_ReceiveAddress
        {
            set{ _R_ReceiveAddress=value;IsChange=true;}
            get{return _R_ReceiveAddress;}
        }
        public string R_ReceiveLinkName
        {
            set{ _R_ReceiveLinkName=value;IsChange=true;}
            get{return _R_ReceiveLinkName;}
        }
        public string R_ReceiveLinkInfo
        {
            set{ _R_ReceiveLinkInfo=value;IsChange=true;}
            get{return _R_ReceiveLinkInfo;}
        }
        public string R_Name
        {
            set{ _R_Name=value;IsChange=true;}
            get{return _R_Name;}
        }
        public decimal R_DWS
        {
            set{ _R_DWS=value;IsChange=true;}
            get{return _R_DWS;}
        }
        public decimal R_TJS
        {
            set{ _R_TJS=value;IsChange=true;}
            get{return _R_TJS;}
        }
        public decimal R_JS
        {
            set{ _R_JS=value;IsChange=true;}
            get{return _R_JS;}
        }
        public string R_Spec
        {
            set{ _R_Spec=value;IsChange=true;}
            get{return _R_Spec;}
        }
        public string R_SourceAddress
        {
            set{ _R_SourceAddress=value;IsChange=true;}
            get{return _R_SourceAddress;}
        }
        public string R_TargetAddress
        {
            set{ _R_TargetAddress=value;IsChange=true;}
            get{return _R_TargetAddress;}
        }
        public int R_AccountMode
        {
            set{ _R_AccountMode=value;IsChange=true;}
            get{return _R_AccountMode;}
        }
        public int R_IsAdd
        {
            set{ _R_IsAdd=value;IsChange=true;}
            get{return _R_IsAdd;}
        }
        public DateTime R_PreSendDate
        {
            set{ _R_PreSendDate=value;IsChange=true;}
            get{return _R_PreSendDate;}
        }
        public decimal R_PlanID
        {
            set{ _R_PlanID=value;IsChange=true;}
            get{return _R_PlanID;}
        }
        public int IsDel
        {
            set{ _IsDel=value;IsChange=true;}
            get{return _IsDel;}
        }
        public int IsEdit
        {
            set{ _IsEdit=value;IsChange=true;}
            get{return _IsEdit;}
        }
        public int IsEnd
        {
            set{ _IsEnd=value;IsChange=true;}
            get{return _IsEnd;}
        }
        public string EditRecord
        {
            set{ _EditRecord=value;IsChange=true;}
            get{return _EditRecord;}
        }
        public DateTime R_LoadDate
        {
            set{ _R_LoadDate=value;IsChange=true;}
            get{return _R_LoadDate;}
        }
        public string SafeNo
        {
            set{ _SafeNo=value;IsChange=true;}
            get{return _SafeNo;}
        }
        public decimal SafeFee
        {
            set{ _SafeFee=value;IsChange=true;}
            get{return _SafeFee;}
        }
        public decimal SafeMoney
        {
            set{ _SafeMoney=value;IsChange=true;}
            get{return _SafeMoney;}
        }
        public string SafeUnit
        {
            set{ _SafeUnit=value;IsChange=true;}
            get{return _SafeUnit;}
        }
        public decimal SafePrice
        {
            set{ _SafePrice=value;IsChange=true;}
            get{return _SafePrice;}
        }
        public string SafeProcessMember
        {
            set{ _SafeProcessMember=value;IsChange=true;}
            get{return _SafeProcessMember;}
        }
        public string Note
        {
            set{ _Note=value;IsChange=true;}
            get{return _Note;}
        }
        public DateTime EndDate
        {
            set{ _EndDate=value;IsChange=true;}
            get{return _EndDate;}
        }
		
		/// <summary>
        /// 是否已修改
        /// </summary>
		bool _IsChange;
		/// <summary>
		/// The private setter means only this class can change the flag; the ItemID constructor is
		/// the only place here that sets it back to false.
		/// </summary>
		public bool IsChange
		{
            get { return _IsChange; }
            private set { _IsChange = value; }
        }
        /// <summary>
        /// 是否初始化数据
        /// </summary>
        private bool _IsNewData;
        /// <summary>
        /// True only for objects built by the parameterless constructor; the ItemID constructor
        /// sets it to false.
        /// </summary>
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }
        #endregion
		
		#region 构造函数，初始化数据
		
        /// <summary>
        /// Each instance has its own lock object, so the locks in Add, Move and Update serialize
        /// only calls made on the same instance.
        /// </summary>
        private object lockobject = new object();
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="ItemID">CJ_DefineCarItems的唯一编号</param>
        public CJ_DefineCarItems(decimal ItemID)
        {
            IsChange = false;
            IsNewData = false;
            // Writes the backing field directly, because the ItemID property setter would raise
            // IsChange again after it was cleared two lines above.
            _ItemID = ItemID;
        }
		
		/// <summary>
        /// 新建时使用
        /// </summary>
        public CJ_DefineCarItems()
        {
            // A new object counts as changed from the start, whether or not any property is set
            // afterwards.
            IsNewData = true;
            IsChange = true;
        }
		
        #endregion

        #region 格式化函数
        /// <summary>
        /// 冗余字段
        /// </summary>
        public void UpdateRedundanceData()
        {
            CJ_DefineCar tmp;
            #region 车辆
            // When DCID is positive and the car exists, copies its HTCode, Code, R_CarCard,
            // R_Owners, R_PilotName, R_PilotLinkInfo and LoadDate; a missing car leaves these R_
            // values unchanged.
            if (DCID > 0)
            {
                tmp = CJ_DefineCarOP.OpenOne(DCID);
                if (tmp != null)
                {
                    R_HTCode = tmp.HTCode;
                    R_Code = tmp.Code;
                    R_CarCard = tmp.R_CarCard;
                    R_Owners = tmp.R_Owners;
                    R_PilotName = tmp.R_PilotName;
                    R_PilotLinkInfo = tmp.R_PilotLinkInfo;
                    R_LoadDate = tmp.LoadDate;
                    R_HTCode = tmp.HTCode;
                }
            }
            #endregion
            #region 计划
            // Copies the plan item's client, link, receiver, seller, name, spec, addresses and
            // quantities, and takes R_PlanID from the plan item's TPID.
            if (PlanItemID > 0)
            {
                CJ_TransPlanItem plan = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                if (plan != null)
                {
                    R_AccountMode = plan.AccountMode;
                    R_ClientID = plan.R_ClientID;
                    R_ClientName = plan.R_ClientName;
                    R_DWS = plan.DWS;
                    R_JS = plan.JS;
                    R_LinkID = plan.R_LinkID;
                    R_LinkInfo = plan.R_LinkInfo;
                    R_LinkName = plan.R_LinkName;
                    R_Name = plan.Name;
                    R_ReceiveAddress = plan.R_ReceiveAddress;
                    R_ReceiveLinkInfo = plan.R_ReceiveLinkInfo;
                    R_ReceiveLinkName = plan.R_ReceiveLinkName;
                    R_ReceiveName = plan.R_ReceiveName;
                    R_SellMemberID = plan.R_SellMemberID;
                    R_SellMemberName = plan.R_SellMemberName;
                    R_SourceAddress = plan.SourceAddress;
                    R_Spec = plan.Spec;
                    R_TargetAddress = plan.TargetAddress;
                    R_TJS = plan.TJS;
                    R_PlanID = plan.TPID;

                    // The parent plan is opened only when TPID is positive; if it is absent,
                    // R_PreSendDate keeps its previous value, which starts at MinDateTimeValue.
                    if (plan.TPID > 0)
                    {
                        //计划单预计发货时间
                        CJ_TransPlan transPlan = CJ_TransPlanOP.OpenOne(plan.TPID);
                        if (transPlan != null)
                        {
                            R_PreSendDate = transPlan.PreSendDate;
                        }
                    }
                }
            }
            // Reopens the car and sets R_Code from its Code once more, after the plan item values
            // have been copied.
            if (DCID > 0)
            {
                //自有车
                tmp = CJ_DefineCarOP.OpenOne(DCID);
                if (tmp != null)
                {
                    R_Code = tmp.Code;
                }
            }

            // IsDefine on the plan item is recomputed from its quantities and saved on every call,
            // independent of the lookups above.
            CJ_TransPlanItem tpi = CJ_TransPlanItemOP.OpenOne(PlanItemID);
            // IsDefine becomes 1 if any one measure has both its planned and assigned amounts
            // positive and the assigned amount at least equals the planned one. For example, TJS
            // 10 with TJSED 12 gives 1; TJS 10 with TJSED 8, DWS 0 and JSED 0 gives 0.
            if ((tpi.TJS > 0 && tpi.TJSED > 0 && tpi.TJS <= tpi.TJSED) || (tpi.DWS > 0 && tpi.DWSED > 0 && tpi.DWSED >= tpi.DWS) || (tpi.JS > 0 && tpi.JSED > 0 && tpi.JSED >= tpi.JS))
            {
                tpi.IsDefine = 1;
            }
            else
            {
                tpi.IsDefine = 0;
            }
            CJ_TransPlanItemOP.Edit(tpi);
            #endregion

        }

        /// <summary>
        /// 把冗余数据保存写入数据表
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {

        }


        #endregion

        #region 事务
        /// <summary>
        /// 定义车辆
        /// </summary>
        public void Define()
        {
            #region 判断
            // Sets IsDefine to 1 without checking quantities, unlike UpdateRedundanceData, which
            // can set it back to 0 when no measure is fully assigned.
            if (PlanItemID > 0)
            {
                #region 业务
                CJ_TransPlanItem tmp = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                tmp.IsDefine = 1;
                CJ_TransPlanItemOP.Edit(tmp);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 装车(发车登记)
        /// </summary>
        public void Begin()
        {
            #region 判断
            if (PlanItemID > 0)
            {
                #region 业务
                CJ_TransPlanItem tmp = CJ_TransPlanItemOP.OpenOne(PlanItemID);

                CJ_DefineCar defineCar = CJ_DefineCarOP.OpenOne(DCID);

                // The plan item gets IsLoad and IsBegin both set to 1 if the car has either flag
                // set, and both set to 0 otherwise, so the two plan item flags always move
                // together here.
                if (defineCar.IsBegin == 1 || defineCar.IsLoad == 1)
                {
                    tmp.IsLoad = 1;
                    tmp.IsBegin = 1;
                }
                else
                {
                    //撤销装车或者取消发车
                    tmp.IsLoad = 0;
                    tmp.IsBegin = 0;
                }
                CJ_TransPlanItemOP.Edit(tmp);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 首次完成一条 计划单明细
        /// </summary>
        public void End()
        {
            // This item is saved as ended before the query below runs, so the query's IsEnd = 0
            // filter no longer counts this item's own row.
            IsEnd = 1;//自己
            CJ_DefineCarItemsOP.Edit(this);


            #region 计划单明细
            string sqlStr = "";
            CJ_TransPlanItem planItem = CJ_TransPlanItemOP.OpenOne(PlanItemID);
            // Only a plan item that is defined and not yet ended is updated; an ended or undefined
            // plan item is left as it is.
            if (planItem.IsEnd == 0 && planItem.IsDefine == 1)
            {
                // Checks for any other unfinished dispatch item on the same plan item. For
                // example, with two items on one plan item and the other still at IsEnd 0, the
                // plan item stays at 0; once both are ended it becomes 1.
                sqlStr = " Select * from CJ_DefineCarItems where PlanItemID=" + PlanItemID + " and IsEnd = 0 ";
                if (Comm.DBHelper.CheckDataExists(sqlStr))
                {
                    planItem.IsEnd = 0;
                    CJ_TransPlanItemOP.Edit(planItem);
                }
                else
                {
                    planItem.IsEnd = 1;
                    CJ_TransPlanItemOP.Edit(planItem);
                }
            }
            #endregion
        }

        /// <summary>
        /// 自由车辆完成
        /// </summary>
        public void EndByCar()
        {
            // The car's IsEnd decides the outcome: an ended car ends this item, and a car not yet
            // ended reopens both this item and its plan item.
            CJ_DefineCar defineCar = CJ_DefineCarOP.OpenOne(DCID);
            string sqlStr = "";
            if (defineCar.IsEnd == 1)
            {
                IsEnd = 1;//自己
               
                #region 计划单明细
                
                CJ_TransPlanItem planItem = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                if (planItem.IsEnd == 0 && planItem.IsDefine == 1)
                {
                    // This item's new IsEnd value is not saved until the end of the method, so its
                    // own ItemID is excluded here so that it does not count as unfinished.
                    sqlStr = " Select * from CJ_DefineCarItems where PlanItemID=" + PlanItemID + " and IsEnd = 0 and ItemID <> " + ItemID;
                    if (Comm.DBHelper.CheckDataExists(sqlStr))
                    {
                        planItem.IsEnd = 0;
                        CJ_TransPlanItemOP.Edit(planItem);
                    }
                    else
                    {
                        planItem.IsEnd = 1;
                        CJ_TransPlanItemOP.Edit(planItem);
                    }
                }
                
                #endregion
            }
            else
            {
                // This branch writes IsEnd = 0 to the plan item directly with SQL rather than
                // through CJ_TransPlanItemOP, affects only rows with IsDel = 0, and ignores
                // IsDefine.
                IsEnd = 0;
                sqlStr = "Update CJ_TransPlanItem set IsEnd=0 where ItemID=" + PlanItemID + " And IsDel = 0 ";
                Comm.DBHelper.ExecCommand(sqlStr);
            }

            // Saves this item in both branches, after the plan item has been updated.
            CJ_DefineCarItemsOP.Edit(this);
        }

        /// <summary>
        /// 添加一个新的车辆调度
        /// </summary>
        public void Add()
        {
            lock (lockobject)
            {
                #region 写入一条车辆调度（说明车辆调度）
                // The item is inserted before the plan item totals change, and the plan item is
                // saved before this item is edited again.
                CJ_DefineCarItemsOP.Add(this);
                #endregion
                #region 修改车辆调度计划单明细数量
                CJ_TransPlanItem planItem = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                if (planItem != null)
                {
                    // Adds this item's quantities to the running assigned totals; for example,
                    // TJSED 4 plus TJS 3 gives 7.
                    planItem.TJSED = planItem.TJSED + TJS;
                    planItem.DWSED = planItem.DWSED + DWS;
                    planItem.JSED = planItem.JSED + JS;
                }
                CJ_TransPlanItemOP.Edit(planItem);//修改计划数量
                CJ_DefineCarItemsOP.Edit(this);//按加上本车数量后的计划数量重算是否已订车
                #endregion
            }
        }

        /// <summary>
        /// 企业车辆调度功能-》拖出
        /// </summary>
        public void Move()
        {
            lock (lockobject)
            {
                #region 删除一条车辆调度
                // Deletes this item and then subtracts its quantities; for example, TJSED 9 minus
                // TJS 5 gives 4. The plan item's IsEnd, IsDefine, IsBegin and IsLoad are all reset
                // to 0 whatever the remaining totals are.
                CJ_DefineCarItemsOP.Del(this);
                #endregion
                #region 修改车辆调度计划单明细数量
                CJ_TransPlanItem planItem = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                if (planItem != null)
                {
                    planItem.TJSED = planItem.TJSED - TJS;
                    planItem.DWSED = planItem.DWSED - DWS;
                    planItem.JSED = planItem.JSED - JS;
                    planItem.IsEnd = 0;
                    planItem.IsDefine = 0;
                    planItem.IsBegin = 0;
                    planItem.IsLoad = 0;
                }
                CJ_TransPlanItemOP.Edit(planItem);//修改计划数量
                #endregion
            }
        }

        /// <summary>
        /// 更新一个
        /// </summary>
        public void Update()
        {
            lock (lockobject)
            {
                // The stored record is read before this object is saved at the end of the method,
                // so old holds the quantities from before this update and supplies the difference
                // to apply.
                CJ_DefineCarItems old = CJ_DefineCarItemsOP.OpenOne(ItemID);
                #region 修改计划单明细数量

                CJ_TransPlanItem planItem = CJ_TransPlanItemOP.OpenOne(PlanItemID);
                if (planItem != null)
                {
                    // Applies only the change in quantity; for example, TJSED 7 with old TJS 3 and
                    // new TJS 5 gives 7 + 5 - 3 = 9.
                    planItem.TJSED = planItem.TJSED + TJS - old.TJS;
                    planItem.DWSED = planItem.DWSED + DWS - old.DWS;
                    planItem.JSED = planItem.JSED + JS - old.JS;
                }
                CJ_TransPlanItemOP.Edit(planItem);//修改计划数量

                #endregion
                #region 修改车辆调度记录
                CJ_DefineCarItemsOP.Edit(this);
                #endregion
            }
        }
        #endregion
    }
}
