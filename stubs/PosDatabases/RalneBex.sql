-- Stand-in for the database of a third-party POS system (the RalneBex catalog, reached through
-- Common.OemDbConnectString), not the real one: table pos_detail as 002_iMenuOemLib maps it
-- (one row per opened bill) and the procedures DLL_POS_CREA (open a table) and DLL_POS_INPU
-- (send a dish), with the parameter names and the unnamed result column that 002 maps.
-- Load it into a catalog of the SQL Server stand-in (stubs/SqlServer), e.g. --load RalneBex=stubs/PosDatabases/RalneBex.sql

CREATE TABLE pos_detail (
    rec_n int IDENTITY(1,1) NOT NULL,
    POSCODE varchar(10) NULL,
    LENCODE varchar(10) NULL,
    PTABLE varchar(4) NULL,
    PNAME varchar(20) NULL,
    STATE varchar(4) NULL,
    POPDATE datetime NULL,
    POPTIME varchar(10) NULL,
    POPERATE varchar(10) NULL,
    SDATE datetime NULL,
    STIME varchar(10) NULL,
    SMODE varchar(1) NULL,
    ARCODE varchar(12) NULL,
    CONNECTOP varchar(40) NULL,
    CONMAN varchar(16) NULL,
    TRS smallint NULL,
    PSERVANT varchar(10) NULL,
    FSERV float NULL,
    FDUTY float NULL,
    LOMODE varchar(2) NULL,
    GSCLASS varchar(20) NULL,
    LODZ varchar(254) NULL,
    PRNMODE varchar(1) NULL,
    PRNPAGES smallint NULL,
    STANO varchar(10) NULL,
    out_payfor float NULL,
    out_oper varchar(10) NULL,
    out_sta bit NULL,
    lomemo varchar(200) NULL
)
GO
CREATE TABLE pos_dish (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    POSCODE varchar(10) NOT NULL,
    PTABLE varchar(4) NOT NULL,
    list varchar(4) NOT NULL,
    cord varchar(30) NULL,
    lo varchar(6) NULL,
    numb float NOT NULL,
    payfor float NOT NULL,
    nowfor float NOT NULL,
    oper varchar(8) NULL,
    logdate datetime NOT NULL DEFAULT (getdate())
)
GO

-- Opens table @table under bill number @scode for @zrs guests. Answers 开台成功 (opened) or
-- 重复开台 (the table already has an open bill).
CREATE PROCEDURE DLL_POS_CREA
    @table varchar(4),
    @scode varchar(10),
    @zrs varchar(2),
    @oper varchar(8),
    @syslog varchar(2)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT * FROM pos_detail WHERE PTABLE = @table AND STATE = 'OPEN')
    BEGIN
        SELECT CONVERT(varchar(10), N'重复开台')
        RETURN 0
    END
    INSERT INTO pos_detail (POSCODE, PTABLE, STATE, POPDATE, POPTIME, POPERATE, TRS, PSERVANT, LOMODE, out_sta)
    VALUES (@scode, @table, 'OPEN', GETDATE(), CONVERT(varchar(10), GETDATE(), 108), @oper, CONVERT(smallint, ISNULL(NULLIF(@zrs, ''), '0')), @oper, @syslog, 0)
    SELECT CONVERT(varchar(10), N'开台成功')
END
GO

-- Sends @numb of dish @list (name @cord, unit @lo) for the amount @nowfor to the open bill of
-- table @table, whatever sale number @scode the caller built. Answers 送菜成功 or a failure text.
CREATE PROCEDURE DLL_POS_INPU
    @table varchar(4),
    @scode varchar(10),
    @oper varchar(8),
    @list varchar(4),
    @cord varchar(30),
    @lo varchar(6),
    @numb float,
    @payfor float,
    @nowfor float
AS
BEGIN
    SET NOCOUNT ON
    SELECT @scode = POSCODE FROM pos_detail WHERE PTABLE = @table AND STATE = 'OPEN'
    IF NOT EXISTS (SELECT * FROM pos_detail WHERE PTABLE = @table AND POSCODE = @scode AND STATE = 'OPEN')
    BEGIN
        SELECT CONVERT(varchar(21), N'送菜失败:台位未开台')
        RETURN 0
    END
    IF @numb IS NULL OR @numb <= 0
    BEGIN
        SELECT CONVERT(varchar(21), N'送菜失败:数量错误')
        RETURN 0
    END
    INSERT INTO pos_dish (POSCODE, PTABLE, list, cord, lo, numb, payfor, nowfor, oper)
    VALUES (@scode, @table, @list, @cord, @lo, @numb, @payfor, @nowfor, @oper)
    UPDATE pos_detail SET out_payfor = ISNULL(out_payfor, 0) + @nowfor, out_oper = @oper
    WHERE PTABLE = @table AND POSCODE = @scode AND STATE = 'OPEN'
    SELECT CONVERT(varchar(21), N'送菜成功')
END
GO
