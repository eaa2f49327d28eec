/*
 * Maps one dbo.AirOrder row for LINQ to SQL and also acts as a data-access helper for orders. Each
 * mapped property setter raises PropertyChanging before and PropertyChanged after a real change,
 * so a tracking data context can see edits. Association setters keep both ends in step: they
 * unhook the entity from the old parent's AirOrder collection, hook it into the new one, and copy
 * the key. The data methods (Add, AddProduct, Update, Failure, Load, ListNotPaired) open their own
 * dbDataContext from ConnectString. On error they call SetError and return false or null instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq;

namespace telveDor {
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AirOrder")]
    public class AirOrder : Base, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Shared by every change notification; the empty property name means a PropertyChanging
        /// event never says which property is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        private System.Guid _AirOrderId;
        private int _GuestNum;
        private string _SpecNo;
        private System.Guid _TableBoxId;
        private string _Comment;
        private decimal _ServiceCharge;
        private decimal _DishPrice;
        private decimal _TotalPrice;
        private System.DateTime _CheckInTime;
        private int _Id;
        private byte _Status;
        private string _LanguageId;
        private System.Nullable<System.Guid> _EmployeeId;
        private string _Udid;
        private System.Nullable<System.Guid> _DeviceId;
        /// <summary>
        /// Child rows whose AirOrderId equals this order's key; the constructor wires its
        /// add/remove callbacks so each child's back-reference follows membership.
        /// </summary>
        private EntitySet<AirOrderProduct> _AirOrderProduct;
        /// <summary>
        /// Wrappers for single related entities; HasLoadedOrAssignedValue on these guards the
        /// matching key setters below.
        /// </summary>
        private EntityRef<AirOrderReview> _AirOrderReview;
        private EntityRef<Employee> _Employee;
        private EntityRef<Language> _Language;
        private EntityRef<TableBox> _TableBox;
        private EntityRef<Device> _Device;
        /// <summary>
        /// Used when LINQ to SQL builds entities; unlike the string constructor it creates the
        /// child collection with attach/detach callbacks.
        /// </summary>
        public AirOrder() {
            this._AirOrderProduct = new EntitySet<AirOrderProduct>(new Action<AirOrderProduct>(this.attach_AirOrderProduct), new Action<AirOrderProduct>(this.detach_AirOrderProduct));
            this._AirOrderReview = default(EntityRef<AirOrderReview>);
            this._Employee = default(EntityRef<Employee>);
            this._Language = default(EntityRef<Language>);
            this._TableBox = default(EntityRef<TableBox>);
            this._Device = default(EntityRef<Device>);
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AirOrderId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid AirOrderId {
            get {
                return this._AirOrderId;
            }
            set {
                // Each column setter compares first, so assigning the current value raises no
                // events and does not mark the entity as changed.
                if ((this._AirOrderId != value)) {
                    this.SendPropertyChanging();
                    this._AirOrderId = value;
                    this.SendPropertyChanged("AirOrderId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestNum", DbType="Int NOT NULL")]
        public int GuestNum {
            get {
                return this._GuestNum;
            }
            set {
                if ((this._GuestNum != value)) {
                    this.SendPropertyChanging();
                    this._GuestNum = value;
                    this.SendPropertyChanged("GuestNum");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecNo", DbType="VarChar(12)")]
        public string SpecNo {
            get {
                return this._SpecNo;
            }
            set {
                if ((this._SpecNo != value)) {
                    this.SendPropertyChanging();
                    this._SpecNo = value;
                    this.SendPropertyChanged("SpecNo");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableBoxId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid TableBoxId {
            get {
                return this._TableBoxId;
            }
            set {
                if ((this._TableBoxId != value)) {
                    // While a TableBox entity is loaded or assigned, the key can only change
                    // through the TableBox property; otherwise key and reference could disagree,
                    // so this throws ForeignKeyReferenceAlreadyHasValueException.
                    if (this._TableBox.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._TableBoxId = value;
                    this.SendPropertyChanged("TableBoxId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(1000)")]
        public string Comment {
            get {
                return this._Comment;
            }
            set {
                if ((this._Comment != value)) {
                    this.SendPropertyChanging();
                    this._Comment = value;
                    this.SendPropertyChanged("Comment");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceCharge", DbType="Decimal(18,2) NOT NULL")]
        public decimal ServiceCharge {
            get {
                return this._ServiceCharge;
            }
            set {
                if ((this._ServiceCharge != value)) {
                    this.SendPropertyChanging();
                    this._ServiceCharge = value;
                    this.SendPropertyChanged("ServiceCharge");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishPrice", DbType="Decimal(10,2) NOT NULL")]
        public decimal DishPrice {
            get {
                return this._DishPrice;
            }
            set {
                if ((this._DishPrice != value)) {
                    this.SendPropertyChanging();
                    this._DishPrice = value;
                    this.SendPropertyChanged("DishPrice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPrice", DbType="Decimal(10,2) NOT NULL")]
        public decimal TotalPrice {
            get {
                return this._TotalPrice;
            }
            set {
                if ((this._TotalPrice != value)) {
                    this.SendPropertyChanging();
                    this._TotalPrice = value;
                    this.SendPropertyChanged("TotalPrice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckInTime", DbType="DateTime NOT NULL")]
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
        
        /// <summary>
        /// The database fills this identity value; with IsDbGenerated and AutoSync.Always LINQ to
        /// SQL reads it back after inserts and updates instead of sending the local value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value)) {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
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
        /// Mapped as non-nullable, yet clearing the Language association sets the backing field to
        /// null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string LanguageId {
            get {
                return this._LanguageId;
            }
            set {
                if ((this._LanguageId != value)) {
                    // Same rule as TableBoxId: change the language through the Language property
                    // once that reference is loaded or assigned.
                    if (this._Language.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._LanguageId = value;
                    this.SendPropertyChanged("LanguageId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> EmployeeId {
            get {
                return this._EmployeeId;
            }
            set {
                if ((this._EmployeeId != value)) {
                    // Same guard for the nullable employee key; when no Employee is loaded, null
                    // and any Guid can be assigned freely.
                    if (this._Employee.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EmployeeId = value;
                    this.SendPropertyChanged("EmployeeId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Udid", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
        public string Udid {
            get {
                return this._Udid;
            }
            set {
                if ((this._Udid != value)) {
                    this.SendPropertyChanging();
                    this._Udid = value;
                    this.SendPropertyChanged("Udid");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> DeviceId {
            get {
                return this._DeviceId;
            }
            set {
                if ((this._DeviceId != value)) {
                    // Same guard for the nullable device key.
                    if (this._Device.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DeviceId = value;
                    this.SendPropertyChanged("DeviceId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="AirOrder_AirOrderProduct", Storage="_AirOrderProduct", ThisKey="AirOrderId", OtherKey="AirOrderId")]
        public EntitySet<AirOrderProduct> AirOrderProduct {
            get {
                return this._AirOrderProduct;
            }
            set {
                // Assign replaces the collection's contents, so the attach and detach callbacks
                // run for the items involved.
                this._AirOrderProduct.Assign(value);
            }
        }
        
        /// <summary>
        /// One-to-one and not the foreign-key side, so this setter touches no key field here; the
        /// review side carries AirOrderId.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="AirOrder_AirOrderReview", Storage="_AirOrderReview", ThisKey="AirOrderId", OtherKey="AirOrderId", IsUnique=true, IsForeignKey=false)]
        public AirOrderReview AirOrderReview {
            get {
                return this._AirOrderReview.Entity;
            }
            set {
                AirOrderReview previousValue = this._AirOrderReview.Entity;
                // The block also runs when the value is unchanged but the reference was never
                // loaded, so assigning null to an unloaded reference still marks it as assigned.
                if (((previousValue != value) 
                            || (this._AirOrderReview.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        // The reference is cleared before the old review is told to let go, so
                        // this side no longer points at it when the review's own setter runs.
                        this._AirOrderReview.Entity = null;
                        previousValue.AirOrder = null;
                    }
                    this._AirOrderReview.Entity = value;
                    if ((value != null)) {
                        // Hands the back-reference to the review's AirOrder property.
                        value.AirOrder = this;
                    }
                    this.SendPropertyChanged("AirOrderReview");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Employee_AirOrder", Storage="_Employee", ThisKey="EmployeeId", OtherKey="EmployeeId", IsForeignKey=true)]
        public Employee Employee {
            get {
                return this._Employee.Entity;
            }
            set {
                Employee previousValue = this._Employee.Entity;
                // Same entry test as the review setter: a real change, or a first assignment to an
                // unloaded reference.
                if (((previousValue != value) 
                            || (this._Employee.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._Employee.Entity = null;
                        // Removes this order from the old employee's collection before adding it
                        // to the new one, so it is never listed under two employees.
                        previousValue.AirOrder.Remove(this);
                    }
                    this._Employee.Entity = value;
                    if ((value != null)) {
                        value.AirOrder.Add(this);
                        // Writes the backing field directly, which skips the
                        // ForeignKeyReferenceAlreadyHasValueException check in EmployeeId that
                        // would otherwise fire now that the reference is set.
                        this._EmployeeId = value.EmployeeId;
                    }
                    else {
                        // Clearing the employee leaves a null key, matching the nullable
                        // UniqueIdentifier column.
                        this._EmployeeId = default(Nullable<System.Guid>);
                    }
                    this.SendPropertyChanged("Employee");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_AirOrder", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
        public Language Language {
            get {
                return this._Language.Entity;
            }
            set {
                Language previousValue = this._Language.Entity;
                if (((previousValue != value) 
                            || (this._Language.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._Language.Entity = null;
                        previousValue.AirOrder.Remove(this);
                    }
                    this._Language.Entity = value;
                    if ((value != null)) {
                        value.AirOrder.Add(this);
                        // Copies the language's key so LanguageId and Language agree.
                        this._LanguageId = value.LanguageId;
                    }
                    else {
                        this._LanguageId = default(string);
                    }
                    this.SendPropertyChanged("Language");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableBox_AirOrder", Storage="_TableBox", ThisKey="TableBoxId", OtherKey="TableBoxId", IsForeignKey=true)]
        public TableBox TableBox {
            get {
                return this._TableBox.Entity;
            }
            set {
                TableBox previousValue = this._TableBox.Entity;
                if (((previousValue != value) 
                            || (this._TableBox.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._TableBox.Entity = null;
                        previousValue.AirOrder.Remove(this);
                    }
                    this._TableBox.Entity = value;
                    if ((value != null)) {
                        value.AirOrder.Add(this);
                        // TableBoxId is non-nullable, so clearing the TableBox below leaves
                        // Guid.Empty rather than null in the key.
                        this._TableBoxId = value.TableBoxId;
                    }
                    else {
                        this._TableBoxId = default(System.Guid);
                    }
                    this.SendPropertyChanged("TableBox");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_AirOrder", Storage="_Device", ThisKey="DeviceId", OtherKey="DeviceId", IsForeignKey=true)]
        public Device Device {
            get {
                return this._Device.Entity;
            }
            set {
                Device previousValue = this._Device.Entity;
                if (((previousValue != value) 
                            || (this._Device.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._Device.Entity = null;
                        previousValue.AirOrder.Remove(this);
                    }
                    this._Device.Entity = value;
                    if ((value != null)) {
                        value.AirOrder.Add(this);
                        // DeviceId is nullable, so clearing the Device below leaves null in the
                        // key.
                        this._DeviceId = value.DeviceId;
                    }
                    else {
                        this._DeviceId = default(Nullable<System.Guid>);
                    }
                    this.SendPropertyChanged("Device");
                }
            }
        }
        #region Notify Changing and Changed
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called before every change so a listener can record the old state; it passes the shared
        /// args with an empty property name.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        /// <summary>
        /// Called after the field changes, with the property's name; a new args object is built on
        /// each call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// The child collection calls this when an item is added; setting the item's AirOrder ties
        /// it to this order.
        /// </summary>
        private void attach_AirOrderProduct(AirOrderProduct entity) {
            this.SendPropertyChanging();
            entity.AirOrder = this;
        }
        /// <summary>
        /// The child collection calls this when an item is removed; setting AirOrder to null cuts
        /// the child's link to this order.
        /// </summary>
        private void detach_AirOrderProduct(AirOrderProduct entity) {
            this.SendPropertyChanging();
            entity.AirOrder = null;
        }


        /// <summary>
        /// Only ConnectString is set; the association fields keep their type defaults, so
        /// _AirOrderProduct stays null and the AirOrderProduct property returns null on instances
        /// built this way.
        /// </summary>
        public AirOrder(string conn) {
            this.ConnectString = conn;
        }

        /// <summary>
        /// Not a mapped column; filled only by Load with the order's product view rows.
        /// </summary>
        public List<viewAirOrderProduct> Products { get; set; }

        /// <summary>
        /// Not a mapped column; Load sets it to the linked table's Code, or "" when no TableBox row
        /// matches.
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// Success depends only on the stored procedure's return value: 0 gives true, any other
        /// value gives false without calling SetError, and an exception gives false after SetError.
        /// </summary>
        public bool Add(Guid airOrderId, string specNo, string comment, string languageId, string udid) {
            try {
                using (dbDataContext dbContext = new dbDataContext(ConnectString)) {
                    if (dbContext.AirOrderAdd(airOrderId, specNo, comment, languageId, udid) == 0) return true;
                }
                return false;
            } catch (Exception ex) {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// airOrderId is the first parameter here but is passed last to AirOrderProductAdd, so keep
        /// the argument order in step with the procedure if either changes.
        /// </summary>
        public bool AddProduct(Guid airOrderId, Guid orderProductId, decimal num, string spec, string unit, decimal unitPrice, byte batchNo, Guid productId) {
            try {
                using (dbDataContext dbContext = new dbDataContext(ConnectString)) {
                    // The same rule as Add applies: a return value of 0 from the procedure is the
                    // only success.
                    if (dbContext.AirOrderProductAdd(orderProductId, num, spec, unit, unitPrice, batchNo, productId, airOrderId) == 0) return true;
                }
                return false;
            } catch (Exception ex) {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// employeeId is a plain Guid here even though the mapped EmployeeId column is nullable, so
        /// this method always sends an employee value.
        /// </summary>
        public bool Update(Guid airOrderId, int guestNum, Guid tableBoxId, Guid employeeId, string deviceUdid) {
            try {
                using (dbDataContext dbContext = new dbDataContext(ConnectString)) {
                    if (dbContext.AirOrderUpdate(airOrderId, guestNum, tableBoxId, employeeId, deviceUdid) == 0) return true;
                }
                return false;
            } catch (Exception ex) {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Sets Status to 0 on the order row with orderId and saves it. If no row matches,
        /// SingleOrDefault gives null, the assignment throws NullReferenceException, and the catch
        /// returns false.
        /// </summary>
        public bool Failure(Guid orderId) {
            try {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                // SingleOrDefault also throws if more than one row matches; AirOrderId is the
                // primary key, so at most one should.
                dbContext.AirOrder.Where(x => x.AirOrderId == orderId).SingleOrDefault().Status = 0;
                // SubmitChanges writes only the Status change that the context tracked through the
                // setter's events.
                dbContext.SubmitChanges();
                return true;
            } catch (Exception ex) {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Copies one row from the AirOrderLoad procedure into this instance's own properties, then
        /// looks up TableCode and Products. Returns false when the procedure yields no row, leaving
        /// this instance's properties unchanged.
        /// </summary>
        public bool Load(Guid airOrderId) {

            try {
                using (dbDataContext dbContext = new dbDataContext(ConnectString)) {
                    // SingleOrDefault throws if the procedure returns more than one row; the catch
                    // turns that into false.
                    AirOrderLoadResult r = dbContext.AirOrderLoad(airOrderId).SingleOrDefault();
                    if (r != null) {
                        AirOrderId = r.AirOrderId;
                        GuestNum = r.GuestNum;
                        SpecNo = r.SpecNo;
                        // Assigned through the property, which throws if this instance already has
                        // a TableBox loaded or assigned; a plain helper instance has none.
                        TableBoxId = r.TableBoxId;
                        Comment = r.Comment;
                        ServiceCharge = r.ServiceCharge;
                        DishPrice = r.DishPrice;
                        TotalPrice = r.TotalPrice;
                        CheckInTime = r.CheckInTime;
                        Id = r.Id;
                        Status = r.Status;
                        // LanguageId, EmployeeId and DeviceId setters have the same guard, so Load
                        // on an instance that has those references set fails and returns false.
                        LanguageId = r.LanguageId;
                        EmployeeId = r.EmployeeId;
                        Udid = r.Udid;
                        DeviceId = r.DeviceId;
                        // The lookup uses TableBoxId just copied from the result, so it must come
                        // after the assignments above.
                        TableBox tb = dbContext.TableBox.Where(z => z.TableBoxId == this.TableBoxId).SingleOrDefault();
                        if (tb != null) {
                            this.TableCode = tb.Code;
                        } else {
                            this.TableCode = "";
                        }
                        // Keeps only product rows with Status above 0 and sorts them by Id. For
                        // example, rows with statuses 1, 0 and 2 and Ids 7, 3 and 5 give Ids 5
                        // then 7.
                        var q = dbContext.viewAirOrderProduct.Where(y => y.AirOrderId == airOrderId && y.Status > 0).OrderBy(y => y.Id);
                        // ToList runs the query now, while the context is still open; the list
                        // stays usable after the using block disposes it.
                        Products = q.ToList();
                        return true;
                    }
                    return false;
                }

            }
            catch (Exception e) {
                // Unlike the other methods, this passes the full exception text as the message.
                SetError(e.ToString(), e);
                return false;
            }
        }

        /// <summary>
        /// Returns the orders from the AirOrderListNotPair procedure. The result is null on error
        /// and an empty list when nothing matches, so callers must tell the two apart.
        /// </summary>
        public List<AirOrder> ListNotPaired() {
            try {
                using (dbDataContext dbContext = new dbDataContext(ConnectString)) {
                    // Materialised before the context is disposed, so the returned objects need no
                    // open connection to read their columns.
                    var r = dbContext.AirOrderListNotPair().ToList();
                    return r;
                }
            }
            catch (Exception ex) {
                SetError("", ex);
                return null;
            }
        }
    }
}
