-- [Workflow] 工作流: 流程的按钮, 表单字段和数据集配置 (JALSALIA.Extensions.Workflow 的 LINQ 映射),
-- 以及引擎 JALSALIA.Workflow 自己的流程, 步骤, 实例, 任务和委托

-- 按钮库 (Basic_WfButton 映射: 列 ClickEventScript)
CREATE TABLE [dbo].[Basic_WfButton] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [Name] [varchar](1000) NULL,
    [ImagePath] [varchar](1000) NULL,
    [ClickEventScript] [varchar](8000) NULL,
    [Sequence] [int] NOT NULL DEFAULT (0),
    [Comment] [varchar](1000) NULL
)
GO
-- 考核流程 (Applications.Examine.helper) 为每个考核步骤配置的两个按钮
INSERT INTO [dbo].[Basic_WfButton] ([Id], [Name], [ImagePath], [ClickEventScript], [Sequence], [Comment]) VALUES ('1206d303-c34a-4997-a888-1ca9345c311a', '退回', '', 'back', 2, '')
INSERT INTO [dbo].[Basic_WfButton] ([Id], [Name], [ImagePath], [ClickEventScript], [Sequence], [Comment]) VALUES ('888591a6-0335-4fc6-88bc-fdf319b3a3bd', '保存', '', 'save', 3, '')
GO

-- 步骤的按钮配置 (Basic_WfButtonConfig 映射: 列 References 存引用按钮的标识, 以 ; 分隔)
CREATE TABLE [dbo].[Basic_WfButtonConfig] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [StepId] [uniqueidentifier] NOT NULL,
    [ButtonId] [uniqueidentifier] NOT NULL,
    [Sequence] [int] NOT NULL,
    [References] [varchar](2000) NULL
)
GO

-- 步骤的表单字段配置: FieldStatus 为 FieldStatusType, FieldValidateStatus 为 FieldValidateStatusType
CREATE TABLE [dbo].[Basic_WfDataFieldConfig] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [StepId] [uniqueidentifier] NOT NULL,
    [DataSet] [varchar](1000) NOT NULL,
    [Field] [varchar](1000) NOT NULL,
    [FieldStatus] [int] NOT NULL,
    [FieldValidateStatus] [int] NOT NULL,
    [Sequence] [int] NOT NULL
)
GO

-- 流程的业务数据集: Connection 为连接串的名称 (OleDb), DataSet 为表名
CREATE TABLE [dbo].[Basic_WfDataSet] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [FlowId] [uniqueidentifier] NOT NULL,
    [Connection] [varchar](1000) NULL,
    [DataSet] [varchar](1000) NULL,
    [PrimaryKey] [varchar](1000) NULL,
    [ForeignKey] [varchar](1000) NULL,
    [IsMaster] [bit] NOT NULL DEFAULT (0)
)
GO

-- 流程: Settings 为流程属性的 XML (名称, 状态, 可实例化次数, 第一步, 管理者, 所有者)
CREATE TABLE [dbo].[Basic_WfFlow] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [Settings] [nvarchar](max) NOT NULL
)
GO

-- 步骤: Settings 为步骤属性的 XML (办理人规则, 承办人, 后续步骤, 提交前后事件 ...)
CREATE TABLE [dbo].[Basic_WfStep] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [FlowId] [uniqueidentifier] NOT NULL,
    [Settings] [nvarchar](max) NOT NULL
)
GO

-- 流程实例: Completed 为完成时间 (未完成为空)
CREATE TABLE [dbo].[Basic_WfFlowInstance] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [FlowId] [uniqueidentifier] NOT NULL,
    [Name] [nvarchar](500) NULL,
    [FirstTaskId] [uniqueidentifier] NULL,
    [Completed] [datetime] NULL
)
GO

-- 任务: 一个承办人在一个步骤上的工作. Kind 为任务类 (HandcraftTask ...), Status 为 TaskStatusType,
-- GroupId 为同一步骤同时派出的任务组, PreviousId 为派出它的任务
CREATE TABLE [dbo].[Basic_WfTask] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [Kind] [varchar](50) NOT NULL,
    [InstanceId] [uniqueidentifier] NOT NULL,
    [StepId] [uniqueidentifier] NOT NULL,
    [GroupId] [uniqueidentifier] NOT NULL,
    [PreviousId] [uniqueidentifier] NULL,
    [SendUserId] [uniqueidentifier] NULL,
    [ReceiveUserId] [uniqueidentifier] NULL,
    [Name] [nvarchar](500) NULL,
    [Comment] [nvarchar](max) NULL,
    [Status] [int] NOT NULL,
    [ReceiveDatetime] [datetime] NOT NULL,
    [NeedCompleteTime] [datetime] NOT NULL
)
GO

-- 委托: UserId 在 BeginTime 到 EndTime 间把任务委托给 ConsigneeId
CREATE TABLE [dbo].[Basic_WfConsign] (
    [Id] [uniqueidentifier] NOT NULL PRIMARY KEY,
    [UserId] [uniqueidentifier] NOT NULL,
    [ConsigneeId] [uniqueidentifier] NOT NULL,
    [BeginTime] [datetime] NOT NULL,
    [EndTime] [datetime] NOT NULL
)
GO
