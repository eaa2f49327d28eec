-- ===========================================================================
-- Seed data of iMenuDeveloper (run after iMenuDeveloper.sql): languages,
-- picture specifications (No = the web site's PageBase.PicMode values),
-- privileges, the back-office modules and their menu pages (PageUrl = path in
-- the site; pages that need a query string open from their list pages),
-- then p_native_InitDefaultAdmin: the root department, the administrator
-- "admin" / password "admin" and the role with every right.
-- ===========================================================================
INSERT INTO dbo.Language (LanguageId, CheckInTime, Name, LanguageFlag) VALUES ('zh-cn', GETDATE(), N'中文', 1)
INSERT INTO dbo.Language (LanguageId, CheckInTime, Name, LanguageFlag) VALUES ('en-us', GETDATE(), N'English', 2)
GO

INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 150, 200, N'小图片', 0)
INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 450, 600, N'菜图片', 1)
INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 768, 1024, N'D_菜详细图片', 2)
INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 300, 400, N'N_菜说明图片', 3)
INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 768, 1024, N'D_时价菜大图片', 4)
INSERT INTO dbo.PictureSpecification (PictureSpecificationId, Status, CheckInTime, Height, Width, Summary, No) VALUES (NEWID(), 1, GETDATE(), 768, 1024, N'D_酒水香烟大图片', 5)
GO

INSERT INTO dbo.Privilege (PrivilegeID, Name, Code, Status, CheckInTime) VALUES (NEWID(), N'删除', 2, 1, GETDATE())
INSERT INTO dbo.Privilege (PrivilegeID, Name, Code, Status, CheckInTime) VALUES (NEWID(), N'添加', 4, 1, GETDATE())
INSERT INTO dbo.Privilege (PrivilegeID, Name, Code, Status, CheckInTime) VALUES (NEWID(), N'编辑', 8, 1, GETDATE())
GO

DECLARE @ModuleID uniqueidentifier
SET @ModuleID = NEWID()
INSERT INTO dbo.Module (ModuleID, Name, Comment, OrderFlag, PageUrl, IsShow, ImageUrl, Status, CheckInTime) VALUES (@ModuleID, N'系统管理', N'System', 1, 'Department.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'门店管理', 'Department.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'门店背景', 'DepartmentiMenuBG.aspx', 2, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'员工管理', 'EmployeeManager.aspx', 3, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'区域管理', 'Area.aspx', 4, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'语言管理', 'Languages.aspx', 5, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'模块管理', 'ModulePage.aspx', 6, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'模块项管理', 'ModuleItemPage.aspx', 7, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'模块项权限初始化', 'ModuleItemPrivilegeInit.aspx', 8, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'角色管理', 'Role.aspx', 9, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'角色模块', 'UserRole.aspx', 11, '', 1, GETDATE())
SET @ModuleID = NEWID()
INSERT INTO dbo.Module (ModuleID, Name, Comment, OrderFlag, PageUrl, IsShow, ImageUrl, Status, CheckInTime) VALUES (@ModuleID, N'菜谱管理', N'Menu', 2, 'MenuBook.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'菜谱', 'MenuBook.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'门店菜谱', 'MenuBook_Children.aspx', 2, '', 1, GETDATE())
SET @ModuleID = NEWID()
INSERT INTO dbo.Module (ModuleID, Name, Comment, OrderFlag, PageUrl, IsShow, ImageUrl, Status, CheckInTime) VALUES (@ModuleID, N'商品管理', N'Products', 3, 'Dish.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'菜品', 'Dish.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'酒水', 'Drink.aspx', 6, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'酒水初始化', 'DrinkInit.aspx', 8, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'香烟', 'CigarettePage.aspx', 9, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'时价菜', 'SeasonDish.aspx', 10, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'时价菜初始化', 'SeasonDish_Init.aspx', 11, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'套餐', 'ProductSetPage.aspx', 12, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'商品类别', 'ProductType.aspx', 13, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'公共菜品', 'PublicDish.aspx', 14, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'公共酒水', 'PublicDrink.aspx', 15, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'公共香烟', 'PublicCigarette.aspx', 16, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'公共时价菜', 'PublicSeasonDish.aspx', 17, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'公共套餐', 'PublicProductSet.aspx', 18, '', 1, GETDATE())
SET @ModuleID = NEWID()
INSERT INTO dbo.Module (ModuleID, Name, Comment, OrderFlag, PageUrl, IsShow, ImageUrl, Status, CheckInTime) VALUES (@ModuleID, N'门店设置', N'Store', 4, 'TableBox.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'台位', 'TableBox.aspx', 1, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'做法', 'ModeListPage.aspx', 2, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'口味要求', 'FoodModePage.aspx', 3, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'欢迎页', 'WelcomPages.aspx', 4, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'欢迎图片', 'WelcomePhoto.aspx', 5, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'广告', 'Ad.aspx', 7, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'客人界面设置', 'GuestViewSetUp.aspx', 8, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'界面设置', 'ViewSetUp.aspx', 9, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'界面设置修改', 'UpdateViewSetUp.aspx', 10, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'数据初始化', 'InitData/InitData.aspx', 11, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'Excel导入', 'InitData/InitExcel.aspx', 12, '', 1, GETDATE())
INSERT INTO dbo.ModuleItem (ModuleItemID, ModuleID, Name, PageUrl, OrderFlag, ImageUrl, Status, CheckInTime) VALUES (NEWID(), @ModuleID, N'XML更新', 'InitData/UpdateXML.aspx', 13, '', 1, GETDATE())
GO

EXEC dbo.p_native_InitDefaultAdmin
GO
