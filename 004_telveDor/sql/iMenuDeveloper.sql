-- ===========================================================================
-- iMenuDeveloper: the database of the data layer 004_telveDor (LINQ to SQL).
-- Tables, views and stored procedures as the [Table]/[Column] and
-- [Function]/[Parameter] mappings of 004_telveDor/src declare them, plus the
-- permission tables of the back-office web site (Module, ModuleItem,
-- Privilege, ModuleItemPrivilege, Role, RolePermission, ModuleRolePermission,
-- UserRole). Run it on an empty database, then seed.sql.
--
-- Conventions: ID is an identity column; Status 0 marks a deleted row and
-- the code reads only rows with Status > 0; every procedure returns 0 on
-- success (GuestRequestCatalogAssignAdd, whose caller wants more than 0,
-- returns 1); *DeleteBatch procedures take comma-separated id lists.
-- ===========================================================================


CREATE TABLE [dbo].[Ad] (
    [AdId] uniqueidentifier NOT NULL,
    [Name] nvarchar(100) NULL,
    [FileName] nvarchar(100) NULL,
    [OrderNo] int NOT NULL DEFAULT 0,
    [LanguageFlag] int NOT NULL DEFAULT 0,
    [DepartmentID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([AdId])
)
GO

CREATE TABLE [dbo].[Airhelp] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Udid] varchar(40) NOT NULL DEFAULT '',
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [AirHelpId] uniqueidentifier NOT NULL,
    [TableBoxId] uniqueidentifier NOT NULL,
    [Type] tinyint NOT NULL DEFAULT 0,
    [Comment] nvarchar(1000) NULL,
    [ProcessTime] datetime NULL,
    [DeviceId] uniqueidentifier NULL,
    PRIMARY KEY ([AirHelpId])
)
GO

CREATE TABLE [dbo].[AirOrder] (
    [AirOrderId] uniqueidentifier NOT NULL,
    [GuestNum] int NOT NULL DEFAULT 0,
    [SpecNo] varchar(12) NULL,
    [TableBoxId] uniqueidentifier NOT NULL,
    [Comment] nvarchar(1000) NULL,
    [ServiceCharge] decimal(18,2) NOT NULL DEFAULT 0,
    [DishPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [TotalPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Id] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [LanguageId] varchar(10) NOT NULL DEFAULT '',
    [EmployeeId] uniqueidentifier NULL,
    [Udid] varchar(40) NOT NULL DEFAULT '',
    [DeviceId] uniqueidentifier NULL,
    PRIMARY KEY ([AirOrderId])
)
GO

CREATE TABLE [dbo].[AirOrderProduct] (
    [OrderProductId] uniqueidentifier NOT NULL,
    [Id] int IDENTITY(1,1) NOT NULL,
    [Num] decimal(18,1) NOT NULL DEFAULT 0,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ServeTime] datetime NULL,
    [Spec] nvarchar(500) NULL,
    [Unit] nvarchar(10) NOT NULL DEFAULT '',
    [UnitPrice] decimal(10,2) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [BatchNo] tinyint NOT NULL DEFAULT 0,
    [EmployeeId] uniqueidentifier NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [DeviceId] uniqueidentifier NULL,
    [AirOrderId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([OrderProductId])
)
GO

CREATE TABLE [dbo].[AirOrderReview] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [AirOrderId] uniqueidentifier NOT NULL,
    [EnvironmentScore] int NOT NULL DEFAULT 0,
    [ServiceScore] int NOT NULL DEFAULT 0,
    [DishScore] int NOT NULL DEFAULT 0,
    [PriceScore] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([AirOrderId])
)
GO

CREATE TABLE [dbo].[Area] (
    [AreaId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [AreaName] varchar(100) NOT NULL DEFAULT '',
    [AreaCode] varchar(10) NOT NULL DEFAULT '',
    [DepartmentID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([AreaId])
)
GO

CREATE TABLE [dbo].[CancelReason] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [CancelReasonId] uniqueidentifier NOT NULL,
    [Code] varchar(10) NOT NULL DEFAULT '',
    [Title] nvarchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY ([CancelReasonId])
)
GO

CREATE TABLE [dbo].[Cigarette] (
    [LanguageId] varchar(10) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [Specification] nvarchar(100) NULL,
    [Package] nvarchar(100) NULL,
    [Tar] nvarchar(100) NULL,
    [Nicotine] nvarchar(100) NULL,
    [CO] nvarchar(100) NULL,
    PRIMARY KEY ([LanguageId], [ProductId])
)
GO

CREATE TABLE [dbo].[ConfirmCode] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Udid] varchar(40) NOT NULL DEFAULT '',
    [Code] char(4) NOT NULL DEFAULT '',
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[CookStyle] (
    [CookStyleId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [Comment] nvarchar(100) NULL,
    [OrderNo] int NOT NULL DEFAULT 0,
    [Code] varchar(10) NOT NULL DEFAULT '',
    [DishNum] int NOT NULL DEFAULT 0,
    [MenuBookId] uniqueidentifier NOT NULL,
    [IsVirtual] bit NOT NULL DEFAULT 0,
    PRIMARY KEY ([CookStyleId])
)
GO

CREATE TABLE [dbo].[CookStyleEx] (
    [CookStyleId] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [TitleImage] varchar(100) NULL,
    [MenuImage] varchar(100) NULL,
    PRIMARY KEY ([CookStyleId], [LanguageId])
)
GO

CREATE TABLE [dbo].[Cuisines] (
    [CuisinesId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Code] varchar(10) NOT NULL DEFAULT '',
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Type] tinyint NULL,
    [DishNum] int NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CookStyleId] uniqueidentifier NOT NULL,
    [ParentId] uniqueidentifier NULL,
    [Depth] int NOT NULL DEFAULT 0,
    [GlobalPath] varchar(1000) NOT NULL DEFAULT '',
    [ChildrenNum] int NOT NULL DEFAULT 0,
    [MenuBookId] uniqueidentifier NOT NULL,
    [OrderNo] int NOT NULL DEFAULT 0,
    [DisplayMode] tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY ([CuisinesId])
)
GO

CREATE TABLE [dbo].[CuisinesEx] (
    [CuisinesId] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [MenuImage] varchar(100) NULL,
    [MenuSelectedImage] varchar(100) NULL,
    PRIMARY KEY ([CuisinesId], [LanguageId])
)
GO

CREATE TABLE [dbo].[CuisinesProduct] (
    [CuisinesId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrderNo] int NOT NULL DEFAULT 0,
    [UpdateStatus] tinyint NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([CuisinesId], [DepartmentID], [ProductId])
)
GO

CREATE TABLE [dbo].[Department] (
    [DepartmentID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [ParentID] uniqueidentifier NULL,
    [EmployeeNum] int NOT NULL DEFAULT 0,
    [iPadNum] int NOT NULL DEFAULT 0,
    [Depth] int NOT NULL DEFAULT 0,
    [OrderFlag] int NOT NULL DEFAULT 0,
    [GlobalPath] varchar(1000) NOT NULL DEFAULT '',
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [Tel] varchar(50) NOT NULL DEFAULT '',
    [Code] nvarchar(20) NOT NULL DEFAULT '',
    PRIMARY KEY ([DepartmentID])
)
GO

CREATE TABLE [dbo].[DepartmentEx] (
    [DepartmentID] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [Introduction] nvarchar(500) NOT NULL DEFAULT '',
    PRIMARY KEY ([DepartmentID], [LanguageId])
)
GO

CREATE TABLE [dbo].[DepartmentMenuBook] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [MenuBookId] uniqueidentifier NOT NULL,
    [RelationshipType] tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY ([DepartmentID], [MenuBookId])
)
GO

CREATE TABLE [dbo].[DepartmentProduct] (
    [DepartmentID] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [SaleStatus] tinyint NOT NULL DEFAULT 0,
    [DepartmentPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [DepartmentRecommend] bit NOT NULL DEFAULT 0,
    [RelationshipType] tinyint NOT NULL DEFAULT 0,
    [OrderNo] int NOT NULL DEFAULT 0,
    [RecommandOrderNo] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([DepartmentID], [ProductId])
)
GO

CREATE TABLE [dbo].[Device] (
    [DeviceId] uniqueidentifier NOT NULL,
    [Model] varchar(20) NULL,
    [Code] varchar(10) NULL,
    [SN] varchar(50) NULL,
    [Version] varchar(20) NULL,
    [UUID] varchar(50) NULL,
    [Type] tinyint NOT NULL DEFAULT 0,
    [Name] nvarchar(100) NULL,
    [Mac] varchar(17) NULL,
    [IpAddress] varchar(15) NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [DeviceNo] varchar(10) NULL,
    [DepartmentCode] varchar(10) NULL,
    [TouchUdid] varchar(40) NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([DeviceId])
)
GO

CREATE TABLE [dbo].[DeviceOnline] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [DeviceId] uniqueidentifier NOT NULL,
    [LastActiveTime] datetime NULL,
    [Ip] varchar(15) NULL,
    [EmployeeId] uniqueidentifier NULL,
    [TableId] uniqueidentifier NULL,
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[DeviceWelcomePage] (
    [WelcomePageId] uniqueidentifier NOT NULL,
    [DeviceId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([WelcomePageId], [DeviceId])
)
GO

CREATE TABLE [dbo].[Dish] (
    [LanguageId] varchar(10) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [Brief] nvarchar(2000) NULL,
    [Material] nvarchar(1000) NULL,
    [Recipes] nvarchar(1000) NULL,
    [DishVoiceFile] varchar(200) NULL,
    [Calorie] decimal(10,2) NOT NULL DEFAULT 0,
    [Unit] nvarchar(10) NOT NULL DEFAULT '',
    [Comment] nvarchar(1000) NULL,
    PRIMARY KEY ([LanguageId], [ProductId])
)
GO

CREATE TABLE [dbo].[Drink] (
    [LanguageId] varchar(10) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [Year] nvarchar(100) NULL,
    [Place] nvarchar(20) NULL,
    [Capacity] nvarchar(20) NULL,
    [Temperature] nvarchar(20) NULL,
    [Precision] nvarchar(20) NULL,
    [Summary] ntext NULL,
    [Unit] nvarchar(20) NULL,
    PRIMARY KEY ([LanguageId], [ProductId])
)
GO

CREATE TABLE [dbo].[Employee] (
    [EmployeeId] uniqueidentifier NOT NULL,
    [WorkNo] varchar(10) NOT NULL DEFAULT '',
    [Name] nvarchar(20) NULL,
    [Gender] nvarchar(1) NULL,
    [Title] nvarchar(100) NULL,
    [PassHash] varchar(32) NULL,
    [ConfirmCode] varchar(4) NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([EmployeeId])
)
GO

CREATE TABLE [dbo].[Evaluation] (
    [EvaluationId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [EvaluationName] nvarchar(50) NOT NULL DEFAULT '',
    [EvaluationCode] varchar(10) NOT NULL DEFAULT '',
    PRIMARY KEY ([EvaluationId])
)
GO

CREATE TABLE [dbo].[EvaluationLevel] (
    [EvaluationLevelId] uniqueidentifier NOT NULL,
    [EvaluationLevelName] nvarchar(50) NOT NULL DEFAULT '',
    [EvaluationLevelCode] varchar(10) NOT NULL DEFAULT '',
    [EvaluationId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([EvaluationLevelId])
)
GO

CREATE TABLE [dbo].[FoodMode] (
    [FoodModeId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ModeValue] varchar(10) NOT NULL DEFAULT '',
    [Description1] nvarchar(100) NOT NULL DEFAULT '',
    [Description2] nvarchar(100) NOT NULL DEFAULT '',
    [Description3] nvarchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY ([FoodModeId])
)
GO

CREATE TABLE [dbo].[FoodModeList] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [FoodModeId] uniqueidentifier NOT NULL,
    [ModeListId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([FoodModeId], [ModeListId])
)
GO

CREATE TABLE [dbo].[GuestRequest] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Code] varchar(10) NOT NULL DEFAULT '',
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [GuestRequestId] uniqueidentifier NOT NULL,
    [Type] tinyint NOT NULL DEFAULT 0,
    [Name] nvarchar(10) NOT NULL DEFAULT '',
    [DepartmentId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([GuestRequestId])
)
GO

CREATE TABLE [dbo].[GuestRequestCatalog] (
    [GuestRequestCatalogId] uniqueidentifier NOT NULL,
    [CatalogCode] nvarchar(10) NULL,
    [DepartmentId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([GuestRequestCatalogId])
)
GO

CREATE TABLE [dbo].[GuestRequestCatalogAssign] (
    [GuestRequestCatalogId] uniqueidentifier NOT NULL,
    [GuestRequestId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([GuestRequestCatalogId], [GuestRequestId])
)
GO

CREATE TABLE [dbo].[GuestRequestCatalogEx] (
    [GuestRequestCatalogId] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(20) NULL,
    [DisplayName] nvarchar(20) NULL,
    [Comment] nvarchar(1000) NULL,
    PRIMARY KEY ([GuestRequestCatalogId], [LanguageId])
)
GO

CREATE TABLE [dbo].[GuestRequestEx] (
    [GuestRequestId] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [DisplayName] nvarchar(20) NULL,
    [Comment] nvarchar(1000) NULL,
    PRIMARY KEY ([GuestRequestId], [LanguageId])
)
GO

CREATE TABLE [dbo].[HelpMessage] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Udid] varchar(40) NOT NULL DEFAULT '',
    [Comment] nvarchar(1000) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[Language] (
    [LanguageId] varchar(10) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [LanguageFlag] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([LanguageId])
)
GO

CREATE TABLE [dbo].[MenuBook] (
    [MenuBookId] uniqueidentifier NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrderNo] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([MenuBookId])
)
GO

CREATE TABLE [dbo].[MenuBookEx] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [CoverPage] nvarchar(200) NOT NULL DEFAULT '',
    [Thumbnail] nvarchar(200) NOT NULL DEFAULT '',
    [CommandPageUrl] varchar(200) NULL,
    [FirstPageUrl] varchar(200) NULL,
    [LastPageUrl] varchar(200) NULL,
    [MenuBookId] uniqueidentifier NOT NULL,
    [LanguageId] varchar(10) NOT NULL,
    PRIMARY KEY ([MenuBookId], [LanguageId])
)
GO

CREATE TABLE [dbo].[ModeList] (
    [ModeListId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ModeListValue] varchar(10) NOT NULL DEFAULT '',
    [Description1] nvarchar(100) NOT NULL DEFAULT '',
    [Description2] nvarchar(100) NOT NULL DEFAULT '',
    [Description3] nvarchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY ([ModeListId])
)
GO

CREATE TABLE [dbo].[Module] (
    [ModuleID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [Comment] nvarchar(200) NULL,
    [OrderFlag] int NOT NULL DEFAULT 0,
    [PageUrl] varchar(200) NULL,
    [IsShow] bit NOT NULL DEFAULT 0,
    [ImageUrl] varchar(200) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ModuleID])
)
GO

CREATE TABLE [dbo].[ModuleItem] (
    [ModuleItemID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [ModuleID] uniqueidentifier NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [PageUrl] varchar(200) NULL,
    [OrderFlag] int NOT NULL DEFAULT 0,
    [ImageUrl] varchar(200) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ModuleItemID])
)
GO

CREATE TABLE [dbo].[ModuleItemPrivilege] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ModuleItemID] uniqueidentifier NOT NULL,
    [PrivilegeID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[ModuleRolePermission] (
    [ModuleID] uniqueidentifier NOT NULL,
    [RoleID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([ModuleID], [RoleID])
)
GO

CREATE TABLE [dbo].[Order] (
    [OrderId] uniqueidentifier NOT NULL,
    [GuestNum] int NOT NULL DEFAULT 0,
    [Children] int NOT NULL DEFAULT 0,
    [SpecNo] varchar(12) NULL,
    [TableBoxId] uniqueidentifier NOT NULL,
    [Comment] nvarchar(1000) NULL,
    [TimeType] tinyint NOT NULL DEFAULT 0,
    [ServiceCharge] decimal(18,2) NOT NULL DEFAULT 0,
    [DishPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [TotalPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [LanguageId] varchar(10) NOT NULL DEFAULT '',
    [EmployeeId] uniqueidentifier NOT NULL,
    [DeviceId] uniqueidentifier NOT NULL,
    [MenuBookId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [SendStatus] tinyint NULL,
    [ProcessComment] nvarchar(1000) NULL,
    PRIMARY KEY ([OrderId])
)
GO

CREATE TABLE [dbo].[OrderDish] (
    [OrderDishId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Num] decimal(18,1) NOT NULL DEFAULT 0,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ServeTime] datetime NULL,
    [Spec] nvarchar(3000) NULL,
    [UnitPrice] decimal(10,2) NULL,
    [Discount] decimal(10,2) NULL,
    [Price] decimal(10,2) NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 1,
    [BatchNo] tinyint NOT NULL DEFAULT 0,
    [Rank] tinyint NOT NULL DEFAULT 0,
    [OrderId] uniqueidentifier NOT NULL,
    [EmployeeId] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [DeviceId] uniqueidentifier NOT NULL,
    [Unit] nvarchar(20) NULL,
    [PrintStatus] bit NOT NULL DEFAULT 0,
    [PriceCode] varchar(10) NULL,
    [DishName] nvarchar(100) NULL,
    [FailureMessage] nvarchar(200) NULL,
    [PrintTime] datetime NULL,
    PRIMARY KEY ([OrderDishId])
)
GO

CREATE TABLE [dbo].[OrderEvaluation] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [OrderId] uniqueidentifier NOT NULL,
    [EvaluationCode] varchar(10) NULL,
    [EvaluationLevelCode] varchar(10) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[OrderOperation] (
    [OperationId] uniqueidentifier NOT NULL,
    [OperationMode] nvarchar(50) NULL,
    [Content] nvarchar(max) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [Reply] nvarchar(3000) NULL,
    [AnswerContent] nvarchar(3000) NULL,
    [ErrorMessage] nvarchar(1000) NULL,
    [ProcessTime] datetime NULL,
    [Checkintime] datetime NOT NULL DEFAULT GETDATE(),
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([OperationId])
)
GO

CREATE TABLE [dbo].[PictureSpecification] (
    [PictureSpecificationId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Height] int NULL,
    [Width] int NULL,
    [Summary] nvarchar(200) NOT NULL DEFAULT '',
    [No] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([PictureSpecificationId])
)
GO

CREATE TABLE [dbo].[PreOrder] (
    [PreOrderId] uniqueidentifier NOT NULL,
    [GuestName] nvarchar(20) NOT NULL DEFAULT '',
    [GuestMobile] varchar(20) NOT NULL DEFAULT '',
    [GuestNum] int NOT NULL DEFAULT 0,
    [ArriveTime] datetime NOT NULL,
    [TotalPrice] decimal(10,2) NOT NULL DEFAULT 0,
    [Remark] nvarchar(500) NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [EmployeeId] uniqueidentifier NOT NULL,
    [DeviceId] uniqueidentifier NOT NULL,
    [ProcessStatus] tinyint NOT NULL DEFAULT 0,
    [ProcessComment] nvarchar(1000) NULL,
    [PrintCount] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([PreOrderId])
)
GO

CREATE TABLE [dbo].[PreOrderDish] (
    [PreOrderDishId] uniqueidentifier NOT NULL,
    [Num] decimal(18,1) NOT NULL DEFAULT 0,
    [Spec] nvarchar(500) NULL,
    [UnitPrice] decimal(10,2) NULL,
    [Price] decimal(10,2) NOT NULL DEFAULT 0,
    [ProductCode] varchar(18) NULL,
    [ProductName] nvarchar(100) NULL,
    [Unit] nvarchar(20) NULL,
    [PreOrderId] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([PreOrderDishId])
)
GO

CREATE TABLE [dbo].[Privilege] (
    [PrivilegeID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [Code] int NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([PrivilegeID])
)
GO

CREATE TABLE [dbo].[Product] (
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [Status] tinyint NOT NULL DEFAULT 1,
    [IsRecommend] bit NOT NULL DEFAULT 0,
    [Type] tinyint NOT NULL DEFAULT 0,
    [SalePrice] decimal(10,2) NOT NULL DEFAULT 0,
    [ProductNo] varchar(20) NOT NULL DEFAULT '',
    [CommentNum] int NOT NULL DEFAULT 0,
    [ScoreCount] int NOT NULL DEFAULT 0,
    [ProductTypeId] uniqueidentifier NOT NULL,
    [PriceDisplayPosition] tinyint NOT NULL DEFAULT 0,
    [PriceDisplayColor] char(6) NOT NULL DEFAULT '',
    [GuestRequest] varchar(300) NULL,
    [IsByWeight] bit NOT NULL DEFAULT 0,
    [Unit] nvarchar(20) NOT NULL DEFAULT '',
    PRIMARY KEY ([ProductId])
)
GO

CREATE TABLE [dbo].[ProductGuestRequest] (
    [ProductGuestRequestId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [GuestRequestId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ProductGuestRequestId])
)
GO

CREATE TABLE [dbo].[ProductPhotos] (
    [ProductPictureId] uniqueidentifier NOT NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ProductPictureId], [DepartmentID], [ProductId])
)
GO

CREATE TABLE [dbo].[ProductPicture] (
    [ProductPictureId] uniqueidentifier NOT NULL,
    [PictureSpecificationId] uniqueidentifier NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [PhotoUrl] varchar(100) NOT NULL DEFAULT '',
    [OrderNo] int NOT NULL DEFAULT 0,
    [FileSize] int NOT NULL DEFAULT 0,
    [FileName] nvarchar(100) NOT NULL DEFAULT '',
    [LanguageFlag] int NOT NULL DEFAULT 0,
    [ProductId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ProductPictureId])
)
GO

CREATE TABLE [dbo].[ProductPrice] (
    [ProductPriceId] uniqueidentifier NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [Price] decimal(10,2) NOT NULL DEFAULT 0,
    [Unit] nvarchar(18) NULL,
    [PriceCode] varchar(20) NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ProductPriceId])
)
GO

CREATE TABLE [dbo].[ProductSet] (
    [LanguageId] varchar(10) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [Summary] nvarchar(500) NULL,
    PRIMARY KEY ([LanguageId], [ProductId])
)
GO

CREATE TABLE [dbo].[ProductTag] (
    [ProductId] uniqueidentifier NOT NULL,
    [TagId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([ProductId], [TagId])
)
GO

CREATE TABLE [dbo].[ProductType] (
    [ProductTypeId] uniqueidentifier NOT NULL,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    [OrderNo] int NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 1,
    [Name] nvarchar(100) NOT NULL DEFAULT '',
    [CategoryCode] char(2) NULL,
    [DepartmentId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([ProductTypeId])
)
GO

CREATE TABLE [dbo].[Role] (
    [RoleID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL DEFAULT '',
    [Comment] nvarchar(200) NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([RoleID])
)
GO

CREATE TABLE [dbo].[RolePermission] (
    [ModuleItemID] uniqueidentifier NOT NULL,
    [RoleID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [EffectiveCode] int NOT NULL DEFAULT 0,
    PRIMARY KEY ([ModuleItemID], [RoleID])
)
GO

CREATE TABLE [dbo].[SeasonDish] (
    [LanguageId] varchar(10) NOT NULL,
    [ProductId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] varchar(100) NOT NULL DEFAULT '',
    [CookingWay] nvarchar(200) NOT NULL DEFAULT '',
    [Unit] nvarchar(20) NOT NULL DEFAULT '',
    PRIMARY KEY ([LanguageId], [ProductId])
)
GO

CREATE TABLE [dbo].[TableBox] (
    [TableBoxId] uniqueidentifier NOT NULL,
    [Name] nvarchar(100) NULL,
    [Code] varchar(10) NULL,
    [Position] tinyint NOT NULL DEFAULT 0,
    [Shape] tinyint NOT NULL DEFAULT 0,
    [SeatNum] tinyint NOT NULL DEFAULT 0,
    [DepartmentID] uniqueidentifier NOT NULL,
    [AreaId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([TableBoxId])
)
GO

CREATE TABLE [dbo].[TableBoxUseHistory] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TableBoxId] uniqueidentifier NOT NULL,
    [OrderId] uniqueidentifier NOT NULL,
    [GuestNum] int NOT NULL DEFAULT 0,
    [Comment] nvarchar(1000) NULL,
    [EmployeeId] uniqueidentifier NOT NULL,
    [OldTableBoxId] uniqueidentifier NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[Tag] (
    [TagId] uniqueidentifier NOT NULL,
    [Name] nvarchar(50) NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([TagId])
)
GO

CREATE TABLE [dbo].[UserRole] (
    [UserId] uniqueidentifier NOT NULL,
    [RoleId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([UserId], [RoleId])
)
GO

CREATE TABLE [dbo].[WelcomePage] (
    [WelcomePageId] uniqueidentifier NOT NULL,
    [Title] nvarchar(100) NULL,
    [TitleAxis] varchar(20) NULL,
    [TitleColor] varchar(10) NULL,
    [StartTime] datetime NOT NULL,
    [EndTime] datetime NOT NULL,
    [Content] nvarchar(200) NULL,
    [ContentAxis] varchar(20) NULL,
    [ContentColor] varchar(10) NULL,
    [LanguageId] varchar(10) NULL,
    [DepartmentID] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([WelcomePageId])
)
GO

CREATE TABLE [dbo].[WelcomePagePhoto] (
    [WelcomePageId] uniqueidentifier NOT NULL,
    [WelcomePhotoId] uniqueidentifier NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    PRIMARY KEY ([WelcomePageId], [WelcomePhotoId])
)
GO

CREATE TABLE [dbo].[WelcomePhoto] (
    [WelcomePhotoId] uniqueidentifier NOT NULL,
    [ImgUrl] nvarchar(250) NOT NULL DEFAULT '',
    [Height] int NULL,
    [Width] int NULL,
    [FileSize] int NULL,
    [FirstName] nvarchar(500) NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Status] tinyint NOT NULL DEFAULT 1,
    [CheckInTime] datetime NOT NULL DEFAULT GETDATE(),
    PRIMARY KEY ([WelcomePhotoId])
)
GO

-- ---------------------------------------------------------------------------
-- Views. Language views join a base table with its per-language table.
-- ---------------------------------------------------------------------------
CREATE VIEW [dbo].[viewCookStyle] AS
SELECT c.CookStyleId, c.ID, c.CheckInTime, c.Status, c.Comment, c.OrderNo, c.Code, c.DishNum, c.MenuBookId, c.IsVirtual,
       e.LanguageId, e.Name, e.TitleImage, e.MenuImage
FROM dbo.CookStyle c INNER JOIN dbo.CookStyleEx e ON e.CookStyleId = c.CookStyleId
GO

CREATE VIEW [dbo].[viewCuisines] AS
SELECT c.CuisinesId, c.ID, c.Code, c.CheckInTime, c.Type, c.DishNum, c.Status, c.CookStyleId, c.ParentId, c.Depth, c.GlobalPath,
       c.ChildrenNum, c.MenuBookId, c.OrderNo, c.DisplayMode, e.LanguageId, e.Name, e.MenuImage, e.MenuSelectedImage,
       s.Name AS CookStyleName
FROM dbo.Cuisines c INNER JOIN dbo.CuisinesEx e ON e.CuisinesId = c.CuisinesId
LEFT JOIN dbo.CookStyleEx s ON s.CookStyleId = c.CookStyleId AND s.LanguageId = e.LanguageId
GO

CREATE VIEW [dbo].[viewDepartment] AS
SELECT d.DepartmentID, d.ID, d.ParentID, d.EmployeeNum, d.iPadNum, d.Depth, d.OrderFlag, d.GlobalPath, d.CheckInTime, d.Status,
       d.Tel, d.Code, e.LanguageId, e.Name, e.Introduction
FROM dbo.Department d INNER JOIN dbo.DepartmentEx e ON e.DepartmentID = d.DepartmentID
GO

CREATE VIEW [dbo].[ViewMenuBook] AS
SELECT m.MenuBookId, m.ID, m.Status, m.CheckInTime, m.OrderNo, e.LanguageId, e.Name, e.CoverPage, e.Thumbnail,
       e.CommandPageUrl, e.FirstPageUrl, e.LastPageUrl
FROM dbo.MenuBook m INNER JOIN dbo.MenuBookEx e ON e.MenuBookId = m.MenuBookId
GO

CREATE VIEW [dbo].[ViewDepartmentMenuBook] AS
SELECT dm.DepartmentID, d.Code AS DepartmentCode, ISNULL(de.LanguageId, '') AS DepartmentLanguage, de.Name AS DepartmentName, dm.MenuBookId,
       dm.RelationshipType, m.ID, m.Name, m.CoverPage, m.Thumbnail, m.CommandPageUrl, m.FirstPageUrl, m.LastPageUrl,
       m.LanguageId, m.OrderNo, m.Status, m.CheckInTime
FROM dbo.DepartmentMenuBook dm
INNER JOIN dbo.ViewMenuBook m ON m.MenuBookId = dm.MenuBookId
INNER JOIN dbo.Department d ON d.DepartmentID = dm.DepartmentID
LEFT JOIN dbo.DepartmentEx de ON de.DepartmentID = dm.DepartmentID AND de.LanguageId = m.LanguageId
GO

-- Name of a product in each language, whatever its kind (dish, drink, cigarette, seasonal dish, set meal).
CREATE VIEW [dbo].[viewProductName] AS
SELECT p.ProductId, l.LanguageId,
       ISNULL(d.Name, ISNULL(dr.Name, ISNULL(c.Name, ISNULL(s.Name, ps.Name)))) AS Name,
       ISNULL(d.Unit, ISNULL(dr.Unit, ISNULL(s.Unit, p.Unit))) AS Unit
FROM dbo.Product p
INNER JOIN dbo.Language l ON 1 = 1
LEFT JOIN dbo.Dish d ON d.ProductId = p.ProductId AND d.LanguageId = l.LanguageId
LEFT JOIN dbo.Drink dr ON dr.ProductId = p.ProductId AND dr.LanguageId = l.LanguageId
LEFT JOIN dbo.Cigarette c ON c.ProductId = p.ProductId AND c.LanguageId = l.LanguageId
LEFT JOIN dbo.SeasonDish s ON s.ProductId = p.ProductId AND s.LanguageId = l.LanguageId
LEFT JOIN dbo.ProductSet ps ON ps.ProductId = p.ProductId AND ps.LanguageId = l.LanguageId
WHERE d.Name IS NOT NULL OR dr.Name IS NOT NULL OR c.Name IS NOT NULL OR s.Name IS NOT NULL OR ps.Name IS NOT NULL
GO

CREATE VIEW [dbo].[viewDish] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.CommentNum, p.ScoreCount,
       p.ProductTypeId, p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, p.Unit AS DefaulUnit,
       d.LanguageId, d.Name, d.Brief, d.Material, d.Recipes, d.DishVoiceFile, d.Calorie, d.Unit, d.Comment
FROM dbo.Product p INNER JOIN dbo.Dish d ON d.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewSeasonDish] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.CommentNum, p.ScoreCount,
       p.ProductTypeId, p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, p.Unit AS DefaulUnit,
       s.LanguageId, s.Name, s.CookingWay, s.Unit
FROM dbo.Product p INNER JOIN dbo.SeasonDish s ON s.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewCigarette] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.CommentNum, p.ScoreCount,
       p.ProductTypeId, p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, p.Unit,
       c.LanguageId, c.Name, c.Specification, c.Package, c.Tar, c.Nicotine, c.CO
FROM dbo.Product p INNER JOIN dbo.Cigarette c ON c.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewDrink] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.CommentNum, p.ScoreCount,
       p.ProductTypeId, p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, p.Unit AS DefaulUnit,
       d.LanguageId, d.Name, d.Year, d.Place, d.Capacity, d.Temperature, d.Precision, d.Summary, d.Unit
FROM dbo.Product p INNER JOIN dbo.Drink d ON d.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewProductSet] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.CommentNum, p.ScoreCount,
       p.ProductTypeId, p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, p.Unit,
       s.LanguageId, s.Name, s.Summary
FROM dbo.Product p INNER JOIN dbo.ProductSet s ON s.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[ViewDepartmentDish] AS
SELECT v.*, dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo, dp.RecommandOrderNo
FROM dbo.viewDish v INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = v.ProductId
GO

CREATE VIEW [dbo].[viewDepartmentSeasonDish] AS
SELECT v.*, dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo, dp.RecommandOrderNo
FROM dbo.viewSeasonDish v INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = v.ProductId
GO

CREATE VIEW [dbo].[viewDepartmentCigarette] AS
SELECT v.*, dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo, dp.RecommandOrderNo
FROM dbo.viewCigarette v INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = v.ProductId
GO

CREATE VIEW [dbo].[viewDepartmentDrink] AS
SELECT v.*, dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo, dp.RecommandOrderNo
FROM dbo.viewDrink v INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = v.ProductId
GO

CREATE VIEW [dbo].[viewDepartmentProductSet] AS
SELECT v.*, dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo, dp.RecommandOrderNo
FROM dbo.viewProductSet v INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = v.ProductId
GO

CREATE VIEW [dbo].[viewCuisinesProduct] AS
SELECT v.*, cp.CuisinesId, cp.OrderNo AS CuisinesOrderNo
FROM dbo.ViewDepartmentDish v INNER JOIN dbo.CuisinesProduct cp ON cp.ProductId = v.ProductId AND cp.DepartmentID = v.DepartmentID
GO

CREATE VIEW [dbo].[viewCuisinesSeasonDish] AS
SELECT v.*, cp.CuisinesId, cp.OrderNo AS CuisinesOrderNo
FROM dbo.viewDepartmentSeasonDish v INNER JOIN dbo.CuisinesProduct cp ON cp.ProductId = v.ProductId AND cp.DepartmentID = v.DepartmentID
GO

CREATE VIEW [dbo].[viewCuisinesDrink] AS
SELECT v.*, cp.CuisinesId, cp.OrderNo AS CuisinesOrderNo
FROM dbo.viewDepartmentDrink v INNER JOIN dbo.CuisinesProduct cp ON cp.ProductId = v.ProductId AND cp.DepartmentID = v.DepartmentID
GO

CREATE VIEW [dbo].[viewProduct] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.ProductTypeId,
       p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, n.Unit, n.LanguageId, n.Name,
       cp.CuisinesId, cp.DepartmentID, cp.OrderNo
FROM dbo.Product p
INNER JOIN dbo.viewProductName n ON n.ProductId = p.ProductId
LEFT JOIN dbo.CuisinesProduct cp ON cp.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewProductCuisines] AS
SELECT cp.ProductId, cp.DepartmentID, cp.CuisinesId, cp.OrderNo AS ProductOrderNo, cp.UpdateStatus, c.CookStyleId, c.MenuBookId,
       c.ParentId, c.Depth, c.Code, c.OrderNo, c.Status, c.LanguageId, c.Name
FROM dbo.CuisinesProduct cp INNER JOIN dbo.viewCuisines c ON c.CuisinesId = cp.CuisinesId
GO

CREATE VIEW [dbo].[viewProductDetail] AS
SELECT p.ProductId, p.ID, p.CheckInTime, p.Status, p.IsRecommend, p.Type, p.SalePrice, p.ProductNo, p.ProductTypeId,
       p.PriceDisplayPosition, p.PriceDisplayColor, p.GuestRequest, p.IsByWeight, n.Unit, n.LanguageId, n.Name,
       dp.DepartmentID, dp.SaleStatus, dp.DepartmentPrice, dp.DepartmentRecommend, dp.RelationshipType, dp.OrderNo
FROM dbo.Product p
INNER JOIN dbo.viewProductName n ON n.ProductId = p.ProductId
INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = p.ProductId
GO

CREATE VIEW [dbo].[viewGuestRequest] AS
SELECT g.Id, g.GuestRequestId, g.Code, g.Type, g.Name, g.DepartmentId, g.Status, g.CheckInTime, e.LanguageId, e.DisplayName, e.Comment
FROM dbo.GuestRequest g INNER JOIN dbo.GuestRequestEx e ON e.GuestRequestId = g.GuestRequestId
GO

CREATE VIEW [dbo].[viewGuestRequestCatalog] AS
SELECT c.ID, c.GuestRequestCatalogId, c.CatalogCode, c.DepartmentId, c.Status, c.CheckInTime, e.LanguageId, e.Name, e.DisplayName, e.Comment
FROM dbo.GuestRequestCatalog c INNER JOIN dbo.GuestRequestCatalogEx e ON e.GuestRequestCatalogId = c.GuestRequestCatalogId
GO

CREATE VIEW [dbo].[viewGuestRequestCatalogAssign] AS
SELECT a.ID, a.GuestRequestCatalogId, a.GuestRequestId, c.CatalogCode, g.Code, g.Name, g.Type, g.Status
FROM dbo.GuestRequestCatalogAssign a
INNER JOIN dbo.GuestRequestCatalog c ON c.GuestRequestCatalogId = a.GuestRequestCatalogId
INNER JOIN dbo.GuestRequest g ON g.GuestRequestId = a.GuestRequestId
GO

CREATE VIEW [dbo].[viewFoodModeList] AS
SELECT fl.ID, f.FoodModeId, f.ModeValue, f.Description1, f.Description2, f.Description3, f.Status,
       m.ModeListId, m.ModeListValue, m.Description1 AS ModeListDescription1, m.Description2 AS ModeListDescription2,
       m.Description3 AS ModeListDescription3
FROM dbo.FoodModeList fl
INNER JOIN dbo.FoodMode f ON f.FoodModeId = fl.FoodModeId
INNER JOIN dbo.ModeList m ON m.ModeListId = fl.ModeListId
GO

CREATE VIEW [dbo].[viewDeviceOnline] AS
SELECT o.ID, o.CheckInTime, o.Status, o.DeviceId, o.LastActiveTime, o.Ip, o.EmployeeId, o.TableId, d.UUID, d.Code, d.Name, d.DepartmentID
FROM dbo.DeviceOnline o INNER JOIN dbo.Device d ON d.DeviceId = o.DeviceId
GO

CREATE VIEW [dbo].[viewOrder] AS
SELECT o.OrderId, o.ID, o.SpecNo, o.GuestNum, o.Children, o.Comment, o.TimeType, o.ServiceCharge, o.DishPrice, o.TotalPrice,
       o.LanguageId, o.EmployeeId, o.DeviceId, o.MenuBookId, o.TableBoxId, o.Status, o.CheckInTime,
       e.ConfirmCode, t.Code AS TableCode, t.Name, e.WorkNo, dv.Code AS iPadNo, dv.UUID AS Udid, d.Code AS DepartmentNo
FROM dbo.[Order] o
INNER JOIN dbo.TableBox t ON t.TableBoxId = o.TableBoxId
LEFT JOIN dbo.Employee e ON e.EmployeeId = o.EmployeeId
LEFT JOIN dbo.Device dv ON dv.DeviceId = o.DeviceId
LEFT JOIN dbo.Department d ON d.DepartmentID = t.DepartmentID
GO

CREATE VIEW [dbo].[viewOrderDish] AS
SELECT od.OrderDishId, od.ID, od.OrderId, o.LanguageId, od.Status, od.BatchNo, od.Spec, od.Num, od.UnitPrice, od.Discount, od.Price,
       od.Unit, od.ProductId, p.ProductNo, ISNULL(od.DishName, n.Name) AS Name, od.PrintStatus, od.PriceCode, od.CheckInTime,
       od.EmployeeId, od.DeviceId, od.Rank
FROM dbo.OrderDish od
INNER JOIN dbo.[Order] o ON o.OrderId = od.OrderId
INNER JOIN dbo.Product p ON p.ProductId = od.ProductId
LEFT JOIN dbo.viewProductName n ON n.ProductId = od.ProductId AND n.LanguageId = o.LanguageId
GO

CREATE VIEW [dbo].[viewOrderDishChinese] AS
SELECT od.OrderDishId, od.ID, od.OrderId, od.Status, od.BatchNo, od.Spec, od.Num, od.UnitPrice, od.Price, od.PrintStatus,
       od.ProductId, p.ProductNo, ISNULL(od.DishName, n.Name) AS Name, ISNULL(od.Unit, p.Unit) AS DefaultUnit,
       (SELECT MAX(cs.Code) FROM dbo.CuisinesProduct cp INNER JOIN dbo.Cuisines c ON c.CuisinesId = cp.CuisinesId
        INNER JOIN dbo.CookStyle cs ON cs.CookStyleId = c.CookStyleId WHERE cp.ProductId = od.ProductId) AS CookStyleCode
FROM dbo.OrderDish od
INNER JOIN dbo.Product p ON p.ProductId = od.ProductId
LEFT JOIN dbo.viewProductName n ON n.ProductId = od.ProductId AND n.LanguageId = 'zh-cn'
GO

CREATE VIEW [dbo].[viewOrderDishDevice] AS
SELECT od.OrderDishId, od.OrderId, od.Status, od.BatchNo, od.PrintStatus, od.CheckInTime, d.DeviceId, d.Code, d.UUID, d.Name, d.DeviceNo
FROM dbo.OrderDish od INNER JOIN dbo.Device d ON d.DeviceId = od.DeviceId
GO

CREATE VIEW [dbo].[viewAirOrderProduct] AS
SELECT a.Id, a.OrderProductId, a.AirOrderId, a.Status, a.ProductId, p.ProductNo, n.Name, a.BatchNo, a.Num, a.Spec, a.Unit, a.UnitPrice,
       a.CheckInTime, a.EmployeeId, a.DeviceId
FROM dbo.AirOrderProduct a
INNER JOIN dbo.Product p ON p.ProductId = a.ProductId
INNER JOIN dbo.AirOrder o ON o.AirOrderId = a.AirOrderId
LEFT JOIN dbo.viewProductName n ON n.ProductId = a.ProductId AND n.LanguageId = o.LanguageId
GO

CREATE VIEW [dbo].[ViewOrderEvaluation] AS
SELECT oe.ID, oe.OrderId, oe.Status, oe.CheckInTime, oe.EvaluationCode, oe.EvaluationLevelCode, e.EvaluationName,
       l.EvaluationLevelName
FROM dbo.OrderEvaluation oe
LEFT JOIN dbo.Evaluation e ON e.EvaluationCode = oe.EvaluationCode AND e.Status > 0
LEFT JOIN dbo.EvaluationLevel l ON l.EvaluationLevelCode = oe.EvaluationLevelCode AND l.EvaluationId = e.EvaluationId
GO

CREATE VIEW [dbo].[viewModuleItem] AS
SELECT i.ModuleItemID, i.ID, i.ModuleID, i.Name, i.PageUrl, i.OrderFlag, i.ImageUrl, i.Status, i.CheckInTime,
       m.Name AS ModuleName, m.OrderFlag AS ModuleOrderFlag
FROM dbo.ModuleItem i INNER JOIN dbo.Module m ON m.ModuleID = i.ModuleID
GO


CREATE PROCEDURE [dbo].[AirhelpAdd]
    @Udid varchar(40),
    @AirHelpId uniqueidentifier OUTPUT,
    @TableBoxId uniqueidentifier,
    @Type tinyint,
    @Comment nvarchar(1000)
AS
BEGIN
    DECLARE @DeviceId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @Udid AND Status > 0
    SET @AirHelpId = NEWID()
    INSERT INTO dbo.Airhelp (Udid, CheckInTime, Status, AirHelpId, TableBoxId, Type, Comment, DeviceId)
    VALUES (ISNULL(@Udid, ''), GETDATE(), 1, @AirHelpId, @TableBoxId, ISNULL(@Type, 0), @Comment, @DeviceId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirhelpUpdateByID]
    @Id int,
    @Comment nvarchar(1000),
    @DeviceId uniqueidentifier
AS
BEGIN
    -- A waiter's device has answered the call.
    UPDATE dbo.Airhelp SET Comment = ISNULL(@Comment, Comment), DeviceId = @DeviceId, ProcessTime = GETDATE(), Status = 2 WHERE Id = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderAdd]
    @AirOrderId uniqueidentifier,
    @SpecNo varchar(12),
    @Comment nvarchar(1000),
    @LanguageId varchar(10),
    @Udid varchar(40)
AS
BEGIN
    -- A self-service order from the guest tablet @Udid, on the table the tablet is placed at.
    DECLARE @DeviceId uniqueidentifier, @TableBoxId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @Udid AND Status > 0
    SELECT @TableBoxId = TableId FROM dbo.DeviceOnline WHERE DeviceId = @DeviceId
    INSERT INTO dbo.AirOrder (AirOrderId, GuestNum, SpecNo, TableBoxId, Comment, ServiceCharge, DishPrice, TotalPrice, CheckInTime, Status, LanguageId, Udid, DeviceId)
    VALUES (@AirOrderId, 0, @SpecNo, ISNULL(@TableBoxId, '00000000-0000-0000-0000-000000000000'), @Comment, 0, 0, 0, GETDATE(), 1, ISNULL(@LanguageId, ''), ISNULL(@Udid, ''), @DeviceId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderListNotPair]
AS
BEGIN
    SELECT * FROM dbo.AirOrder WHERE Status = 1 ORDER BY CheckInTime
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderLoad]
    @AirOrderId uniqueidentifier
AS
BEGIN
    SELECT * FROM dbo.AirOrder WHERE AirOrderId = @AirOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderProductAdd]
    @OrderProductId uniqueidentifier,
    @Num decimal(18,1),
    @Spec nvarchar(500),
    @Unit nvarchar(10),
    @UnitPrice decimal(10,2),
    @BatchNo tinyint,
    @ProductId uniqueidentifier,
    @AirOrderId uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.AirOrderProduct (OrderProductId, Num, CheckInTime, Spec, Unit, UnitPrice, Status, BatchNo, ProductId, AirOrderId)
    VALUES (@OrderProductId, ISNULL(@Num, 0), GETDATE(), @Spec, ISNULL(@Unit, ''), @UnitPrice, 1, ISNULL(@BatchNo, 0), @ProductId, @AirOrderId)
    UPDATE dbo.AirOrder SET DishPrice = DishPrice + ISNULL(@Num * @UnitPrice, 0), TotalPrice = TotalPrice + ISNULL(@Num * @UnitPrice, 0) WHERE AirOrderId = @AirOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderProductUpdate]
    @EmployeeId uniqueidentifier,
    @DeviceId uniqueidentifier,
    @AirOrderId uniqueidentifier
AS
BEGIN
    UPDATE dbo.AirOrderProduct SET EmployeeId = @EmployeeId, DeviceId = @DeviceId WHERE AirOrderId = @AirOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderReviewAdd]
    @AirOrderId uniqueidentifier,
    @EnvironmentScore int,
    @ServiceScore int,
    @DishScore int,
    @PriceScore int
AS
BEGIN
    INSERT INTO dbo.AirOrderReview (CheckInTime, Status, AirOrderId, EnvironmentScore, ServiceScore, DishScore, PriceScore)
    VALUES (GETDATE(), 1, @AirOrderId, ISNULL(@EnvironmentScore, 0), ISNULL(@ServiceScore, 0), ISNULL(@DishScore, 0), ISNULL(@PriceScore, 0))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AirOrderUpdate]
    @AirOrderId uniqueidentifier,
    @GuestNum int,
    @TableBoxId uniqueidentifier,
    @EmployeeId uniqueidentifier,
    @DeviceUdid varchar(40)
AS
BEGIN
    -- A waiter pairs the self-service order: guests, table, and the waiter with his device.
    DECLARE @DeviceId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @DeviceUdid AND Status > 0
    UPDATE dbo.AirOrder SET GuestNum = ISNULL(@GuestNum, GuestNum), TableBoxId = ISNULL(@TableBoxId, TableBoxId), EmployeeId = @EmployeeId,
        DeviceId = ISNULL(@DeviceId, DeviceId), Status = 2
    WHERE AirOrderId = @AirOrderId
    EXEC dbo.AirOrderProductUpdate @EmployeeId, @DeviceId, @AirOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AreaAdd]
    @AreaId uniqueidentifier OUTPUT,
    @AreaName varchar(100),
    @AreaCode varchar(10),
    @DepartmentId uniqueidentifier
AS
BEGIN
    SET @AreaId = NEWID()
    INSERT INTO dbo.Area (AreaId, Status, CheckInTime, AreaName, AreaCode, DepartmentID) VALUES (@AreaId, 1, GETDATE(), ISNULL(@AreaName, ''), ISNULL(@AreaCode, ''), @DepartmentId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AreaDelete]
    @AreaId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Area SET Status = 0 WHERE AreaId = @AreaId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AreaDeleteBatch]
    @AreaIds varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@AreaIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.Area SET Status = 0 WHERE AreaId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[AreaUpdate]
    @AreaId uniqueidentifier,
    @AreaName varchar(100),
    @AreaCode varchar(10)
AS
BEGIN
    UPDATE dbo.Area SET AreaName = ISNULL(@AreaName, ''), AreaCode = ISNULL(@AreaCode, '') WHERE AreaId = @AreaId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CancelReasonAdd]
    @Code varchar(10),
    @Title nvarchar(100)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.CancelReason WHERE Code = @Code AND Status > 0)
        UPDATE dbo.CancelReason SET Title = @Title WHERE Code = @Code AND Status > 0
    ELSE
        INSERT INTO dbo.CancelReason (Status, CheckInTime, CancelReasonId, Code, Title) VALUES (1, GETDATE(), NEWID(), @Code, @Title)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CigaretteAdd]
    @ProductID uniqueidentifier OUTPUT,
    @Name nvarchar(100),
    @Specification nvarchar(100),
    @Package nvarchar(100),
    @Tar nvarchar(100),
    @Nicotine nvarchar(100),
    @CO nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @OrderNo int
AS
BEGIN
    SET @ProductID = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, IsByWeight, Unit)
    VALUES (@ProductID, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), 0, '')
    INSERT INTO dbo.Cigarette (LanguageId, ProductId, Name, Specification, Package, Tar, Nicotine, CO)
    VALUES (@LanguageID, @ProductID, @Name, @Specification, @Package, @Tar, @Nicotine, @CO)
    EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CigaretteUpdate]
    @ProductID uniqueidentifier,
    @Name nvarchar(100),
    @Specification nvarchar(100),
    @Package nvarchar(100),
    @Tar nvarchar(100),
    @Nicotine nvarchar(100),
    @CO nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @OrderNo int
AS
BEGIN
    UPDATE dbo.Product SET IsRecommend = ISNULL(@IsRecommend, IsRecommend), Type = ISNULL(@Type, Type), SalePrice = ISNULL(@SalePrice, SalePrice),
        ProductNo = ISNULL(@ProductNo, ProductNo), ProductTypeId = ISNULL(@ProductTypeId, ProductTypeId), PriceDisplayPosition = ISNULL(@PriceDisplayPosition, PriceDisplayPosition),
        PriceDisplayColor = ISNULL(@PriceDisplayColor, PriceDisplayColor)
    WHERE ProductId = @ProductID
    IF EXISTS (SELECT 1 FROM dbo.Cigarette WHERE ProductId = @ProductID AND LanguageId = @LanguageID)
        UPDATE dbo.Cigarette SET Name = @Name, Specification = @Specification, Package = @Package, Tar = @Tar, Nicotine = @Nicotine, CO = @CO
        WHERE ProductId = @ProductID AND LanguageId = @LanguageID
    ELSE
        INSERT INTO dbo.Cigarette (LanguageId, ProductId, Name, Specification, Package, Tar, Nicotine, CO)
        VALUES (@LanguageID, @ProductID, @Name, @Specification, @Package, @Tar, @Nicotine, @CO)
    IF @DepartmentID IS NOT NULL
        EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ClearData]
AS
BEGIN
    -- Empties the menu: products, their names, prices, pictures and links, categories and cook styles.
    DELETE FROM dbo.CuisinesProduct
    DELETE FROM dbo.DepartmentProduct
    DELETE FROM dbo.ProductGuestRequest
    DELETE FROM dbo.ProductPrice
    DELETE FROM dbo.ProductPhotos
    DELETE FROM dbo.ProductPicture
    DELETE FROM dbo.Dish
    DELETE FROM dbo.Drink
    DELETE FROM dbo.Cigarette
    DELETE FROM dbo.SeasonDish
    DELETE FROM dbo.ProductSet
    DELETE FROM dbo.Product
    DELETE FROM dbo.CuisinesEx
    DELETE FROM dbo.Cuisines
    DELETE FROM dbo.CookStyleEx
    DELETE FROM dbo.CookStyle
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CookStyleAdd]
    @CookStyleID uniqueidentifier,
    @Comment nvarchar(100),
    @OrderNo int,
    @Name nchar(50),
    @TitleImage varchar(100),
    @MenuImage varchar(100),
    @MenuBookID uniqueidentifier,
    @LanguageID varchar(10),
    @Code varchar(10)
AS
BEGIN
    -- 1: another live cook style of the menu book has the code.
    IF @Code <> '' AND EXISTS (SELECT 1 FROM dbo.CookStyle WHERE MenuBookId = @MenuBookID AND Code = @Code AND Status > 0 AND CookStyleId <> @CookStyleID)
        RETURN 1
    IF NOT EXISTS (SELECT 1 FROM dbo.CookStyle WHERE CookStyleId = @CookStyleID)
        INSERT INTO dbo.CookStyle (CookStyleId, CheckInTime, Status, Comment, OrderNo, Code, DishNum, MenuBookId, IsVirtual)
        VALUES (@CookStyleID, GETDATE(), 1, @Comment, ISNULL(@OrderNo, 0), ISNULL(@Code, ''), 0, @MenuBookID, 0)
    IF EXISTS (SELECT 1 FROM dbo.CookStyleEx WHERE CookStyleId = @CookStyleID AND LanguageId = @LanguageID)
        UPDATE dbo.CookStyleEx SET Name = @Name, TitleImage = @TitleImage, MenuImage = @MenuImage
        WHERE CookStyleId = @CookStyleID AND LanguageId = @LanguageID
    ELSE
        INSERT INTO dbo.CookStyleEx (CookStyleId, LanguageId, Name, TitleImage, MenuImage) VALUES (@CookStyleID, @LanguageID, @Name, @TitleImage, @MenuImage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CookStyleDelete]
    @CookStyleID uniqueidentifier
AS
BEGIN
    UPDATE dbo.CookStyle SET Status = 0 WHERE CookStyleId = @CookStyleID
    UPDATE dbo.Cuisines SET Status = 0 WHERE CookStyleId = @CookStyleID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CookStyleDeleteBatch]
    @CookStyleIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@CookStyleIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.CookStyleDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CookStyleUpdate]
    @CookStyleID uniqueidentifier,
    @Comment nvarchar(100),
    @OrderNo int,
    @Name nchar(50),
    @TitleImage varchar(100),
    @MenuImage varchar(100),
    @MenuBookID uniqueidentifier,
    @LanguageID varchar(10),
    @Code varchar(10)
AS
BEGIN
    UPDATE dbo.CookStyle SET Comment = @Comment, OrderNo = ISNULL(@OrderNo, OrderNo), Code = ISNULL(@Code, Code), MenuBookId = ISNULL(@MenuBookID, MenuBookId)
    WHERE CookStyleId = @CookStyleID
    IF EXISTS (SELECT 1 FROM dbo.CookStyleEx WHERE CookStyleId = @CookStyleID AND LanguageId = @LanguageID)
        UPDATE dbo.CookStyleEx SET Name = @Name, TitleImage = @TitleImage, MenuImage = @MenuImage
        WHERE CookStyleId = @CookStyleID AND LanguageId = @LanguageID
    ELSE
        INSERT INTO dbo.CookStyleEx (CookStyleId, LanguageId, Name, TitleImage, MenuImage) VALUES (@CookStyleID, @LanguageID, @Name, @TitleImage, @MenuImage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesAdd]
    @CuisinesId uniqueidentifier,
    @Type tinyint,
    @CookStyleId uniqueidentifier,
    @ParentId uniqueidentifier,
    @Depth int,
    @GlobalPath varchar(1000),
    @MenuBookId uniqueidentifier,
    @Name nvarchar(50),
    @MenuImage varchar(100),
    @MenuSelectedImage varchar(100),
    @LanguageId varchar(10),
    @OrderNo int,
    @Code varchar(10),
    @DisplayMode tinyint
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.Cuisines WHERE CuisinesId = @CuisinesId)
    BEGIN
        INSERT INTO dbo.Cuisines (CuisinesId, Code, CheckInTime, Type, DishNum, Status, CookStyleId, ParentId, Depth, GlobalPath, ChildrenNum, MenuBookId, OrderNo, DisplayMode)
        VALUES (@CuisinesId, ISNULL(@Code, ''), GETDATE(), @Type, 0, 1, @CookStyleId, @ParentId, ISNULL(@Depth, 1), ISNULL(@GlobalPath, ''), 0, @MenuBookId, ISNULL(@OrderNo, 0), ISNULL(@DisplayMode, 0))
        IF @ParentId IS NOT NULL
            UPDATE dbo.Cuisines SET ChildrenNum = ChildrenNum + 1 WHERE CuisinesId = @ParentId
    END
    IF EXISTS (SELECT 1 FROM dbo.CuisinesEx WHERE CuisinesId = @CuisinesId AND LanguageId = @LanguageId)
        UPDATE dbo.CuisinesEx SET Name = @Name, MenuImage = @MenuImage, MenuSelectedImage = @MenuSelectedImage
        WHERE CuisinesId = @CuisinesId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.CuisinesEx (CuisinesId, LanguageId, Name, MenuImage, MenuSelectedImage) VALUES (@CuisinesId, @LanguageId, @Name, @MenuImage, @MenuSelectedImage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesDelete]
    @CuisinesID uniqueidentifier
AS
BEGIN
    DECLARE @ParentId uniqueidentifier
    SELECT @ParentId = ParentId FROM dbo.Cuisines WHERE CuisinesId = @CuisinesID AND Status > 0
    UPDATE dbo.Cuisines SET Status = 0 WHERE CuisinesId = @CuisinesID OR ParentId = @CuisinesID
    IF @ParentId IS NOT NULL
        UPDATE dbo.Cuisines SET ChildrenNum = ChildrenNum - 1 WHERE CuisinesId = @ParentId AND ChildrenNum > 0
    DELETE FROM dbo.CuisinesProduct WHERE CuisinesId = @CuisinesID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesDeleteBatch]
    @CuisinesIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@CuisinesIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.CuisinesDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesImport]
    @MenuBookId uniqueidentifier,
    @CookstyleCode varchar(10),
    @Name nvarchar(50),
    @Code varchar(10),
    @OrderNo int
AS
BEGIN
    -- A top-level category of the cook style with code @CookstyleCode in the menu book, named alike in every language.
    DECLARE @CookStyleId uniqueidentifier, @CuisinesId uniqueidentifier, @ID int
    SELECT @CookStyleId = CookStyleId FROM dbo.CookStyle WHERE MenuBookId = @MenuBookId AND Code = @CookstyleCode AND Status > 0
    IF @CookStyleId IS NULL
        RETURN 1
    SELECT @CuisinesId = CuisinesId FROM dbo.Cuisines WHERE MenuBookId = @MenuBookId AND Code = @Code AND Status > 0
    IF @CuisinesId IS NULL
    BEGIN
        SET @CuisinesId = NEWID()
        INSERT INTO dbo.Cuisines (CuisinesId, Code, CheckInTime, Type, DishNum, Status, CookStyleId, ParentId, Depth, GlobalPath, ChildrenNum, MenuBookId, OrderNo, DisplayMode)
        VALUES (@CuisinesId, @Code, GETDATE(), 1, 0, 1, @CookStyleId, NULL, 1, '', 0, @MenuBookId, ISNULL(@OrderNo, 0), 0)
        SELECT @ID = ID FROM dbo.Cuisines WHERE CuisinesId = @CuisinesId
        UPDATE dbo.Cuisines SET GlobalPath = CONVERT(varchar(20), @ID) WHERE CuisinesId = @CuisinesId
    END
    ELSE
        UPDATE dbo.Cuisines SET CookStyleId = @CookStyleId, OrderNo = ISNULL(@OrderNo, OrderNo) WHERE CuisinesId = @CuisinesId
    DELETE FROM dbo.CuisinesEx WHERE CuisinesId = @CuisinesId
    INSERT INTO dbo.CuisinesEx (CuisinesId, LanguageId, Name) SELECT @CuisinesId, LanguageId, @Name FROM dbo.Language
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesProductAdd]
    @CuisinesID uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @ProductID uniqueidentifier,
    @OrderNo int,
    @UpdateStatus tinyint
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.CuisinesProduct WHERE CuisinesId = @CuisinesID AND DepartmentID = @DepartmentID AND ProductId = @ProductID)
        UPDATE dbo.CuisinesProduct SET OrderNo = ISNULL(@OrderNo, 0), UpdateStatus = @UpdateStatus
        WHERE CuisinesId = @CuisinesID AND DepartmentID = @DepartmentID AND ProductId = @ProductID
    ELSE
    BEGIN
        INSERT INTO dbo.CuisinesProduct (CuisinesId, OrderNo, UpdateStatus, DepartmentID, ProductId) VALUES (@CuisinesID, ISNULL(@OrderNo, 0), @UpdateStatus, @DepartmentID, @ProductID)
        UPDATE dbo.Cuisines SET DishNum = DishNum + 1 WHERE CuisinesId = @CuisinesID
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesProductDelete]
    @CuisinesID uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @ProductID uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.CuisinesProduct WHERE CuisinesId = @CuisinesID AND DepartmentID = @DepartmentID AND ProductId = @ProductID
    IF @@ROWCOUNT > 0
        UPDATE dbo.Cuisines SET DishNum = DishNum - 1 WHERE CuisinesId = @CuisinesID AND DishNum > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[CuisinesUpdate]
    @CuisinesId uniqueidentifier,
    @Type tinyint,
    @CookStyleId uniqueidentifier,
    @ParentId uniqueidentifier,
    @Depth int,
    @GlobalPath varchar(1000),
    @MenuBookId uniqueidentifier,
    @Name nvarchar(50),
    @MenuImage varchar(100),
    @MenuSelectedImage varchar(100),
    @LanguageId varchar(10),
    @OrderNo int,
    @Code varchar(10),
    @DisplayMode tinyint
AS
BEGIN
    UPDATE dbo.Cuisines SET Type = @Type, CookStyleId = ISNULL(@CookStyleId, CookStyleId), ParentId = @ParentId, Depth = ISNULL(@Depth, Depth),
        GlobalPath = ISNULL(@GlobalPath, GlobalPath), MenuBookId = ISNULL(@MenuBookId, MenuBookId), OrderNo = ISNULL(@OrderNo, OrderNo),
        Code = ISNULL(@Code, Code), DisplayMode = ISNULL(@DisplayMode, DisplayMode)
    WHERE CuisinesId = @CuisinesId
    IF EXISTS (SELECT 1 FROM dbo.CuisinesEx WHERE CuisinesId = @CuisinesId AND LanguageId = @LanguageId)
        UPDATE dbo.CuisinesEx SET Name = @Name, MenuImage = @MenuImage, MenuSelectedImage = @MenuSelectedImage
        WHERE CuisinesId = @CuisinesId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.CuisinesEx (CuisinesId, LanguageId, Name, MenuImage, MenuSelectedImage) VALUES (@CuisinesId, @LanguageId, @Name, @MenuImage, @MenuSelectedImage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentAdd]
    @DepartmentID uniqueidentifier OUTPUT,
    @ParentID uniqueidentifier,
    @Name nvarchar(50),
    @Depth int,
    @OrderFlag int,
    @GlobalPath varchar(1000),
    @Tel varchar(50),
    @Introduction nvarchar(500),
    @LanguageId varchar(10),
    @Code nvarchar(20)
AS
BEGIN
    SET @DepartmentID = NEWID()
    INSERT INTO dbo.Department (DepartmentID, ParentID, EmployeeNum, iPadNum, Depth, OrderFlag, GlobalPath, CheckInTime, Status, Tel, Code)
    VALUES (@DepartmentID, @ParentID, 0, 0, ISNULL(@Depth, 0), ISNULL(@OrderFlag, 0), ISNULL(@GlobalPath, ''), GETDATE(), 1, ISNULL(@Tel, ''), ISNULL(@Code, ''))
    INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction)
    VALUES (@DepartmentID, @LanguageId, ISNULL(@Name, ''), ISNULL(@Introduction, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentDelete]
    @DepartmentID uniqueidentifier
AS
BEGIN
    UPDATE dbo.Department SET Status = 0 WHERE DepartmentID = @DepartmentID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentMenuBookAdd]
    @DepartmentId uniqueidentifier,
    @MenuBookId uniqueidentifier,
    @RelationshipType tinyint
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.DepartmentMenuBook WHERE DepartmentID = @DepartmentId AND MenuBookId = @MenuBookId)
        UPDATE dbo.DepartmentMenuBook SET RelationshipType = @RelationshipType WHERE DepartmentID = @DepartmentId AND MenuBookId = @MenuBookId
    ELSE
        INSERT INTO dbo.DepartmentMenuBook (DepartmentID, MenuBookId, RelationshipType) VALUES (@DepartmentId, @MenuBookId, @RelationshipType)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentMenuBookDelete]
    @DepartmentId uniqueidentifier,
    @MenuBookId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.DepartmentMenuBook WHERE DepartmentID = @DepartmentId AND MenuBookId = @MenuBookId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentProductAdd]
    @ProductId uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @OrderNo int
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.DepartmentProduct WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId)
        RETURN 1
    INSERT INTO dbo.DepartmentProduct (DepartmentID, ProductId, SaleStatus, DepartmentPrice, DepartmentRecommend, RelationshipType, OrderNo, RecommandOrderNo)
    VALUES (@DepartmentID, @ProductId, ISNULL(@SaleStatus, 1), ISNULL(@DepartmentPrice, 0), ISNULL(@DepartmentRecommend, 0), ISNULL(@RelationshipType, 1), ISNULL(@OrderNo, 0), 0)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentProductDelete]
    @ProductId uniqueidentifier,
    @DepartmentID uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.DepartmentProduct WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId
    DELETE FROM dbo.CuisinesProduct WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentProductDeleteBatch]
    @ProductId uniqueidentifier
AS
BEGIN
    -- Every department's link to the product.
    DELETE FROM dbo.DepartmentProduct WHERE ProductId = @ProductId
    DELETE FROM dbo.CuisinesProduct WHERE ProductId = @ProductId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentProductUpdate]
    @ProductId uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @OrderNo int
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.DepartmentProduct WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId)
        INSERT INTO dbo.DepartmentProduct (DepartmentID, ProductId, SaleStatus, DepartmentPrice, DepartmentRecommend, RelationshipType, OrderNo, RecommandOrderNo)
        VALUES (@DepartmentID, @ProductId, ISNULL(@SaleStatus, 1), ISNULL(@DepartmentPrice, 0), ISNULL(@DepartmentRecommend, 0), ISNULL(@RelationshipType, 1), ISNULL(@OrderNo, 0), 0)
    ELSE
        UPDATE dbo.DepartmentProduct SET SaleStatus = ISNULL(@SaleStatus, SaleStatus), DepartmentPrice = ISNULL(@DepartmentPrice, DepartmentPrice),
            DepartmentRecommend = ISNULL(@DepartmentRecommend, DepartmentRecommend), RelationshipType = ISNULL(@RelationshipType, RelationshipType),
            OrderNo = ISNULL(@OrderNo, OrderNo)
        WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentProductUpdateStatus]
    @ProductId uniqueidentifier,
    @DepartmentID uniqueidentifier
AS
BEGIN
    -- The departments that reference the product follow the sale status of department @DepartmentID.
    DECLARE @SaleStatus tinyint
    SELECT @SaleStatus = SaleStatus FROM dbo.DepartmentProduct WHERE DepartmentID = @DepartmentID AND ProductId = @ProductId
    IF @SaleStatus IS NULL
        RETURN 1
    UPDATE dbo.DepartmentProduct SET SaleStatus = @SaleStatus WHERE ProductId = @ProductId AND DepartmentID <> @DepartmentID AND RelationshipType = 2
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentRegister]
    @DepartmentID uniqueidentifier,
    @Name nvarchar(50),
    @UserAccount nvarchar(50),
    @PwdHash nvarchar(50),
    @RoleID uniqueidentifier
AS
BEGIN
    -- A new store under the root department with its first administrator account.
    DECLARE @ParentID uniqueidentifier, @ParentPath varchar(1000), @ID int, @EmployeeId uniqueidentifier
    IF EXISTS (SELECT 1 FROM dbo.Employee WHERE WorkNo = @UserAccount AND Status > 0)
        RETURN 1
    IF @DepartmentID IS NULL
        SET @DepartmentID = NEWID()
    SELECT TOP 1 @ParentID = DepartmentID, @ParentPath = GlobalPath FROM dbo.Department WHERE ParentID IS NULL AND Status > 0 ORDER BY ID
    INSERT INTO dbo.Department (DepartmentID, ParentID, EmployeeNum, iPadNum, Depth, OrderFlag, GlobalPath, CheckInTime, Status, Tel, Code)
    VALUES (@DepartmentID, @ParentID, 1, 0, 0, 0, '', GETDATE(), 1, '', '')
    SELECT @ID = ID FROM dbo.Department WHERE DepartmentID = @DepartmentID
    UPDATE dbo.Department SET Code = CONVERT(nvarchar(20), @ID),
        GlobalPath = ISNULL(@ParentPath + '.', '') + SUBSTRING(CONVERT(varchar(20), 100000 + @ID), 2, 5)
    WHERE DepartmentID = @DepartmentID
    INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction)
    SELECT @DepartmentID, LanguageId, ISNULL(@Name, ''), '' FROM dbo.Language
    SET @EmployeeId = NEWID()
    INSERT INTO dbo.Employee (EmployeeId, WorkNo, Name, Gender, Title, PassHash, ConfirmCode, DepartmentID, Status, CheckInTime)
    VALUES (@EmployeeId, @UserAccount, @UserAccount, '', '', @PwdHash, '', @DepartmentID, 1, GETDATE())
    INSERT INTO dbo.UserRole (UserId, RoleID) VALUES (@EmployeeId, @RoleID)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DepartmentUpdate]
    @DepartmentID uniqueidentifier,
    @Name nvarchar(50),
    @OrderFlag int,
    @GlobalPath varchar(1000),
    @Tel varchar(50),
    @Introduction nvarchar(500),
    @LanguageId varchar(10),
    @Code nvarchar(20)
AS
BEGIN
    UPDATE dbo.Department SET OrderFlag = @OrderFlag, GlobalPath = ISNULL(@GlobalPath, GlobalPath), Tel = ISNULL(@Tel, ''), Code = ISNULL(@Code, '')
    WHERE DepartmentID = @DepartmentID
    IF EXISTS (SELECT 1 FROM dbo.DepartmentEx WHERE DepartmentID = @DepartmentID AND LanguageId = @LanguageId)
        UPDATE dbo.DepartmentEx SET Name = ISNULL(@Name, ''), Introduction = ISNULL(@Introduction, '')
        WHERE DepartmentID = @DepartmentID AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction)
        VALUES (@DepartmentID, @LanguageId, ISNULL(@Name, ''), ISNULL(@Introduction, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceAdd]
    @DeviceID uniqueidentifier OUTPUT,
    @Model varchar(20),
    @Code varchar(10),
    @SN varchar(50),
    @Version varchar(20),
    @UUID varchar(50),
    @Type tinyint,
    @Name nvarchar(100),
    @Mac varchar(17),
    @IpAddress varchar(15),
    @DepartmentID uniqueidentifier,
    @DeviceNo varchar(10),
    @DepartmentCode varchar(10)
AS
BEGIN
    -- A device registers itself by its udid; registering again updates its row.
    SET @DeviceID = NULL
    SELECT @DeviceID = DeviceId FROM dbo.Device WHERE UUID = @UUID AND Status > 0
    IF @DeviceID IS NOT NULL
    BEGIN
        EXEC dbo.DeviceUpdate @DeviceID, @Model, @Code, @SN, @Version, @UUID, @Type, @Name, @Mac, @IpAddress, @DepartmentID, @DeviceNo, @DepartmentCode
        RETURN 0
    END
    SET @DeviceID = NEWID()
    INSERT INTO dbo.Device (DeviceId, Model, Code, SN, Version, UUID, Type, Name, Mac, IpAddress, DepartmentID, DeviceNo, DepartmentCode, Status, CheckInTime)
    VALUES (@DeviceID, @Model, @Code, @SN, @Version, @UUID, @Type, @Name, @Mac, @IpAddress, @DepartmentID, @DeviceNo, @DepartmentCode, 1, GETDATE())
    UPDATE dbo.Department SET iPadNum = iPadNum + 1 WHERE DepartmentID = @DepartmentID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceDelete]
    @DeviceID uniqueidentifier
AS
BEGIN
    UPDATE dbo.Device SET Status = 0 WHERE DeviceId = @DeviceID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceDeleteBatch]
    @DeviceIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@DeviceIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.Device SET Status = 0 WHERE DeviceId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceDeleteBatchByID]
    @IDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@IDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.Device SET Status = 0 WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceDeleteByID]
    @ID int
AS
BEGIN
    UPDATE dbo.Device SET Status = 0 WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceOnlineRefresh]
    @EmployeeId uniqueidentifier OUTPUT,
    @Udid varchar(40),
    @Ip varchar(15),
    @UserId varchar(20),
    @Password varchar(40)
AS
BEGIN
    -- A device signs in with a work number and password hash: the employee's id comes back.
    DECLARE @DeviceId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @Udid AND Status > 0
    SET @EmployeeId = NULL
    SELECT @EmployeeId = EmployeeId FROM dbo.Employee WHERE WorkNo = @UserId AND PassHash = @Password AND Status > 0
    IF @DeviceId IS NULL OR @EmployeeId IS NULL
        RETURN 1
    IF EXISTS (SELECT 1 FROM dbo.DeviceOnline WHERE DeviceId = @DeviceId)
        UPDATE dbo.DeviceOnline SET LastActiveTime = GETDATE(), Ip = @Ip, EmployeeId = @EmployeeId, Status = 1 WHERE DeviceId = @DeviceId
    ELSE
        INSERT INTO dbo.DeviceOnline (CheckInTime, Status, DeviceId, LastActiveTime, Ip, EmployeeId)
        VALUES (GETDATE(), 1, @DeviceId, GETDATE(), @Ip, @EmployeeId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceOnlineRefreshEx]
    @EmployeeId uniqueidentifier OUTPUT,
    @Udid varchar(40),
    @Ip varchar(21),
    @UserId varchar(20),
    @Password varchar(40),
    @TableNo varchar(10) OUTPUT
AS
BEGIN
    DECLARE @DeviceId uniqueidentifier, @TableId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @Udid AND Status > 0
    SET @EmployeeId = NULL
    SELECT @EmployeeId = EmployeeId FROM dbo.Employee WHERE WorkNo = @UserId AND PassHash = @Password AND Status > 0
    IF @DeviceId IS NULL OR @EmployeeId IS NULL
        RETURN 1
    IF EXISTS (SELECT 1 FROM dbo.DeviceOnline WHERE DeviceId = @DeviceId)
        UPDATE dbo.DeviceOnline SET LastActiveTime = GETDATE(), Ip = @Ip, EmployeeId = @EmployeeId, Status = 1 WHERE DeviceId = @DeviceId
    ELSE
        INSERT INTO dbo.DeviceOnline (CheckInTime, Status, DeviceId, LastActiveTime, Ip, EmployeeId)
        VALUES (GETDATE(), 1, @DeviceId, GETDATE(), @Ip, @EmployeeId)
    SELECT @TableId = TableId FROM dbo.DeviceOnline WHERE DeviceId = @DeviceId
    SET @TableNo = NULL
    SELECT @TableNo = Code FROM dbo.TableBox WHERE TableBoxId = @TableId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceOnlineReset]
    @Udid varchar(40)
AS
BEGIN
    UPDATE dbo.DeviceOnline SET EmployeeId = NULL, TableId = NULL, LastActiveTime = GETDATE()
    WHERE DeviceId IN (SELECT DeviceId FROM dbo.Device WHERE UUID = @Udid)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceUpdate]
    @DeviceID uniqueidentifier,
    @Model varchar(20),
    @Code varchar(10),
    @SN varchar(50),
    @Version varchar(20),
    @UUID varchar(50),
    @Type tinyint,
    @Name nvarchar(100),
    @Mac varchar(17),
    @IpAddress varchar(15),
    @DepartmentID uniqueidentifier,
    @DeviceNo varchar(10),
    @DepartmentCode varchar(10)
AS
BEGIN
    UPDATE dbo.Device SET Model = @Model, Code = @Code, SN = @SN, Version = @Version, UUID = @UUID, Type = @Type, Name = @Name, Mac = @Mac,
        IpAddress = @IpAddress, DepartmentID = @DepartmentID, DeviceNo = @DeviceNo, DepartmentCode = @DepartmentCode
    WHERE DeviceId = @DeviceID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceUpdateByID]
    @ID int,
    @Model varchar(20),
    @Code varchar(10),
    @SN varchar(50),
    @Version varchar(20),
    @UUID varchar(50),
    @Type tinyint,
    @Name nvarchar(100),
    @Mac varchar(17),
    @IpAddress varchar(15),
    @DepartmentID uniqueidentifier,
    @DeviceNo varchar(10),
    @DepartmentCode varchar(10)
AS
BEGIN
    UPDATE dbo.Device SET Model = @Model, Code = @Code, SN = @SN, Version = @Version, UUID = @UUID, Type = @Type, Name = @Name, Mac = @Mac,
        IpAddress = @IpAddress, DepartmentID = @DepartmentID, DeviceNo = @DeviceNo, DepartmentCode = @DepartmentCode
    WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceWelcomePageAdd]
    @DeviceId uniqueidentifier,
    @WelcomePageId uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.DeviceWelcomePage WHERE DeviceId = @DeviceId AND WelcomePageId = @WelcomePageId)
        INSERT INTO dbo.DeviceWelcomePage (WelcomePageId, DeviceId) VALUES (@WelcomePageId, @DeviceId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DeviceWelcomePageDelete]
    @DeviceId uniqueidentifier,
    @WelcomePageId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.DeviceWelcomePage WHERE DeviceId = @DeviceId AND WelcomePageId = @WelcomePageId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DishAdd]
    @ProductID uniqueidentifier OUTPUT,
    @Name nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @Brief nvarchar(2000),
    @Material nvarchar(1000),
    @Recipes nvarchar(1000),
    @DishVoiceFile varchar(200),
    @Calorie decimal(10,2),
    @Unit nvarchar(10),
    @Comment nvarchar(1000),
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(20),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @GuestRequest varchar(300),
    @IsByWeight bit,
    @OrderNo int
AS
BEGIN
    SET @ProductID = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, GuestRequest, IsByWeight, Unit)
    VALUES (@ProductID, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), @GuestRequest, ISNULL(@IsByWeight, 0), ISNULL(@Unit, ''))
    INSERT INTO dbo.Dish (LanguageId, ProductId, Name, Brief, Material, Recipes, DishVoiceFile, Calorie, Unit, Comment)
    VALUES (@LanguageID, @ProductID, @Name, @Brief, @Material, @Recipes, @DishVoiceFile, ISNULL(@Calorie, 0), ISNULL(@Unit, ''), @Comment)
    EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DishUpdate]
    @ProductID uniqueidentifier,
    @Name nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @Brief nvarchar(2000),
    @Material nvarchar(1000),
    @Recipes nvarchar(1000),
    @DishVoiceFile varchar(200),
    @Calorie decimal(10,2),
    @Unit nvarchar(10),
    @Comment nvarchar(1000),
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @GuestRequest varchar(300),
    @IsByWeight bit,
    @OrderNo int
AS
BEGIN
    UPDATE dbo.Product SET IsRecommend = ISNULL(@IsRecommend, IsRecommend), Type = ISNULL(@Type, Type), SalePrice = ISNULL(@SalePrice, SalePrice),
        ProductNo = ISNULL(@ProductNo, ProductNo), ProductTypeId = ISNULL(@ProductTypeId, ProductTypeId), PriceDisplayPosition = ISNULL(@PriceDisplayPosition, PriceDisplayPosition),
        PriceDisplayColor = ISNULL(@PriceDisplayColor, PriceDisplayColor), GuestRequest = @GuestRequest, IsByWeight = ISNULL(@IsByWeight, IsByWeight)
    WHERE ProductId = @ProductID
    IF EXISTS (SELECT 1 FROM dbo.Dish WHERE ProductId = @ProductID AND LanguageId = @LanguageID)
        UPDATE dbo.Dish SET Name = @Name, Brief = @Brief, Material = @Material, Recipes = @Recipes, DishVoiceFile = @DishVoiceFile,
            Calorie = ISNULL(@Calorie, 0), Unit = ISNULL(@Unit, ''), Comment = @Comment
        WHERE ProductId = @ProductID AND LanguageId = @LanguageID
    ELSE
        INSERT INTO dbo.Dish (LanguageId, ProductId, Name, Brief, Material, Recipes, DishVoiceFile, Calorie, Unit, Comment)
        VALUES (@LanguageID, @ProductID, @Name, @Brief, @Material, @Recipes, @DishVoiceFile, ISNULL(@Calorie, 0), ISNULL(@Unit, ''), @Comment)
    IF @DepartmentID IS NOT NULL
        EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DrinkAdd]
    @ProductID uniqueidentifier OUTPUT,
    @Name nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @Year nvarchar(100),
    @Place nvarchar(20),
    @Capacity nvarchar(20),
    @Temperature nvarchar(20),
    @Precision nvarchar(20),
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @Summary ntext,
    @Unit nvarchar(20),
    @OrderNo int,
    @GuestRequest varchar(300),
    @IsByWeight bit
AS
BEGIN
    SET @ProductID = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, GuestRequest, IsByWeight, Unit)
    VALUES (@ProductID, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), @GuestRequest, ISNULL(@IsByWeight, 0), ISNULL(@Unit, ''))
    INSERT INTO dbo.Drink (LanguageId, ProductId, Name, Year, Place, Capacity, Temperature, Precision, Summary, Unit)
    VALUES (@LanguageID, @ProductID, @Name, @Year, @Place, @Capacity, @Temperature, @Precision, @Summary, @Unit)
    EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[DrinkUpdate]
    @ProductID uniqueidentifier,
    @Name nvarchar(100),
    @LanguageID varchar(10),
    @DepartmentID uniqueidentifier,
    @Year nvarchar(100),
    @Place nvarchar(20),
    @Capacity nvarchar(20),
    @Temperature nvarchar(20),
    @Precision nvarchar(20),
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @Summary ntext,
    @Unit nvarchar(20),
    @OrderNo int,
    @GuestRequest varchar(300),
    @IsByWeight bit
AS
BEGIN
    UPDATE dbo.Product SET IsRecommend = ISNULL(@IsRecommend, IsRecommend), Type = ISNULL(@Type, Type), SalePrice = ISNULL(@SalePrice, SalePrice),
        ProductNo = ISNULL(@ProductNo, ProductNo), ProductTypeId = ISNULL(@ProductTypeId, ProductTypeId), PriceDisplayPosition = ISNULL(@PriceDisplayPosition, PriceDisplayPosition),
        PriceDisplayColor = ISNULL(@PriceDisplayColor, PriceDisplayColor), GuestRequest = @GuestRequest, IsByWeight = ISNULL(@IsByWeight, IsByWeight), Unit = ISNULL(@Unit, Unit)
    WHERE ProductId = @ProductID
    IF EXISTS (SELECT 1 FROM dbo.Drink WHERE ProductId = @ProductID AND LanguageId = @LanguageID)
        UPDATE dbo.Drink SET Name = @Name, Year = @Year, Place = @Place, Capacity = @Capacity, Temperature = @Temperature, Precision = @Precision,
            Summary = @Summary, Unit = @Unit
        WHERE ProductId = @ProductID AND LanguageId = @LanguageID
    ELSE
        INSERT INTO dbo.Drink (LanguageId, ProductId, Name, Year, Place, Capacity, Temperature, Precision, Summary, Unit)
        VALUES (@LanguageID, @ProductID, @Name, @Year, @Place, @Capacity, @Temperature, @Precision, @Summary, @Unit)
    IF @DepartmentID IS NOT NULL
        EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EmployeeAdd]
    @EmployeeId uniqueidentifier OUTPUT,
    @WorkNo varchar(10),
    @Gender nvarchar(1),
    @Title nvarchar(100),
    @PassHash varchar(32),
    @Name nvarchar(20),
    @ConfirmCode varchar(4),
    @DepartmentID uniqueidentifier
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.Employee WHERE WorkNo = @WorkNo AND DepartmentID = @DepartmentID AND Status > 0)
        RETURN 1
    SET @EmployeeId = NEWID()
    INSERT INTO dbo.Employee (EmployeeId, WorkNo, Gender, Title, PassHash, Name, ConfirmCode, DepartmentID, Status, CheckInTime)
    VALUES (@EmployeeId, @WorkNo, @Gender, @Title, @PassHash, @Name, @ConfirmCode, @DepartmentID, 1, GETDATE())
    UPDATE dbo.Department SET EmployeeNum = EmployeeNum + 1 WHERE DepartmentID = @DepartmentID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EmployeeDelete]
    @EmployeeId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Employee SET Status = 0 WHERE EmployeeId = @EmployeeId
    DELETE FROM dbo.UserRole WHERE UserId = @EmployeeId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EmployeeLoginWithUUID]
    @WorkNo varchar(10),
    @Password varchar(32),
    @UUID varchar(40),
    @iPadId uniqueidentifier OUTPUT
AS
BEGIN
    -- Signs a waiter in on a device: the employee row, and the device's id through @iPadId.
    SELECT @iPadId = DeviceId FROM dbo.Device WHERE UUID = @UUID AND Status > 0
    SELECT * FROM dbo.Employee WHERE WorkNo = @WorkNo AND PassHash = @Password AND Status > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EmployeeUpdate]
    @EmployeeId uniqueidentifier,
    @WorkNo varchar(10),
    @Gender nvarchar(1),
    @Title nvarchar(100),
    @PassHash varchar(32),
    @Name nvarchar(20),
    @ConfirmCode varchar(4)
AS
BEGIN
    UPDATE dbo.Employee SET WorkNo = @WorkNo, Gender = @Gender, Title = @Title, PassHash = ISNULL(@PassHash, PassHash), Name = @Name,
        ConfirmCode = @ConfirmCode
    WHERE EmployeeId = @EmployeeId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EvaluationAdd]
    @EvaluationId uniqueidentifier OUTPUT,
    @EvaluationName nvarchar(50),
    @EvaluationCode varchar(10)
AS
BEGIN
    SET @EvaluationId = NEWID()
    INSERT INTO dbo.Evaluation (EvaluationId, CheckInTime, Status, EvaluationName, EvaluationCode) VALUES (@EvaluationId, GETDATE(), 1, ISNULL(@EvaluationName, ''), ISNULL(@EvaluationCode, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EvaluationClear]
AS
BEGIN
    UPDATE dbo.Evaluation SET Status = 0
    UPDATE dbo.EvaluationLevel SET Status = 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[EvaluationLevelAdd]
    @EvaluationLevelId uniqueidentifier OUTPUT,
    @EvaluationLevelName nvarchar(50),
    @EvaluationLevelCode varchar(10),
    @EvaluationCode varchar(10)
AS
BEGIN
    DECLARE @EvaluationId uniqueidentifier
    SELECT @EvaluationId = EvaluationId FROM dbo.Evaluation WHERE EvaluationCode = @EvaluationCode AND Status > 0
    IF @EvaluationId IS NULL
        RETURN 1
    SET @EvaluationLevelId = NEWID()
    INSERT INTO dbo.EvaluationLevel (EvaluationLevelId, EvaluationLevelName, EvaluationLevelCode, EvaluationId, Status, CheckInTime)
    VALUES (@EvaluationLevelId, @EvaluationLevelName, @EvaluationLevelCode, @EvaluationId, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeAdd]
    @FoodModeID uniqueidentifier OUTPUT,
    @ModeValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    SET @FoodModeID = NEWID()
    INSERT INTO dbo.FoodMode (FoodModeId, Status, CheckInTime, ModeValue, Description1, Description2, Description3)
    VALUES (@FoodModeID, 1, GETDATE(), ISNULL(@ModeValue, ''), ISNULL(@Description1, ''), ISNULL(@Description2, ''), ISNULL(@Description3, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeDelete]
    @FoodModeID uniqueidentifier
AS
BEGIN
    UPDATE dbo.FoodMode SET Status = 0 WHERE FoodModeId = @FoodModeID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeDeleteBatch]
    @FoodModeIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@FoodModeIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.FoodMode SET Status = 0 WHERE FoodModeId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeDeleteBatchByID]
    @IDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@IDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.FoodMode SET Status = 0 WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeDeleteByID]
    @ID int
AS
BEGIN
    UPDATE dbo.FoodMode SET Status = 0 WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeListAdd]
    @FoodModeID uniqueidentifier,
    @ModuleListID uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.FoodModeList WHERE FoodModeId = @FoodModeID AND ModeListId = @ModuleListID)
        INSERT INTO dbo.FoodModeList (FoodModeId, ModeListId) VALUES (@FoodModeID, @ModuleListID)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeListDelete]
    @FoodModeID uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.FoodModeList WHERE FoodModeId = @FoodModeID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeUpdate]
    @FoodModeID uniqueidentifier,
    @ModeValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    UPDATE dbo.FoodMode SET ModeValue = ISNULL(@ModeValue, ''), Description1 = ISNULL(@Description1, ''), Description2 = ISNULL(@Description2, ''),
        Description3 = ISNULL(@Description3, '')
    WHERE FoodModeId = @FoodModeID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[FoodModeUpdateByID]
    @ID int,
    @ModeValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    UPDATE dbo.FoodMode SET ModeValue = ISNULL(@ModeValue, ''), Description1 = ISNULL(@Description1, ''), Description2 = ISNULL(@Description2, ''),
        Description3 = ISNULL(@Description3, '')
    WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GetConfirmCode]
    @Udid varchar(40),
    @Code char(4) OUTPUT
AS
BEGIN
    -- A new four-digit confirmation code for the device.
    SET @Code = SUBSTRING(CONVERT(varchar(20), 10000 + (DATEPART(second, GETDATE()) * 1000 + DATEPART(millisecond, GETDATE())) * 7 % 10000), 2, 4)
    INSERT INTO dbo.ConfirmCode (Udid, Code, Status, CheckInTime) VALUES (@Udid, @Code, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestAdd]
    @GuestRequestId uniqueidentifier OUTPUT,
    @DepartmentId uniqueidentifier,
    @Code varchar(10),
    @Type tinyint,
    @Name nvarchar(10),
    @Comment nvarchar(1000),
    @LanguageId varchar(10)
AS
BEGIN
    SET @GuestRequestId = NEWID()
    INSERT INTO dbo.GuestRequest (Code, CheckInTime, Status, GuestRequestId, Type, Name, DepartmentId)
    VALUES (ISNULL(@Code, ''), GETDATE(), 1, @GuestRequestId, ISNULL(@Type, 0), ISNULL(@Name, ''), @DepartmentId)
    INSERT INTO dbo.GuestRequestEx (GuestRequestId, LanguageId, DisplayName, Comment) VALUES (@GuestRequestId, @LanguageId, @Name, @Comment)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestCatalogAdd]
    @GuestRequestCatalogId uniqueidentifier OUTPUT,
    @CatalogCode nvarchar(10),
    @Name nvarchar(20),
    @DisplayName nvarchar(20),
    @Comment nvarchar(1000),
    @LanguageId varchar(10),
    @DepartmentId uniqueidentifier
AS
BEGIN
    SET @GuestRequestCatalogId = NEWID()
    INSERT INTO dbo.GuestRequestCatalog (GuestRequestCatalogId, CatalogCode, DepartmentId, Status, CheckInTime)
    VALUES (@GuestRequestCatalogId, @CatalogCode, @DepartmentId, 1, GETDATE())
    INSERT INTO dbo.GuestRequestCatalogEx (GuestRequestCatalogId, LanguageId, Name, DisplayName, Comment)
    VALUES (@GuestRequestCatalogId, @LanguageId, @Name, @DisplayName, @Comment)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestCatalogAssignAdd]
    @GuestRequestCatalogId uniqueidentifier,
    @GuestRequestId uniqueidentifier
AS
BEGIN
    -- Unlike the others, this one answers the number of links the request has in the catalogue (1), because its
    -- caller (GuestRequest.Add) counts a result above 0 as success.
    IF NOT EXISTS (SELECT 1 FROM dbo.GuestRequestCatalogAssign WHERE GuestRequestCatalogId = @GuestRequestCatalogId AND GuestRequestId = @GuestRequestId)
        INSERT INTO dbo.GuestRequestCatalogAssign (GuestRequestCatalogId, GuestRequestId) VALUES (@GuestRequestCatalogId, @GuestRequestId)
    RETURN 1
END
GO

CREATE PROCEDURE [dbo].[GuestRequestCatalogAssignDelete]
    @GuestRequestId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.GuestRequestCatalogAssign WHERE GuestRequestId = @GuestRequestId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestCatalogDelete]
    @GuestRequestCatalogId uniqueidentifier
AS
BEGIN
    UPDATE dbo.GuestRequestCatalog SET Status = 0 WHERE GuestRequestCatalogId = @GuestRequestCatalogId
    DELETE FROM dbo.GuestRequestCatalogAssign WHERE GuestRequestCatalogId = @GuestRequestCatalogId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestCatalogUpdate]
    @GuestRequestCatalogId uniqueidentifier,
    @CatalogCode nvarchar(10),
    @Name nvarchar(20),
    @DisplayName nvarchar(20),
    @Comment nvarchar(1000),
    @LanguageId varchar(10)
AS
BEGIN
    UPDATE dbo.GuestRequestCatalog SET CatalogCode = @CatalogCode WHERE GuestRequestCatalogId = @GuestRequestCatalogId
    IF EXISTS (SELECT 1 FROM dbo.GuestRequestCatalogEx WHERE GuestRequestCatalogId = @GuestRequestCatalogId AND LanguageId = @LanguageId)
        UPDATE dbo.GuestRequestCatalogEx SET Name = @Name, DisplayName = @DisplayName, Comment = @Comment
        WHERE GuestRequestCatalogId = @GuestRequestCatalogId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.GuestRequestCatalogEx (GuestRequestCatalogId, LanguageId, Name, DisplayName, Comment)
        VALUES (@GuestRequestCatalogId, @LanguageId, @Name, @DisplayName, @Comment)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestDelete]
    @GuestRequestId uniqueidentifier
AS
BEGIN
    UPDATE dbo.GuestRequest SET Status = 0 WHERE GuestRequestId = @GuestRequestId
    DELETE FROM dbo.GuestRequestCatalogAssign WHERE GuestRequestId = @GuestRequestId
    DELETE FROM dbo.ProductGuestRequest WHERE GuestRequestId = @GuestRequestId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestDeleteBatch]
    @GuestRequestIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@GuestRequestIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.GuestRequestDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestImport]
    @Code varchar(10),
    @Type tinyint,
    @Name nvarchar(10)
AS
BEGIN
    -- A guest request pushed from the POS, for the root store, named alike in every language.
    DECLARE @GuestRequestId uniqueidentifier, @DepartmentId uniqueidentifier
    SELECT @GuestRequestId = GuestRequestId FROM dbo.GuestRequest WHERE Code = @Code AND Status > 0
    IF @GuestRequestId IS NOT NULL
    BEGIN
        UPDATE dbo.GuestRequest SET Type = ISNULL(@Type, Type), Name = ISNULL(@Name, Name) WHERE GuestRequestId = @GuestRequestId
        UPDATE dbo.GuestRequestEx SET DisplayName = @Name WHERE GuestRequestId = @GuestRequestId
        RETURN 0
    END
    SELECT TOP 1 @DepartmentId = DepartmentID FROM dbo.Department WHERE ParentID IS NULL AND Status > 0 ORDER BY ID
    SET @GuestRequestId = NEWID()
    INSERT INTO dbo.GuestRequest (Code, CheckInTime, Status, GuestRequestId, Type, Name, DepartmentId)
    VALUES (ISNULL(@Code, ''), GETDATE(), 1, @GuestRequestId, ISNULL(@Type, 0), ISNULL(@Name, ''), ISNULL(@DepartmentId, '00000000-0000-0000-0000-000000000000'))
    INSERT INTO dbo.GuestRequestEx (GuestRequestId, LanguageId, DisplayName) SELECT @GuestRequestId, LanguageId, @Name FROM dbo.Language
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[GuestRequestUpdate]
    @Code varchar(10),
    @GuestRequestId uniqueidentifier,
    @Type tinyint,
    @Name nvarchar(10),
    @DepartmentId uniqueidentifier,
    @DisplayName nvarchar(20),
    @Comment nvarchar(1000),
    @LanguageId varchar(10)
AS
BEGIN
    UPDATE dbo.GuestRequest SET Code = ISNULL(@Code, Code), Type = ISNULL(@Type, Type), Name = ISNULL(@Name, Name), DepartmentId = ISNULL(@DepartmentId, DepartmentId)
    WHERE GuestRequestId = @GuestRequestId
    IF EXISTS (SELECT 1 FROM dbo.GuestRequestEx WHERE GuestRequestId = @GuestRequestId AND LanguageId = @LanguageId)
        UPDATE dbo.GuestRequestEx SET DisplayName = @DisplayName, Comment = @Comment WHERE GuestRequestId = @GuestRequestId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.GuestRequestEx (GuestRequestId, LanguageId, DisplayName, Comment) VALUES (@GuestRequestId, @LanguageId, @DisplayName, @Comment)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[HelpMessageAdd]
    @Udid varchar(40),
    @Comment nvarchar(1000)
AS
BEGIN
    INSERT INTO dbo.HelpMessage (Udid, Comment, Status, CheckInTime) VALUES (@Udid, @Comment, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[InterfaceTableChange]
    @OrderId uniqueidentifier,
    @NewTableId uniqueidentifier
AS
BEGIN
    DECLARE @OldTableId uniqueidentifier
    SELECT @OldTableId = TableBoxId FROM dbo.[Order] WHERE OrderId = @OrderId
    IF @OldTableId IS NULL
        RETURN 1
    UPDATE dbo.[Order] SET TableBoxId = @NewTableId WHERE OrderId = @OrderId
    UPDATE dbo.DeviceOnline SET TableId = @NewTableId WHERE TableId = @OldTableId
    UPDATE dbo.TableBox SET Status = 1 WHERE TableBoxId = @OldTableId
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @NewTableId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[InterfaceTableOpen]
    @iPodUdid varchar(40),
    @TableId uniqueidentifier,
    @iPadUdid varchar(40)
AS
BEGIN
    -- The iPod (waiter) opens table @TableId for the iPad (guest tablet) @iPadUdid.
    DECLARE @DeviceId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @iPadUdid AND Status > 0
    IF @DeviceId IS NULL
        RETURN 1
    IF EXISTS (SELECT 1 FROM dbo.DeviceOnline WHERE DeviceId = @DeviceId)
        UPDATE dbo.DeviceOnline SET TableId = @TableId, LastActiveTime = GETDATE() WHERE DeviceId = @DeviceId
    ELSE
        INSERT INTO dbo.DeviceOnline (CheckInTime, Status, DeviceId, LastActiveTime, TableId) VALUES (GETDATE(), 1, @DeviceId, GETDATE(), @TableId)
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageAdd]
    @LanguageId varchar(10),
    @Name nvarchar(100),
    @LanguageFlag int
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.Language WHERE LanguageId = @LanguageId)
        RETURN 1
    INSERT INTO dbo.Language (LanguageId, CheckInTime, Name, LanguageFlag) VALUES (@LanguageId, GETDATE(), @Name, @LanguageFlag)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageDelete]
    @LanguageId varchar(10)
AS
BEGIN
    DELETE FROM dbo.Language WHERE LanguageId = @LanguageId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageDeleteBatch]
    @LanguageIds varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@LanguageIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            DELETE FROM dbo.Language WHERE LanguageId = @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageDeleteBatchById]
    @Ids varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@Ids, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            DELETE FROM dbo.Language WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageDeleteById]
    @Id int
AS
BEGIN
    DELETE FROM dbo.Language WHERE ID = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageUpdate]
    @LanguageId varchar(10),
    @Name nvarchar(100),
    @LanguageFlag int
AS
BEGIN
    UPDATE dbo.Language SET Name = @Name, LanguageFlag = @LanguageFlag WHERE LanguageId = @LanguageId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[LanguageUpdateById]
    @Id int,
    @Name nvarchar(100),
    @LanguageFlag int
AS
BEGIN
    UPDATE dbo.Language SET Name = @Name, LanguageFlag = @LanguageFlag WHERE ID = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookAdd]
    @MenuBookId uniqueidentifier,
    @Name nvarchar(100),
    @CoverPage nvarchar(200),
    @Thumbnail nvarchar(200),
    @CommandPageUrl varchar(200),
    @FirstPageUrl varchar(200),
    @LastPageUrl varchar(200),
    @DepartmentID uniqueidentifier,
    @RelationshipType tinyint,
    @OrderNo int,
    @LanguageId varchar(10)
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.MenuBook WHERE MenuBookId = @MenuBookId)
        INSERT INTO dbo.MenuBook (MenuBookId, Status, CheckInTime, OrderNo) VALUES (@MenuBookId, 1, GETDATE(), ISNULL(@OrderNo, 0))
    EXEC dbo.MenuBookAddExt @MenuBookId, @LanguageId, @Name, @CoverPage, @Thumbnail, @CommandPageUrl, @FirstPageUrl, @LastPageUrl
    IF @DepartmentID IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.DepartmentMenuBook WHERE DepartmentID = @DepartmentID AND MenuBookId = @MenuBookId)
        INSERT INTO dbo.DepartmentMenuBook (DepartmentID, MenuBookId, RelationshipType) VALUES (@DepartmentID, @MenuBookId, ISNULL(@RelationshipType, 1))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookAddExt]
    @MenuBookId uniqueidentifier,
    @LanguageId varchar(10),
    @Name nvarchar(100),
    @CoverPage nvarchar(200),
    @Thumbnail nvarchar(200),
    @CommandPageUrl varchar(200),
    @FirstPageUrl varchar(200),
    @LastPageUrl varchar(200)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.MenuBookEx WHERE MenuBookId = @MenuBookId AND LanguageId = @LanguageId)
        UPDATE dbo.MenuBookEx SET Name = ISNULL(@Name, ''), CoverPage = ISNULL(@CoverPage, ''), Thumbnail = ISNULL(@Thumbnail, ''),
            CommandPageUrl = @CommandPageUrl, FirstPageUrl = @FirstPageUrl, LastPageUrl = @LastPageUrl
        WHERE MenuBookId = @MenuBookId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.MenuBookEx (Name, CoverPage, Thumbnail, CommandPageUrl, FirstPageUrl, LastPageUrl, MenuBookId, LanguageId)
        VALUES (ISNULL(@Name, ''), ISNULL(@CoverPage, ''), ISNULL(@Thumbnail, ''), @CommandPageUrl, @FirstPageUrl, @LastPageUrl, @MenuBookId, @LanguageId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookDelete]
    @MenuBookId uniqueidentifier
AS
BEGIN
    UPDATE dbo.MenuBook SET Status = 0 WHERE MenuBookId = @MenuBookId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookDeleteBatch]
    @MenuBookIds varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@MenuBookIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.MenuBook SET Status = 0 WHERE MenuBookId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookDeleteBatchById]
    @Ids varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@Ids, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.MenuBook SET Status = 0 WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookDeleteById]
    @Id int
AS
BEGIN
    UPDATE dbo.MenuBook SET Status = 0 WHERE ID = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[MenuBookUpdate]
    @MenuBookId uniqueidentifier,
    @Name nvarchar(100),
    @CoverPage nvarchar(200),
    @Thumbnal nvarchar(200),
    @CommandPageUrl varchar(200),
    @FirstPageUrl varchar(200),
    @LastPageUrl varchar(200),
    @OrderNo int,
    @LanguageId varchar(10)
AS
BEGIN
    UPDATE dbo.MenuBook SET OrderNo = ISNULL(@OrderNo, OrderNo) WHERE MenuBookId = @MenuBookId
    EXEC dbo.MenuBookAddExt @MenuBookId, @LanguageId, @Name, @CoverPage, @Thumbnal, @CommandPageUrl, @FirstPageUrl, @LastPageUrl
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListAdd]
    @ModeListID uniqueidentifier OUTPUT,
    @ModeListValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    SET @ModeListID = NEWID()
    INSERT INTO dbo.ModeList (ModeListId, Status, CheckInTime, ModeListValue, Description1, Description2, Description3)
    VALUES (@ModeListID, 1, GETDATE(), ISNULL(@ModeListValue, ''), ISNULL(@Description1, ''), ISNULL(@Description2, ''), ISNULL(@Description3, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListDelete]
    @ModeListID uniqueidentifier
AS
BEGIN
    UPDATE dbo.ModeList SET Status = 0 WHERE ModeListId = @ModeListID
    DELETE FROM dbo.FoodModeList WHERE ModeListId = @ModeListID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListDeleteBatch]
    @ModeListIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@ModeListIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.ModeListDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListDeleteBatchByID]
    @IDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@IDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.ModeListDeleteByID @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListDeleteByID]
    @ID int
AS
BEGIN
    DECLARE @ModeListID uniqueidentifier
    SELECT @ModeListID = ModeListId FROM dbo.ModeList WHERE ID = @ID
    EXEC dbo.ModeListDelete @ModeListID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListUpdate]
    @ModeListID uniqueidentifier,
    @ModeListValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    UPDATE dbo.ModeList SET ModeListValue = ISNULL(@ModeListValue, ''), Description1 = ISNULL(@Description1, ''), Description2 = ISNULL(@Description2, ''),
        Description3 = ISNULL(@Description3, '')
    WHERE ModeListId = @ModeListID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ModeListUpdateByID]
    @ID int,
    @ModeListValue varchar(10),
    @Description1 nvarchar(100),
    @Description2 nvarchar(100),
    @Description3 nvarchar(100)
AS
BEGIN
    UPDATE dbo.ModeList SET ModeListValue = ISNULL(@ModeListValue, ''), Description1 = ISNULL(@Description1, ''), Description2 = ISNULL(@Description2, ''),
        Description3 = ISNULL(@Description3, '')
    WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderAdd]
    @OrderId uniqueidentifier OUTPUT,
    @GuestNum int,
    @Children int,
    @SpecNo varchar(12),
    @TableBoxId uniqueidentifier,
    @Comment nvarchar(1000),
    @TimeType tinyint,
    @LanguageId varchar(10),
    @EmployeeId uniqueidentifier,
    @DeviceId uniqueidentifier,
    @MenuBookId uniqueidentifier
AS
BEGIN
    DECLARE @Empty uniqueidentifier
    SET @Empty = '00000000-0000-0000-0000-000000000000'
    SET @OrderId = NEWID()
    INSERT INTO dbo.[Order] (OrderId, GuestNum, Children, SpecNo, TableBoxId, Comment, TimeType, ServiceCharge, DishPrice, TotalPrice, LanguageId, EmployeeId, DeviceId, MenuBookId, Status, CheckInTime)
    VALUES (@OrderId, ISNULL(@GuestNum, 0), @Children, @SpecNo, @TableBoxId, @Comment, @TimeType, 0, 0, 0, @LanguageId, ISNULL(@EmployeeId, @Empty), ISNULL(@DeviceId, @Empty), ISNULL(@MenuBookId, @Empty), 1, GETDATE())
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableBoxId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderChangeGuestNum]
    @OrderId uniqueidentifier,
    @GuestNum int
AS
BEGIN
    UPDATE dbo.[Order] SET GuestNum = @GuestNum WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderChangeTable]
    @OrderId uniqueidentifier,
    @TableBoxId uniqueidentifier,
    @NewTableBoxId uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.[Order] WHERE OrderId = @OrderId AND TableBoxId = @TableBoxId)
        RETURN 1
    EXEC dbo.TableBoxUseHistoryChange @NewTableBoxId, @OrderId, @TableBoxId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderCreate]
    @OrderId uniqueidentifier OUTPUT,
    @TableBoxId uniqueidentifier,
    @GuestNum int,
    @ChildrenNum int,
    @LanguageId varchar(10),
    @EmployeeId uniqueidentifier,
    @DeviceUdid varchar(50),
    @MenuBookId uniqueidentifier
AS
BEGIN
    SET @OrderId = NEWID()
    EXEC dbo.OrderCreateByIOS @OrderId, @TableBoxId, @GuestNum, @ChildrenNum, @LanguageId, @EmployeeId, @DeviceUdid, @MenuBookId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderCreateByIOS]
    @OrderId uniqueidentifier,
    @TableBoxId uniqueidentifier,
    @GuestNum int,
    @ChildrenNum int,
    @LanguageId varchar(10),
    @EmployeeId uniqueidentifier,
    @DeviceUdid varchar(50),
    @MenuBookId uniqueidentifier
AS
BEGIN
    -- Opens table @TableBoxId with a new order whose id the caller chose; the device is found by its udid.
    DECLARE @DeviceId uniqueidentifier, @ID int, @Empty uniqueidentifier
    SET @Empty = '00000000-0000-0000-0000-000000000000'
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @DeviceUdid AND Status > 0
    INSERT INTO dbo.[Order] (OrderId, GuestNum, Children, TableBoxId, TimeType, ServiceCharge, DishPrice, TotalPrice, LanguageId, EmployeeId, DeviceId, MenuBookId, Status, CheckInTime)
    VALUES (@OrderId, ISNULL(@GuestNum, 0), @ChildrenNum, @TableBoxId, 0, 0, 0, 0, @LanguageId, ISNULL(@EmployeeId, @Empty), ISNULL(@DeviceId, @Empty), ISNULL(@MenuBookId, @Empty), 1, GETDATE())
    SELECT @ID = ID FROM dbo.[Order] WHERE OrderId = @OrderId
    UPDATE dbo.[Order] SET SpecNo = CONVERT(varchar(12), @ID) WHERE OrderId = @OrderId
    INSERT INTO dbo.TableBoxUseHistory (TableBoxId, OrderId, GuestNum, EmployeeId, Status, CheckInTime) VALUES (@TableBoxId, @OrderId, @GuestNum, @EmployeeId, 1, GETDATE())
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableBoxId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDelete]
    @OrderId uniqueidentifier
AS
BEGIN
    DECLARE @TableBoxId uniqueidentifier
    SELECT @TableBoxId = TableBoxId FROM dbo.[Order] WHERE OrderId = @OrderId
    UPDATE dbo.[Order] SET Status = 0 WHERE OrderId = @OrderId
    UPDATE dbo.OrderDish SET Status = 0 WHERE OrderId = @OrderId
    IF NOT EXISTS (SELECT 1 FROM dbo.[Order] WHERE TableBoxId = @TableBoxId AND Status = 1)
        UPDATE dbo.TableBox SET Status = 1 WHERE TableBoxId = @TableBoxId AND Status > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishAdd]
    @OrderDishId uniqueidentifier,
    @Num decimal(10,2),
    @Spec nvarchar(3000),
    @UnitPrice decimal(10,2),
    @Discount decimal(10,2),
    @Price decimal(10,2),
    @BatchNo tinyint,
    @OrderId uniqueidentifier,
    @ProductID uniqueidentifier,
    @EmployeeId uniqueidentifier,
    @UUID varchar(40),
    @Status tinyint,
    @PriceCode varchar(10),
    @DishName nvarchar(100),
    @FailureMessage nvarchar(200)
AS
BEGIN
    -- Status 1 (not sent) or 7 (returned, not sent) marks the order for the POS bridge.
    -- The callers pass an empty id for a new dish: each gets its own.
    DECLARE @DeviceId uniqueidentifier, @Unit nvarchar(20)
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @UUID AND Status > 0
    IF @DeviceId IS NULL
        SELECT @DeviceId = DeviceId FROM dbo.[Order] WHERE OrderId = @OrderId
    SELECT @Unit = Unit FROM dbo.Product WHERE ProductId = @ProductID
    INSERT INTO dbo.OrderDish (OrderDishId, Num, CheckInTime, Spec, UnitPrice, Discount, Price, Status, BatchNo, Rank, OrderId, EmployeeId, ProductId, DeviceId, Unit, PrintStatus, PriceCode, DishName, FailureMessage)
    VALUES (ISNULL(NULLIF(@OrderDishId, '00000000-0000-0000-0000-000000000000'), NEWID()), ISNULL(@Num, 0), GETDATE(), @Spec, @UnitPrice, @Discount, ISNULL(@Price, 0), ISNULL(@Status, 1), ISNULL(@BatchNo, 0), 0, @OrderId, @EmployeeId, @ProductID,
            ISNULL(@DeviceId, '00000000-0000-0000-0000-000000000000'), @Unit, 0, @PriceCode, @DishName, @FailureMessage)
    IF ISNULL(@Status, 1) IN (1, 7)
        UPDATE dbo.[Order] SET SendStatus = 1 WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishAddEx]
    @OrderId uniqueidentifier,
    @Num decimal(10,2),
    @Code varchar(10),
    @Unit nvarchar(20),
    @Udid varchar(40),
    @EmployeeId uniqueidentifier,
    @PriceCode varchar(10),
    @DishName nvarchar(100),
    @FailureMessage nvarchar(200)
AS
BEGIN
    -- A dish the POS reports for the order, found by its product number.
    DECLARE @ProductId uniqueidentifier, @Price decimal(10,2), @DeviceId uniqueidentifier, @BatchNo tinyint
    SELECT @ProductId = ProductId, @Price = SalePrice FROM dbo.Product WHERE ProductNo = @Code AND Status > 0
    IF @ProductId IS NULL
        RETURN 1
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @Udid AND Status > 0
    IF @DeviceId IS NULL
        SELECT @DeviceId = DeviceId FROM dbo.[Order] WHERE OrderId = @OrderId
    SELECT @BatchNo = MAX(BatchNo) FROM dbo.OrderDish WHERE OrderId = @OrderId
    INSERT INTO dbo.OrderDish (OrderDishId, Num, CheckInTime, UnitPrice, Discount, Price, Status, BatchNo, Rank, OrderId, EmployeeId, ProductId, DeviceId, Unit, PrintStatus, PriceCode, DishName, FailureMessage)
    VALUES (NEWID(), ISNULL(@Num, 0), GETDATE(), @Price, 0, ISNULL(@Price * @Num, 0), 2, ISNULL(@BatchNo, 0) + 1, 0, @OrderId, ISNULL(@EmployeeId, '00000000-0000-0000-0000-000000000000'), @ProductId,
            ISNULL(@DeviceId, '00000000-0000-0000-0000-000000000000'), @Unit, 0, @PriceCode, @DishName, @FailureMessage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishAddSended]
    @OrderDishId uniqueidentifier OUTPUT,
    @Num decimal(10,2),
    @Spec nvarchar(500),
    @UnitPrice decimal(10,2),
    @Discount decimal(10,2),
    @Price decimal(10,2),
    @BatchNo tinyint,
    @OrderId uniqueidentifier,
    @ProductID uniqueidentifier,
    @EmployeeId uniqueidentifier,
    @UUID varchar(40),
    @Status tinyint,
    @Unit nvarchar(20),
    @PriceCode varchar(10),
    @DishName nvarchar(100),
    @FailureMessage nvarchar(200)
AS
BEGIN
    DECLARE @DeviceId uniqueidentifier
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE UUID = @UUID AND Status > 0
    IF @DeviceId IS NULL
        SELECT @DeviceId = DeviceId FROM dbo.[Order] WHERE OrderId = @OrderId
    SET @OrderDishId = NEWID()
    INSERT INTO dbo.OrderDish (OrderDishId, Num, CheckInTime, Spec, UnitPrice, Discount, Price, Status, BatchNo, Rank, OrderId, EmployeeId, ProductId, DeviceId, Unit, PrintStatus, PriceCode, DishName, FailureMessage)
    VALUES (@OrderDishId, ISNULL(@Num, 0), GETDATE(), @Spec, @UnitPrice, @Discount, ISNULL(@Price, 0), ISNULL(@Status, 2), ISNULL(@BatchNo, 0), 0, @OrderId,
            ISNULL(@EmployeeId, '00000000-0000-0000-0000-000000000000'), @ProductID, ISNULL(@DeviceId, '00000000-0000-0000-0000-000000000000'), @Unit, 0, @PriceCode, @DishName, @FailureMessage)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishCancel]
    @OrderDishId uniqueidentifier
AS
BEGIN
    -- A dish not yet sent is dropped; one already sent (or served) becomes "returned, not sent" for the POS.
    UPDATE dbo.OrderDish SET Status = 7 WHERE OrderDishId = @OrderDishId AND Status IN (2, 4)
    UPDATE dbo.OrderDish SET Status = 0 WHERE OrderDishId = @OrderDishId AND Status IN (1, 3)
    UPDATE dbo.[Order] SET SendStatus = 1 WHERE OrderId IN (SELECT OrderId FROM dbo.OrderDish WHERE OrderDishId = @OrderDishId AND Status = 7)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishClean]
    @OrderId uniqueidentifier,
    @Uuid varchar(40)
AS
BEGIN
    -- Drops the temporary dishes (status 3) that device @Uuid put on the order.
    UPDATE dbo.OrderDish SET Status = 0 WHERE OrderId = @OrderId AND Status = 3
        AND DeviceId IN (SELECT DeviceId FROM dbo.Device WHERE UUID = @Uuid)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishDelete]
    @OrderDishId uniqueidentifier
AS
BEGIN
    UPDATE dbo.OrderDish SET Status = 0 WHERE OrderDishId = @OrderDishId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishDeleteByBatchNo]
    @OrderId uniqueidentifier,
    @ProductID uniqueidentifier,
    @BatchNo int
AS
BEGIN
    UPDATE dbo.OrderDish SET Status = 0 WHERE OrderId = @OrderId AND ProductId = @ProductID AND BatchNo = @BatchNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishServed]
    @OrderDishId uniqueidentifier
AS
BEGIN
    UPDATE dbo.OrderDish SET Status = 4, ServeTime = GETDATE() WHERE OrderDishId = @OrderDishId AND Status > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishUpdate]
    @OrderDishId uniqueidentifier,
    @Num decimal(10,2),
    @Price decimal(10,2),
    @Discount decimal(10,2),
    @UnitPrice decimal(10,2),
    @DishName nvarchar(100),
    @Spec nvarchar(3000)
AS
BEGIN
    UPDATE dbo.OrderDish SET Num = ISNULL(@Num, Num), Price = ISNULL(@Price, Price), Discount = @Discount, UnitPrice = @UnitPrice, DishName = @DishName, Spec = @Spec
    WHERE OrderDishId = @OrderDishId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishUpdateByBatchNo]
    @Num decimal(18,1),
    @ServeTime datetime,
    @Spec nvarchar(500),
    @UnitPrice decimal(10,2),
    @Discount decimal(10,2),
    @Price decimal(10,2),
    @BatchNo tinyint,
    @Rank tinyint,
    @OrderId uniqueidentifier,
    @ProductID uniqueidentifier,
    @EmployeeId uniqueidentifier,
    @UUID varchar(40)
AS
BEGIN
    UPDATE dbo.OrderDish SET Num = ISNULL(@Num, Num), ServeTime = @ServeTime, Spec = @Spec, UnitPrice = @UnitPrice, Discount = @Discount, Price = ISNULL(@Price, Price),
        Rank = ISNULL(@Rank, Rank), EmployeeId = ISNULL(@EmployeeId, EmployeeId)
    WHERE OrderId = @OrderId AND ProductId = @ProductID AND BatchNo = @BatchNo AND Status > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderDishUpdateDoPrint]
    @OrderId uniqueidentifier
AS
BEGIN
    -- The order's dishes that were never printed are queued for the printer (PrintStatus 1).
    UPDATE dbo.OrderDish SET PrintStatus = 1 WHERE OrderId = @OrderId AND Status > 0 AND PrintTime IS NULL
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderEvaluationAdd]
    @OrderId uniqueidentifier,
    @Code varchar(10),
    @LevelCode varchar(10)
AS
BEGIN
    INSERT INTO dbo.OrderEvaluation (OrderId, EvaluationCode, EvaluationLevelCode, Status, CheckInTime) VALUES (@OrderId, @Code, @LevelCode, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderEvaluationUpdate]
    @ID int
AS
BEGIN
    -- Marks the evaluation as passed on (to the POS).
    UPDATE dbo.OrderEvaluation SET Status = 2 WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderListByTable]
    @TableBoxId uniqueidentifier
AS
BEGIN
    -- The table's open orders (status 1; settled ones are 3, void 0), the latest first.
    SELECT * FROM dbo.[Order] WHERE TableBoxId = @TableBoxId AND Status = 1
    ORDER BY CheckInTime DESC, ID DESC
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderModifyTable]
    @OrderId uniqueidentifier,
    @GuestNum int,
    @Children int,
    @TableBoxId uniqueidentifier
AS
BEGIN
    DECLARE @OldTableBoxId uniqueidentifier
    SELECT @OldTableBoxId = TableBoxId FROM dbo.[Order] WHERE OrderId = @OrderId
    UPDATE dbo.[Order] SET GuestNum = ISNULL(@GuestNum, GuestNum), Children = @Children, TableBoxId = ISNULL(@TableBoxId, TableBoxId) WHERE OrderId = @OrderId
    IF @TableBoxId IS NOT NULL AND @OldTableBoxId <> @TableBoxId
    BEGIN
        UPDATE dbo.TableBox SET Status = 1 WHERE TableBoxId = @OldTableBoxId
        UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableBoxId
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderNotPrintList]
AS
BEGIN
    -- Orders with dishes queued for the kitchen printer (PrintStatus 1, see OrderDishUpdateDoPrint and OrderPrint).
    SELECT v.* FROM dbo.viewOrder v
    WHERE v.Status > 0 AND EXISTS (SELECT 1 FROM dbo.OrderDish d WHERE d.OrderId = v.OrderId AND d.Status > 0 AND d.PrintStatus = 1)
    ORDER BY v.CheckInTime
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderOperationAdd]
    @OperationId uniqueidentifier,
    @OperationMode nvarchar(50),
    @Content nvarchar(max)
AS
BEGIN
    INSERT INTO dbo.OrderOperation (OperationId, OperationMode, Content, Status, Checkintime) VALUES (@OperationId, @OperationMode, @Content, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderOperationUpdate]
    @OperationId uniqueidentifier,
    @OperationMode tinyint,
    @Content nvarchar(3000),
    @ErrorMessage nvarchar(1000),
    @ProcessTime datetime
AS
BEGIN
    UPDATE dbo.OrderOperation SET OperationMode = CONVERT(nvarchar(50), @OperationMode), Content = @Content, ErrorMessage = @ErrorMessage, ProcessTime = @ProcessTime
    WHERE OperationId = @OperationId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderPrint]
    @OrderId uniqueidentifier
AS
BEGIN
    -- The printer has printed the queued dishes of the order.
    UPDATE dbo.OrderDish SET PrintStatus = 0, PrintTime = GETDATE() WHERE OrderId = @OrderId AND PrintStatus = 1
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderProcessed]
    @OrderId uniqueidentifier,
    @Status tinyint OUTPUT,
    @ErrorMessage varchar(200) OUTPUT
AS
BEGIN
    -- Waits (at most 20 seconds, below the clients' 30-second command timeout) until the POS bridge has answered
    -- for the order's dishes: @Status 2 sent, 3 refused (@ErrorMessage says why). Returns 1 when no answer came in time.
    DECLARE @Until datetime
    SET @Until = DATEADD(second, 20, GETDATE())
    SELECT @Status = SendStatus, @ErrorMessage = ProcessComment FROM dbo.[Order] WHERE OrderId = @OrderId
    WHILE @Status = 1 AND GETDATE() < @Until
    BEGIN
        WAITFOR DELAY '00:00:00.050'
        SELECT @Status = SendStatus, @ErrorMessage = ProcessComment FROM dbo.[Order] WHERE OrderId = @OrderId
    END
    IF @Status IS NULL
        SET @Status = 2
    IF @Status = 1
        RETURN 1
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderSend]
    @OrderId uniqueidentifier,
    @BatchNO int,
    @Comment nvarchar(1000),
    @SendMode tinyint
AS
BEGIN
    -- The order's unsent dishes go to the POS: the bridge lists the order (p_interface_ListUnsendOrders)
    -- and reports back through p_interface_SetOrderSentStatus.
    UPDATE dbo.[Order] SET SendStatus = 1, ProcessComment = NULL, Comment = ISNULL(@Comment, Comment) WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderSendEx]
    @OrderId uniqueidentifier,
    @BatchNO int,
    @Comment nvarchar(1000),
    @Status tinyint
AS
BEGIN
    UPDATE dbo.OrderDish SET Status = @Status WHERE OrderId = @OrderId AND BatchNo = @BatchNO AND Status IN (1, 3)
    UPDATE dbo.[Order] SET SendStatus = 1, ProcessComment = NULL, Comment = ISNULL(@Comment, Comment) WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderSocketCreate]
    @OrderId uniqueidentifier OUTPUT,
    @TableBoxId uniqueidentifier,
    @GuestNum int,
    @ChildrenNum int,
    @LanguageId varchar(10),
    @EmployeeId uniqueidentifier,
    @DeviceUdid varchar(50)
AS
BEGIN
    SET @OrderId = NEWID()
    DECLARE @NoMenuBook uniqueidentifier
    SET @NoMenuBook = '00000000-0000-0000-0000-000000000000'
    EXEC dbo.OrderCreateByIOS @OrderId, @TableBoxId, @GuestNum, @ChildrenNum, @LanguageId, @EmployeeId, @DeviceUdid, @NoMenuBook
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderUpdate]
    @OrderId uniqueidentifier,
    @GuestNum int,
    @Children int,
    @SpecNo varchar(12),
    @TableBoxId uniqueidentifier,
    @Comment nvarchar(1000),
    @TimeType tinyint,
    @ServiceCharge decimal(18,2),
    @DishPrice decimal(18,2),
    @TotalPrice decimal(18,2),
    @LanguageId varchar(10)
AS
BEGIN
    UPDATE dbo.[Order] SET GuestNum = ISNULL(@GuestNum, GuestNum), Children = @Children, SpecNo = @SpecNo, TableBoxId = ISNULL(@TableBoxId, TableBoxId),
        Comment = @Comment, TimeType = @TimeType, ServiceCharge = @ServiceCharge, DishPrice = @DishPrice, TotalPrice = @TotalPrice,
        LanguageId = ISNULL(@LanguageId, LanguageId)
    WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[OrderUpdateStatus]
    @OrderId uniqueidentifier,
    @Status tinyint
AS
BEGIN
    UPDATE dbo.[Order] SET Status = @Status WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_kemai_OrderUpdate]
    @TableId uniqueidentifier,
    @MenubookId uniqueidentifier,
    @DeviceNo varchar(20),
    @OrderId uniqueidentifier OUTPUT
AS
BEGIN
    -- The open order of the table, or a new one for the menu book and the device with number @DeviceNo.
    DECLARE @DeviceId uniqueidentifier, @Empty uniqueidentifier
    SET @Empty = '00000000-0000-0000-0000-000000000000'
    SET @OrderId = NULL
    SELECT TOP 1 @OrderId = OrderId FROM dbo.[Order] WHERE TableBoxId = @TableId AND Status = 1 ORDER BY CheckInTime DESC
    IF @OrderId IS NOT NULL
        RETURN 0
    SELECT @DeviceId = DeviceId FROM dbo.Device WHERE (Code = @DeviceNo OR DeviceNo = @DeviceNo) AND Status > 0
    SET @OrderId = NEWID()
    INSERT INTO dbo.[Order] (OrderId, GuestNum, Children, TableBoxId, TimeType, ServiceCharge, DishPrice, TotalPrice, LanguageId, EmployeeId, DeviceId, MenuBookId, Status, CheckInTime)
    VALUES (@OrderId, 0, 0, @TableId, 0, 0, 0, 0, 'zh-cn', @Empty, ISNULL(@DeviceId, @Empty), ISNULL(@MenubookId, @Empty), 1, GETDATE())
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_ListOrderDishes]
    @BillNo varchar(20)
AS
BEGIN
    -- The order's dishes waiting for the POS; returned dishes (status 7) count negative.
    SELECT p.ProductNo AS CsNo, ISNULL(od.Unit, p.Unit) AS UnitName, od.UnitPrice AS Price,
           CONVERT(decimal(18,1), CASE WHEN od.Status = 7 THEN 0 - od.Num ELSE od.Num END) AS Counts, od.PriceCode AS priceCode, od.Spec AS Exception
    FROM dbo.OrderDish od
    INNER JOIN dbo.[Order] o ON o.OrderId = od.OrderId
    INNER JOIN dbo.Product p ON p.ProductId = od.ProductId
    WHERE (o.SpecNo = @BillNo OR CONVERT(varchar(20), o.ID) = @BillNo) AND od.Status IN (1, 7)
    ORDER BY od.ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_ListUnprocessOperations]
AS
BEGIN
    SELECT OperationId, OperationMode, Content, Status, ErrorMessage, Checkintime, CONVERT(datetime, ISNULL(ProcessTime, Checkintime)) AS ProcessTime
    FROM dbo.OrderOperation WHERE Status = 1 ORDER BY Checkintime
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_ListUnsendOrders]
AS
BEGIN
    SELECT ISNULL(o.SpecNo, CONVERT(varchar(20), o.ID)) AS BillNo, e.WorkNo AS OpStaffs, o.GuestNum AS Peoples, t.Code AS DeskNo,
           e.ConfirmCode, o.Comment, d.UUID AS Udid, d.Code AS iPadNo, d.DeviceNo AS iPadDeviceNo
    FROM dbo.[Order] o
    INNER JOIN dbo.TableBox t ON t.TableBoxId = o.TableBoxId
    LEFT JOIN dbo.Employee e ON e.EmployeeId = o.EmployeeId
    LEFT JOIN dbo.Device d ON d.DeviceId = o.DeviceId
    WHERE o.Status > 0 AND o.SendStatus = 1
    ORDER BY o.CheckInTime
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_SetOperationStatus]
    @OperationId uniqueidentifier,
    @Status tinyint,
    @Message nvarchar(1000),
    @Reply nvarchar(3000)
AS
BEGIN
    UPDATE dbo.OrderOperation SET Status = @Status, ErrorMessage = @Message, Reply = @Reply, ProcessTime = GETDATE() WHERE OperationId = @OperationId
    IF @@ROWCOUNT = 0
        RETURN 1
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_interface_SetOrderSentStatus]
    @BillNo varchar(20),
    @Status tinyint,
    @ProcessComment nvarchar(1000)
AS
BEGIN
    -- The POS bridge's answer for an order: 2 sent (its waiting dishes become sent), 3 refused.
    DECLARE @OrderId uniqueidentifier
    SELECT @OrderId = OrderId FROM dbo.[Order] WHERE (SpecNo = @BillNo OR CONVERT(varchar(20), ID) = @BillNo) AND Status > 0
    IF @OrderId IS NULL
        RETURN 1
    IF @Status = 2
    BEGIN
        UPDATE dbo.OrderDish SET Status = 2 WHERE OrderId = @OrderId AND Status = 1
        UPDATE dbo.OrderDish SET Status = 8 WHERE OrderId = @OrderId AND Status = 7
    END
    UPDATE dbo.[Order] SET SendStatus = @Status, ProcessComment = @ProcessComment WHERE OrderId = @OrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[p_native_InitDefaultAdmin]
AS
BEGIN
    -- First start: the root department, the administrator "admin" (password "admin", stored as its MD5 hash),
    -- and the role "系统管理员" holding every module, module item and privilege. Does nothing once an administrator exists.
    DECLARE @DepartmentID uniqueidentifier, @EmployeeId uniqueidentifier, @RoleID uniqueidentifier, @AllCodes int, @ID int
    IF EXISTS (SELECT 1 FROM dbo.Employee WHERE WorkNo = 'admin' AND Status > 0)
        RETURN 0
    SELECT TOP 1 @DepartmentID = DepartmentID FROM dbo.Department WHERE ParentID IS NULL AND Status > 0 ORDER BY ID
    IF @DepartmentID IS NULL
    BEGIN
        SET @DepartmentID = NEWID()
        INSERT INTO dbo.Department (DepartmentID, ParentID, EmployeeNum, iPadNum, Depth, OrderFlag, GlobalPath, CheckInTime, Status, Tel, Code)
        VALUES (@DepartmentID, NULL, 0, 0, 0, 0, '', GETDATE(), 1, '', '0001')
        SELECT @ID = ID FROM dbo.Department WHERE DepartmentID = @DepartmentID
        UPDATE dbo.Department SET GlobalPath = SUBSTRING(CONVERT(varchar(20), 100000 + @ID), 2, 5) WHERE DepartmentID = @DepartmentID
        INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction) VALUES (@DepartmentID, 'zh-cn', N'总店', '')
        INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction) VALUES (@DepartmentID, 'en-us', 'Head office', '')
    END
    SELECT TOP 1 @RoleID = RoleID FROM dbo.Role WHERE Name = N'系统管理员' AND Status > 0
    IF @RoleID IS NULL
    BEGIN
        SET @RoleID = NEWID()
        INSERT INTO dbo.Role (RoleID, Name, Comment, Status, CheckInTime) VALUES (@RoleID, N'系统管理员', N'全部权限', 1, GETDATE())
    END
    SELECT @AllCodes = SUM(Code) FROM dbo.Privilege WHERE Status > 0
    INSERT INTO dbo.ModuleRolePermission (ModuleID, RoleID)
    SELECT m.ModuleID, @RoleID FROM dbo.Module m
    WHERE NOT EXISTS (SELECT 1 FROM dbo.ModuleRolePermission x WHERE x.ModuleID = m.ModuleID AND x.RoleID = @RoleID)
    INSERT INTO dbo.RolePermission (ModuleItemID, RoleID, EffectiveCode)
    SELECT i.ModuleItemID, @RoleID, ISNULL(@AllCodes, 0) FROM dbo.ModuleItem i
    WHERE NOT EXISTS (SELECT 1 FROM dbo.RolePermission x WHERE x.ModuleItemID = i.ModuleItemID AND x.RoleID = @RoleID)
    INSERT INTO dbo.ModuleItemPrivilege (ModuleItemID, PrivilegeID)
    SELECT i.ModuleItemID, p.PrivilegeID FROM dbo.ModuleItem i INNER JOIN dbo.Privilege p ON 1 = 1
    WHERE NOT EXISTS (SELECT 1 FROM dbo.ModuleItemPrivilege x WHERE x.ModuleItemID = i.ModuleItemID AND x.PrivilegeID = p.PrivilegeID)
    SET @EmployeeId = NEWID()
    INSERT INTO dbo.Employee (EmployeeId, WorkNo, Name, Gender, Title, PassHash, ConfirmCode, DepartmentID, Status, CheckInTime)
    VALUES (@EmployeeId, 'admin', N'管理员', '', N'管理员', '21232f297a57a5a743894a0e4a801fc3', '', @DepartmentID, 1, GETDATE())
    UPDATE dbo.Department SET EmployeeNum = EmployeeNum + 1 WHERE DepartmentID = @DepartmentID
    INSERT INTO dbo.UserRole (UserId, RoleID) VALUES (@EmployeeId, @RoleID)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationAdd]
    @PictureSpecificationId uniqueidentifier OUTPUT,
    @Height int,
    @Width int,
    @Summary nvarchar(200),
    @No int
AS
BEGIN
    SET @PictureSpecificationId = NEWID()
    INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No)
    VALUES (@PictureSpecificationId, 1, GETDATE(), @Height, @Width, ISNULL(@Summary, ''), ISNULL(@No, 0))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationDelete]
    @PictureSpecificationId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PictureSpecification SET Status = 0 WHERE PictureSpecificationId = @PictureSpecificationId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationDeleteBatch]
    @PictureSpecificationIds varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@PictureSpecificationIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.PictureSpecification SET Status = 0 WHERE PictureSpecificationId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationDeleteBatchById]
    @Ids varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@Ids, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.PictureSpecification SET Status = 0 WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationDeleteById]
    @Id int
AS
BEGIN
    UPDATE dbo.PictureSpecification SET Status = 0 WHERE ID = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationUpdate]
    @PictureSpecificationId uniqueidentifier,
    @Height int,
    @Width int,
    @Summary nvarchar(200),
    @No int
AS
BEGIN
    UPDATE dbo.PictureSpecification SET Height = @Height, Width = @Width, Summary = ISNULL(@Summary, ''), No = ISNULL(@No, No)
    WHERE PictureSpecificationId = @PictureSpecificationId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PictureSpecificationUpdateById]
    @Id int,
    @Height int,
    @Width int,
    @Summary nvarchar(200),
    @No int
AS
BEGIN
    UPDATE dbo.PictureSpecification SET Height = @Height, Width = @Width, Summary = ISNULL(@Summary, ''), No = ISNULL(@No, No) WHERE ID = @Id
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PodTaskAdd]
    @OperationId uniqueidentifier,
    @OperationMode nvarchar(50),
    @Content nvarchar(max),
    @Status tinyint,
    @Reply nvarchar(3000) OUTPUT,
    @AnswerContent nvarchar(3000) OUTPUT
AS
BEGIN
    -- Records a task that the service has already handled itself, with its status.
    IF EXISTS (SELECT 1 FROM dbo.OrderOperation WHERE OperationId = @OperationId)
        UPDATE dbo.OrderOperation SET Status = @Status, ProcessTime = GETDATE() WHERE OperationId = @OperationId
    ELSE
        INSERT INTO dbo.OrderOperation (OperationId, OperationMode, Content, Status, ProcessTime, Checkintime)
        VALUES (@OperationId, @OperationMode, @Content, ISNULL(@Status, 1), GETDATE(), GETDATE())
    SELECT @Reply = Reply, @AnswerContent = AnswerContent FROM dbo.OrderOperation WHERE OperationId = @OperationId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PreOrderAdd]
    @PreOrderId uniqueidentifier,
    @GuestName nvarchar(20),
    @GuestMobile varchar(20),
    @GuestNum int,
    @ArriveTime datetime,
    @TotalPrice decimal(10,2),
    @Remark nvarchar(500),
    @EmployeeId uniqueidentifier,
    @DeviceId uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.PreOrder (PreOrderId, GuestName, GuestMobile, GuestNum, ArriveTime, TotalPrice, Remark, CheckInTime, Status, EmployeeId, DeviceId, ProcessStatus, PrintCount)
    VALUES (@PreOrderId, ISNULL(@GuestName, ''), ISNULL(@GuestMobile, ''), ISNULL(@GuestNum, 0), @ArriveTime, ISNULL(@TotalPrice, 0), @Remark, GETDATE(), 1, @EmployeeId, @DeviceId, 0, 0)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PreOrderDishAdd]
    @PreOrderDishId uniqueidentifier OUTPUT,
    @Num decimal(18,1),
    @Spec nvarchar(500),
    @UnitPrice decimal(10,2),
    @Price decimal(10,2),
    @ProductCode varchar(18),
    @ProductName nvarchar(100),
    @Unit nvarchar(20),
    @PreOrderId uniqueidentifier,
    @ProductId uniqueidentifier
AS
BEGIN
    SET @PreOrderDishId = NEWID()
    INSERT INTO dbo.PreOrderDish (PreOrderDishId, Num, Spec, UnitPrice, Price, ProductCode, ProductName, Unit, PreOrderId, ProductId, Status, CheckInTime)
    VALUES (@PreOrderDishId, @Num, @Spec, @UnitPrice, @Price, @ProductCode, @ProductName, @Unit, @PreOrderId, @ProductId, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PreOrderDishDelete]
    @PreOrderId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PreOrderDish WHERE PreOrderId = @PreOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PreOrderOperate]
    @PreOrderId uniqueidentifier,
    @ProcessStatus tinyint,
    @ProcessComment nvarchar(1000)
AS
BEGIN
    UPDATE dbo.PreOrder SET ProcessStatus = @ProcessStatus, ProcessComment = @ProcessComment WHERE PreOrderId = @PreOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[PreOrderUpdate]
    @PreOrderId uniqueidentifier,
    @GuestName nvarchar(20),
    @GuestMobile varchar(20),
    @GuestNum int,
    @ArriveTime datetime,
    @TotalPrice decimal(10,2),
    @Remark nvarchar(500),
    @EmployeeId uniqueidentifier,
    @DeviceId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PreOrder SET GuestName = ISNULL(@GuestName, ''), GuestMobile = ISNULL(@GuestMobile, ''), GuestNum = ISNULL(@GuestNum, 0), ArriveTime = @ArriveTime,
        TotalPrice = ISNULL(@TotalPrice, 0), Remark = @Remark, EmployeeId = ISNULL(@EmployeeId, EmployeeId), DeviceId = ISNULL(@DeviceId, DeviceId)
    WHERE PreOrderId = @PreOrderId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductAdd]
    @ProductId uniqueidentifier,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @GuestRequest varchar(300),
    @IsByWeight bit,
    @Unit nvarchar(20)
AS
BEGIN
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, GuestRequest, IsByWeight, Unit)
    VALUES (@ProductId, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), @GuestRequest, ISNULL(@IsByWeight, 0), ISNULL(@Unit, ''))
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductDelete]
    @ProductID uniqueidentifier
AS
BEGIN
    UPDATE dbo.Product SET Status = 0 WHERE ProductId = @ProductID
    DELETE FROM dbo.DepartmentProduct WHERE ProductId = @ProductID
    DELETE FROM dbo.CuisinesProduct WHERE ProductId = @ProductID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductDeleteBatch]
    @ProductIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@ProductIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.ProductDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductImport]
    @MenuBookId uniqueidentifier,
    @CookStyleCode varchar(10),
    @CuisinesCode varchar(10),
    @Code varchar(10),
    @Name nvarchar(20),
    @UnitPrice decimal(18,2),
    @Unit nvarchar(10),
    @IsByWeight bit,
    @GuestRequest varchar(300),
    @OrderNo int
AS
BEGIN
    -- A dish pushed from the POS: found by its number or created, named alike in every language, placed in category
    -- @CuisinesCode of the menu book and offered by every store that uses the menu book.
    DECLARE @ProductId uniqueidentifier, @CuisinesId uniqueidentifier, @ProductTypeId uniqueidentifier, @StyleName nvarchar(50)
    -- Without a category (the import wizard's menus without subcategories) the dish goes under its cook style
    -- @CookStyleCode: into the category of the cook style's code and name, made with the first such dish.
    IF ISNULL(@CuisinesCode, '') = ''
    BEGIN
        SET @CuisinesCode = @CookStyleCode
        SELECT TOP 1 @StyleName = e.Name FROM dbo.CookStyle s INNER JOIN dbo.CookStyleEx e ON e.CookStyleId = s.CookStyleId
        WHERE s.MenuBookId = @MenuBookId AND s.Code = @CookStyleCode AND s.Status > 0
        IF NOT EXISTS (SELECT 1 FROM dbo.Cuisines WHERE MenuBookId = @MenuBookId AND Code = @CuisinesCode AND Status > 0)
            EXEC dbo.CuisinesImport @MenuBookId, @CookStyleCode, @StyleName, @CuisinesCode, 0
    END
    SELECT @CuisinesId = CuisinesId FROM dbo.Cuisines WHERE MenuBookId = @MenuBookId AND Code = @CuisinesCode AND Status > 0
    IF @CuisinesId IS NULL
        RETURN 1
    SELECT @ProductId = ProductId FROM dbo.Product WHERE ProductNo = @Code AND Status > 0
    IF @ProductId IS NULL
    BEGIN
        SELECT TOP 1 @ProductTypeId = ProductTypeId FROM dbo.ProductType WHERE Status > 0 ORDER BY OrderNo
        SET @ProductId = NEWID()
        INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, GuestRequest, IsByWeight, Unit)
        VALUES (@ProductId, GETDATE(), 1, 0, 1, ISNULL(@UnitPrice, 0), @Code, 0, 0, ISNULL(@ProductTypeId, '00000000-0000-0000-0000-000000000000'), 0, '', @GuestRequest, ISNULL(@IsByWeight, 0), ISNULL(@Unit, ''))
    END
    ELSE
        UPDATE dbo.Product SET SalePrice = ISNULL(@UnitPrice, SalePrice), GuestRequest = @GuestRequest, IsByWeight = ISNULL(@IsByWeight, IsByWeight), Unit = ISNULL(@Unit, Unit)
        WHERE ProductId = @ProductId
    DELETE FROM dbo.Dish WHERE ProductId = @ProductId
    INSERT INTO dbo.Dish (LanguageId, ProductId, Name, Calorie, Unit) SELECT LanguageId, @ProductId, @Name, 0, ISNULL(@Unit, '') FROM dbo.Language
    INSERT INTO dbo.DepartmentProduct (DepartmentID, ProductId, SaleStatus, DepartmentPrice, DepartmentRecommend, RelationshipType, OrderNo, RecommandOrderNo)
    SELECT dm.DepartmentID, @ProductId, 1, ISNULL(@UnitPrice, 0), 0, 1, ISNULL(@OrderNo, 0), 0 FROM dbo.DepartmentMenuBook dm
    WHERE dm.MenuBookId = @MenuBookId AND NOT EXISTS (SELECT 1 FROM dbo.DepartmentProduct x WHERE x.DepartmentID = dm.DepartmentID AND x.ProductId = @ProductId)
    UPDATE dbo.DepartmentProduct SET DepartmentPrice = ISNULL(@UnitPrice, DepartmentPrice) WHERE ProductId = @ProductId
    INSERT INTO dbo.CuisinesProduct (CuisinesId, OrderNo, UpdateStatus, DepartmentID, ProductId)
    SELECT @CuisinesId, ISNULL(@OrderNo, 0), 0, dm.DepartmentID, @ProductId FROM dbo.DepartmentMenuBook dm
    WHERE dm.MenuBookId = @MenuBookId AND NOT EXISTS (SELECT 1 FROM dbo.CuisinesProduct x WHERE x.CuisinesId = @CuisinesId AND x.DepartmentID = dm.DepartmentID AND x.ProductId = @ProductId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductListByDepartmentAndCuisines]
    @DepartmentId uniqueidentifier,
    @CuisinesId uniqueidentifier
AS
BEGIN
    -- The store's products in every language; CuisinesStatus 1 when the product is in category @CuisinesId.
    SELECT p.ProductId, n.LanguageId, n.Name, p.ProductNo, p.SalePrice, p.Unit, p.Status, p.Type, p.ProductTypeId, p.IsRecommend,
           dp.DepartmentPrice, dp.SaleStatus, CASE WHEN cp.ProductId IS NULL THEN 0 ELSE 1 END AS CuisinesStatus
    FROM dbo.Product p
    INNER JOIN dbo.viewProductName n ON n.ProductId = p.ProductId
    INNER JOIN dbo.DepartmentProduct dp ON dp.ProductId = p.ProductId AND dp.DepartmentID = @DepartmentId
    LEFT JOIN dbo.CuisinesProduct cp ON cp.ProductId = p.ProductId AND cp.DepartmentID = @DepartmentId AND cp.CuisinesId = @CuisinesId
    WHERE p.Status > 0
    ORDER BY p.ProductNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPhotosAdd]
    @ProductPictureID uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @ProductID uniqueidentifier
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM dbo.ProductPhotos WHERE ProductPictureId = @ProductPictureID AND DepartmentID = @DepartmentID AND ProductId = @ProductID)
        INSERT INTO dbo.ProductPhotos (ProductPictureId, DepartmentID, ProductId, CheckInTime) VALUES (@ProductPictureID, @DepartmentID, @ProductID, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPhotosDelete]
    @ProductPictureID uniqueidentifier,
    @DepartmentID uniqueidentifier,
    @ProductID uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.ProductPhotos WHERE ProductPictureId = @ProductPictureID AND DepartmentID = @DepartmentID AND ProductId = @ProductID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPictureAdd]
    @ProductPictureID uniqueidentifier,
    @PictureSpecificationId uniqueidentifier,
    @ProductUrl varchar(100),
    @OrderNo int,
    @FileSize int,
    @FileName nvarchar(100),
    @LanguageFlag int,
    @ProductID uniqueidentifier,
    @DepartmentID uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.ProductPicture (ProductPictureId, PictureSpecificationId, PhotoUrl, OrderNo, FileSize, FileName, LanguageFlag, ProductId)
    VALUES (@ProductPictureID, @PictureSpecificationId, ISNULL(@ProductUrl, ''), ISNULL(@OrderNo, 0), ISNULL(@FileSize, 0), ISNULL(@FileName, ''), ISNULL(@LanguageFlag, 0), @ProductID)
    IF @DepartmentID IS NOT NULL
        INSERT INTO dbo.ProductPhotos (ProductPictureId, DepartmentID, ProductId, CheckInTime) VALUES (@ProductPictureID, @DepartmentID, @ProductID, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPictureDelete]
    @ProductPictureID uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.ProductPhotos WHERE ProductPictureId = @ProductPictureID
    DELETE FROM dbo.ProductPicture WHERE ProductPictureId = @ProductPictureID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPictureDeleteBatch]
    @ProductPictureIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@ProductPictureIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.ProductPictureDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPictureUpdate]
    @ProductPictureID uniqueidentifier,
    @PictureSpecificationId uniqueidentifier,
    @ProductUrl varchar(100),
    @OrderNo int,
    @FileSize int,
    @FileName nvarchar(100),
    @LanguageFlag int,
    @ProductID uniqueidentifier
AS
BEGIN
    UPDATE dbo.ProductPicture SET PictureSpecificationId = @PictureSpecificationId, PhotoUrl = ISNULL(@ProductUrl, PhotoUrl), OrderNo = ISNULL(@OrderNo, OrderNo),
        FileSize = ISNULL(@FileSize, FileSize), FileName = ISNULL(@FileName, FileName), LanguageFlag = ISNULL(@LanguageFlag, LanguageFlag), ProductId = @ProductID
    WHERE ProductPictureId = @ProductPictureID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPriceAdd]
    @ProductPriceId uniqueidentifier,
    @Price decimal(10,2),
    @Unit nvarchar(18),
    @PriceCode varchar(20),
    @productId uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.ProductPrice (ProductPriceId, ProductId, Price, Unit, PriceCode, CheckInTime) VALUES (ISNULL(@ProductPriceId, NEWID()), @productId, @Price, @Unit, @PriceCode, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductPriceClean]
    @ProductPriceId uniqueidentifier,
    @productNo varchar(20)
AS
BEGIN
    -- All extra prices of the product with number @productNo (or of price @ProductPriceId).
    DELETE FROM dbo.ProductPrice WHERE ProductPriceId = @ProductPriceId
        OR ProductId IN (SELECT ProductId FROM dbo.Product WHERE ProductNo = @productNo)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductSetAdd]
    @ProductId uniqueidentifier OUTPUT,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @DepartmentId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @LanguageId varchar(10),
    @Name varchar(100),
    @Summary nvarchar(500),
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @OrderNo int
AS
BEGIN
    SET @ProductId = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, IsByWeight, Unit)
    VALUES (@ProductId, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), 0, '')
    INSERT INTO dbo.ProductSet (LanguageId, ProductId, Name, Summary) VALUES (@LanguageId, @ProductId, @Name, @Summary)
    EXEC dbo.DepartmentProductUpdate @ProductId, @DepartmentId, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductSetUpdate]
    @ProductId uniqueidentifier,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @RelationshipType tinyint,
    @LanguageId varchar(10),
    @Name varchar(100),
    @Summary nvarchar(500),
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @DepartmentID uniqueidentifier,
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @OrderNo int
AS
BEGIN
    UPDATE dbo.Product SET IsRecommend = ISNULL(@IsRecommend, IsRecommend), Type = ISNULL(@Type, Type), SalePrice = ISNULL(@SalePrice, SalePrice),
        ProductNo = ISNULL(@ProductNo, ProductNo), ProductTypeId = ISNULL(@ProductTypeId, ProductTypeId), PriceDisplayPosition = ISNULL(@PriceDisplayPosition, PriceDisplayPosition),
        PriceDisplayColor = ISNULL(@PriceDisplayColor, PriceDisplayColor)
    WHERE ProductId = @ProductId
    IF EXISTS (SELECT 1 FROM dbo.ProductSet WHERE ProductId = @ProductId AND LanguageId = @LanguageId)
        UPDATE dbo.ProductSet SET Name = @Name, Summary = @Summary WHERE ProductId = @ProductId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.ProductSet (LanguageId, ProductId, Name, Summary) VALUES (@LanguageId, @ProductId, @Name, @Summary)
    IF @DepartmentID IS NOT NULL
        EXEC dbo.DepartmentProductUpdate @ProductId, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductTypeAdd]
    @ProductTypeID uniqueidentifier OUTPUT,
    @OrderNo int,
    @Name nvarchar(100),
    @CategoryCode char(2),
    @DepartmentId uniqueidentifier
AS
BEGIN
    SET @ProductTypeID = NEWID()
    INSERT INTO dbo.ProductType (ProductTypeId, CheckInTime, OrderNo, Status, Name, CategoryCode, DepartmentId)
    VALUES (@ProductTypeID, GETDATE(), ISNULL(@OrderNo, 0), 1, @Name, @CategoryCode, @DepartmentId)
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductTypeDelete]
    @ProductTypeID uniqueidentifier
AS
BEGIN
    UPDATE dbo.ProductType SET Status = 0 WHERE ProductTypeId = @ProductTypeID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[ProductTypeUpdate]
    @ProductTypeID uniqueidentifier,
    @OrderNo int,
    @Name nvarchar(100),
    @CategoryCode char(2)
AS
BEGIN
    UPDATE dbo.ProductType SET OrderNo = ISNULL(@OrderNo, OrderNo), Name = @Name, CategoryCode = @CategoryCode WHERE ProductTypeId = @ProductTypeID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[SeasonDishAdd]
    @ProductId uniqueidentifier OUTPUT,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @DepartmentId uniqueidentifier,
    @SaleStatus tinyint,
    @DepartmentPrice decimal(10,2),
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @LanguageId varchar(10),
    @Name varchar(100),
    @CookingWay nvarchar(200),
    @Unit nvarchar(20),
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @GuestRequest varchar(300),
    @IsByWeight bit,
    @OrderNo int
AS
BEGIN
    SET @ProductId = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, GuestRequest, IsByWeight, Unit)
    VALUES (@ProductId, GETDATE(), 1, ISNULL(@IsRecommend, 0), ISNULL(@Type, 0), ISNULL(@SalePrice, 0), ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, ISNULL(@PriceDisplayPosition, 0), ISNULL(@PriceDisplayColor, ''), @GuestRequest, ISNULL(@IsByWeight, 0), ISNULL(@Unit, ''))
    INSERT INTO dbo.SeasonDish (LanguageId, ProductId, Name, CookingWay, Unit) VALUES (@LanguageId, @ProductId, ISNULL(@Name, ''), ISNULL(@CookingWay, ''), ISNULL(@Unit, ''))
    EXEC dbo.DepartmentProductUpdate @ProductId, @DepartmentId, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[SeasonDishUpdate]
    @ProductId uniqueidentifier,
    @IsRecommend bit,
    @Type tinyint,
    @SalePrice decimal(10,2),
    @ProductNo varchar(10),
    @ProductTypeId uniqueidentifier,
    @DepartmentRecommend bit,
    @RelationshipType tinyint,
    @DepartmentPrice decimal(10,2),
    @SaleStatus tinyint,
    @LanguageId varchar(10),
    @DepartmentID uniqueidentifier,
    @Name varchar(100),
    @CookingWay nvarchar(200),
    @Unit nvarchar(20),
    @PriceDisplayPosition tinyint,
    @PriceDisplayColor char(6),
    @GuestRequest varchar(300),
    @IsByWeight bit,
    @OrderNo int
AS
BEGIN
    UPDATE dbo.Product SET IsRecommend = ISNULL(@IsRecommend, IsRecommend), Type = ISNULL(@Type, Type), SalePrice = ISNULL(@SalePrice, SalePrice),
        ProductNo = ISNULL(@ProductNo, ProductNo), ProductTypeId = ISNULL(@ProductTypeId, ProductTypeId), PriceDisplayPosition = ISNULL(@PriceDisplayPosition, PriceDisplayPosition),
        PriceDisplayColor = ISNULL(@PriceDisplayColor, PriceDisplayColor), GuestRequest = @GuestRequest, IsByWeight = ISNULL(@IsByWeight, IsByWeight)
    WHERE ProductId = @ProductId
    IF EXISTS (SELECT 1 FROM dbo.SeasonDish WHERE ProductId = @ProductId AND LanguageId = @LanguageId)
        UPDATE dbo.SeasonDish SET Name = ISNULL(@Name, ''), CookingWay = ISNULL(@CookingWay, ''), Unit = ISNULL(@Unit, '')
        WHERE ProductId = @ProductId AND LanguageId = @LanguageId
    ELSE
        INSERT INTO dbo.SeasonDish (LanguageId, ProductId, Name, CookingWay, Unit) VALUES (@LanguageId, @ProductId, ISNULL(@Name, ''), ISNULL(@CookingWay, ''), ISNULL(@Unit, ''))
    IF @DepartmentID IS NOT NULL
        EXEC dbo.DepartmentProductUpdate @ProductId, @DepartmentID, @SaleStatus, @DepartmentPrice, @DepartmentRecommend, @RelationshipType, @OrderNo
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[SetOperationStatus]
    @OperationId uniqueidentifier,
    @Status tinyint,
    @Message nvarchar(1000),
    @Content nvarchar(max),
    @Reply nvarchar(3000)
AS
BEGIN
    UPDATE dbo.OrderOperation SET Status = @Status, ErrorMessage = @Message, AnswerContent = @Content, Reply = @Reply, ProcessTime = GETDATE()
    WHERE OperationId = @OperationId
    IF @@ROWCOUNT = 0
        RETURN 1
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxAdd]
    @TableBoxID uniqueidentifier OUTPUT,
    @Name nvarchar(100),
    @Code varchar(10),
    @Position tinyint,
    @Shape tinyint,
    @SeatNum tinyint,
    @DepartmentID uniqueidentifier,
    @AreaId uniqueidentifier
AS
BEGIN
    SET @TableBoxID = NEWID()
    INSERT INTO dbo.TableBox (TableBoxId, Name, Code, Position, Shape, SeatNum, DepartmentID, AreaId, Status, CheckInTime)
    VALUES (@TableBoxID, @Name, @Code, @Position, @Shape, @SeatNum, @DepartmentID, @AreaId, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxDelete]
    @TableBoxID uniqueidentifier
AS
BEGIN
    UPDATE dbo.TableBox SET Status = 0 WHERE TableBoxId = @TableBoxID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxDeleteBatch]
    @TableBoxIDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@TableBoxIDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.TableBox SET Status = 0 WHERE TableBoxId = CONVERT(uniqueidentifier, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxDeleteBatchByID]
    @IDs varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@IDs, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            UPDATE dbo.TableBox SET Status = 0 WHERE ID = CONVERT(int, @Item)
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxDeleteByID]
    @ID int
AS
BEGIN
    UPDATE dbo.TableBox SET Status = 0 WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxImport]
    @Code varchar(10),
    @Name nvarchar(100)
AS
BEGIN
    -- A table pushed from the POS: renamed when its code exists, else added to the first area of the root store.
    DECLARE @DepartmentID uniqueidentifier, @AreaId uniqueidentifier
    IF EXISTS (SELECT 1 FROM dbo.TableBox WHERE Code = @Code AND Status > 0)
    BEGIN
        UPDATE dbo.TableBox SET Name = @Name WHERE Code = @Code AND Status > 0
        RETURN 0
    END
    SELECT TOP 1 @DepartmentID = DepartmentID FROM dbo.Department WHERE ParentID IS NULL AND Status > 0 ORDER BY ID
    SELECT TOP 1 @AreaId = AreaId FROM dbo.Area WHERE DepartmentID = @DepartmentID AND Status > 0 ORDER BY ID
    IF @AreaId IS NULL
    BEGIN
        SET @AreaId = NEWID()
        INSERT INTO dbo.Area (AreaId, Status, CheckInTime, AreaName, AreaCode, DepartmentID) VALUES (@AreaId, 1, GETDATE(), 'POS', 'POS', @DepartmentID)
    END
    INSERT INTO dbo.TableBox (TableBoxId, Name, Code, Position, Shape, SeatNum, DepartmentID, AreaId, Status, CheckInTime)
    VALUES (NEWID(), @Name, @Code, 0, 0, 0, @DepartmentID, @AreaId, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxListStatus]
    @DepartmentId uniqueidentifier,
    @AreaId uniqueidentifier
AS
BEGIN
    -- The tables of a store and area with their status; an empty id stands for every store or area.
    SELECT TableBoxId AS tableBoxId, Code, Name AS name, Status FROM dbo.TableBox
    WHERE Status > 0 AND (DepartmentID = @DepartmentId OR @DepartmentId IS NULL OR @DepartmentId = '00000000-0000-0000-0000-000000000000')
        AND (AreaId = @AreaId OR @AreaId IS NULL OR @AreaId = '00000000-0000-0000-0000-000000000000')
    ORDER BY Code
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxUpdate]
    @TableBoxID uniqueidentifier,
    @Name nvarchar(100),
    @Code varchar(10),
    @Position tinyint,
    @Shape tinyint,
    @SeatNum tinyint,
    @DepartmentID uniqueidentifier,
    @AreaId uniqueidentifier
AS
BEGIN
    UPDATE dbo.TableBox SET Name = @Name, Code = @Code, Position = @Position, Shape = @Shape, SeatNum = @SeatNum, DepartmentID = @DepartmentID, AreaId = @AreaId
    WHERE TableBoxId = @TableBoxID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxUpdateByID]
    @ID int,
    @Name nvarchar(100),
    @Code varchar(10),
    @Position tinyint,
    @Shape tinyint,
    @SeatNum tinyint,
    @DepartmentID uniqueidentifier,
    @AreaId uniqueidentifier
AS
BEGIN
    UPDATE dbo.TableBox SET Name = @Name, Code = @Code, Position = @Position, Shape = @Shape, SeatNum = @SeatNum, DepartmentID = @DepartmentID, AreaId = @AreaId
    WHERE ID = @ID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxUpdateStatus]
    @Code varchar(10),
    @Status tinyint
AS
BEGIN
    -- Table status: 1 idle, 2 reserved, 3 busy (0 is a deleted table).
    UPDATE dbo.TableBox SET Status = @Status WHERE Code = @Code AND Status > 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxUseHistoryAdd]
    @TableBoxId uniqueidentifier,
    @OrderId uniqueidentifier,
    @GuestNum int,
    @Comment nvarchar(1000),
    @EmployeeId uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.TableBoxUseHistory (TableBoxId, OrderId, GuestNum, Comment, EmployeeId, Status, CheckInTime)
    VALUES (@TableBoxId, @OrderId, @GuestNum, @Comment, @EmployeeId, 1, GETDATE())
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableBoxId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TableBoxUseHistoryChange]
    @TableBoxId uniqueidentifier,
    @OrderId uniqueidentifier,
    @OldTableBoxId uniqueidentifier
AS
BEGIN
    INSERT INTO dbo.TableBoxUseHistory (TableBoxId, OrderId, GuestNum, EmployeeId, OldTableBoxId, Status, CheckInTime)
    SELECT @TableBoxId, @OrderId, GuestNum, EmployeeId, @OldTableBoxId, 1, GETDATE() FROM dbo.[Order] WHERE OrderId = @OrderId
    UPDATE dbo.[Order] SET TableBoxId = @TableBoxId WHERE OrderId = @OrderId
    UPDATE dbo.TableBox SET Status = 1 WHERE TableBoxId = @OldTableBoxId
    UPDATE dbo.TableBox SET Status = 3 WHERE TableBoxId = @TableBoxId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TaskAdd]
    @OperationId uniqueidentifier,
    @OperationMode nvarchar(50),
    @Content nvarchar(max),
    @Reply nvarchar(3000) OUTPUT
AS
BEGIN
    -- Queues a task for the POS bridge (status 1) and waits at most 20 seconds (below the clients' 30-second command
    -- timeout) for its answer, which the bridge
    -- writes with p_interface_SetOperationStatus: status 2 done (returns 0), 3 failed (returns 3). @Reply is
    -- the bridge's reply, or its message. Called again with the same id, it only reads the answer.
    DECLARE @Until datetime, @Status tinyint
    IF NOT EXISTS (SELECT 1 FROM dbo.OrderOperation WHERE OperationId = @OperationId)
        INSERT INTO dbo.OrderOperation (OperationId, OperationMode, Content, Status, Checkintime) VALUES (@OperationId, @OperationMode, @Content, 1, GETDATE())
    SET @Until = DATEADD(second, 20, GETDATE())
    SELECT @Status = Status FROM dbo.OrderOperation WHERE OperationId = @OperationId
    WHILE @Status = 1 AND GETDATE() < @Until
    BEGIN
        WAITFOR DELAY '00:00:00.050'
        SELECT @Status = Status FROM dbo.OrderOperation WHERE OperationId = @OperationId
    END
    SELECT @Reply = ISNULL(Reply, ErrorMessage) FROM dbo.OrderOperation WHERE OperationId = @OperationId
    IF @Status = 2
        RETURN 0
    IF @Status = 1
        RETURN 1
    RETURN 3
END
GO

CREATE PROCEDURE [dbo].[TempDishAdd]
    @ProductID uniqueidentifier OUTPUT,
    @Name nvarchar(100),
    @DepartmentID uniqueidentifier,
    @Unit nvarchar(10),
    @ProductNo varchar(20),
    @ProductTypeId uniqueidentifier,
    @CuisinesId uniqueidentifier
AS
BEGIN
    -- A temporary dish (Type 3) typed in at the table: named alike in every language, linked to the store and the category.
    SET @ProductID = NEWID()
    INSERT INTO dbo.Product (ProductId, CheckInTime, Status, IsRecommend, Type, SalePrice, ProductNo, CommentNum, ScoreCount, ProductTypeId, PriceDisplayPosition, PriceDisplayColor, IsByWeight, Unit)
    VALUES (@ProductID, GETDATE(), 1, 0, 3, 0, ISNULL(@ProductNo, ''), 0, 0, @ProductTypeId, 0, '', 0, ISNULL(@Unit, ''))
    INSERT INTO dbo.Dish (LanguageId, ProductId, Name, Calorie, Unit) SELECT LanguageId, @ProductID, @Name, 0, ISNULL(@Unit, '') FROM dbo.Language
    EXEC dbo.DepartmentProductUpdate @ProductID, @DepartmentID, 1, 0, 0, 1, 0
    IF @CuisinesId IS NOT NULL
        EXEC dbo.CuisinesProductAdd @CuisinesId, @DepartmentID, @ProductID, 0, 0
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[TempDishUpdate]
    @ProductID uniqueidentifier,
    @ProductNo nvarchar(20),
    @Name nvarchar(100),
    @Unit nvarchar(10)
AS
BEGIN
    UPDATE dbo.Product SET ProductNo = ISNULL(@ProductNo, ProductNo), Unit = ISNULL(@Unit, Unit) WHERE ProductId = @ProductID
    UPDATE dbo.Dish SET Name = @Name, Unit = ISNULL(@Unit, Unit) WHERE ProductId = @ProductID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePageAdd]
    @WelcomePageID uniqueidentifier OUTPUT,
    @Title nvarchar(100),
    @TitleAxis varchar(20),
    @TitleColor varchar(10),
    @StartTime datetime,
    @EndTime datetime,
    @Content nvarchar(200),
    @ContentAxis varchar(20),
    @ContentColor varchar(10),
    @LanguageId varchar(10),
    @DepartmentId uniqueidentifier
AS
BEGIN
    SET @WelcomePageID = NEWID()
    INSERT INTO dbo.WelcomePage (WelcomePageId, Title, TitleAxis, TitleColor, StartTime, EndTime, Content, ContentAxis, ContentColor, LanguageId, DepartmentID, Status, CheckInTime)
    VALUES (@WelcomePageID, @Title, @TitleAxis, @TitleColor, @StartTime, @EndTime, @Content, @ContentAxis, @ContentColor, @LanguageId, @DepartmentId, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePageDelete]
    @WelcomePageId uniqueidentifier
AS
BEGIN
    UPDATE dbo.WelcomePage SET Status = 0 WHERE WelcomePageId = @WelcomePageId
    DELETE FROM dbo.WelcomePagePhoto WHERE WelcomePageId = @WelcomePageId
    DELETE FROM dbo.DeviceWelcomePage WHERE WelcomePageId = @WelcomePageId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePageSetPhoto]
    @WelcomePageId uniqueidentifier,
    @WelcomePhotoIds varchar(8000)
AS
BEGIN
    -- The page shows exactly the photos of the list.
    DELETE FROM dbo.WelcomePagePhoto WHERE WelcomePageId = @WelcomePageId
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@WelcomePhotoIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            INSERT INTO dbo.WelcomePagePhoto (WelcomePageId, WelcomePhotoId) VALUES (@WelcomePageId, CONVERT(uniqueidentifier, @Item))
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePageUpdate]
    @WelcomePageID uniqueidentifier,
    @Title nvarchar(100),
    @TitleAxis varchar(20),
    @TitleColor varchar(10),
    @StartTime datetime,
    @EndTime datetime,
    @Content nvarchar(200),
    @ContentAxis varchar(20),
    @ContentColor varchar(10),
    @LanguageId varchar(10),
    @DepartmentId uniqueidentifier
AS
BEGIN
    UPDATE dbo.WelcomePage SET Title = @Title, TitleAxis = @TitleAxis, TitleColor = @TitleColor, StartTime = @StartTime, EndTime = @EndTime,
        Content = @Content, ContentAxis = @ContentAxis, ContentColor = @ContentColor, LanguageId = @LanguageId, DepartmentID = ISNULL(@DepartmentId, DepartmentID)
    WHERE WelcomePageId = @WelcomePageID
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoAdd]
    @WelcomePhotoId uniqueidentifier,
    @ImgUrl nvarchar(250),
    @Height int,
    @Width int,
    @FileSize int,
    @FirstName nvarchar(500)
AS
BEGIN
    INSERT INTO dbo.WelcomePhoto (WelcomePhotoId, ImgUrl, Height, Width, FileSize, FirstName, Status, CheckInTime)
    VALUES (@WelcomePhotoId, ISNULL(@ImgUrl, ''), @Height, @Width, @FileSize, @FirstName, 1, GETDATE())
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoDelete]
    @WelcomePhotoId uniqueidentifier
AS
BEGIN
    UPDATE dbo.WelcomePhoto SET Status = 0 WHERE WelcomePhotoId = @WelcomePhotoId
    DELETE FROM dbo.WelcomePagePhoto WHERE WelcomePhotoId = @WelcomePhotoId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoDeleteBatch]
    @WelcomePhotoIds varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@WelcomePhotoIds, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.WelcomePhotoDelete @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoDeleteBatchById]
    @Ids varchar(8000)
AS
BEGIN
    DECLARE @List varchar(8000), @Pos int, @Item varchar(50)
    SET @List = ISNULL(@Ids, '') + ','
    WHILE CHARINDEX(',', @List) > 0
    BEGIN
        SET @Pos = CHARINDEX(',', @List)
        SET @Item = SUBSTRING(@List, 1, @Pos - 1)
        SET @List = SUBSTRING(@List, @Pos + 1, 8000)
        IF LEN(@Item) > 0
            EXEC dbo.WelcomePhotoDeleteById @Item
    END
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoDeleteById]
    @Id int
AS
BEGIN
    DECLARE @WelcomePhotoId uniqueidentifier
    SELECT @WelcomePhotoId = WelcomePhotoId FROM dbo.WelcomePhoto WHERE ID = @Id
    EXEC dbo.WelcomePhotoDelete @WelcomePhotoId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoUpdate]
    @WelcomePhotoId uniqueidentifier,
    @ImgUrl nvarchar(250),
    @Height int,
    @Width int,
    @FileSize int,
    @FirstName nvarchar(500)
AS
BEGIN
    UPDATE dbo.WelcomePhoto SET ImgUrl = ISNULL(@ImgUrl, ImgUrl), Height = @Height, Width = @Width, FileSize = @FileSize, FirstName = @FirstName
    WHERE WelcomePhotoId = @WelcomePhotoId
    RETURN 0
END
GO

CREATE PROCEDURE [dbo].[WelcomePhotoUpdateById]
    @Id int,
    @ImgUrl nvarchar(250),
    @Height int,
    @Width int,
    @FileSize int,
    @FirstName nvarchar(500)
AS
BEGIN
    UPDATE dbo.WelcomePhoto SET ImgUrl = ISNULL(@ImgUrl, ImgUrl), Height = @Height, Width = @Width, FileSize = @FileSize, FirstName = @FirstName WHERE ID = @Id
    RETURN 0
END
GO
