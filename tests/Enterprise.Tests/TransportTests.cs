/*
 * Tests the transport module's records: customers and their contacts, consignees, cars and
 * drivers, transport plans and their items, cargo lines that allocate an item's quantity to
 * dispatched cars, tracking entries, users, the action log and paging. Static helpers seed rows by
 * SQL or through the OP classes. They build a car with its driver and dispatch record, or a plan
 * for a new client. SignIn inserts a member and puts an OnLineUser into the session of a request,
 * so code that writes log entries can read who acted. xUnit calls Dispose after each test, and it
 * clears that request again.
 */
using System;
using System.IO;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Xunit;
using ZENRERIX;

namespace Enterprise.Tests
{
    /// <summary>
    /// Shares the Database collection with the material tests, so xUnit runs them one at a time
    /// instead of in parallel against the same database.
    /// </summary>
    [Collection("Database")]
    public class TransportTests : IDisposable
    {
        /// <summary>
        /// Used for every registration, transport and log date, so no assertion depends on the
        /// clock.
        /// </summary>
        static readonly DateTime Now = new DateTime(2024, 3, 5, 8, 30, 0);

        // 客户, 销售员, 领域由客户管理录入 (本模块只读)
        static decimal Seed(string table, string key, string cols, string vals)
        {
            Comm.DBHelper.ExecCommand("insert into " + table + " (" + cols + ") values (" + vals + ")");
            // Reads the key back as the table's largest value, which is the new row only while
            // nothing else inserts in between; decimal.Parse turns the cell text into the key type
            // the entity classes use.
            return decimal.Parse(Comm.DBHelper.ReadData("select max(" + key + ") from " + table).Tables[0].Rows[0][0].ToString());
        }

        // 在一个已登录的请求里运行 (Session["OnLineUser"])
        static Guid SignIn(string name)
        {
            Guid id = Guid.NewGuid();
            // The member row must exist, since the log tests expect OwnerName to come back as this
            // name.
            Comm.DBHelper.ExecCommand("insert into Basic_Members (ID, Type, Name, OrderID) values ('" + id + "', 'Personnel', '" + name + "', 1)");
            HttpContext ctx = Database.Request();
            ctx.Session["OnLineUser"] = new JALSALIA.OnLineUser(id);
            return id;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        static CJ_DefineCar Car(string card)
        {
            // Builds the chain car, then driver through CarID, then dispatch through PilotID; the
            // card number is reused in the owner, driver and contract texts that later tests
            // assert on.
            CJ_Cars car = new CJ_Cars { CarCard = card, Owners = "车主" + card };
            CJ_CarsOP.Add(car);
            CJ_pilot pilot = new CJ_pilot { Name = "司机" + card, CarID = car.CarID, LinkInfo = "139" };
            CJ_pilotOP.Add(pilot);
            CJ_DefineCar dc = new CJ_DefineCar { PilotID = pilot.PilotID, TransDate = Now, HTCode = "HT-" + card };
            CJ_DefineCarOP.Add(dc);
            return dc;
        }

        static CJ_TransPlanItem Item(CJ_TransPlan plan, decimal dws)
        {
            // DWS is the quantity that cargo lines allocate; the DWSED checks compare against it.
            CJ_TransPlanItem item = new CJ_TransPlanItem { TPID = plan.TPID, Name = "钢板", DWS = dws, InputDate = Now };
            CJ_TransPlanItemOP.Add(item);
            return item;
        }

        static CJ_TransPlan Plan(string code)
        {
            // Each plan gets its own newly seeded client named after the code, so R_ClientName is
            // predictable.
            decimal cid = Seed("CJ_Client", "ClientID", "Name", "'客户" + code + "'");
            CJ_TransPlan plan = new CJ_TransPlan { ClientID = cid, Code = code, RegDate = Now, PreSendDate = Now.AddDays(1) };
            CJ_TransPlanOP.Add(plan);
            return plan;
        }

        static CJ_DefineCarItems Load(CJ_DefineCar dc, CJ_TransPlanItem item, decimal dws)
        {
            CJ_DefineCarItems line = new CJ_DefineCarItems { DCID = dc.DCID, PlanItemID = item.ItemID, DWS = dws };
            // Cargo lines are added through the instance method; the DWSED and status checks rely
            // on this call, not on a raw insert.
            line.Add();
            return line;
        }

        [Fact]
        public void CustomerKeepsOneCurrentContactAndCopiesNames()
        {
            decimal sm = Seed("CJ_SellMembers", "SMID", "Name", "'张销售'");
            decimal dom = Seed("CJ_Domain", "DomainID", "Name", "'钢材'");
            decimal cid = Seed("CJ_Client", "ClientID", "Name,SMID,DomainID", "'华东钢厂'," + sm + "," + dom);
            // This contact is not flagged current, yet it is expected to become the client's
            // current contact, being the only one.
            CJ_ClientLink a = new CJ_ClientLink { Name = "李四", LinkInfo = "138", ClientID = cid, Birthday = new DateTime(1980, 1, 2) };
            CJ_ClientLinkOP.Add(a);
            CJ_Client client = CJ_ClientOP.OpenOne(cid);
            Assert.Equal(new object[] { a.LinkID, "李四", "张销售", "钢材" }, new object[] { client.CurLinkID, client.R_CurLinkName, client.R_SellMemberName, client.R_DomainName });
            Assert.Equal("华东钢厂", CJ_ClientLinkOP.OpenOne(a.LinkID).R_ClientName);

            // A second contact flagged current leaves exactly one current row for the client, and
            // the client's current name follows it.
            CJ_ClientLink b = new CJ_ClientLink { Name = "王五", ClientID = cid, IsCurrent = 1 };
            CJ_ClientLinkOP.Add(b);
            Assert.Equal(b.LinkID, new CJ_ClientLinkOP().GetData("ClientID=" + cid + " and IsCurrent=1").Single().LinkID);
            Assert.Equal("王五", CJ_ClientOP.OpenOne(cid).R_CurLinkName);

            // IsDel is read on the same loaded object before and after a plan is added, and it
            // turns false, so the property is evaluated on each read rather than kept from
            // loading.
            Assert.True(client.IsDel);
            CJ_TransPlanOP.Add(new CJ_TransPlan { ClientID = cid, RegDate = Now, PreSendDate = Now });
            Assert.False(client.IsDel);

            // Signs in before deleting, because the deletion writes a log entry carrying the
            // contact's name.
            SignIn("管理员");
            CJ_ClientLinkOP.Del(a);
            Assert.Null(CJ_ClientLinkOP.OpenOne(a.LinkID));
            Assert.Contains("李四", new CJ_LogOP().GetData("Type='客户联系人维护'").Single().ActionInfo);
        }

        [Fact]
        public void ConsigneesAreKeptAndCopiedIntoPlanItems()
        {
            CJ_Consignee c = new CJ_Consignee { Name = "南京仓库", Address = "江宁路1号", LinkName = "周八" };
            CJ_ConsigneeOP.Add(c);
            c.Address = "江宁路2号";
            // The item added next is expected to copy the edited address, so copying happens when
            // the item is added and not when the consignee is created.
            CJ_ConsigneeOP.Edit(c);
            CJ_TransPlan plan = Plan("JH-S");
            CJ_TransPlanItem item = new CJ_TransPlanItem { TPID = plan.TPID, CID = c.CID, InputDate = Now };
            CJ_TransPlanItemOP.Add(item);
            item = CJ_TransPlanItemOP.OpenOne(item.ItemID);
            Assert.Equal(new[] { "南京仓库", "江宁路2号", "周八" }, new[] { item.R_ReceiveName, item.R_ReceiveAddress, item.R_ReceiveLinkName });
            // Adding the item is expected to stamp the plan's client onto the consignee.
            Assert.Equal(plan.ClientID, CJ_ConsigneeOP.OpenOne(c.CID).ClientID);
            CJ_ConsigneeOP.Del(c);
            Assert.Null(CJ_ConsigneeOP.OpenOne(c.CID));

            // UpdateAll 写入列表里新加的两项 (不再改动它正在遍历的列表)
            CJ_ConsigneeOP op = new CJ_ConsigneeOP();
            op.List.Add(new CJ_Consignee { Name = "苏州仓库", Address = "" });
            op.List.Add(new CJ_Consignee { Name = "无锡仓库", Address = "" });
            op.UpdateAll();
            // The second UpdateAll must insert nothing, so the count stays at 2.
            op.UpdateAll();
            Assert.Equal(2, new CJ_ConsigneeOP().GetData("Name in ('苏州仓库','无锡仓库')").Count);
        }

        [Fact]
        public void CarsAndDriversAreGuardedWhileInUse()
        {
            Guid member = SignIn("调度员");
            CJ_DefineCar dc = Car("沪A10001");
            CJ_pilot pilot = CJ_pilotOP.OpenOne(dc.PilotID);
            CJ_Cars car = CJ_CarsOP.OpenOne(pilot.CarID);
            Assert.Equal(new[] { "沪A10001", "车主沪A10001" }, new[] { pilot.R_CarCard, pilot.R_Owners });
            Assert.Equal(new[] { "沪A10001", "司机沪A10001" }, new[] { CJ_DefineCarOP.OpenOne(dc.DCID).R_CarCard, CJ_DefineCarOP.OpenOne(dc.DCID).R_PilotName });
            Assert.False(car.IsDel);
            Assert.False(pilot.IsDel);

            // Deletion goes from the dispatch record back to the car: the driver reports IsDel
            // only after its dispatch is gone, and the car only after its driver is gone.
            CJ_DefineCarOP.Del(dc);
            Assert.True(pilot.IsDel);
            CJ_pilotOP.Del(pilot);
            Assert.True(car.IsDel);
            CJ_CarsOP.Del(car);
            Assert.Null(CJ_CarsOP.OpenOne(car.CarID));
            CJ_Log log = new CJ_LogOP().GetData("Type='车辆维护'").Single();
            // The car deletion is logged with the signed-in member's ID and name.
            Assert.Equal(new object[] { member, "调度员" }, new object[] { log.OwnerID, log.OwnerName });
            Assert.Single(new CJ_LogOP().GetData("Type='驾驶员维护'"));

            // UpdateAll 两次只写入一次新加的车辆
            CJ_CarsOP op = new CJ_CarsOP();
            op.List.Add(new CJ_Cars { CarCard = "沪A10002", Owners = "" });
            op.UpdateAll();
            op.UpdateAll();
            Assert.Single(new CJ_CarsOP().GetData("CarCard='沪A10002'"));
        }

        [Fact]
        public void CargoLinesAllocateThePlanItemAndDriveItsStatus()
        {
            CJ_TransPlan plan = Plan("JH-A");
            CJ_TransPlanItem item = Item(plan, 10.5m);
            Assert.Equal("客户JH-A", item.R_ClientName);
            CJ_DefineCar dc = Car("沪A20001");

            CJ_DefineCarItems l1 = Load(dc, item, 4.25m);
            // 4.25 of 10.5 is allocated, so the item is not yet fully booked and IsDefine stays 0.
            Assert.Equal(new object[] { 4.25m, 0 }, new object[] { CJ_TransPlanItemOP.OpenOne(item.ItemID).DWSED, CJ_TransPlanItemOP.OpenOne(item.ItemID).IsDefine });
            CJ_DefineCarItems l2 = Load(dc, item, 6.25m);
            item = CJ_TransPlanItemOP.OpenOne(item.ItemID);
            // 4.25 + 6.25 = 10.5 equals the item's DWS, which moves its status to fully booked.
            Assert.Equal(new object[] { 10.5m, CJ_TransPlanItem.PlanItemStatus.已订车 }, new object[] { item.DWSED, item.Status });
            Assert.Equal(new object[] { "钢板", plan.TPID, "HT-沪A20001" }, new object[] { l2.R_Name, l2.R_PlanID, l2.R_HTCode });

            l2.DWS = 6m;
            l2.Update();
            // Lowering the second line to 6 gives 4.25 + 6 = 10.25.
            Assert.Equal(new object[] { 10.25m, 0 }, new object[] { CJ_TransPlanItemOP.OpenOne(item.ItemID).DWSED, CJ_TransPlanItemOP.OpenOne(item.ItemID).IsDefine });
            l2.Define();
            Assert.Equal(1, CJ_TransPlanItemOP.OpenOne(item.ItemID).IsDefine);
            // Removing the first line deletes it and leaves 6 allocated, and IsDefine returns to
            // 0.
            l1.Move();
            Assert.Null(CJ_DefineCarItemsOP.OpenOne(l1.ItemID));
            Assert.Equal(new object[] { 6m, 0 }, new object[] { CJ_TransPlanItemOP.OpenOne(item.ItemID).DWSED, CJ_TransPlanItemOP.OpenOne(item.ItemID).IsDefine });
        }

        [Fact]
        public void DispatchedCarsBeginEndAndAreRemovedOnlyBeforeLoading()
        {
            CJ_TransPlanItem item = Item(Plan("JH-B"), 8m);
            CJ_DefineCar dc = Car("沪A30001");
            CJ_DefineCarItems line = Load(dc, item, 8m);

            dc.Begin();
            Assert.Equal(CJ_TransPlanItem.PlanItemStatus.已起运, CJ_TransPlanItemOP.OpenOne(item.ItemID).Status);
            // Once the car has begun, Remove refuses and returns the message instead of deleting.
            Assert.Equal("车辆已经起运不能取消订车/装车数据", dc.Remove());
            line.EndByCar();
            // Ending one line while its car has not ended leaves the plan item open.
            Assert.Equal(0, CJ_TransPlanItemOP.OpenOne(item.ItemID).IsEnd);

            dc.End();
            // Ending the car ends its line as well and marks the item as arrived.
            Assert.Equal(1, CJ_DefineCarItemsOP.OpenOne(line.ItemID).IsEnd);
            Assert.Equal(CJ_TransPlanItem.PlanItemStatus.已到达, CJ_TransPlanItemOP.OpenOne(item.ItemID).Status);

            CJ_TransPlanItem other = Item(Plan("JH-C"), 5m);
            CJ_DefineCar free = Car("沪A30002");
            Load(free, other, 5m);
            Assert.Equal("车辆取消成功", free.Remove());
            Assert.Null(CJ_DefineCarOP.OpenOne(free.DCID));
            // A car that never began can be removed, and its allocation is released back to 0.
            Assert.Equal(0m, CJ_TransPlanItemOP.OpenOne(other.ItemID).DWSED);

            // 自由车辆到达: 车上最后一条装车明细结束它的计划单明细
            CJ_TransPlanItem third = Item(Plan("JH-H"), 2m);
            CJ_DefineCar arrived = Car("沪A30003");
            CJ_DefineCarItems last = Load(arrived, third, 2m);
            arrived.IsEnd = 1;
            // The car's end flag is set by a plain edit rather than End, and then ending the line
            // finishes the item.
            CJ_DefineCarOP.Edit(arrived);
            last.EndByCar();
            Assert.Equal(CJ_TransPlanItem.PlanItemStatus.已到达, CJ_TransPlanItemOP.OpenOne(third.ItemID).Status);
        }

        [Fact]
        public void PlansAreDeletedCancelledAndEnded()
        {
            CJ_TransPlan booked = Plan("JH-D");
            CJ_TransPlanItem loaded = Item(booked, 3m), open = Item(booked, 4m);
            CJ_DefineCar begun = Car("沪A40001"), waiting = Car("沪A40002");
            Load(begun, loaded, 3m);
            Load(waiting, open, 4m);
            begun.Begin();
            // StartsWith leaves room for any further text after the refusal message.
            Assert.StartsWith("运输计划已经订车或者装车发运不能删除", booked.Del());

            booked.CancalType = "客户取消";
            // The reason contains an apostrophe and is expected back intact on the cancelled item.
            booked.CancalReson = "客户's 订单撤销";
            booked.Cancal();
            Assert.Equal(CJ_TransPlan.PlanStatus.已取消, CJ_TransPlanOP.OpenOne(booked.TPID).Status);
            open = CJ_TransPlanItemOP.OpenOne(open.ItemID);
            // The unloaded item is cancelled and its allocation cleared to 0, while the item on
            // the begun car keeps its 3 and its started status, and its one cargo line remains.
            Assert.Equal(new object[] { CJ_TransPlanItem.PlanItemStatus.已取消, "客户's 订单撤销", 0m }, new object[] { open.Status, open.CancalReson, open.DWSED });
            loaded = CJ_TransPlanItemOP.OpenOne(loaded.ItemID);
            Assert.Equal(new object[] { CJ_TransPlanItem.PlanItemStatus.已起运, 3m }, new object[] { loaded.Status, loaded.DWSED });
            Assert.Single(new CJ_DefineCarItemsOP().GetData("R_PlanID=" + booked.TPID));

            CJ_TransPlan ended = Plan("JH-E");
            CJ_TransPlanItem endedItem = Item(ended, 1m);
            ended.End();
            Assert.Equal(new object[] { CJ_TransPlan.PlanStatus.已结束, 1 }, new object[] { CJ_TransPlanOP.OpenOne(ended.TPID).Status, CJ_TransPlanItemOP.OpenOne(endedItem.ItemID).IsEnd });

            CJ_TransPlan fresh = Plan("JH-F");
            CJ_TransPlanItem freshItem = Item(fresh, 1m);
            // A freshly added plan starts in the registered status, and only in that state does
            // Del succeed and remove its items too.
            Assert.Equal(CJ_TransPlan.PlanStatus.登记执行, fresh.Status);
            Assert.Equal("删除计划成功！", fresh.Del());
            Assert.Null(CJ_TransPlanOP.OpenOne(fresh.TPID));
            Assert.Null(CJ_TransPlanItemOP.OpenOne(freshItem.ItemID));
        }

        [Fact]
        public void CancellingAPlanItemDropsItsUnloadedCargo()
        {
            CJ_TransPlanItem item = Item(Plan("JH-G"), 2m);
            CJ_DefineCarItems line = Load(Car("沪A50001"), item, 2m);
            item = CJ_TransPlanItemOP.OpenOne(item.ItemID);
            item.Cancal();
            Assert.Equal(CJ_TransPlanItem.PlanItemStatus.已取消, CJ_TransPlanItemOP.OpenOne(item.ItemID).Status);
            // The unloaded cargo line is only flagged IsDel = 1; its row is kept.
            Assert.Equal(1, CJ_DefineCarItemsOP.OpenOne(line.ItemID).IsDel);
        }

        [Fact]
        public void TrackingIsRecordedAndItsDeletionLogged()
        {
            SignIn("跟踪员");
            CJ_DefineCar dc = Car("沪A60001");
            CJ_Tran t = new CJ_Tran { DCID = dc.DCID, RegDate = Now, Pos = "南京", Info = "正常", Member = "跟踪员" };
            CJ_TranOP.Add(t);
            Assert.Equal("南京", new CJ_TranOP().GetData(" DCID = " + dc.DCID).Single().Pos);
            CJ_TranOP.Del(t);
            Assert.Null(CJ_TranOP.OpenOne(t.ItemID));
            // The deletion log entry includes the contract code built by Car.
            Assert.Contains("合同:HT-沪A60001", new CJ_LogOP().GetData("Type='车辆追踪'").Single().ActionInfo);
        }

        [Fact]
        public void UsersMapNamesToMembers()
        {
            Guid mem = Guid.NewGuid();
            CJ_User u = new CJ_User { Name = "调度", MemID = mem };
            CJ_UserOP.Add(u);
            Assert.Equal(mem, CJ_UserOP.OpenOne(u.UserID).MemID);
            CJ_UserOP.Del(u);
            Assert.Null(CJ_UserOP.OpenOne(u.UserID));
        }

        [Fact]
        public void LogTakesTheSignedInMember()
        {
            Guid member = SignIn("记录员");
            // The two-argument Add takes the owner from the signed-in session.
            CJ_Log.Add(LogType.其他维护, "备注");
            CJ_Log log = new CJ_LogOP().GetData("Type='其他维护'").Single();
            Assert.Equal(new object[] { member, "记录员", "备注" }, new object[] { log.OwnerID, log.OwnerName, log.ActionInfo });
        }

        [Fact]
        public void LaterPagesDoNotRepeatRows()
        {
            // Each round adds one log entry, one plan and one dispatch record, so every query
            // below matches 3 rows.
            for (int i = 0; i < 3; i++)
            {
                CJ_Log.Add("分页", "", Guid.Empty, Now, "第" + i + "条");
                Plan("PG-" + i);
                CJ_DefineCarOP.Add(new CJ_DefineCar { TransDate = Now, Code = "PG" });
            }
            int total = 0;
            // With two rows per page, the second page holds only the third row: the last added
            // with no order, and the first added with ActionInfo descending.
            Assert.Equal("第2条", new CJ_LogOP().GetData("Type='分页'", null, 2, 2, ref total).Single().ActionInfo);
            Assert.Equal("第0条", new CJ_LogOP().GetData("Type='分页'", "ActionInfo desc", 2, 2, ref total).Single().ActionInfo);
            Assert.Equal("PG-2", new CJ_TransPlanOP().GetData("Code like 'PG-%'", null, 2, 2, ref total).Single().Code);
            Assert.Single(new CJ_DefineCarOP().GetData("Code='PG'", null, 2, 2, ref total));
        }
    }
}
