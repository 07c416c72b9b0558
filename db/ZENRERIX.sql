-- ZENRERIX 运输调度

CREATE TABLE [dbo].[CJ_User] (
    [UserID] decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(200) NULL,
    [MemID] uniqueidentifier NULL
)
GO
CREATE PROCEDURE [dbo].[Insert_CJ_User] @Name varchar(200) = NULL, @MemID uniqueidentifier = NULL
AS
INSERT INTO [CJ_User] ([Name], [MemID]) VALUES (@Name, @MemID)
SELECT SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Update_CJ_User] @Name varchar(200) = NULL, @MemID uniqueidentifier = NULL, @UserID decimal(18,0)
AS
UPDATE [CJ_User] SET [Name] = @Name, [MemID] = @MemID WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[Delete_CJ_User] @UserID decimal(18,0)
AS
DELETE FROM [CJ_User] WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[SelectOne_CJ_User] @UserID decimal(18,0)
AS
SELECT * FROM [CJ_User] WHERE [UserID] = @UserID
GO
CREATE PROCEDURE [dbo].[Select_CJ_User] @Where varchar(7000) = NULL
AS
IF ISNULL(@Where, '') = ''
    SELECT * FROM [CJ_User]
ELSE
    EXEC ('SELECT * FROM [CJ_User] WHERE ' + @Where)
GO
