-- [Portal] 门户: 首页栏目, 信息中心, 桌面快捷图标模板, 成员应用, 应用模板, 最近联系人, 红头, 审批常用语, 资源记录
-- (SQL Server T-SQL; loaded by the SQL Server stand-in in stubs/SqlServer)

-- 信息中心 (src/Applications/InfoCenter/Infocenter.designer.cs, src/wwwroot/App_Code/JALSALIAApplicationDataClasses.cs).
-- 目录的 ParentID 为各级上级目录 ID 依次相连 (顶级目录为空串), 其末一个 ID 即上级目录
CREATE TABLE [dbo].[App_Info_Directory] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [ParentID] [varchar](max) NOT NULL DEFAULT (''),
    [Title] [varchar](500) NOT NULL,
    [Code] [varchar](100) NOT NULL DEFAULT (''),
    [ChildDirAppend] [varchar](max) NOT NULL DEFAULT (''),
    [DirManage] [varchar](max) NOT NULL DEFAULT (''),
    [DirRead] [varchar](max) NOT NULL DEFAULT (''),
    [DocRelease] [varchar](max) NOT NULL DEFAULT (''),
    [Taxis] [int] NOT NULL DEFAULT (0)
)
GO
-- 首页栏目 site/database/widgets/widgets.xml 所指的目录
INSERT INTO [dbo].[App_Info_Directory] ([ID], [ParentID], [Title], [Code], [Taxis]) VALUES ('c0000000-0000-0000-0000-000000000001', '', N'通知公告', 'notice', 1)
GO
CREATE TABLE [dbo].[App_Info_Document] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [DirID] [uniqueidentifier] NOT NULL,
    [Title] [varchar](500) NOT NULL,
    [Content] [text] NOT NULL,
    [author] [varchar](100) NOT NULL,
    [promulgator] [uniqueidentifier] NOT NULL,
    [Index] [varchar](500) NOT NULL,
    [PDate] [datetime] NOT NULL,
    [DisabledDate] [datetime] NOT NULL,
    [Source] [varchar](500) NOT NULL,
    [SaveLocus] [varchar](500) NOT NULL,
    [promulgatorName] [varchar](50) NOT NULL,
    [ContentText] [text] NOT NULL,
    [TextType] [varchar](50) NOT NULL
)
GO
CREATE TABLE [dbo].[App_Info_ReadLog] (
    [InfoID] [uniqueidentifier] NOT NULL,
    [UserID] [uniqueidentifier] NOT NULL,
    [ReadDate] [datetime] NOT NULL,
    [ReadPersonName] [varchar](50) NOT NULL,
    PRIMARY KEY ([InfoID], [UserID], [ReadDate])
)
GO
CREATE TABLE [dbo].[App_Info_ModifyLog] (
    [InfoID] [uniqueidentifier] NOT NULL,
    [UserID] [uniqueidentifier] NOT NULL,
    [ModifiedDate] [datetime] NOT NULL,
    [ModifiedPersonName] [varchar](50) NOT NULL,
    PRIMARY KEY ([InfoID], [UserID], [ModifiedDate])
)
GO
CREATE TABLE [dbo].[App_Info_Purview] (
    [InfoID] [uniqueidentifier] NOT NULL,
    [MemberID] [uniqueidentifier] NOT NULL,
    PRIMARY KEY ([InfoID], [MemberID])
)
GO

-- 首页栏目布局 (src/Main/App_TS/PlatformManage/HeadPageManage/HeadPageMagageDataClasses.cs)
CREATE TABLE [dbo].[App_Head_ShowSettion] (
    [Location] [int] NOT NULL,
    [Taxis] [int] NOT NULL,
    [Source] [varchar](500) NOT NULL,
    [Amount] [int] NOT NULL,
    [Parameter] [varchar](1000) NOT NULL,
    PRIMARY KEY ([Location], [Taxis])
)
GO

-- 桌面快捷图标模板 (src/App_Code/ShortcutTemplate.cs) 和成员桌面上的快捷图标
CREATE TABLE [dbo].[Basic_ShortcutTemplate] (
    [TID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [TName] [varchar](50) NOT NULL,
    [SName] [varchar](50) NOT NULL,
    [SICON] [varbinary](max) NULL,
    [SOrder] [int] NOT NULL,
    [SAppID] [uniqueidentifier] NOT NULL
)
GO
CREATE TABLE [dbo].[Basic_Shortcut] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [MemberID] [uniqueidentifier] NOT NULL,
    [AppID] [uniqueidentifier] NOT NULL
)
GO

-- 成员应用: 部门, 岗位, 人员等成员菜单中的应用, 指向程序库 Basic_ProgramLibrary 的程序 (src/JALSALIA.MemberApplication)
CREATE TABLE [dbo].[Basic_MemberApplication] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [MemberID] [uniqueidentifier] NOT NULL,
    [ProgramID] [uniqueidentifier] NOT NULL
)
GO

-- 应用模板 (src/Bend/Comm/App_CodeBasic_Application.designer.cs, src/Basic_App/App_Code/M/Basic_AppTemplateLibrary.cs)
CREATE TABLE [dbo].[Basic_ApplicationTemplate] (
    [TID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [TName] [varchar](50) NOT NULL,
    [AppID] [uniqueidentifier] NOT NULL
)
GO
CREATE TABLE [dbo].[Basic_AppTemplateLibrary] (
    [AppID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [DeptID] [varchar](max) NOT NULL,
    [Title] [varchar](255) NOT NULL,
    [Parameter] [varchar](2000) NOT NULL,
    [OpenMode] [varchar](255) NOT NULL,
    [IP] [varchar](255) NOT NULL,
    [StyleID] [uniqueidentifier] NOT NULL,
    [Icon] [varbinary](max) NULL,
    [Index] [int] NOT NULL
)
GO

-- 最近联系人 (src/Applications.MemberSystem/RecentContactDataClasses.designer.cs)
CREATE TABLE [dbo].[App_RecentContact] (
    [GroupID] [uniqueidentifier] NOT NULL,
    [MemberID] [uniqueidentifier] NOT NULL,
    [ContactID] [uniqueidentifier] NOT NULL,
    [ContactName] [varchar](8000) NOT NULL,
    [CityCode] [varchar](8000) NOT NULL,
    [ContactDate] [datetime] NOT NULL,
    PRIMARY KEY ([MemberID], [ContactID])
)
GO
CREATE TABLE [dbo].[App_RecentContact_Group] (
    [ID] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [Name] [varchar](8000) NOT NULL,
    [MemberID] [uniqueidentifier] NOT NULL
)
GO

-- 红头模板 (src/PlatformApplications.RedHeads/RedHeadsDataClasses.designer.cs)
CREATE TABLE [dbo].[App_RedHead] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [name] [varchar](8000) NULL,
    [depts] [varchar](8000) NULL,
    [content] [varchar](8000) NULL,
    [datetime] [datetime] NULL,
    [type] [varchar](8000) NULL,
    [comment] [varchar](8000) NULL
)
GO

-- 审批常用语 (src/DatasheetManage/bll/DataBaseUserIdea.cs)
CREATE TABLE [dbo].[App_UserIdea] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserID] [uniqueidentifier] NOT NULL,
    [UserIdea] [varchar](8000) NOT NULL,
    [isshare] [bit] NOT NULL
)
GO

-- 资源变更和使用记录 (src/Main/App_Document/ResourceDataClasses.cs)
CREATE TABLE [dbo].[App_RM_ModifyChange] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [resource_id] [int] NOT NULL,
    [datetime] [datetime] NOT NULL,
    [users] [varchar](8000) NOT NULL,
    [detail] [varchar](8000) NOT NULL,
    [detail_count] [decimal](10, 0) NOT NULL,
    [price] [decimal](19, 4) NOT NULL,
    [memo] [varchar](8000) NOT NULL
)
GO
CREATE TABLE [dbo].[App_RM_UseLog] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [resource_id] [int] NOT NULL,
    [start_datetime] [datetime] NOT NULL,
    [end_datetime] [datetime] NULL,
    [users] [varchar](2000) NOT NULL,
    [duty_users] [varchar](2000) NOT NULL,
    [locality] [varchar](8000) NOT NULL,
    [memo] [varchar](8000) NOT NULL,
    [vehicle_driver] [varchar](2000) NOT NULL,
    [vehicle_mileage_number] [decimal](10, 0) NOT NULL
)
GO
