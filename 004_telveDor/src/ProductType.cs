/*
 * Maps rows of dbo.ProductType to LINQ to SQL entities and also carries the data-access calls for
 * product types. The mapped properties raise PropertyChanging before a write and PropertyChanged
 * after it, so the data context can track edits. The Product set and the Department reference keep
 * both sides of their associations in step. The custom methods use ConnectString, which the string
 * constructor sets, and open a new dbDataContext on each call. Writes go through the
 * ProductTypeAdd, ProductTypeDelete and ProductTypeUpdate calls, where a return of 0 means
 * success. Reads see only rows whose Status is above 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

namespace telveDor
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.ProductType")]
    public class ProductType : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance is used for every PropertyChanging event; its property name is
        /// empty, so listeners are told that something is changing but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private System.Guid _ProductTypeId;

        private System.DateTime _CheckInTime;

        private int _OrderNo;

        private byte _Status;

        private string _Name;

        private string _CategoryCode;

        private System.Guid _DepartmentId;

        /// <summary>
        /// Holds the products whose ProductTypeId points at this row; the constructor wires it to
        /// attach_Product and detach_Product.
        /// </summary>
        private EntitySet<Product> _Product;

        /// <summary>
        /// Holds the department this row belongs to; _DepartmentId must agree with it once it has a
        /// loaded or assigned value.
        /// </summary>
        private EntityRef<Department> _Department;

        #region 扩展成员
        public ProductType() {

            // The two callbacks run when a Product is added to or removed from this set, so each
            // product's back-reference follows its membership.
            this._Product = new EntitySet<Product>(new Action<Product>(this.attach_Product), new Action<Product>(this.detach_Product));
            this._Department = default(EntityRef<Department>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductTypeId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid ProductTypeId {
            get {
                return this._ProductTypeId;
            }
            set {
                // Each mapped setter follows the same pattern: it does nothing when the value is
                // unchanged, raises PropertyChanging before the field is written and
                // PropertyChanged after it.
                if ((this._ProductTypeId != value)) {
                    this.SendPropertyChanging();
                    this._ProductTypeId = value;
                    this.SendPropertyChanged("ProductTypeId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public System.DateTime CheckInTime {
            get {
                return this._CheckInTime;
            }
            set {
                if ((this._CheckInTime != value)) {
                    this.SendPropertyChanging();
                    this._CheckInTime = value;
                    this.SendPropertyChanged("CheckInTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OrderNo", DbType = "Int NOT NULL")]
        public int OrderNo {
            get {
                return this._OrderNo;
            }
            set {
                if ((this._OrderNo != value)) {
                    this.SendPropertyChanging();
                    this._OrderNo = value;
                    this.SendPropertyChanged("OrderNo");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status {
            get {
                return this._Status;
            }
            set {
                if ((this._Status != value)) {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// CanBeNull is false, so LINQ to SQL treats a null Name as invalid for this NOT NULL
        /// column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Name", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Name {
            get {
                return this._Name;
            }
            set {
                if ((this._Name != value)) {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// CategoryCode is nullable in the database; the Add and Update overloads without a code
        /// pass null here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CategoryCode", DbType = "Char(2)")]
        public string CategoryCode {
            get {
                return this._CategoryCode;
            }
            set {
                if ((this._CategoryCode != value)) {
                    this.SendPropertyChanging();
                    this._CategoryCode = value;
                    this.SendPropertyChanged("CategoryCode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DepartmentId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid DepartmentId {
            get {
                return this._DepartmentId;
            }
            set {
                if ((this._DepartmentId != value)) {
                    // Once the Department reference has been loaded or assigned, the raw id can
                    // only change through the Department property; this keeps the id and the
                    // reference from pointing at different departments.
                    if (this._Department.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DepartmentId = value;
                    this.SendPropertyChanged("DepartmentId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "ProductType_Product", Storage = "_Product", ThisKey = "ProductTypeId", OtherKey = "ProductTypeId")]
        public EntitySet<Product> Product {
            get {
                return this._Product;
            }
            set {
                // Assign replaces the set's contents with the given products, so the attach and
                // detach callbacks fire for the products that are added and removed.
                this._Product.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Department_ProductType", Storage = "_Department", ThisKey = "DepartmentId", OtherKey = "DepartmentID", IsForeignKey = true)]
        public Department Department {
            get {
                return this._Department.Entity;
            }
            set {
                Department previousValue = this._Department.Entity;
                // This also runs when nothing has been loaded or assigned yet, so assigning null
                // the first time still marks the reference as assigned.
                if (((previousValue != value) 
                            || (this._Department.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        // The entity is cleared before Remove is called, so the department's
                        // collection callback sees this row as already detached and does not
                        // recurse back into this setter.
                        this._Department.Entity = null;
                        previousValue.ProductType.Remove(this);
                    }
                    this._Department.Entity = value;
                    if ((value != null)) {
                        value.ProductType.Add(this);
                        // The field is written directly, not through DepartmentId, because that
                        // setter would throw now that the reference holds a value.
                        this._DepartmentId = value.DepartmentID;
                    }
                    else {
                        // Clearing the department leaves DepartmentId as Guid.Empty, which cannot
                        // satisfy the NOT NULL foreign key unless another department is assigned
                        // before saving.
                        this._DepartmentId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Department");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the Product EntitySet when a product is added; it points the product back at
        /// this type.
        /// </summary>
        private void attach_Product(Product entity) {
            this.SendPropertyChanging();
            entity.ProductType = this;
        }

        /// <summary>
        /// Called when a product is removed from the set; it clears the product's reference to this
        /// type.
        /// </summary>
        private void detach_Product(Product entity) {
            this.SendPropertyChanging();
            entity.ProductType = null;
        }

        /// <summary>
        /// This constructor only sets ConnectString, so every custom method below depends on it;
        /// the mapped parameterless constructor does not set a connection.
        /// </summary>
        public ProductType(string conn) { ConnectString = conn; }

        #region 实现自定义成员

        /// <summary>
        /// 添加类别
        /// </summary>
        /// <param name="productTypeID">类别ID</param>
        /// <param name="orderNo">顺序号</param>
        /// <param name="name">类别名</param>
        /// <param name="code">代码</param>
        /// <param name="departmentId">部门ID</param>
        /// <returns></returns>
        public bool Add(ref Guid? productTypeID, int orderNo, string name, string code,Guid departmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // productTypeID is passed by ref, so whatever ProductTypeAdd writes back reaches
                // the caller; any non-zero return becomes false.
                if (db.ProductTypeAdd(ref productTypeID, orderNo, name, code, departmentId) == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        /// <param name="productTypeID">类别ID</param>
        /// <param name="orderNo">顺序号</param>
        /// <param name="name">类别名</param>
        /// <param name="departmentId">部门ID</param>
        /// <returns></returns>
        public bool Add(ref Guid? productTypeID, int orderNo, string name, Guid departmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // This is the same as the overload above but stores a null CategoryCode.
                if (db.ProductTypeAdd(ref productTypeID, orderNo, name, null, departmentId) == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) { throw ex; }
        }

        public bool Delete(Guid productTypeID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // The result depends only on ProductTypeDelete returning 0; the mapped Status
                // field is not changed here.
                if (db.ProductTypeDelete(productTypeID) == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) { throw ex; }
        }

        public bool Update(Guid? productTypeID, int orderNo, string name, string code)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Neither Update overload changes DepartmentId or Status; they pass only the id,
                // order number, name and code.
                if (db.ProductTypeUpdate(productTypeID, orderNo, name, code) == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改类别信息
        /// </summary>
        /// <param name="productTypeID">类别ID</param>
        /// <param name="orderNo">顺序号</param>
        /// <param name="name">类别名</param>
        /// <returns></returns>
        public bool Update(Guid? productTypeID, int orderNo, string name)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // This passes null as the code, so whether an existing CategoryCode is kept or
                // cleared depends on ProductTypeUpdate.
                if (db.ProductTypeUpdate(productTypeID, orderNo, name, null) == 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) { throw ex; }
        }

        public bool Load(Guid productTypeID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Inactive rows (Status 0) are treated as absent, so loading one returns false.
                var query = from x in db.ProductType
                            where x.Status > 0 && x.ProductTypeId == productTypeID
                            select x;
                // Each SingleOrDefault call runs the query again. It throws if more than one
                // active row has the id, and that exception is rethrown.
                if (query.SingleOrDefault() != null)
                {
                    // Only the id, check-in time, name, order number and status are copied onto
                    // this instance; CategoryCode, DepartmentId and the associations keep their
                    // current values. Each assignment goes through its setter and raises change
                    // events.
                    ProductTypeId = query.SingleOrDefault().ProductTypeId;
                    CheckInTime = query.SingleOrDefault().CheckInTime;
                    Name = query.SingleOrDefault().Name;
                    OrderNo = query.SingleOrDefault().OrderNo;
                    Status = query.SingleOrDefault().Status;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 类别名称是否已存在
        /// </summary>
        /// <param name="name">类别名称</param>
        /// <param name="departmentId">部门ID</param>
        /// <returns>True已存在或查询出错，False不存在</returns>
        public bool NameIsExist(string name, Guid departmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var query = from x in db.ProductType
                            where x.Status > 0 && x.Name == name && x.DepartmentId == departmentId
                            select x;
                // The count covers only active rows in the given department, so the same name can
                // exist in another department.
                if (query.Count() != 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Any query failure counts as "exists", so callers that use this check to block
                // duplicates also refuse the insert when the database cannot be reached.
                return true;
            }
        }

        /// <summary>
        /// 类别名称是否已存在
        /// </summary>
        /// <param name="name">类别名称</param>
        /// <returns>True已存在或查询出错，False不存在</returns>
        public bool NameIsExist(string name)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var query = from x in db.ProductType
                            where x.Status > 0 && x.Name == name
                            select x;
                if (query.Count() != 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Whether an active product type of departmentId already has this category code.
        /// </summary>
        public bool CodeIsExist(string code, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Any is translated into an EXISTS query. This overload disposes its context,
                    // while the other methods leave theirs to be collected.
                    return db.ProductType.Any(x => x.Status > 0 && x.CategoryCode == code && x.DepartmentId == departmentId);
                }
            }
            catch (Exception)
            {
                // As with NameIsExist, an error returns true, so a failed lookup reads as a
                // duplicate.
                return true;
            }
        }

        public bool CodeIsExist(string code)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Unlike the overload above, this overload searches all departments.
                var query = from x in db.ProductType
                            where x.Status > 0 && x.CategoryCode == code
                            select x;
                if (query.Count() != 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public Guid? ReturnIdByName(string name, Guid departmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // The lookup filters on name only, so a match in any department is returned;
                // departmentId is used only when a new row must be inserted.
                var query = from x in db.ProductType
                            where x.Status > 0 && x.Name == name
                            select x;
                if (query.Count() != 0)
                {
                    // When several active rows share the name, FirstOrDefault picks one, with no
                    // ordering applied.
                    return query.FirstOrDefault().ProductTypeId;
                }
                else
                {
                    // This starts from Guid.Empty and relies on ProductTypeAdd to write the new id
                    // back through the ref argument; the new type gets order number 1 and no code.
                    Guid? productTypeID = new Guid?(Guid.Empty);
                    if (db.ProductTypeAdd(ref productTypeID, 1, name, null, departmentId) == 0)
                    {
                        return productTypeID;
                    }
                    else
                        return new Guid?();
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// count is written only when at least one row matches; with no match the method returns
        /// null and count keeps what the caller passed in.
        /// </summary>
        public List<ProductType> Query(string keyWords, Guid DepartmentId, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var query = from x in db.ProductType
                            where x.Status > 0 && (x.Name.Contains(keyWords) || string.IsNullOrEmpty(keyWords)) && x.DepartmentId == DepartmentId
                            select x;
                if (query.Count() > 0)
                {
                    count = query.Count();

                    // Matching is case-insensitive; a null sortExpression throws here, and the
                    // catch below turns that into SetError and a null result.
                    switch (sortExpression.ToLower())
                    {
                        case "producttypeid":
                            // The direction defaults to ascending when it is empty or equals "asc"
                            // in any case; any other text sorts descending.
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.ProductTypeId);
                            else
                                query = query.OrderByDescending(c => c.ProductTypeId);
                            break;
                        case "name":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Name);
                            else
                                query = query.OrderByDescending(c => c.Name);
                            break;
                        case "orderno":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.OrderNo);
                            else
                                query = query.OrderByDescending(c => c.OrderNo);
                            break;
                        case "status":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Status);
                            else
                                query = query.OrderByDescending(c => c.Status);
                            break;
                        default:
                            // An unknown sort key falls back to OrderNo descending, so the highest
                            // order number comes first.
                            query = query.OrderByDescending(c => c.OrderNo);
                            break;
                    }

                    // pageIndex is 1-based: with pageSize 10 and pageIndex 3, Skip(20).Take(10)
                    // returns rows 21 to 30. A pageIndex of 1 skips nothing.
                    return query.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                this.SetError("ProductType.Query", ex);
                return null;
            }
        }

        public List<ProductType> List(Guid DepartmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var query = from x in db.ProductType
                            where x.Status > 0 && x.DepartmentId == DepartmentId
                            select x;
                // The method returns null, not an empty list, when the department has no active
                // types, so callers must check for null.
                if (query.Count() > 0)
                {
                    return query.ToList();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Errors are recorded under the same "ProductType.Query" key as Query, and the
                // method returns null.
                this.SetError("ProductType.Query", ex);
                return null;
            }
        }

        public Guid GetProductTypeIdByCode(string code)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var query = from x in db.ProductType
                            where x.Status > 0 && x.CategoryCode == code
                            select x;
                // When several active rows share the code across departments, FirstOrDefault
                // returns one of them without a defined order; no match yields Guid.Empty.
                if (query.Count() > 0)
                {
                    return query.FirstOrDefault().ProductTypeId;
                }
                else
                    return Guid.Empty;
            }
            catch (Exception ex)
            {
                // The error is recorded with an empty source label and then rethrown, so unlike
                // Query and List this method does not swallow failures.
                this.SetError("", ex);
                throw;
            }
        }
        #endregion
        #endregion

    }
}
