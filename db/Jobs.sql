-- 作业计划 (src/web/App_Code/Basic_JobSchedulers/JobSchedulers.cs): 站点启动时调度每个有效的作业
-- JobType / TriggerType: 类型全名 (Type.GetType); TriggerParamater: CronTrigger 的 JSON {"startTime","endTime","cronExpression"}
CREATE TABLE [dbo].[Basic_JobSchedulers] (
    [Code] [varchar](50) NOT NULL,
    [Name] [nvarchar](100) NOT NULL,
    [JobType] [varchar](200) NOT NULL,
    [JobParamater] [nvarchar](max) NULL,
    [TriggerType] [varchar](200) NOT NULL,
    [TriggerParamater] [nvarchar](max) NULL,
    [Valid] [bit] NOT NULL CONSTRAINT [DF_Basic_JobSchedulers_Valid] DEFAULT ((1)),
    [PreviousFireTime] [datetime] NULL,
    CONSTRAINT [PK_Basic_JobSchedulers] PRIMARY KEY CLUSTERED ([Code] ASC)
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
GO
-- 站点的作业: 每日 1 点清除临时文件夹; 重发网络请求的作业在有请求排队时启用 (队列空时它自行停用)
INSERT INTO [dbo].[Basic_JobSchedulers] ([Code], [Name], [JobType], [JobParamater], [TriggerType], [TriggerParamater], [Valid]) VALUES ('TempPathJob', N'清除临时文件', 'ShareHelper.TempPathJob', N'', 'Basic_JobSchedulers.CronTrigger', N'{"startTime":null,"endTime":null,"cronExpression":"0 0 1 * * ?"}', 1)
INSERT INTO [dbo].[Basic_JobSchedulers] ([Code], [Name], [JobType], [JobParamater], [TriggerType], [TriggerParamater], [Valid]) VALUES ('WebClientJob', N'重发网络请求', 'JALSALIA.Net.WebClientJob', N'', 'Basic_JobSchedulers.CronTrigger', N'{"startTime":null,"endTime":null,"cronExpression":"0 * * * * ?"}', 0)
GO
