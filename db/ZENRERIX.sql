-- ZENRERIX 运输调度

CREATE TABLE [dbo].[CJ_User] (
    [UserID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL,
    [MemID] uniqueidentifier NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_User] @Name varchar(200) = NULL, @MemID uniqueidentifier = NULL
AS
INSERT INTO [CJ_User] ([Name], [MemID]) VALUES (@Name, @MemID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_User] @Name varchar(200) = NULL, @MemID uniqueidentifier = NULL, @UserID decimal(18,0)
AS
UPDATE [CJ_User] SET [Name] = @Name, [MemID] = @MemID WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_User] @UserID decimal(18,0)
AS
DELETE FROM [CJ_User] WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_User] @UserID decimal(18,0)
AS
SELECT * FROM [CJ_User] WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[Select_CJ_User] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_User]
ELSE
    EXEC ('SELECT * FROM [CJ_User] WHERE ' + @Where)
GO

-- 日志
CREATE TABLE [dbo].[CJ_Log] (
    [ID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] varchar(200) NULL,
    [OwnerName] varchar(100) NULL,
    [ActionInfo] varchar(2000) NULL,
    [Date] datetime NULL,
    [OwnerID] uniqueidentifier NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_Log] @Type varchar(200) = NULL, @OwnerName varchar(100) = NULL, @ActionInfo varchar(2000) = NULL, @Date datetime = NULL, @OwnerID uniqueidentifier = NULL
AS
INSERT INTO [CJ_Log] ([Type], [OwnerName], [ActionInfo], [Date], [OwnerID])
VALUES (@Type, @OwnerName, @ActionInfo, @Date, @OwnerID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_Log] @Type varchar(200) = NULL, @OwnerName varchar(100) = NULL, @ActionInfo varchar(2000) = NULL, @Date datetime = NULL, @OwnerID uniqueidentifier = NULL, @ID decimal(18,0)
AS
UPDATE [CJ_Log] SET [Type] = @Type, [OwnerName] = @OwnerName, [ActionInfo] = @ActionInfo, [Date] = @Date, [OwnerID] = @OwnerID
WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_Log] @ID decimal(18,0)
AS
DELETE FROM [CJ_Log] WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Log] @ID decimal(18,0)
AS
SELECT * FROM [CJ_Log] WHERE [ID] = @ID
GO
CREATE PROCEDURE [dbo].[Select_CJ_Log] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_Log]
ELSE
    EXEC ('SELECT * FROM [CJ_Log] WHERE ' + @Where)
GO

-- 客户联系人
CREATE TABLE [dbo].[CJ_ClientLink] (
    [LinkID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL,
    [LinkInfo] varchar(200) NULL,
    [Birthday] datetime NULL,
    [Work] varchar(200) NULL,
    [ClientID] decimal(18,0) NULL,
    [R_ClientName] varchar(200) NULL,
    [IsCurrent] int NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_ClientLink] @Name varchar(200) = NULL, @LinkInfo varchar(200) = NULL, @Birthday datetime = NULL, @Work varchar(200) = NULL, @ClientID decimal(18,0) = NULL, @R_ClientName varchar(200) = NULL, @IsCurrent int = NULL
AS
INSERT INTO [CJ_ClientLink] ([Name], [LinkInfo], [Birthday], [Work], [ClientID], [R_ClientName], [IsCurrent])
VALUES (@Name, @LinkInfo, @Birthday, @Work, @ClientID, @R_ClientName, @IsCurrent)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_ClientLink] @Name varchar(200) = NULL, @LinkInfo varchar(200) = NULL, @Birthday datetime = NULL, @Work varchar(200) = NULL, @ClientID decimal(18,0) = NULL, @R_ClientName varchar(200) = NULL, @IsCurrent int = NULL, @LinkID decimal(18,0)
AS
UPDATE [CJ_ClientLink] SET [Name] = @Name, [LinkInfo] = @LinkInfo, [Birthday] = @Birthday, [Work] = @Work, [ClientID] = @ClientID, [R_ClientName] = @R_ClientName, [IsCurrent] = @IsCurrent
WHERE [LinkID] = @LinkID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_ClientLink] @LinkID decimal(18,0)
AS
DELETE FROM [CJ_ClientLink] WHERE [LinkID] = @LinkID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_ClientLink] @LinkID decimal(18,0)
AS
SELECT * FROM [CJ_ClientLink] WHERE [LinkID] = @LinkID
GO
CREATE PROCEDURE [dbo].[Select_CJ_ClientLink] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_ClientLink]
ELSE
    EXEC ('SELECT * FROM [CJ_ClientLink] WHERE ' + @Where)
GO

-- 收货人
CREATE TABLE [dbo].[CJ_Consignee] (
    [CID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(300) NULL,
    [Target] varchar(300) NULL,
    [Address] varchar(500) NULL,
    [LinkName] varchar(300) NULL,
    [LinkInfo] varchar(300) NULL,
    [PY] varchar(300) NULL,
    [LinkPY] varchar(300) NULL,
    [ClientID] decimal(18,0) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_Consignee] @Name varchar(300) = NULL, @Target varchar(300) = NULL, @Address varchar(500) = NULL, @LinkName varchar(300) = NULL, @LinkInfo varchar(300) = NULL, @PY varchar(300) = NULL, @LinkPY varchar(300) = NULL, @ClientID decimal(18,0) = NULL
AS
INSERT INTO [CJ_Consignee] ([Name], [Target], [Address], [LinkName], [LinkInfo], [PY], [LinkPY], [ClientID])
VALUES (@Name, @Target, @Address, @LinkName, @LinkInfo, @PY, @LinkPY, @ClientID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_Consignee] @Name varchar(300) = NULL, @Target varchar(300) = NULL, @Address varchar(500) = NULL, @LinkName varchar(300) = NULL, @LinkInfo varchar(300) = NULL, @PY varchar(300) = NULL, @LinkPY varchar(300) = NULL, @ClientID decimal(18,0) = NULL, @CID decimal(18,0)
AS
UPDATE [CJ_Consignee] SET [Name] = @Name, [Target] = @Target, [Address] = @Address, [LinkName] = @LinkName, [LinkInfo] = @LinkInfo, [PY] = @PY, [LinkPY] = @LinkPY, [ClientID] = @ClientID
WHERE [CID] = @CID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_Consignee] @CID decimal(18,0)
AS
DELETE FROM [CJ_Consignee] WHERE [CID] = @CID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Consignee] @CID decimal(18,0)
AS
SELECT * FROM [CJ_Consignee] WHERE [CID] = @CID
GO
CREATE PROCEDURE [dbo].[Select_CJ_Consignee] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_Consignee]
ELSE
    EXEC ('SELECT * FROM [CJ_Consignee] WHERE ' + @Where)
GO

-- 车辆
CREATE TABLE [dbo].[CJ_Cars] (
    [CarID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CarCard] varchar(300) NULL,
    [Owners] varchar(300) NULL,
    [CoreCode] varchar(300) NULL,
    [CanLoad] varchar(300) NULL,
    [Serno] varchar(300) NULL,
    [Other] varchar(300) NULL,
    [Brand] varchar(300) NULL,
    [PY] varchar(300) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_Cars] @CarCard varchar(300) = NULL, @Owners varchar(300) = NULL, @CoreCode varchar(300) = NULL, @CanLoad varchar(300) = NULL, @Serno varchar(300) = NULL, @Other varchar(300) = NULL, @Brand varchar(300) = NULL, @PY varchar(300) = NULL
AS
INSERT INTO [CJ_Cars] ([CarCard], [Owners], [CoreCode], [CanLoad], [Serno], [Other], [Brand], [PY])
VALUES (@CarCard, @Owners, @CoreCode, @CanLoad, @Serno, @Other, @Brand, @PY)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_Cars] @CarCard varchar(300) = NULL, @Owners varchar(300) = NULL, @CoreCode varchar(300) = NULL, @CanLoad varchar(300) = NULL, @Serno varchar(300) = NULL, @Other varchar(300) = NULL, @Brand varchar(300) = NULL, @PY varchar(300) = NULL, @CarID decimal(18,0)
AS
UPDATE [CJ_Cars] SET [CarCard] = @CarCard, [Owners] = @Owners, [CoreCode] = @CoreCode, [CanLoad] = @CanLoad, [Serno] = @Serno, [Other] = @Other, [Brand] = @Brand, [PY] = @PY
WHERE [CarID] = @CarID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_Cars] @CarID decimal(18,0)
AS
DELETE FROM [CJ_Cars] WHERE [CarID] = @CarID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Cars] @CarID decimal(18,0)
AS
SELECT * FROM [CJ_Cars] WHERE [CarID] = @CarID
GO
CREATE PROCEDURE [dbo].[Select_CJ_Cars] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_Cars]
ELSE
    EXEC ('SELECT * FROM [CJ_Cars] WHERE ' + @Where)
GO

-- 驾驶员
CREATE TABLE [dbo].[CJ_pilot] (
    [PilotID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(100) NULL,
    [DrivingLicence] varchar(100) NULL,
    [LinkInfo] varchar(100) NULL,
    [IdentityCard] varchar(100) NULL,
    [Address] varchar(100) NULL,
    [CarID] decimal(18,0) NULL,
    [PY] varchar(100) NULL,
    [R_CarCard] varchar(300) NULL,
    [R_Owners] varchar(300) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_pilot] @Name varchar(100) = NULL, @DrivingLicence varchar(100) = NULL, @LinkInfo varchar(100) = NULL, @IdentityCard varchar(100) = NULL, @Address varchar(100) = NULL, @CarID decimal(18,0) = NULL, @PY varchar(100) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL
AS
INSERT INTO [CJ_pilot] ([Name], [DrivingLicence], [LinkInfo], [IdentityCard], [Address], [CarID], [PY], [R_CarCard], [R_Owners])
VALUES (@Name, @DrivingLicence, @LinkInfo, @IdentityCard, @Address, @CarID, @PY, @R_CarCard, @R_Owners)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_pilot] @Name varchar(100) = NULL, @DrivingLicence varchar(100) = NULL, @LinkInfo varchar(100) = NULL, @IdentityCard varchar(100) = NULL, @Address varchar(100) = NULL, @CarID decimal(18,0) = NULL, @PY varchar(100) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL, @PilotID decimal(18,0)
AS
UPDATE [CJ_pilot] SET [Name] = @Name, [DrivingLicence] = @DrivingLicence, [LinkInfo] = @LinkInfo, [IdentityCard] = @IdentityCard, [Address] = @Address, [CarID] = @CarID, [PY] = @PY, [R_CarCard] = @R_CarCard, [R_Owners] = @R_Owners
WHERE [PilotID] = @PilotID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_pilot] @PilotID decimal(18,0)
AS
DELETE FROM [CJ_pilot] WHERE [PilotID] = @PilotID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_pilot] @PilotID decimal(18,0)
AS
SELECT * FROM [CJ_pilot] WHERE [PilotID] = @PilotID
GO
CREATE PROCEDURE [dbo].[Select_CJ_pilot] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_pilot]
ELSE
    EXEC ('SELECT * FROM [CJ_pilot] WHERE ' + @Where)
GO

-- 运输计划
CREATE TABLE [dbo].[CJ_TransPlan] (
    [TPID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ClientID] decimal(18,0) NULL,
    [RegDate] datetime NULL,
    [PreSendDate] datetime NULL,
    [SellMemberID] decimal(18,0) NULL,
    [IsDel] int NULL,
    [Code] varchar(200) NULL,
    [R_ClientName] varchar(200) NULL,
    [R_SellMemberName] varchar(200) NULL,
    [R_LinkID] decimal(18,0) NULL,
    [R_LinkName] varchar(200) NULL,
    [R_LinkInfo] varchar(200) NULL,
    [CancalType] varchar(200) NULL,
    [CancalReson] varchar(2000) NULL,
    [IsEnd] int NULL,
    [RegMember] uniqueidentifier NULL,
    [IsExec] int NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_TransPlan] @ClientID decimal(18,0) = NULL, @RegDate datetime = NULL, @PreSendDate datetime = NULL, @SellMemberID decimal(18,0) = NULL, @IsDel int = NULL, @Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @CancalType varchar(200) = NULL, @CancalReson varchar(2000) = NULL, @IsEnd int = NULL, @RegMember uniqueidentifier = NULL, @IsExec int = NULL
AS
INSERT INTO [CJ_TransPlan] ([ClientID], [RegDate], [PreSendDate], [SellMemberID], [IsDel], [Code], [R_ClientName], [R_SellMemberName], [R_LinkID], [R_LinkName], [R_LinkInfo], [CancalType], [CancalReson], [IsEnd], [RegMember], [IsExec])
VALUES (@ClientID, @RegDate, @PreSendDate, @SellMemberID, @IsDel, @Code, @R_ClientName, @R_SellMemberName, @R_LinkID, @R_LinkName, @R_LinkInfo, @CancalType, @CancalReson, @IsEnd, @RegMember, @IsExec)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_TransPlan] @ClientID decimal(18,0) = NULL, @RegDate datetime = NULL, @PreSendDate datetime = NULL, @SellMemberID decimal(18,0) = NULL, @IsDel int = NULL, @Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @CancalType varchar(200) = NULL, @CancalReson varchar(2000) = NULL, @IsEnd int = NULL, @RegMember uniqueidentifier = NULL, @IsExec int = NULL, @TPID decimal(18,0)
AS
UPDATE [CJ_TransPlan] SET [ClientID] = @ClientID, [RegDate] = @RegDate, [PreSendDate] = @PreSendDate, [SellMemberID] = @SellMemberID, [IsDel] = @IsDel, [Code] = @Code, [R_ClientName] = @R_ClientName, [R_SellMemberName] = @R_SellMemberName, [R_LinkID] = @R_LinkID, [R_LinkName] = @R_LinkName, [R_LinkInfo] = @R_LinkInfo, [CancalType] = @CancalType, [CancalReson] = @CancalReson, [IsEnd] = @IsEnd, [RegMember] = @RegMember, [IsExec] = @IsExec
WHERE [TPID] = @TPID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_TransPlan] @TPID decimal(18,0)
AS
DELETE FROM [CJ_TransPlan] WHERE [TPID] = @TPID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_TransPlan] @TPID decimal(18,0)
AS
SELECT * FROM [CJ_TransPlan] WHERE [TPID] = @TPID
GO
CREATE PROCEDURE [dbo].[Select_CJ_TransPlan] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_TransPlan]
ELSE
    EXEC ('SELECT * FROM [CJ_TransPlan] WHERE ' + @Where)
GO

-- 运输计划明细(货单项); 已订数量 TJSED/DWSED/JSED 与计划数量同为 decimal(18,4)
CREATE TABLE [dbo].[CJ_TransPlanItem] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TPID] decimal(18,0) NULL,
    [Name] varchar(200) NULL,
    [DWS] decimal(18,4) NULL,
    [TJS] decimal(18,4) NULL,
    [JS] decimal(18,4) NULL,
    [Spec] varchar(200) NULL,
    [SourceAddress] varchar(200) NULL,
    [TargetAddress] varchar(200) NULL,
    [CID] decimal(18,0) NULL,
    [IsAdd] int NULL,
    [IsDel] int NULL,
    [AccountMode] int NULL,
    [R_ClientID] decimal(18,0) NULL,
    [R_SellMemberID] decimal(18,0) NULL,
    [R_Code] varchar(200) NULL,
    [R_ClientName] varchar(200) NULL,
    [R_SellMemberName] varchar(200) NULL,
    [R_LinkID] decimal(18,0) NULL,
    [R_LinkName] varchar(200) NULL,
    [R_LinkInfo] varchar(200) NULL,
    [R_ReceiveName] varchar(200) NULL,
    [R_ReceiveAddress] varchar(200) NULL,
    [R_ReceiveLinkName] varchar(200) NULL,
    [R_ReceiveLinkInfo] varchar(200) NULL,
    [Locate] varchar(100) NULL,
    [IsEdit] int NULL,
    [EditRecord] varchar(8000) NULL,
    [IsDefine] int NULL,
    [IsLoad] int NULL,
    [IsEnd] int NULL,
    [IsBegin] int NULL,
    [InputDate] datetime NULL,
    [DefineCarDate] datetime NULL,
    [LoadDate] datetime NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [CancalType] varchar(200) NULL,
    [CancalReson] varchar(2000) NULL,
    [TJSED] decimal(18,4) NULL,
    [DWSED] decimal(18,4) NULL,
    [JSED] decimal(18,4) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_TransPlanItem] @TPID decimal(18,0) = NULL, @Name varchar(200) = NULL, @DWS decimal(18,4) = NULL, @TJS decimal(18,4) = NULL, @JS decimal(18,4) = NULL, @Spec varchar(200) = NULL, @SourceAddress varchar(200) = NULL, @TargetAddress varchar(200) = NULL, @CID decimal(18,0) = NULL, @IsAdd int = NULL, @IsDel int = NULL, @AccountMode int = NULL, @R_ClientID decimal(18,0) = NULL, @R_SellMemberID decimal(18,0) = NULL, @R_Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @R_ReceiveName varchar(200) = NULL, @R_ReceiveAddress varchar(200) = NULL, @R_ReceiveLinkName varchar(200) = NULL, @R_ReceiveLinkInfo varchar(200) = NULL, @Locate varchar(100) = NULL, @IsEdit int = NULL, @EditRecord varchar(8000) = NULL, @IsDefine int = NULL, @IsLoad int = NULL, @IsEnd int = NULL, @IsBegin int = NULL, @InputDate datetime = NULL, @DefineCarDate datetime = NULL, @LoadDate datetime = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @CancalType varchar(200) = NULL, @CancalReson varchar(2000) = NULL, @TJSED decimal(18,4) = NULL, @DWSED decimal(18,4) = NULL, @JSED decimal(18,4) = NULL
AS
INSERT INTO [CJ_TransPlanItem] ([TPID], [Name], [DWS], [TJS], [JS], [Spec], [SourceAddress], [TargetAddress], [CID], [IsAdd], [IsDel], [AccountMode], [R_ClientID], [R_SellMemberID], [R_Code], [R_ClientName], [R_SellMemberName], [R_LinkID], [R_LinkName], [R_LinkInfo], [R_ReceiveName], [R_ReceiveAddress], [R_ReceiveLinkName], [R_ReceiveLinkInfo], [Locate], [IsEdit], [EditRecord], [IsDefine], [IsLoad], [IsEnd], [IsBegin], [InputDate], [DefineCarDate], [LoadDate], [BeginDate], [EndDate], [CancalType], [CancalReson], [TJSED], [DWSED], [JSED])
VALUES (@TPID, @Name, @DWS, @TJS, @JS, @Spec, @SourceAddress, @TargetAddress, @CID, @IsAdd, @IsDel, @AccountMode, @R_ClientID, @R_SellMemberID, @R_Code, @R_ClientName, @R_SellMemberName, @R_LinkID, @R_LinkName, @R_LinkInfo, @R_ReceiveName, @R_ReceiveAddress, @R_ReceiveLinkName, @R_ReceiveLinkInfo, @Locate, @IsEdit, @EditRecord, @IsDefine, @IsLoad, @IsEnd, @IsBegin, @InputDate, @DefineCarDate, @LoadDate, @BeginDate, @EndDate, @CancalType, @CancalReson, @TJSED, @DWSED, @JSED)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_TransPlanItem] @TPID decimal(18,0) = NULL, @Name varchar(200) = NULL, @DWS decimal(18,4) = NULL, @TJS decimal(18,4) = NULL, @JS decimal(18,4) = NULL, @Spec varchar(200) = NULL, @SourceAddress varchar(200) = NULL, @TargetAddress varchar(200) = NULL, @CID decimal(18,0) = NULL, @IsAdd int = NULL, @IsDel int = NULL, @AccountMode int = NULL, @R_ClientID decimal(18,0) = NULL, @R_SellMemberID decimal(18,0) = NULL, @R_Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @R_ReceiveName varchar(200) = NULL, @R_ReceiveAddress varchar(200) = NULL, @R_ReceiveLinkName varchar(200) = NULL, @R_ReceiveLinkInfo varchar(200) = NULL, @Locate varchar(100) = NULL, @IsEdit int = NULL, @EditRecord varchar(8000) = NULL, @IsDefine int = NULL, @IsLoad int = NULL, @IsEnd int = NULL, @IsBegin int = NULL, @InputDate datetime = NULL, @DefineCarDate datetime = NULL, @LoadDate datetime = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @CancalType varchar(200) = NULL, @CancalReson varchar(2000) = NULL, @TJSED decimal(18,4) = NULL, @DWSED decimal(18,4) = NULL, @JSED decimal(18,4) = NULL, @ItemID decimal(18,0)
AS
UPDATE [CJ_TransPlanItem] SET [TPID] = @TPID, [Name] = @Name, [DWS] = @DWS, [TJS] = @TJS, [JS] = @JS, [Spec] = @Spec, [SourceAddress] = @SourceAddress, [TargetAddress] = @TargetAddress, [CID] = @CID, [IsAdd] = @IsAdd, [IsDel] = @IsDel, [AccountMode] = @AccountMode, [R_ClientID] = @R_ClientID, [R_SellMemberID] = @R_SellMemberID, [R_Code] = @R_Code, [R_ClientName] = @R_ClientName, [R_SellMemberName] = @R_SellMemberName, [R_LinkID] = @R_LinkID, [R_LinkName] = @R_LinkName, [R_LinkInfo] = @R_LinkInfo, [R_ReceiveName] = @R_ReceiveName, [R_ReceiveAddress] = @R_ReceiveAddress, [R_ReceiveLinkName] = @R_ReceiveLinkName, [R_ReceiveLinkInfo] = @R_ReceiveLinkInfo, [Locate] = @Locate, [IsEdit] = @IsEdit, [EditRecord] = @EditRecord, [IsDefine] = @IsDefine, [IsLoad] = @IsLoad, [IsEnd] = @IsEnd, [IsBegin] = @IsBegin, [InputDate] = @InputDate, [DefineCarDate] = @DefineCarDate, [LoadDate] = @LoadDate, [BeginDate] = @BeginDate, [EndDate] = @EndDate, [CancalType] = @CancalType, [CancalReson] = @CancalReson, [TJSED] = @TJSED, [DWSED] = @DWSED, [JSED] = @JSED
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_TransPlanItem] @ItemID decimal(18,0)
AS
DELETE FROM [CJ_TransPlanItem] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_TransPlanItem] @ItemID decimal(18,0)
AS
SELECT * FROM [CJ_TransPlanItem] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_CJ_TransPlanItem] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_TransPlanItem]
ELSE
    EXEC ('SELECT * FROM [CJ_TransPlanItem] WHERE ' + @Where)
GO

-- 订车/装车
CREATE TABLE [dbo].[CJ_DefineCar] (
    [DCID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PilotID] decimal(18,0) NULL,
    [TransDate] datetime NULL,
    [Deposit] decimal(18,4) NULL,
    [IsDel] int NULL,
    [IsLoad] int NULL,
    [IsEnd] int NULL,
    [IsBegin] int NULL,
    [LoadDate] datetime NULL,
    [BeginDate] datetime NULL,
    [EndDate] datetime NULL,
    [DepositReceive] varchar(100) NULL,
    [ReturnDeposit] decimal(18,4) NULL,
    [DepositReturn] varchar(100) NULL,
    [HTCode] varchar(200) NULL,
    [Code] varchar(200) NULL,
    [R_PilotName] varchar(200) NULL,
    [R_PilotLinkInfo] varchar(200) NULL,
    [R_CarCard] varchar(300) NULL,
    [R_Owners] varchar(300) NULL,
    [IsError] int NULL,
    [EditRecord] varchar(5000) NULL,
    [BankAccount] varchar(300) NULL,
    [Bank] varchar(300) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_DefineCar] @PilotID decimal(18,0) = NULL, @TransDate datetime = NULL, @Deposit decimal(18,4) = NULL, @IsDel int = NULL, @IsLoad int = NULL, @IsEnd int = NULL, @IsBegin int = NULL, @LoadDate datetime = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @DepositReceive varchar(100) = NULL, @ReturnDeposit decimal(18,4) = NULL, @DepositReturn varchar(100) = NULL, @HTCode varchar(200) = NULL, @Code varchar(200) = NULL, @R_PilotName varchar(200) = NULL, @R_PilotLinkInfo varchar(200) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL, @IsError int = NULL, @EditRecord varchar(5000) = NULL, @BankAccount varchar(300) = NULL, @Bank varchar(300) = NULL
AS
INSERT INTO [CJ_DefineCar] ([PilotID], [TransDate], [Deposit], [IsDel], [IsLoad], [IsEnd], [IsBegin], [LoadDate], [BeginDate], [EndDate], [DepositReceive], [ReturnDeposit], [DepositReturn], [HTCode], [Code], [R_PilotName], [R_PilotLinkInfo], [R_CarCard], [R_Owners], [IsError], [EditRecord], [BankAccount], [Bank])
VALUES (@PilotID, @TransDate, @Deposit, @IsDel, @IsLoad, @IsEnd, @IsBegin, @LoadDate, @BeginDate, @EndDate, @DepositReceive, @ReturnDeposit, @DepositReturn, @HTCode, @Code, @R_PilotName, @R_PilotLinkInfo, @R_CarCard, @R_Owners, @IsError, @EditRecord, @BankAccount, @Bank)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_DefineCar] @PilotID decimal(18,0) = NULL, @TransDate datetime = NULL, @Deposit decimal(18,4) = NULL, @IsDel int = NULL, @IsLoad int = NULL, @IsEnd int = NULL, @IsBegin int = NULL, @LoadDate datetime = NULL, @BeginDate datetime = NULL, @EndDate datetime = NULL, @DepositReceive varchar(100) = NULL, @ReturnDeposit decimal(18,4) = NULL, @DepositReturn varchar(100) = NULL, @HTCode varchar(200) = NULL, @Code varchar(200) = NULL, @R_PilotName varchar(200) = NULL, @R_PilotLinkInfo varchar(200) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL, @IsError int = NULL, @EditRecord varchar(5000) = NULL, @BankAccount varchar(300) = NULL, @Bank varchar(300) = NULL, @DCID decimal(18,0)
AS
UPDATE [CJ_DefineCar] SET [PilotID] = @PilotID, [TransDate] = @TransDate, [Deposit] = @Deposit, [IsDel] = @IsDel, [IsLoad] = @IsLoad, [IsEnd] = @IsEnd, [IsBegin] = @IsBegin, [LoadDate] = @LoadDate, [BeginDate] = @BeginDate, [EndDate] = @EndDate, [DepositReceive] = @DepositReceive, [ReturnDeposit] = @ReturnDeposit, [DepositReturn] = @DepositReturn, [HTCode] = @HTCode, [Code] = @Code, [R_PilotName] = @R_PilotName, [R_PilotLinkInfo] = @R_PilotLinkInfo, [R_CarCard] = @R_CarCard, [R_Owners] = @R_Owners, [IsError] = @IsError, [EditRecord] = @EditRecord, [BankAccount] = @BankAccount, [Bank] = @Bank
WHERE [DCID] = @DCID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_DefineCar] @DCID decimal(18,0)
AS
DELETE FROM [CJ_DefineCar] WHERE [DCID] = @DCID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_DefineCar] @DCID decimal(18,0)
AS
SELECT * FROM [CJ_DefineCar] WHERE [DCID] = @DCID
GO
CREATE PROCEDURE [dbo].[Select_CJ_DefineCar] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_DefineCar]
ELSE
    EXEC ('SELECT * FROM [CJ_DefineCar] WHERE ' + @Where)
GO

-- 车辆装载的货物; TransFee 只读
CREATE TABLE [dbo].[CJ_DefineCarItems] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DCID] decimal(18,0) NULL,
    [PlanItemID] decimal(18,0) NULL,
    [DWS] decimal(18,4) NULL,
    [TJS] decimal(18,4) NULL,
    [JS] decimal(18,4) NULL,
    [TransTotalFee] decimal(18,4) NULL,
    [TransPreFee] decimal(18,4) NULL,
    [SendFee] decimal(18,4) NULL,
    [OtherFee] decimal(18,4) NULL,
    [SendMode] int NULL,
    [AccountMode] int NULL,
    [R_HTCode] varchar(200) NULL,
    [R_PilotName] varchar(200) NULL,
    [R_PilotLinkInfo] varchar(200) NULL,
    [R_CarCard] varchar(300) NULL,
    [R_Owners] varchar(300) NULL,
    [R_ClientID] decimal(18,0) NULL,
    [R_SellMemberID] decimal(18,0) NULL,
    [R_Code] varchar(200) NULL,
    [R_ClientName] varchar(200) NULL,
    [R_SellMemberName] varchar(200) NULL,
    [R_LinkID] decimal(18,0) NULL,
    [R_LinkName] varchar(200) NULL,
    [R_LinkInfo] varchar(200) NULL,
    [R_ReceiveName] varchar(200) NULL,
    [R_ReceiveAddress] varchar(200) NULL,
    [R_ReceiveLinkName] varchar(200) NULL,
    [R_ReceiveLinkInfo] varchar(200) NULL,
    [R_Name] varchar(200) NULL,
    [R_DWS] decimal(18,4) NULL,
    [R_TJS] decimal(18,4) NULL,
    [R_JS] decimal(18,4) NULL,
    [R_Spec] varchar(200) NULL,
    [R_SourceAddress] varchar(200) NULL,
    [R_TargetAddress] varchar(200) NULL,
    [R_AccountMode] int NULL,
    [R_IsAdd] int NULL,
    [R_PreSendDate] datetime NULL,
    [R_PlanID] decimal(18,0) NULL,
    [IsDel] int NULL,
    [IsEdit] int NULL,
    [IsEnd] int NULL,
    [EditRecord] varchar(5000) NULL,
    [R_LoadDate] datetime NULL,
    [SafeNo] varchar(200) NULL,
    [SafeFee] decimal(18,4) NULL,
    [SafeMoney] decimal(18,4) NULL,
    [SafeUnit] varchar(200) NULL,
    [SafePrice] decimal(18,4) NULL,
    [SafeProcessMember] varchar(100) NULL,
    [Note] varchar(1000) NULL,
    [EndDate] datetime NULL,
    [TransFee] decimal(18,4) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_DefineCarItems] @DCID decimal(18,0) = NULL, @PlanItemID decimal(18,0) = NULL, @DWS decimal(18,4) = NULL, @TJS decimal(18,4) = NULL, @JS decimal(18,4) = NULL, @TransTotalFee decimal(18,4) = NULL, @TransPreFee decimal(18,4) = NULL, @SendFee decimal(18,4) = NULL, @OtherFee decimal(18,4) = NULL, @SendMode int = NULL, @AccountMode int = NULL, @R_HTCode varchar(200) = NULL, @R_PilotName varchar(200) = NULL, @R_PilotLinkInfo varchar(200) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL, @R_ClientID decimal(18,0) = NULL, @R_SellMemberID decimal(18,0) = NULL, @R_Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @R_ReceiveName varchar(200) = NULL, @R_ReceiveAddress varchar(200) = NULL, @R_ReceiveLinkName varchar(200) = NULL, @R_ReceiveLinkInfo varchar(200) = NULL, @R_Name varchar(200) = NULL, @R_DWS decimal(18,4) = NULL, @R_TJS decimal(18,4) = NULL, @R_JS decimal(18,4) = NULL, @R_Spec varchar(200) = NULL, @R_SourceAddress varchar(200) = NULL, @R_TargetAddress varchar(200) = NULL, @R_AccountMode int = NULL, @R_IsAdd int = NULL, @R_PreSendDate datetime = NULL, @R_PlanID decimal(18,0) = NULL, @IsDel int = NULL, @IsEdit int = NULL, @IsEnd int = NULL, @EditRecord varchar(5000) = NULL, @R_LoadDate datetime = NULL, @SafeNo varchar(200) = NULL, @SafeFee decimal(18,4) = NULL, @SafeMoney decimal(18,4) = NULL, @SafeUnit varchar(200) = NULL, @SafePrice decimal(18,4) = NULL, @SafeProcessMember varchar(100) = NULL, @Note varchar(1000) = NULL, @EndDate datetime = NULL
AS
INSERT INTO [CJ_DefineCarItems] ([DCID], [PlanItemID], [DWS], [TJS], [JS], [TransTotalFee], [TransPreFee], [SendFee], [OtherFee], [SendMode], [AccountMode], [R_HTCode], [R_PilotName], [R_PilotLinkInfo], [R_CarCard], [R_Owners], [R_ClientID], [R_SellMemberID], [R_Code], [R_ClientName], [R_SellMemberName], [R_LinkID], [R_LinkName], [R_LinkInfo], [R_ReceiveName], [R_ReceiveAddress], [R_ReceiveLinkName], [R_ReceiveLinkInfo], [R_Name], [R_DWS], [R_TJS], [R_JS], [R_Spec], [R_SourceAddress], [R_TargetAddress], [R_AccountMode], [R_IsAdd], [R_PreSendDate], [R_PlanID], [IsDel], [IsEdit], [IsEnd], [EditRecord], [R_LoadDate], [SafeNo], [SafeFee], [SafeMoney], [SafeUnit], [SafePrice], [SafeProcessMember], [Note], [EndDate])
VALUES (@DCID, @PlanItemID, @DWS, @TJS, @JS, @TransTotalFee, @TransPreFee, @SendFee, @OtherFee, @SendMode, @AccountMode, @R_HTCode, @R_PilotName, @R_PilotLinkInfo, @R_CarCard, @R_Owners, @R_ClientID, @R_SellMemberID, @R_Code, @R_ClientName, @R_SellMemberName, @R_LinkID, @R_LinkName, @R_LinkInfo, @R_ReceiveName, @R_ReceiveAddress, @R_ReceiveLinkName, @R_ReceiveLinkInfo, @R_Name, @R_DWS, @R_TJS, @R_JS, @R_Spec, @R_SourceAddress, @R_TargetAddress, @R_AccountMode, @R_IsAdd, @R_PreSendDate, @R_PlanID, @IsDel, @IsEdit, @IsEnd, @EditRecord, @R_LoadDate, @SafeNo, @SafeFee, @SafeMoney, @SafeUnit, @SafePrice, @SafeProcessMember, @Note, @EndDate)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_DefineCarItems] @DCID decimal(18,0) = NULL, @PlanItemID decimal(18,0) = NULL, @DWS decimal(18,4) = NULL, @TJS decimal(18,4) = NULL, @JS decimal(18,4) = NULL, @TransTotalFee decimal(18,4) = NULL, @TransPreFee decimal(18,4) = NULL, @SendFee decimal(18,4) = NULL, @OtherFee decimal(18,4) = NULL, @SendMode int = NULL, @AccountMode int = NULL, @R_HTCode varchar(200) = NULL, @R_PilotName varchar(200) = NULL, @R_PilotLinkInfo varchar(200) = NULL, @R_CarCard varchar(300) = NULL, @R_Owners varchar(300) = NULL, @R_ClientID decimal(18,0) = NULL, @R_SellMemberID decimal(18,0) = NULL, @R_Code varchar(200) = NULL, @R_ClientName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @R_LinkID decimal(18,0) = NULL, @R_LinkName varchar(200) = NULL, @R_LinkInfo varchar(200) = NULL, @R_ReceiveName varchar(200) = NULL, @R_ReceiveAddress varchar(200) = NULL, @R_ReceiveLinkName varchar(200) = NULL, @R_ReceiveLinkInfo varchar(200) = NULL, @R_Name varchar(200) = NULL, @R_DWS decimal(18,4) = NULL, @R_TJS decimal(18,4) = NULL, @R_JS decimal(18,4) = NULL, @R_Spec varchar(200) = NULL, @R_SourceAddress varchar(200) = NULL, @R_TargetAddress varchar(200) = NULL, @R_AccountMode int = NULL, @R_IsAdd int = NULL, @R_PreSendDate datetime = NULL, @R_PlanID decimal(18,0) = NULL, @IsDel int = NULL, @IsEdit int = NULL, @IsEnd int = NULL, @EditRecord varchar(5000) = NULL, @R_LoadDate datetime = NULL, @SafeNo varchar(200) = NULL, @SafeFee decimal(18,4) = NULL, @SafeMoney decimal(18,4) = NULL, @SafeUnit varchar(200) = NULL, @SafePrice decimal(18,4) = NULL, @SafeProcessMember varchar(100) = NULL, @Note varchar(1000) = NULL, @EndDate datetime = NULL, @ItemID decimal(18,0)
AS
UPDATE [CJ_DefineCarItems] SET [DCID] = @DCID, [PlanItemID] = @PlanItemID, [DWS] = @DWS, [TJS] = @TJS, [JS] = @JS, [TransTotalFee] = @TransTotalFee, [TransPreFee] = @TransPreFee, [SendFee] = @SendFee, [OtherFee] = @OtherFee, [SendMode] = @SendMode, [AccountMode] = @AccountMode, [R_HTCode] = @R_HTCode, [R_PilotName] = @R_PilotName, [R_PilotLinkInfo] = @R_PilotLinkInfo, [R_CarCard] = @R_CarCard, [R_Owners] = @R_Owners, [R_ClientID] = @R_ClientID, [R_SellMemberID] = @R_SellMemberID, [R_Code] = @R_Code, [R_ClientName] = @R_ClientName, [R_SellMemberName] = @R_SellMemberName, [R_LinkID] = @R_LinkID, [R_LinkName] = @R_LinkName, [R_LinkInfo] = @R_LinkInfo, [R_ReceiveName] = @R_ReceiveName, [R_ReceiveAddress] = @R_ReceiveAddress, [R_ReceiveLinkName] = @R_ReceiveLinkName, [R_ReceiveLinkInfo] = @R_ReceiveLinkInfo, [R_Name] = @R_Name, [R_DWS] = @R_DWS, [R_TJS] = @R_TJS, [R_JS] = @R_JS, [R_Spec] = @R_Spec, [R_SourceAddress] = @R_SourceAddress, [R_TargetAddress] = @R_TargetAddress, [R_AccountMode] = @R_AccountMode, [R_IsAdd] = @R_IsAdd, [R_PreSendDate] = @R_PreSendDate, [R_PlanID] = @R_PlanID, [IsDel] = @IsDel, [IsEdit] = @IsEdit, [IsEnd] = @IsEnd, [EditRecord] = @EditRecord, [R_LoadDate] = @R_LoadDate, [SafeNo] = @SafeNo, [SafeFee] = @SafeFee, [SafeMoney] = @SafeMoney, [SafeUnit] = @SafeUnit, [SafePrice] = @SafePrice, [SafeProcessMember] = @SafeProcessMember, [Note] = @Note, [EndDate] = @EndDate
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_DefineCarItems] @ItemID decimal(18,0)
AS
DELETE FROM [CJ_DefineCarItems] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_DefineCarItems] @ItemID decimal(18,0)
AS
SELECT * FROM [CJ_DefineCarItems] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_CJ_DefineCarItems] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_DefineCarItems]
ELSE
    EXEC ('SELECT * FROM [CJ_DefineCarItems] WHERE ' + @Where)
GO

-- 运输追踪
CREATE TABLE [dbo].[CJ_Tran] (
    [ItemID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DCID] decimal(18,0) NULL,
    [RegDate] datetime NULL,
    [Member] varchar(200) NULL,
    [Info] varchar(200) NULL,
    [Pos] varchar(200) NULL,
    [Other] varchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_Tran] @DCID decimal(18,0) = NULL, @RegDate datetime = NULL, @Member varchar(200) = NULL, @Info varchar(200) = NULL, @Pos varchar(200) = NULL, @Other varchar(200) = NULL
AS
INSERT INTO [CJ_Tran] ([DCID], [RegDate], [Member], [Info], [Pos], [Other])
VALUES (@DCID, @RegDate, @Member, @Info, @Pos, @Other)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_Tran] @DCID decimal(18,0) = NULL, @RegDate datetime = NULL, @Member varchar(200) = NULL, @Info varchar(200) = NULL, @Pos varchar(200) = NULL, @Other varchar(200) = NULL, @ItemID decimal(18,0)
AS
UPDATE [CJ_Tran] SET [DCID] = @DCID, [RegDate] = @RegDate, [Member] = @Member, [Info] = @Info, [Pos] = @Pos, [Other] = @Other
WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_Tran] @ItemID decimal(18,0)
AS
DELETE FROM [CJ_Tran] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Tran] @ItemID decimal(18,0)
AS
SELECT * FROM [CJ_Tran] WHERE [ItemID] = @ItemID
GO
CREATE PROCEDURE [dbo].[Select_CJ_Tran] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_Tran]
ELSE
    EXEC ('SELECT * FROM [CJ_Tran] WHERE ' + @Where)
GO

-- 客户 (由客户管理录入; 本模块只读取和修改)
CREATE TABLE [dbo].[CJ_Client] (
    [ClientID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL,
    [Address] varchar(500) NULL,
    [IsFix] int NULL,
    [DomainID] decimal(18,0) NULL,
    [Stars] varchar(50) NULL,
    [PY] varchar(200) NULL,
    [SMID] decimal(18,0) NULL,
    [R_DomainName] varchar(200) NULL,
    [R_SellMemberName] varchar(200) NULL,
    [CurLinkID] decimal(18,0) NULL,
    [R_CurLinkName] varchar(200) NULL,
    [R_CurLinkInfo] varchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[Update_CJ_Client] @Name varchar(200) = NULL, @Address varchar(500) = NULL, @IsFix int = NULL, @DomainID decimal(18,0) = NULL, @Stars varchar(50) = NULL, @PY varchar(200) = NULL, @SMID decimal(18,0) = NULL, @R_DomainName varchar(200) = NULL, @R_SellMemberName varchar(200) = NULL, @CurLinkID decimal(18,0) = NULL, @R_CurLinkName varchar(200) = NULL, @R_CurLinkInfo varchar(200) = NULL, @ClientID decimal(18,0)
AS
UPDATE [CJ_Client] SET [Name] = @Name, [Address] = @Address, [IsFix] = @IsFix, [DomainID] = @DomainID, [Stars] = @Stars, [PY] = @PY, [SMID] = @SMID, [R_DomainName] = @R_DomainName, [R_SellMemberName] = @R_SellMemberName, [CurLinkID] = @CurLinkID, [R_CurLinkName] = @R_CurLinkName, [R_CurLinkInfo] = @R_CurLinkInfo
WHERE [ClientID] = @ClientID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Client] @ClientID decimal(18,0)
AS
SELECT * FROM [CJ_Client] WHERE [ClientID] = @ClientID
GO

-- 销售员 (只读)
CREATE TABLE [dbo].[CJ_SellMembers] (
    [SMID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_SellMembers] @SMID decimal(18,0)
AS
SELECT * FROM [CJ_SellMembers] WHERE [SMID] = @SMID
GO

-- 客户领域 (只读)
CREATE TABLE [dbo].[CJ_Domain] (
    [DomainID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL
)
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_Domain] @DomainID decimal(18,0)
AS
SELECT * FROM [CJ_Domain] WHERE [DomainID] = @DomainID
GO
