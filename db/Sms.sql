-- [SMS] 短信: 发件箱、已发送、发送失败、收件箱、短信任务 (Applications.SMS), 人员的电话 (Helper.GetTelByMemID), 短信作业

-- 短信任务: ID 在 Web.config SMS 节的 [TaskIDMinNumber, TaskIDMaxNumber) 中随机取, 作短信的附加号码;
-- 回复按它找到任务, 交给 Type (ITransactSMS 的类型全名) 以 Parameter 处理; DisabledDate 后由短信作业清除
CREATE TABLE [dbo].[APP_SMS_Task] (
    [ID] [varchar](50) NOT NULL,
    [DisabledDate] [datetime] NOT NULL,
    [Parameter] [nvarchar](max) NULL,
    [Describe] [nvarchar](500) NULL,
    [Type] [varchar](500) NULL,
    CONSTRAINT [PK_APP_SMS_Task] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
-- 发件箱: 到 SendDate 时由短信作业发出; Code 供按代码撤销 (Send.Remove)
CREATE TABLE [dbo].[APP_SMS_OutBox] (
    [ID] [uniqueidentifier] NOT NULL,
    [Content] [nvarchar](1000) NULL,
    [CreateDate] [datetime] NOT NULL,
    [TaskID] [varchar](50) NULL,
    [Receiver] [uniqueidentifier] NOT NULL,
    [ReceiverTel] [varchar](50) NULL,
    [Sender] [uniqueidentifier] NOT NULL,
    [Code] [nvarchar](200) NULL,
    [SendDate] [datetime] NOT NULL,
    CONSTRAINT [PK_APP_SMS_OutBox] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
-- 已发送: 网关接收的短信, SendedDate 为发出的时间
CREATE TABLE [dbo].[APP_SMS_SendedOutBox] (
    [ID] [uniqueidentifier] NOT NULL,
    [Content] [nvarchar](1000) NULL,
    [CreateDate] [datetime] NOT NULL,
    [TaskID] [varchar](50) NULL,
    [Receiver] [uniqueidentifier] NOT NULL,
    [ReceiverTel] [varchar](50) NULL,
    [Sender] [uniqueidentifier] NOT NULL,
    [Code] [nvarchar](200) NULL,
    [SendDate] [datetime] NOT NULL,
    [SendedDate] [datetime] NOT NULL,
    CONSTRAINT [PK_APP_SMS_SendedOutBox] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
-- 发送失败: 网关以错误回答的短信, Error 为错误的说明 (通道的 GetReturnDescribeByReturn)
CREATE TABLE [dbo].[APP_SMS_BadOutBox] (
    [ID] [uniqueidentifier] NOT NULL,
    [Content] [nvarchar](1000) NULL,
    [CreateDate] [datetime] NOT NULL,
    [TaskID] [varchar](50) NULL,
    [Receiver] [uniqueidentifier] NOT NULL,
    [ReceiverTel] [varchar](50) NULL,
    [Sender] [uniqueidentifier] NOT NULL,
    [Code] [nvarchar](200) NULL,
    [SendDate] [datetime] NOT NULL,
    [SendedDate] [datetime] NOT NULL,
    [Error] [nvarchar](200) NULL,
    CONSTRAINT [PK_APP_SMS_BadOutBox] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
-- 收件箱: 收到的回复; 找到任务时, State/Sender/Receiver 为任务处理类的结果 (TaskResult)
CREATE TABLE [dbo].[APP_SMS_InBox] (
    [ID] [uniqueidentifier] NOT NULL,
    [TaskID] [varchar](50) NULL,
    [Content] [nvarchar](1000) NULL,
    [SenderTel] [varchar](50) NULL,
    [Sender] [uniqueidentifier] NOT NULL,
    [Receiver] [uniqueidentifier] NOT NULL,
    [ReceiveDate] [datetime] NOT NULL,
    [State] [bit] NOT NULL,
    CONSTRAINT [PK_APP_SMS_InBox] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

-- 人员的电话 (ID 为 Basic_Members 中人员的 ID): 短信发往手机 MoveTel, 没有手机时发往 Tel
CREATE TABLE [dbo].[App_Member_User] (
    [ID] [uniqueidentifier] NOT NULL,
    [MoveTel] [varchar](50) NOT NULL DEFAULT (''),
    [Tel] [varchar](50) NOT NULL DEFAULT (''),
    CONSTRAINT [PK_App_Member_User] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
INSERT INTO [dbo].[App_Member_User] ([ID], [MoveTel], [Tel]) VALUES ('a0000000-0000-0000-0000-000000000002', '13800000002', '010-80000002')
GO

-- 短信作业: 每 30 秒清除过期任务, 发送发件箱, 接收回复
INSERT INTO [dbo].[Basic_JobSchedulers] ([Code], [Name], [JobType], [JobParamater], [TriggerType], [TriggerParamater], [Valid]) VALUES ('SMS', N'短信收发', 'Applications.SMS.Job', N'', 'Basic_JobSchedulers.CronTrigger', N'{"startTime":null,"endTime":null,"cronExpression":"0/30 * * * * ?"}', 1)
GO
