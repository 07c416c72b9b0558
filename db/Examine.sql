-- 考核 (Applications.Examine; SQL Server T-SQL), read and written through OleDb by
-- src/Applications.Examine/helper.cs and the examine *_body classes.
-- Member columns hold member Guids as text; members of a task are ';'-separated.

-- 考核模型 (指标): 自动模型从 data_connection 所指连接执行 data_sql 取列 value (@member_id 换成被考核人); 人工模型由人工评价模型打分
CREATE TABLE [dbo].[app_examine_model] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [name] [nvarchar](200) NULL,
    [memo] [nvarchar](max) NULL,
    [manager] [varchar](50) NULL,
    [create_datetime] [datetime] NULL,
    [value_compute_model_id] [int] NULL,
    [is_handcraft] [bit] NOT NULL DEFAULT (0),
    [data_source] [nvarchar](200) NULL,
    [data_connection] [nvarchar](200) NULL,
    [data_sql] [nvarchar](max) NULL,
    [handcraft_model_id] [int] NULL,
    [handcraft_dict] [nvarchar](200) NULL,
    [is_filter_limit] [bit] NOT NULL DEFAULT (0)
)
GO

-- 模型结构: 父模型由子模型按 sequence 依次以 operater (+ - * /) 合成, 子模型值先乘 scale (%)
CREATE TABLE [dbo].[app_examine_model_bom] (
    [parent] [int] NOT NULL,
    [child] [int] NOT NULL,
    [scale] [float] NOT NULL DEFAULT (100),
    [operater] [varchar](10) NULL,
    [sequence] [int] NOT NULL DEFAULT (1),
    PRIMARY KEY ([parent], [child])
)
GO

-- 值转换模型及其分段 [segment_start_value, segment_end_value): expressions 为 ValueCompute 的方法名
CREATE TABLE [dbo].[app_examine_value_compute_model] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [name] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[app_examine_value_compute_model_details] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [value_compute_model_id] [int] NOT NULL,
    [segment_start_value] [float] NULL,
    [segment_end_value] [float] NULL,
    [expressions] [nvarchar](200) NULL
)
GO

-- 人工评价模型: link_relation 0 = 发起后各评价步骤并行, 1 = 依次串行
CREATE TABLE [dbo].[app_examine_handcraft_model] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [name] [nvarchar](200) NULL,
    [memo] [nvarchar](max) NULL,
    [designer] [varchar](50) NULL,
    [designer_datetime] [datetime] NULL,
    [manager] [varchar](50) NULL,
    [link_relation] [bit] NOT NULL DEFAULT (0)
)
GO
-- 评价人: member_type 为评价人规则 (Member0-Member8), 0 时 member 为组织机构成员; scale 为权重 (%)
CREATE TABLE [dbo].[app_examine_handcraft_model_details] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [handcraft_model_id] [int] NOT NULL,
    [sequence] [int] NOT NULL DEFAULT (1),
    [member_type] [int] NOT NULL DEFAULT (0),
    [member] [varchar](50) NULL,
    [scale] [float] NULL
)
GO

-- 考核任务: type 0 = 按成员 (members), 1 = 不分成员; is_expand 展开人团/部门, is_execute 部门按子部门考核
CREATE TABLE [dbo].[app_examine_task] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [name] [nvarchar](200) NULL,
    [type] [int] NOT NULL DEFAULT (0),
    [model_id] [int] NOT NULL,
    [is_execute] [bit] NOT NULL DEFAULT (0),
    [is_expand] [bit] NOT NULL DEFAULT (0),
    [members] [varchar](max) NULL,
    [task_content] [nvarchar](max) NULL
)
GO

-- 任务实例 (每个被考核对象一行) 与其模型树
CREATE TABLE [dbo].[app_examine_task_instance] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [task_id] [int] NOT NULL,
    [instance_number] [varchar](50) NULL,
    [plan_member] [varchar](50) NULL,
    [plan_datetime] [datetime] NULL,
    [member] [varchar](50) NULL,
    [value] [float] NULL,
    [flow_completed] [int] NOT NULL DEFAULT (0),
    [flow_completedatetime] [datetime] NULL,
    [topic] [nvarchar](500) NULL
)
GO
CREATE TABLE [dbo].[app_examine_task_instance_model] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [instance_id] [int] NOT NULL,
    [parent_model_id] [int] NOT NULL,
    [model_id] [int] NOT NULL,
    [value] [float] NULL,
    [flow_completed] [int] NOT NULL DEFAULT (0),
    [flow_completedatetime] [datetime] NULL
)
GO
-- 模型得分明细: 自动模型一行; 人工模型每个评价人每条评价一行
CREATE TABLE [dbo].[app_examine_task_instance_model_details] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [instance_model_id] [int] NOT NULL,
    [handcraft_model_details_id] [int] NULL,
    [examine_member] [varchar](50) NULL,
    [value] [float] NULL
)
GO

-- 评价流程的步骤与评价人明细的对应 (instance_id 为任务实例或合并任务的 id)
CREATE TABLE [dbo].[app_examine_task_instance_workflow_map] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [instance_id] [int] NOT NULL,
    [handcraft_model_details_id] [int] NULL,
    [flow_id] [varchar](50) NULL,
    [step_id] [varchar](50) NULL
)
GO

-- 合并评价流程: instance_id_s 为 ',' 分隔的任务实例 id
CREATE TABLE [dbo].[app_examine_task_map] (
    [id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [topic] [nvarchar](500) NULL,
    [task_id] [int] NOT NULL,
    [instance_id_s] [varchar](max) NULL,
    [plan_member] [varchar](50) NULL,
    [plan_datetime] [datetime] NULL,
    [flow_completed] [int] NOT NULL DEFAULT (0),
    [flow_completedatetime] [datetime] NULL
)
GO
