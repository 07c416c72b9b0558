-- AppMaker: 示例表, 设计器从中读出表、字段及其说明, 生成的页面从中取数据 (单列主键的树; 两列主键的明细)

CREATE TABLE [dbo].[AppMaker_Sample] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ParentID] int NULL,
    [Title] nvarchar(50) NULL,
    [Kind] nvarchar(20) NULL,
    [AddTime] datetime NULL
)
GO
EXEC sp_addextendedproperty N'MS_Description', N'上级', N'SCHEMA', N'dbo', N'TABLE', N'AppMaker_Sample', N'COLUMN', N'ParentID'
EXEC sp_addextendedproperty N'MS_Description', N'标题', N'SCHEMA', N'dbo', N'TABLE', N'AppMaker_Sample', N'COLUMN', N'Title'
EXEC sp_addextendedproperty N'MS_Description', N'类别', N'SCHEMA', N'dbo', N'TABLE', N'AppMaker_Sample', N'COLUMN', N'Kind'
GO
CREATE TABLE [dbo].[AppMaker_SampleItem] (
    [SampleID] int NOT NULL,
    [ItemNo] int NOT NULL,
    [Title] nvarchar(50) NULL,
    PRIMARY KEY ([SampleID], [ItemNo])
)
GO
