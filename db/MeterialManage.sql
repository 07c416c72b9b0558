-- 物资管理 (JALSALIA.MeterialManage) 与人员费用 (PF_*) 的表, 以及基础数据的存储过程
-- 列与类型取自实体类和各 OP 类的 SqlParameter; Insert_X 以第一格返回新主键, Select_X 的 @Where 为不带 WHERE 的条件
-- 各单据 (入库, 出库, 退料, 退货, 调拨, 盘点, 报损) 及其明细的存储过程在各自的表后; 计算列: 金额 = 数量 * 单价

CREATE TABLE [dbo].[Stock_PhysicsDepot] (
    [PhyDepotID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(200) NULL,
    [Address] nvarchar(200) NULL,
    [Note] nvarchar(1000) NULL,
    [State] int NULL,
    [CreateDate] datetime NULL,
    [CloseDate] datetime NULL,
    [PY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_PhysicsDepot] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @Note nvarchar(1000) = NULL, @State int = NULL, @CreateDate datetime = NULL, @CloseDate datetime = NULL, @PY nvarchar(200) = NULL
AS
INSERT INTO [Stock_PhysicsDepot] ([Name], [Address], [Note], [State], [CreateDate], [CloseDate], [PY])
VALUES (@Name, @Address, @Note, @State, @CreateDate, @CloseDate, @PY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_PhysicsDepot] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @Note nvarchar(1000) = NULL, @State int = NULL, @CreateDate datetime = NULL, @CloseDate datetime = NULL, @PY nvarchar(200) = NULL, @PhyDepotID int
AS
UPDATE [Stock_PhysicsDepot] SET [Name] = @Name, [Address] = @Address, [Note] = @Note, [State] = @State, [CreateDate] = @CreateDate, [CloseDate] = @CloseDate, [PY] = @PY
WHERE [PhyDepotID] = @PhyDepotID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_PhysicsDepot] @PhyDepotID int
AS
DELETE FROM [Stock_PhysicsDepot] WHERE [PhyDepotID] = @PhyDepotID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_PhysicsDepot] @PhyDepotID int
AS
SELECT * FROM [Stock_PhysicsDepot] WHERE [PhyDepotID] = @PhyDepotID
GO
CREATE PROCEDURE [dbo].[Select_Stock_PhysicsDepot] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_PhysicsDepot]
ELSE
    EXEC ('SELECT * FROM [Stock_PhysicsDepot] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_LogicDepot] (
    [LogicDepotID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(200) NULL,
    [Purpose] nvarchar(200) NULL,
    [CreateDate] datetime NULL,
    [CloseDate] datetime NULL,
    [State] int NULL,
    [Note] nvarchar(500) NULL,
    [PDID] int NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [MasterManagerID] decimal(18,0) NULL,
    [R_MasterManagerName] nvarchar(200) NULL,
    [PY] nvarchar(200) NULL,
    [R_PhyDepotPY] nvarchar(200) NULL,
    [R_MasterManagerPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_LogicDepot] @Name nvarchar(200) = NULL, @Purpose nvarchar(200) = NULL, @CreateDate datetime = NULL, @CloseDate datetime = NULL, @State int = NULL, @Note nvarchar(500) = NULL, @PDID int = NULL, @R_PhyDepotName nvarchar(200) = NULL, @MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL, @R_MasterManagerPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_LogicDepot] ([Name], [Purpose], [CreateDate], [CloseDate], [State], [Note], [PDID], [R_PhyDepotName], [MasterManagerID], [R_MasterManagerName], [PY], [R_PhyDepotPY], [R_MasterManagerPY])
VALUES (@Name, @Purpose, @CreateDate, @CloseDate, @State, @Note, @PDID, @R_PhyDepotName, @MasterManagerID, @R_MasterManagerName, @PY, @R_PhyDepotPY, @R_MasterManagerPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_LogicDepot] @Name nvarchar(200) = NULL, @Purpose nvarchar(200) = NULL, @CreateDate datetime = NULL, @CloseDate datetime = NULL, @State int = NULL, @Note nvarchar(500) = NULL, @PDID int = NULL, @R_PhyDepotName nvarchar(200) = NULL, @MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL, @R_MasterManagerPY nvarchar(200) = NULL, @LogicDepotID int
AS
UPDATE [Stock_LogicDepot] SET [Name] = @Name, [Purpose] = @Purpose, [CreateDate] = @CreateDate, [CloseDate] = @CloseDate, [State] = @State, [Note] = @Note, [PDID] = @PDID, [R_PhyDepotName] = @R_PhyDepotName, [MasterManagerID] = @MasterManagerID, [R_MasterManagerName] = @R_MasterManagerName, [PY] = @PY, [R_PhyDepotPY] = @R_PhyDepotPY, [R_MasterManagerPY] = @R_MasterManagerPY
WHERE [LogicDepotID] = @LogicDepotID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_LogicDepot] @LogicDepotID int
AS
DELETE FROM [Stock_LogicDepot] WHERE [LogicDepotID] = @LogicDepotID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_LogicDepot] @LogicDepotID int
AS
SELECT * FROM [Stock_LogicDepot] WHERE [LogicDepotID] = @LogicDepotID
GO
CREATE PROCEDURE [dbo].[Select_Stock_LogicDepot] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_LogicDepot]
ELSE
    EXEC ('SELECT * FROM [Stock_LogicDepot] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Manager] (
    [MID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(200) NULL,
    [PY] nvarchar(200) NULL,
    [MemberID] uniqueidentifier NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Manager] @Name nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @MemberID uniqueidentifier = NULL
AS
INSERT INTO [Stock_Manager] ([Name], [PY], [MemberID])
VALUES (@Name, @PY, @MemberID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Manager] @Name nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @MemberID uniqueidentifier = NULL, @MID int
AS
UPDATE [Stock_Manager] SET [Name] = @Name, [PY] = @PY, [MemberID] = @MemberID
WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Manager] @MID int
AS
DELETE FROM [Stock_Manager] WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Manager] @MID int
AS
SELECT * FROM [Stock_Manager] WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Manager] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Manager]
ELSE
    EXEC ('SELECT * FROM [Stock_Manager] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_DepotManage] (
    [DepotManageID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ManagerID] int NULL,
    [LogincDepotID] int NULL,
    [R_PhyDepotID] int NULL,
    [IsMaster] int NULL,
    [State] int NULL,
    [CreateDate] datetime NULL,
    [R_LoginDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [R_ManagerPY] nvarchar(200) NULL,
    [R_LoginDepotPY] nvarchar(200) NULL,
    [R_PhyDepotPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_DepotManage] @ManagerID int = NULL, @LogincDepotID int = NULL, @R_PhyDepotID int = NULL, @IsMaster int = NULL, @State int = NULL, @CreateDate datetime = NULL, @R_LoginDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ManagerPY nvarchar(200) = NULL, @R_LoginDepotPY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_DepotManage] ([ManagerID], [LogincDepotID], [R_PhyDepotID], [IsMaster], [State], [CreateDate], [R_LoginDepotName], [R_PhyDepotName], [R_ManagerName], [R_ManagerPY], [R_LoginDepotPY], [R_PhyDepotPY])
VALUES (@ManagerID, @LogincDepotID, @R_PhyDepotID, @IsMaster, @State, @CreateDate, @R_LoginDepotName, @R_PhyDepotName, @R_ManagerName, @R_ManagerPY, @R_LoginDepotPY, @R_PhyDepotPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_DepotManage] @ManagerID int = NULL, @LogincDepotID int = NULL, @R_PhyDepotID int = NULL, @IsMaster int = NULL, @State int = NULL, @CreateDate datetime = NULL, @R_LoginDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ManagerPY nvarchar(200) = NULL, @R_LoginDepotPY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL, @DepotManageID int
AS
UPDATE [Stock_DepotManage] SET [ManagerID] = @ManagerID, [LogincDepotID] = @LogincDepotID, [R_PhyDepotID] = @R_PhyDepotID, [IsMaster] = @IsMaster, [State] = @State, [CreateDate] = @CreateDate, [R_LoginDepotName] = @R_LoginDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_ManagerName] = @R_ManagerName, [R_ManagerPY] = @R_ManagerPY, [R_LoginDepotPY] = @R_LoginDepotPY, [R_PhyDepotPY] = @R_PhyDepotPY
WHERE [DepotManageID] = @DepotManageID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_DepotManage] @DepotManageID int
AS
DELETE FROM [Stock_DepotManage] WHERE [DepotManageID] = @DepotManageID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_DepotManage] @DepotManageID int
AS
SELECT * FROM [Stock_DepotManage] WHERE [DepotManageID] = @DepotManageID
GO
CREATE PROCEDURE [dbo].[Select_Stock_DepotManage] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_DepotManage]
ELSE
    EXEC ('SELECT * FROM [Stock_DepotManage] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Project] (
    [ProjectID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(200) NULL,
    [Address] nvarchar(200) NULL,
    [CreateDate] datetime NULL,
    [EndDate] datetime NULL,
    [Note] nvarchar(500) NULL,
    [Area] decimal(18,4) NULL,
    [State] int NULL,
    [Type] nvarchar(100) NULL,
    [PF_MasterManager] int NULL,
    [Code] nvarchar(500) NULL,
    [PY] nvarchar(500) NULL,
    [R_PF_MasterManagerName] nvarchar(500) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Project] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @CreateDate datetime = NULL, @EndDate datetime = NULL, @Note nvarchar(500) = NULL, @Area decimal(18,4) = NULL, @State int = NULL, @Type nvarchar(100) = NULL, @PF_MasterManager int = NULL, @Code nvarchar(500) = NULL, @PY nvarchar(500) = NULL, @R_PF_MasterManagerName nvarchar(500) = NULL
AS
INSERT INTO [Stock_Project] ([Name], [Address], [CreateDate], [EndDate], [Note], [Area], [State], [Type], [PF_MasterManager], [Code], [PY], [R_PF_MasterManagerName])
VALUES (@Name, @Address, @CreateDate, @EndDate, @Note, @Area, @State, @Type, @PF_MasterManager, @Code, @PY, @R_PF_MasterManagerName)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Project] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @CreateDate datetime = NULL, @EndDate datetime = NULL, @Note nvarchar(500) = NULL, @Area decimal(18,4) = NULL, @State int = NULL, @Type nvarchar(100) = NULL, @PF_MasterManager int = NULL, @Code nvarchar(500) = NULL, @PY nvarchar(500) = NULL, @R_PF_MasterManagerName nvarchar(500) = NULL, @ProjectID int
AS
UPDATE [Stock_Project] SET [Name] = @Name, [Address] = @Address, [CreateDate] = @CreateDate, [EndDate] = @EndDate, [Note] = @Note, [Area] = @Area, [State] = @State, [Type] = @Type, [PF_MasterManager] = @PF_MasterManager, [Code] = @Code, [PY] = @PY, [R_PF_MasterManagerName] = @R_PF_MasterManagerName
WHERE [ProjectID] = @ProjectID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Project] @ProjectID int
AS
DELETE FROM [Stock_Project] WHERE [ProjectID] = @ProjectID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Project] @ProjectID int
AS
SELECT * FROM [Stock_Project] WHERE [ProjectID] = @ProjectID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Project] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Project]
ELSE
    EXEC ('SELECT * FROM [Stock_Project] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ProjectDepot] (
    [ProjectDeptID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NULL,
    [LogincDepotID] int NULL,
    [PhyDepotID] int NULL,
    [R_ProjectName] nvarchar(100) NULL,
    [R_ProjectCode] nvarchar(100) NULL,
    [R_LogicDepotName] nvarchar(100) NULL,
    [R_PhyDepotName] nvarchar(100) NULL,
    [R_ManagerID] decimal(18,0) NULL,
    [R_ManagerName] nvarchar(100) NULL,
    [R_LogicDepotPY] nvarchar(200) NULL,
    [R_PhyDepotPY] nvarchar(200) NULL,
    [R_ProjectPY] nvarchar(200) NULL,
    [R_ManagerPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ProjectDepot] @ProjectID int = NULL, @LogincDepotID int = NULL, @PhyDepotID int = NULL, @R_ProjectName nvarchar(100) = NULL, @R_ProjectCode nvarchar(100) = NULL, @R_LogicDepotName nvarchar(100) = NULL, @R_PhyDepotName nvarchar(100) = NULL, @R_ManagerID decimal(18,0) = NULL, @R_ManagerName nvarchar(100) = NULL, @R_LogicDepotPY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL, @R_ProjectPY nvarchar(200) = NULL, @R_ManagerPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_ProjectDepot] ([ProjectID], [LogincDepotID], [PhyDepotID], [R_ProjectName], [R_ProjectCode], [R_LogicDepotName], [R_PhyDepotName], [R_ManagerID], [R_ManagerName], [R_LogicDepotPY], [R_PhyDepotPY], [R_ProjectPY], [R_ManagerPY])
VALUES (@ProjectID, @LogincDepotID, @PhyDepotID, @R_ProjectName, @R_ProjectCode, @R_LogicDepotName, @R_PhyDepotName, @R_ManagerID, @R_ManagerName, @R_LogicDepotPY, @R_PhyDepotPY, @R_ProjectPY, @R_ManagerPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ProjectDepot] @ProjectID int = NULL, @LogincDepotID int = NULL, @PhyDepotID int = NULL, @R_ProjectName nvarchar(100) = NULL, @R_ProjectCode nvarchar(100) = NULL, @R_LogicDepotName nvarchar(100) = NULL, @R_PhyDepotName nvarchar(100) = NULL, @R_ManagerID decimal(18,0) = NULL, @R_ManagerName nvarchar(100) = NULL, @R_LogicDepotPY nvarchar(200) = NULL, @R_PhyDepotPY nvarchar(200) = NULL, @R_ProjectPY nvarchar(200) = NULL, @R_ManagerPY nvarchar(200) = NULL, @ProjectDeptID int
AS
UPDATE [Stock_ProjectDepot] SET [ProjectID] = @ProjectID, [LogincDepotID] = @LogincDepotID, [PhyDepotID] = @PhyDepotID, [R_ProjectName] = @R_ProjectName, [R_ProjectCode] = @R_ProjectCode, [R_LogicDepotName] = @R_LogicDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_ManagerID] = @R_ManagerID, [R_ManagerName] = @R_ManagerName, [R_LogicDepotPY] = @R_LogicDepotPY, [R_PhyDepotPY] = @R_PhyDepotPY, [R_ProjectPY] = @R_ProjectPY, [R_ManagerPY] = @R_ManagerPY
WHERE [ProjectDeptID] = @ProjectDeptID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ProjectDepot] @ProjectDeptID int
AS
DELETE FROM [Stock_ProjectDepot] WHERE [ProjectDeptID] = @ProjectDeptID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ProjectDepot] @ProjectDeptID int
AS
SELECT * FROM [Stock_ProjectDepot] WHERE [ProjectDeptID] = @ProjectDeptID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ProjectDepot] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ProjectDepot]
ELSE
    EXEC ('SELECT * FROM [Stock_ProjectDepot] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[PF_Manager] (
    [MID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MemberID] int NULL,
    [Name] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_PF_Manager] @MemberID int = NULL, @Name nvarchar(200) = NULL
AS
INSERT INTO [PF_Manager] ([MemberID], [Name])
VALUES (@MemberID, @Name)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_PF_Manager] @MemberID int = NULL, @Name nvarchar(200) = NULL, @MID int
AS
UPDATE [PF_Manager] SET [MemberID] = @MemberID, [Name] = @Name
WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[Delete_PF_Manager] @MID int
AS
DELETE FROM [PF_Manager] WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[SelectOne_PF_Manager] @MID int
AS
SELECT * FROM [PF_Manager] WHERE [MID] = @MID
GO
CREATE PROCEDURE [dbo].[Select_PF_Manager] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [PF_Manager]
ELSE
    EXEC ('SELECT * FROM [PF_Manager] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[PF_ProjectStructure] (
    [PSID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DepID] decimal(18,0) NULL,
    [Layer] int NULL,
    [Name] nvarchar(500) NULL,
    [ComputeValue] decimal(18,4) NULL,
    [InputValue] decimal(18,4) NULL,
    [Num] decimal(18,4) NULL,
    [TotalComputeValue] decimal(18,4) NULL,
    [TotalInputValue] decimal(18,4) NULL,
    [Owner] decimal(18,0) NULL,
    [Manager] decimal(18,0) NULL,
    [DzValue] decimal(18,4) NULL,
    [PreBlanaceValue] decimal(18,4) NULL,
    [PredBlanaceValue] decimal(18,4) NULL,
    [WorkDrawBlanaceValue] decimal(18,4) NULL,
    [WorkDrawedBlanaceValue] decimal(18,4) NULL,
    [ProjectID] decimal(18,0) NULL,
    [PY] nvarchar(500) NULL,
    [R_ProjectName] nvarchar(500) NULL,
    [R_OwnerName] nvarchar(500) NULL,
    [R_ManagerName] nvarchar(500) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_PF_ProjectStructure] @DepID decimal(18,0) = NULL, @Layer int = NULL, @Name nvarchar(500) = NULL, @ComputeValue decimal(18,4) = NULL, @InputValue decimal(18,4) = NULL, @Num decimal(18,4) = NULL, @TotalComputeValue decimal(18,4) = NULL, @TotalInputValue decimal(18,4) = NULL, @Owner decimal(18,0) = NULL, @Manager decimal(18,0) = NULL, @DzValue decimal(18,4) = NULL, @PreBlanaceValue decimal(18,4) = NULL, @PredBlanaceValue decimal(18,4) = NULL, @WorkDrawBlanaceValue decimal(18,4) = NULL, @WorkDrawedBlanaceValue decimal(18,4) = NULL, @ProjectID decimal(18,0) = NULL, @PY nvarchar(500) = NULL, @R_ProjectName nvarchar(500) = NULL, @R_OwnerName nvarchar(500) = NULL, @R_ManagerName nvarchar(500) = NULL
AS
INSERT INTO [PF_ProjectStructure] ([DepID], [Layer], [Name], [ComputeValue], [InputValue], [Num], [TotalComputeValue], [TotalInputValue], [Owner], [Manager], [DzValue], [PreBlanaceValue], [PredBlanaceValue], [WorkDrawBlanaceValue], [WorkDrawedBlanaceValue], [ProjectID], [PY], [R_ProjectName], [R_OwnerName], [R_ManagerName])
VALUES (@DepID, @Layer, @Name, @ComputeValue, @InputValue, @Num, @TotalComputeValue, @TotalInputValue, @Owner, @Manager, @DzValue, @PreBlanaceValue, @PredBlanaceValue, @WorkDrawBlanaceValue, @WorkDrawedBlanaceValue, @ProjectID, @PY, @R_ProjectName, @R_OwnerName, @R_ManagerName)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_PF_ProjectStructure] @DepID decimal(18,0) = NULL, @Layer int = NULL, @Name nvarchar(500) = NULL, @ComputeValue decimal(18,4) = NULL, @InputValue decimal(18,4) = NULL, @Num decimal(18,4) = NULL, @TotalComputeValue decimal(18,4) = NULL, @TotalInputValue decimal(18,4) = NULL, @Owner decimal(18,0) = NULL, @Manager decimal(18,0) = NULL, @DzValue decimal(18,4) = NULL, @PreBlanaceValue decimal(18,4) = NULL, @PredBlanaceValue decimal(18,4) = NULL, @WorkDrawBlanaceValue decimal(18,4) = NULL, @WorkDrawedBlanaceValue decimal(18,4) = NULL, @ProjectID decimal(18,0) = NULL, @PY nvarchar(500) = NULL, @R_ProjectName nvarchar(500) = NULL, @R_OwnerName nvarchar(500) = NULL, @R_ManagerName nvarchar(500) = NULL, @PSID decimal(18,0)
AS
UPDATE [PF_ProjectStructure] SET [DepID] = @DepID, [Layer] = @Layer, [Name] = @Name, [ComputeValue] = @ComputeValue, [InputValue] = @InputValue, [Num] = @Num, [TotalComputeValue] = @TotalComputeValue, [TotalInputValue] = @TotalInputValue, [Owner] = @Owner, [Manager] = @Manager, [DzValue] = @DzValue, [PreBlanaceValue] = @PreBlanaceValue, [PredBlanaceValue] = @PredBlanaceValue, [WorkDrawBlanaceValue] = @WorkDrawBlanaceValue, [WorkDrawedBlanaceValue] = @WorkDrawedBlanaceValue, [ProjectID] = @ProjectID, [PY] = @PY, [R_ProjectName] = @R_ProjectName, [R_OwnerName] = @R_OwnerName, [R_ManagerName] = @R_ManagerName
WHERE [PSID] = @PSID
GO
CREATE PROCEDURE [dbo].[Delete_PF_ProjectStructure] @PSID decimal(18,0)
AS
DELETE FROM [PF_ProjectStructure] WHERE [PSID] = @PSID
GO
CREATE PROCEDURE [dbo].[SelectOne_PF_ProjectStructure] @PSID decimal(18,0)
AS
SELECT * FROM [PF_ProjectStructure] WHERE [PSID] = @PSID
GO
CREATE PROCEDURE [dbo].[Select_PF_ProjectStructure] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [PF_ProjectStructure]
ELSE
    EXEC ('SELECT * FROM [PF_ProjectStructure] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Provider] (
    [ProviderID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(200) NULL,
    [Address] nvarchar(200) NULL,
    [Bank] nvarchar(200) NULL,
    [Account] nvarchar(200) NULL,
    [IsVaild] int NULL,
    [Code] nvarchar(50) NULL,
    [Type] nvarchar(50) NULL,
    [CreateDate] datetime NULL,
    [StartDate] datetime NULL,
    [Note] nvarchar(1000) NULL,
    [PY] nvarchar(200) NULL,
    [ProvidePowerScope] nvarchar(200) NULL,
    [TeamScope] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Provider] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @Bank nvarchar(200) = NULL, @Account nvarchar(200) = NULL, @IsVaild int = NULL, @Code nvarchar(50) = NULL, @Type nvarchar(50) = NULL, @CreateDate datetime = NULL, @StartDate datetime = NULL, @Note nvarchar(1000) = NULL, @PY nvarchar(200) = NULL, @ProvidePowerScope nvarchar(200) = NULL, @TeamScope nvarchar(200) = NULL
AS
INSERT INTO [Stock_Provider] ([Name], [Address], [Bank], [Account], [IsVaild], [Code], [Type], [CreateDate], [StartDate], [Note], [PY], [ProvidePowerScope], [TeamScope])
VALUES (@Name, @Address, @Bank, @Account, @IsVaild, @Code, @Type, @CreateDate, @StartDate, @Note, @PY, @ProvidePowerScope, @TeamScope)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Provider] @Name nvarchar(200) = NULL, @Address nvarchar(200) = NULL, @Bank nvarchar(200) = NULL, @Account nvarchar(200) = NULL, @IsVaild int = NULL, @Code nvarchar(50) = NULL, @Type nvarchar(50) = NULL, @CreateDate datetime = NULL, @StartDate datetime = NULL, @Note nvarchar(1000) = NULL, @PY nvarchar(200) = NULL, @ProvidePowerScope nvarchar(200) = NULL, @TeamScope nvarchar(200) = NULL, @ProviderID decimal(18,0)
AS
UPDATE [Stock_Provider] SET [Name] = @Name, [Address] = @Address, [Bank] = @Bank, [Account] = @Account, [IsVaild] = @IsVaild, [Code] = @Code, [Type] = @Type, [CreateDate] = @CreateDate, [StartDate] = @StartDate, [Note] = @Note, [PY] = @PY, [ProvidePowerScope] = @ProvidePowerScope, [TeamScope] = @TeamScope
WHERE [ProviderID] = @ProviderID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Provider] @ProviderID decimal(18,0)
AS
DELETE FROM [Stock_Provider] WHERE [ProviderID] = @ProviderID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Provider] @ProviderID decimal(18,0)
AS
SELECT * FROM [Stock_Provider] WHERE [ProviderID] = @ProviderID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Provider] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Provider]
ELSE
    EXEC ('SELECT * FROM [Stock_Provider] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ProviderLinkMan] (
    [LinkManID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(20) NULL,
    [Sex] nvarchar(20) NULL,
    [Age] int NULL,
    [Work] nvarchar(200) NULL,
    [Tel] nvarchar(200) NULL,
    [Note] nvarchar(1000) NULL,
    [ProviderID] decimal(18,0) NULL,
    [IsMaster] int NULL,
    [IsVaild] int NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_ProviderPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ProviderLinkMan] @Name nvarchar(20) = NULL, @Sex nvarchar(20) = NULL, @Age int = NULL, @Work nvarchar(200) = NULL, @Tel nvarchar(200) = NULL, @Note nvarchar(1000) = NULL, @ProviderID decimal(18,0) = NULL, @IsMaster int = NULL, @IsVaild int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_ProviderPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_ProviderLinkMan] ([Name], [Sex], [Age], [Work], [Tel], [Note], [ProviderID], [IsMaster], [IsVaild], [R_ProviderName], [R_ProviderCode], [R_ProviderPY])
VALUES (@Name, @Sex, @Age, @Work, @Tel, @Note, @ProviderID, @IsMaster, @IsVaild, @R_ProviderName, @R_ProviderCode, @R_ProviderPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ProviderLinkMan] @Name nvarchar(20) = NULL, @Sex nvarchar(20) = NULL, @Age int = NULL, @Work nvarchar(200) = NULL, @Tel nvarchar(200) = NULL, @Note nvarchar(1000) = NULL, @ProviderID decimal(18,0) = NULL, @IsMaster int = NULL, @IsVaild int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_ProviderPY nvarchar(200) = NULL, @LinkManID decimal(18,0)
AS
UPDATE [Stock_ProviderLinkMan] SET [Name] = @Name, [Sex] = @Sex, [Age] = @Age, [Work] = @Work, [Tel] = @Tel, [Note] = @Note, [ProviderID] = @ProviderID, [IsMaster] = @IsMaster, [IsVaild] = @IsVaild, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_ProviderPY] = @R_ProviderPY
WHERE [LinkManID] = @LinkManID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ProviderLinkMan] @LinkManID decimal(18,0)
AS
DELETE FROM [Stock_ProviderLinkMan] WHERE [LinkManID] = @LinkManID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ProviderLinkMan] @LinkManID decimal(18,0)
AS
SELECT * FROM [Stock_ProviderLinkMan] WHERE [LinkManID] = @LinkManID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ProviderLinkMan] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ProviderLinkMan]
ELSE
    EXEC ('SELECT * FROM [Stock_ProviderLinkMan] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_MeterialType] (
    [ID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DEPID] decimal(18,0) NULL,
    [TypeName] nvarchar(200) NULL,
    [Code] nvarchar(50) NULL,
    [Unit] nvarchar(50) NULL,
    [LocalCode] nvarchar(50) NULL,
    [Layer] int NULL,
    [PY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_MeterialType] @DEPID decimal(18,0) = NULL, @TypeName nvarchar(200) = NULL, @Code nvarchar(50) = NULL, @Unit nvarchar(50) = NULL, @LocalCode nvarchar(50) = NULL, @Layer int = NULL, @PY nvarchar(200) = NULL
AS
INSERT INTO [Stock_MeterialType] ([DEPID], [TypeName], [Code], [Unit], [LocalCode], [Layer], [PY])
VALUES (@DEPID, @TypeName, @Code, @Unit, @LocalCode, @Layer, @PY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_MeterialType] @DEPID decimal(18,0) = NULL, @TypeName nvarchar(200) = NULL, @Code nvarchar(50) = NULL, @Unit nvarchar(50) = NULL, @LocalCode nvarchar(50) = NULL, @Layer int = NULL, @PY nvarchar(200) = NULL, @ID decimal(18,0)
AS
UPDATE [Stock_MeterialType] SET [DEPID] = @DEPID, [TypeName] = @TypeName, [Code] = @Code, [Unit] = @Unit, [LocalCode] = @LocalCode, [Layer] = @Layer, [PY] = @PY
WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_MeterialType] @ID decimal(18,0)
AS
DELETE FROM [Stock_MeterialType] WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_MeterialType] @ID decimal(18,0)
AS
SELECT * FROM [Stock_MeterialType] WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[Select_Stock_MeterialType] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_MeterialType]
ELSE
    EXEC ('SELECT * FROM [Stock_MeterialType] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_MeterialBreed] (
    [MeterialBreedID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterialID] decimal(18,0) NULL,
    [Name] nvarchar(200) NULL,
    [FactoryID] decimal(18,0) NULL,
    [Code] nvarchar(200) NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [R_MeterialUnit] nvarchar(200) NULL,
    [R_MeterialPrice] nvarchar(200) NULL,
    [PY] nvarchar(200) NULL,
    [R_MeterialTypePY] nvarchar(200) NULL,
    [R_MeterialPY] nvarchar(200) NULL,
    [R_FactoryPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_MeterialBreed] @MeterialID decimal(18,0) = NULL, @Name nvarchar(200) = NULL, @FactoryID decimal(18,0) = NULL, @Code nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_FactoryCode nvarchar(200) = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_MeterialPrice nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_FactoryPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_MeterialBreed] ([MeterialID], [Name], [FactoryID], [Code], [R_FactoryName], [R_MeterialName], [R_MeterialCode], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_IsTurnOverMeterial], [R_FactoryCode], [R_MeterialUnit], [R_MeterialPrice], [PY], [R_MeterialTypePY], [R_MeterialPY], [R_FactoryPY])
VALUES (@MeterialID, @Name, @FactoryID, @Code, @R_FactoryName, @R_MeterialName, @R_MeterialCode, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_IsTurnOverMeterial, @R_FactoryCode, @R_MeterialUnit, @R_MeterialPrice, @PY, @R_MeterialTypePY, @R_MeterialPY, @R_FactoryPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_MeterialBreed] @MeterialID decimal(18,0) = NULL, @Name nvarchar(200) = NULL, @FactoryID decimal(18,0) = NULL, @Code nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_FactoryCode nvarchar(200) = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_MeterialPrice nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_FactoryPY nvarchar(200) = NULL, @MeterialBreedID decimal(18,0)
AS
UPDATE [Stock_MeterialBreed] SET [MeterialID] = @MeterialID, [Name] = @Name, [FactoryID] = @FactoryID, [Code] = @Code, [R_FactoryName] = @R_FactoryName, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_FactoryCode] = @R_FactoryCode, [R_MeterialUnit] = @R_MeterialUnit, [R_MeterialPrice] = @R_MeterialPrice, [PY] = @PY, [R_MeterialTypePY] = @R_MeterialTypePY, [R_MeterialPY] = @R_MeterialPY, [R_FactoryPY] = @R_FactoryPY
WHERE [MeterialBreedID] = @MeterialBreedID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_MeterialBreed] @MeterialBreedID decimal(18,0)
AS
DELETE FROM [Stock_MeterialBreed] WHERE [MeterialBreedID] = @MeterialBreedID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_MeterialBreed] @MeterialBreedID decimal(18,0)
AS
SELECT * FROM [Stock_MeterialBreed] WHERE [MeterialBreedID] = @MeterialBreedID
GO
CREATE PROCEDURE [dbo].[Select_Stock_MeterialBreed] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_MeterialBreed]
ELSE
    EXEC ('SELECT * FROM [Stock_MeterialBreed] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_MeterialFactory] (
    [FactoryID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Address] nvarchar(1000) NULL,
    [LinkInfo] nvarchar(1000) NULL,
    [Name] nvarchar(1000) NULL,
    [Note] nvarchar(1000) NULL,
    [Code] nvarchar(200) NULL,
    [PY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_MeterialFactory] @Address nvarchar(1000) = NULL, @LinkInfo nvarchar(1000) = NULL, @Name nvarchar(1000) = NULL, @Note nvarchar(1000) = NULL, @Code nvarchar(200) = NULL, @PY nvarchar(200) = NULL
AS
INSERT INTO [Stock_MeterialFactory] ([Address], [LinkInfo], [Name], [Note], [Code], [PY])
VALUES (@Address, @LinkInfo, @Name, @Note, @Code, @PY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_MeterialFactory] @Address nvarchar(1000) = NULL, @LinkInfo nvarchar(1000) = NULL, @Name nvarchar(1000) = NULL, @Note nvarchar(1000) = NULL, @Code nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @FactoryID decimal(18,0)
AS
UPDATE [Stock_MeterialFactory] SET [Address] = @Address, [LinkInfo] = @LinkInfo, [Name] = @Name, [Note] = @Note, [Code] = @Code, [PY] = @PY
WHERE [FactoryID] = @FactoryID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_MeterialFactory] @FactoryID decimal(18,0)
AS
DELETE FROM [Stock_MeterialFactory] WHERE [FactoryID] = @FactoryID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_MeterialFactory] @FactoryID decimal(18,0)
AS
SELECT * FROM [Stock_MeterialFactory] WHERE [FactoryID] = @FactoryID
GO
CREATE PROCEDURE [dbo].[Select_Stock_MeterialFactory] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_MeterialFactory]
ELSE
    EXEC ('SELECT * FROM [Stock_MeterialFactory] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ProvideMeterialBreed] (
    [PMBID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SupplyID] decimal(18,0) NULL,
    [MeterialBreedID] decimal(18,0) NULL,
    [R_ProviderID] decimal(18,0) NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_MeterialID] decimal(18,0) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_IsTrunOverMeterial] int NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_FactoryID] decimal(18,0) NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [R_MeterialUnit] nvarchar(200) NULL,
    [R_MeterialTypePY] nvarchar(200) NULL,
    [R_MeterialPY] nvarchar(200) NULL,
    [R_FactoryPY] nvarchar(200) NULL,
    [R_BreedPY] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ProvideMeterialBreed] @SupplyID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_MeterialID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTrunOverMeterial int = NULL, @R_FactoryName nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryID decimal(18,0) = NULL, @R_FactoryCode nvarchar(200) = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_FactoryPY nvarchar(200) = NULL, @R_BreedPY nvarchar(200) = NULL
AS
INSERT INTO [Stock_ProvideMeterialBreed] ([SupplyID], [MeterialBreedID], [R_ProviderID], [R_ProviderName], [R_ProviderCode], [R_MeterialID], [R_MeterialName], [R_MeterialCode], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_IsTrunOverMeterial], [R_FactoryName], [R_BreedName], [R_FactoryID], [R_FactoryCode], [R_MeterialUnit], [R_MeterialTypePY], [R_MeterialPY], [R_FactoryPY], [R_BreedPY])
VALUES (@SupplyID, @MeterialBreedID, @R_ProviderID, @R_ProviderName, @R_ProviderCode, @R_MeterialID, @R_MeterialName, @R_MeterialCode, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_IsTrunOverMeterial, @R_FactoryName, @R_BreedName, @R_FactoryID, @R_FactoryCode, @R_MeterialUnit, @R_MeterialTypePY, @R_MeterialPY, @R_FactoryPY, @R_BreedPY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ProvideMeterialBreed] @SupplyID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_MeterialID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTrunOverMeterial int = NULL, @R_FactoryName nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryID decimal(18,0) = NULL, @R_FactoryCode nvarchar(200) = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_FactoryPY nvarchar(200) = NULL, @R_BreedPY nvarchar(200) = NULL, @PMBID decimal(18,0)
AS
UPDATE [Stock_ProvideMeterialBreed] SET [SupplyID] = @SupplyID, [MeterialBreedID] = @MeterialBreedID, [R_ProviderID] = @R_ProviderID, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_MeterialID] = @R_MeterialID, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_IsTrunOverMeterial] = @R_IsTrunOverMeterial, [R_FactoryName] = @R_FactoryName, [R_BreedName] = @R_BreedName, [R_FactoryID] = @R_FactoryID, [R_FactoryCode] = @R_FactoryCode, [R_MeterialUnit] = @R_MeterialUnit, [R_MeterialTypePY] = @R_MeterialTypePY, [R_MeterialPY] = @R_MeterialPY, [R_FactoryPY] = @R_FactoryPY, [R_BreedPY] = @R_BreedPY
WHERE [PMBID] = @PMBID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ProvideMeterialBreed] @PMBID decimal(18,0)
AS
DELETE FROM [Stock_ProvideMeterialBreed] WHERE [PMBID] = @PMBID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ProvideMeterialBreed] @PMBID decimal(18,0)
AS
SELECT * FROM [Stock_ProvideMeterialBreed] WHERE [PMBID] = @PMBID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ProvideMeterialBreed] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ProvideMeterialBreed]
ELSE
    EXEC ('SELECT * FROM [Stock_ProvideMeterialBreed] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Supply] (
    [SupplyID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProviderID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [Note] nvarchar(2000) NULL,
    [TimeSpan] int NULL,
    [BatNum] decimal(18,4) NULL,
    [IsVaild] int NULL,
    [CreateDate] datetime NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_MeterialUnit] nvarchar(200) NULL,
    [R_ProviderPY] nvarchar(200) NULL,
    [R_MeterialPY] nvarchar(200) NULL,
    [R_MeterialTypePY] nvarchar(200) NULL,
    [Price] decimal(18,4) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Supply] @ProviderID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Note nvarchar(2000) = NULL, @TimeSpan int = NULL, @BatNum decimal(18,4) = NULL, @IsVaild int = NULL, @CreateDate datetime = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_ProviderPY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @Price decimal(18,4) = NULL
AS
INSERT INTO [Stock_Supply] ([ProviderID], [MeterialID], [Note], [TimeSpan], [BatNum], [IsVaild], [CreateDate], [R_ProviderName], [R_ProviderCode], [R_MeterialName], [R_MeterialCode], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_IsTurnOverMeterial], [R_MeterialUnit], [R_ProviderPY], [R_MeterialPY], [R_MeterialTypePY], [Price])
VALUES (@ProviderID, @MeterialID, @Note, @TimeSpan, @BatNum, @IsVaild, @CreateDate, @R_ProviderName, @R_ProviderCode, @R_MeterialName, @R_MeterialCode, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_IsTurnOverMeterial, @R_MeterialUnit, @R_ProviderPY, @R_MeterialPY, @R_MeterialTypePY, @Price)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Supply] @ProviderID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Note nvarchar(2000) = NULL, @TimeSpan int = NULL, @BatNum decimal(18,4) = NULL, @IsVaild int = NULL, @CreateDate datetime = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_MeterialUnit nvarchar(200) = NULL, @R_ProviderPY nvarchar(200) = NULL, @R_MeterialPY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @Price decimal(18,4) = NULL, @SupplyID decimal(18,0)
AS
UPDATE [Stock_Supply] SET [ProviderID] = @ProviderID, [MeterialID] = @MeterialID, [Note] = @Note, [TimeSpan] = @TimeSpan, [BatNum] = @BatNum, [IsVaild] = @IsVaild, [CreateDate] = @CreateDate, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_MeterialUnit] = @R_MeterialUnit, [R_ProviderPY] = @R_ProviderPY, [R_MeterialPY] = @R_MeterialPY, [R_MeterialTypePY] = @R_MeterialTypePY, [Price] = @Price
WHERE [SupplyID] = @SupplyID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Supply] @SupplyID decimal(18,0)
AS
DELETE FROM [Stock_Supply] WHERE [SupplyID] = @SupplyID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Supply] @SupplyID decimal(18,0)
AS
SELECT * FROM [Stock_Supply] WHERE [SupplyID] = @SupplyID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Supply] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Supply]
ELSE
    EXEC ('SELECT * FROM [Stock_Supply] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Meterial] (
    [MeterialID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [Name] nvarchar(200) NULL,
    [Spec] nvarchar(200) NULL,
    [ABC] nvarchar(200) NULL,
    [Tech] nvarchar(2000) NULL,
    [Physics] nvarchar(2000) NULL,
    [TypeID] decimal(18,0) NULL,
    [IsVaild] int NULL,
    [Note] nvarchar(2000) NULL,
    [Unit] nvarchar(20) NULL,
    [TotalLimit] decimal(18,4) NULL,
    [IsTurnOverMeterial] int NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [PY] nvarchar(200) NULL,
    [R_MeterialTypePY] nvarchar(200) NULL,
    [DirectPrice] decimal(18,4) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Meterial] @Code nvarchar(200) = NULL, @Name nvarchar(200) = NULL, @Spec nvarchar(200) = NULL, @ABC nvarchar(200) = NULL, @Tech nvarchar(2000) = NULL, @Physics nvarchar(2000) = NULL, @TypeID decimal(18,0) = NULL, @IsVaild int = NULL, @Note nvarchar(2000) = NULL, @Unit nvarchar(20) = NULL, @TotalLimit decimal(18,4) = NULL, @IsTurnOverMeterial int = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @DirectPrice decimal(18,4) = NULL
AS
INSERT INTO [Stock_Meterial] ([Code], [Name], [Spec], [ABC], [Tech], [Physics], [TypeID], [IsVaild], [Note], [Unit], [TotalLimit], [IsTurnOverMeterial], [R_MeterialTypeName], [R_MeterialTypeCode], [PY], [R_MeterialTypePY], [DirectPrice])
VALUES (@Code, @Name, @Spec, @ABC, @Tech, @Physics, @TypeID, @IsVaild, @Note, @Unit, @TotalLimit, @IsTurnOverMeterial, @R_MeterialTypeName, @R_MeterialTypeCode, @PY, @R_MeterialTypePY, @DirectPrice)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Meterial] @Code nvarchar(200) = NULL, @Name nvarchar(200) = NULL, @Spec nvarchar(200) = NULL, @ABC nvarchar(200) = NULL, @Tech nvarchar(2000) = NULL, @Physics nvarchar(2000) = NULL, @TypeID decimal(18,0) = NULL, @IsVaild int = NULL, @Note nvarchar(2000) = NULL, @Unit nvarchar(20) = NULL, @TotalLimit decimal(18,4) = NULL, @IsTurnOverMeterial int = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @PY nvarchar(200) = NULL, @R_MeterialTypePY nvarchar(200) = NULL, @DirectPrice decimal(18,4) = NULL, @MeterialID decimal(18,0)
AS
UPDATE [Stock_Meterial] SET [Code] = @Code, [Name] = @Name, [Spec] = @Spec, [ABC] = @ABC, [Tech] = @Tech, [Physics] = @Physics, [TypeID] = @TypeID, [IsVaild] = @IsVaild, [Note] = @Note, [Unit] = @Unit, [TotalLimit] = @TotalLimit, [IsTurnOverMeterial] = @IsTurnOverMeterial, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [PY] = @PY, [R_MeterialTypePY] = @R_MeterialTypePY, [DirectPrice] = @DirectPrice
WHERE [MeterialID] = @MeterialID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Meterial] @MeterialID decimal(18,0)
AS
DELETE FROM [Stock_Meterial] WHERE [MeterialID] = @MeterialID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Meterial] @MeterialID decimal(18,0)
AS
SELECT * FROM [Stock_Meterial] WHERE [MeterialID] = @MeterialID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Meterial] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Meterial]
ELSE
    EXEC ('SELECT * FROM [Stock_Meterial] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Store] (
    [StoreID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StockDepotID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [StockPrice] decimal(18,4) NULL,
    [StockNum] decimal(18,4) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [IsLeasehold] int NULL,
    [StockMoney] AS (CONVERT(decimal(18,4), [StockNum]*[StockPrice]))
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Store] @StockDepotID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @StockPrice decimal(18,4) = NULL, @StockNum decimal(18,4) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @IsLeasehold int = NULL
AS
INSERT INTO [Stock_Store] ([StockDepotID], [MeterialID], [StockPrice], [StockNum], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [IsLeasehold])
VALUES (@StockDepotID, @MeterialID, @StockPrice, @StockNum, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @IsLeasehold)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Store] @StockDepotID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @StockPrice decimal(18,4) = NULL, @StockNum decimal(18,4) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @IsLeasehold int = NULL, @StoreID decimal(18,0)
AS
UPDATE [Stock_Store] SET [StockDepotID] = @StockDepotID, [MeterialID] = @MeterialID, [StockPrice] = @StockPrice, [StockNum] = @StockNum, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [IsLeasehold] = @IsLeasehold
WHERE [StoreID] = @StoreID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Store] @StoreID decimal(18,0)
AS
DELETE FROM [Stock_Store] WHERE [StoreID] = @StoreID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Store] @StoreID decimal(18,0)
AS
SELECT * FROM [Stock_Store] WHERE [StoreID] = @StoreID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Store] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Store]
ELSE
    EXEC ('SELECT * FROM [Stock_Store] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Input] (
    [InputID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [OutCode] nvarchar(200) NULL,
    [ProviderID] decimal(18,0) NULL,
    [InputDate] datetime NULL,
    [InputMoney] decimal(18,4) NULL,
    [LogicDepotID] int NULL,
    [PhyDepotID] int NULL,
    [MemberID] int NULL,
    [InputMode] int NULL,
    [ProvideMode] int NULL,
    [Note] nvarchar(1000) NULL,
    [State] int NULL,
    [OldInputID] decimal(18,0) NULL,
    [SendMember] nvarchar(200) NULL,
    [CarCode] nvarchar(200) NULL,
    [MeterialType] int NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [AccountID] decimal(18,0) NULL,
    [MasterManagerID] decimal(18,0) NULL,
    [MasterManagerName] nvarchar(200) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Input] @Code nvarchar(200) = NULL, @OutCode nvarchar(200) = NULL, @ProviderID decimal(18,0) = NULL, @InputDate datetime = NULL, @InputMoney decimal(18,4) = NULL, @LogicDepotID int = NULL, @PhyDepotID int = NULL, @MemberID int = NULL, @InputMode int = NULL, @ProvideMode int = NULL, @Note nvarchar(1000) = NULL, @State int = NULL, @OldInputID decimal(18,0) = NULL, @SendMember nvarchar(200) = NULL, @CarCode nvarchar(200) = NULL, @MeterialType int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @MasterManagerID decimal(18,0) = NULL, @MasterManagerName nvarchar(200) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_Input] ([Code], [OutCode], [ProviderID], [InputDate], [InputMoney], [LogicDepotID], [PhyDepotID], [MemberID], [InputMode], [ProvideMode], [Note], [State], [OldInputID], [SendMember], [CarCode], [MeterialType], [R_ProviderName], [R_ProviderCode], [R_PhyDepotName], [R_LogicDepotName], [R_ManagerName], [AccountID], [MasterManagerID], [MasterManagerName], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@Code, @OutCode, @ProviderID, @InputDate, @InputMoney, @LogicDepotID, @PhyDepotID, @MemberID, @InputMode, @ProvideMode, @Note, @State, @OldInputID, @SendMember, @CarCode, @MeterialType, @R_ProviderName, @R_ProviderCode, @R_PhyDepotName, @R_LogicDepotName, @R_ManagerName, @AccountID, @MasterManagerID, @MasterManagerName, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Input] @Code nvarchar(200) = NULL, @OutCode nvarchar(200) = NULL, @ProviderID decimal(18,0) = NULL, @InputDate datetime = NULL, @InputMoney decimal(18,4) = NULL, @LogicDepotID int = NULL, @PhyDepotID int = NULL, @MemberID int = NULL, @InputMode int = NULL, @ProvideMode int = NULL, @Note nvarchar(1000) = NULL, @State int = NULL, @OldInputID decimal(18,0) = NULL, @SendMember nvarchar(200) = NULL, @CarCode nvarchar(200) = NULL, @MeterialType int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @MasterManagerID decimal(18,0) = NULL, @MasterManagerName nvarchar(200) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @InputID decimal(18,0)
AS
UPDATE [Stock_Input] SET [Code] = @Code, [OutCode] = @OutCode, [ProviderID] = @ProviderID, [InputDate] = @InputDate, [InputMoney] = @InputMoney, [LogicDepotID] = @LogicDepotID, [PhyDepotID] = @PhyDepotID, [MemberID] = @MemberID, [InputMode] = @InputMode, [ProvideMode] = @ProvideMode, [Note] = @Note, [State] = @State, [OldInputID] = @OldInputID, [SendMember] = @SendMember, [CarCode] = @CarCode, [MeterialType] = @MeterialType, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_PhyDepotName] = @R_PhyDepotName, [R_LogicDepotName] = @R_LogicDepotName, [R_ManagerName] = @R_ManagerName, [AccountID] = @AccountID, [MasterManagerID] = @MasterManagerID, [MasterManagerName] = @MasterManagerName, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [InputID] = @InputID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Input] @InputID decimal(18,0)
AS
DELETE FROM [Stock_Input] WHERE [InputID] = @InputID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Input] @InputID decimal(18,0)
AS
SELECT * FROM [Stock_Input] WHERE [InputID] = @InputID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Input] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Input]
ELSE
    EXEC ('SELECT * FROM [Stock_Input] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_InputDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InputID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [MeterialBreedID] decimal(18,0) NULL,
    [FactoryID] decimal(18,0) NULL,
    [Num] decimal(18,4) NULL,
    [Price] decimal(18,4) NULL,
    [Note] nvarchar(1000) NULL,
    [R_Code] nvarchar(200) NULL,
    [R_OutCode] nvarchar(200) NULL,
    [R_ProviderID] decimal(18,0) NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_ProvideMode] int NULL,
    [R_InputMode] int NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [InputDate] datetime NULL,
    [RMFS] nvarchar(200) NULL,
    [DirectPrice] decimal(18,4) NULL,
    [Money] AS (CONVERT(decimal(18,4), [Num]*[Price]))
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_InputDetail] @InputID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_OutCode nvarchar(200) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_ProvideMode int = NULL, @R_InputMode int = NULL, @R_FactoryName nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @InputDate datetime = NULL, @RMFS nvarchar(200) = NULL, @DirectPrice decimal(18,4) = NULL
AS
INSERT INTO [Stock_InputDetail] ([InputID], [MeterialID], [MeterialBreedID], [FactoryID], [Num], [Price], [Note], [R_Code], [R_OutCode], [R_ProviderID], [R_ProviderName], [R_ProviderCode], [R_ProvideMode], [R_InputMode], [R_FactoryName], [R_BreedName], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_FactoryCode], [InputDate], [RMFS], [DirectPrice])
VALUES (@InputID, @MeterialID, @MeterialBreedID, @FactoryID, @Num, @Price, @Note, @R_Code, @R_OutCode, @R_ProviderID, @R_ProviderName, @R_ProviderCode, @R_ProvideMode, @R_InputMode, @R_FactoryName, @R_BreedName, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_FactoryCode, @InputDate, @RMFS, @DirectPrice)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_InputDetail] @InputID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_OutCode nvarchar(200) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_ProvideMode int = NULL, @R_InputMode int = NULL, @R_FactoryName nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @InputDate datetime = NULL, @RMFS nvarchar(200) = NULL, @DirectPrice decimal(18,4) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_InputDetail] SET [InputID] = @InputID, [MeterialID] = @MeterialID, [MeterialBreedID] = @MeterialBreedID, [FactoryID] = @FactoryID, [Num] = @Num, [Price] = @Price, [Note] = @Note, [R_Code] = @R_Code, [R_OutCode] = @R_OutCode, [R_ProviderID] = @R_ProviderID, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_ProvideMode] = @R_ProvideMode, [R_InputMode] = @R_InputMode, [R_FactoryName] = @R_FactoryName, [R_BreedName] = @R_BreedName, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_FactoryCode] = @R_FactoryCode, [InputDate] = @InputDate, [RMFS] = @RMFS, [DirectPrice] = @DirectPrice
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_InputDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_InputDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_InputDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_InputDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_InputDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_InputDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_InputDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Account] (
    [AccountID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Year] decimal(18,0) NULL,
    [Month] decimal(18,0) NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [IsEnd] int NULL,
    [EndMemberID] int NULL,
    [Note] nvarchar(2000) NULL,
    [R_EndMemberName] nvarchar(100) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Account] @Year decimal(18,0) = NULL, @Month decimal(18,0) = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @IsEnd int = NULL, @EndMemberID int = NULL, @Note nvarchar(2000) = NULL, @R_EndMemberName nvarchar(100) = NULL
AS
INSERT INTO [Stock_Account] ([Year], [Month], [BeginDate], [EndDate], [IsEnd], [EndMemberID], [Note], [R_EndMemberName])
VALUES (@Year, @Month, @BeginDate, @EndDate, @IsEnd, @EndMemberID, @Note, @R_EndMemberName)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Account] @Year decimal(18,0) = NULL, @Month decimal(18,0) = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @IsEnd int = NULL, @EndMemberID int = NULL, @Note nvarchar(2000) = NULL, @R_EndMemberName nvarchar(100) = NULL, @AccountID decimal(18,0)
AS
UPDATE [Stock_Account] SET [Year] = @Year, [Month] = @Month, [BeginDate] = @BeginDate, [EndDate] = @EndDate, [IsEnd] = @IsEnd, [EndMemberID] = @EndMemberID, [Note] = @Note, [R_EndMemberName] = @R_EndMemberName
WHERE [AccountID] = @AccountID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Account] @AccountID decimal(18,0)
AS
DELETE FROM [Stock_Account] WHERE [AccountID] = @AccountID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Account] @AccountID decimal(18,0)
AS
SELECT * FROM [Stock_Account] WHERE [AccountID] = @AccountID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Account] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Account]
ELSE
    EXEC ('SELECT * FROM [Stock_Account] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Check] (
    [StockCheckID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [CheckDate] datetime NULL,
    [StockDepotID] decimal(18,0) NULL,
    [CheckMemberID] decimal(18,0) NULL,
    [CheckMoney] decimal(18,4) NULL,
    [ProcessDate] datetime NULL,
    [StockMoney] decimal(18,4) NULL,
    [DiffMoney] decimal(18,4) NULL,
    [Note] nvarchar(500) NULL,
    [OtherMembers] nvarchar(200) NULL,
    [DiffAbout] nvarchar(1000) NULL,
    [CheckType] nvarchar(200) NULL,
    [DiffType] nvarchar(200) NULL,
    [MeterialType] int NULL,
    [AccountID] decimal(18,0) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MasterManagerID] decimal(18,0) NULL,
    [R_MasterManagerName] nvarchar(200) NULL,
    [R_CheckMemberName] nvarchar(200) NULL,
    [State] int NULL,
    [OldCheckID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Check] @Code nvarchar(200) = NULL, @CheckDate datetime = NULL, @StockDepotID decimal(18,0) = NULL, @CheckMemberID decimal(18,0) = NULL, @CheckMoney decimal(18,4) = NULL, @ProcessDate datetime = NULL, @StockMoney decimal(18,4) = NULL, @DiffMoney decimal(18,4) = NULL, @Note nvarchar(500) = NULL, @OtherMembers nvarchar(200) = NULL, @DiffAbout nvarchar(1000) = NULL, @CheckType nvarchar(200) = NULL, @DiffType nvarchar(200) = NULL, @MeterialType int = NULL, @AccountID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_CheckMemberName nvarchar(200) = NULL, @State int = NULL, @OldCheckID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_Check] ([Code], [CheckDate], [StockDepotID], [CheckMemberID], [CheckMoney], [ProcessDate], [StockMoney], [DiffMoney], [Note], [OtherMembers], [DiffAbout], [CheckType], [DiffType], [MeterialType], [AccountID], [R_LogicDepotName], [R_PhyDepotID], [R_PhyDepotName], [R_MasterManagerID], [R_MasterManagerName], [R_CheckMemberName], [State], [OldCheckID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@Code, @CheckDate, @StockDepotID, @CheckMemberID, @CheckMoney, @ProcessDate, @StockMoney, @DiffMoney, @Note, @OtherMembers, @DiffAbout, @CheckType, @DiffType, @MeterialType, @AccountID, @R_LogicDepotName, @R_PhyDepotID, @R_PhyDepotName, @R_MasterManagerID, @R_MasterManagerName, @R_CheckMemberName, @State, @OldCheckID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Check] @Code nvarchar(200) = NULL, @CheckDate datetime = NULL, @StockDepotID decimal(18,0) = NULL, @CheckMemberID decimal(18,0) = NULL, @CheckMoney decimal(18,4) = NULL, @ProcessDate datetime = NULL, @StockMoney decimal(18,4) = NULL, @DiffMoney decimal(18,4) = NULL, @Note nvarchar(500) = NULL, @OtherMembers nvarchar(200) = NULL, @DiffAbout nvarchar(1000) = NULL, @CheckType nvarchar(200) = NULL, @DiffType nvarchar(200) = NULL, @MeterialType int = NULL, @AccountID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_CheckMemberName nvarchar(200) = NULL, @State int = NULL, @OldCheckID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @StockCheckID decimal(18,0)
AS
UPDATE [Stock_Check] SET [Code] = @Code, [CheckDate] = @CheckDate, [StockDepotID] = @StockDepotID, [CheckMemberID] = @CheckMemberID, [CheckMoney] = @CheckMoney, [ProcessDate] = @ProcessDate, [StockMoney] = @StockMoney, [DiffMoney] = @DiffMoney, [Note] = @Note, [OtherMembers] = @OtherMembers, [DiffAbout] = @DiffAbout, [CheckType] = @CheckType, [DiffType] = @DiffType, [MeterialType] = @MeterialType, [AccountID] = @AccountID, [R_LogicDepotName] = @R_LogicDepotName, [R_PhyDepotID] = @R_PhyDepotID, [R_PhyDepotName] = @R_PhyDepotName, [R_MasterManagerID] = @R_MasterManagerID, [R_MasterManagerName] = @R_MasterManagerName, [R_CheckMemberName] = @R_CheckMemberName, [State] = @State, [OldCheckID] = @OldCheckID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [StockCheckID] = @StockCheckID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Check] @StockCheckID decimal(18,0)
AS
DELETE FROM [Stock_Check] WHERE [StockCheckID] = @StockCheckID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Check] @StockCheckID decimal(18,0)
AS
SELECT * FROM [Stock_Check] WHERE [StockCheckID] = @StockCheckID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Check] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Check]
ELSE
    EXEC ('SELECT * FROM [Stock_Check] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_CheckDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterialID] decimal(18,0) NULL,
    [StockPrice] decimal(18,4) NULL,
    [StockNum] decimal(18,4) NULL,
    [CheckNum] decimal(18,4) NULL,
    [DiffNum] decimal(18,4) NULL,
    [StockCheckID] decimal(18,0) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_Code] nvarchar(200) NULL,
    [IsLeasehold] int NULL,
    [CheckDate] datetime NULL,
    [ProcessDate] datetime NULL,
    [StockMoney] AS (CONVERT(decimal(18,4), [StockNum]*[StockPrice])),
    [CheckMoney] AS (CONVERT(decimal(18,4), [CheckNum]*[StockPrice])),
    [DiffMoney] AS (CONVERT(decimal(18,4), ([CheckNum]-[StockNum])*[StockPrice]))
)
GO
-- 金额是计算列: OP 送来的 @StockMoney, @CheckMoney, @DiffMoney 只收不写
CREATE PROCEDURE [dbo].[Insert_Stock_CheckDetail] @MeterialID decimal(18,0) = NULL, @StockPrice decimal(18,4) = NULL, @StockNum decimal(18,4) = NULL, @CheckNum decimal(18,4) = NULL, @DiffNum decimal(18,4) = NULL, @StockCheckID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @IsLeasehold int = NULL, @CheckDate datetime = NULL, @ProcessDate datetime = NULL, @StockMoney decimal(18,4) = NULL, @CheckMoney decimal(18,4) = NULL, @DiffMoney decimal(18,4) = NULL
AS
INSERT INTO [Stock_CheckDetail] ([MeterialID], [StockPrice], [StockNum], [CheckNum], [DiffNum], [StockCheckID], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_Code], [IsLeasehold], [CheckDate], [ProcessDate])
VALUES (@MeterialID, @StockPrice, @StockNum, @CheckNum, @DiffNum, @StockCheckID, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_Code, @IsLeasehold, @CheckDate, @ProcessDate)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_CheckDetail] @MeterialID decimal(18,0) = NULL, @StockPrice decimal(18,4) = NULL, @StockNum decimal(18,4) = NULL, @CheckNum decimal(18,4) = NULL, @DiffNum decimal(18,4) = NULL, @StockCheckID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @IsLeasehold int = NULL, @CheckDate datetime = NULL, @ProcessDate datetime = NULL, @StockMoney decimal(18,4) = NULL, @CheckMoney decimal(18,4) = NULL, @DiffMoney decimal(18,4) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_CheckDetail] SET [MeterialID] = @MeterialID, [StockPrice] = @StockPrice, [StockNum] = @StockNum, [CheckNum] = @CheckNum, [DiffNum] = @DiffNum, [StockCheckID] = @StockCheckID, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_Code] = @R_Code, [IsLeasehold] = @IsLeasehold, [CheckDate] = @CheckDate, [ProcessDate] = @ProcessDate
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_CheckDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_CheckDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_CheckDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_CheckDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_CheckDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_CheckDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_CheckDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ExchageDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterialID] decimal(18,0) NULL,
    [MeterialBreedID] decimal(18,0) NULL,
    [FactoryID] decimal(18,0) NULL,
    [InputPrice] decimal(18,4) NULL,
    [OutPrice] decimal(18,4) NULL,
    [ExchangeNum] decimal(18,4) NULL,
    [InputMoney] decimal(18,4) NULL,
    [OutMoney] decimal(18,4) NULL,
    [ExchangeID] decimal(18,0) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_Code] nvarchar(200) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_InPhyDepotID] decimal(18,0) NULL,
    [R_InLogicDepotName] nvarchar(200) NULL,
    [R_InPhyDepotName] nvarchar(200) NULL,
    [R_OutLogicDepotName] nvarchar(200) NULL,
    [R_OutPhyDepotName] nvarchar(200) NULL,
    [R_OutPhyDepotID] decimal(18,0) NULL,
    [InputStockID] decimal(18,0) NULL,
    [OutPutStockID] decimal(18,0) NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [RealNum] decimal(18,4) NULL,
    [R_ProvideMode] int NULL,
    [InputDate] datetime NULL,
    [OutPutDate] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ExchageDetail] @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @InputPrice decimal(18,4) = NULL, @OutPrice decimal(18,4) = NULL, @ExchangeNum decimal(18,4) = NULL, @InputMoney decimal(18,4) = NULL, @OutMoney decimal(18,4) = NULL, @ExchangeID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_InPhyDepotID decimal(18,0) = NULL, @R_InLogicDepotName nvarchar(200) = NULL, @R_InPhyDepotName nvarchar(200) = NULL, @R_OutLogicDepotName nvarchar(200) = NULL, @R_OutPhyDepotName nvarchar(200) = NULL, @R_OutPhyDepotID decimal(18,0) = NULL, @InputStockID decimal(18,0) = NULL, @OutPutStockID decimal(18,0) = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @R_ProvideMode int = NULL, @InputDate datetime = NULL, @OutPutDate datetime = NULL
AS
INSERT INTO [Stock_ExchageDetail] ([MeterialID], [MeterialBreedID], [FactoryID], [InputPrice], [OutPrice], [ExchangeNum], [InputMoney], [OutMoney], [ExchangeID], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_Code], [R_BreedName], [R_FactoryName], [R_InPhyDepotID], [R_InLogicDepotName], [R_InPhyDepotName], [R_OutLogicDepotName], [R_OutPhyDepotName], [R_OutPhyDepotID], [InputStockID], [OutPutStockID], [R_FactoryCode], [RealNum], [R_ProvideMode], [InputDate], [OutPutDate])
VALUES (@MeterialID, @MeterialBreedID, @FactoryID, @InputPrice, @OutPrice, @ExchangeNum, @InputMoney, @OutMoney, @ExchangeID, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_Code, @R_BreedName, @R_FactoryName, @R_InPhyDepotID, @R_InLogicDepotName, @R_InPhyDepotName, @R_OutLogicDepotName, @R_OutPhyDepotName, @R_OutPhyDepotID, @InputStockID, @OutPutStockID, @R_FactoryCode, @RealNum, @R_ProvideMode, @InputDate, @OutPutDate)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ExchageDetail] @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @InputPrice decimal(18,4) = NULL, @OutPrice decimal(18,4) = NULL, @ExchangeNum decimal(18,4) = NULL, @InputMoney decimal(18,4) = NULL, @OutMoney decimal(18,4) = NULL, @ExchangeID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_InPhyDepotID decimal(18,0) = NULL, @R_InLogicDepotName nvarchar(200) = NULL, @R_InPhyDepotName nvarchar(200) = NULL, @R_OutLogicDepotName nvarchar(200) = NULL, @R_OutPhyDepotName nvarchar(200) = NULL, @R_OutPhyDepotID decimal(18,0) = NULL, @InputStockID decimal(18,0) = NULL, @OutPutStockID decimal(18,0) = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @R_ProvideMode int = NULL, @InputDate datetime = NULL, @OutPutDate datetime = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_ExchageDetail] SET [MeterialID] = @MeterialID, [MeterialBreedID] = @MeterialBreedID, [FactoryID] = @FactoryID, [InputPrice] = @InputPrice, [OutPrice] = @OutPrice, [ExchangeNum] = @ExchangeNum, [InputMoney] = @InputMoney, [OutMoney] = @OutMoney, [ExchangeID] = @ExchangeID, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_Code] = @R_Code, [R_BreedName] = @R_BreedName, [R_FactoryName] = @R_FactoryName, [R_InPhyDepotID] = @R_InPhyDepotID, [R_InLogicDepotName] = @R_InLogicDepotName, [R_InPhyDepotName] = @R_InPhyDepotName, [R_OutLogicDepotName] = @R_OutLogicDepotName, [R_OutPhyDepotName] = @R_OutPhyDepotName, [R_OutPhyDepotID] = @R_OutPhyDepotID, [InputStockID] = @InputStockID, [OutPutStockID] = @OutPutStockID, [R_FactoryCode] = @R_FactoryCode, [RealNum] = @RealNum, [R_ProvideMode] = @R_ProvideMode, [InputDate] = @InputDate, [OutPutDate] = @OutPutDate
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ExchageDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_ExchageDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ExchageDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_ExchageDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ExchageDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ExchageDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_ExchageDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Exchange] (
    [ExchangID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [InputStockID] decimal(18,0) NULL,
    [OutputStockID] decimal(18,0) NULL,
    [InputManagerID] decimal(18,0) NULL,
    [OutputManagerID] decimal(18,0) NULL,
    [InputMoney] decimal(18,4) NULL,
    [OutMoney] decimal(18,4) NULL,
    [OutputDate] datetime NULL,
    [InputDate] datetime NULL,
    [Note] nvarchar(2000) NULL,
    [MeterialType] int NULL,
    [InputType] int NULL,
    [State] int NULL,
    [R_InLogicDepotName] nvarchar(200) NULL,
    [R_InPhyDepotID] decimal(18,0) NULL,
    [R_InPhyDepotName] nvarchar(200) NULL,
    [R_OutLogicDepotName] nvarchar(200) NULL,
    [R_OutPhyDepotName] nvarchar(200) NULL,
    [R_OutPhyDepotID] decimal(18,0) NULL,
    [R_InManagerName] nvarchar(200) NULL,
    [R_InMasterManagerID] decimal(18,0) NULL,
    [R_InMasterManagerName] nvarchar(200) NULL,
    [R_OutManagerName] nvarchar(200) NULL,
    [R_OutMasterManagerID] decimal(18,0) NULL,
    [R_OutMasterManagerName] nvarchar(200) NULL,
    [AccountID] decimal(18,0) NULL,
    [ProvideMode] decimal(18,4) NULL,
    [OldExchangeID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Exchange] @Code nvarchar(200) = NULL, @InputStockID decimal(18,0) = NULL, @OutputStockID decimal(18,0) = NULL, @InputManagerID decimal(18,0) = NULL, @OutputManagerID decimal(18,0) = NULL, @InputMoney decimal(18,4) = NULL, @OutMoney decimal(18,4) = NULL, @OutputDate datetime = NULL, @InputDate datetime = NULL, @Note nvarchar(2000) = NULL, @MeterialType int = NULL, @InputType int = NULL, @State int = NULL, @R_InLogicDepotName nvarchar(200) = NULL, @R_InPhyDepotID decimal(18,0) = NULL, @R_InPhyDepotName nvarchar(200) = NULL, @R_OutLogicDepotName nvarchar(200) = NULL, @R_OutPhyDepotName nvarchar(200) = NULL, @R_OutPhyDepotID decimal(18,0) = NULL, @R_InManagerName nvarchar(200) = NULL, @R_InMasterManagerID decimal(18,0) = NULL, @R_InMasterManagerName nvarchar(200) = NULL, @R_OutManagerName nvarchar(200) = NULL, @R_OutMasterManagerID decimal(18,0) = NULL, @R_OutMasterManagerName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @ProvideMode decimal(18,4) = NULL, @OldExchangeID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_Exchange] ([Code], [InputStockID], [OutputStockID], [InputManagerID], [OutputManagerID], [InputMoney], [OutMoney], [OutputDate], [InputDate], [Note], [MeterialType], [InputType], [State], [R_InLogicDepotName], [R_InPhyDepotID], [R_InPhyDepotName], [R_OutLogicDepotName], [R_OutPhyDepotName], [R_OutPhyDepotID], [R_InManagerName], [R_InMasterManagerID], [R_InMasterManagerName], [R_OutManagerName], [R_OutMasterManagerID], [R_OutMasterManagerName], [AccountID], [ProvideMode], [OldExchangeID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@Code, @InputStockID, @OutputStockID, @InputManagerID, @OutputManagerID, @InputMoney, @OutMoney, @OutputDate, @InputDate, @Note, @MeterialType, @InputType, @State, @R_InLogicDepotName, @R_InPhyDepotID, @R_InPhyDepotName, @R_OutLogicDepotName, @R_OutPhyDepotName, @R_OutPhyDepotID, @R_InManagerName, @R_InMasterManagerID, @R_InMasterManagerName, @R_OutManagerName, @R_OutMasterManagerID, @R_OutMasterManagerName, @AccountID, @ProvideMode, @OldExchangeID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Exchange] @Code nvarchar(200) = NULL, @InputStockID decimal(18,0) = NULL, @OutputStockID decimal(18,0) = NULL, @InputManagerID decimal(18,0) = NULL, @OutputManagerID decimal(18,0) = NULL, @InputMoney decimal(18,4) = NULL, @OutMoney decimal(18,4) = NULL, @OutputDate datetime = NULL, @InputDate datetime = NULL, @Note nvarchar(2000) = NULL, @MeterialType int = NULL, @InputType int = NULL, @State int = NULL, @R_InLogicDepotName nvarchar(200) = NULL, @R_InPhyDepotID decimal(18,0) = NULL, @R_InPhyDepotName nvarchar(200) = NULL, @R_OutLogicDepotName nvarchar(200) = NULL, @R_OutPhyDepotName nvarchar(200) = NULL, @R_OutPhyDepotID decimal(18,0) = NULL, @R_InManagerName nvarchar(200) = NULL, @R_InMasterManagerID decimal(18,0) = NULL, @R_InMasterManagerName nvarchar(200) = NULL, @R_OutManagerName nvarchar(200) = NULL, @R_OutMasterManagerID decimal(18,0) = NULL, @R_OutMasterManagerName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @ProvideMode decimal(18,4) = NULL, @OldExchangeID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @ExchangID decimal(18,0)
AS
UPDATE [Stock_Exchange] SET [Code] = @Code, [InputStockID] = @InputStockID, [OutputStockID] = @OutputStockID, [InputManagerID] = @InputManagerID, [OutputManagerID] = @OutputManagerID, [InputMoney] = @InputMoney, [OutMoney] = @OutMoney, [OutputDate] = @OutputDate, [InputDate] = @InputDate, [Note] = @Note, [MeterialType] = @MeterialType, [InputType] = @InputType, [State] = @State, [R_InLogicDepotName] = @R_InLogicDepotName, [R_InPhyDepotID] = @R_InPhyDepotID, [R_InPhyDepotName] = @R_InPhyDepotName, [R_OutLogicDepotName] = @R_OutLogicDepotName, [R_OutPhyDepotName] = @R_OutPhyDepotName, [R_OutPhyDepotID] = @R_OutPhyDepotID, [R_InManagerName] = @R_InManagerName, [R_InMasterManagerID] = @R_InMasterManagerID, [R_InMasterManagerName] = @R_InMasterManagerName, [R_OutManagerName] = @R_OutManagerName, [R_OutMasterManagerID] = @R_OutMasterManagerID, [R_OutMasterManagerName] = @R_OutMasterManagerName, [AccountID] = @AccountID, [ProvideMode] = @ProvideMode, [OldExchangeID] = @OldExchangeID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [ExchangID] = @ExchangID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Exchange] @ExchangID decimal(18,0)
AS
DELETE FROM [Stock_Exchange] WHERE [ExchangID] = @ExchangID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Exchange] @ExchangID decimal(18,0)
AS
SELECT * FROM [Stock_Exchange] WHERE [ExchangID] = @ExchangID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Exchange] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Exchange]
ELSE
    EXEC ('SELECT * FROM [Stock_Exchange] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ExitInput] (
    [ExitInputID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [InputDate] datetime NULL,
    [UnitName] nvarchar(20) NULL,
    [Money] decimal(18,4) NULL,
    [StockID] decimal(18,0) NULL,
    [StockManagerID] decimal(18,0) NULL,
    [Note] nvarchar(1000) NULL,
    [InputMember] nvarchar(100) NULL,
    [Reson] nvarchar(1000) NULL,
    [ExitInputType] nvarchar(100) NULL,
    [MeterialType] int NULL,
    [R_MasterManagerID] decimal(18,0) NULL,
    [R_MasterManagerName] nvarchar(200) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [R_ProjectID] decimal(18,0) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [AccoutID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [State] int NULL,
    [OldExitInputID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ExitInput] @Code nvarchar(200) = NULL, @InputDate datetime = NULL, @UnitName nvarchar(20) = NULL, @Money decimal(18,4) = NULL, @StockID decimal(18,0) = NULL, @StockManagerID decimal(18,0) = NULL, @Note nvarchar(1000) = NULL, @InputMember nvarchar(100) = NULL, @Reson nvarchar(1000) = NULL, @ExitInputType nvarchar(100) = NULL, @MeterialType int = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @AccoutID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @State int = NULL, @OldExitInputID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_ExitInput] ([Code], [InputDate], [UnitName], [Money], [StockID], [StockManagerID], [Note], [InputMember], [Reson], [ExitInputType], [MeterialType], [R_MasterManagerID], [R_MasterManagerName], [R_ManagerName], [R_ProjectID], [R_ProjectName], [AccoutID], [R_PhyDepotID], [R_LogicDepotName], [R_PhyDepotName], [State], [OldExitInputID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@Code, @InputDate, @UnitName, @Money, @StockID, @StockManagerID, @Note, @InputMember, @Reson, @ExitInputType, @MeterialType, @R_MasterManagerID, @R_MasterManagerName, @R_ManagerName, @R_ProjectID, @R_ProjectName, @AccoutID, @R_PhyDepotID, @R_LogicDepotName, @R_PhyDepotName, @State, @OldExitInputID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ExitInput] @Code nvarchar(200) = NULL, @InputDate datetime = NULL, @UnitName nvarchar(20) = NULL, @Money decimal(18,4) = NULL, @StockID decimal(18,0) = NULL, @StockManagerID decimal(18,0) = NULL, @Note nvarchar(1000) = NULL, @InputMember nvarchar(100) = NULL, @Reson nvarchar(1000) = NULL, @ExitInputType nvarchar(100) = NULL, @MeterialType int = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @AccoutID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @State int = NULL, @OldExitInputID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @ExitInputID decimal(18,0)
AS
UPDATE [Stock_ExitInput] SET [Code] = @Code, [InputDate] = @InputDate, [UnitName] = @UnitName, [Money] = @Money, [StockID] = @StockID, [StockManagerID] = @StockManagerID, [Note] = @Note, [InputMember] = @InputMember, [Reson] = @Reson, [ExitInputType] = @ExitInputType, [MeterialType] = @MeterialType, [R_MasterManagerID] = @R_MasterManagerID, [R_MasterManagerName] = @R_MasterManagerName, [R_ManagerName] = @R_ManagerName, [R_ProjectID] = @R_ProjectID, [R_ProjectName] = @R_ProjectName, [AccoutID] = @AccoutID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogicDepotName] = @R_LogicDepotName, [R_PhyDepotName] = @R_PhyDepotName, [State] = @State, [OldExitInputID] = @OldExitInputID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [ExitInputID] = @ExitInputID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ExitInput] @ExitInputID decimal(18,0)
AS
DELETE FROM [Stock_ExitInput] WHERE [ExitInputID] = @ExitInputID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ExitInput] @ExitInputID decimal(18,0)
AS
SELECT * FROM [Stock_ExitInput] WHERE [ExitInputID] = @ExitInputID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ExitInput] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ExitInput]
ELSE
    EXEC ('SELECT * FROM [Stock_ExitInput] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ExitInputDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExitInputID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [MeterialBreedID] decimal(18,0) NULL,
    [FactoryID] decimal(18,0) NULL,
    [Num] decimal(18,4) NULL,
    [Price] decimal(18,4) NULL,
    [Money] decimal(18,4) NULL,
    [Note] nvarchar(1000) NULL,
    [R_Code] nvarchar(200) NULL,
    [R_ProjectID] decimal(18,0) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [ExitInputDate] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ExitInputDetail] @ExitInputID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @ExitInputDate datetime = NULL
AS
INSERT INTO [Stock_ExitInputDetail] ([ExitInputID], [MeterialID], [MeterialBreedID], [FactoryID], [Num], [Price], [Money], [Note], [R_Code], [R_ProjectID], [R_ProjectName], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_BreedName], [R_FactoryName], [R_FactoryCode], [ExitInputDate])
VALUES (@ExitInputID, @MeterialID, @MeterialBreedID, @FactoryID, @Num, @Price, @Money, @Note, @R_Code, @R_ProjectID, @R_ProjectName, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_BreedName, @R_FactoryName, @R_FactoryCode, @ExitInputDate)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ExitInputDetail] @ExitInputID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @ExitInputDate datetime = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_ExitInputDetail] SET [ExitInputID] = @ExitInputID, [MeterialID] = @MeterialID, [MeterialBreedID] = @MeterialBreedID, [FactoryID] = @FactoryID, [Num] = @Num, [Price] = @Price, [Money] = @Money, [Note] = @Note, [R_Code] = @R_Code, [R_ProjectID] = @R_ProjectID, [R_ProjectName] = @R_ProjectName, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_BreedName] = @R_BreedName, [R_FactoryName] = @R_FactoryName, [R_FactoryCode] = @R_FactoryCode, [ExitInputDate] = @ExitInputDate
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ExitInputDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_ExitInputDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ExitInputDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_ExitInputDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ExitInputDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ExitInputDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_ExitInputDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ExitOutDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExitOutPutID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [Num] decimal(18,4) NULL,
    [Price] decimal(18,4) NULL,
    [Money] decimal(18,4) NULL,
    [Note] nvarchar(1000) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_ExitCode] nvarchar(200) NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderID] decimal(18,0) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_BreedID] decimal(18,0) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_FactoryID] decimal(18,0) NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_ProvideMode] int NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [RealNum] decimal(18,4) NULL,
    [ExitOutPutDate] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ExitOutDetail] @ExitOutPutID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_ExitCode nvarchar(200) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_BreedID decimal(18,0) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryID decimal(18,0) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_ProvideMode int = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @ExitOutPutDate datetime = NULL
AS
INSERT INTO [Stock_ExitOutDetail] ([ExitOutPutID], [MeterialID], [Num], [Price], [Money], [Note], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_ExitCode], [R_ProviderName], [R_ProviderID], [R_ProviderCode], [R_BreedID], [R_BreedName], [R_FactoryID], [R_FactoryName], [R_ProvideMode], [R_FactoryCode], [RealNum], [ExitOutPutDate])
VALUES (@ExitOutPutID, @MeterialID, @Num, @Price, @Money, @Note, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_ExitCode, @R_ProviderName, @R_ProviderID, @R_ProviderCode, @R_BreedID, @R_BreedName, @R_FactoryID, @R_FactoryName, @R_ProvideMode, @R_FactoryCode, @RealNum, @ExitOutPutDate)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ExitOutDetail] @ExitOutPutID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_ExitCode nvarchar(200) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderID decimal(18,0) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_BreedID decimal(18,0) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryID decimal(18,0) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_ProvideMode int = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @ExitOutPutDate datetime = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_ExitOutDetail] SET [ExitOutPutID] = @ExitOutPutID, [MeterialID] = @MeterialID, [Num] = @Num, [Price] = @Price, [Money] = @Money, [Note] = @Note, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_ExitCode] = @R_ExitCode, [R_ProviderName] = @R_ProviderName, [R_ProviderID] = @R_ProviderID, [R_ProviderCode] = @R_ProviderCode, [R_BreedID] = @R_BreedID, [R_BreedName] = @R_BreedName, [R_FactoryID] = @R_FactoryID, [R_FactoryName] = @R_FactoryName, [R_ProvideMode] = @R_ProvideMode, [R_FactoryCode] = @R_FactoryCode, [RealNum] = @RealNum, [ExitOutPutDate] = @ExitOutPutDate
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ExitOutDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_ExitOutDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ExitOutDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_ExitOutDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ExitOutDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ExitOutDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_ExitOutDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ExitOutput] (
    [ExitOutputID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Code] nvarchar(200) NULL,
    [OutDate] datetime NULL,
    [LogicStockID] decimal(18,0) NULL,
    [ProviderID] decimal(18,0) NULL,
    [ManagerID] decimal(18,0) NULL,
    [Money] decimal(18,4) NULL,
    [ExitType] nvarchar(100) NULL,
    [Reason] nvarchar(500) NULL,
    [MeterialType] int NULL,
    [Note] nvarchar(1000) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [R_MasterManagerID] decimal(18,0) NULL,
    [R_MasterManagerName] nvarchar(200) NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [AccountID] decimal(18,0) NULL,
    [ProvideMode] int NULL,
    [State] int NULL,
    [OutExitOutPutID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ExitOutput] @Code nvarchar(200) = NULL, @OutDate datetime = NULL, @LogicStockID decimal(18,0) = NULL, @ProviderID decimal(18,0) = NULL, @ManagerID decimal(18,0) = NULL, @Money decimal(18,4) = NULL, @ExitType nvarchar(100) = NULL, @Reason nvarchar(500) = NULL, @MeterialType int = NULL, @Note nvarchar(1000) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @ProvideMode int = NULL, @State int = NULL, @OutExitOutPutID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_ExitOutput] ([Code], [OutDate], [LogicStockID], [ProviderID], [ManagerID], [Money], [ExitType], [Reason], [MeterialType], [Note], [R_LogicDepotName], [R_PhyDepotName], [R_PhyDepotID], [R_ManagerName], [R_MasterManagerID], [R_MasterManagerName], [R_ProviderName], [R_ProviderCode], [AccountID], [ProvideMode], [State], [OutExitOutPutID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@Code, @OutDate, @LogicStockID, @ProviderID, @ManagerID, @Money, @ExitType, @Reason, @MeterialType, @Note, @R_LogicDepotName, @R_PhyDepotName, @R_PhyDepotID, @R_ManagerName, @R_MasterManagerID, @R_MasterManagerName, @R_ProviderName, @R_ProviderCode, @AccountID, @ProvideMode, @State, @OutExitOutPutID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ExitOutput] @Code nvarchar(200) = NULL, @OutDate datetime = NULL, @LogicStockID decimal(18,0) = NULL, @ProviderID decimal(18,0) = NULL, @ManagerID decimal(18,0) = NULL, @Money decimal(18,4) = NULL, @ExitType nvarchar(100) = NULL, @Reason nvarchar(500) = NULL, @MeterialType int = NULL, @Note nvarchar(1000) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @ProvideMode int = NULL, @State int = NULL, @OutExitOutPutID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @ExitOutputID decimal(18,0)
AS
UPDATE [Stock_ExitOutput] SET [Code] = @Code, [OutDate] = @OutDate, [LogicStockID] = @LogicStockID, [ProviderID] = @ProviderID, [ManagerID] = @ManagerID, [Money] = @Money, [ExitType] = @ExitType, [Reason] = @Reason, [MeterialType] = @MeterialType, [Note] = @Note, [R_LogicDepotName] = @R_LogicDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_PhyDepotID] = @R_PhyDepotID, [R_ManagerName] = @R_ManagerName, [R_MasterManagerID] = @R_MasterManagerID, [R_MasterManagerName] = @R_MasterManagerName, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [AccountID] = @AccountID, [ProvideMode] = @ProvideMode, [State] = @State, [OutExitOutPutID] = @OutExitOutPutID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [ExitOutputID] = @ExitOutputID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ExitOutput] @ExitOutputID decimal(18,0)
AS
DELETE FROM [Stock_ExitOutput] WHERE [ExitOutputID] = @ExitOutputID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ExitOutput] @ExitOutputID decimal(18,0)
AS
SELECT * FROM [Stock_ExitOutput] WHERE [ExitOutputID] = @ExitOutputID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ExitOutput] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ExitOutput]
ELSE
    EXEC ('SELECT * FROM [Stock_ExitOutput] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_MeterialDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterialID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [AccountID] decimal(18,0) NULL,
    [InputNum] decimal(18,4) NULL,
    [InputMoney] decimal(18,4) NULL,
    [InputPrice] decimal(18,4) NULL,
    [ExchangeInputNum] decimal(18,4) NULL,
    [ExchangeInputMoney] decimal(18,4) NULL,
    [ExchangeInputPrice] decimal(18,4) NULL,
    [ExchangeOutPutNum] decimal(18,4) NULL,
    [ExchangeOutPutMoney] decimal(18,4) NULL,
    [ExchangeOutPrice] decimal(18,4) NULL,
    [StorePrice] decimal(18,4) NULL,
    [StoreNum] decimal(18,4) NULL,
    [StoreMoney] decimal(18,4) NULL,
    [ExitNum] decimal(18,4) NULL,
    [ExitMoney] decimal(18,4) NULL,
    [ExitPrice] decimal(18,4) NULL,
    [UseNum] decimal(18,4) NULL,
    [UseMoney] decimal(18,4) NULL,
    [UsePrice] decimal(18,4) NULL,
    [WearNum] decimal(18,4) NULL,
    [WearMoney] decimal(18,4) NULL,
    [WearPrice] decimal(18,4) NULL,
    [IsHC] decimal(18,0) NULL,
    [IsZL] int NULL,
    [StockID] int NULL,
    [R_AccountYear] int NULL,
    [R_AccountMonth] int NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_PhisicsDepotID] decimal(18,0) NULL,
    [R_PhisicsName] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_MeterialDetail] @MeterialID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @AccountID decimal(18,0) = NULL, @InputNum decimal(18,4) = NULL, @InputMoney decimal(18,4) = NULL, @InputPrice decimal(18,4) = NULL, @ExchangeInputNum decimal(18,4) = NULL, @ExchangeInputMoney decimal(18,4) = NULL, @ExchangeInputPrice decimal(18,4) = NULL, @ExchangeOutPutNum decimal(18,4) = NULL, @ExchangeOutPutMoney decimal(18,4) = NULL, @ExchangeOutPrice decimal(18,4) = NULL, @StorePrice decimal(18,4) = NULL, @StoreNum decimal(18,4) = NULL, @StoreMoney decimal(18,4) = NULL, @ExitNum decimal(18,4) = NULL, @ExitMoney decimal(18,4) = NULL, @ExitPrice decimal(18,4) = NULL, @UseNum decimal(18,4) = NULL, @UseMoney decimal(18,4) = NULL, @UsePrice decimal(18,4) = NULL, @WearNum decimal(18,4) = NULL, @WearMoney decimal(18,4) = NULL, @WearPrice decimal(18,4) = NULL, @IsHC decimal(18,0) = NULL, @IsZL int = NULL, @StockID int = NULL, @R_AccountYear int = NULL, @R_AccountMonth int = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhisicsDepotID decimal(18,0) = NULL, @R_PhisicsName nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL
AS
INSERT INTO [Stock_MeterialDetail] ([MeterialID], [MeterialTypeID], [AccountID], [InputNum], [InputMoney], [InputPrice], [ExchangeInputNum], [ExchangeInputMoney], [ExchangeInputPrice], [ExchangeOutPutNum], [ExchangeOutPutMoney], [ExchangeOutPrice], [StorePrice], [StoreNum], [StoreMoney], [ExitNum], [ExitMoney], [ExitPrice], [UseNum], [UseMoney], [UsePrice], [WearNum], [WearMoney], [WearPrice], [IsHC], [IsZL], [StockID], [R_AccountYear], [R_AccountMonth], [R_MeterialName], [R_MeterialCode], [R_MeterialTypeName], [R_MeterialTypeCode], [R_LogicDepotName], [R_PhisicsDepotID], [R_PhisicsName], [R_Unit])
VALUES (@MeterialID, @MeterialTypeID, @AccountID, @InputNum, @InputMoney, @InputPrice, @ExchangeInputNum, @ExchangeInputMoney, @ExchangeInputPrice, @ExchangeOutPutNum, @ExchangeOutPutMoney, @ExchangeOutPrice, @StorePrice, @StoreNum, @StoreMoney, @ExitNum, @ExitMoney, @ExitPrice, @UseNum, @UseMoney, @UsePrice, @WearNum, @WearMoney, @WearPrice, @IsHC, @IsZL, @StockID, @R_AccountYear, @R_AccountMonth, @R_MeterialName, @R_MeterialCode, @R_MeterialTypeName, @R_MeterialTypeCode, @R_LogicDepotName, @R_PhisicsDepotID, @R_PhisicsName, @R_Unit)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_MeterialDetail] @MeterialID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @AccountID decimal(18,0) = NULL, @InputNum decimal(18,4) = NULL, @InputMoney decimal(18,4) = NULL, @InputPrice decimal(18,4) = NULL, @ExchangeInputNum decimal(18,4) = NULL, @ExchangeInputMoney decimal(18,4) = NULL, @ExchangeInputPrice decimal(18,4) = NULL, @ExchangeOutPutNum decimal(18,4) = NULL, @ExchangeOutPutMoney decimal(18,4) = NULL, @ExchangeOutPrice decimal(18,4) = NULL, @StorePrice decimal(18,4) = NULL, @StoreNum decimal(18,4) = NULL, @StoreMoney decimal(18,4) = NULL, @ExitNum decimal(18,4) = NULL, @ExitMoney decimal(18,4) = NULL, @ExitPrice decimal(18,4) = NULL, @UseNum decimal(18,4) = NULL, @UseMoney decimal(18,4) = NULL, @UsePrice decimal(18,4) = NULL, @WearNum decimal(18,4) = NULL, @WearMoney decimal(18,4) = NULL, @WearPrice decimal(18,4) = NULL, @IsHC decimal(18,0) = NULL, @IsZL int = NULL, @StockID int = NULL, @R_AccountYear int = NULL, @R_AccountMonth int = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhisicsDepotID decimal(18,0) = NULL, @R_PhisicsName nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_MeterialDetail] SET [MeterialID] = @MeterialID, [MeterialTypeID] = @MeterialTypeID, [AccountID] = @AccountID, [InputNum] = @InputNum, [InputMoney] = @InputMoney, [InputPrice] = @InputPrice, [ExchangeInputNum] = @ExchangeInputNum, [ExchangeInputMoney] = @ExchangeInputMoney, [ExchangeInputPrice] = @ExchangeInputPrice, [ExchangeOutPutNum] = @ExchangeOutPutNum, [ExchangeOutPutMoney] = @ExchangeOutPutMoney, [ExchangeOutPrice] = @ExchangeOutPrice, [StorePrice] = @StorePrice, [StoreNum] = @StoreNum, [StoreMoney] = @StoreMoney, [ExitNum] = @ExitNum, [ExitMoney] = @ExitMoney, [ExitPrice] = @ExitPrice, [UseNum] = @UseNum, [UseMoney] = @UseMoney, [UsePrice] = @UsePrice, [WearNum] = @WearNum, [WearMoney] = @WearMoney, [WearPrice] = @WearPrice, [IsHC] = @IsHC, [IsZL] = @IsZL, [StockID] = @StockID, [R_AccountYear] = @R_AccountYear, [R_AccountMonth] = @R_AccountMonth, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_LogicDepotName] = @R_LogicDepotName, [R_PhisicsDepotID] = @R_PhisicsDepotID, [R_PhisicsName] = @R_PhisicsName, [R_Unit] = @R_Unit
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_MeterialDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_MeterialDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_MeterialDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_MeterialDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_MeterialDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_MeterialDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_MeterialDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_OutDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OutPutID] decimal(18,0) NULL,
    [MeterialID] decimal(18,0) NULL,
    [Num] decimal(18,4) NULL,
    [Price] decimal(18,4) NULL,
    [Money] decimal(18,4) NULL,
    [Note] nvarchar(1000) NULL,
    [R_Code] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_ProjectID] decimal(18,0) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [MeterialBreedID] decimal(18,0) NULL,
    [FactoryID] decimal(18,0) NULL,
    [R_BreedName] nvarchar(200) NULL,
    [R_FactoryName] nvarchar(200) NULL,
    [R_FactoryCode] nvarchar(200) NULL,
    [RealNum] decimal(18,4) NULL,
    [OutputDate] datetime NULL,
    [R_PurposeType] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_OutDetail] @OutPutID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @OutputDate datetime = NULL, @R_PurposeType nvarchar(200) = NULL
AS
INSERT INTO [Stock_OutDetail] ([OutPutID], [MeterialID], [Num], [Price], [Money], [Note], [R_Code], [R_Unit], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_ProjectID], [R_ProjectName], [MeterialBreedID], [FactoryID], [R_BreedName], [R_FactoryName], [R_FactoryCode], [RealNum], [OutputDate], [R_PurposeType])
VALUES (@OutPutID, @MeterialID, @Num, @Price, @Money, @Note, @R_Code, @R_Unit, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_ProjectID, @R_ProjectName, @MeterialBreedID, @FactoryID, @R_BreedName, @R_FactoryName, @R_FactoryCode, @RealNum, @OutputDate, @R_PurposeType)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_OutDetail] @OutPutID decimal(18,0) = NULL, @MeterialID decimal(18,0) = NULL, @Num decimal(18,4) = NULL, @Price decimal(18,4) = NULL, @Money decimal(18,4) = NULL, @Note nvarchar(1000) = NULL, @R_Code nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @MeterialBreedID decimal(18,0) = NULL, @FactoryID decimal(18,0) = NULL, @R_BreedName nvarchar(200) = NULL, @R_FactoryName nvarchar(200) = NULL, @R_FactoryCode nvarchar(200) = NULL, @RealNum decimal(18,4) = NULL, @OutputDate datetime = NULL, @R_PurposeType nvarchar(200) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_OutDetail] SET [OutPutID] = @OutPutID, [MeterialID] = @MeterialID, [Num] = @Num, [Price] = @Price, [Money] = @Money, [Note] = @Note, [R_Code] = @R_Code, [R_Unit] = @R_Unit, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_ProjectID] = @R_ProjectID, [R_ProjectName] = @R_ProjectName, [MeterialBreedID] = @MeterialBreedID, [FactoryID] = @FactoryID, [R_BreedName] = @R_BreedName, [R_FactoryName] = @R_FactoryName, [R_FactoryCode] = @R_FactoryCode, [RealNum] = @RealNum, [OutputDate] = @OutputDate, [R_PurposeType] = @R_PurposeType
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_OutDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_OutDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_OutDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_OutDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_OutDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_OutDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_OutDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Output] (
    [OutputID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StockDepotID] decimal(18,0) NULL,
    [Code] nvarchar(200) NULL,
    [OutDate] datetime NULL,
    [UseUnit] nvarchar(200) NULL,
    [ProjectID] decimal(18,0) NULL,
    [MeterialType] int NULL,
    [OutMode] int NULL,
    [OutMoney] decimal(18,4) NULL,
    [UseMember] nvarchar(200) NULL,
    [StockManagerID] decimal(18,0) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [R_MasterManageID] decimal(18,0) NULL,
    [R_MasterManageName] nvarchar(200) NULL,
    [AccountID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [State] int NULL,
    [OldOutputID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [PurposeType] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Output] @StockDepotID decimal(18,0) = NULL, @Code nvarchar(200) = NULL, @OutDate datetime = NULL, @UseUnit nvarchar(200) = NULL, @ProjectID decimal(18,0) = NULL, @MeterialType int = NULL, @OutMode int = NULL, @OutMoney decimal(18,4) = NULL, @UseMember nvarchar(200) = NULL, @StockManagerID decimal(18,0) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_MasterManageID decimal(18,0) = NULL, @R_MasterManageName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @State int = NULL, @OldOutputID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @PurposeType nvarchar(200) = NULL
AS
INSERT INTO [Stock_Output] ([StockDepotID], [Code], [OutDate], [UseUnit], [ProjectID], [MeterialType], [OutMode], [OutMoney], [UseMember], [StockManagerID], [R_ManagerName], [R_ProjectName], [R_MasterManageID], [R_MasterManageName], [AccountID], [R_PhyDepotID], [R_PhyDepotName], [R_LogincDepotName], [State], [OldOutputID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [PurposeType])
VALUES (@StockDepotID, @Code, @OutDate, @UseUnit, @ProjectID, @MeterialType, @OutMode, @OutMoney, @UseMember, @StockManagerID, @R_ManagerName, @R_ProjectName, @R_MasterManageID, @R_MasterManageName, @AccountID, @R_PhyDepotID, @R_PhyDepotName, @R_LogincDepotName, @State, @OldOutputID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @PurposeType)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Output] @StockDepotID decimal(18,0) = NULL, @Code nvarchar(200) = NULL, @OutDate datetime = NULL, @UseUnit nvarchar(200) = NULL, @ProjectID decimal(18,0) = NULL, @MeterialType int = NULL, @OutMode int = NULL, @OutMoney decimal(18,4) = NULL, @UseMember nvarchar(200) = NULL, @StockManagerID decimal(18,0) = NULL, @R_ManagerName nvarchar(200) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_MasterManageID decimal(18,0) = NULL, @R_MasterManageName nvarchar(200) = NULL, @AccountID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @State int = NULL, @OldOutputID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @PurposeType nvarchar(200) = NULL, @OutputID decimal(18,0)
AS
UPDATE [Stock_Output] SET [StockDepotID] = @StockDepotID, [Code] = @Code, [OutDate] = @OutDate, [UseUnit] = @UseUnit, [ProjectID] = @ProjectID, [MeterialType] = @MeterialType, [OutMode] = @OutMode, [OutMoney] = @OutMoney, [UseMember] = @UseMember, [StockManagerID] = @StockManagerID, [R_ManagerName] = @R_ManagerName, [R_ProjectName] = @R_ProjectName, [R_MasterManageID] = @R_MasterManageID, [R_MasterManageName] = @R_MasterManageName, [AccountID] = @AccountID, [R_PhyDepotID] = @R_PhyDepotID, [R_PhyDepotName] = @R_PhyDepotName, [R_LogincDepotName] = @R_LogincDepotName, [State] = @State, [OldOutputID] = @OldOutputID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [PurposeType] = @PurposeType
WHERE [OutputID] = @OutputID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Output] @OutputID decimal(18,0)
AS
DELETE FROM [Stock_Output] WHERE [OutputID] = @OutputID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Output] @OutputID decimal(18,0)
AS
SELECT * FROM [Stock_Output] WHERE [OutputID] = @OutputID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Output] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Output]
ELSE
    EXEC ('SELECT * FROM [Stock_Output] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_ProviderDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProviderID] decimal(18,0) NULL,
    [AccountID] decimal(18,0) NULL,
    [MoneyByMonth] decimal(18,4) NULL,
    [TotalMoney] decimal(18,4) NULL,
    [R_AccountYear] int NULL,
    [R_AccountMonth] int NULL,
    [R_ProviderName] nvarchar(200) NULL,
    [R_ProviderCode] nvarchar(200) NULL,
    [R_LinkManName] nvarchar(200) NULL,
    [R_LinkManTel] nvarchar(200) NULL,
    [R_LinkManID] decimal(18,0) NULL,
    [StockID] decimal(18,0) NULL,
    [R_StockName] nvarchar(200) NULL,
    [R_StockCode] nvarchar(200) NULL,
    [R_PhysicsName] nvarchar(200) NULL,
    [R_PhysicsID] decimal(18,0) NULL,
    [R_PhysicsCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_ProviderDetail] @ProviderID decimal(18,0) = NULL, @AccountID decimal(18,0) = NULL, @MoneyByMonth decimal(18,4) = NULL, @TotalMoney decimal(18,4) = NULL, @R_AccountYear int = NULL, @R_AccountMonth int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_LinkManName nvarchar(200) = NULL, @R_LinkManTel nvarchar(200) = NULL, @R_LinkManID decimal(18,0) = NULL, @StockID decimal(18,0) = NULL, @R_StockName nvarchar(200) = NULL, @R_StockCode nvarchar(200) = NULL, @R_PhysicsName nvarchar(200) = NULL, @R_PhysicsID decimal(18,0) = NULL, @R_PhysicsCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_ProviderDetail] ([ProviderID], [AccountID], [MoneyByMonth], [TotalMoney], [R_AccountYear], [R_AccountMonth], [R_ProviderName], [R_ProviderCode], [R_LinkManName], [R_LinkManTel], [R_LinkManID], [StockID], [R_StockName], [R_StockCode], [R_PhysicsName], [R_PhysicsID], [R_PhysicsCode])
VALUES (@ProviderID, @AccountID, @MoneyByMonth, @TotalMoney, @R_AccountYear, @R_AccountMonth, @R_ProviderName, @R_ProviderCode, @R_LinkManName, @R_LinkManTel, @R_LinkManID, @StockID, @R_StockName, @R_StockCode, @R_PhysicsName, @R_PhysicsID, @R_PhysicsCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_ProviderDetail] @ProviderID decimal(18,0) = NULL, @AccountID decimal(18,0) = NULL, @MoneyByMonth decimal(18,4) = NULL, @TotalMoney decimal(18,4) = NULL, @R_AccountYear int = NULL, @R_AccountMonth int = NULL, @R_ProviderName nvarchar(200) = NULL, @R_ProviderCode nvarchar(200) = NULL, @R_LinkManName nvarchar(200) = NULL, @R_LinkManTel nvarchar(200) = NULL, @R_LinkManID decimal(18,0) = NULL, @StockID decimal(18,0) = NULL, @R_StockName nvarchar(200) = NULL, @R_StockCode nvarchar(200) = NULL, @R_PhysicsName nvarchar(200) = NULL, @R_PhysicsID decimal(18,0) = NULL, @R_PhysicsCode nvarchar(200) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_ProviderDetail] SET [ProviderID] = @ProviderID, [AccountID] = @AccountID, [MoneyByMonth] = @MoneyByMonth, [TotalMoney] = @TotalMoney, [R_AccountYear] = @R_AccountYear, [R_AccountMonth] = @R_AccountMonth, [R_ProviderName] = @R_ProviderName, [R_ProviderCode] = @R_ProviderCode, [R_LinkManName] = @R_LinkManName, [R_LinkManTel] = @R_LinkManTel, [R_LinkManID] = @R_LinkManID, [StockID] = @StockID, [R_StockName] = @R_StockName, [R_StockCode] = @R_StockCode, [R_PhysicsName] = @R_PhysicsName, [R_PhysicsID] = @R_PhysicsID, [R_PhysicsCode] = @R_PhysicsCode
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_ProviderDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_ProviderDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_ProviderDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_ProviderDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_ProviderDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_ProviderDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_ProviderDetail] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_Wear] (
    [WearID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StockID] decimal(18,0) NULL,
    [MeterialType] int NULL,
    [WearMoney] decimal(18,4) NULL,
    [WearUnit] nvarchar(500) NULL,
    [WearMember] nvarchar(500) NULL,
    [CompensateMoney] decimal(18,4) NULL,
    [WearReson] nvarchar(500) NULL,
    [WearType] nvarchar(50) NULL,
    [Code] nvarchar(50) NULL,
    [Note] nvarchar(2000) NULL,
    [ManagerID] decimal(18,0) NULL,
    [ProcessMember] nvarchar(500) NULL,
    [DiffMoney] decimal(18,4) NULL,
    [AccountID] decimal(18,0) NULL,
    [R_LogicDepotName] nvarchar(200) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MasterManagerID] decimal(18,0) NULL,
    [R_MasterManagerName] nvarchar(200) NULL,
    [R_ManagerName] nvarchar(200) NULL,
    [ProjectId] decimal(18,0) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [State] int NULL,
    [OutWearID] decimal(18,0) NULL,
    [MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_Wear] @StockID decimal(18,0) = NULL, @MeterialType int = NULL, @WearMoney decimal(18,4) = NULL, @WearUnit nvarchar(500) = NULL, @WearMember nvarchar(500) = NULL, @CompensateMoney decimal(18,4) = NULL, @WearReson nvarchar(500) = NULL, @WearType nvarchar(50) = NULL, @Code nvarchar(50) = NULL, @Note nvarchar(2000) = NULL, @ManagerID decimal(18,0) = NULL, @ProcessMember nvarchar(500) = NULL, @DiffMoney decimal(18,4) = NULL, @AccountID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @ProjectId decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @State int = NULL, @OutWearID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL
AS
INSERT INTO [Stock_Wear] ([StockID], [MeterialType], [WearMoney], [WearUnit], [WearMember], [CompensateMoney], [WearReson], [WearType], [Code], [Note], [ManagerID], [ProcessMember], [DiffMoney], [AccountID], [R_LogicDepotName], [R_PhyDepotID], [R_PhyDepotName], [R_MasterManagerID], [R_MasterManagerName], [R_ManagerName], [ProjectId], [R_ProjectName], [State], [OutWearID], [MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode])
VALUES (@StockID, @MeterialType, @WearMoney, @WearUnit, @WearMember, @CompensateMoney, @WearReson, @WearType, @Code, @Note, @ManagerID, @ProcessMember, @DiffMoney, @AccountID, @R_LogicDepotName, @R_PhyDepotID, @R_PhyDepotName, @R_MasterManagerID, @R_MasterManagerName, @R_ManagerName, @ProjectId, @R_ProjectName, @State, @OutWearID, @MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_Wear] @StockID decimal(18,0) = NULL, @MeterialType int = NULL, @WearMoney decimal(18,4) = NULL, @WearUnit nvarchar(500) = NULL, @WearMember nvarchar(500) = NULL, @CompensateMoney decimal(18,4) = NULL, @WearReson nvarchar(500) = NULL, @WearType nvarchar(50) = NULL, @Code nvarchar(50) = NULL, @Note nvarchar(2000) = NULL, @ManagerID decimal(18,0) = NULL, @ProcessMember nvarchar(500) = NULL, @DiffMoney decimal(18,4) = NULL, @AccountID decimal(18,0) = NULL, @R_LogicDepotName nvarchar(200) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MasterManagerID decimal(18,0) = NULL, @R_MasterManagerName nvarchar(200) = NULL, @R_ManagerName nvarchar(200) = NULL, @ProjectId decimal(18,0) = NULL, @R_ProjectName nvarchar(200) = NULL, @State int = NULL, @OutWearID decimal(18,0) = NULL, @MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @WearID decimal(18,0)
AS
UPDATE [Stock_Wear] SET [StockID] = @StockID, [MeterialType] = @MeterialType, [WearMoney] = @WearMoney, [WearUnit] = @WearUnit, [WearMember] = @WearMember, [CompensateMoney] = @CompensateMoney, [WearReson] = @WearReson, [WearType] = @WearType, [Code] = @Code, [Note] = @Note, [ManagerID] = @ManagerID, [ProcessMember] = @ProcessMember, [DiffMoney] = @DiffMoney, [AccountID] = @AccountID, [R_LogicDepotName] = @R_LogicDepotName, [R_PhyDepotID] = @R_PhyDepotID, [R_PhyDepotName] = @R_PhyDepotName, [R_MasterManagerID] = @R_MasterManagerID, [R_MasterManagerName] = @R_MasterManagerName, [R_ManagerName] = @R_ManagerName, [ProjectId] = @ProjectId, [R_ProjectName] = @R_ProjectName, [State] = @State, [OutWearID] = @OutWearID, [MeterialTypeID] = @MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode
WHERE [WearID] = @WearID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_Wear] @WearID decimal(18,0)
AS
DELETE FROM [Stock_Wear] WHERE [WearID] = @WearID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_Wear] @WearID decimal(18,0)
AS
SELECT * FROM [Stock_Wear] WHERE [WearID] = @WearID
GO
CREATE PROCEDURE [dbo].[Select_Stock_Wear] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_Wear]
ELSE
    EXEC ('SELECT * FROM [Stock_Wear] WHERE ' + @Where)
GO
CREATE TABLE [dbo].[Stock_WearDetail] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MeterialID] decimal(18,0) NULL,
    [WearNum] decimal(18,4) NULL,
    [PayNum] decimal(18,4) NULL,
    [WearPrice] decimal(18,4) NULL,
    [PayPrice] decimal(18,4) NULL,
    [WearID] decimal(18,0) NULL,
    [R_MeterialName] nvarchar(200) NULL,
    [R_MeterialCode] nvarchar(200) NULL,
    [R_IsTurnOverMeterial] int NULL,
    [R_LogicDepotID] decimal(18,0) NULL,
    [R_PhyDepotID] decimal(18,0) NULL,
    [R_LogincDepotName] nvarchar(200) NULL,
    [R_PhyDepotName] nvarchar(200) NULL,
    [R_MeterialTypeID] decimal(18,0) NULL,
    [R_MeterialTypeName] nvarchar(200) NULL,
    [R_MeterialTypeCode] nvarchar(200) NULL,
    [R_Unit] nvarchar(200) NULL,
    [R_Code] nvarchar(200) NULL,
    [R_ProjectName] nvarchar(200) NULL,
    [R_ProjectID] decimal(18,0) NULL,
    [WearMoney] AS (CONVERT(decimal(18,4), [WearNum]*[WearPrice])),
    [PayMoney] AS (CONVERT(decimal(18,4), [PayNum]*[PayPrice])),
    [DiffNum] AS (CONVERT(decimal(18,4), [WearNum]-[PayNum])),
    [DiffMoney] AS (CONVERT(decimal(18,4), [WearNum]*[WearPrice]-[PayNum]*[PayPrice]))
)
GO
CREATE PROCEDURE [dbo].[Insert_Stock_WearDetail] @MeterialID decimal(18,0) = NULL, @WearNum decimal(18,4) = NULL, @PayNum decimal(18,4) = NULL, @WearPrice decimal(18,4) = NULL, @PayPrice decimal(18,4) = NULL, @WearID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL
AS
INSERT INTO [Stock_WearDetail] ([MeterialID], [WearNum], [PayNum], [WearPrice], [PayPrice], [WearID], [R_MeterialName], [R_MeterialCode], [R_IsTurnOverMeterial], [R_LogicDepotID], [R_PhyDepotID], [R_LogincDepotName], [R_PhyDepotName], [R_MeterialTypeID], [R_MeterialTypeName], [R_MeterialTypeCode], [R_Unit], [R_Code], [R_ProjectName], [R_ProjectID])
VALUES (@MeterialID, @WearNum, @PayNum, @WearPrice, @PayPrice, @WearID, @R_MeterialName, @R_MeterialCode, @R_IsTurnOverMeterial, @R_LogicDepotID, @R_PhyDepotID, @R_LogincDepotName, @R_PhyDepotName, @R_MeterialTypeID, @R_MeterialTypeName, @R_MeterialTypeCode, @R_Unit, @R_Code, @R_ProjectName, @R_ProjectID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_Stock_WearDetail] @MeterialID decimal(18,0) = NULL, @WearNum decimal(18,4) = NULL, @PayNum decimal(18,4) = NULL, @WearPrice decimal(18,4) = NULL, @PayPrice decimal(18,4) = NULL, @WearID decimal(18,0) = NULL, @R_MeterialName nvarchar(200) = NULL, @R_MeterialCode nvarchar(200) = NULL, @R_IsTurnOverMeterial int = NULL, @R_LogicDepotID decimal(18,0) = NULL, @R_PhyDepotID decimal(18,0) = NULL, @R_LogincDepotName nvarchar(200) = NULL, @R_PhyDepotName nvarchar(200) = NULL, @R_MeterialTypeID decimal(18,0) = NULL, @R_MeterialTypeName nvarchar(200) = NULL, @R_MeterialTypeCode nvarchar(200) = NULL, @R_Unit nvarchar(200) = NULL, @R_Code nvarchar(200) = NULL, @R_ProjectName nvarchar(200) = NULL, @R_ProjectID decimal(18,0) = NULL, @ItemID decimal(18,0)
AS
UPDATE [Stock_WearDetail] SET [MeterialID] = @MeterialID, [WearNum] = @WearNum, [PayNum] = @PayNum, [WearPrice] = @WearPrice, [PayPrice] = @PayPrice, [WearID] = @WearID, [R_MeterialName] = @R_MeterialName, [R_MeterialCode] = @R_MeterialCode, [R_IsTurnOverMeterial] = @R_IsTurnOverMeterial, [R_LogicDepotID] = @R_LogicDepotID, [R_PhyDepotID] = @R_PhyDepotID, [R_LogincDepotName] = @R_LogincDepotName, [R_PhyDepotName] = @R_PhyDepotName, [R_MeterialTypeID] = @R_MeterialTypeID, [R_MeterialTypeName] = @R_MeterialTypeName, [R_MeterialTypeCode] = @R_MeterialTypeCode, [R_Unit] = @R_Unit, [R_Code] = @R_Code, [R_ProjectName] = @R_ProjectName, [R_ProjectID] = @R_ProjectID
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_Stock_WearDetail] @ItemID decimal(18,0)
AS
DELETE FROM [Stock_WearDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_Stock_WearDetail] @ItemID decimal(18,0)
AS
SELECT * FROM [Stock_WearDetail] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_Stock_WearDetail] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [Stock_WearDetail]
ELSE
    EXEC ('SELECT * FROM [Stock_WearDetail] WHERE ' + @Where)
GO
-- 付款 (T7 供应商对账的已付金额)
CREATE TABLE [dbo].[stock_payment] (
    [PaymentID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [providerid] decimal(18,0) NULL,
    [projectid] int NULL,
    [price] decimal(18,4) NULL,
    [paydate] datetime NULL,
    [note] nvarchar(1000) NULL
)
GO
-- 月结与报表 T1 的物资收发存: 各单据已过账的明细, 按仓库与物资汇总 @BeginDate..@EndDate (含两端) 的发生数;
-- 结存为现存量减去期末以后的发生数. 两个参数 (月结): 每个库存行一行; @Layer > 0 (T1): 物资类别树, 类别行 (IsType=1) 汇总其编码下的物资,
-- 其后是该类别的物资行 (IsType=0); @StockID (0 为全部仓库), @MeterialTypeCode (类别编码前缀), @ProjectID (工程所关联的仓库) 筛选
CREATE PROCEDURE [dbo].[Stock_Stat] @BeginDate datetime, @EndDate datetime, @StockID decimal(18,0) = 0, @MeterialTypeCode nvarchar(200) = '', @ProjectID int = NULL, @Layer int = 0
AS
SET NOCOUNT ON
-- 发生数按对库存的增减记符号: 1 入库 (退货出库冲减), 2 退料入库, 3 调入, 4 调出, 5 领用出库, 6 盘点差异; IsLater = 期末以后
CREATE TABLE #m ([DepotID] decimal(18,0), [MeterialID] decimal(18,0), [Kind] int, [IsLater] int, [Num] decimal(18,4), [Money] decimal(18,4))
INSERT INTO #m SELECT i.LogicDepotID, d.MeterialID, 1, CASE WHEN datediff(d, @EndDate, i.InputDate) > 0 THEN 1 ELSE 0 END, ISNULL(d.Num, 0), ISNULL(d.[Money], 0)
    FROM Stock_InputDetail d JOIN Stock_Input i ON i.InputID = d.InputID WHERE i.State = 1 AND datediff(d, @BeginDate, i.InputDate) >= 0
INSERT INTO #m SELECT o.LogicStockID, d.MeterialID, 1, CASE WHEN datediff(d, @EndDate, o.OutDate) > 0 THEN 1 ELSE 0 END, 0 - ISNULL(d.Num, 0), 0 - ISNULL(d.[Money], 0)
    FROM Stock_ExitOutDetail d JOIN Stock_ExitOutput o ON o.ExitOutputID = d.ExitOutPutID WHERE o.State = 1 AND datediff(d, @BeginDate, o.OutDate) >= 0
INSERT INTO #m SELECT e.StockID, d.MeterialID, 2, CASE WHEN datediff(d, @EndDate, e.InputDate) > 0 THEN 1 ELSE 0 END, ISNULL(d.Num, 0), ISNULL(d.[Money], 0)
    FROM Stock_ExitInputDetail d JOIN Stock_ExitInput e ON e.ExitInputID = d.ExitInputID WHERE e.State = 1 AND datediff(d, @BeginDate, e.InputDate) >= 0
INSERT INTO #m SELECT x.InputStockID, d.MeterialID, 3, CASE WHEN datediff(d, @EndDate, x.InputDate) > 0 THEN 1 ELSE 0 END, ISNULL(d.ExchangeNum, 0), ISNULL(d.InputMoney, 0)
    FROM Stock_ExchageDetail d JOIN Stock_Exchange x ON x.ExchangID = d.ExchangeID WHERE x.State = 2 AND datediff(d, @BeginDate, x.InputDate) >= 0
INSERT INTO #m SELECT x.OutputStockID, d.MeterialID, 4, CASE WHEN datediff(d, @EndDate, x.OutputDate) > 0 THEN 1 ELSE 0 END, 0 - ISNULL(d.ExchangeNum, 0), 0 - ISNULL(d.OutMoney, 0)
    FROM Stock_ExchageDetail d JOIN Stock_Exchange x ON x.ExchangID = d.ExchangeID WHERE x.State IN (1, 2) AND datediff(d, @BeginDate, x.OutputDate) >= 0
INSERT INTO #m SELECT o.StockDepotID, d.MeterialID, 5, CASE WHEN datediff(d, @EndDate, o.OutDate) > 0 THEN 1 ELSE 0 END, 0 - ISNULL(d.Num, 0), 0 - ISNULL(d.[Money], 0)
    FROM Stock_OutDetail d JOIN Stock_Output o ON o.OutputID = d.OutPutID WHERE o.State = 1 AND datediff(d, @BeginDate, o.OutDate) >= 0
INSERT INTO #m SELECT c.StockDepotID, d.MeterialID, 6, CASE WHEN datediff(d, @EndDate, c.CheckDate) > 0 THEN 1 ELSE 0 END, ISNULL(d.DiffNum, 0), ISNULL(d.DiffMoney, 0)
    FROM Stock_CheckDetail d JOIN Stock_Check c ON c.StockCheckID = d.StockCheckID WHERE c.State = 1 AND datediff(d, @BeginDate, c.CheckDate) >= 0
CREATE TABLE #s ([LogicDepotID] int, [MeterialID] decimal(18,0), [IsHC] int, [IsZL] int, [TypeCode] nvarchar(200), [TypeLayer] int, [Name] nvarchar(200), [Unit] nvarchar(200),
    [InputNum] decimal(18,4), [InputMoney] decimal(18,4), [ExitNum] decimal(18,4), [ExitMoney] decimal(18,4), [ExchaneInputNum] decimal(18,4), [ExchangeInputMoney] decimal(18,4),
    [ExchangeOutputNum] decimal(18,4), [ExchangeOutputMoney] decimal(18,4), [OutputNum] decimal(18,4), [OutputMoney] decimal(18,4), [StoreNum] decimal(18,4), [StoreMoney] decimal(18,4))
INSERT INTO #s SELECT s.StockDepotID, s.MeterialID, ISNULL(s.R_IsTurnOverMeterial, 0), ISNULL(s.IsLeasehold, 0), t.Code, t.Layer, mt.Name, mt.Unit,
    SUM(CASE WHEN m.Kind = 1 AND m.IsLater = 0 THEN m.Num ELSE 0 END), SUM(CASE WHEN m.Kind = 1 AND m.IsLater = 0 THEN m.[Money] ELSE 0 END),
    SUM(CASE WHEN m.Kind = 2 AND m.IsLater = 0 THEN m.Num ELSE 0 END), SUM(CASE WHEN m.Kind = 2 AND m.IsLater = 0 THEN m.[Money] ELSE 0 END),
    SUM(CASE WHEN m.Kind = 3 AND m.IsLater = 0 THEN m.Num ELSE 0 END), SUM(CASE WHEN m.Kind = 3 AND m.IsLater = 0 THEN m.[Money] ELSE 0 END),
    0 - SUM(CASE WHEN m.Kind = 4 AND m.IsLater = 0 THEN m.Num ELSE 0 END), 0 - SUM(CASE WHEN m.Kind = 4 AND m.IsLater = 0 THEN m.[Money] ELSE 0 END),
    0 - SUM(CASE WHEN m.Kind = 5 AND m.IsLater = 0 THEN m.Num ELSE 0 END), 0 - SUM(CASE WHEN m.Kind = 5 AND m.IsLater = 0 THEN m.[Money] ELSE 0 END),
    ISNULL(s.StockNum, 0) - SUM(CASE WHEN m.IsLater = 1 THEN m.Num ELSE 0 END), ISNULL(s.StockMoney, 0) - SUM(CASE WHEN m.IsLater = 1 THEN m.[Money] ELSE 0 END)
    FROM Stock_Store s LEFT JOIN #m m ON m.DepotID = s.StockDepotID AND m.MeterialID = s.MeterialID
    LEFT JOIN Stock_Meterial mt ON mt.MeterialID = s.MeterialID LEFT JOIN Stock_MeterialType t ON t.ID = mt.TypeID
    WHERE (@StockID = 0 OR s.StockDepotID = @StockID) AND (@ProjectID IS NULL OR s.StockDepotID IN (SELECT LogincDepotID FROM Stock_ProjectDepot WHERE ProjectID = @ProjectID))
    GROUP BY s.StoreID, s.StockDepotID, s.MeterialID, s.R_IsTurnOverMeterial, s.IsLeasehold, s.StockNum, s.StockMoney, t.Code, t.Layer, mt.Name, mt.Unit
IF @Layer = 0
    SELECT LogicDepotID, MeterialID, IsHC, IsZL, InputNum, InputMoney, ExchaneInputNum, ExchangeInputMoney, ExchangeOutputNum, ExchangeOutputMoney,
        OutputNum, OutputMoney, ExitNum, ExitMoney, StoreNum, StoreMoney FROM #s
ELSE
    SELECT 1 AS IsType, t.Layer AS layer, t.TypeName AS r_MeterialName, t.Unit AS R_Unit, t.Code AS TypeCode,
        ISNULL(SUM(s.InputNum), 0) AS InputNum, ISNULL(SUM(s.InputMoney), 0) AS InputMoney, ISNULL(SUM(s.ExitNum), 0) AS ExitNum, ISNULL(SUM(s.ExitMoney), 0) AS ExitMoney,
        ISNULL(SUM(s.ExchaneInputNum), 0) AS ExchaneInputNum, ISNULL(SUM(s.ExchangeInputMoney), 0) AS ExchangeInputMoney,
        ISNULL(SUM(s.ExchangeOutputNum), 0) AS ExchangeOutputNum, ISNULL(SUM(s.ExchangeOutputMoney), 0) AS ExchangeOutputMoney,
        ISNULL(SUM(s.StoreNum), 0) AS StoreNum, ISNULL(SUM(s.StoreMoney), 0) AS StoreMoney, ISNULL(SUM(s.OutputNum), 0) AS OutputNum, ISNULL(SUM(s.OutputMoney), 0) AS OutputMoney
        FROM Stock_MeterialType t LEFT JOIN #s s ON s.TypeCode LIKE t.Code + '%'
        WHERE t.Code LIKE @MeterialTypeCode + '%' GROUP BY t.ID, t.Layer, t.TypeName, t.Unit, t.Code
    UNION ALL
    SELECT 0, TypeLayer, Name, Unit, TypeCode, SUM(InputNum), SUM(InputMoney), SUM(ExitNum), SUM(ExitMoney), SUM(ExchaneInputNum), SUM(ExchangeInputMoney),
        SUM(ExchangeOutputNum), SUM(ExchangeOutputMoney), SUM(StoreNum), SUM(StoreMoney), SUM(OutputNum), SUM(OutputMoney)
        FROM #s WHERE TypeCode LIKE @MeterialTypeCode + '%' GROUP BY MeterialID, TypeLayer, Name, Unit, TypeCode
    ORDER BY TypeCode, IsType DESC, r_MeterialName
GO
-- 月结的供应商往来: 已过账的入库明细减退货出库明细, 按供应商与仓库; M 为 @BeginDate..@EndDate 的金额,
-- 期末以前有过往来的供应商与仓库每期都有一行 (本期无发生为 0), 以便逐期累计
CREATE PROCEDURE [dbo].[Stock_ProviderStat] @BeginDate datetime, @EndDate datetime
AS
SELECT SUM(CASE WHEN datediff(d, @BeginDate, a.BillDate) >= 0 THEN a.M ELSE 0 END) AS M, a.ProviderID, a.DepotID
FROM (SELECT i.ProviderID, i.LogicDepotID AS DepotID, i.InputDate AS BillDate, ISNULL(d.[Money], 0) AS M
        FROM Stock_InputDetail d JOIN Stock_Input i ON i.InputID = d.InputID WHERE i.State = 1
      UNION ALL
      SELECT o.ProviderID, o.LogicStockID, o.OutDate, 0 - ISNULL(d.[Money], 0)
        FROM Stock_ExitOutDetail d JOIN Stock_ExitOutput o ON o.ExitOutputID = d.ExitOutPutID WHERE o.State = 1) a
WHERE a.ProviderID > 0 AND datediff(d, a.BillDate, @EndDate) >= 0
GROUP BY a.ProviderID, a.DepotID
GO
