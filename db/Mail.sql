-- [Mail] 内部邮件 (src/Applications.EMail/App_MailDataClasses.cs, src/LocalServices/EMail/Entity/App_Mail_Size.cs)

-- 邮箱容量: 每个成员一行 (MemberID 为空标识的一行是默认容量)
CREATE TABLE [dbo].[App_Mail_Size] (
    [MemberID] [uniqueidentifier] NOT NULL,
    [MaxSize] [bigint] NOT NULL,
    [UnuseSize] [bigint] NOT NULL,
    [UseSize] [bigint] NOT NULL,
    CONSTRAINT [PK_App_Mail_Size] PRIMARY KEY CLUSTERED ([MemberID] ASC)
)
GO

-- 收件箱: 一封邮件一行; InceptMembers, BeFull, DeletedByMember 为以分号分隔的成员标识
CREATE TABLE [dbo].[App_Mail_Receive] (
    [ID] [uniqueidentifier] NOT NULL,
    [SendMember] [uniqueidentifier] NOT NULL,
    [SendMemberOrganize] [nvarchar](1000) NULL,
    [InceptMembers] [nvarchar](max) NULL,
    [Title] [nvarchar](500) NULL,
    [Body] [nvarchar](max) NULL,
    [Size] [bigint] NOT NULL,
    [Date] [datetime] NOT NULL,
    [Exigence] [int] NOT NULL,
    [BeFull] [nvarchar](max) NULL,
    [DeletedByMember] [nvarchar](max) NULL,
    [IsNewMail] [nvarchar](max) NULL,
    [IsInternetMail] [bit] NOT NULL,
    CONSTRAINT [PK_App_Mail_Receive] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

-- 收件索引: 收件人一行 (IsFull: 收到时邮箱容量不足)
CREATE TABLE [dbo].[App_Mail_Index] (
    [MailID] [uniqueidentifier] NOT NULL,
    [InceptMember] [uniqueidentifier] NOT NULL,
    [IsFull] [bit] NOT NULL,
    [IsNew] [bit] NOT NULL,
    CONSTRAINT [PK_App_Mail_Index] PRIMARY KEY CLUSTERED ([MailID] ASC, [InceptMember] ASC)
)
GO

CREATE TABLE [dbo].[App_Mail_Send] (
    [ID] [uniqueidentifier] NOT NULL,
    [Title] [nvarchar](500) NULL,
    [SendMember] [uniqueidentifier] NOT NULL,
    [InceptMembers] [nvarchar](max) NULL,
    [Body] [nvarchar](max) NULL,
    [Size] [bigint] NOT NULL,
    [Date] [datetime] NOT NULL,
    [ReceiveID] [uniqueidentifier] NOT NULL,
    [IsChecked] [nvarchar](50) NULL,
    [MailAddress] [nvarchar](1000) NULL,
    [Exigence] [int] NOT NULL,
    CONSTRAINT [PK_App_Mail_Send] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

CREATE TABLE [dbo].[App_Mail_Draft] (
    [ID] [uniqueidentifier] NOT NULL,
    [Title] [nvarchar](500) NULL,
    [SendMember] [uniqueidentifier] NOT NULL,
    [InceptMembers] [nvarchar](max) NULL,
    [Body] [nvarchar](max) NULL,
    [Size] [bigint] NOT NULL,
    [Date] [datetime] NOT NULL,
    [Exigence] [int] NOT NULL,
    [MailAddress] [nvarchar](1000) NULL,
    CONSTRAINT [PK_App_Mail_Draft] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO
