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
