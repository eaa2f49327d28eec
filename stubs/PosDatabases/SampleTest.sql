-- Stand-in for the database of the POS program that 008_VELTELIX serves (its setting
-- OEMDatabaseConnectString, catalog SampleTest), not the real one: DishInfo, which the bridge's
-- dish refresh reads (DishNo, DishName, DishPrice, DishUnit, DishCannotOrder), in its plainest
-- form, a table, with one dish that can be ordered and one that cannot.
-- Load it into a catalog of the SQL Server stand-in (stubs/SqlServer), e.g. --load SampleTest=stubs/PosDatabases/SampleTest.sql

CREATE TABLE DishInfo (
    DishNo varchar(10) NOT NULL PRIMARY KEY,
    DishName nvarchar(20) NOT NULL,
    DishPrice decimal(10,2) NOT NULL,
    DishUnit nvarchar(10) NOT NULL,
    DishCannotOrder bit NOT NULL DEFAULT (0) -- 1: sold out, cannot be ordered
)
GO
INSERT INTO DishInfo (DishNo, DishName, DishPrice, DishUnit, DishCannotOrder) VALUES ('1001', N'宫保鸡丁', 32, N'份', 0)
INSERT INTO DishInfo (DishNo, DishName, DishPrice, DishUnit, DishCannotOrder) VALUES ('1002', N'鱼香肉丝', 26, N'份', 1)
GO
