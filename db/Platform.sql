-- Platform tables shared by all modules (SQL Server T-SQL; loaded by the SQL Server stand-in in stubs/SqlServer).

-- Internal messages shown to a user (src/Basic_Messages/Basic_Messages.cs)
CREATE TABLE [dbo].[Basic_Messages] (
    [ID] [uniqueidentifier] NOT NULL CONSTRAINT [DF_Basic_Messages_ID] DEFAULT (newid()),
    [UserID] [uniqueidentifier] NOT NULL,
    [UserName] [varchar](50) NOT NULL,
    [Title] [varchar](50) NOT NULL,
    [Code] [varchar](50) NOT NULL,
    [Caption] [varchar](50) NOT NULL,
    [Content] [varchar](max) NOT NULL,
    [URL] [varchar](1000) NOT NULL,
    [ValidTime] [datetime] NOT NULL,
    [Type] [varchar](50) NOT NULL,
    [DisabledTime] [datetime] NOT NULL,
    CONSTRAINT [PK_Basic_Messages] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
GO

-- 平台数据字典
CREATE TABLE [dbo].[Basic_Dictionary] (
    [ID] uniqueidentifier NOT NULL PRIMARY KEY,
    [ParentID] uniqueidentifier NULL,
    [Code] varchar(100) NOT NULL,
    [Title] nvarchar(200) NOT NULL,
    [Value] nvarchar(500) NULL,
    [OrderID] int NOT NULL DEFAULT (0)
)
GO
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000000', NULL, 'Stock_PreCode', N'物资编码前缀', N'', 1)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000001', '5A1C0001-0000-0000-0000-000000000000', 'ProjectPreCode', N'项目', N'XM', 1)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000002', '5A1C0001-0000-0000-0000-000000000000', 'ProviderPreCode', N'供应商', N'GY', 2)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000003', '5A1C0001-0000-0000-0000-000000000000', 'Sotck_FactoryPreCode', N'厂商', N'CS', 3)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000004', '5A1C0001-0000-0000-0000-000000000000', 'Stock_BreedPreCode', N'品牌', N'PP', 4)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000005', '5A1C0001-0000-0000-0000-000000000000', 'Stock_InputPreCode', N'入库单', N'RK', 5)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000006', '5A1C0001-0000-0000-0000-000000000000', 'Stock_OutputPreCode', N'出库单', N'CK', 6)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000007', '5A1C0001-0000-0000-0000-000000000000', 'Stock_ExitInputPreCode', N'退库单', N'TK', 7)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000008', '5A1C0001-0000-0000-0000-000000000000', 'Stock_ExitOutputPreCode', N'退货单', N'TH', 8)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000009', '5A1C0001-0000-0000-0000-000000000000', 'Stock_CheckPreCode', N'盘点单', N'PD', 9)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000010', '5A1C0001-0000-0000-0000-000000000000', 'Stock_ExchangePreCode', N'调拨单', N'DB', 10)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000011', '5A1C0001-0000-0000-0000-000000000000', 'Stock_WearPreCode', N'报损单', N'BS', 11)
INSERT INTO [dbo].[Basic_Dictionary] ([ID], [ParentID], [Code], [Title], [Value], [OrderID]) VALUES ('5A1C0001-0000-0000-0000-000000000012', '5A1C0001-0000-0000-0000-000000000000', 'Stock_PayPreCode', N'付款单', N'FK', 12)
GO

-- [Platform] 组织机构, 程序库, 事件日志

-- 组织机构: 一行是成员在树中的一个位置 (兼岗的人员有多行, 同一 ID).
-- Type 为 JALSALIA.Members.MemberType 的名称; OrderID 为同级次序, 岗位 1 为正职 2 为分管, 人员 1 为主岗
CREATE TABLE [dbo].[Basic_Members] (
    [ID] [uniqueidentifier] NOT NULL,
    [ParentID] [uniqueidentifier] NULL,
    [Type] [nvarchar](20) NOT NULL,
    [Name] [nvarchar](100) NOT NULL,
    [OrderID] [int] NOT NULL DEFAULT (1)
)
GO

-- 根部门和一个普通成员 (Web.config 的 OnLineMemberID 以它登录)
INSERT INTO [dbo].[Basic_Members] ([ID], [ParentID], [Type], [Name], [OrderID]) VALUES ('a0000000-0000-0000-0000-000000000001', NULL, N'Dept', N'本单位', 1)
GO
INSERT INTO [dbo].[Basic_Members] ([ID], [ParentID], [Type], [Name], [OrderID]) VALUES ('a0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000001', N'Personnel', N'系统管理员', 1)
GO

CREATE TABLE [dbo].[Basic_ProgramLibrary] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [Code] [nvarchar](200) NULL,
    [Title] [nvarchar](200) NULL,
    [URL] [nvarchar](500) NULL,
    [Sort] [nvarchar](100) NULL,
    [FlowSort] [nvarchar](100) NULL,
    [ProgramSort] [nvarchar](100) NULL,
    [Manager] [nvarchar](500) NULL,
    [Explain] [nvarchar](1000) NULL
)
GO

CREATE TABLE [dbo].[Basic_EventLog] (
    [ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Title] [nvarchar](100) NULL,
    [Opcode] [nvarchar](200) NULL,
    [Level] [nvarchar](20) NULL,
    [Data] [ntext] NULL,
    [UserName] [nvarchar](100) NULL,
    [Computer] [nvarchar](100) NULL,
    [TimeCreated] [datetime] NOT NULL
)
GO
