-- Stand-in for the database of a third-party POS system (connection string "Oem"), not the
-- real one: the procedures that 002_iMenuOemLib maps (dbDataContext: p_yl_ipad_login,
-- p_yl_ipad_query, p_yl_ipad_bill_print; OrderDish.AddOrderDish: p_yl_ipad_dc) with their
-- parameter names and result columns, each doing simple real work on its own small tables.
-- Load it into a catalog of the SQL Server stand-in (stubs/SqlServer), e.g. --load Oem=stubs/PosDatabases/Oem.sql

CREATE TABLE yl_employee (
    empno varchar(10) NOT NULL PRIMARY KEY,
    passwd varchar(8) NOT NULL,
    name varchar(20) NOT NULL
)
GO
CREATE TABLE yl_dish (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    code varchar(10) NOT NULL,
    name varchar(30) NOT NULL,
    ename nvarchar(80) NOT NULL DEFAULT (''),
    unit varchar(4) NOT NULL DEFAULT (''),
    price decimal(20,4) NOT NULL,
    number0 decimal(17,4) NULL,          -- stock left; NULL: not counted
    number1 decimal(16,4) NOT NULL DEFAULT (0), -- sold today
    status varchar(1) NOT NULL DEFAULT ('0') -- 0 on sale, 1 sold out
)
GO
CREATE TABLE yl_table (
    tableno varchar(4) NOT NULL PRIMARY KEY,
    tablename varchar(16) NOT NULL,
    state varchar(1) NOT NULL DEFAULT ('0'), -- 0 free, 1 open
    accnt char(11) NULL,
    gsts int NOT NULL DEFAULT (0),
    comment varchar(20) NULL,
    empid varchar(10) NULL,
    logdate datetime NULL
)
GO
CREATE TABLE yl_bill_dish (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    accnt char(11) NOT NULL,
    tableno varchar(4) NOT NULL,
    code varchar(10) NOT NULL,
    number decimal(20,4) NOT NULL,
    price decimal(20,4) NOT NULL,
    comment varchar(20) NULL,
    devid char(3) NULL,
    empid varchar(10) NOT NULL,
    logdate datetime NOT NULL DEFAULT (getdate())
)
GO
CREATE TABLE yl_setting (
    restaurantName varchar(16) NOT NULL,
    restaurantename varchar(32) NULL,
    rate1 decimal(20,4) NOT NULL,   -- service charge rate
    rate2 decimal(20,4) NOT NULL    -- discount rate
)
GO
INSERT INTO yl_setting (restaurantName, restaurantename, rate1, rate2) VALUES (N'演示餐厅', 'Demo Restaurant', 0.1, 0)
INSERT INTO yl_employee (empno, passwd, name) VALUES ('001', '1234', N'张三')
INSERT INTO yl_employee (empno, passwd, name) VALUES ('002', '5678', N'李四')
INSERT INTO yl_dish (code, name, ename, unit, price, number0, status) VALUES ('1001', N'宫保鸡丁', 'Kung Pao Chicken', N'份', 38, NULL, '0')
INSERT INTO yl_dish (code, name, ename, unit, price, number0, status) VALUES ('1002', N'清蒸鲈鱼', 'Steamed Perch', N'条', 88, 5, '0')
INSERT INTO yl_dish (code, name, ename, unit, price, number0, status) VALUES ('1003', N'米饭', 'Rice', N'碗', 2, 0, '1')
INSERT INTO yl_table (tableno, tablename) VALUES ('A01', N'大厅1号')
INSERT INTO yl_table (tableno, tablename) VALUES ('A02', N'大厅2号')
INSERT INTO yl_table (tableno, tablename) VALUES ('B01', N'包间1')
GO

-- Sign-in of a waiter on a terminal: ret 0 when the number and password match.
CREATE PROCEDURE p_yl_ipad_login
    @empno char(10),
    @passwd char(8),
    @pc_id char(3)
AS
BEGIN
    SET NOCOUNT ON
    IF NOT EXISTS (SELECT * FROM yl_employee WHERE empno = RTRIM(@empno))
    BEGIN
        SELECT CONVERT(int, 1) AS ret, CONVERT(varchar(70), N'工号不存在') AS message
        RETURN 0
    END
    IF NOT EXISTS (SELECT * FROM yl_employee WHERE empno = RTRIM(@empno) AND passwd = RTRIM(@passwd))
    BEGIN
        SELECT CONVERT(int, 2) AS ret, CONVERT(varchar(70), N'密码错误') AS message
        RETURN 0
    END
    SELECT CONVERT(int, 0) AS ret, CONVERT(varchar(70), N'登录成功') AS message
END
GO

-- Dish status at a date: stock left, sold count, price and sale status (0 on sale, 1 sold out).
CREATE PROCEDURE p_yl_ipad_query
    @bdate datetime
AS
BEGIN
    SET NOCOUNT ON
    SELECT id, code, name, number0, number1, price, status
    FROM yl_dish
    ORDER BY code
END
GO

-- Orders one dish for a table, opening the table first unless @flag = 'T' forbids it.
-- Answers ret 0 on success, otherwise a non-zero ret and a message.
CREATE PROCEDURE p_yl_ipad_dc
    @tableno varchar(4),
    @gstnumb int,
    @tablecomment varchar(20),
    @code varchar(5),
    @number money,
    @comment varchar(20),
    @devid char(3),
    @empno varchar(10),
    @flag varchar(1)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @state varchar(1), @accnt char(11), @left decimal(17,4), @status varchar(1), @price decimal(20,4)
    SELECT @state = state, @accnt = accnt FROM yl_table WHERE tableno = @tableno
    IF @state IS NULL
    BEGIN
        SELECT 1 AS ret, N'台号不存在' AS message
        RETURN 1
    END
    IF NOT EXISTS (SELECT * FROM yl_employee WHERE empno = @empno)
    BEGIN
        SELECT 2 AS ret, N'工号不存在' AS message
        RETURN 2
    END
    SELECT @status = status, @left = number0, @price = price FROM yl_dish WHERE code = @code
    IF @status IS NULL
    BEGIN
        SELECT 3 AS ret, N'菜品不存在' AS message
        RETURN 3
    END
    IF @status = '1' OR (@left IS NOT NULL AND @left < @number)
    BEGIN
        SELECT 4 AS ret, N'菜品已沽清' AS message
        RETURN 4
    END
    IF @state <> '1'
    BEGIN
        IF @flag = 'T'
        BEGIN
            SELECT 5 AS ret, N'台位未开台' AS message
            RETURN 5
        END
        SET @accnt = 'B' + CONVERT(varchar(8), GETDATE(), 112) + RIGHT('00' + CONVERT(varchar(10), (SELECT COUNT(*) FROM yl_bill_dish) % 100), 2)
        UPDATE yl_table SET state = '1', accnt = @accnt, gsts = @gstnumb, comment = @tablecomment, empid = @empno, logdate = GETDATE()
        WHERE tableno = @tableno
    END
    INSERT INTO yl_bill_dish (accnt, tableno, code, number, price, comment, devid, empid)
    VALUES (@accnt, @tableno, @code, @number, @price, @comment, @devid, @empno)
    UPDATE yl_dish SET number1 = number1 + @number, number0 = CASE WHEN number0 IS NULL THEN NULL ELSE number0 - @number END
    WHERE code = @code
    SELECT 0 AS ret, N'点菜成功' AS message
    RETURN 0
END
GO

-- The bill of a table: one row per ordered dish, with the bill's header columns on each row.
CREATE PROCEDURE p_yl_ipad_bill_print
    @tableno varchar(4)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @charge decimal(20,4), @srv decimal(20,4), @dsc decimal(20,4)
    SELECT @charge = ISNULL(SUM(b.number * b.price), 0)
    FROM yl_bill_dish b JOIN yl_table t ON t.accnt = b.accnt
    WHERE t.tableno = @tableno AND t.state = '1'
    SELECT @srv = @charge * rate1, @dsc = @charge * rate2 FROM yl_setting
    SELECT s.restaurantName, s.restaurantename, t.accnt, CONVERT(varchar(6), t.tableno) AS deptpl, t.tablename,
        CONVERT(varchar(20), e.name) AS employeename, t.gsts, t.logdate, t.empid, s.rate1, s.rate2,
        @dsc AS dsc, @srv AS srv, @charge AS charge, CONVERT(decimal(20,4), 0) AS credit,
        CONVERT(decimal(20,4), @charge + @srv - @dsc) AS bal, CONVERT(char(1), 'D') AS class,
        CONVERT(int, b.id) AS mnumber, CONVERT(int, 1) AS tnumber, b.code, d.unit, b.price, CONVERT(nvarchar(80), d.name) AS name,
        d.ename, b.number, CONVERT(decimal(20,4), b.number * b.price) AS amount, b.logdate AS logdate1,
        b.empid AS empid1, CONVERT(varchar(3), ISNULL(b.devid, '')) AS tocode
    FROM yl_table t
    JOIN yl_bill_dish b ON b.accnt = t.accnt
    JOIN yl_dish d ON d.code = b.code
    JOIN yl_employee e ON e.empno = t.empid
    CROSS JOIN yl_setting s
    WHERE t.tableno = @tableno AND t.state = '1'
    ORDER BY b.id
END
GO
