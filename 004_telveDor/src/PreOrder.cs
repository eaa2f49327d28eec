/*
 * Maps rows of the dbo.PreOrder table to a LINQ to SQL entity and adds methods that write, filter
 * and load those rows. Each mapped property raises PropertyChanging before and PropertyChanged
 * after a real change, so a DataContext can track edits. The Employee and Device references and
 * the PreOrderDish set keep both sides of each relation in step through their setters and
 * attach/detach callbacks. Every method in the region opens its own dbDataContext from the
 * inherited ConnectString and calls a context method or runs a query. Each of these methods turns
 * an exception into a false or null result after recording the error, and Load and Exists copy a
 * found row onto the current instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// The entity is bound to dbo.PreOrder, and each Column attribute below names the private field
    /// that LINQ to SQL reads and writes directly when loading rows.
    /// </summary>
    [Table(Name = "dbo.PreOrder")]
    public class PreOrder : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is sent on every PropertyChanging, so no
        /// per-change allocation is made and listeners learn only that some property is about to
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private Guid _PreOrderId;
        private string _GuestName;
        private string _GuestMobile;
        private int _GuestNum;
        private DateTime _ArriveTime;
        private decimal _TotalPrice;
        private string _Remark;
        private DateTime _CheckInTime;
        private int _ID;
        private byte _Status;
        private Guid _EmployeeId;
        private Guid _DeviceId;
        private byte _ProcessStatus;
        private string _ProcessComment;
        private int _PrintCount;
        /// <summary>
        /// The dish rows that point back to this order through PreOrderId, kept in sync by
        /// attach_PreOrderDish and detach_PreOrderDish.
        /// </summary>
        private EntitySet<PreOrderDish> _PreOrderDish;
        /// <summary>
        /// Holds the related Employee; HasLoadedOrAssignedValue on this ref decides whether
        /// EmployeeId may still be changed directly.
        /// </summary>
        private EntityRef<Employee> _Employee;
        private EntityRef<Device> _Device;

        public PreOrder()
        {
            // The two callbacks run whenever a dish is added to or removed from the set, so the
            // dish's own PreOrder reference always matches the set it is in.
            this._PreOrderDish = new EntitySet<PreOrderDish>(new Action<PreOrderDish>(this.attach_PreOrderDish), new Action<PreOrderDish>(this.detach_PreOrderDish));
            this._Employee = default(EntityRef<Employee>);
            this._Device = default(EntityRef<Device>);
        }

        /// <summary>
        /// Primary key, so a query filtered on PreOrderId matches at most one row, which is what
        /// SingleOrDefault in Load and Exists relies on.
        /// </summary>
        [Column(Storage = "_PreOrderId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid PreOrderId
        {
            get { return this._PreOrderId; }
            set
            {
                if (this._PreOrderId != value)
                {
                    this.SendPropertyChanging();
                    this._PreOrderId = value;
                    this.SendPropertyChanged("PreOrderId");
                }
            }
        }

        /// <summary>
        /// NOT NULL with CanBeNull false, so a null GuestName is rejected when changes are
        /// submitted; the column holds at most 20 characters.
        /// </summary>
        [Column(Storage = "_GuestName", DbType = "NVarChar(20) NOT NULL", CanBeNull = false)]
        public string GuestName
        {
            get { return this._GuestName; }
            set
            {
                if (this._GuestName != value)
                {
                    this.SendPropertyChanging();
                    this._GuestName = value;
                    this.SendPropertyChanged("GuestName");
                }
            }
        }

        /// <summary>
        /// Stored as VarChar(20); List matches it with a substring test on the mobile argument.
        /// </summary>
        [Column(Storage = "_GuestMobile", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string GuestMobile
        {
            get { return this._GuestMobile; }
            set
            {
                if (this._GuestMobile != value)
                {
                    this.SendPropertyChanging();
                    this._GuestMobile = value;
                    this.SendPropertyChanged("GuestMobile");
                }
            }
        }

        [Column(Storage = "_GuestNum", DbType = "Int NOT NULL")]
        public int GuestNum
        {
            get { return this._GuestNum; }
            set
            {
                if (this._GuestNum != value)
                {
                    this.SendPropertyChanging();
                    this._GuestNum = value;
                    this.SendPropertyChanged("GuestNum");
                }
            }
        }

        [Column(Storage = "_ArriveTime", DbType = "DateTime NOT NULL")]
        public DateTime ArriveTime
        {
            get { return this._ArriveTime; }
            set
            {
                if (this._ArriveTime != value)
                {
                    this.SendPropertyChanging();
                    this._ArriveTime = value;
                    this.SendPropertyChanged("ArriveTime");
                }
            }
        }

        /// <summary>
        /// Decimal(10,2) allows values up to 99,999,999.99 with two places after the point.
        /// </summary>
        [Column(Storage = "_TotalPrice", DbType = "Decimal(10,2) NOT NULL")]
        public decimal TotalPrice
        {
            get { return this._TotalPrice; }
            set
            {
                if (this._TotalPrice != value)
                {
                    this.SendPropertyChanging();
                    this._TotalPrice = value;
                    this.SendPropertyChanged("TotalPrice");
                }
            }
        }

        /// <summary>
        /// Nullable column, unlike GuestName and GuestMobile, so null is a valid value here.
        /// </summary>
        [Column(Storage = "_Remark", DbType = "NVarChar(500)")]
        public string Remark
        {
            get { return this._Remark; }
            set
            {
                if (this._Remark != value)
                {
                    this.SendPropertyChanging();
                    this._Remark = value;
                    this.SendPropertyChanged("Remark");
                }
            }
        }

        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public DateTime CheckInTime
        {
            get { return this._CheckInTime; }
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
        /// The database assigns this identity value, and AutoSync.Always reads it back into the
        /// field after inserts and updates.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int ID
        {
            get { return this._ID; }
            set
            {
                if (this._ID != value)
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// List, Load and Exists only consider rows whose Status is above 0; a row with Status 0
        /// counts as not found.
        /// </summary>
        [Column(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status
        {
            get { return this._Status; }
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
        /// Foreign key to Employee; it can only be set directly while the Employee reference is
        /// neither loaded nor assigned.
        /// </summary>
        [Column(Storage = "_EmployeeId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid EmployeeId
        {
            get { return this._EmployeeId; }
            set
            {
                if (this._EmployeeId != value)
                {
                    // Once the reference holds an entity, changing the id alone would leave id and
                    // entity disagreeing, so the setter throws and the Employee property must be
                    // used instead.
                    if (this._Employee.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EmployeeId = value;
                    this.SendPropertyChanged("EmployeeId");
                }
            }
        }

        [Column(Storage = "_DeviceId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid DeviceId
        {
            get { return this._DeviceId; }
            set
            {
                if (this._DeviceId != value)
                {
                    // Same rule as EmployeeId: the id cannot diverge from a Device that is already
                    // loaded or assigned.
                    if (this._Device.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DeviceId = value;
                    this.SendPropertyChanged("DeviceId");
                }
            }
        }

        /// <summary>
        /// List treats ProcessStatus 1 specially: such rows pass its time filters unconditionally.
        /// </summary>
        [Column(Storage = "_ProcessStatus", DbType = "TinyInt NOT NULL")]
        public byte ProcessStatus
        {
            get { return this._ProcessStatus; }
            set
            {
                if (this._ProcessStatus != value)
                {
                    this.SendPropertyChanging();
                    this._ProcessStatus = value;
                    this.SendPropertyChanged("ProcessStatus");
                }
            }
        }

        [Column(Storage = "_ProcessComment", DbType = "NVarChar(1000)")]
        public string ProcessComment
        {
            get { return this._ProcessComment; }
            set
            {
                if (this._ProcessComment != value)
                {
                    this.SendPropertyChanging();
                    this._ProcessComment = value;
                    this.SendPropertyChanged("ProcessComment");
                }
            }
        }

        /// <summary>
        /// Kept as a plain counter column; nothing in this class changes it apart from the setter
        /// and Load or Exists.
        /// </summary>
        [Column(Storage = "_PrintCount", DbType = "Int NOT NULL")]
        public int PrintCount
        {
            get { return this._PrintCount; }
            set
            {
                if (this._PrintCount != value)
                {
                    this.SendPropertyChanging();
                    this._PrintCount = value;
                    this.SendPropertyChanged("PrintCount");
                }
            }
        }

        [Association(Name = "PreOrder_PreOrderDish", Storage = "_PreOrderDish", ThisKey = "PreOrderId", OtherKey = "PreOrderId")]
        public EntitySet<PreOrderDish> PreOrderDish
        {
            get { return this._PreOrderDish; }
            // Assign replaces the set's contents with the given items rather than swapping the
            // EntitySet object, so the attach and detach callbacks still fire.
            set { this._PreOrderDish.Assign(value); }
        }

        /// <summary>
        /// Setting this reference also moves the order between the old and new employee's PreOrder
        /// sets and copies the key into EmployeeId.
        /// </summary>
        [Association(Name = "Employee_PreOrder", Storage = "_Employee", ThisKey = "EmployeeId", OtherKey = "EmployeeId", IsForeignKey = true)]
        public Employee Employee
        {
            get { return this._Employee.Entity; }
            set
            {
                Employee previousValue = this._Employee.Entity;
                // The second test lets a first assignment go through even when both old and new
                // values are null, which marks the reference as assigned.
                if (previousValue != value || !this._Employee.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove so that, if the removal reenters
                        // this setter, previousValue is null there and the branch does not run
                        // twice.
                        this._Employee.Entity = null;
                        previousValue.PreOrder.Remove(this);
                    }
                    this._Employee.Entity = value;
                    if (value != null)
                    {
                        value.PreOrder.Add(this);
                        // The key is written to the field, not the EmployeeId property, because
                        // that property would throw now that the reference has a value.
                        this._EmployeeId = value.EmployeeId;
                    }
                    else
                    {
                        // With no employee the key falls back to Guid.Empty, which the NOT NULL
                        // column still accepts.
                        this._EmployeeId = default(Guid);
                    }
                    this.SendPropertyChanged("Employee");
                }
            }
        }

        /// <summary>
        /// Same two-sided bookkeeping as Employee, applied to Device, its PreOrder set and
        /// DeviceId.
        /// </summary>
        [Association(Name = "Device_PreOrder", Storage = "_Device", ThisKey = "DeviceId", OtherKey = "DeviceId", IsForeignKey = true)]
        public Device Device
        {
            get { return this._Device.Entity; }
            set
            {
                Device previousValue = this._Device.Entity;
                if (previousValue != value || !this._Device.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Device.Entity = null;
                        previousValue.PreOrder.Remove(this);
                    }
                    this._Device.Entity = value;
                    if (value != null)
                    {
                        value.PreOrder.Add(this);
                        // The field is set directly for the same reason as in the Employee setter:
                        // the DeviceId setter would throw once the reference is assigned.
                        this._DeviceId = value.DeviceId;
                    }
                    else
                    {
                        this._DeviceId = default(Guid);
                    }
                    this.SendPropertyChanged("Device");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before every field write so a tracking DataContext can take its snapshot of the
        /// old values first.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the write, with the property's name, so bound listeners can refresh that
        /// one value.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a dish is added to PreOrderDish; pointing the dish at this order keeps the
        /// relation consistent from both sides.
        /// </summary>
        private void attach_PreOrderDish(PreOrderDish entity)
        {
            this.SendPropertyChanging();
            entity.PreOrder = this;
        }

        /// <summary>
        /// Runs when a dish is removed; clearing the dish's reference detaches it from this order.
        /// </summary>
        private void detach_PreOrderDish(PreOrderDish entity)
        {
            this.SendPropertyChanging();
            entity.PreOrder = null;
        }

        #region visulize interface
        /// <summary>
        /// Passes the values straight to the context's PreOrderAdd and reports success only when it
        /// returns 0; any other result gives false without setting an error.
        /// </summary>
        public bool Add(Guid preOrderId, string guestName, string guestMobile, int guestNum, DateTime? arriveTime,
            decimal totalPrice, string remark, Guid employeeId, Guid deviceId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                return dc.PreOrderAdd(preOrderId, guestName, guestMobile, guestNum, arriveTime, totalPrice, remark,
                    employeeId, deviceId) == 0 ? true : false;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, which go through SetError, Add stores the full
                // exception text in ErrorMessage.
                this.ErrorMessage = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// Same contract as Add but calls PreOrderUpdate: 0 means true, anything else or an
        /// exception means false.
        /// </summary>
        public bool Update(Guid preOrderId, string guestName, string guestMobile, int guestNum, DateTime? arriveTime,
            decimal totalPrice, string remark, Guid employeeId, Guid deviceId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                return dc.PreOrderUpdate(preOrderId, guestName, guestMobile, guestNum, arriveTime,
                    totalPrice, remark, employeeId, deviceId) == 0 ? true : false;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// Forwards the operate code and comment for one order to PreOrderOperate; a return of 0 is
        /// success.
        /// </summary>
        public bool Operate(Guid preOrderId, byte operate, string comment)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                return dc.PreOrderOperate(preOrderId, operate, comment) == 0 ? true : false;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// Returns matching orders, newest first, or null when the query throws; type "1" filters
        /// on CheckInTime and any other type filters on ArriveTime.
        /// </summary>
        public List<PreOrder> List(string mobile, DateTime dt, string type)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                List<PreOrder> preOrders = new List<PreOrder>();
                // For type "1", a row whose ProcessStatus is not 1 is kept only if CheckInTime is
                // later than dt; for example dt 10:00 and CheckInTime 11:00 gives a Compare result
                // below 0, so the row is kept.
                if (type == "1")
                {
                    // The mobile value "00000000000" turns off the phone filter, so every row with
                    // Status above 0 is a candidate.
                    preOrders = (from x in dc.PreOrder
                                 where (x.GuestMobile.Contains(mobile) || mobile == "00000000000") &&
                                 x.Status > 0 && (x.ProcessStatus == 1 ||
                                 (x.ProcessStatus != 1 && DateTime.Compare(dt, x.CheckInTime) < 0))
                                 select x).OrderByDescending(x => x.CheckInTime).ToList();
                }
                else
                {
                    // A row whose ProcessStatus is not 1 needs an ArriveTime between now and dt;
                    // with now at 09:00 and dt at 18:00, an ArriveTime of 12:00 passes, while
                    // 08:00 or 19:00 does not.
                    preOrders = (from x in dc.PreOrder
                                 where (x.GuestMobile.Contains(mobile) || mobile == "00000000000") &&
                                 x.Status > 0 && (x.ProcessStatus == 1 || (x.ProcessStatus != 1 &&
                                 DateTime.Compare(dt, x.ArriveTime) > 0 &&
                                 DateTime.Compare(DateTime.Now, x.ArriveTime) < 0))
                                 select x).OrderByDescending(x => x.ArriveTime).ToList();
                }
                // ToList never returns null, so the first branch is the one taken and it returns a
                // new copy of the list.
                if (preOrders != null)
                {
                    return preOrders.ToList();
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
        /// Fills this instance from the row with the given key and Status above 0; returns false
        /// when there is none or when the query throws.
        /// </summary>
        public bool Load(Guid preOrderId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                // The query is only defined here; each SingleOrDefault call below runs it against
                // the database again.
                var query = from x in dc.PreOrder
                            where x.PreOrderId == preOrderId && x.Status > 0
                            select x;
                // SingleOrDefault would throw on more than one match, but the primary key filter
                // allows at most one.
                if (query.SingleOrDefault() != null)
                {
                    // Values go through the public setters, so each real change raises the change
                    // events as if set by a caller.
                    this.PreOrderId = query.SingleOrDefault().PreOrderId;
                    this.GuestName = query.SingleOrDefault().GuestName;
                    this.GuestMobile = query.SingleOrDefault().GuestMobile;
                    this.GuestNum = query.SingleOrDefault().GuestNum;
                    this.ArriveTime = query.SingleOrDefault().ArriveTime;
                    this.TotalPrice = query.SingleOrDefault().TotalPrice;
                    this.Remark = query.SingleOrDefault().Remark;
                    this.CheckInTime = query.SingleOrDefault().CheckInTime;
                    this.ID = query.SingleOrDefault().ID;
                    this.Status = query.SingleOrDefault().Status;
                    // On a newly built instance the Employee reference is unassigned, so this
                    // setter does not throw; the same holds for DeviceId.
                    this.EmployeeId = query.SingleOrDefault().EmployeeId;
                    this.DeviceId = query.SingleOrDefault().DeviceId;
                    this.ProcessStatus = query.SingleOrDefault().ProcessStatus;
                    this.ProcessComment = query.SingleOrDefault().ProcessComment;
                    this.PrintCount = query.SingleOrDefault().PrintCount;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// Performs the same lookup and copy as Load, so a true result also overwrites this
        /// instance's fields with the stored row.
        /// </summary>
        public bool Exists(Guid preOrderId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                var query = from x in dc.PreOrder
                            where x.PreOrderId == preOrderId && x.Status > 0
                            select x;
                if (query.SingleOrDefault() != null)
                {
                    this.PreOrderId = query.SingleOrDefault().PreOrderId;
                    this.GuestName = query.SingleOrDefault().GuestName;
                    this.GuestMobile = query.SingleOrDefault().GuestMobile;
                    this.GuestNum = query.SingleOrDefault().GuestNum;
                    this.ArriveTime = query.SingleOrDefault().ArriveTime;
                    this.TotalPrice = query.SingleOrDefault().TotalPrice;
                    this.Remark = query.SingleOrDefault().Remark;
                    this.CheckInTime = query.SingleOrDefault().CheckInTime;
                    this.ID = query.SingleOrDefault().ID;
                    this.Status = query.SingleOrDefault().Status;
                    this.EmployeeId = query.SingleOrDefault().EmployeeId;
                    this.DeviceId = query.SingleOrDefault().DeviceId;
                    this.ProcessStatus = query.SingleOrDefault().ProcessStatus;
                    this.ProcessComment = query.SingleOrDefault().ProcessComment;
                    this.PrintCount = query.SingleOrDefault().PrintCount;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A query failure is recorded through SetError and reported as false, the same
                // result as a missing row.
                this.SetError("", ex);
                return false;
            }
        }
        #endregion
    }
}
