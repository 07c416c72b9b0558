/*
 * Tests month closing and reopening of accounting periods, and the material and supplier ledger
 * rows that a close writes. It then checks the grid-script text that the report classes return for
 * seeded depots, bills, projects and payments. Last, it checks what a signed-in depot manager is
 * shown. The helpers at the top create accounting periods, typed materials, suppliers with a
 * master contact and projects, and they wrap the closing call. Depot, bill and provider helpers
 * come from the other test classes, aliased B and M. Each test uses uniquely named data and its
 * own months, so tests in the shared database collection don't see each other's periods.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using JALSALIA.MeterialManage;
using JALSALIA.MeterialManage.Base;
using JALSALIA.MeterialManage.Web.Stat;
using Xunit;
using B = Enterprise.Tests.MaterialBillsTests;
using Info = JALSALIA.MeterialManage.Stock_Account.AccountInfo;
using M = Enterprise.Tests.MaterialsTests;
using P = JALSALIA.MeterialManage.Stock_Account.ProcessMethod;

namespace Enterprise.Tests
{
    // 月结 (结算 / 反结算) 与物资, 供应商月台账; 报表 T1-T7 返回的表格脚本; 登录的仓库管理员的视图.
    // 会计期与单据用 2025 年 (其他测试在 2024 年), 各测试的月份互不相邻: 月结只看上一期与下一期
    [Collection("Database")]
    public class MaterialReportsTests
    {
        /// <summary>
        /// Fixes the year to the one the periods from Accounts use and the time to 09:00, so D(10,
        /// 8) is the eighth of October at 09:00 and bill dates are reproducible.
        /// </summary>
        private static DateTime D(int month, int day) => new DateTime(2025, month, day, 9, 0, 0);

        // 会计期: 页面逐月加进列表, 一次写入
        private static void Accounts(params int[] months)
        {
            // All requested months go into one op list and are written by a single UpdateAll;
            // EndDate uses DaysInMonth, so month 2 ends on day 28 in this non-leap year.
            Stock_AccountOP op = new Stock_AccountOP();
            foreach (int mo in months)
                op.List.Add(new Stock_Account { Year = 2025, Month = mo, BeginDate = new DateTime(2025, mo, 1), EndDate = new DateTime(2025, mo, DateTime.DaysInMonth(2025, mo)) });
            op.UpdateAll();
        }

        /// <summary>
        /// Finds the period by year and month and runs it with the chosen method; the T2 test
        /// passes true instead of false and sees IsEnd stay 0, so false is the call that actually
        /// ends the period.
        /// </summary>
        private static Info Close(int month, P how = P.结算) => Stock_Account.Proecess(Stock_Account.GetCurrectAccount(2025, month), how, false);

        /// <summary>
        /// Returns a raw filter fragment with a leading space; callers append further conditions
        /// with " and ", and the period lookup supplies AccountID.
        /// </summary>
        private static string Of(int month, object depot) => " AccountID=" + Stock_Account.GetCurrectAccount(2025, month).AccountID + " and StockID=" + depot;

        /// <summary>
        /// Single() fails the test if the close wrote no row, or more than one, for this period,
        /// depot and material.
        /// </summary>
        private static Stock_MeterialDetail Ledger(int month, Stock_LogicDepot d, Stock_Meterial m) =>
            new Stock_MeterialDetailOP().GetData(Of(month, d.LogicDepotID) + " and MeterialID=" + m.MeterialID).Single();

        // 物资类别与物资: 编码分层, 物资编码以类别编码开头 (T1, T3, t4 按编码归类)
        private static Stock_MeterialType Type(string name, string code, int layer)
        {
            // Layer is the depth in the type tree; callers pick codes so that a layer-2 type such
            // as 9101 extends its layer-1 parent 91.
            Stock_MeterialType t = new Stock_MeterialType { TypeName = name, Code = code, Unit = "吨", LocalCode = "", Layer = layer };
            // Callers read t.ID right after this returns (Material uses it as TypeID), so Add must
            // leave the generated key on the object.
            Stock_MeterialTypeOP.Add(t);
            return t;
        }

        private static Stock_Meterial Material(string name, Stock_MeterialType type, string code)
        {
            Stock_Meterial m = new Stock_Meterial { Name = name, Code = code, TypeID = type.ID, Unit = "吨", IsVaild = 1 };
            Stock_MeterialOP.Add(m);
            return m;
        }

        private static Stock_Provider Supplier(string name, string contact)
        {
            // Adds exactly one master contact to the provider; the ledger and T2 tests expect this
            // contact's name to appear beside the supplier.
            Stock_Provider p = M.Provider(name);
            Stock_ProviderLinkManOP.Add(new Stock_ProviderLinkMan { Name = contact, Tel = "13900001111", ProviderID = p.ProviderID, IsMaster = 1 });
            return p;
        }

        private static Stock_Project Project(string name, decimal area)
        {
            // The project spans the whole year, so any test date falls inside it; Area is the
            // divisor behind the per-area figures in the T3 test.
            Stock_Project p = new Stock_Project { Name = name, Address = "", Note = "", Type = "", Code = name, CreateDate = D(1, 1), EndDate = D(12, 31), Area = area };
            Stock_ProjectOP.Add(p);
            return p;
        }

        [Fact]
        public void ClosingAMonthBuildsTheMaterialAndSupplierLedgers()
        {
            // Both months are created together so that February can be closed once January is
            // closed.
            Accounts(1, 2);
            Stock_LogicDepot d = B.Depot("月结库");
            Stock_Meterial m = B.Material("月结水泥");
            Stock_Provider p = Supplier("月结建材", "周联系");
            // January: 10 received at 2 from the supplier, 4 issued at 2, 1 returned to the
            // supplier at 2; February: 5 received at 3.2 from the same supplier.
            B.StockIn(d, m, 10, 2m, with: b => { b.InputDate = D(1, 5); b.ProviderID = p.ProviderID; }).ExecRK();
            B.StockOut(d, m, 4, 2m, b => b.OutDate = D(1, 8)).ExecCK();
            B.ReturnOut(d, m, 1, 2m, b => { b.OutDate = D(1, 9); b.ProviderID = p.ProviderID; }).ExecCK();
            B.StockIn(d, m, 5, 3.2m, with: b => { b.InputDate = D(2, 3); b.ProviderID = p.ProviderID; }).ExecRK();

            Assert.Equal(Info.会计期处理成功, Close(1));
            Assert.Equal(1, Stock_Account.GetCurrectAccount(2025, 1).IsEnd);
            // 入库 10 减退货 1, 领用 4; 结存是现存量减去二月的入库
            Stock_MeterialDetail jan = Ledger(1, d, m);
            // Expected values: input 9 = 10 - 1 worth 18 at 2; use 4 worth 8; store 5 worth 10 at
            // 2. Store 5 is the 10 on hand now (10 - 4 - 1 + 5) less February's 5.
            Assert.Equal(new[] { 9m, 18m, 2m, 4m, 8m, 5m, 10m, 2m }, new[] { jan.InputNum, jan.InputMoney, jan.InputPrice, jan.UseNum, jan.UseMoney, jan.StoreNum, jan.StoreMoney, jan.StorePrice });
            Assert.Equal("月结水泥", jan.R_MeterialName);
            // January's supplier amount is 18: the 20 received less the 2 returned.
            Stock_ProviderDetail owed = new Stock_ProviderDetailOP().GetData(Of(1, d.LogicDepotID) + " and ProviderID=" + p.ProviderID).Single();
            Assert.Equal(18m, owed.MoneyByMonth);
            Assert.Equal("周联系", owed.R_LinkManName);
            Assert.Equal("月结库", owed.R_StockName);

            // This close succeeds only because January was closed and asserted just above.
            Assert.Equal(Info.会计期处理成功, Close(2));
            Stock_MeterialDetail feb = Ledger(2, d, m);
            // February input is 5 × 3.2 = 16; store 10 is January's 5 plus the 5 received.
            Assert.Equal(new[] { 5m, 16m, 10m }, new[] { feb.InputNum, feb.InputMoney, feb.StoreNum });
            owed = new Stock_ProviderDetailOP().GetData(Of(2, d.LogicDepotID) + " and ProviderID=" + p.ProviderID).Single();
            Assert.Equal(16m, owed.MoneyByMonth);
            // The running total 34 is January's 18 plus February's 16.
            Assert.Equal(34m, owed.TotalMoney);
            // 库存单价按上期结存加本期入库加权: (10 + 16) / (5 + 5)
            Assert.Equal(2.6m, B.Store(d, m).StockPrice);
        }

        [Fact]
        public void AClosedMonthIsReopenedOnlyWhenTheNextIsOpen()
        {
            Accounts(4, 5);
            Close(4);
            Close(5);
            // Reopening has to go backwards from the latest closed month: April is refused while
            // May is closed, May reopens, then April does, and a second reopen of April reports it
            // was already processed.
            Assert.Equal(Info.下期会计期未反结算前本期会计期不能反结算, Close(4, P.反结算));
            Assert.Equal(Info.会计期处理成功, Close(5, P.反结算));
            Assert.Equal(Info.会计期处理成功, Close(4, P.反结算));
            Assert.Equal(0, Stock_Account.GetCurrectAccount(2025, 4).IsEnd);
            Assert.Equal(Info.会计期已经处理不能重复操作, Close(4, P.反结算));
        }

        [Fact]
        public void ClosingWaitsForThePreviousMonthAndForOpenBills()
        {
            Accounts(7, 8);
            // August is refused while July, the period before it, is still open.
            Assert.Equal(Info.上期会计期未结算前本期会计期不能结算, Close(8));
            // This stock-in is dated inside July but ExecRK has not run on it, so it blocks July's
            // close and leaves IsEnd at 0 until ExecRK runs below.
            Stock_Input open = B.StockIn(B.Depot("未过账库"), B.Material("未过账砂"), 1, 1m, with: b => b.InputDate = D(7, 20));
            Assert.Equal(Info.会计期处理过程中发现存在多个单据未处理完毕会计期不能完成结算, Close(7));
            Assert.Equal(0, Stock_Account.GetCurrectAccount(2025, 7).IsEnd);
            open.ExecRK();
            Assert.Equal(Info.会计期处理成功, Close(7));
            Assert.Equal(Info.会计期已经处理不能重复操作, Close(7));
            // A null period is answered with the not-exists result instead of an exception.
            Assert.Equal(Info.会计期不存在, Stock_Account.Proecess(null, P.结算, false));
        }

        [Fact]
        public void T1SumsADaysMovementsUpTheMaterialTypeTree()
        {
            // 调拨以过账之时为出入库日期: 统计今天
            DateTime today = DateTime.Today;
            Stock_LogicDepot d = B.Depot("T1库");
            // The layer-2 type 9101 is created before its layer-1 parent 91, yet the expected
            // script puts 91 on row 3 and 9101 on row 4, so row order follows the codes and not
            // creation order.
            Stock_Meterial m = Material("T1圆钢10", Type("T1圆钢", "9101", 2), "9101001");
            Type("T1钢材", "91", 1);
            B.StockIn(d, m, 10, 2m, with: b => b.InputDate = today).ExecRK();
            B.StockOut(d, m, 4, 2m, b => b.OutDate = today).ExecCK();
            // Moves 2 units to a second depot; the 2 shows as the material row's column 12 below.
            B.Transfer(d, B.Depot("T1调入库"), m, 2).ExecExchangeOut();
            // Because of this later receipt, the stock on hand now is 5; the expected end-of-day
            // stock stays 10 - 4 - 2 = 4.
            B.StockIn(d, m, 1, 2m, with: b => b.InputDate = today.AddDays(3)).ExecRK();   // 期后的入库: 结存里减去

            // Expected rows start at BeginRow 3: the layer-1 type on row 3, the layer-2 type on
            // row 4 and the material on row 5, with nothing on row 6.
            string script = new T1 { BeginDate = today, EndDate = today, Stock = d.LogicDepotID, MeterialTypeCode = "91", Layer = 2, IsHaveMeterial = true, BeginRow = 3 }.Bind();
            // 第一层类别只有金额; 第二层类别与物资有数量与单价
            Assert.Contains("Grid1.Cell(3,1).Text=\"T1钢材\"\nGrid1.Cell(3,2).Text=\"吨\"\nGrid1.Cell(3,5).Text=\"20.0000\"", script);
            // 4.0000 is the 2 moved out at 2, and each 8.0000 is 4 units at 2: the 4 issued and
            // the 4 left at day's end.
            Assert.Contains("Grid1.Cell(3,14).Text=\"4.0000\"\nGrid1.Cell(3,17).Text=\"8.0000\"\nGrid1.Cell(3,20).Text=\"8.0000\"", script);
            Assert.Contains("Grid1.Cell(4,1).Text=\"   T1圆钢\"", script);
            Assert.Contains("Grid1.Cell(4,3).Text=\"10.0000\"\nGrid1.Cell(4,4).Text=\"2.0000\"", script);
            Assert.Contains("Grid1.Cell(5,1).Text=\"      T1圆钢10\"", script);
            Assert.Contains("Grid1.Cell(5,12).Text=\"2.0000\"", script);
            Assert.Contains("Grid1.Cell(5,15).Text=\"4.0000\"", script);
            Assert.Contains("Grid1.Cell(5,18).Text=\"4.0000\"", script);
            Assert.DoesNotContain("Grid1.Cell(6,", script);
        }

        [Fact]
        public void T2ListsSuppliersMonthAndRunningTotalsWithTheirBills()
        {
            Accounts(10);
            Stock_LogicDepot d = B.Depot("T2库");
            Stock_Meterial m = B.Material("T2砂石");
            Stock_Provider p = Supplier("T2砂石场", "吴联系");
            // One receipt of 10 at 2 (20) and one return of 1 at 2 (2), both to the same supplier,
            // both in October.
            Stock_Input bill = B.StockIn(d, m, 10, 2m, with: b => { b.InputDate = D(10, 8); b.ProviderID = p.ProviderID; });
            bill.ExecRK();
            Stock_ExitOutput back = B.ReturnOut(d, m, 1, 2m, b => { b.OutDate = D(10, 9); b.ProviderID = p.ProviderID; });
            back.ExecCK();
            // 只统计不结账: 台账重建, 会计期仍开着
            Stock_Account oct = Stock_Account.GetCurrectAccount(2025, 10);
            Assert.Equal(Info.会计期处理成功, Stock_Account.Proecess(oct, P.结算, true));
            Assert.Equal(0, Stock_Account.GetCurrectAccount(2025, 10).IsEnd);

            // LinkMan holds only part of the contact's name. The supplier is still expected on row
            // 2, with 18 = 20 - 2 as both the month and the running total because no earlier
            // period exists. The two bills follow on rows 3 and 4, and the return is listed as a
            // positive 2.000.
            string script = new T2 { account = oct, StockID = d.LogicDepotID, ProviderID = "", LinkMan = "吴", IsDisplayItem = true, BeginRow = 2 }.BindData();
            Assert.Contains("Grid1.Cell(2,1).Text=\"T2砂石场\"\nGrid1.Cell(2,3).Text=\"18.000\"\nGrid1.Cell(2,4).Text=\"18.000\"\nGrid1.Cell(2,5).Text=\"吴联系\"", script);
            Assert.Contains("Grid1.Cell(3,3).Text=\"" + bill.Code + "\"\nGrid1.Cell(3,4).Text=\"20.000\"", script);
            Assert.Contains("Grid1.Cell(4,3).Text=\"" + back.Code + "\"\nGrid1.Cell(4,4).Text=\"2.000\"", script);
            Assert.DoesNotContain("Grid1.Cell(5,", script);
        }

        [Fact]
        public void T3ShowsAProjectsNetUseByTypeAndPerArea()
        {
            Stock_Project project = Project("T3工程", 4);
            Stock_LogicDepot d = B.Depot("T3库");
            Stock_Meterial m = Material("T3水泥", Type("T3建材", "92", 1), "92001");
            // Seeds 20 units at 5 in the depot, so the issue below has stock to draw from.
            B.Stock(d, m, 20, 5m);
            B.StockOut(d, m, 10, 5m, b => { b.OutDate = D(6, 2); b.ProjectID = project.ProjectID; }).ExecCK();
            // The return names the project through R_ProjectID, so it offsets the project's issue.
            B.ReturnIn(d, m, 2, 5m, b => { b.InputDate = D(6, 3); b.R_ProjectID = project.ProjectID; }).ExecExitRK();

            string script = new T3 { ProjectID = project.ProjectID, MeterialCode = "92", IsDisplayItem = true, BeginRow = 1 }.BindData();
            // 领用 10 减退料 2, 每单位面积 (4)
            Assert.Contains("Grid1.Cell(1,1).Text=\"T3建材\"\nGrid1.Cell(1,3).Text=\"吨\"\nGrid1.Cell(1,4).Text=\"8.000\"\nGrid1.Cell(1,5).Text=\"40.000\"\nGrid1.Cell(1,6).Text=\"2.000\"\nGrid1.Cell(1,7).Text=\"10.000\"", script);
            Assert.Contains("Grid1.Cell(2,1).Text=\"   T3水泥\"", script);
            Assert.Contains("Grid1.Cell(2,4).Text=\"8.000\"", script);
        }

        [Fact]
        public void T4SpreadsStockOverTheProjectsDepots()
        {
            Stock_Project project = Project("T4工程", 1);
            Stock_LogicDepot a = B.Depot("T4库A"), b = B.Depot("T4库B");
            // Links both depots to the project; the expected depot columns appear in the order the
            // depots were created.
            foreach (Stock_LogicDepot depot in new[] { a, b })
                Stock_ProjectDepotOP.Add(new Stock_ProjectDepot { ProjectID = project.ProjectID, LogincDepotID = depot.LogicDepotID });
            Stock_MeterialType type = Type("T4管材", "93", 1);
            // The valve's name contains a double quote, which the expected script carries escaped
            // as \" inside the cell text.
            Stock_Meterial pipe = Material("A钢管", type, "93001"), valve = Material("B\"阀门", type, "93002");
            B.Stock(a, pipe, 3, 1m);
            B.Stock(b, pipe, 5, 1m);
            B.Stock(b, valve, 2, 1m);

            // IsHC: 非周转材料
            string script = new t4 { ProjectID = project.ProjectID, MeterialTypeID = type.ID, IsHC = true, MeterialName = "", BeginRow = 2 }.BindData();
            Assert.StartsWith("Grid1.Cols=5\n", script);
            Assert.Contains("Grid1.Cell(2,3).Text=\"T4库A\"\nGrid1.Cell(2,4).Text=\"T4库B\"", script);
            Assert.Contains("Grid1.Cell(3,1).Text=\"A钢管\"\nGrid1.Cell(3,2).Text=\"吨\"\nGrid1.Cell(3,3).Text=\"3.0000\"\nGrid1.Cell(3,4).Text=\"5.0000\"", script);
            // The valve has no stock in depot A, so its cell there is expected to be empty rather
            // than zero.
            Assert.Contains("Grid1.Cell(4,1).Text=\"B\\\"阀门\"\nGrid1.Cell(4,2).Text=\"吨\"\nGrid1.Cell(4,3).Text=\"\"\nGrid1.Cell(4,4).Text=\"2.0000\"", script);
        }

        [Fact]
        public void T5ComparesPurchasePricesByDepotAndDay()
        {
            Stock_LogicDepot d = B.Depot("T5库");
            Stock_Meterial m = B.Material("T5钢筋");
            // Two receipts of one unit each, at 2 and at 3, a week apart in the same month.
            B.StockIn(d, m, 1, 2m, with: b => b.InputDate = D(6, 2)).ExecRK();
            B.StockIn(d, m, 1, 3m, with: b => b.InputDate = D(6, 9)).ExecRK();

            string script = new T5 { MeterialID = m.MeterialID, BeginDate = D(6, 1), EndDate = D(6, 30), BeginRow = 1 }.BindData();
            Assert.StartsWith("Grid1.Cols = 8 \n", script);
            // Dates are formatted with ToString("d") under the current culture, so the expected
            // text is built the same way instead of being written out.
            Assert.Contains("Grid1.Cell(3,3).Text=\"" + D(6, 2).ToString("d") + "\"\nGrid1.Cell(3,4).Text=\"" + D(6, 9).ToString("d") + "\"", script);
            // After the per-day prices 2.000 and 3.000, the expected row has 2.500 (the mean of 2
            // and 3), then 3.000 and 2.000 (the higher and lower price), each with a leading
            // space.
            Assert.Contains("Grid1.Cell(4,2).Text=\"T5库\"\nGrid1.Cell(4,3).Text=\"2.000\"\nGrid1.Cell(4,4).Text=\"3.000\"\nGrid1.Cell(4,5).Text=\" 2.500\"\nGrid1.Cell(4,6).Text=\" 3.000\"\nGrid1.Cell(4,7).Text=\" 2.000\"", script);
        }

        [Fact]
        public void T6AndT7StateWhatASupplierDeliveredAndT7WhatWasPaid()
        {
            Stock_LogicDepot d = B.Depot("对账库");
            Stock_Meterial m = B.Material("对账砖");
            Stock_Provider p = Supplier("对账砖厂", "郑联系");
            // Receipt of 10 at 3 (30), then a return of 2 at 3 (-6), leaving 24 delivered in the
            // period.
            Stock_Input bill = B.StockIn(d, m, 10, 3m, with: b => { b.InputDate = D(9, 2); b.ProviderID = p.ProviderID; });
            bill.ExecRK();
            B.ReturnOut(d, m, 2, 3m, b => { b.OutDate = D(9, 12); b.ProviderID = p.ProviderID; }).ExecCK();
            // 付款 (其页面不在): 期前的不算, 期末当天下午的算
            foreach (string paid in new[] { "5, '2025-08-31 10:00:00'", "7, '2025-09-30 15:00:00'" })
                Comm.DBHelper.ExecCommand(Comm.Config.JALSALIAApplicationConnectString, "insert into stock_payment (providerid, projectid, price, paydate) values (" + p.ProviderID + ", 0, " + paid + ")");

            DateTime begin = new DateTime(2025, 9, 1), end = new DateTime(2025, 9, 30);
            string t6 = new T6 { BeginDate = begin, EndDate = end, StockID = d.LogicDepotID, ProviderID = p.ProviderID, BeginRow = 5 }.BindData();
            Assert.Contains("Grid1.Cell(3,2).Text=\"对账砖厂\"\nGrid1.Cell(3,5).Text=\"对账库\"", t6);
            Assert.Contains("Grid1.Cell(5,1).Text=\"" + bill.Code + "\"\nGrid1.Cell(5,2).Text=\"" + D(9, 2).ToString("d") + "\"\nGrid1.Cell(5,3).Text=\"对账库\"\nGrid1.Cell(5,4).Text=\"对账砖\"", t6);
            // The return line is expected with negative quantity and amount: -2 × 3 = -6.
            Assert.Contains("Grid1.Cell(6,7).Text=\"-2.000\"\nGrid1.Cell(6,8).Text=\"3.000\"\nGrid1.Cell(6,9).Text=\"-6.000\"", t6);
            Assert.Contains("Grid1.Cell(7,1).Text=\"合计\"\nGrid1.Range(7,2,7,8).Merge()\nGrid1.Cell(7,9).Text=\"24.000\"", t6);

            string t7 = new T7 { BeginDate = begin, EndDate = end, StockID = d.LogicDepotID, ProviderID = p.ProviderID, BeginRow = 5 }.BindData();
            Assert.Contains("Grid1.Cell(6,9).Text=\"-6.000\"", t7);
            Assert.Contains("Grid1.Cell(7,2).Text=\"24.000\"", t7);
            Assert.Contains("Grid1.Cell(7,5).Text=\"7.000\"", t7);
            // 17 is the 24 delivered less the 7 paid in the period; the earlier payment of 5 is
            // left out.
            Assert.Contains("Grid1.Cell(7,9).Text=\"17.000\"", t7);
        }

        [Fact]
        public void ASignedInStorekeeperSeesTheirDepotsAndBills()
        {
            // 登录如 Global.asax 的 Session_Start: 站点设置 OnLineMemberID 所指的成员; 他是仓库管理员
            Guid member = new Guid(System.Configuration.ConfigurationManager.AppSettings["OnLineMemberID"]);
            Stock_Manager keeper = new Stock_Manager { Name = "视图员", MemberID = member };
            Stock_ManagerOP.Add(keeper);
            // Three depots are assigned to the keeper below; the fourth depot gets no assignment
            // and serves only as a transfer target.
            Stock_LogicDepot main = M.Logic("视图总库", M.Physics("视图总仓"), keeper), side = M.Logic("视图分库", M.Physics("视图分仓"), keeper);
            Stock_LogicDepot stopped = M.Logic("视图停库", M.Physics("视图停仓"), keeper), outside = B.Depot("视图外库");
            Stock_DepotManageOP.Add(new Stock_DepotManage { ManagerID = keeper.MID, LogincDepotID = main.LogicDepotID, IsMaster = 1, State = 1 });
            Stock_DepotManageOP.Add(new Stock_DepotManage { ManagerID = keeper.MID, LogincDepotID = side.LogicDepotID, State = 1 });
            // State 0 drops this depot from the default GetDepots result (2) but keeps it under
            // ManageState.All (3).
            Stock_DepotManageOP.Add(new Stock_DepotManage { ManagerID = keeper.MID, LogincDepotID = stopped.LogicDepotID, State = 0 });
            Stock_Meterial m = B.Material("视图钢板");
            // Only this receipt has ExecRK run on it. The next receipt, the issue and the transfer
            // stay unexecuted, so exactly one input is in the Inputing state.
            B.StockIn(main, m, 5, 1m, with: b => b.InputDate = D(11, 3)).ExecRK();
            Stock_Input open = B.StockIn(main, m, 1, 1m, with: b => b.InputDate = D(11, 4));
            B.StockOut(main, m, 1, 1m, b => b.OutDate = D(11, 5));
            B.Transfer(main, outside, m, 1, b => { b.OutputDate = D(11, 6); b.InputDate = D(11, 6); });
            Stock_WearOP.Add(new Stock_Wear { StockID = main.LogicDepotID, ManagerID = keeper.MID, Code = "BS25110001", WearType = "破损" });

            HttpContext context = Database.Request();
            try
            {
                context.Session["OnLineUser"] = new JALSALIA.OnLineUser(member);
                User me = new User(((JALSALIA.OnLineUser)HttpContext.Current.Session["OnLineUser"]).ID.ToString()) { Where = "" };
                Assert.True(me.IsDepotManager);
                Assert.Equal(keeper.MID, me.ManagerID);
                Assert.Equal(2, me.GetDepots().Count);
                Assert.Equal(3, me.GetDepots(User.ManageState.All).Count);
                Assert.Equal(main.LogicDepotID, me.GetMasterDepots().Single().LogincDepotID);
                Assert.True(me.IsMasterDepotManager(main));
                Assert.False(me.IsMasterDepotManager(side));
                Assert.Equal(open.InputID, me.GetInputs(User.InputState.Inputing).Single().InputID);
                Assert.Single(me.GetOutPuts());
                Assert.Single(me.GetExchanges(User.ExchangeOwnerType.调出));
                Assert.Empty(me.GetExchanges(User.ExchangeOwnerType.调入));
                Assert.Equal("BS25110001", me.GetWears().Single().Code);

                // With page size 1 and page 2 ordered by InputID, the page holds the later of the
                // two receipts on the main depot, and TotalCount still counts both.
                me.ReadDataByPage = true;
                me.PageSize = 1;
                me.PageNum = 2;
                me.Order = "InputID";
                Assert.Equal(open.InputID, me.GetInputs().Single().InputID);
                Assert.Equal(2, me.TotalCount);
            }
            finally
            {
                // Clears the request after the assertions, so later tests in the same process
                // don't see this signed-in session.
                HttpContext.Current = null;
            }
        }
    }
}
