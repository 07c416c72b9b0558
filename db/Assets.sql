-- 资产管理: 资产类别、类别参数、管理权限、设备及其保养/更换/调拨/报废/折旧记录; 报表数据集

CREATE TABLE [dbo].[app_assets_type] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [typename] nvarchar(100) NULL,
    [selectflag] varchar(10) NULL,
    [parentid] decimal(18,0) NULL
)
GO
CREATE TABLE [dbo].[app_assets_parameter] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [parametername] nvarchar(100) NULL,
    [parametertype] int NULL,
    [parameterunit] nvarchar(50) NULL,
    [varcharlength] int NULL,
    [enumeratevalues] nvarchar(1000) NULL,
    [parentid] decimal(18,0) NULL,
    [selectflag] int NULL
)
GO
CREATE TABLE [dbo].[app_assets_purview] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [userid] varchar(50) NULL,
    [managedept] nvarchar(2000) NULL,
    [purview] nvarchar(2000) NULL
)
GO
CREATE TABLE [dbo].[app_assets_device] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DeviceName] nvarchar(100) NULL,
    [DeviceNumber] nvarchar(50) NULL,
    [Dept] nvarchar(100) NULL,
    [BuyDate] datetime NULL,
    [UseName] nvarchar(50) NULL,
    [DeviceType] decimal(18,0) NULL,
    [MendName] nvarchar(100) NULL,
    [MendTel] varchar(50) NULL,
    [InvoiceNumber] varchar(50) NULL,
    [MendDate] datetime NULL,
    [BuyMode] nvarchar(50) NULL,
    [OutDate] datetime NULL,
    [MarkeUnit] nvarchar(100) NULL,
    [Place] nvarchar(100) NULL,
    [Model] nvarchar(100) NULL,
    [Accessories] nvarchar(1000) NULL
)
GO
EXEC sp_addextendedproperty N'MS_Description', N'设备名称', N'SCHEMA', N'dbo', N'TABLE', N'app_assets_device', N'COLUMN', N'DeviceName'
EXEC sp_addextendedproperty N'MS_Description', N'设备数量', N'SCHEMA', N'dbo', N'TABLE', N'app_assets_device', N'COLUMN', N'DeviceNumber'
EXEC sp_addextendedproperty N'MS_Description', N'管理部门', N'SCHEMA', N'dbo', N'TABLE', N'app_assets_device', N'COLUMN', N'Dept'
EXEC sp_addextendedproperty N'MS_Description', N'购买日期', N'SCHEMA', N'dbo', N'TABLE', N'app_assets_device', N'COLUMN', N'BuyDate'
EXEC sp_addextendedproperty N'MS_Description', N'保管人', N'SCHEMA', N'dbo', N'TABLE', N'app_assets_device', N'COLUMN', N'UseName'
GO
CREATE TABLE [dbo].[app_assets_mendlog] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [deviceid] decimal(18,0) NULL,
    [applydate] datetime NULL,
    [description] nvarchar(1000) NULL,
    [menddate] datetime NULL,
    [mendfee] decimal(18,4) NULL,
    [planfee] decimal(18,4) NULL,
    [planflag] int NULL,
    [mendflag] int NULL,
    [mendcompleted] int NULL,
    [remark] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[app_assets_changelog] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [deviceid] decimal(18,0) NULL,
    [changedate] datetime NULL,
    [changemode] nvarchar(50) NULL,
    [partname] nvarchar(100) NULL,
    [partcount] decimal(18,4) NULL,
    [partunit] nvarchar(20) NULL,
    [ChangeFee] decimal(18,4) NULL,
    [remark] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[app_assets_transferlog] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [deviceid] decimal(18,0) NULL,
    [usedept] nvarchar(100) NULL,
    [usename] nvarchar(50) NULL,
    [transferdate] datetime NULL,
    [remark] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[app_assets_Disposal] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Device_ID] decimal(18,0) NULL,
    [Disposal_Residuals] decimal(18,4) NULL,
    [Disposal_Datetime] datetime NULL,
    [Disposal_Reason] nvarchar(1000) NULL,
    [Disposal_Member] nvarchar(50) NULL,
    [Disposal_Way] nvarchar(100) NULL,
    [Remark] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[App_Assets_Deduct] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Device_ID] decimal(18,0) NULL,
    [Deduct_Money] decimal(18,4) NULL,
    [Deduct_Datetime] datetime NULL,
    [Deduct_Reason] nvarchar(1000) NULL,
    [Deduct_Member] nvarchar(50) NULL,
    [Remark] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[app_report_dataset] (
    [id] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [type] int NULL,
    [conn] varchar(200) NULL,
    [sql_str] nvarchar(4000) NULL,
    [cus_prog] nvarchar(500) NULL,
    [return_variable] varchar(100) NULL
)
GO
