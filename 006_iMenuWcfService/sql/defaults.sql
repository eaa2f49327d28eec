-- ===========================================================================
-- The service's defaults in iMenuDeveloper (run after iMenuDeveloper.sql and
-- before seed.sql): the root department and the administrators' role with the
-- ids that Web.config names (DefaultDepartment, DefaultRoleId). seed.sql's
-- p_native_InitDefaultAdmin then gives them the administrator and every right.
-- ===========================================================================
INSERT INTO dbo.Department (DepartmentID, ParentID, EmployeeNum, iPadNum, Depth, OrderFlag, GlobalPath, CheckInTime, Status, Tel, Code)
VALUES ('8370b23b-2ca0-47c7-9f7d-ef616c7a3039', NULL, 0, 0, 0, 0, '00001', GETDATE(), 1, '', '0001')
INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction) VALUES ('8370b23b-2ca0-47c7-9f7d-ef616c7a3039', 'zh-cn', N'总店', '')
INSERT INTO dbo.DepartmentEx (DepartmentID, LanguageId, Name, Introduction) VALUES ('8370b23b-2ca0-47c7-9f7d-ef616c7a3039', 'en-us', 'Head office', '')
INSERT INTO dbo.Role (RoleID, Name, Comment, Status, CheckInTime) VALUES ('7833ee29-ccf4-4f86-8349-546cdfbc699d', N'系统管理员', N'全部权限', 1, GETDATE())
GO
