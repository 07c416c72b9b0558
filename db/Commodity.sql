-- 商品 (JALSALIA.Commodity): the tables that ProductDataClassesDataContext maps (SQL Server T-SQL; loaded by the SQL Server stand-in in stubs/SqlServer).

-- 商品分类 (ParentID = 祖先分类 ID 依次相连, 根为空串) (Main/App_TS/JALSALIA.Commodity/ProductDataClasses.cs)
CREATE TABLE [dbo].[SPFL] (
    [SPSortID] [uniqueidentifier] NOT NULL,
    [ParentID] [varchar](max) NOT NULL,
    [SPSortName] [varchar](200) NOT NULL,
    [Index] [int] NOT NULL,
    CONSTRAINT [PK_SPFL] PRIMARY KEY CLUSTERED ([SPSortID] ASC)
)
GO

-- 库存 (Main/App_TS/JALSALIA.Commodity/ProductDataClasses.cs)
CREATE TABLE [dbo].[SPInventory] (
    [KCID] [uniqueidentifier] NOT NULL,
    [GysID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [SPSL] [decimal](18,2) NOT NULL,
    CONSTRAINT [PK_SPInventory] PRIMARY KEY CLUSTERED ([KCID] ASC)
)
GO

-- 供应商 (App_Code/3.data_access/Model/Zy_Enterprise.designer.cs)
CREATE TABLE [dbo].[Zy_Provider] (
    [ProviderID] [uniqueidentifier] NOT NULL,
    [Name] [varchar](200) NULL,
    [Address] [varchar](200) NULL,
    [Bank] [varchar](200) NULL,
    [Account] [varchar](200) NULL,
    [IsVaild] [int] NULL,
    [Code] [varchar](50) NULL,
    [Type] [varchar](50) NULL,
    [CreateDate] [datetime] NULL,
    [StartDate] [datetime] NULL,
    [Note] [varchar](1000) NULL,
    [PY] [varchar](200) NULL,
    [ProvidePowerScope] [varchar](200) NULL,
    [TeamScope] [varchar](200) NULL,
    CONSTRAINT [PK_Zy_Provider] PRIMARY KEY CLUSTERED ([ProviderID] ASC)
)
GO

-- 供应商商品价格 (App_Code/3.data_access/Model/Zy_Enterprise.designer.cs)
CREATE TABLE [dbo].[Zy_Provider_Commodity] (
    [GysSPID] [uniqueidentifier] NOT NULL,
    [ProviderID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [spprice] [money] NOT NULL,
    [zyprice] [money] NOT NULL,
    [max_num] [decimal](18,2) NOT NULL,
    CONSTRAINT [PK_Zy_Provider_Commodity] PRIMARY KEY CLUSTERED ([GysSPID] ASC)
)
GO

-- 报损记录 (App_Code/3.data_access/Model/Zy_Enterprise.designer.cs)
CREATE TABLE [dbo].[DamageInfo] (
    [shID] [uniqueidentifier] NOT NULL,
    [rkmxID] [uniqueidentifier] NOT NULL,
    [spid] [uniqueidentifier] NOT NULL,
    [shsl] [decimal](18,2) NOT NULL,
    [spprice] [money] NOT NULL,
    [collectje] [money] NOT NULL,
    [operator] [uniqueidentifier] NOT NULL,
    [operatorName] [varchar](100) NOT NULL,
    [bhsj] [datetime] NOT NULL,
    [Summary] [varchar](500) NULL,
    CONSTRAINT [PK_DamageInfo] PRIMARY KEY CLUSTERED ([shID] ASC)
)
GO

-- 出库单 (App_Code/3.data_access/Model/Zy_Enterprise.designer.cs)
CREATE TABLE [dbo].[SPCKB] (
    [CKDID] [uniqueidentifier] NOT NULL,
    [CKDJH] [varchar](50) NOT NULL,
    [CKSJ] [datetime] NOT NULL,
    [CKXZ] [int] NOT NULL,
    [HJJE] [money] NOT NULL,
    [GysID] [uniqueidentifier] NOT NULL,
    [GysName] [varchar](100) NULL,
    [operator] [uniqueidentifier] NOT NULL,
    [operatorName] [varchar](100) NULL,
    [operatorTime] [datetime] NOT NULL,
    [Explain] [varchar](500) NULL,
    [RKDID] [uniqueidentifier] NULL,
    [jsts] [decimal](18,2) NOT NULL,
    [HTID] [uniqueidentifier] NOT NULL,
    [isLastDay] [bit] NOT NULL,
    [Gys_jbr] [varchar](100) NULL,
    [Self_jbr] [uniqueidentifier] NULL,
    [shr] [uniqueidentifier] NULL,
    [shrq] [datetime] NULL,
    [XMID] [uniqueidentifier] NOT NULL,
    CONSTRAINT [PK_SPCKB] PRIMARY KEY CLUSTERED ([CKDID] ASC)
)
GO

-- 商品费用 (App_Code/Commodity/CommodityDB.designer.cs)
CREATE TABLE [dbo].[CS_SPFYList] (
    [ID] [uniqueidentifier] NOT NULL,
    [SPSortID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [FYID] [uniqueidentifier] NOT NULL,
    CONSTRAINT [PK_CS_SPFYList] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

-- 项目 (App_Code/Commodity/CommodityDB.designer.cs)
CREATE TABLE [dbo].[CS_ProjectInfo] (
    [XMID] [uniqueidentifier] NOT NULL,
    [Name] [varchar](150) NOT NULL,
    [ShortTitle] [varchar](150) NULL,
    [Principal] [uniqueidentifier] NULL,
    [Description] [varchar](max) NULL,
    [Status] [bit] NOT NULL,
    [completeDate] [datetime] NULL,
    CONSTRAINT [PK_CS_ProjectInfo] PRIMARY KEY CLUSTERED ([XMID] ASC)
)
GO

-- 入库费用明细 (App_Code/Commodity/CommodityDB.designer.cs)
CREATE TABLE [dbo].[CS_ZyFYB] (
    [mxid] [uniqueidentifier] NOT NULL,
    [rkdid] [uniqueidentifier] NOT NULL,
    [FYID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [Price] [money] NOT NULL,
    [num] [decimal](18,4) NOT NULL,
    [fyje] [money] NOT NULL,
    [Summary] [varchar](200) NULL,
    [jldw] [varchar](20) NOT NULL,
    [operatorID] [uniqueidentifier] NOT NULL,
    [operatorTime] [datetime] NOT NULL,
    [fsrq] [datetime] NOT NULL,
    CONSTRAINT [PK_CS_ZyFYB] PRIMARY KEY CLUSTERED ([mxid] ASC)
)
GO

-- 商品 (App_Code/Commodity/CommodityDB.designer.cs)
CREATE TABLE [dbo].[SPBaseInfo] (
    [SPID] [uniqueidentifier] NOT NULL,
    [SPName] [varchar](200) NOT NULL,
    [ggxh] [varchar](200) NOT NULL,
    [mnemonic] [varchar](20) NULL,
    [SPSortID] [uniqueidentifier] NOT NULL,
    [jldw] [varchar](20) NOT NULL,
    [SPPrice] [money] NOT NULL,
    [zyPrice] [money] NOT NULL,
    [explain] [varchar](2000) NULL,
    [imagepath] [varchar](500) NULL,
    [stopflag] [bit] NOT NULL,
    [safeMinValue] [decimal](18,2) NOT NULL,
    [safeMaxValue] [decimal](18,2) NOT NULL,
    [hsxs] [decimal](18,2) NOT NULL,
    [hsdw] [varchar](20) NOT NULL,
    [isSummarizing] [bit] NOT NULL,
    [isCombination] [bit] NOT NULL,
    [TJLB] [uniqueidentifier] NOT NULL,
    CONSTRAINT [PK_SPBaseInfo] PRIMARY KEY CLUSTERED ([SPID] ASC)
)
GO

-- 合同付款 (App_Code/Commodity/CommodityDB.designer.cs)
CREATE TABLE [dbo].[CS_FKDetail] (
    [FKID] [uniqueidentifier] NOT NULL,
    [HTID] [uniqueidentifier] NOT NULL,
    [PJRQ] [datetime] NOT NULL,
    [PJLB] [varchar](50) NOT NULL,
    [PJNo] [varchar](100) NULL,
    [FKMoney] [decimal](18,2) NOT NULL,
    [Qzr] [varchar](100) NULL,
    [Note] [varchar](max) NULL,
    [operatorID] [uniqueidentifier] NOT NULL,
    [operatorTime] [datetime] NOT NULL,
    CONSTRAINT [PK_CS_FKDetail] PRIMARY KEY CLUSTERED ([FKID] ASC)
)
GO

-- 合同明细 (DataBase/CS_HTDetail.cs)
CREATE TABLE [dbo].[CS_HTDetail] (
    [ID] [uniqueidentifier] NOT NULL,
    [HTID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [FYID] [uniqueidentifier] NOT NULL,
    [Price] [money] NOT NULL,
    [Jldw] [varchar](20) NOT NULL,
    [Zxsj] [datetime] NOT NULL,
    [Note] [varchar](500) NULL,
    [Hsxs] [decimal](18,2) NOT NULL,
    [Hsdw] [varchar](20) NOT NULL,
    CONSTRAINT [PK_CS_HTDetail] PRIMARY KEY CLUSTERED ([ID] ASC)
)
GO

-- 项目成员 (DataBase/CS_ProjectMember.cs)
CREATE TABLE [dbo].[CS_ProjectMember] (
    [XMID] [uniqueidentifier] NOT NULL,
    [MemberID] [uniqueidentifier] NOT NULL,
    CONSTRAINT [PK_CS_ProjectMember] PRIMARY KEY CLUSTERED ([XMID] ASC, [MemberID] ASC)
)
GO

-- 出库单明细 (DataBase/SPCKMXB.cs)
CREATE TABLE [dbo].[SPCKMXB] (
    [MXID] [uniqueidentifier] NOT NULL,
    [CKDID] [uniqueidentifier] NOT NULL,
    [SPID] [uniqueidentifier] NOT NULL,
    [src_num] [decimal](18,2) NOT NULL,
    [collect_num] [decimal](18,2) NOT NULL,
    [zyjg] [money] NOT NULL,
    [zyts] [decimal](18,2) NOT NULL,
    [collectjg] [money] NOT NULL,
    [zyje] [money] NOT NULL,
    [collectje] [money] NOT NULL,
    [Summary] [varchar](200) NULL,
    [jldw] [varchar](20) NOT NULL,
    [hsxs] [decimal](18,2) NOT NULL,
    [hsdw] [varchar](20) NOT NULL,
    [hs_collect_num] [decimal](18,2) NOT NULL,
    CONSTRAINT [PK_SPCKMXB] PRIMARY KEY CLUSTERED ([MXID] ASC)
)
GO

-- 入库单 (DataBase/SPRKB.cs)
CREATE TABLE [dbo].[SPRKB] (
    [RKDID] [uniqueidentifier] NOT NULL,
    [RKDJH] [varchar](50) NOT NULL,
    [RKSJ] [datetime] NOT NULL,
    [rkxz] [int] NOT NULL,
    [hjje] [money] NOT NULL,
    [GysID] [uniqueidentifier] NOT NULL,
    [GysName] [varchar](100) NULL,
    [operator] [uniqueidentifier] NOT NULL,
    [operatorName] [varchar](100) NULL,
    [operatorTime] [datetime] NOT NULL,
    [Explain] [varchar](500) NULL,
    [HTID] [uniqueidentifier] NOT NULL,
    [isFirstDay] [bit] NOT NULL,
    [Gys_jbr] [varchar](100) NULL,
    [Self_jbr] [uniqueidentifier] NULL,
    [shr] [uniqueidentifier] NULL,
    [shrq] [datetime] NULL,
    [XMID] [uniqueidentifier] NOT NULL,
    CONSTRAINT [PK_SPRKB] PRIMARY KEY CLUSTERED ([RKDID] ASC)
)
GO

-- 入库单明细 (DataBase/SPRKMXB.cs)
CREATE TABLE [dbo].[SPRKMXB] (
    [mxid] [uniqueidentifier] NOT NULL,
    [rkdid] [uniqueidentifier] NOT NULL,
    [spid] [uniqueidentifier] NOT NULL,
    [zynum] [decimal](18,2) NOT NULL,
    [zyjg] [money] NOT NULL,
    [spjg] [money] NOT NULL,
    [Summary] [varchar](200) NULL,
    [shnum] [decimal](18,2) NOT NULL,
    [jldw] [varchar](20) NOT NULL,
    [hsxs] [decimal](18,2) NOT NULL,
    [hsdw] [varchar](20) NOT NULL,
    [hs_zynum] [decimal](18,2) NOT NULL,
    CONSTRAINT [PK_SPRKMXB] PRIMARY KEY CLUSTERED ([mxid] ASC)
)
GO

-- 合同 (src/App_Code/JALSALIA.Commodity/Htxx.cs)
CREATE TABLE [dbo].[CS_HTInfo] (
    [HTID] [uniqueidentifier] NOT NULL,
    [HTBH] [varchar](80) NOT NULL,
    [HTLBMC] [varchar](100) NOT NULL,
    [HTMC] [varchar](200) NOT NULL,
    [Qdrq] [datetime] NOT NULL,
    [QdAddress] [varchar](150) NULL,
    [HTMoney] [money] NOT NULL,
    [SFMoney] [money] NOT NULL,
    [ZBMoney] [money] NOT NULL,
    [LjqkMoney] [money] NOT NULL,
    [XMID] [uniqueidentifier] NOT NULL,
    [GysID] [uniqueidentifier] NOT NULL,
    [Note] [varchar](max) NULL,
    [Htfj] [varchar](max) NULL,
    CONSTRAINT [PK_CS_HTInfo] PRIMARY KEY CLUSTERED ([HTID] ASC)
)
GO

-- 费用项目 (src/App_Code/JALSALIA.Commodity/SetFY.cs)
CREATE TABLE [dbo].[CS_ExpenseInfo] (
    [FYID] [uniqueidentifier] NOT NULL,
    [FYBM] [varchar](50) NULL,
    [FYMC] [varchar](100) NOT NULL,
    [FYKM] [varchar](100) NOT NULL,
    [TJLB] [uniqueidentifier] NOT NULL,
    [Price] [money] NOT NULL,
    [FYDW] [varchar](20) NOT NULL,
    [Description] [varchar](500) NULL,
    [IsZyFYFlag] [bit] NOT NULL,
    CONSTRAINT [PK_CS_ExpenseInfo] PRIMARY KEY CLUSTERED ([FYID] ASC)
)
GO

