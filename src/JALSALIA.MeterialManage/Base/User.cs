/*
 * Builds one member's view of material stock records. The constructor looks the member up in
 * Stock_Manager; when a row exists, it marks the instance as a depot manager and keeps that row's
 * MID as ManagerID. For a non-manager, every query method returns an empty list, or false. For a
 * manager, each method builds filter text from ManagerID, a State condition chosen by the
 * requested enum value and the caller's Where fragment, then passes it to the matching OP class's
 * GetData. Callers set Where, Order, PageSize, PageNum and ReadDataByPage before a query; a paged
 * read returns its row total in TotalCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALSALIA.MeterialManage.Base
{
    /// <summary>
    /// Instances hold state: the query methods rewrite Where, and paged reads rewrite TotalCount.
    /// If one User is shared between unrelated queries, those values carry over from one query to
    /// the next.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The manager lookup runs once here, so IsDepotManager, ManagerID and Name stay fixed for
        /// the life of the instance; their setters are private. MemID must not be null, since
        /// ToString is called on it.
        /// </summary>
        public User(string MemID)
        {
            // These are the defaults for a member who is not a manager. Where starts empty so the
            // query methods can call Where.Trim() safely, while Order gets no value here and stays
            // null until a caller sets it.
            IsDepotManager = false;
            ManagerID = 0;
            Where = string.Empty;
            Stock_ManagerOP manager = new Stock_ManagerOP();
            // Single quotes in MemID are doubled so the value stays inside its quoted literal; for
            // example, ab'c is written as 'ab''c' in the filter text.
            List<Stock_Manager> listWarehouse = manager.GetData(" MemberID = '" + MemID.ToString().Replace("'", "''") + "' ");
            // When several manager rows match, only the first row in the list that GetData returns
            // supplies MID and Name. With no match, Name stays null.
            if (listWarehouse.Count > 0)
            {
                IsDepotManager = true;
                ManagerID = listWarehouse[0].MID;
                this.Name = listWarehouse[0].Name;
            }
            // LimitDataTime comes from the current account's BeginDate, falling back to
            // Comm.Config.MinDateTimeValue when GetCurrectAccount returns null. It is set whether
            // or not the member is a manager.
            var account = Stock_Account.GetCurrectAccount();
            if (account != null)
            {
                LimitDataTime = account.BeginDate;
            }
            else
            {
                LimitDataTime = Comm.Config.MinDateTimeValue;
            }

        }
        public string Name { get; private set; }
        /// <summary>
        /// True only when the constructor found at least one Stock_Manager row; every query method
        /// checks it before building a filter.
        /// </summary>
        public bool IsDepotManager { get; private set; }

        public int ManagerID { get; private set; }

        public DateTime LimitDataTime { get; private set; }



        /// <summary>
        /// 获取总部仓库
        /// </summary>
        /// <returns></returns>
        public List<Stock_DepotManage> GetMasterDepots()
        {
            // Filters in memory rather than in the query: it takes the State=1 rows from
            // GetDepots() and keeps those whose IsMaster equals 1. Disabled master depots are
            // therefore never returned, and a non-manager gets an empty list.
            var query = from item in GetDepots()
                        where item.IsMaster == 1
                        select item;    

            return query.ToList();
        }

        /// <summary>
        /// 是否是总部仓库管理员
        /// </summary>
        /// <param name="logicDepot"></param>
        /// <returns></returns>
        public bool IsMasterDepotManager(Stock_LogicDepot logicDepot)
        {
            // Runs its own query instead of reusing GetDepots. A row must match ManagerID, the
            // depot's LogicDepotID, State = 1 and IsMaster = 1. For a manager, logicDepot must be
            // non-null; a non-manager returns false without reading it.
            if (IsDepotManager)
            {
                //材料仓库管理
                Stock_DepotManageOP depotManageOP = new Stock_DepotManageOP();


                List<Stock_DepotManage> listDepotManages = depotManageOP.GetData(" ManagerID = " + ManagerID.ToString() + " and LogincDepotID=" + logicDepot.LogicDepotID.ToString() + " and " +
                                                                 "State = 1 and IsMaster=1");
                // Count > 0 is enough here; which rows matched, or how many, does not affect the
                // result.
                if (listDepotManages.Count > 0)
                {
                    return true; 
                }
            }

            return false;

        }


        /// <summary>
        /// 获取该管理员下的所有可用仓库
        /// </summary>
        /// <returns></returns>
        public List<Stock_DepotManage> GetDepots()
        {
            // Defaults to ManageState.Allow, which returns only rows with State=1.
            return GetDepots(ManageState.Allow);
        }

        /// <summary>
        /// 获取仓库
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<Stock_DepotManage> GetDepots(ManageState state)
        {
            if (IsDepotManager)
            {
                //材料仓库管理
                Stock_DepotManageOP depotManageOP = new Stock_DepotManageOP();

                // All adds no State condition, Allow adds State=1 and Disable adds State=0. Any
                // other value, such as an int cast to ManageState, falls back to State=1. Where
                // and Order are not applied to depot queries.
                switch (state)
                {
                    case ManageState.All:
                        return depotManageOP.GetData(" ManagerID = " + ManagerID.ToString());
                    case ManageState.Allow:
                        return depotManageOP.GetData(" ManagerID = " + ManagerID.ToString() + " and State=1 ");
                    case ManageState.Disable:
                        return depotManageOP.GetData(" ManagerID = " + ManagerID.ToString() + " and State=0 ");
                    default:
                        return depotManageOP.GetData(" ManagerID = " + ManagerID.ToString() + " and State=1 ");
                }
            }

            // A non-manager gets a new empty list rather than null.
            return new List<JALSALIA.MeterialManage.Stock_DepotManage>();
        }



        public List<Stock_Input> GetInputs()
        {
            // The parameterless overloads here and below default to InputState.All, which adds no
            // State condition.
            return GetInputs(InputState.All);
        }

        /// <summary>
        /// 完整的where语句
        /// </summary>
        public string Where { get; set; }
        /// <summary>
        /// 完整的order by语句
        /// </summary>
        public string Order { get; set; }

        public List<Stock_Input> GetInputs(InputState state)
        {
            // GetInputs, GetOutPuts, GetExitInputs, GetExitOutPuts, GetChecks and GetExchanges
            // share one flow: normalise Where, create the OP object, then run either a paged or an
            // unpaged GetData with the same filter text. Where must not be null at this point,
            // because Trim is called on it.
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    // A Where whose trimmed text starts with A or a is treated as already
                    // beginning with and, and is used unchanged. Any other non-empty text gets "
                    // and " put in front so it can follow the manager and State conditions. A
                    // blank Where is appended as it is, adding only spaces.
                    if (Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        // The prefixed text is stored back into Where. A second query on the same
                        // instance then sees a value starting with and and leaves it alone, so
                        // DepotID=5 becomes " and DepotID=5" once, not twice.
                        Where = " and " + Where;
                    }
                }

                Stock_InputOP inputOP = new Stock_InputOP();

                // Paged mode passes Order, PageSize and PageNum to GetData together with a ref
                // total; unpaged mode passes only the filter text.
                if (ReadDataByPage)
                {
                    // The ref argument starts with the current TotalCount. Whatever GetData leaves
                    // in it is copied back to TotalCount after the call, so the property reports
                    // the total from the latest paged query.
                    int totalcount=TotalCount;
                    // Every switch branch replaces this empty list.
                    List<Stock_Input> inputs = new List<Stock_Input>();
                    switch (state)
                    {
                        case InputState.All:
                            // With ManagerID 7 and Where "DepotID=5", the filter becomes "
                            // MemberID =7   and DepotID=5". The MemberID column is compared with
                            // ManagerID, the Stock_Manager MID, not with the MemID given to the
                            // constructor.
                            inputs = inputOP.GetData(" MemberID =" + ManagerID.ToString() + "  " + Where, Order, PageSize, PageNum, ref  totalcount);
                            break;
                        case InputState.Inputed:
                            inputs = inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref  totalcount);
                            break;
                        case InputState.Inputing:
                            inputs = inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=0  " + Where, Order, PageSize, PageNum, ref  totalcount);
                            break;
                        // Reached only for a value outside the three defined members, for example
                        // (InputState)5, and then behaves like Inputed with State=1.
                        default:
                            inputs = inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=1  " + Where, Order, PageSize, PageNum, ref  totalcount);
                            break;
                    }
                    TotalCount = totalcount;
                        return inputs;
                }
                else
                {
                    // Unpaged reads ignore Order, PageSize and PageNum and leave TotalCount
                    // unchanged.
                    switch (state)
                    {
                        case InputState.All:
                            return inputOP.GetData(" MemberID =" + ManagerID.ToString() + "  " + Where);
                        case InputState.Inputed:
                            return inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=1  " + Where);
                        case InputState.Inputing:
                            return inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=0  " + Where);
                        default:
                            return inputOP.GetData(" MemberID =" + ManagerID.ToString() + " and State=1  " + Where);
                    }
                }


            }
            return new List<Stock_Input>();
        }

        public List<Stock_Output> GetOutPuts()
        {
            return GetOutPuts(InputState.All);
        }


        /// <summary>
        /// Works like GetInputs, but the manager is matched on the StockManagerID column. It reuses
        /// InputState, so Inputed maps to State=1 and Inputing to State=0.
        /// </summary>
        public List<Stock_Output> GetOutPuts(InputState state)
        {
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    if ( Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        // Changes the shared Where just as GetInputs does, so a Where prepared for
                        // one kind of record carries over, already prefixed, into queries on the
                        // other kinds.
                        Where = " and " + Where;
                    }
                }

                Stock_OutputOP outputOP = new Stock_OutputOP();

                if (ReadDataByPage)
                {

                    int totalcount = TotalCount;
                    List<Stock_Output> outputs = new List<Stock_Output>();
                    switch (state)
                    {
                        case InputState.All:
                           outputs= outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + "  " + Where, Order, PageSize, PageNum, ref totalcount);
                           break;
                        case InputState.Inputed:
                           outputs=  outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                           break;
                        case InputState.Inputing:
                           outputs= outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                           break;
                        default:
                           outputs = outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                           break;
                    }
                    TotalCount = totalcount;
                    return outputs;
                }
                else
                {
                    switch (state)
                    {
                        case InputState.All:
                            // In an unpaged read with ManagerID 7 and a blank Where, the filter is
                            // " StockManagerID =7 " followed by the blank text, with no State
                            // condition.
                            return outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " " + Where);
                        case InputState.Inputed:
                            return outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                        case InputState.Inputing:
                            return outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=0 " + Where);
                        default:
                            return outputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                    }
                }
            }

            return new List<Stock_Output>();

        }

        public List<Stock_ExitInput> GetExitInputs()
        {
            return GetExitInputs(InputState.All);
        }



        /// <summary>
        /// Matches the manager on StockManagerID like GetOutPuts, with the same State mapping and
        /// Where handling.
        /// </summary>
        public List<Stock_ExitInput> GetExitInputs(InputState state)
        {
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    if (Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        Where = " and " + Where;
                    }
                }

                Stock_ExitInputOP exitInputOP = new Stock_ExitInputOP();

                if (ReadDataByPage)
                {

                    int totalcount = TotalCount;
                    List<Stock_ExitInput> exitInputs=new List<Stock_ExitInput>();
                    switch (state)
                    {
                        case InputState.All:
                         exitInputs=  exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " " + Where, Order, PageSize, PageNum, ref totalcount);
                         break;
                        case InputState.Inputed:
                         exitInputs=   exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                         break;
                        case InputState.Inputing:
                         exitInputs=   exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                         break;
                        default:
                         exitInputs=   exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                         break;
                    }

                    TotalCount = totalcount;
                   return exitInputs;
                }
                else
                {
                    switch (state)
                    {
                        case InputState.All:
                            return exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " " + Where);
                        case InputState.Inputed:
                            return exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                        case InputState.Inputing:
                            return exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=0 " + Where);
                        default:
                            return exitInputOP.GetData(" StockManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                    }
                }
            }
            return new List<Stock_ExitInput>();
        }

        public List<Stock_ExitOutput> GetExitOutPuts()
        {
            return GetExitOutPuts(InputState.All);
        }

        /// <summary>
        /// Matches the manager on the ManagerID column. Its Where handling, State mapping and
        /// paging are the same as in the methods above.
        /// </summary>
        public List<Stock_ExitOutput> GetExitOutPuts(InputState state)
        {
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    if (Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        Where = " and " + Where;
                    }
                }

                Stock_ExitOutputOP exitOutputOP = new Stock_ExitOutputOP();

                if (ReadDataByPage)
                {
                    int totalcount =TotalCount;
                     List<Stock_ExitOutput> exitOutputs = new List<Stock_ExitOutput>();
                    switch (state)
                    {
                        case InputState.All:
                            // The column here is ManagerID, whereas GetExitInputs uses
                            // StockManagerID. These strings are the only place that picks the
                            // column for each record type.
                            exitOutputs=exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " " + Where, Order, PageSize, PageNum, ref totalcount);
                            break;
                        case InputState.Inputed:
                            exitOutputs = exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                            break;
                        case InputState.Inputing:
                            exitOutputs = exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                            break;
                        default:
                            exitOutputs = exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                            break;
                    }
                    TotalCount = totalcount;
                    return exitOutputs;
                }
                else
                {
                    switch (state)
                    {
                        case InputState.All:
                            return exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " " + Where);
                        case InputState.Inputed:
                            return exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                        case InputState.Inputing:
                            return exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=0 " + Where);
                        default:
                            return exitOutputOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                    }
                }
            }
            return new List<Stock_ExitOutput>();
        }


        public List<Stock_Check> GetChecks()
        {
            return GetChecks(InputState.All);
        }
        /// <summary>
        /// Matches the manager on CheckMemberID; the paged branch copies the ref total back to
        /// TotalCount as the other methods do.
        /// </summary>
        public List<Stock_Check> GetChecks(InputState state)
        {
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    if (Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        Where = " and " + Where;
                    }
                }
                Stock_CheckOP checkOP = new Stock_CheckOP();

                if (ReadDataByPage)
                {
                    int totalCount = TotalCount;
                    List<Stock_Check> checks = new List<Stock_Check>();
                    switch (state)
                    {
                        case InputState.All:
                            checks = checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " " + Where, Order, PageSize, PageNum, ref totalCount);
                            break;
                        case InputState.Inputed:
                            checks = checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalCount);
                            break;
                        case InputState.Inputing:
                            checks = checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalCount);
                            break;
                        default:
                            checks = checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalCount);
                            break;
                    }
                    TotalCount = totalCount;
                    return checks;
                }
                else
                {
                    switch (state)
                    {
                        case InputState.All:
                            return checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " " + Where);
                        case InputState.Inputed:
                            return checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=1 " + Where);
                        case InputState.Inputing:
                            return checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=0 " + Where);
                        default:
                            return checkOP.GetData(" CheckMemberID =" + ManagerID.ToString() + " and State=1 " + Where);
                    }
                }

            }


            return new List<Stock_Check>();

        }

        #region 报废
        public List<Stock_Wear> GetWears()
        {
            return GetWears(InputState.All);
        }

        /// <summary>
        /// Unlike the other record queries, this one neither normalises nor appends Where. Only
        /// ManagerID and the State condition filter the rows, and the current Where is left
        /// untouched.
        /// </summary>
        public List<Stock_Wear> GetWears(InputState state)
        {
            if (IsDepotManager)
            {
                // The local named checkOP holds a Stock_WearOP.
                Stock_WearOP checkOP = new Stock_WearOP();

                if (ReadDataByPage)
                {
                    int totalcount =  TotalCount;
                    List<Stock_Wear> wears = new List<Stock_Wear>();
                    switch (state)
                    {
                        case InputState.All:
                            // In paged mode Order is not used; an empty string is passed as the
                            // order argument.
                            wears = checkOP .GetData(" ManagerID =" + ManagerID.ToString(), "", PageSize, PageNum, ref totalcount);
                            break;
                        case InputState.Inputed:
                            wears = checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 ", "", PageSize, PageNum, ref totalcount);
                            break;
                        case InputState.Inputing:
                            wears = checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=0 ", "", PageSize, PageNum, ref totalcount);
                            break;
                        default:
                            wears = checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 ", "", PageSize, PageNum, ref totalcount);
                            break;

                    }
                    TotalCount = totalcount;
                    return wears;

                }
                else
                {
                    switch (state)
                    {
                        case InputState.All:
                            // Unpaged wear reads also leave out Where, so a filter set for other
                            // queries has no effect here.
                            return checkOP.GetData(" ManagerID =" + ManagerID.ToString() );
                        case InputState.Inputed:
                            return checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 ");
                        case InputState.Inputing:
                            return checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=0 ");
                        default:
                            return checkOP.GetData(" ManagerID =" + ManagerID.ToString() + " and State=1 ");
                    }
                }
            }

            return new List<Stock_Wear>();

        }


        #endregion


        #region 调拨
        public List<Stock_Exchange> GetExchanges()
        {
            // Defaults to every state and to ExchangeOwnerType.全部, which matches rows where the
            // manager is on either side.
            return GetExchanges(ExchangeState.All, ExchangeOwnerType.全部);
        }




        public List<Stock_Exchange> GetExchanges(ExchangeOwnerType OwnerType)
        {
            return GetExchanges(ExchangeState.All, OwnerType);
        }

        /// <summary>
        /// Chooses the manager column from OwnerType and the State value from state, applies the
        /// shared Where normalisation, then runs the paged or unpaged query. The three owner
        /// branches differ only in the manager condition.
        /// </summary>
        public List<Stock_Exchange> GetExchanges(ExchangeState state, ExchangeOwnerType OwnerType)
        {
            if (IsDepotManager)
            {
                //处理where 语句
                if (Where.Trim().Length > 0)
                {
                    if (Where.Trim().Substring(0, 1).ToUpper() == "A")
                    {

                    }
                    else
                    {
                        Where = " and " + Where;
                    }
                }

                Stock_ExchangeOP exchangeOP = new Stock_ExchangeOP();


                if (ReadDataByPage)
                {
                    int totalcount =TotalCount;
                      List<Stock_Exchange> exchanges= new List<Stock_Exchange>();
                    // OwnerType 调入 matches InputManagerID only, and 全部 matches OutputManagerID or
                    // InputManagerID. Every other value, 调出 included, matches OutputManagerID
                    // only.
                    if (OwnerType == ExchangeOwnerType.调入)
                    {
                        switch (state)
                        {
                            case ExchangeState.All:
                                // With ManagerID 7, Where already prefixed as " and DepotID=5" and
                                // state All, the filter is " InputManagerID =7  and DepotID=5".
                                exchanges = exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " " + Where, Order, PageSize, PageNum, ref totalcount);
                                break;
                            case ExchangeState.Inputed:
                                // Exchange queries use three State values: Inputed is 2, Outputed
                                // is 1 and Outputing is 0. Any undefined ExchangeState falls back
                                // to 1.
                                exchanges = exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=2 " + Where, Order, PageSize, PageNum, ref totalcount);
                                break;
                            case ExchangeState.Outputed:
                                exchanges = exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                break;
                            case ExchangeState.Outputing:
                                exchanges = exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                                break;
                            default:
                                exchanges = exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                break;
                        }
                       
                    }
                    else
                    {
                        if (OwnerType == ExchangeOwnerType.全部)
                        {
                            switch (state)
                            {
                                case ExchangeState.All:
                                    // The OR pair is wrapped in parentheses so an appended State
                                    // or Where condition applies to both sides. Without them AND
                                    // binds tighter, so OutputManagerID=7 or InputManagerID=7 and
                                    // State=2 would keep every outgoing row whatever its State.
                                    exchanges = exchangeOP.GetData(" (OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + ") " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Inputed:
                                    exchanges = exchangeOP.GetData(" (OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + ") and State=2 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Outputed:
                                    exchanges = exchangeOP.GetData(" (OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + ")  and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Outputing:
                                    exchanges = exchangeOP.GetData(" (OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + ")  and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                default:
                                    exchanges = exchangeOP.GetData(" (OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + ")  and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                            }
                        }
                        else
                        {
                            // Reached for 调出 and for any value outside the three defined members.
                            switch (state)
                            {
                                case ExchangeState.All:
                                    exchanges = exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Inputed:
                                    exchanges = exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=2 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Outputed:
                                    exchanges = exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                case ExchangeState.Outputing:
                                    exchanges = exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=0 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                                default:
                                    exchanges = exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=1 " + Where, Order, PageSize, PageNum, ref totalcount);
                                    break;
                            }
                        }
                    }

                    // Copied back after whichever owner branch ran, so TotalCount reflects the
                    // owner filter that was applied.
                    TotalCount = totalcount;
                    return exchanges;
                }
                else
                {


                    // The unpaged mirror of the branches above, with the same column and State
                    // choices but without Order and paging; TotalCount is not touched.
                    if (OwnerType == ExchangeOwnerType.调入)
                    {
                        switch (state)
                        {
                            case ExchangeState.All:
                                return exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " " + Where);
                            case ExchangeState.Inputed:
                                return exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=2 " + Where);
                            case ExchangeState.Outputed:
                                return exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                            case ExchangeState.Outputing:
                                return exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=0 " + Where);
                            default:
                                return exchangeOP.GetData(" InputManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                        }

                    }
                    else
                    {
                        if (OwnerType == ExchangeOwnerType.全部)
                        {
                            switch (state)
                            {
                                case ExchangeState.All:
                                    return exchangeOP.GetData(" ( OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + " )  " + Where);
                                case ExchangeState.Inputed:
                                    return exchangeOP.GetData(" ( OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + " ) and State=2 " + Where);
                                case ExchangeState.Outputed:
                                    return exchangeOP.GetData(" ( OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + " ) and State=1 " + Where);
                                case ExchangeState.Outputing:
                                    return exchangeOP.GetData(" ( OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + " ) and State=0 " + Where);
                                default:
                                    return exchangeOP.GetData(" ( OutputManagerID =" + ManagerID.ToString() + " or InputManagerID = " + ManagerID.ToString() + " ) and State=1 " + Where);
                            }
                        }
                        else
                        {
                            switch (state)
                            {
                                case ExchangeState.All:
                                    return exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " " + Where);
                                case ExchangeState.Inputed:
                                    return exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=2 " + Where);
                                case ExchangeState.Outputed:
                                    return exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                                case ExchangeState.Outputing:
                                    return exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=0 " + Where);
                                default:
                                    return exchangeOP.GetData(" OutputManagerID =" + ManagerID.ToString() + " and State=1 " + Where);
                            }
                        }
                    }
                }
            }

            return new List<Stock_Exchange>();
        }
        #endregion


        /// <summary>
        /// These enums are nested inside User, so code elsewhere must name them as User.InputState
        /// and so on.
        /// </summary>
        public enum InputState
        {
            All,
            Inputed,
            Inputing
        }
        /// <summary>
        /// The member order does not match the State numbers used in the filters. Outputing has
        /// ordinal 2 but selects State=0, while Inputed has ordinal 1 but selects State=2, so
        /// casting between this enum and a State number selects the wrong rows.
        /// </summary>
        public enum ExchangeState
        {
            All,
            Inputed,
            Outputing,
            Outputed
        }
        /// <summary>
        /// Only GetExchanges reads this. 调入 and 全部 are tested by name, and 调出 is handled by falling
        /// through to the last branch.
        /// </summary>
        public enum ExchangeOwnerType
        {
            全部,
            调入,
            调出
        }
        /// <summary>
        /// Only GetDepots reads this: All drops the State filter, Allow means State=1 and Disable
        /// means State=0.
        /// </summary>
        public enum ManageState
        {
            All,
            Allow,
            Disable
        }
        /// <summary>
        /// PageSize and PageNum are used only when ReadDataByPage is true and are passed to GetData
        /// unchanged; nothing in this class checks their range.
        /// </summary>
        public int PageSize { set; get; }
        public int PageNum { set; get; }
        /// <summary>
        /// Holds the total from the latest paged query. It is also the starting value passed by
        /// ref, and unpaged queries never change it.
        /// </summary>
        public int TotalCount { set; get; }

        /// <summary>
        /// 是否读取分页
        /// </summary>
        public bool ReadDataByPage { set; get; }

    }



}
