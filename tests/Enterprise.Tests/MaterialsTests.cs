/*
 * Exercises the materials base data end to end against the test database. Small helpers each
 * insert one entity through the static Add of its OP class and return it with its generated key
 * filled in, so tests can chain depots, managers, types, materials and providers. Most tests
 * reopen rows with OpenOne or GetData and check the R_-prefixed copied columns and the PY
 * pinyin-initials column. Many then rename a parent, call Edit followed by
 * UpdateRedundanceDataToTable, and check that the copies changed in the dependent tables. Other
 * tests cover depot merging, storekeeper handover, default brand and supply creation, stock money,
 * base-data readiness, Remove and paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALSALIA.MeterialManage;
using JALSALIA.MeterialManage.Base;
using JALSALIA.PersonFeeManage.Lib;
using Xunit;

namespace Enterprise.Tests
{
    // 物资管理的基础数据, 经由首个提交的实体类与 OP 类, 对着 SQL Server 替身
    [Collection("Database")]
    public class MaterialsTests
    {
        /// <summary>
        /// The timestamp includes a time of day, so the CreateDate read back can be compared
        /// exactly with the value that was written.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 9, 30, 0);

        /// <summary>
        /// Returns the first column of the first row of the first result table, and throws if the
        /// query returns no row; it is used where no OP property exposes the copied column.
        /// </summary>
        private static object Cell(string sql)
        {
            return Comm.DBHelper.ReadData(Comm.Config.JALSALIAApplicationConnectString, sql).Tables[0].Rows[0][0];
        }

        /// <summary>
        /// PY is never set here, yet the first test reads it back as the name's pinyin initials, so
        /// Add must fill it.
        /// </summary>
        internal static Stock_PhysicsDepot Physics(string name)
        {
            Stock_PhysicsDepot p = new Stock_PhysicsDepot { Name = name, Address = "", Note = "", CreateDate = Day, CloseDate = Day };
            Stock_PhysicsDepotOP.Add(p);
            return p;
        }

        internal static Stock_Manager Manager(string name)
        {
            // A fresh MemberID on every call keeps the managers of different tests apart.
            Stock_Manager m = new Stock_Manager { Name = name, MemberID = Guid.NewGuid() };
            Stock_ManagerOP.Add(m);
            return m;
        }

        /// <summary>
        /// state defaults to 0; the merge test passes 1 for the target that Marge must refuse. PDID
        /// and MasterManagerID tie the depot to its physical depot and master manager, and Add
        /// copies their names and initials onto the object, for example R_MasterManagerPY.
        /// </summary>
        internal static Stock_LogicDepot Logic(string name, Stock_PhysicsDepot p, Stock_Manager m, int state = 0)
        {
            Stock_LogicDepot l = new Stock_LogicDepot { Name = name, Purpose = "", Note = "", CreateDate = Day, CloseDate = Day, State = state, PDID = p.PhyDepotID, MasterManagerID = m.MID };
            Stock_LogicDepotOP.Add(l);
            return l;
        }

        /// <summary>
        /// Each bill has one detail line of 2 units at 3.5, so the merge test expects a line Money
        /// of 2 × 3.5 = 7.
        /// </summary>
        private static Stock_Input Input(Stock_LogicDepot l, Stock_Manager m)
        {
            Stock_Input bill = new Stock_Input { Code = "RK-T", InputDate = Day, LogicDepotID = l.LogicDepotID, MemberID = m.MID };
            Stock_InputOP.Add(bill);
            // The bill is added first because the detail line needs the InputID that Add
            // generates.
            Stock_InputDetailOP.Add(new Stock_InputDetail { InputID = bill.InputID, Num = 2, Price = 3.5m, InputDate = Day });
            return bill;
        }

        internal static Stock_Meterial Material(string name, Stock_MeterialType type)
        {
            // The code is "M" plus the name's character count, so a material named 水泥 gets M2.
            Stock_Meterial m = new Stock_Meterial { Name = name, Code = "M" + name.Length, TypeID = type.ID, Unit = "吨", IsVaild = 1 };
            Stock_MeterialOP.Add(m);
            return m;
        }

        internal static Stock_MeterialType Type(string name)
        {
            Stock_MeterialType t = new Stock_MeterialType { TypeName = name, Code = "01", Unit = "吨", LocalCode = "", Layer = 1 };
            Stock_MeterialTypeOP.Add(t);
            return t;
        }

        /// <summary>
        /// Unlike the other helpers, this one sets PY itself from Comm.Config.GetPY of the name.
        /// </summary>
        internal static Stock_Provider Provider(string name)
        {
            Stock_Provider p = new Stock_Provider { Name = name, Code = "GY01", PY = Comm.Config.GetPY(name), CreateDate = Day, StartDate = Day, IsVaild = 1 };
            Stock_ProviderOP.Add(p);
            return p;
        }

        /// <summary>
        /// A physical depot keeps its PY and CreateDate, and its name is copied to logical depots.
        /// Rename, delete and UpdateAll are checked after that.
        /// </summary>
        [Fact]
        public void PhysicalDepotsAreKeptAndTheirNameReachesTheLogicalDepots()
        {
            Stock_PhysicsDepot p = Physics("一号货仓");
            Stock_LogicDepot l = Logic("甲库", p, Manager("王五"));
            Stock_PhysicsDepot got = Stock_PhysicsDepotOP.OpenOne(p.PhyDepotID);
            // YHHC are the initials of 一号货仓, filled in by Add.
            Assert.Equal("YHHC", got.PY);
            Assert.Equal(Day, got.CreateDate);
            Assert.Equal("一号货仓", Stock_LogicDepotOP.OpenOne(l.LogicDepotID).R_PhyDepotName);

            got.Name = "东区货仓";
            Stock_PhysicsDepotOP.Edit(got);
            // Edit saves the depot row, and UpdateRedundanceDataToTable then pushes the new name
            // and initials into the tables that copy them, here the logical depot's R_PhyDepotPY.
            got.UpdateRedundanceDataToTable();
            Assert.Equal("DQHC", Stock_LogicDepotOP.OpenOne(l.LogicDepotID).R_PhyDepotPY);
            // GetData takes a raw SQL where-clause fragment, written with a leading space.
            Assert.Single(new Stock_PhysicsDepotOP().GetData(" Name='东区货仓'"));

            Stock_PhysicsDepotOP.Del(Physics("临时货仓").PhyDepotID);
            Assert.Empty(new Stock_PhysicsDepotOP().GetData(" Name='临时货仓'"));

            // UpdateAll 写入列表里新加的两项 (不再改动它正在遍历的列表)
            Stock_PhysicsDepotOP op = new Stock_PhysicsDepotOP();
            op.List.Add(new Stock_PhysicsDepot { Name = "北区货仓", Address = "", Note = "", CreateDate = Day, CloseDate = Day });
            op.List.Add(new Stock_PhysicsDepot { Name = "南区货仓", Address = "", Note = "", CreateDate = Day, CloseDate = Day });
            // UpdateAll runs twice and exactly two rows are expected afterwards, so the second
            // call must not insert the items already written.
            op.UpdateAll();
            op.UpdateAll();
            Assert.Equal(2, new Stock_PhysicsDepotOP().GetData(" Name in ('北区货仓','南区货仓')").Count);
        }

        /// <summary>
        /// A logical depot is renamed, and the input bill, the bill's detail lines and the
        /// depot-manager rows must all pick up the new name or its initials.
        /// </summary>
        [Fact]
        public void LogicalDepotNamesReachEveryTableThatCopiesThem()
        {
            Stock_Manager m = Manager("周八");
            Stock_LogicDepot l = Logic("乙库", Physics("二号货仓"), m);
            // The depot-manager row is inserted through UpdateAll on a new OP's List instead of
            // the static Add.
            Stock_DepotManageOP managers = new Stock_DepotManageOP();
            managers.List.Add(new Stock_DepotManage { ManagerID = m.MID, LogincDepotID = l.LogicDepotID });
            managers.UpdateAll();
            Stock_Input bill = Input(l, m);
            // Add filled this on the in-memory depot from the master manager's name.
            Assert.Equal("ZB", l.R_MasterManagerPY);

            l.Name = "乙库新";
            Stock_LogicDepotOP.Edit(l);
            l.UpdateRedundanceDataToTable();
            Assert.Equal("乙库新", Stock_InputOP.OpenOne(bill.InputID).R_LogicDepotName);
            // The detail line's copy of the depot name is read with raw SQL from the column
            // R_LogincDepotName.
            Assert.Equal("乙库新", Cell("select R_LogincDepotName from Stock_InputDetail where InputID=" + bill.InputID));
            // YKX are the initials of the new name 乙库新.
            Assert.Equal("YKX", new Stock_DepotManageOP().GetData(" LogincDepotID=" + l.LogicDepotID)[0].R_LoginDepotPY);
        }

        /// <summary>
        /// After Marge, the source depot row points at the target's physical depot and the manager
        /// link sits on the target with IsMaster 0. The bill and its line move to the target and
        /// carry the target's physical depot name.
        /// </summary>
        [Fact]
        public void MergingMovesManagersBillsAndLinesToTheTarget()
        {
            Stock_Manager m = Manager("吴九");
            Stock_LogicDepot from = Logic("丙库", Physics("三号货仓"), m);
            Stock_PhysicsDepot p2 = Physics("四号货仓");
            Stock_LogicDepot to = Logic("丁库", p2, Manager("郑十"));
            // IsMaster is 1 here so the merge can be seen to turn it into 0.
            Stock_DepotManageOP.Add(new Stock_DepotManage { ManagerID = m.MID, LogincDepotID = from.LogicDepotID, IsMaster = 1 });
            Stock_Input bill = Input(from, m);

            Assert.True(from.Marge(to));
            Assert.Equal(p2.PhyDepotID, Stock_LogicDepotOP.OpenOne(from.LogicDepotID).PDID);
            Assert.Equal(0, new Stock_DepotManageOP().GetData(" LogincDepotID=" + to.LogicDepotID)[0].IsMaster);
            Stock_Input moved = Stock_InputOP.OpenOne(bill.InputID);
            Assert.Equal(to.LogicDepotID, moved.LogicDepotID);
            Assert.Equal("四号货仓", moved.R_PhyDepotName);
            Stock_InputDetail line = new Stock_InputDetailOP().GetData(" InputID=" + bill.InputID)[0];
            Assert.Equal(to.LogicDepotID, line.R_LogicDepotID);
            // The line's Money is still 2 × 3.5 from Input after the move.
            Assert.Equal(7m, line.Money);
        }

        [Fact]
        public void MergingIntoAClosedDepotIsRefused()
        {
            Stock_Manager m = Manager("冯一");
            Stock_LogicDepot from = Logic("戊库", Physics("五号货仓"), m);
            Stock_LogicDepot closed = Logic("己库", Physics("六号货仓"), m, 1);
            Stock_Input bill = Input(from, m);
            // A target with State 1 and a null target both make Marge return false, and the bill
            // stays on the source depot.
            Assert.False(from.Marge(closed));
            Assert.False(from.Marge(null));
            Assert.Equal(from.LogicDepotID, Stock_InputOP.OpenOne(bill.InputID).LogicDepotID);
        }

        /// <summary>
        /// Adding a master depot-manager row makes its manager the depot's MasterManagerID.
        /// ChangeDepotManage then moves the bill held by the old row's manager to the new row's
        /// manager.
        /// </summary>
        [Fact]
        public void StorekeepersBecomeDepotManagersAndTakeOverOpenBills()
        {
            Stock_Manager m = Manager("赵六");
            Stock_LogicDepot l = Logic("庚库", Physics("七号货仓"), Manager("陈二"));
            Assert.Equal("ZL", Stock_ManagerOP.OpenOne(m.MID).PY);
            Assert.Equal(m.MemberID, Stock_ManagerOP.OpenOne(m.MID).MemberID);

            Stock_DepotManage old = new Stock_DepotManage { ManagerID = m.MID, LogincDepotID = l.LogicDepotID, IsMaster = 1 };
            Stock_DepotManageOP.Add(old);
            // MasterManagerID is cast to int so that it compares with MID.
            Assert.Equal(m.MID, (int)Stock_LogicDepotOP.OpenOne(l.LogicDepotID).MasterManagerID);
            Assert.Equal("七号货仓", Stock_DepotManageOP.OpenOne(old.DepotManageID).R_PhyDepotName);

            Stock_Input bill = Input(l, m);
            // The new row is added before ChangeDepotManage so that it already has its key and
            // ManagerID.
            Stock_DepotManage now = new Stock_DepotManage { ManagerID = Manager("钱七").MID, LogincDepotID = l.LogicDepotID };
            Stock_DepotManageOP.Add(now);
            now.ChangeDepotManage(old);
            Assert.Equal(now.ManagerID, Stock_InputOP.OpenOne(bill.InputID).MemberID);
            Assert.Equal("钱七", Stock_InputOP.OpenOne(bill.InputID).R_ManagerName);
        }

        [Fact]
        public void StorekeeperNamesReachDepotsAndProjectDepots()
        {
            Stock_Manager m = Manager("褚三");
            Stock_LogicDepot l = Logic("辛库", Physics("八号货仓"), m);
            Stock_DepotManageOP.Add(new Stock_DepotManage { ManagerID = m.MID, LogincDepotID = l.LogicDepotID });
            // This link has no ProjectID, yet its R_ManagerName still comes from the depot's
            // storekeeper.
            Stock_ProjectDepot link = new Stock_ProjectDepot { LogincDepotID = l.LogicDepotID };
            Stock_ProjectDepotOP.Add(link);
            Assert.Equal("褚三", Stock_ProjectDepotOP.OpenOne(link.ProjectDeptID).R_ManagerName);

            m.Name = "褚四";
            Stock_ManagerOP.Edit(m);
            // One call pushes the new name to the project-depot link, the logical depot's
            // master-manager initials and the depot-manager rows.
            m.UpdateRedundanceDataToTable();
            Assert.Equal("褚四", Stock_ProjectDepotOP.OpenOne(link.ProjectDeptID).R_ManagerName);
            Assert.Equal("CS", Stock_LogicDepotOP.OpenOne(l.LogicDepotID).R_MasterManagerPY);
            Assert.Equal("褚四", new Stock_DepotManageOP().GetData(" ManagerID=" + m.MID)[0].R_ManagerName);
        }

        /// <summary>
        /// Adding a project also creates a root PF_ProjectStructure row at layer 1 carrying the
        /// project name and the PF manager's name. Project-depot links copy the project code and
        /// the physical depot name.
        /// </summary>
        [Fact]
        public void ProjectsGetAPersonFeeRootAndDepotLinks()
        {
            PF_Manager boss = new PF_Manager { Name = "孙经理", MemberID = 7 };
            PF_ManagerOP.Add(boss);
            // PF_MasterManager takes the MID of the PF manager added just before; Area checks that
            // a decimal round-trips.
            Stock_Project project = new Stock_Project { Name = "滨江工程", Address = "", Note = "", Type = "", Code = "XM01", CreateDate = Day, EndDate = Day, Area = 120.5m, PF_MasterManager = boss.MID };
            Stock_ProjectOP.Add(project);
            Assert.Equal("BJGC", Stock_ProjectOP.OpenOne(project.ProjectID).PY);
            Assert.Equal(120.5m, Stock_ProjectOP.OpenOne(project.ProjectID).Area);

            PF_ProjectStructure root = new PF_ProjectStructureOP().GetData(" ProjectID=" + project.ProjectID)[0];
            Assert.Equal("滨江工程", root.R_ProjectName);
            Assert.Equal("孙经理", root.R_ManagerName);
            Assert.Equal(1, root.Layer);

            Stock_LogicDepot l = Logic("壬库", Physics("九号货仓"), Manager("卫五"));
            Stock_ProjectDepot link = new Stock_ProjectDepot { ProjectID = project.ProjectID, LogincDepotID = l.LogicDepotID };
            Stock_ProjectDepotOP.Add(link);
            Stock_ProjectDepot got = Stock_ProjectDepotOP.OpenOne(link.ProjectDeptID);
            Assert.Equal("XM01", got.R_ProjectCode);
            Assert.Equal("九号货仓", got.R_PhyDepotName);

            project.Name = "滨江二期";
            Stock_ProjectOP.Edit(project);
            project.UpdateRedundanceDataToTable();
            // BJEQ are the initials of the new name 滨江二期, which reach the link after the project's
            // UpdateRedundanceDataToTable.
            Assert.Equal("BJEQ", Stock_ProjectDepotOP.OpenOne(link.ProjectDeptID).R_ProjectPY);
        }

        [Fact]
        public void PersonFeeManagersOwnProjectStructureNodes()
        {
            PF_Manager owner = new PF_Manager { Name = "蒋六", MemberID = 8 };
            PF_ManagerOP.Add(owner);
            Assert.Equal("蒋六", PF_ManagerOP.OpenOne(owner.MID).Name);
            // Owner and Manager both point at the same PF manager; Add fills PY and R_OwnerName.
            PF_ProjectStructure node = new PF_ProjectStructure { Name = "基础工程", Layer = 2, Owner = owner.MID, Manager = owner.MID, Num = 3, InputValue = 1.25m };
            PF_ProjectStructureOP.Add(node);
            PF_ProjectStructure got = PF_ProjectStructureOP.OpenOne(node.PSID);
            Assert.Equal("JCGC", got.PY);
            Assert.Equal("蒋六", got.R_OwnerName);
            Assert.Equal(1.25m, got.InputValue);
        }

        [Fact]
        public void SuppliersContactsAndSuppliesCarryTheSupplierName()
        {
            Stock_Provider p = Provider("华强建材");
            // The provider's OpenOne takes a string key, so the ID is converted first.
            Assert.Equal("华强建材", Stock_ProviderOP.OpenOne(p.ProviderID.ToString()).Name);
            Stock_ProviderLinkMan man = new Stock_ProviderLinkMan { Name = "李四", Sex = "男", Age = 30, ProviderID = p.ProviderID, IsMaster = 1, IsVaild = 1 };
            Stock_ProviderLinkManOP.Add(man);
            Stock_Meterial mat = Material("水泥", Type("建材"));
            // Add copies the material name and the material type name onto the supply.
            Stock_Supply supply = new Stock_Supply { ProviderID = p.ProviderID, MeterialID = mat.MeterialID, CreateDate = Day, IsVaild = 1, Price = 420m };
            Stock_SupplyOP.Add(supply);
            Assert.Equal("水泥", Stock_SupplyOP.OpenOne(supply.SupplyID).R_MeterialName);
            Assert.Equal("建材", Stock_SupplyOP.OpenOne(supply.SupplyID).R_MeterialTypeName);

            p.Name = "华强集团";
            // PY is set by hand together with the name, as Provider does at creation.
            p.PY = "HQJT";
            Stock_ProviderOP.Edit(p);
            p.UpdateRedundanceDataToTable();
            Assert.Equal("华强集团", Stock_ProviderLinkManOP.OpenOne(man.LinkManID).R_ProviderName);
            Assert.Equal("HQJT", Stock_SupplyOP.OpenOne(supply.SupplyID).R_ProviderPY);
        }

        [Fact]
        public void ANewMaterialTypeGetsADefaultBrandAndSupply()
        {
            Stock_MeterialType type = Type("钢材");
            Assert.Equal("GC", Stock_MeterialTypeOP.OpenOne(type.ID).PY);
            // InitMeterialType creates a brand named 默认品牌 and a supply from
            // Comm.Config.DefaultProviderID, and both carry the type's ID in R_MeterialTypeID.
            type.InitMeterialType();
            Stock_MeterialBreed brand = new Stock_MeterialBreedOP().GetData(" R_MeterialTypeID=" + type.ID)[0];
            Assert.Equal("默认品牌", brand.Name);
            // The brand code is PP followed by the brand ID padded to six digits, so ID 42 would
            // give PP000042.
            Assert.Equal("PP" + brand.MeterialBreedID.ToString().PadLeft(6, '0'), brand.Code);
            Stock_Supply supply = new Stock_SupplyOP().GetData(" R_MeterialTypeID=" + type.ID)[0];
            Assert.Equal(Comm.Config.DefaultProviderID, supply.ProviderID);
            Assert.Equal("钢材", supply.R_MeterialTypeName);

            Stock_Meterial mat = Material("角钢", type);
            type.TypeName = "钢材类";
            Stock_MeterialTypeOP.Edit(type);
            type.UpdateRedundanceDataToTable();
            // GCL are the initials of the new type name 钢材类, now on the material; the brand row
            // gets the new name itself.
            Assert.Equal("GCL", Stock_MeterialOP.OpenOne(mat.MeterialID).R_MeterialTypePY);
            Assert.Equal("钢材类", Stock_MeterialBreedOP.OpenOne(brand.MeterialBreedID).R_MeterialTypeName);
        }

        [Fact]
        public void BrandsFactoriesAndSupplierBrandsCarryEachOthersNames()
        {
            decimal factoryID = Comm.Config.DefaultFactoryID;
            // A second read of DefaultFactoryID must return the same ID as the first.
            Assert.Equal(factoryID, Comm.Config.DefaultFactoryID);
            Stock_MeterialFactory factory = Stock_MeterialFactoryOP.OpenOne(factoryID);
            Assert.Equal("默认厂商", factory.Name);
            // The ID is decimal, so it is cast to int for FactoryCode.
            Assert.Equal(JALSALIA.MeterialManage.Base.Code.FactoryCode((int)factoryID), factory.Code);

            Stock_MeterialFactory own = new Stock_MeterialFactory { Name = "鞍钢厂", Code = "", Address = "", LinkInfo = "", Note = "" };
            Stock_MeterialFactoryOP.Add(own);
            Stock_Meterial mat = Material("螺纹钢", Type("型材"));
            Stock_MeterialBreed brand = new Stock_MeterialBreed { Name = "宝钢", FactoryID = own.FactoryID, MeterialID = mat.MeterialID };
            Stock_MeterialBreedOP.Add(brand);
            Assert.Equal("型材", Stock_MeterialBreedOP.OpenOne(brand.MeterialBreedID).R_MeterialTypeName);
            Stock_Supply supply = new Stock_Supply { ProviderID = Provider("首钢物资").ProviderID, MeterialID = mat.MeterialID, CreateDate = Day };
            Stock_SupplyOP.Add(supply);
            // The link ties a supply to a brand. Read back, it carries the provider name, the
            // factory of the brand, and the material of the brand.
            Stock_ProvideMeterialBreed pmb = new Stock_ProvideMeterialBreed { SupplyID = supply.SupplyID, MeterialBreedID = brand.MeterialBreedID };
            Stock_ProvideMeterialBreedOP.Add(pmb);
            Stock_ProvideMeterialBreed got = Stock_ProvideMeterialBreedOP.OpenOne(pmb.PMBID);
            Assert.Equal("首钢物资", got.R_ProviderName);
            Assert.Equal("鞍钢厂", got.R_FactoryName);
            Assert.Equal("螺纹钢", got.R_MeterialName);

            brand.Name = "宝钢特钢";
            Stock_MeterialBreedOP.Edit(brand);
            brand.UpdateRedundanceDataToTable();
            // BGTG are the initials of 宝钢特钢; the factory rename below is likewise pushed to
            // R_FactoryPY as AGJT.
            Assert.Equal("BGTG", Stock_ProvideMeterialBreedOP.OpenOne(pmb.PMBID).R_BreedPY);
            own.Name = "鞍钢集团";
            Stock_MeterialFactoryOP.Edit(own);
            own.UpdateRedundanceDataToTable();
            Assert.Equal("AGJT", Stock_ProvideMeterialBreedOP.OpenOne(pmb.PMBID).R_FactoryPY);
        }

        [Fact]
        public void ANewMaterialGetsThePinYinInitialsOfItsName()
        {
            Stock_MeterialType type = Type("混凝土");
            Stock_Meterial mat = Material("C30商品混凝土", type);
            Stock_Meterial got = Stock_MeterialOP.OpenOne(mat.MeterialID);
            // Characters that are not Chinese are kept as they are and each Chinese character adds
            // its initial: C30 plus SPHNT for 商品混凝土.
            Assert.Equal("C30SPHNT", got.PY);
            Assert.Equal("HNT", got.R_MeterialTypePY);
            Assert.Equal("混凝土", got.R_MeterialTypeName);
        }

        [Fact]
        public void StockOnHandCarriesItsMoneyDepotAndMaterial()
        {
            Stock_LogicDepot l = Logic("癸库", Physics("十号货仓"), Manager("沈七"));
            Stock_Meterial mat = Material("钢管", Type("管材"));
            Stock_Store s = new Stock_Store { StockDepotID = l.LogicDepotID, MeterialID = mat.MeterialID, StockNum = 4, StockPrice = 2.5m };
            Stock_StoreOP.Add(s);
            Stock_Store got = new Stock_StoreOP().GetData(" StockDepotID=" + l.LogicDepotID)[0];
            // StockMoney is StockNum × StockPrice: 4 × 2.5 = 10.
            Assert.Equal(10m, got.StockMoney);
            Assert.Equal("钢管", got.R_MeterialName);
            Assert.Equal("十号货仓", got.R_PhyDepotName);

            // UpdateAll 写入列表里新加的一项 (不再改动它正在遍历的列表)
            Stock_StoreOP op = new Stock_StoreOP();
            op.List.Add(new Stock_Store { StockDepotID = l.LogicDepotID, MeterialID = mat.MeterialID, StockNum = 1, StockPrice = 3 });
            op.UpdateAll();
            // The row added by UpdateAll joins the row from Add, making two for this depot.
            Assert.Equal(2, new Stock_StoreOP().GetData(" StockDepotID=" + l.LogicDepotID).Count);
        }

        [Fact]
        public void BaseDataIsReadyOnceDepotsAndSuppliesExist()
        {
            // At least one logical depot, provider and supply now exist; rows from other tests may
            // also count.
            Logic("子库", Physics("十一号货仓"), Manager("韩八"));
            Stock_SupplyOP.Add(new Stock_Supply { ProviderID = Provider("备料商").ProviderID, CreateDate = Day });
            Assert.True(BaseDataCheck.IsExistsData(Tables.Stock_Provider));
            Assert.True(BaseDataCheck.IsReady());
        }

        [Fact]
        public void RemoveDeletesOnlyRowsThatWereRead()
        {
            Stock_Provider p = Provider("删除测试商");
            Stock_ProviderLinkManOP.Add(new Stock_ProviderLinkMan { Name = "甲", ProviderID = p.ProviderID });
            Stock_ProviderLinkManOP op = new Stock_ProviderLinkManOP();
            // This object was never read from the table, so removing it leaves the stored contact
            // in place.
            op.Remove(new Stock_ProviderLinkMan { Name = "乙", ProviderID = p.ProviderID });
            List<Stock_ProviderLinkMan> read = op.GetData(" ProviderID=" + p.ProviderID);
            Assert.Single(read);
            // An object returned by GetData is removed from the table.
            op.Remove(read[0]);
            Assert.Empty(op.GetData(" ProviderID=" + p.ProviderID));
        }

        [Fact]
        public void PagesDoNotRepeatRows()
        {
            // Three factories and three managers share a name prefix that no other test uses, so
            // the counts below are exact.
            for (int i = 1; i <= 3; i++)
            {
                Stock_MeterialFactoryOP.Add(new Stock_MeterialFactory { Name = "页厂" + i, Code = "", Address = "", LinkInfo = "", Note = "" });
                Manager("页员" + i);
            }
            int total = 0;
            // The where fragment, order column, two numbers and ref total are passed. total
            // receives all 3 matches, and with 2 per page, page 2 ordered by FactoryID holds only
            // 页厂3.
            List<Stock_MeterialFactory> factories = new Stock_MeterialFactoryOP().GetData(" Name like '页厂%'", "FactoryID", 2, 2, ref total);
            Assert.Equal(3, total);
            Assert.Equal(new[] { "页厂3" }, factories.ConvertAll(f => f.Name));
            // Ordered by Name desc the rows run 3, 2, 1, so page 2 holds only 页厂1.
            Assert.Equal("页厂1", new Stock_MeterialFactoryOP().GetData(" Name like '页厂%'", "Name desc", 2, 2, ref total).Single().Name);
            // A where clause joined with or must still be paged as a whole, giving the same single
            // row as the like filter.
            Assert.Equal("页厂3", new Stock_MeterialFactoryOP().GetData(" Name='页厂1' or Name='页厂2' or Name='页厂3'", "FactoryID", 2, 2, ref total).Single().Name);
            // Managers page the same way, ordered by MID.
            List<Stock_Manager> managers = new Stock_ManagerOP().GetData(" Name like '页员%'", "MID", 2, 2, ref total);
            Assert.Equal(new[] { "页员3" }, managers.ConvertAll(m => m.Name));
        }
    }
}
