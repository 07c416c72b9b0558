/*
 * Checks material bills by building them the way the pages do and then posting them with Exec* or
 * Process. Each test then reads Stock_Store for its depot and material pair. Depots and materials
 * come from the MaterialsTests helpers (alias M). Every test uses its own names, so stock rows
 * from different tests do not mix. A reversal (the Delete* calls) is expected to do three things.
 * It leaves a posted red bill coded with the original code plus "R" and negated amounts. It writes
 * an unposted copy of the original with state 0. And it gives that copy a new code, different from
 * any bill made in between.
 */
using System;
using System.Linq;
using JALSALIA.MeterialManage;
using Xunit;
using BillCode = JALSALIA.MeterialManage.Base.Code;
using M = Enterprise.Tests.MaterialsTests;

namespace Enterprise.Tests
{
    // 物资单据: 入库, 出库, 退料, 退货, 调拨, 盘点, 报损; 经由首个提交的单据类过账, 再读库存 (Stock_Store)
    [Collection("Database")]
    public class MaterialBillsTests
    {
        // 单据用自己的月份: 流水号取同月上一张单据的编号
        private static readonly DateTime Day = new DateTime(2024, 6, 10, 10, 0, 0);

        /// <summary>
        /// Builds a logical depot over a physical depot named name+"仓", with manager name+"员". The
        /// bills use its MasterManagerID as their manager.
        /// </summary>
        internal static Stock_LogicDepot Depot(string name)
        {
            return M.Logic(name, M.Physics(name + "仓"), M.Manager(name + "员"));
        }

        /// <summary>
        /// Puts the material in a type of its own, named name+"类".
        /// </summary>
        internal static Stock_Meterial Material(string name)
        {
            return M.Material(name, M.Type(name + "类"));
        }

        /// <summary>
        /// Adds a store row directly, so stock is seeded without any bill.
        /// </summary>
        internal static void Stock(Stock_LogicDepot d, Stock_Meterial m, decimal num, decimal price)
        {
            Stock_StoreOP.Add(new Stock_Store { StockDepotID = d.LogicDepotID, MeterialID = m.MeterialID, StockNum = num, StockPrice = price });
        }

        /// <summary>
        /// Builds the filter as SQL text from integer IDs. Single throws when the pair has no row
        /// or more than one.
        /// </summary>
        internal static Stock_Store Store(Stock_LogicDepot d, Stock_Meterial m)
        {
            return new Stock_StoreOP().GetData(" StockDepotID=" + d.LogicDepotID + " and MeterialID=" + m.MeterialID).Single();
        }

        // 单据的做法同页面: 先存单头 (with 可改单头: 日期, 供应商, 工程), 再按流水号编码, 再加明细, 再汇总金额
        internal static Stock_Input StockIn(Stock_LogicDepot d, Stock_Meterial m, decimal num, decimal price, int mode = 0, Action<Stock_Input> with = null)
        {
            Stock_Input bill = new Stock_Input { InputDate = Day, LogicDepotID = d.LogicDepotID, MemberID = (int)d.MasterManagerID, InputMode = mode };
            with?.Invoke(bill);
            Stock_InputOP.Add(bill);
            bill.Code = BillCode.InputCode((int)bill.GetSn());
            Stock_InputOP.Edit(bill);
            Stock_InputDetailOP.Add(new Stock_InputDetail { InputID = bill.InputID, MeterialID = m.MeterialID, Num = num, Price = price, InputDate = bill.InputDate });
            bill.UpInputMoney();
            return bill;
        }

        /// <summary>
        /// Unlike StockIn, the output line gets Money = num × price here; UpOutputMoney then totals
        /// OutMoney.
        /// </summary>
        internal static Stock_Output StockOut(Stock_LogicDepot d, Stock_Meterial m, decimal num, decimal price, Action<Stock_Output> with = null)
        {
            Stock_Output bill = new Stock_Output { OutDate = Day, StockDepotID = d.LogicDepotID, StockManagerID = d.MasterManagerID };
            with?.Invoke(bill);
            Stock_OutputOP.Add(bill);
            bill.Code = BillCode.OutPutCode((int)bill.GetSn());
            Stock_OutputOP.Edit(bill);
            Stock_OutDetailOP.Add(new Stock_OutDetail { OutPutID = bill.OutputID, MeterialID = m.MeterialID, Num = num, Price = price, Money = num * price, OutputDate = bill.OutDate });
            bill.UpOutputMoney();
            return bill;
        }

        internal static Stock_ExitInput ReturnIn(Stock_LogicDepot d, Stock_Meterial m, decimal num, decimal price, Action<Stock_ExitInput> with = null)
        {
            Stock_ExitInput bill = new Stock_ExitInput { InputDate = Day, StockID = d.LogicDepotID, StockManagerID = d.MasterManagerID };
            with?.Invoke(bill);
            Stock_ExitInputOP.Add(bill);
            bill.Code = BillCode.ExitInputCode((int)bill.GetSn());
            Stock_ExitInputOP.Edit(bill);
            Stock_ExitInputDetailOP.Add(new Stock_ExitInputDetail { ExitInputID = bill.ExitInputID, MeterialID = m.MeterialID, Num = num, Price = price, Money = num * price, ExitInputDate = bill.InputDate });
            bill.UpExitInputMoney();
            return bill;
        }

        /// <summary>
        /// The depot goes in LogicStockID, and the total comes from UpMoney. 4 × 2 gives 8.
        /// </summary>
        internal static Stock_ExitOutput ReturnOut(Stock_LogicDepot d, Stock_Meterial m, decimal num, decimal price, Action<Stock_ExitOutput> with = null)
        {
            Stock_ExitOutput bill = new Stock_ExitOutput { OutDate = Day, LogicStockID = d.LogicDepotID, ManagerID = d.MasterManagerID };
            with?.Invoke(bill);
            Stock_ExitOutputOP.Add(bill);
            bill.Code = BillCode.ExitOutputCode((int)bill.GetSn());
            Stock_ExitOutputOP.Edit(bill);
            Stock_ExitOutDetailOP.Add(new Stock_ExitOutDetail { ExitOutPutID = bill.ExitOutputID, MeterialID = m.MeterialID, Num = num, Price = price, Money = num * price, ExitOutPutDate = bill.OutDate });
            bill.UpMoney();
            return bill;
        }

        internal static Stock_Exchange Transfer(Stock_LogicDepot from, Stock_LogicDepot to, Stock_Meterial m, decimal num, Action<Stock_Exchange> with = null)
        {
            Stock_Exchange bill = new Stock_Exchange { OutputDate = Day, InputDate = Day, OutputStockID = from.LogicDepotID, InputStockID = to.LogicDepotID, OutputManagerID = from.MasterManagerID, InputManagerID = to.MasterManagerID };
            with?.Invoke(bill);
            Stock_ExchangeOP.Add(bill);
            bill.Code = BillCode.ExchangeCode((int)bill.GetSn());
            Stock_ExchangeOP.Edit(bill);
            Stock_ExchageDetailOP.Add(new Stock_ExchageDetail { ExchangeID = bill.ExchangID, MeterialID = m.MeterialID, ExchangeNum = num, InputDate = bill.InputDate, OutPutDate = bill.OutputDate });
            return bill;
        }

        // 盘点: 从库存生成明细, 清点 m 得 checkNum 件
        private static Stock_Check Check(Stock_LogicDepot d, Stock_Meterial m, decimal checkNum)
        {
            Stock_Check bill = new Stock_Check { CheckDate = Day, ProcessDate = Day, StockDepotID = d.LogicDepotID, CheckMemberID = d.MasterManagerID };
            Stock_CheckOP.Add(bill);
            bill.Code = BillCode.CheckCode((int)bill.GetSn());
            Stock_CheckOP.Edit(bill);
            bill.InitCheckData();
            // Single relies on InitCheckData having made exactly one line for m.
            Stock_CheckDetail line = new Stock_CheckDetailOP().GetData(" StockCheckID=" + bill.StockCheckID + " and MeterialID=" + m.MeterialID).Single();
            line.CheckNum = checkNum;
            line.DiffNum = checkNum - line.StockNum;
            Stock_CheckDetailOP.Edit(line);
            bill.UpMoney();
            return bill;
        }

        [Fact]
        public void AStockInPostsAtTheMovingAveragePriceAndOnlyOnce()
        {
            Stock_LogicDepot d = Depot("入库甲");
            Stock_Meterial m = Material("入库螺纹钢");
            // 2 at 3.5 and then 2 at 4.5 give a moving average of (7 + 9) / 4 = 4, so 4 pieces
            // worth 16.
            Stock_Input first = StockIn(d, m, 2, 3.5m);
            Assert.Equal(7m, Stock_InputOP.OpenOne(first.InputID).InputMoney);
            first.ExecRK();
            Stock_Input second = StockIn(d, m, 2, 4.5m);
            // Reads the number after the first six characters of the first code; the second bill
            // must get the next number in the same month.
            Assert.Equal(BillCode.InputCode(int.Parse(first.Code.Substring(6)) + 1), second.Code);
            second.ExecRK();
            first.ExecRK();   // 已过账: 再过一次不动库存

            Stock_Store s = Store(d, m);
            Assert.Equal(4m, s.StockNum);
            Assert.Equal(4m, s.StockPrice);
            Assert.Equal(16m, s.StockMoney);
            // State 1 marks the bill as posted.
            Assert.Equal(1, Stock_InputOP.OpenOne(first.InputID).State);
        }

        [Fact]
        public void AOneInOneOutStockInIssuesWhatItReceived()
        {
            Stock_LogicDepot d = Depot("直拨库");
            Stock_Meterial m = Material("直拨水泥");
            // Mode 1 posts 5 at 2 and also makes a posted output bill for the same goods, so stock
            // ends at 0. The output bill is worth 5 × 2 = 10, its code starts with "CK", and its
            // line is noted 一进一出.
            StockIn(d, m, 5, 2m, 1).ExecRK();

            Assert.Equal(0m, Store(d, m).StockNum);
            Stock_Output issue = new Stock_OutputOP().GetData(" StockDepotID=" + d.LogicDepotID).Single();
            Assert.Equal(1, issue.State);
            Assert.Equal(10m, issue.OutMoney);
            Assert.StartsWith("CK", issue.Code);
            Stock_OutDetail line = new Stock_OutDetailOP().GetData(" OutPutID=" + issue.OutputID).Single();
            Assert.Equal(5m, line.RealNum);
            Assert.Equal("一进一出", line.Note);
        }

        [Fact]
        public void AStockInIsReversedByARedBillAndCopied()
        {
            Stock_LogicDepot d = Depot("红冲库");
            Stock_Meterial m = Material("红冲砂石");
            Stock_Input bill = StockIn(d, m, 3, 2m);
            bill.ExecRK();
            Stock_Input later = StockIn(d, m, 1, 4m);
            later.ExecRK();
            // Stock was 3 at 2 plus 1 at 4, so 4 pieces worth 10. Reversing the first bill takes
            // out 3 worth 6, leaving 1 worth 4, so the price is 4.
            bill.DeleteRk();

            Assert.Equal(1m, Store(d, m).StockNum);
            Assert.Equal(4m, Store(d, m).StockPrice);
            var bills = new Stock_InputOP().GetData(" LogicDepotID=" + d.LogicDepotID);
            Stock_Input red = bills.Single(b => b.Code == bill.Code + "R");
            Assert.Equal(1, red.State);
            // The red bill posts −6, the first bill's 3 × 2 negated.
            Assert.Equal(-6m, red.InputMoney);
            Stock_Input copy = bills.OrderBy(b => b.InputID).Last();
            Assert.Equal(0, copy.State);
            // The copy is the newest row; its line keeps the original 3 × 2 = 6.
            Assert.Equal(6m, new Stock_InputDetailOP().GetData(" InputID=" + copy.InputID).Single().Money);
            // The bill made in between took the next number, so the copy must not reuse it.
            Assert.NotEqual(later.Code, copy.Code);
        }

        [Fact]
        public void AStockOutTakesFromTheStore()
        {
            Stock_LogicDepot d = Depot("领料库");
            Stock_Meterial m = Material("领用钢管");
            Stock(d, m, 10, 3m);
            Stock_Output bill = StockOut(d, m, 4, 3m);
            Assert.True(bill.TestCk());
            // 10 on hand less 4 leaves 6, and the bill totals 4 × 3 = 12.
            Assert.Equal("出库成功", bill.ExecCK());

            Assert.Equal(6m, Store(d, m).StockNum);
            Stock_Output got = Stock_OutputOP.OpenOne(bill.OutputID);
            Assert.Equal(1, got.State);
            Assert.Equal(12m, got.OutMoney);
            Assert.Equal(4m, new Stock_OutDetailOP().GetData(" OutPutID=" + bill.OutputID).Single().RealNum);
        }

        [Fact]
        public void AStockOutIsRefusedWhenStockIsShort()
        {
            Stock_LogicDepot d = Depot("缺货库");
            Stock_Meterial m = Material("缺货角钢");
            Stock(d, m, 1, 3m);
            Stock_Output bill = StockOut(d, m, 4, 3m);
            // TestCk refuses when stock is short (1 on hand, 4 wanted), and also when the material
            // has no store row in the depot.
            Assert.False(bill.TestCk());
            Assert.False(StockOut(d, Material("无货扁钢"), 1, 1m).TestCk());
            // 不经检查强行出库: 照出, 并在消息里列出不足的物资
            Assert.Contains("库存物资出库但库存数量不足【缺货角钢】", bill.ExecCK());
            // Posting anyway gives 1 − 4 = −3.
            Assert.Equal(-3m, Store(d, m).StockNum);
        }

        [Fact]
        public void AStockOutIsReversedAndCopied()
        {
            Stock_LogicDepot d = Depot("退单库");
            Stock_Meterial m = Material("退单钢板");
            Stock(d, m, 10, 3m);
            Stock_Output bill = StockOut(d, m, 4, 3m);
            bill.ExecCK();
            // This later bill is never posted, so only the reversal changes stock: 10 − 4 + 4 =
            // 10.
            Stock_Output later = StockOut(d, m, 1, 3m);
            bill.DeleteCk();

            Assert.Equal(10m, Store(d, m).StockNum);
            var bills = new Stock_OutputOP().GetData(" StockDepotID=" + d.LogicDepotID);
            Assert.Equal(1, bills.Single(b => b.Code == bill.Code + "R").State);
            Stock_Output copy = bills.OrderBy(b => b.OutputID).Last();
            Assert.Equal(0, copy.State);
            // The copy repeats the original 4 pieces.
            Assert.Equal(4m, new Stock_OutDetailOP().GetData(" OutPutID=" + copy.OutputID).Single().Num);
            Assert.NotEqual(later.Code, copy.Code);
        }

        [Fact]
        public void AReturnInPutsMaterialBackIntoTheStore()
        {
            Stock_LogicDepot d = Depot("退料库");
            Stock_Meterial held = Material("退料木方");
            Stock_Meterial fresh = Material("退料模板");
            Stock(d, held, 2, 5m);
            // 2 on hand plus 3 returned gives 5; the bill totals 3 × 5 = 15.
            Stock_ExitInput back = ReturnIn(d, held, 3, 5m);
            Assert.Equal(15m, Stock_ExitInputOP.OpenOne(back.ExitInputID).Money);
            back.ExecExitRK();
            Stock_ExitInput twice = ReturnIn(d, fresh, 1, 8m);
            // A second line of the same material goes on the same bill, so posting it puts in 2 at
            // 8. This also creates the store row for a material that had none.
            Stock_ExitInputDetailOP.Add(new Stock_ExitInputDetail { ExitInputID = twice.ExitInputID, MeterialID = fresh.MeterialID, Num = 1, Price = 8m, Money = 8m, ExitInputDate = twice.InputDate });
            twice.ExecExitRK();
            // Posting again has no effect: the held material stays at 5, not 8.
            back.ExecExitRK();

            Assert.Equal(5m, Store(d, held).StockNum);
            Assert.Equal(2m, Store(d, fresh).StockNum);
            Assert.Equal(8m, Store(d, fresh).StockPrice);
        }

        [Fact]
        public void AReturnInIsReversedAndCopied()
        {
            Stock_LogicDepot d = Depot("退料红冲库");
            Stock_Meterial m = Material("退料扣件");
            Stock(d, m, 2, 5m);
            Stock_ExitInput bill = ReturnIn(d, m, 3, 5m);
            bill.ExecExitRK();
            Stock_ExitInput later = ReturnIn(d, m, 1, 5m);
            bill.ExecDeleteExitRK();

            // 2 + 3 = 5 after posting; the reversal brings it back to 2.
            Assert.Equal(2m, Store(d, m).StockNum);
            var bills = new Stock_ExitInputOP().GetData(" StockID=" + d.LogicDepotID);
            Stock_ExitInput red = bills.Single(b => b.Code == bill.Code + "R");
            Assert.Equal(1, red.State);
            // The red bill's line carries −15, the original 3 × 5 negated.
            Assert.Equal(-15m, new Stock_ExitInputDetailOP().GetData(" ExitInputID=" + red.ExitInputID).Single().Money);
            Stock_ExitInput copy = bills.OrderBy(b => b.ExitInputID).Last();
            Assert.Equal(0, copy.State);
            Assert.NotEqual(later.Code, copy.Code);
        }

        [Fact]
        public void AReturnOutSendsMaterialBackToTheSupplier()
        {
            Stock_LogicDepot d = Depot("退货库");
            Stock_Meterial m = Material("退货管件");
            Stock(d, m, 6, 2m);
            Stock_ExitOutput bill = ReturnOut(d, m, 4, 2m);
            Assert.Equal(8m, Stock_ExitOutputOP.OpenOne(bill.ExitOutputID).Money);
            Assert.True(bill.TestCk());
            // 7 is more than the 6 on hand, so this one is refused.
            Assert.False(ReturnOut(d, m, 7, 2m).TestCk());
            Assert.Equal("出库成功", bill.ExecCK());

            // 6 − 4 = 2.
            Assert.Equal(2m, Store(d, m).StockNum);
            Assert.Equal(1, Stock_ExitOutputOP.OpenOne(bill.ExitOutputID).State);
        }

        [Fact]
        public void AReturnOutIsReversedAndCopied()
        {
            Stock_LogicDepot d = Depot("退货红冲库");
            Stock_Meterial m = Material("退货阀门");
            Stock(d, m, 6, 2m);
            Stock_ExitOutput bill = ReturnOut(d, m, 4, 2m);
            bill.ExecCK();
            Stock_ExitOutput later = ReturnOut(d, m, 1, 2m);
            bill.DeleteCk();

            // 6 − 4 + 4 = 6 after the reversal.
            Assert.Equal(6m, Store(d, m).StockNum);
            var bills = new Stock_ExitOutputOP().GetData(" LogicStockID=" + d.LogicDepotID);
            Assert.Equal(1, bills.Single(b => b.Code == bill.Code + "R").State);
            Stock_ExitOutput copy = bills.OrderBy(b => b.ExitOutputID).Last();
            // The copy repeats the original line, 4 × 2 = 8.
            Assert.Equal(8m, new Stock_ExitOutDetailOP().GetData(" ExitOutPutID=" + copy.ExitOutputID).Single().Money);
            Assert.NotEqual(later.Code, copy.Code);
        }

        [Fact]
        public void ATransferMovesStockAndItsMoneyBetweenDepots()
        {
            Stock_LogicDepot from = Depot("调出库");
            Stock_LogicDepot to = Depot("调入库");
            Stock_Meterial m = Material("调拨电缆");
            Stock(from, m, 10, 2.5m);
            Stock_Exchange bill = Transfer(from, to, m, 4);
            Assert.True(bill.TestExchangeOut());
            // 11 is more than the 10 on hand, so this one is refused.
            Assert.False(Transfer(from, to, m, 11).TestExchangeOut());
            Assert.Equal("调拨出库成功", bill.ExecExchangeOut());
            Assert.Equal(6m, Store(from, m).StockNum);
            // The in half brings the 4 pieces into the target depot at the source price of 2.5.
            bill.ExecExchangeIn();

            Stock_Store got = Store(to, m);
            Assert.Equal(4m, got.StockNum);
            Assert.Equal(2.5m, got.StockPrice);
            Stock_Exchange done = Stock_ExchangeOP.OpenOne(bill.ExchangID);
            // State 2 marks both halves as posted.
            Assert.Equal(2, done.State);
            Assert.Equal(10m, done.OutMoney);
            Assert.Equal(10m, done.InputMoney);
        }

        [Fact]
        public void ATransferIsReversedAndCopied()
        {
            Stock_LogicDepot from = Depot("调拨红冲出库");
            Stock_LogicDepot to = Depot("调拨红冲入库");
            Stock_Meterial m = Material("调拨钢丝");
            Stock(from, m, 10, 2m);
            Stock_Exchange bill = Transfer(from, to, m, 4);
            bill.ExecExchangeOut();
            bill.ExecExchangeIn();
            // After both halves, reversing puts the source back to 10. The target row stays, at 0.
            bill.ExecDelete();

            Assert.Equal(10m, Store(from, m).StockNum);
            Assert.Equal(0m, Store(to, m).StockNum);
            var bills = new Stock_ExchangeOP().GetData(" OutputStockID=" + from.LogicDepotID);
            Stock_Exchange red = bills.Single(b => b.Code == bill.Code + "R");
            Assert.Equal(2, red.State);
            // The red bill has state 2 like a fully posted transfer, and OutMoney −8, the original
            // 4 × 2 negated.
            Assert.Equal(-8m, red.OutMoney);
            Assert.Equal(0, bills.OrderBy(b => b.ExchangID).Last().State);
        }

        [Fact]
        public void AStocktakingSetsTheStoreToWhatWasCounted()
        {
            Stock_LogicDepot d = Depot("盘点库");
            Stock_Meterial lost = Material("盘点方木");
            Stock_Meterial kept = Material("盘点铁钉");
            Stock(d, lost, 10, 2m);
            Stock(d, kept, 5, 1m);
            Stock_Check bill = Check(d, lost, 8);
            Stock_Check got = Stock_CheckOP.OpenOne(bill.StockCheckID);
            // 25 is the stock of both lines, 10 × 2 + 5 × 1. The difference is −2 × 2 = −4, all
            // from the counted material.
            Assert.Equal(25m, got.StockMoney);
            Assert.Equal(-4m, got.DiffMoney);
            bill.Process();

            Assert.Equal(8m, Store(d, lost).StockNum);
            // Processing sets the counted material to 8; the other material stays at 5.
            Assert.Equal(5m, Store(d, kept).StockNum);
            Assert.Equal(1, Stock_CheckOP.OpenOne(bill.StockCheckID).State);
        }

        [Fact]
        public void AStocktakingIsReversedAndCopied()
        {
            Stock_LogicDepot d = Depot("盘点红冲库");
            Stock_Meterial m = Material("盘点砖块");
            Stock(d, m, 10, 2m);
            Stock_Check bill = Check(d, m, 7);
            bill.Process();
            // Made after processing, so this stocktake starts from 7 on hand and is never
            // processed.
            Stock_Check later = Check(d, m, 7);
            bill.DeleteProcess();

            Assert.Equal(10m, Store(d, m).StockNum);
            var bills = new Stock_CheckOP().GetData(" StockDepotID=" + d.LogicDepotID);
            Stock_Check red = bills.Single(b => b.Code == bill.Code + "R");
            Assert.Equal(1, red.State);
            // Going from 10 to a count of 7 is a difference of −3. The red bill reverses it with
            // +3, and the copy repeats −3.
            Assert.Equal(3m, new Stock_CheckDetailOP().GetData(" StockCheckID=" + red.StockCheckID).Single().DiffNum);
            Stock_Check copy = bills.OrderBy(b => b.StockCheckID).Last();
            Assert.Equal(-3m, new Stock_CheckDetailOP().GetData(" StockCheckID=" + copy.StockCheckID).Single().DiffNum);
            Assert.NotEqual(later.Code, copy.Code);
        }

        [Fact]
        public void AWearBillKeepsItsLinesAndTheirNames()
        {
            Stock_LogicDepot d = Depot("报损库");
            Stock_Meterial m = Material("报损玻璃");
            Stock(d, m, 5, 2m);
            // This bill is built by hand, with a fixed code and no serial number.
            Stock_Wear bill = new Stock_Wear { StockID = d.LogicDepotID, ManagerID = d.MasterManagerID, Code = "BS24060001", WearType = "破损" };
            Stock_WearOP.Add(bill);
            Stock_WearDetailOP lines = new Stock_WearDetailOP();
            lines.List.Add(new Stock_WearDetail { WearID = bill.WearID, MeterialID = m.MeterialID, WearNum = 3, WearPrice = 2, PayNum = 1, PayPrice = 2, R_LogicDepotID = d.LogicDepotID });
            // UpdateAll is expected to fill the lines' stored copies of the bill code and depot
            // name. It also fills the differences: 3 lost and 1 paid for, both at 2, give 2 pieces
            // and 4 in money.
            lines.UpdateAll();

            Stock_WearDetail line = new Stock_WearDetailOP().GetData(" WearID=" + bill.WearID).Single();
            Assert.Equal("BS24060001", line.R_Code);
            Assert.Equal("报损库", line.R_LogincDepotName);
            Assert.Equal(2m, line.DiffNum);
            Assert.Equal(4m, line.DiffMoney);
            Assert.Equal("报损库", Stock_WearOP.OpenOne(bill.WearID).R_LogicDepotName);

            // 单号与物资改名都带到明细与库存
            bill.Code = "BS24060002";
            Stock_WearOP.Edit(bill);
            // Edit saves only the header. UpdateRedundanceDataToTable is what carries the new code
            // into the lines.
            bill.UpdateRedundanceDataToTable();
            m.Name = "报损钢化玻璃";
            m.Unit = "块";
            Stock_MeterialOP.Edit(m);
            // The same call on the material carries its new name into the wear line and its new
            // unit into the store row.
            m.UpdateRedundanceDataToTable();
            line = new Stock_WearDetailOP().GetData(" WearID=" + bill.WearID).Single();
            Assert.Equal("BS24060002", line.R_Code);
            Assert.Equal("报损钢化玻璃", line.R_MeterialName);
            Assert.Equal("块", Store(d, m).R_Unit);
        }
    }
}
