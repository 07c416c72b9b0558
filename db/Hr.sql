-- 人事 (Applications.Hr, src/Applications.Hr/function.cs; SQL Server T-SQL).
-- The HR system's generic tables, with the columns that the toolbar reads.

-- 人员帐号: f1 = 人员 id
CREATE TABLE [dbo].[t5] (
    [f1] [varchar](50) NOT NULL PRIMARY KEY
)
GO

-- 部门岗位: f1 = 部门路径 (末 36 位为部门 id), f2 = 岗位 id
CREATE TABLE [dbo].[t6] (
    [f1] [varchar](1000) NOT NULL,
    [f2] [varchar](50) NOT NULL
)
GO

-- 岗位人员: f1 = 岗位 id, f2 = 人员 id
CREATE TABLE [dbo].[t7] (
    [f1] [varchar](50) NOT NULL,
    [f2] [varchar](50) NOT NULL
)
GO

-- 应用类型: f1 = {类型 id}, f5 = 人员应用 / 部门应用 / 岗位应用
CREATE TABLE [dbo].[t10] (
    [f1] [varchar](50) NOT NULL,
    [f5] [nvarchar](50) NOT NULL
)
GO

-- 顶部操作栏按钮: 根按钮 parentid = 0; buttontype 含应用类型 id, memberid 含可见的部门 / 岗位 / 人员 id
CREATE TABLE [dbo].[hr_button] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [parentid] [int] NOT NULL,
    [buttontype] [varchar](1000) NULL,
    [memberid] [varchar](max) NULL,
    [taxis] [int] NOT NULL DEFAULT (0),
    [ico] [varchar](500) NULL,
    [url] [varchar](500) NULL,
    [title] [nvarchar](100) NULL
)
GO
