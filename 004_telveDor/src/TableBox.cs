/*
 * Reads and writes dining-table rows. Each method opens its own short-lived data context on
 * ConnectString and disposes it before returning. Inside, it either calls a stored procedure,
 * where success is a return value of 0, or runs a LINQ query. Exceptions are caught inside each
 * method and passed to SetError, and the method then returns false or null, so callers must check
 * the result. Loads, lists and the two-code status update skip rows whose Status is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Dining tables: the row of dbo.TableBox and its data methods. Status is the table state
    /// (1 idle, 2 reserved, 3 busy); 0 marks a deleted table, which no list returns.
    /// </summary>
    public partial class TableBox
    {
        #region 添加 修改 删除
        /// <summary>
        /// tableBoxId is passed by ref so the value TableBoxAdd hands back reaches the caller's
        /// variable.
        /// </summary>
        public bool Add(ref Guid? tableBoxId, string name, string code, byte position, byte shape, byte seatNum, Guid departmentId, Guid areaId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.TableBoxAdd(ref tableBoxId, name, code, position, shape, seatNum, departmentId, areaId) == 0;
                }
            }
            catch (Exception ex)
            {
                // The message is left empty; the caught exception carries the detail to SetError.
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 导入桌台 (code and name only)
        /// </summary>
        public bool Add(string code, string name)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only code and name are sent; the other columns are left to TableBoxImport.
                    return db.TableBoxImport(code, name) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Update(Guid tableBoxId, string name, string code, byte position, byte shape, byte seatNum, Guid departmentId, Guid areaId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Every column but Status is rewritten here; status changes go through the
                    // Update overloads that take a status.
                    return db.TableBoxUpdate(tableBoxId, name, code, position, shape, seatNum, departmentId, areaId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 修改桌台状态 by table code
        /// </summary>
        public bool Update(string code, byte status)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Finds the table by code alone, across departments; the overload below
                    // narrows the match by department code.
                    return db.TableBoxUpdateStatus(code, status) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 修改桌台状态 of the table with this code in the department with departmentCode.
        /// </summary>
        public bool Update(string departmentCode, string code, byte status)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The join keeps only tables whose department has the given code, and Status >
                    // 0 skips deleted tables. When several rows match, FirstOrDefault takes the
                    // first.
                    TableBox t = (from x in db.TableBox
                                  join d in db.Department on x.DepartmentID equals d.DepartmentID
                                  where d.Code == departmentCode && x.Code == code && x.Status > 0
                                  select x).FirstOrDefault();
                    // A missing or deleted table records an error and returns false without
                    // writing anything.
                    if (t == null)
                    {
                        SetError("桌台不存在");
                        return false;
                    }
                    // db tracks the fetched entity, so setting Status marks it changed and
                    // SubmitChanges writes it; without SubmitChanges the change is dropped when db
                    // is disposed.
                    t.Status = status;
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid tableBoxId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.TableBoxDelete(tableBoxId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool DeleteBatch(string tableBoxIds)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // tableBoxIds goes whole to TableBoxDeleteBatch; no parsing or checking
                    // happens here.
                    return db.TableBoxDeleteBatch(tableBoxIds) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion

        #region 加载 列表
        public bool Load(Guid tableBoxId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The lookup is on the primary key, so at most one row comes back. An unknown
                    // or deleted id returns false and leaves this object unchanged.
                    TableBox t = db.TableBox.SingleOrDefault(x => x.TableBoxId == tableBoxId && x.Status > 0);
                    if (t == null)
                        return false;
                    // Values go straight into the backing fields, so no change events fire and the
                    // DepartmentID and AreaId setters' foreign-key checks are bypassed. Area and
                    // Department are not copied.
                    this._TableBoxId = t.TableBoxId;
                    this._Name = t.Name;
                    this._Code = t.Code;
                    this._Position = t.Position;
                    this._Shape = t.Shape;
                    this._SeatNum = t.SeatNum;
                    this._DepartmentID = t.DepartmentID;
                    this._AreaId = t.AreaId;
                    this._Status = t.Status;
                    this._ID = t.ID;
                    this._CheckInTime = t.CheckInTime;
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// The tables of one area of a department, by code.
        /// </summary>
        public List<TableBox> List(Guid departmentId, Guid areaId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // ToList runs the query while db is still open; a deferred query would fail
                    // once db is disposed.
                    return db.TableBox.Where(x => x.Status > 0 && x.DepartmentID == departmentId && x.AreaId == areaId).OrderBy(x => x.Code).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// One page of the tables whose name or code contains keywords, in areaId (Guid.Empty: every
        /// area) and, when departmentId has a value, in that department. count receives the number
        /// of matches; null is returned when nothing matches.
        /// </summary>
        public List<TableBox> Query(Guid? departmentId, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid areaId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A null departmentId and a Guid.Empty areaId each switch their filter off,
                    // and empty keywords match every row. Name and Code are matched as substrings.
                    var q = from x in db.TableBox
                            where x.Status > 0 && (departmentId == null || x.DepartmentID == departmentId)
                            && (areaId == Guid.Empty || x.AreaId == areaId)
                            && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords) || x.Code.Contains(keywords))
                            select x;
                    // With no matches, null returns before count is set, so count keeps the
                    // caller's value.
                    if (q.Count() == 0)
                        return null;
                    // This runs a second count query; count is the total number of matches, not
                    // the page length.
                    count = q.Count();
                    // An empty direction, or "asc" in any letter case, sorts ascending; any other
                    // text, such as "DESC", sorts descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    // A null key becomes empty so ToLower cannot throw, and it falls to the
                    // default branch.
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "tableboxid": q = asc ? q.OrderBy(c => c.TableBoxId) : q.OrderByDescending(c => c.TableBoxId); break;
                        case "name": q = asc ? q.OrderBy(c => c.Name) : q.OrderByDescending(c => c.Name); break;
                        case "code": q = asc ? q.OrderBy(c => c.Code) : q.OrderByDescending(c => c.Code); break;
                        case "seatnum": q = asc ? q.OrderBy(c => c.SeatNum) : q.OrderByDescending(c => c.SeatNum); break;
                        case "status": q = asc ? q.OrderBy(c => c.Status) : q.OrderByDescending(c => c.Status); break;
                        // Unknown or empty keys ignore sortDirection and put the highest ID first.
                        default: q = q.OrderByDescending(c => c.ID); break;
                    }
                    // pageIndex counts from 1: pageSize 20 with pageIndex 3 skips 40 rows and
                    // returns rows 41 to 60.
                    return q.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        public List<TableBox> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid areaId)
        {
            // Runs the same search with no department filter.
            return Query(null, keywords, sortExpression, sortDirection, pageSize, pageIndex, ref count, areaId);
        }
        #endregion

        #region 开台 换桌
        /// <summary>
        /// 开台: records the order on the table.
        /// </summary>
        public bool Open(Guid tableBoxId, Guid orderId, int guestNum, string comment, Guid employeeId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Opening only adds a use-history row tying table, order, guest count, comment
                    // and employee; this method sets no Status.
                    return db.TableBoxUseHistoryAdd(tableBoxId, orderId, guestNum, comment, employeeId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 换桌: moves the order from oldTableBoxId to newTableBoxId.
        /// </summary>
        public bool ChangeTable(Guid newTableBoxId, Guid orderId, Guid oldTableBoxId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // One TableBoxUseHistoryChange call moves the order, and a 0 return counts as
                    // success.
                    return db.TableBoxUseHistoryChange(newTableBoxId, orderId, oldTableBoxId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// The table's current order: the first row of OrderListByTable, which lists the table's
        /// orders newest first; null when the table has none.
        /// </summary>
        public Order GetLastOrderId(Guid tableBoxId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A table with no orders gives null; the row is read before db is disposed.
                    return db.OrderListByTable(tableBoxId).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        #endregion
    }
}
