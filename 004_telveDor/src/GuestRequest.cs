/**
* @文件名称 	PRIDEVOLib/GuestRequest.cs
* @摘    要 	酒店系统的访客请求类
*/

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;

namespace telveDor
{
    // 与数据库映射的真正操作类
    [Table(Name = "dbo.GuestRequest")]
    public class GuestRequest : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance: PropertyChanging is always raised with this one empty-name
        /// argument, so listeners learn that some property is about to change but not which one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// LINQ to SQL reads and writes the backing fields below through the Storage names in the
        /// Column and Association attributes, so renaming a field means changing the matching
        /// attribute too.
        /// </summary>
        private int _Id;

        private string _Code;

        private DateTime _CheckInTime;

        private byte _Status;

        private Guid _GuestRequestId;

        private byte _Type;

        private string _Name;

        private Guid _DepartmentId;

        /// <summary>
        /// The three EntitySet fields hold child rows joined on GuestRequestId; the parameterless
        /// constructor creates them with attach and detach callbacks.
        /// </summary>
        private EntitySet<GuestRequestEx> _GuestRequestEx;

        private EntitySet<GuestRequestCatalogAssign> _GuestRequestCatalogAssign;

        private EntitySet<ProductGuestRequest> _ProductGuestRequest;

        /// <summary>
        /// Holds the parent Department; its HasLoadedOrAssignedValue flag decides whether
        /// DepartmentId may still be set directly.
        /// </summary>
        private EntityRef<Department> _Department;

        /// <summary>
        /// Builds an operation object for the data methods below; each of them opens its own
        /// dbDataContext from this connection string, so no entity state is shared between calls.
        /// </summary>
        public GuestRequest(string conn)
        {
            this.ConnectString = conn;
        }
        /// <summary>
        /// 新增数据，有关联操作
        /// </summary>
        /// <param name="guestRequestId">返回创建的GUID</param>
        /// <param name="departmentId">部门Id</param>
        /// <param name="code">代码</param>
        /// <param name="type">访客类型</param>
        /// <param name="name">名称</param>
        /// <param name="comment">描述</param>
        /// <param name="languageId">语言Id</param>
        /// <param name="catalogId">所属产品功能Id</param>
        /// <returns>是否成功</returns>
        public bool Add(ref Guid? guestRequestId, Guid? departmentId, string code, byte type, string name, string comment, string languageId, Guid catalogId)
        {
            // Two steps: create the request, then link it to catalogId; the method returns true
            // only when both succeed. The ref guestRequestId is passed straight to
            // GuestRequestAdd, which can fill it with the new key, and that same value is then
            // used for the catalog link.
            try
            {
                using (dbDataContext db = new dbDataContext(this.ConnectString))
                {
                    // A return of 0 from GuestRequestAdd counts as success; any other value skips
                    // the link step and reaches return false.
                    if (db.GuestRequestAdd(ref guestRequestId, departmentId, code, type, name, comment, languageId) == 0)
                    {
                        // The link step must return a positive value; 0 or a negative value gives
                        // false, even though the earlier call has already created the request.
                        if (db.GuestRequestCatalogAssignAdd(catalogId, guestRequestId) > 0)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the second call after the first succeeded, is
                // handed to SetError and reported as false rather than thrown.
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="type">访客类型</param>
        /// <param name="name">名称</param>
        /// <returns>是否成功</returns>
        public bool Add(string code, byte type, string name)
        {
            // Import path: only code, type and name are sent. Success is a return value of exactly
            // 0, and exceptions become false through SetError.
            try
            {
                // 创建操作对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                // 执行操作
                if (db.GuestRequestImport(code, type, name) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="guestRequestId">GUID</param>
        /// <returns>是否成功</returns>
        public bool Delete(Guid guestRequestId)
        {
            // Deletes one request by key; a return of 0 from GuestRequestDelete is success, and
            // any other value or an exception gives false.
            try
            {
                // 创建操作对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                // 执行操作
                if (db.GuestRequestDelete(guestRequestId) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="guestRequestIds">GUID</param>
        /// <returns>是否成功</returns>
        public bool DeleteBatch(string guestRequestIds)
        {
            // guestRequestIds is a single string passed unchanged to GuestRequestDeleteBatch, so
            // its format is whatever that call expects; success is a return of 0.
            try
            {
                using (dbDataContext db = new dbDataContext(this.ConnectString))
                {
                    // 执行操作
                    if (db.GuestRequestDeleteBatch(guestRequestIds) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="guestRequestId">GUID</param>
        /// <param name="departmentId">部门Id</param>
        /// <param name="displayName">显示名</param>
        /// <param name="comment">描述</param>
        /// <param name="languageId">语言Id</param>
        /// <returns>是否成功</returns>
        public bool Update(string code, Guid guestRequestId, byte type, string name, Guid departmentId, string displayName, string comment, string languageId, Guid catalogId)
        {
            // Updates the row, then re-links the catalog: assignments for guestRequestId are
            // deleted before the one for catalogId is added. The results of both link calls are
            // not checked, so true means only that GuestRequestUpdate returned 0. An exception in
            // any of the three calls is caught and gives false.
            try
            {
                // 创建操作对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                // 执行操作
                if (db.GuestRequestUpdate(code, guestRequestId, type, name, departmentId, displayName, comment, languageId) == 0)
                {
                    db.GuestRequestCatalogAssignDelete(guestRequestId);
                    db.GuestRequestCatalogAssignAdd(catalogId, guestRequestId);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 以主键为条件查询数据库，返回查询结果
        /// </summary>
        /// <param name="guestRequestId">GUID</param>
        /// <param name="languageId">语言Id</param>
        /// <param name="result">viewGuestRequest</param>
        /// <returns>是否查询成功</returns>
        public bool Load(Guid guestRequestId, string languageId, ref viewGuestRequest result)
        {
            // Matches only rows with Status above 0 in the requested language, so a row with
            // Status 0 or a missing translation is reported as not found.
            try
            {
                // 创建操作对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                // 构建查询表达式主体
                IQueryable<viewGuestRequest> list = from x in db.viewGuestRequest
                                                    where x.GuestRequestId == guestRequestId
                                                    && (int)x.Status > 0
                                                    && x.LanguageId == languageId
                                                    select x;
                // SingleOrDefault runs as a separate database query here and again when result is
                // assigned. If more than one row matches, it throws InvalidOperationException,
                // which the catch turns into false, and result is left as the caller passed it.
                if (list.SingleOrDefault() != null)
                {
                    // 缓存查询结果并返回
                    result = list.SingleOrDefault();
                    return true;
                }
                else
                {
                    // 没有找到
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 根据访客请求Id取得目录ID
        /// </summary>
        /// <param name="vGuestRequestId">访客请求Id</param>
        /// <returns>目录Id</returns>
        public Guid GetCatalogId(Guid vGuestRequestId)
        {
            // Returns the GuestRequestCatalogId of the first assignment row for the request. No
            // ordering is applied, so with several assignments the value is whichever row the
            // database yields first.
            try
            {
                // 创建操作对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                IQueryable<viewGuestRequestCatalogAssign> list = from x in
                                                                     db.viewGuestRequestCatalogAssign
                                                                 where x.GuestRequestId == vGuestRequestId 
                                                                 select x;

                // Precondition: at least one assignment row must exist. Otherwise FirstOrDefault
                // returns null, reading GuestRequestCatalogId throws NullReferenceException, and
                // the catch rethrows it to the caller.
                return list.FirstOrDefault().GuestRequestCatalogId;

            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 以查询条件作关键字查询数据库，返回查询结果
        /// </summary>
        /// <param name="keyword">名称</param>
        /// <param name="languageId">语言Id</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序方向</param>
        /// <param name="pageSize">指定一页显示条数</param>
        /// <param name="pageIndex">指定要显示的页数</param>
        /// <param name="count">返回查询的记录总数</param>
        /// <returns>查询结果</returns>
        public List<viewGuestRequest> Query(string keyword, string languageId, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            // Filters, counts, sorts and pages active rows of one language. An empty keyword
            // matches every row; otherwise a row matches when Name, Code, Comment or DisplayName
            // contains the keyword. count is set only when rows exist. Paging is 1-based: with
            // pageSize 10 and pageIndex 3, Skip(30 - 10 = 20) then Take(10) returns rows 21 to 30.
            // A null result means either no match or an error.
            try
            {
                // 创建查询对象
                dbDataContext db = new dbDataContext(this.ConnectString);
                // 构建查询表达式主体
                IQueryable<viewGuestRequest> list = from x in db.viewGuestRequest
                                                    where (int)x.Status > 0
                                                    && (x.Name.Contains(keyword) || x.Code.Contains(keyword)
                                                    || x.Comment.Contains(keyword) || x.DisplayName.Contains(keyword) || keyword == "")
                                                    && (x.LanguageId == languageId)
                                                    select x;
                // 判断查询结果数目
                if (list.Count() > 0)
                {
                    // 记录数
                    count = list.Count();
                    // 排序准则
                    switch (sortExpression.ToLower())
                    {
                        // 排序
                        case "id":
                            // sortExpression is compared in lower case, so "Code" and "CODE" both
                            // pick this branch. Every branch follows the same rule: an empty or
                            // null direction, or "asc" in any case, sorts ascending, and any other
                            // text such as "desc" sorts descending.
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Id);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Id);
                            }
                            break;

                        case "code":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Code);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Code);
                            }
                            break;

                        // Sorts by check-in time; the rows come from viewGuestRequest, so the sort
                        // applies to that view's column.
                        case "checkintime":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.CheckInTime);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.CheckInTime);
                            }
                            break;

                        // Sorts on the numeric status value; all rows here already have Status
                        // above 0.
                        case "status":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Status);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Status);
                            }
                            break;

                        case "guestrequestid":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.GuestRequestId);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.GuestRequestId);
                            }
                            break;

                        case "type":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Type);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Type);
                            }
                            break;

                        case "name":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Name);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Name);
                            }
                            break;

                        // Sorting on GUID columns follows SQL Server's uniqueidentifier ordering,
                        // not the textual order of the GUID string.
                        case "departmentid":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.DepartmentId);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.DepartmentId);
                            }
                            break;

                        case "displayname":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.DisplayName);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.DisplayName);
                            }
                            break;

                        case "comment":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.Comment);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.Comment);
                            }
                            break;

                        case "languageid":
                            if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                list = list.OrderBy(c => c.LanguageId);
                            }
                            else
                            {
                                list = list.OrderByDescending(c => c.LanguageId);
                            }
                            break;

                        // Unknown sort names, including an empty string, fall back to highest Id
                        // first and ignore sortDirection.
                        default:
                            list = list.OrderByDescending(c => c.Id);
                            break;
                    }

                    // 缓存查询结果并返回
                    return list.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
                else
                {
                    // 没有找到
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Errors, including a null sortExpression failing at ToLower or a null keyword,
                // are passed to SetError. The method then returns null, the same value as an empty
                // result.
                SetError("", ex);
                // 返回空
                return null;
            }
        }

        /// <summary>
        /// 根据编码判断是否存在
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>是否存在</returns>
        public bool CheckByCode(string code)
        {
            // True when at least one row with exactly this code has Status above 0. Inactive rows
            // with the same code are ignored, and any query error is reported as false, the same
            // as "not found".
            try
            {
                // 构造数据上下文
                dbDataContext db = new dbDataContext(this.ConnectString);
                IQueryable<GuestRequest> temp = from c in db.GuestRequest
                                         where c.Code == code && (int)c.Status > 0
                                         select c;

                return temp != null && temp.Any();
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the number of active rows (Status above 0) with this code rather than an
        /// identifier, and 0 when none match. Unlike CheckByCode, errors are rethrown to the
        /// caller.
        /// </summary>
        public int GetGuestRequestId(string code)
        {
            try
            {
                // 构造数据上下文
                dbDataContext db = new dbDataContext(this.ConnectString);
                IQueryable<GuestRequest> temp = from c in db.GuestRequest
                                                where c.Code == code && (int)c.Status > 0
                                                select c;

                return temp != null ? temp.Count() : 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Used when LINQ to SQL materializes a row and when entities are created in code. Each
        /// EntitySet gets attach and detach callbacks, so adding a child to a collection points the
        /// child's GuestRequest at this object and removing it clears that reference.
        /// </summary>
        public GuestRequest()
        {
            this._GuestRequestEx = new EntitySet<GuestRequestEx>(new Action<GuestRequestEx>(this.attach_GuestRequestEx), new Action<GuestRequestEx>(this.detach_GuestRequestEx));
            this._GuestRequestCatalogAssign = new EntitySet<GuestRequestCatalogAssign>(new Action<GuestRequestCatalogAssign>(this.attach_GuestRequestCatalogAssign), new Action<GuestRequestCatalogAssign>(this.detach_GuestRequestCatalogAssign));
            this._ProductGuestRequest = new EntitySet<ProductGuestRequest>(new Action<ProductGuestRequest>(this.attach_ProductGuestRequest), new Action<ProductGuestRequest>(this.detach_ProductGuestRequest));
            this._Department = default(EntityRef<Department>);
        }

        /// <summary>
        /// Filled by the database identity column; AutoSync.Always makes LINQ to SQL read the value
        /// back after inserts and updates.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    // Every setter keeps this order: skip when the value is unchanged, raise
                    // PropertyChanging before writing the field so the change tracker can capture
                    // the old value, then raise PropertyChanged with the property's name.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// VarChar(10) limits Code to 10 non-Unicode characters in the database; CheckByCode and
        /// GetGuestRequestId look rows up by this column.
        /// </summary>
        [Column(Storage = "_Code", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if (this._Code != value)
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public DateTime CheckInTime
        {
            get
            {
                return this._CheckInTime;
            }
            set
            {
                if (this._CheckInTime != value)
                {
                    this.SendPropertyChanging();
                    this._CheckInTime = value;
                    this.SendPropertyChanged("CheckInTime");
                }
            }
        }

        /// <summary>
        /// Every query in this class treats Status above 0 as active, so rows with 0 are invisible
        /// to Load, Query, CheckByCode and GetGuestRequestId.
        /// </summary>
        [Column(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if (this._Status != value)
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Primary key; the three child associations join on it, and the catalog link calls pass it
        /// as the request key.
        /// </summary>
        [Column(Storage = "_GuestRequestId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid GuestRequestId
        {
            get
            {
                return this._GuestRequestId;
            }
            set
            {
                if (this._GuestRequestId != value)
                {
                    this.SendPropertyChanging();
                    this._GuestRequestId = value;
                    this.SendPropertyChanged("GuestRequestId");
                }
            }
        }

        [Column(Storage = "_Type", DbType = "TinyInt NOT NULL")]
        public byte Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if (this._Type != value)
                {
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// NVarChar(10) allows up to 10 Unicode characters.
        /// </summary>
        [Column(Storage = "_Name", DbType = "NVarChar(10) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if (this._Name != value)
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Foreign key matched against Department.DepartmentID by the Department association.
        /// </summary>
        [Column(Storage = "_DepartmentId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid DepartmentId
        {
            get
            {
                return this._DepartmentId;
            }
            set
            {
                if (this._DepartmentId != value)
                {
                    // Once the Department reference is loaded or assigned, the key can change only
                    // through the Department property, which keeps key and reference consistent; a
                    // direct change here throws ForeignKeyReferenceAlreadyHasValueException.
                    if (this._Department.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DepartmentId = value;
                    this.SendPropertyChanged("DepartmentId");
                }
            }
        }

        /// <summary>
        /// GuestRequestEx rows whose GuestRequestId equals this request's key.
        /// </summary>
        [Association(Name = "GuestRequest_GuestRequestEx", Storage = "_GuestRequestEx", ThisKey = "GuestRequestId", OtherKey = "GuestRequestId")]
        public EntitySet<GuestRequestEx> GuestRequestEx
        {
            get
            {
                return this._GuestRequestEx;
            }
            set
            {
                // Assign copies value's entities into the existing EntitySet instead of replacing
                // the field, so the attach and detach callbacks stay in place.
                this._GuestRequestEx.Assign(value);
            }
        }

        /// <summary>
        /// Catalog assignment rows for this request; GetCatalogId reads the same link through
        /// viewGuestRequestCatalogAssign.
        /// </summary>
        [Association(Name = "GuestRequest_GuestRequestCatalogAssign", Storage = "_GuestRequestCatalogAssign", ThisKey = "GuestRequestId", OtherKey = "GuestRequestId")]
        public EntitySet<GuestRequestCatalogAssign> GuestRequestCatalogAssign
        {
            get
            {
                return this._GuestRequestCatalogAssign;
            }
            set
            {
                this._GuestRequestCatalogAssign.Assign(value);
            }
        }

        /// <summary>
        /// ProductGuestRequest rows that refer to this request by GuestRequestId.
        /// </summary>
        [Association(Name = "GuestRequest_ProductGuestRequest", Storage = "_ProductGuestRequest", ThisKey = "GuestRequestId", OtherKey = "GuestRequestId")]
        public EntitySet<ProductGuestRequest> ProductGuestRequest
        {
            get
            {
                return this._ProductGuestRequest;
            }
            set
            {
                this._ProductGuestRequest.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey marks GuestRequest as the child side, with DepartmentId holding the key.
        /// </summary>
        [Association(Name = "Department_GuestRequest", Storage = "_Department", ThisKey = "DepartmentId", OtherKey = "DepartmentID", IsForeignKey = true)]
        public Department Department
        {
            get
            {
                return this._Department.Entity;
            }
            set
            {
                Department previousValue = this._Department.Entity;
                // Proceeds when the department differs, or when nothing has been loaded or
                // assigned yet, so even a first assignment of null marks the reference as
                // assigned.
                if (previousValue != value || this._Department.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove, so if removal from the old
                        // department's GuestRequest collection sets Department on this object
                        // again, that nested call sees no previous value and does nothing further.
                        this._Department.Entity = null;
                        previousValue.GuestRequest.Remove(this);
                    }
                    this._Department.Entity = value;
                    if (value != null)
                    {
                        // Adding this object to the new department's collection and copying its
                        // DepartmentID keeps both sides and the key in step; assigning null
                        // instead resets DepartmentId to Guid.Empty.
                        value.GuestRequest.Add(this);
                        this._DepartmentId = value.DepartmentID;
                    }
                    else
                    {
                        this._DepartmentId = default(Guid);
                    }
                    this.SendPropertyChanged("Department");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before any column field or association changes; LINQ to SQL change tracking uses
        /// this event to record original values. Virtual so a subclass can extend the notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // A new argument object carrying the property's name is created for each change.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the GuestRequestEx EntitySet when an item is added. Raising PropertyChanging
        /// first marks this object as modified before the child's back reference is pointed at it.
        /// </summary>
        private void attach_GuestRequestEx(GuestRequestEx entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = this;
        }

        /// <summary>
        /// Called when an item leaves the GuestRequestEx set; the child's back reference is cleared
        /// after this object is marked as changing.
        /// </summary>
        private void detach_GuestRequestEx(GuestRequestEx entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = null;
        }

        /// <summary>
        /// Same pattern for catalog assignment rows: the added child's GuestRequest is set to this
        /// object.
        /// </summary>
        private void attach_GuestRequestCatalogAssign(GuestRequestCatalogAssign entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = this;
        }

        /// <summary>
        /// A catalog assignment removed from the set has its GuestRequest reference cleared.
        /// </summary>
        private void detach_GuestRequestCatalogAssign(GuestRequestCatalogAssign entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = null;
        }

        /// <summary>
        /// Same pattern for ProductGuestRequest rows added to the set.
        /// </summary>
        private void attach_ProductGuestRequest(ProductGuestRequest entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = this;
        }

        /// <summary>
        /// A ProductGuestRequest removed from the set has its GuestRequest reference cleared.
        /// </summary>
        private void detach_ProductGuestRequest(ProductGuestRequest entity)
        {
            this.SendPropertyChanging();
            entity.GuestRequest = null;
        }
    }
}
