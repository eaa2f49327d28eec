/*
 * Data-access methods for employees, each run in its own dbDataContext opened with ConnectString
 * and disposed before returning. Add, Update and Delete call stored procedures. The password and
 * confirm-code methods change one column of an active row. LoadWhere finds an active row (Status >
 * 0) and copies it into this instance, and both Load overloads and the back-office Login go
 * through it. Every method catches exceptions, passes them to SetError, and returns false, null or
 * Guid.Empty, so callers must read the return value rather than expect a throw.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Staff of a department: the row of dbo.Employee and its data methods. Load and Login copy the
    /// row into this instance, with its Department, so callers read EmployeeId, Name, DepartmentID
    /// and Department.ID afterwards.
    /// </summary>
    public partial class Employee
    {
        #region 添加 修改 删除
        /// <summary>
        /// 添加员工; the procedure hands back the new EmployeeId through employeeId.
        /// </summary>
        public bool Add(ref Guid? employeeId, string workNo, string gender, string title, string passHash, string name, string confirmCode, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The procedure's return code decides the result: 0 gives true, and any other
                    // code gives false without SetError being called, so the caller gets no
                    // message.
                    return db.EmployeeAdd(ref employeeId, workNo, gender, title, passHash, name, confirmCode, departmentId) == 0;
                }
            }
            catch (Exception ex)
            {
                // The exception goes to SetError with an empty message, and the caller only sees
                // false.
                SetError("", ex);
                return false;
            }
        }

        public bool Update(Guid employeeId, string workNo, string gender, string title, string passHash, string name, string confirmCode)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.EmployeeUpdate(employeeId, workNo, gender, title, passHash, name, confirmCode) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid employeeId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.EmployeeDelete(employeeId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Changes the password hash when oldPassword equals the stored one.
        /// </summary>
        public bool UpdatePassword(Guid employeeId, string oldPassword, string newPassword)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Rows with Status 0 are treated as missing. SingleOrDefault throws if two
                    // active rows share the id, and the catch below turns that into false.
                    Employee e = db.Employee.SingleOrDefault(x => x.EmployeeId == employeeId && x.Status > 0);
                    if (e == null)
                    {
                        SetError("员工不存在");
                        return false;
                    }
                    // oldPassword is compared as is with the stored PassHash, so it must be in the
                    // same form as the stored value.
                    if (e.PassHash != oldPassword)
                    {
                        SetError("原密码错误");
                        return false;
                    }
                    e.PassHash = newPassword;
                    // The row was fetched by this context, which tracks it, so SubmitChanges
                    // writes only the changed column.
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

        public bool UpdateConfirmCode(Guid employeeId, string confirmCode)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Employee e = db.Employee.SingleOrDefault(x => x.EmployeeId == employeeId && x.Status > 0);
                    if (e == null)
                    {
                        SetError("员工不存在");
                        return false;
                    }
                    e.ConfirmCode = confirmCode;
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
        #endregion

        #region 加载 登录
        /// <summary>
        /// Copies a row and its department into this instance.
        /// </summary>
        private void CopyFrom(Employee e)
        {
            // Backing fields are written directly, so no change events fire. This also skips the
            // DepartmentID setter, which throws ForeignKeyReferenceAlreadyHasValueException once
            // _Department holds a value, as it does after an earlier load on this same instance.
            this._EmployeeId = e.EmployeeId;
            this._WorkNo = e.WorkNo;
            this._Name = e.Name;
            this._Gender = e.Gender;
            this._Title = e.Title;
            this._PassHash = e.PassHash;
            this._ConfirmCode = e.ConfirmCode;
            this._DepartmentID = e.DepartmentID;
            // ID is copied too, so after a load the instance holds the row's identity value as
            // well as its key.
            this._ID = e.ID;
            this._Status = e.Status;
            this._CheckInTime = e.CheckInTime;
        }

        /// <summary>
        /// Finds the active employee that matches, and loads it with its department.
        /// </summary>
        private bool LoadWhere(System.Linq.Expressions.Expression<Func<Employee, bool>> match)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The Status filter is applied before the caller's match. FirstOrDefault with
                    // no ordering returns one row even when several match, such as a duplicated
                    // work number, instead of throwing.
                    Employee e = db.Employee.Where(x => x.Status > 0).Where(match).FirstOrDefault();
                    if (e == null)
                        return false;
                    CopyFrom(e);
                    // The department is read with a second query while the context is still open
                    // and stored in a new EntityRef, so Department keeps working after disposal.
                    // It is null if no department row matches.
                    this._Department = new EntityRef<Department>(db.Department.SingleOrDefault(x => x.DepartmentID == e.DepartmentID));
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Load(Guid employeeId)
        {
            return LoadWhere(x => x.EmployeeId == employeeId);
        }

        /// <summary>
        /// 按工号加载
        /// </summary>
        public bool Load(string workNo)
        {
            return LoadWhere(x => x.WorkNo == workNo);
        }

        /// <summary>
        /// 后台登录: work number and password hash must match an active employee.
        /// </summary>
        public bool Login(string workNo, string passHash)
        {
            // ErrorMessage is cleared first, so if it is still null after LoadWhere fails, nothing
            // matched and the query did not throw. Only then is the wrong-credentials message set.
            ErrorMessage = null;
            if (LoadWhere(x => x.WorkNo == workNo && x.PassHash == passHash))
                return true;
            if (ErrorMessage == null)
                SetError("工号或密码错误");
            return false;
        }

        /// <summary>
        /// 点菜设备登录: the procedure checks the employee on the device and hands back the device id.
        /// </summary>
        public bool Login(string workNo, string password, string udid, ref Guid? iPadId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The procedure fills iPadId through the ref parameter, and only its first row
                    // is used. Unlike LoadWhere, this path applies no Status filter of its own and
                    // does not load Department.
                    Employee e = db.EmployeeLoginWithUUID(workNo, password, udid, ref iPadId).FirstOrDefault();
                    if (e == null)
                    {
                        SetError("工号或密码错误");
                        return false;
                    }
                    // Department is not reassigned here, so it keeps whatever an earlier load on
                    // this instance left in it.
                    CopyFrom(e);
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// One page of a department's employees whose name or work number contains keywords.
        /// count receives the number of matches; null is returned when nothing matches.
        /// </summary>
        public List<Employee> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var q = from x in db.Employee
                            where x.Status > 0 && x.DepartmentID == departmentId
                            && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords) || x.WorkNo.Contains(keywords))
                            select x;
                    // When nothing matches, null is returned and count is left as the caller
                    // passed it, not set to 0.
                    if (q.Count() == 0)
                        return null;
                    count = q.Count();
                    // A null or empty direction, or "asc" in any case, sorts ascending. Any other
                    // text sorts descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "workno": q = asc ? q.OrderBy(c => c.WorkNo) : q.OrderByDescending(c => c.WorkNo); break;
                        case "name": q = asc ? q.OrderBy(c => c.Name) : q.OrderByDescending(c => c.Name); break;
                        case "title": q = asc ? q.OrderBy(c => c.Title) : q.OrderByDescending(c => c.Title); break;
                        case "checkintime": q = asc ? q.OrderBy(c => c.CheckInTime) : q.OrderByDescending(c => c.CheckInTime); break;
                        // A null or unknown sortExpression falls back to newest ID first and
                        // ignores sortDirection.
                        default: q = q.OrderByDescending(c => c.ID); break;
                    }
                    // pageIndex counts from 1. For example, pageSize 20 and pageIndex 3 skip 40
                    // rows and return rows 41 to 60.
                    return q.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// 员工的角色; Guid.Empty when none is assigned.
        /// </summary>
        public Guid GetRoleId(Guid employeeId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // If the user has several UserRole rows, only the first one found is returned.
                    UserRole r = db.UserRole.FirstOrDefault(x => x.UserId == employeeId);
                    return r == null ? Guid.Empty : r.RoleId;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                // Guid.Empty is returned both on failure and when no role exists, so only the
                // error state tells the two apart.
                return Guid.Empty;
            }
        }
        #endregion
    }
}
