-- 计划任务 (Applications.Plan; SQL Server T-SQL). Mapped by src/Applications/Plan/App_PlanDataClasses.cs and
-- read by the raw SQL of src/Applications/Plan/Context.cs. Member lists are ';'-separated member Guids.

-- 任务
CREATE TABLE [dbo].[app_plan_task] (
    [id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [parent_task_id] [uniqueidentifier] NULL,
    [create_datetime] [datetime] NOT NULL,
    [start_datetime] [datetime] NULL,
    [end_datetime] [datetime] NULL,
    [view_members] [varchar](max) NULL,
    [manage_members] [varchar](max) NULL
)
GO

-- 任务阶段 (周期)
CREATE TABLE [dbo].[app_plan_cycle] (
    [id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [start_datetime] [datetime] NULL,
    [end_datetime] [datetime] NULL
)
GO

-- 处置小组成员
CREATE TABLE [dbo].[app_plan_dispose_member] (
    [id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [task_id] [uniqueidentifier] NOT NULL,
    [member] [varchar](50) NULL,
    [work_scale] [float] NOT NULL,
    [content] [nvarchar](max) NULL,
    [memo] [nvarchar](max) NULL
)
GO

-- 循环任务 (任务在某一阶段的执行)
CREATE TABLE [dbo].[app_plan_cycle_task] (
    [id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [task_id] [varchar](50) NULL,
    [cycle_id] [varchar](50) NULL,
    [name] [nvarchar](200) NULL,
    [content] [nvarchar](max) NULL,
    [memo] [nvarchar](max) NULL,
    [auditing] [nvarchar](max) NULL,
    [examine] [nvarchar](max) NULL,
    [accessories] [nvarchar](max) NULL,
    [start_scale] [float] NOT NULL,
    [end_scale] [float] NOT NULL,
    [status] [int] NOT NULL
)
GO

-- 循环任务的负责人
CREATE TABLE [dbo].[app_plan_cycle_dispose_member] (
    [id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [cycle_task_id] [varchar](50) NULL,
    [member] [varchar](50) NULL,
    [work_scale] [float] NOT NULL,
    [complete_scale] [float] NOT NULL,
    [content] [nvarchar](max) NULL,
    [memo] [nvarchar](max) NULL,
    [auditing] [nvarchar](max) NULL,
    [examine] [nvarchar](max) NULL,
    [accessories] [nvarchar](max) NULL
)
GO
