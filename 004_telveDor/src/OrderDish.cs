/*
 * Maps the dbo.OrderDish table for LINQ to SQL and also works as a service object for the dish
 * lines of an order. As an entity, each column property raises PropertyChanging before a real
 * change and PropertyChanged after it, which the change tracker relies on. The four association
 * properties keep the foreign-key Guids and the parents' OrderDish collections in step. As a
 * service, an instance built with a connection string opens a dbDataContext for each call, hands
 * most writes to data-context methods, and turns a result of 0 into true. Failures are caught and
 * reported through SetError or ErrorMessage as false or null, except in List, which rethrows; rows
 * whose Status is 0 are left out of the listing and loading queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// The Table attribute binds instances to dbo.OrderDish. ConnectString, ErrorMessage and
    /// SetError are not declared here, so the service methods below get them from Base.
    /// </summary>
    [Table(Name = "dbo.OrderDish")]
    public class OrderDish : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is passed with every PropertyChanging
        /// event. The empty name tells listeners, such as the LINQ to SQL change tracker, that the
        /// entity as a whole is about to change, so original values can be copied before the first
        /// edit.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private System.Guid _OrderDishId;

        private int _ID;

        /// <summary>
        /// Quantity of the dish. Add and AddOem pick the status from its sign, so a negative value
        /// is meaningful. The column keeps one fractional digit.
        /// </summary>
        private decimal _Num;

        private System.DateTime _CheckInTime;

        private System.Nullable<System.DateTime> _ServeTime;

        private string _Spec;

        /// <summary>
        /// UnitPrice and Discount are nullable here, while Price below is required; the service
        /// methods pass plain decimals for all three.
        /// </summary>
        private System.Nullable<decimal> _UnitPrice;

        private System.Nullable<decimal> _Discount;

        private decimal _Price;

        /// <summary>
        /// Holds an OrderDishStatus code as a byte. Code 0 marks a soft-deleted row, which the
        /// Status &gt; 0 filters in the queries skip.
        /// </summary>
        private byte _Status;

        /// <summary>
        /// Batch number within an order. Delete by dish number only looks at rows in the order's
        /// highest batch.
        /// </summary>
        private byte _BatchNo;

        private byte _Rank;

        private System.Guid _OrderId;

        private System.Guid _EmployeeId;

        private System.Guid _ProductId;

        private System.Guid _DeviceId;

        private string _Unit;

        private bool _PrintStatus;

        private string _PriceCode;

        private string _DishName;

        private string _FailureMessage;

        /// <summary>
        /// These EntityRef fields hold the related parent rows. HasLoadedOrAssignedValue reports
        /// whether a parent has been loaded or set, and both the key setters and the association
        /// setters check it.
        /// </summary>
        private EntityRef<Employee> _Employee;

        private EntityRef<Product> _Product;

        private EntityRef<Order> _Order;

        private EntityRef<Device> _Device;

        /// <summary>
        /// Parameterless constructor, used when LINQ to SQL materializes rows. The references start
        /// empty, so the foreign-key setters work until an association is loaded or assigned.
        /// </summary>
        public OrderDish()
        {
            this._Employee = default(EntityRef<Employee>);
            this._Product = default(EntityRef<Product>);
            this._Order = default(EntityRef<Order>);
            this._Device = default(EntityRef<Device>);
        }

        /// <summary>
        /// Primary key the change tracker uses to identify the row. It is not marked IsDbGenerated,
        /// so LINQ to SQL does not fill it on insert.
        /// </summary>
        [Column(Storage = "_OrderDishId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid OrderDishId
        {
            get
            {
                return this._OrderDishId;
            }
            set
            {
                // Equal values return early, so assigning the current value raises no events and
                // does not mark the entity as modified. Every column setter below follows this
                // pattern.
                if ((this._OrderDishId != value))
                {
                    // The changing notice goes out before the field is written, so a tracker can
                    // copy the old value; the changed notice follows with the property name.
                    this.SendPropertyChanging();
                    this._OrderDishId = value;
                    this.SendPropertyChanged("OrderDishId");
                }
            }
        }

        /// <summary>
        /// Identity column. IsDbGenerated keeps LINQ to SQL from sending it on insert, and
        /// AutoSync.Always reads it back after each insert or update, so setting it in code only
        /// changes the in-memory copy.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Decimal(18,1) allows a single digit after the point, so a finer quantity does not
        /// survive a round trip through the column.
        /// </summary>
        [Column(Storage = "_Num", DbType = "Decimal(18,1) NOT NULL")]
        public decimal Num
        {
            get
            {
                return this._Num;
            }
            set
            {
                if ((this._Num != value))
                {
                    this.SendPropertyChanging();
                    this._Num = value;
                    this.SendPropertyChanged("Num");
                }
            }
        }

        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public System.DateTime CheckInTime
        {
            get
            {
                return this._CheckInTime;
            }
            set
            {
                if ((this._CheckInTime != value))
                {
                    this.SendPropertyChanging();
                    this._CheckInTime = value;
                    this.SendPropertyChanged("CheckInTime");
                }
            }
        }

        /// <summary>
        /// Unlike CheckInTime, this column allows null, and the Nullable type carries that.
        /// </summary>
        [Column(Storage = "_ServeTime", DbType = "DateTime")]
        public System.Nullable<System.DateTime> ServeTime
        {
            get
            {
                return this._ServeTime;
            }
            set
            {
                if ((this._ServeTime != value))
                {
                    this.SendPropertyChanging();
                    this._ServeTime = value;
                    this.SendPropertyChanged("ServeTime");
                }
            }
        }

        [Column(Storage = "_Spec", DbType = "NVarChar(3000)")]
        public string Spec
        {
            get
            {
                return this._Spec;
            }
            set
            {
                if ((this._Spec != value))
                {
                    this.SendPropertyChanging();
                    this._Spec = value;
                    this.SendPropertyChanged("Spec");
                }
            }
        }

        [Column(Storage = "_UnitPrice", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> UnitPrice
        {
            get
            {
                return this._UnitPrice;
            }
            set
            {
                if ((this._UnitPrice != value))
                {
                    this.SendPropertyChanging();
                    this._UnitPrice = value;
                    this.SendPropertyChanged("UnitPrice");
                }
            }
        }

        [Column(Storage = "_Discount", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> Discount
        {
            get
            {
                return this._Discount;
            }
            set
            {
                if ((this._Discount != value))
                {
                    this.SendPropertyChanging();
                    this._Discount = value;
                    this.SendPropertyChanged("Discount");
                }
            }
        }

        [Column(Storage = "_Price", DbType = "Decimal(10,2) NOT NULL")]
        public decimal Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                if ((this._Price != value))
                {
                    this.SendPropertyChanging();
                    this._Price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Written as byte casts of OrderDishStatus by Add, AddOem, AddSended and Delete(orderId,
        /// dishNo).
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
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        [Column(Storage = "_BatchNo", DbType = "TinyInt NOT NULL")]
        public byte BatchNo
        {
            get
            {
                return this._BatchNo;
            }
            set
            {
                if ((this._BatchNo != value))
                {
                    this.SendPropertyChanging();
                    this._BatchNo = value;
                    this.SendPropertyChanged("BatchNo");
                }
            }
        }

        [Column(Storage = "_Rank", DbType = "TinyInt NOT NULL")]
        public byte Rank
        {
            get
            {
                return this._Rank;
            }
            set
            {
                if ((this._Rank != value))
                {
                    this.SendPropertyChanging();
                    this._Rank = value;
                    this.SendPropertyChanged("Rank");
                }
            }
        }

        [Column(Storage = "_OrderId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid OrderId
        {
            get
            {
                return this._OrderId;
            }
            set
            {
                if ((this._OrderId != value))
                {
                    // Once the Order reference has been loaded or assigned, the Guid cannot be
                    // changed directly and LINQ to SQL's
                    // ForeignKeyReferenceAlreadyHasValueException is thrown. The change must then
                    // go through the Order property, which writes _OrderId itself. EmployeeId,
                    // ProductId and DeviceId have the same guard.
                    if (this._Order.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OrderId = value;
                    this.SendPropertyChanged("OrderId");
                }
            }
        }

        [Column(Storage = "_EmployeeId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid EmployeeId
        {
            get
            {
                return this._EmployeeId;
            }
            set
            {
                if ((this._EmployeeId != value))
                {
                    if (this._Employee.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EmployeeId = value;
                    this.SendPropertyChanged("EmployeeId");
                }
            }
        }

        [Column(Storage = "_ProductId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ProductId
        {
            get
            {
                return this._ProductId;
            }
            set
            {
                if ((this._ProductId != value))
                {
                    if (this._Product.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProductId = value;
                    this.SendPropertyChanged("ProductId");
                }
            }
        }

        [Column(Storage = "_DeviceId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid DeviceId
        {
            get
            {
                return this._DeviceId;
            }
            set
            {
                if ((this._DeviceId != value))
                {
                    if (this._Device.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DeviceId = value;
                    this.SendPropertyChanged("DeviceId");
                }
            }
        }

        [Column(Storage = "_Unit", DbType = "NVarChar(20)")]
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                if ((this._Unit != value))
                {
                    this.SendPropertyChanging();
                    this._Unit = value;
                    this.SendPropertyChanged("Unit");
                }
            }
        }

        [Column(Storage = "_PrintStatus", DbType = "Bit NOT NULL")]
        public bool PrintStatus
        {
            get
            {
                return this._PrintStatus;
            }
            set
            {
                if ((this._PrintStatus != value))
                {
                    this.SendPropertyChanging();
                    this._PrintStatus = value;
                    this.SendPropertyChanged("PrintStatus");
                }
            }
        }

        [Column(Storage = "_PriceCode", DbType = "VarChar(10)")]
        public string PriceCode
        {
            get
            {
                return this._PriceCode;
            }
            set
            {
                if ((this._PriceCode != value))
                {
                    this.SendPropertyChanging();
                    this._PriceCode = value;
                    this.SendPropertyChanged("PriceCode");
                }
            }
        }

        [Column(Storage = "_DishName", DbType = "NVarChar(100)")]
        public string DishName
        {
            get
            {
                return this._DishName;
            }
            set
            {
                if ((this._DishName != value))
                {
                    this.SendPropertyChanging();
                    this._DishName = value;
                    this.SendPropertyChanged("DishName");
                }
            }
        }

        [Column(Storage = "_FailureMessage", DbType = "NVarChar(200)")]
        public string FailureMessage
        {
            get
            {
                return this._FailureMessage;
            }
            set
            {
                if ((this._FailureMessage != value))
                {
                    this.SendPropertyChanging();
                    this._FailureMessage = value;
                    this.SendPropertyChanged("FailureMessage");
                }
            }
        }

        /// <summary>
        /// Foreign-key association on EmployeeId. The setter moves this dish from the old
        /// employee's OrderDish collection to the new one and copies the key, so both sides stay
        /// consistent. Product, Order and Device repeat these steps.
        /// </summary>
        [Association(Name = "Employee_OrderDish", Storage = "_Employee", ThisKey = "EmployeeId", OtherKey = "EmployeeId", IsForeignKey = true)]
        public Employee Employee
        {
            get
            {
                return this._Employee.Entity;
            }
            set
            {
                Employee previousValue = this._Employee.Entity;
                // The second test lets the first assignment run even when the value equals the
                // current one, for example null over a reference that was never loaded, so the
                // reference becomes marked as assigned.
                if (((previousValue != value) || (this._Employee.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the removal. If removing from the old
                        // collection leads back into this setter, previousValue is then already
                        // null and equal to the new null, and the guard stops a second pass.
                        this._Employee.Entity = null;
                        previousValue.OrderDish.Remove(this);
                    }
                    // Example: moving a dish from employee A to employee B removes it from
                    // A.OrderDish, adds it to B.OrderDish and copies B's EmployeeId. The key is
                    // written to the backing field, because the EmployeeId setter would now throw
                    // with the reference assigned.
                    this._Employee.Entity = value;
                    if ((value != null))
                    {
                        value.OrderDish.Add(this);
                        this._EmployeeId = value.EmployeeId;
                    }
                    else
                    {
                        // Clearing the association sets the key to Guid.Empty, because the column
                        // is a non-nullable Guid and cannot hold null.
                        this._EmployeeId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Employee");
                }
            }
        }

        /// <summary>
        /// Same pattern as Employee, keyed on ProductId and kept in step with Product.OrderDish.
        /// </summary>
        [Association(Name = "Product_OrderDish", Storage = "_Product", ThisKey = "ProductId", OtherKey = "ProductId", IsForeignKey = true)]
        public Product Product
        {
            get
            {
                return this._Product.Entity;
            }
            set
            {
                Product previousValue = this._Product.Entity;
                if (((previousValue != value) || (this._Product.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Product.Entity = null;
                        previousValue.OrderDish.Remove(this);
                    }
                    this._Product.Entity = value;
                    if ((value != null))
                    {
                        value.OrderDish.Add(this);
                        this._ProductId = value.ProductId;
                    }
                    else
                    {
                        this._ProductId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Product");
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on OrderId. The OrderId setter's guard makes this property the only
        /// way to move a dish between orders once the reference is set.
        /// </summary>
        [Association(Name = "Order_OrderDish", Storage = "_Order", ThisKey = "OrderId", OtherKey = "OrderId", IsForeignKey = true)]
        public Order Order
        {
            get
            {
                return this._Order.Entity;
            }
            set
            {
                Order previousValue = this._Order.Entity;
                if (((previousValue != value) || (this._Order.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Order.Entity = null;
                        previousValue.OrderDish.Remove(this);
                    }
                    this._Order.Entity = value;
                    if ((value != null))
                    {
                        value.OrderDish.Add(this);
                        this._OrderId = value.OrderId;
                    }
                    else
                    {
                        this._OrderId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Same pattern, keyed on DeviceId and kept in step with Device.OrderDish.
        /// </summary>
        [Association(Name = "Device_OrderDish", Storage = "_Device", ThisKey = "DeviceId", OtherKey = "DeviceId", IsForeignKey = true)]
        public Device Device
        {
            get
            {
                return this._Device.Entity;
            }
            set
            {
                Device previousValue = this._Device.Entity;
                if (((previousValue != value) || (this._Device.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Device.Entity = null;
                        previousValue.OrderDish.Remove(this);
                    }
                    this._Device.Entity = value;
                    if ((value != null))
                    {
                        value.OrderDish.Add(this);
                        this._DeviceId = value.DeviceId;
                    }
                    else
                    {
                        this._DeviceId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Device");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with the shared empty-name arguments before any field change. It is virtual, so a
        /// subclass can observe every change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new arguments on each call carrying the property name, and raises them after the
        /// field holds its new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Status codes stored in the TinyInt Status column; codes 5 and 6 are not defined. wait
        /// and IsWaitConfirm equal 未送 (1), 已发送 and IsChecked equal 已送 (2), and IsServed equals 已上
        /// (4). A comparison by value cannot tell these aliases apart, and Enum.ToString may return
        /// any of the names for a shared value.
        /// </summary>
        public enum OrderDishStatus
        {
            /// <summary>
            /// 删除 (0) is the value Delete(orderId, dishNo) writes. List, ListDishDevice,
            /// ListOrderDish and Load filter on Status &gt; 0, so they exclude it.
            /// </summary>
            删除 = 0,
            未送 = 1,
            已送 = 2,
            临时 = 3,
            已上 = 4,
            退菜未送 = 7,
            退菜 = 8,
            // The names the service uses for the same codes.
            wait = 未送,
            IsWaitConfirm = 未送,
            已发送 = 已送,
            IsChecked = 已送,
            IsServed = 已上
        }
        /// <summary>
        /// Constructor for service use. Each method below opens its own dbDataContext from this
        /// connection string instead of sharing one across calls.
        /// </summary>
        public OrderDish(string conn)
        {
            this.ConnectString = conn;
        }
        /// <summary>
        /// Inserts a dish line through OrderDishAdd, with the status taken from the sign of num.
        /// For example, num = -1 gets 退菜 (8), while num = 0 or num = 2 gets 未送 (1). It returns true
        /// only when the call yields 0; any other result, or an exception recorded through
        /// SetError, gives false.
        /// </summary>
        public bool Add(ref System.Nullable<System.Guid> orderDishId, decimal num, string spec, decimal unitPrice, decimal discount, decimal price, byte batchNo, System.Guid orderId,  System.Guid productID, System.Guid employeeId, string uuid,string pricecode,string dishName,string failureMessage)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    OrderDishStatus status = OrderDishStatus.未送;

                    if(num<0)
                    {
                        status = OrderDishStatus.退菜;
                    }
                    else
                    {
                        status = OrderDishStatus.未送;
                    }

                   // The status goes in as its byte code, to match the TinyInt column.
                   int  result  = db.OrderDishAdd(orderDishId, num, spec, unitPrice, discount, price, batchNo, orderId,  productID, employeeId, uuid,(byte)status,pricecode,dishName,failureMessage);
                   // A result of 0 from the data-context call is the only value treated as
                   // success; this check recurs in every method below that calls one.
                   if (result == 0)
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
                // SetError gets an empty message and the exception, and the caller sees only
                // false.
                SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// Same as Add, except that a negative num gets 退菜未送 (7) instead of 退菜 (8). For example,
        /// num = -2 is stored with code 7 and num = 3 with code 1.
        /// </summary>
        public bool AddOem(ref System.Nullable<System.Guid> orderDishId, decimal num, string spec, decimal unitPrice, decimal discount, decimal price, byte batchNo, System.Guid orderId, System.Guid productID, System.Guid employeeId, string uuid, string pricecode, string dishName, string failureMessage)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    OrderDishStatus status = OrderDishStatus.未送;

                    if (num < 0)
                    {
                        status = OrderDishStatus.退菜未送;
                    }
                    else
                    {
                        status = OrderDishStatus.未送;
                    }

                    int result = db.OrderDishAdd(orderDishId, num, spec, unitPrice, discount, price, batchNo, orderId, productID, employeeId, uuid, (byte)status, pricecode, dishName, failureMessage);
                    if (result == 0)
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
        /// Inserts a line with a status chosen by the caller, plus a unit, through
        /// OrderDishAddSended. No sign check is made, so the caller's status is stored as given.
        /// </summary>
        public bool AddSended(ref System.Nullable<System.Guid> orderDishId, decimal num, string spec, decimal unitPrice, decimal discount, decimal price, byte batchNo, System.Guid orderId, System.Guid productID, System.Guid employeeId, string uuid,string unit,OrderDishStatus status,string pricecode,string dishName,string failureMessage)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // orderDishId is passed by ref here, so any value the call writes back reaches
                    // the caller's variable.
                    int result = db.OrderDishAddSended(ref orderDishId, num, spec, unitPrice, discount, price, batchNo, orderId, productID, employeeId, uuid,(byte)status,unit,pricecode,dishName,failureMessage);
                    if (result == 0)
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
                // Unlike the other methods, this one stores the full exception text in
                // ErrorMessage instead of calling SetError.
                this.ErrorMessage=ex.ToString();
                return false;
            }
        }

        public bool Add(decimal num, string code, string unit, string udid, System.Guid employeeId)
        {
            try
            {
                using (new dbDataContext(ConnectString))
                {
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
        /// Passes the id to OrderDishCancel. It returns true only on a result of 0 and false on any
        /// other result or exception.
        /// </summary>
        public bool Cancel(System.Guid orderDishId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishCancel(orderDishId);
                    if (result == 0)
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
        /// Deletes by id through OrderDishDelete, not through the change tracker, so entities
        /// already loaded elsewhere are not updated.
        /// </summary>
        public bool Delete(System.Guid orderDishId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishDelete(orderDishId);
                    if (result == 0)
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
        /// Soft-deletes by dish number. It finds the order's rows in the highest batch whose
        /// product has ProductNo equal to dishNo, sets their Status to 删除 (0) and submits. For
        /// example, in an order with batches 1, 2 and 3, only batch-3 rows are searched, so the
        /// same dish in batch 1 is left alone.
        /// </summary>
        public bool Delete(Guid orderId,string dishNo)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    System.Data.Linq.Table<OrderDish> query = db.OrderDish;
                    // The subquery takes the maximum BatchNo for the order on the server. The
                    // anonymous-type Contains matches on ProductId alone, because both sides
                    // project only that member.
                    System.Linq.IQueryable<OrderDish> q=
                    query.Where(x => (x.BatchNo ==
(int)(from y in db.OrderDish where y.OrderId == orderId select y.BatchNo).Max()
) && (x.OrderId == orderId)
&& (from product in db.Product where product.ProductNo == dishNo select new { product.ProductId }).Contains(new { x.ProductId }));
                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one does. Either way the catch returns false, so true means exactly one row
                    // was changed and saved.
                    q.SingleOrDefault().Status = (byte)OrderDishStatus.删除;                      
                    // SubmitChanges sends the tracked Status change as an UPDATE; without it the
                    // edit would stay in memory and disappear with the context.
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
        
        /// <summary>
        /// Removes by order, dish Guid and batch number through OrderDishDeleteByBatchNo.
        /// </summary>
        public bool Delete(System.Guid orderId, System.Guid dishId, int batchNo)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishDeleteByBatchNo(orderId, dishId, batchNo);
                    if (result == 0)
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
        /// Returns the order's visible lines (Status &gt; 0). ToList runs the query before the
        /// context is disposed, so the entities stay usable after the using block. Any exception is
        /// rethrown here instead of becoming false or null.
        /// </summary>
        public List<OrderDish> List(Guid? orderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    IQueryable<OrderDish> orderdishQuery = db.OrderDish.Where(x => x.OrderId == orderId && x.Status > 0);
                    return orderdishQuery.ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same filter over the viewOrderDishDevice view. On an exception it calls
        /// SetError and returns null, so callers must tell null (failure) apart from an empty list
        /// (no rows).
        /// </summary>
        public List<viewOrderDishDevice> ListDishDevice(Guid? orderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    IQueryable<viewOrderDishDevice> orderdishQuery = db.viewOrderDishDevice.Where(x => x.OrderId == orderId && x.Status > 0);
                    if (orderdishQuery != null)
                    {
                        return orderdishQuery.ToList();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// Adds a LanguageId filter to the Status and order filters on viewOrderDish. The context
        /// here is created outside a using block.
        /// </summary>
        public List<viewOrderDish> ListOrderDish(Guid orderId, string languageId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                IQueryable<viewOrderDish> orderdishQuery = db.viewOrderDish.Where(x => x.OrderId == orderId && x.Status > 0&&x.LanguageId==languageId);
                if (orderdishQuery != null)
                {
                    return orderdishQuery.ToList();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// Fills this instance from the row with the given id and Status &gt; 0, and returns false
        /// when no such row exists or an error occurs. It copies the key, ID, quantity, times,
        /// spec, unit price, discount, status, batch, rank and the four foreign keys. Price, Unit,
        /// PrintStatus, PriceCode, DishName and FailureMessage keep their previous values.
        /// </summary>
        public bool Load(Guid orderDishId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    IQueryable<OrderDish> orderdishQuery = db.OrderDish.Where(x => x.OrderDishId == orderDishId && x.Status > 0);
                    if (orderdishQuery.SingleOrDefault() != null)
                    {
                        // Each value goes through its property setter, so the change events fire
                        // for every field that differs from what this instance held.
                        OrderDishId = orderdishQuery.SingleOrDefault().OrderDishId;
                        ID = orderdishQuery.SingleOrDefault().ID;
                        Num = orderdishQuery.SingleOrDefault().Num;
                        CheckInTime = orderdishQuery.SingleOrDefault().CheckInTime;
                        ServeTime = orderdishQuery.SingleOrDefault().ServeTime;
                        Spec = orderdishQuery.SingleOrDefault().Spec;
                        UnitPrice = orderdishQuery.SingleOrDefault().UnitPrice;
                        Discount = orderdishQuery.SingleOrDefault().Discount;
                        Status = orderdishQuery.SingleOrDefault().Status;
                        BatchNo = orderdishQuery.SingleOrDefault().BatchNo;
                        Rank = orderdishQuery.SingleOrDefault().Rank;
                        // The foreign-key setters throw if this instance's matching reference was
                        // loaded or assigned earlier; on a fresh service instance they are still
                        // empty.
                        OrderId = orderdishQuery.SingleOrDefault().OrderId;
                        ProductId = orderdishQuery.SingleOrDefault().ProductId;
                        EmployeeId = orderdishQuery.SingleOrDefault().EmployeeId;
                        DeviceId = orderdishQuery.SingleOrDefault().DeviceId;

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
        /// Passes the id to OrderDishServed; only a result of 0 counts as success.
        /// </summary>
        public bool Served(System.Guid orderDishId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishServed(orderDishId);
                    if (result == 0)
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
        /// Passes the new quantity, prices, name and spec for one dish id to OrderDishUpdate.
        /// </summary>
        public bool Update(System.Guid orderDishId, decimal num, decimal price, decimal unitPrice, decimal discount,string name,string spec)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishUpdate(orderDishId, num, price, discount, unitPrice, name, spec);
                    if (result == 0)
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
        /// Takes an order id, not a dish id, and calls OrderDishUpdateDoPrint for that whole order.
        /// </summary>
        public bool DoPrint(System.Guid orderid)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishUpdateDoPrint(orderid);
                    if (result == 0)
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
        /// Passes the order, product, employee, batch, rank and uuid values to
        /// OrderDishUpdateByBatchNo, instead of an OrderDishId, to update a line.
        /// </summary>
        public bool Update(decimal num, DateTime? serveTime, string spec, decimal unitPrice, decimal discount, decimal price, byte batchNo, byte rank, System.Guid orderId, System.Guid productID, System.Guid employeeId, string uuid)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    int result = db.OrderDishUpdateByBatchNo(num, serveTime, spec, unitPrice, discount, price, batchNo, rank, orderId, productID, employeeId, uuid);
                    if (result == 0)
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
    }
}
