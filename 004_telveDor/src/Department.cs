/*
 * Maps the dbo.Department table as a LINQ to SQL entity and adds data-access methods to the same
 * class. The mapped properties raise PropertyChanging before each real change and PropertyChanged
 * after it, so a DataContext can track edits. The twelve child EntitySets call back into attach
 * and detach methods that set each child's Department reference. The data methods each open a
 * fresh dbDataContext from ConnectString, which the string constructor fills, then call stored
 * procedures or query viewDepartment, Department and Device, filtering on Status > 0. Add inserts
 * through a stored procedure and then, in up to two further submits, sets the parent's Depth to 1
 * and writes the new row's dotted GlobalPath built by GetGlobalPath. Failures go to SetError and
 * come back as false, null, "" or Guid.Empty, except in Delete, which rethrows.
 */
namespace telveDor {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Department")]
	public partial class Department : Base, INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance with an empty property name is raised for every change. Listeners of
		/// PropertyChanging, such as the DataContext change tracker, learn only that this entity is
		/// about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _DepartmentID;
		
		/// <summary>
		/// Identity column filled by the database. Add reads it from a fresh query of the inserted
		/// row to build GlobalPath.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Nullable key of the parent department. Null marks a top-level department, which
		/// List(Guid?, string) looks up with an explicit null comparison.
		/// </summary>
		private System.Nullable<System.Guid> _ParentID;
		
		private int _EmployeeNum;
		
		private int _iPadNum;
		
		/// <summary>
		/// Add passes the caller's depth to the insert procedure and afterwards sets the parent's
		/// Depth to 1; no other code here writes it.
		/// </summary>
		private int _Depth;
		
		private int _OrderFlag;
		
		/// <summary>
		/// Dot-separated chain of five-digit zero-padded IDs composed in Add, e.g. "00003.00042"
		/// for department ID 42 under ID 3.
		/// </summary>
		private string _GlobalPath;
		
		private System.DateTime _CheckInTime;
		
		/// <summary>
		/// Every query in this class keeps only rows with Status &gt; 0, so rows at 0 are treated
		/// as absent, including by Delete's child check.
		/// </summary>
		private byte _Status;
		
		private string _Tel;
		
		private string _Code;
		
		/// <summary>
		/// Child collection. Its EntitySet is created in the parameterless constructor with attach
		/// and detach callbacks, so both ends of the link stay consistent.
		/// </summary>
		private EntitySet<Employee> _Employee;
		
		private EntitySet<Ad> _Ad;
		
		private EntitySet<Area> _Area;
		
		private EntitySet<DepartmentEx> _DepartmentEx;
		
		private EntitySet<DepartmentMenuBook> _DepartmentMenuBook;
		
		private EntitySet<GuestRequest> _GuestRequest;
		
		private EntitySet<ProductType> _ProductType;
		
		private EntitySet<TableBox> _TableBox;
		
		private EntitySet<WelcomePage> _WelcomePage;
		
		private EntitySet<GuestRequestCatalog> _GuestRequestCatalog;
		
		private EntitySet<DepartmentProduct> _DepartmentProduct;
		
		private EntitySet<Device> _Device;
		
    #region 扩展方法定义
		/// <summary>
		/// Partial hooks. A hook with no implementing body elsewhere in the partial class is a call
		/// that does nothing, so the setters can call them unconditionally. The Changing hooks
		/// receive the new value before the field is written.
		/// </summary>
		partial void OnCreated();
		partial void OnDepartmentIDChanging(System.Guid value);
		partial void OnDepartmentIDChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnParentIDChanging(System.Nullable<System.Guid> value);
		partial void OnParentIDChanged();
		partial void OnEmployeeNumChanging(int value);
		partial void OnEmployeeNumChanged();
		partial void OniPadNumChanging(int value);
		partial void OniPadNumChanged();
		partial void OnDepthChanging(int value);
		partial void OnDepthChanged();
		partial void OnOrderFlagChanging(int value);
		partial void OnOrderFlagChanged();
		partial void OnGlobalPathChanging(string value);
		partial void OnGlobalPathChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnTelChanging(string value);
		partial void OnTelChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
    #endregion
		
    #region 构造函数
		/// <summary>
		/// Builds each child EntitySet with the pair of callbacks that run when an entity is added
		/// to or removed from that set. OnCreated runs last, so a hook sees fully initialized sets.
		/// </summary>
		public Department()
		{
			this._Employee = new EntitySet<Employee>(new Action<Employee>(this.attach_Employee), new Action<Employee>(this.detach_Employee));
			this._Ad = new EntitySet<Ad>(new Action<Ad>(this.attach_Ad), new Action<Ad>(this.detach_Ad));
			this._Area = new EntitySet<Area>(new Action<Area>(this.attach_Area), new Action<Area>(this.detach_Area));
			this._DepartmentEx = new EntitySet<DepartmentEx>(new Action<DepartmentEx>(this.attach_DepartmentEx), new Action<DepartmentEx>(this.detach_DepartmentEx));
			this._DepartmentMenuBook = new EntitySet<DepartmentMenuBook>(new Action<DepartmentMenuBook>(this.attach_DepartmentMenuBook), new Action<DepartmentMenuBook>(this.detach_DepartmentMenuBook));
			this._GuestRequest = new EntitySet<GuestRequest>(new Action<GuestRequest>(this.attach_GuestRequest), new Action<GuestRequest>(this.detach_GuestRequest));
			this._ProductType = new EntitySet<ProductType>(new Action<ProductType>(this.attach_ProductType), new Action<ProductType>(this.detach_ProductType));
			this._TableBox = new EntitySet<TableBox>(new Action<TableBox>(this.attach_TableBox), new Action<TableBox>(this.detach_TableBox));
			this._WelcomePage = new EntitySet<WelcomePage>(new Action<WelcomePage>(this.attach_WelcomePage), new Action<WelcomePage>(this.detach_WelcomePage));
			this._GuestRequestCatalog = new EntitySet<GuestRequestCatalog>(new Action<GuestRequestCatalog>(this.attach_GuestRequestCatalog), new Action<GuestRequestCatalog>(this.detach_GuestRequestCatalog));
			this._DepartmentProduct = new EntitySet<DepartmentProduct>(new Action<DepartmentProduct>(this.attach_DepartmentProduct), new Action<DepartmentProduct>(this.detach_DepartmentProduct));
			this._Device = new EntitySet<Device>(new Action<Device>(this.attach_Device), new Action<Device>(this.detach_Device));
			OnCreated();
		}

    #endregion

		
		/// <summary>
		/// Primary key and the ThisKey of every association below. Children match on it through
		/// their DepartmentID or DepartmentId column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				// Setter pattern shared by every scalar property. Nothing happens when the value
				// is equal, so assigning the same value again raises no events. Otherwise the
				// order is hook, PropertyChanging, write, PropertyChanged, hook. PropertyChanging
				// must fire before the write so the tracker can keep the old value.
				if ((this._DepartmentID != value))
				{
					this.OnDepartmentIDChanging(value);
					this.SendPropertyChanging();
					this._DepartmentID = value;
					this.SendPropertyChanged("DepartmentID");
					this.OnDepartmentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always refreshes ID from the database after insert and update, and
		/// IsDbGenerated means a value set here is not sent on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The != test compares nullable Guids, so going from null to a value, or back to null,
		/// counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.OnParentIDChanging(value);
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
					this.OnParentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeNum", DbType="Int NOT NULL")]
		public int EmployeeNum
		{
			get
			{
				return this._EmployeeNum;
			}
			set
			{
				if ((this._EmployeeNum != value))
				{
					this.OnEmployeeNumChanging(value);
					this.SendPropertyChanging();
					this._EmployeeNum = value;
					this.SendPropertyChanged("EmployeeNum");
					this.OnEmployeeNumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iPadNum", DbType="Int NOT NULL")]
		public int iPadNum
		{
			get
			{
				return this._iPadNum;
			}
			set
			{
				if ((this._iPadNum != value))
				{
					this.OniPadNumChanging(value);
					this.SendPropertyChanging();
					this._iPadNum = value;
					this.SendPropertyChanged("iPadNum");
					this.OniPadNumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Depth", DbType="Int NOT NULL")]
		public int Depth
		{
			get
			{
				return this._Depth;
			}
			set
			{
				if ((this._Depth != value))
				{
					this.OnDepthChanging(value);
					this.SendPropertyChanging();
					this._Depth = value;
					this.SendPropertyChanged("Depth");
					this.OnDepthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderFlag", DbType="Int NOT NULL")]
		public int OrderFlag
		{
			get
			{
				return this._OrderFlag;
			}
			set
			{
				if ((this._OrderFlag != value))
				{
					this.OnOrderFlagChanging(value);
					this.SendPropertyChanging();
					this._OrderFlag = value;
					this.SendPropertyChanged("OrderFlag");
					this.OnOrderFlagChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(1000) bounds the path. The first level takes five characters and each further
		/// level six (a dot plus five digits), so at most 166 levels fit: 5 + 6 × 165 = 995.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GlobalPath", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string GlobalPath
		{
			get
			{
				return this._GlobalPath;
			}
			set
			{
				if ((this._GlobalPath != value))
				{
					this.OnGlobalPathChanging(value);
					this.SendPropertyChanging();
					this._GlobalPath = value;
					this.SendPropertyChanged("GlobalPath");
					this.OnGlobalPathChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckInTime", DbType="DateTime NOT NULL")]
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
					this.OnCheckInTimeChanging(value);
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
					this.OnCheckInTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as TinyInt, so 0 to 255. The queries below compare it with &gt; 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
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
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tel", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Tel
		{
			get
			{
				return this._Tel;
			}
			set
			{
				if ((this._Tel != value))
				{
					this.OnTelChanging(value);
					this.SendPropertyChanging();
					this._Tel = value;
					this.SendPropertyChanged("Tel");
					this.OnTelChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20). GetDepartmentCodeByDeviceNo returns this value for the department that
		/// owns a device.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The getter returns the live EntitySet. The setter calls Assign, which replaces the set's
		/// contents with the given entities rather than swapping the instance, so the attach and
		/// detach callbacks run for entities added and removed. Every collection property below
		/// works the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Employee", Storage="_Employee", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<Employee> Employee
		{
			get
			{
				return this._Employee;
			}
			set
			{
				this._Employee.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Ad", Storage="_Ad", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<Ad> Ad
		{
			get
			{
				return this._Ad;
			}
			set
			{
				this._Ad.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Area", Storage="_Area", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<Area> Area
		{
			get
			{
				return this._Area;
			}
			set
			{
				this._Area.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_DepartmentEx", Storage="_DepartmentEx", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<DepartmentEx> DepartmentEx
		{
			get
			{
				return this._DepartmentEx;
			}
			set
			{
				this._DepartmentEx.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_DepartmentMenuBook", Storage="_DepartmentMenuBook", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<DepartmentMenuBook> DepartmentMenuBook
		{
			get
			{
				return this._DepartmentMenuBook;
			}
			set
			{
				this._DepartmentMenuBook.Assign(value);
			}
		}
		
		/// <summary>
		/// OtherKey is DepartmentId here, as for ProductType and GuestRequestCatalog, so those
		/// child types expose the foreign key under that spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_GuestRequest", Storage="_GuestRequest", ThisKey="DepartmentID", OtherKey="DepartmentId")]
		public EntitySet<GuestRequest> GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				this._GuestRequest.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_ProductType", Storage="_ProductType", ThisKey="DepartmentID", OtherKey="DepartmentId")]
		public EntitySet<ProductType> ProductType
		{
			get
			{
				return this._ProductType;
			}
			set
			{
				this._ProductType.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_TableBox", Storage="_TableBox", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<TableBox> TableBox
		{
			get
			{
				return this._TableBox;
			}
			set
			{
				this._TableBox.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_WelcomePage", Storage="_WelcomePage", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<WelcomePage> WelcomePage
		{
			get
			{
				return this._WelcomePage;
			}
			set
			{
				this._WelcomePage.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_GuestRequestCatalog", Storage="_GuestRequestCatalog", ThisKey="DepartmentID", OtherKey="DepartmentId")]
		public EntitySet<GuestRequestCatalog> GuestRequestCatalog
		{
			get
			{
				return this._GuestRequestCatalog;
			}
			set
			{
				this._GuestRequestCatalog.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_DepartmentProduct", Storage="_DepartmentProduct", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<DepartmentProduct> DepartmentProduct
		{
			get
			{
				return this._DepartmentProduct;
			}
			set
			{
				this._DepartmentProduct.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Device", Storage="_Device", ThisKey="DepartmentID", OtherKey="DepartmentID")]
		public EntitySet<Device> Device
		{
			get
			{
				return this._Device;
			}
			set
			{
				this._Device.Assign(value);
			}
		}

    #region 事件处理方案

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the shared empty-name args. It runs on every setter change and on every attach or
		/// detach, so adding a child also tells listeners this parent is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The null test means nothing is raised while no handler is subscribed. Each call
		/// allocates new args carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    #endregion
		
		/// <summary>
		/// Runs when an Employee is added to the Employee set. It raises PropertyChanging on this
		/// department, then points the child's Department at this instance. Each attach method
		/// below does the same for its type.
		/// </summary>
		private void attach_Employee(Employee entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		/// <summary>
		/// Runs when an Employee is removed from the set and clears the child's Department. Each
		/// detach method below follows the same two steps.
		/// </summary>
		private void detach_Employee(Employee entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_Ad(Ad entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_Ad(Ad entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_Area(Area entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_Area(Area entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_DepartmentEx(DepartmentEx entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_DepartmentEx(DepartmentEx entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_DepartmentMenuBook(DepartmentMenuBook entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_DepartmentMenuBook(DepartmentMenuBook entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_GuestRequest(GuestRequest entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_GuestRequest(GuestRequest entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_ProductType(ProductType entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_ProductType(ProductType entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_TableBox(TableBox entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_TableBox(TableBox entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_WelcomePage(WelcomePage entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_WelcomePage(WelcomePage entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_GuestRequestCatalog(GuestRequestCatalog entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_GuestRequestCatalog(GuestRequestCatalog entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_DepartmentProduct(DepartmentProduct entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_DepartmentProduct(DepartmentProduct entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}
		
		private void attach_Device(Device entity)
		{
			this.SendPropertyChanging();
			entity.Department = this;
		}
		
		private void detach_Device(Device entity)
		{
			this.SendPropertyChanging();
			entity.Department = null;
		}

        #region 构造函数添加参数
        /// <summary>
        /// Sets only ConnectString. Unlike the parameterless constructor, it creates none of the
        /// EntitySets and does not call OnCreated, so the association properties of an instance
        /// built here return null. The data methods below do not touch them; each opens its own
        /// dbDataContext.
        /// </summary>
        public Department(string conn)
        {
            this.ConnectString = conn;

        }

        #endregion 

        #region 增加
        /// <summary>
        /// Inserts a department through the DepartmentAdd stored procedure, then updates the parent
        /// and the new row's GlobalPath. departmentID is passed by ref so the procedure can hand
        /// back the new key. The globalPath argument goes to the procedure and is then overwritten
        /// by the computed path if the new row is found with Status &gt; 0. Returns true whenever
        /// the procedure returns 0, even if the follow-up steps found no rows.
        /// </summary>
        public bool Add(ref Guid? departmentID,Guid parentID, string name, int depth, int orderFlag, string globalPath, string tel, string introduction, string languageID, string code)
        {
            try
            {
                // One context per call: the procedure, the follow-up queries and both submits all
                // run through it.
                dbDataContext db = new dbDataContext(ConnectString);
                // Zero from the procedure means success. Any other value returns false without
                // touching the parent or the path.
                if (db.DepartmentAdd(ref departmentID, parentID, name, depth, orderFlag, globalPath, tel, introduction, languageID, code) == 0)
                {
                    // Copies the key onto this instance so the dept2 query below can filter on
                    // DepartmentID. If the procedure left departmentID null, the cast throws and
                    // the catch returns false.
                    this.DepartmentID = (Guid)departmentID;
                    //更新父菜单的状态
                   IQueryable<Department> dept1 = from x in db.Department where x.Status > 0 && x.DepartmentID == parentID select x;
                   // Looks up the live parent. When no live row has parentID, this block and the
                   // parent prefix below are skipped. When the parent is found, its Depth is set
                   // to 1 and saved at once.
                   if (dept1.Count() > 0)
                   {
                       dept1.SingleOrDefault().Depth = 1;
                       db.SubmitChanges();
                   }
                    //构建GlobalPath
                    IQueryable<Department> dept2 = from s in db.Department where s.Status > 0 && s.DepartmentID == DepartmentID select s;
                  
                    // dept2 is the freshly inserted row, read back with its database-generated ID.
                    // Each Count() and SingleOrDefault() call here sends its query to the database
                    // again.
                    if (dept2.Count() > 0)
                    {
                        if (dept1.Count() > 0)
                        {
                            // Child path = parent path + "." + the padded own ID; e.g. parent
                            // "00003" and new ID 42 give "00003.00042". The parent path is read
                            // after the Depth update was submitted.
                            dept2.SingleOrDefault().GlobalPath = dept1.SingleOrDefault().GlobalPath + "." + GetGlobalPath(dept2.SingleOrDefault().ID.ToString());
                        }
                        else
                        {
                            // Without a live parent, the path is just the padded ID, e.g. ID 7
                            // gives "00007". An ID of six or more digits yields "" from
                            // GetGlobalPath.
                            dept2.SingleOrDefault().GlobalPath = GetGlobalPath(dept2.SingleOrDefault().ID.ToString());
                        }
                        db.SubmitChanges();
                    }
               
                    return true;
                }
                else
                    return false;

            }
            catch (Exception e)
            {
                // Any exception, whether from the procedure or from either submit, goes to
                // SetError and is reported as false. Changes already submitted before the failure
                // stay in the database.
                SetError("Department.Add",  e);
                return false;
            }
        }

        /// <summary>
        /// Calls the DepartmentRegister stored procedure with the department key, name, account,
        /// password hash and role, and reports success only when it returns 0. departmentID is
        /// passed by value, so any key the procedure produces is not returned to the caller.
        /// </summary>
        public bool Register(Guid? departmentID,string name, string userAccount, string pwdhash, Guid roleId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                if (db.DepartmentRegister(departmentID, name, userAccount, pwdhash, roleId) == 0)
                {
                    return true;
                }
                else
                    return false;

            }
            catch (Exception e)
            {
                SetError("Department.Add", e);
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Refuses to delete a department that still has live children and otherwise calls
        /// DepartmentDelete. The procedure's return value is not inspected, so true means only that
        /// no exception was thrown.
        /// </summary>
        public bool Delete(Guid departmentID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Only direct children with Status > 0 block deletion; children at Status 0 do
                // not.
                IQueryable<Department> dept = from x in db.Department where x.ParentID == departmentID && x.Status > 0 select x;
                if (dept.Count() > 0)
                {
                    // Thrown into the catch below and rethrown, so the caller receives this
                    // message. Unlike the other methods, Delete neither calls SetError nor returns
                    // false.
                    throw new Exception("子部门未清空,不可删除!");
                }
                // Deleting the row and anything tied to it is left to the stored procedure.
                // Nothing in this method removes related entities.
                db.DepartmentDelete(departmentID);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion 

        #region 获取列表
        /// <summary>
        /// Returns all live departments for one language, or null when there are none or the query
        /// fails. Callers must check for null rather than an empty list.
        /// </summary>
        public List<viewDepartment> List(string languageID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // OrderFlag descending puts the largest flag first; ties are left in database
                // order.
                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.Status > 0 && x.LanguageId == languageID orderby x.OrderFlag descending select x;

                // Count() and ToList() each send the query, so the rows are read after a separate
                // count.
                if (dept.Count() > 0)
                {
                    return dept.ToList();
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }
        /// <summary>
        /// 按页获取列表
        /// </summary>
        /// <param name="languageID">语言种类</param>
        /// <param name="pageSize">一页显示几条记录数</param>
        /// <param name="pageIndex">当前是第几页</param>
        /// <param name="count">返回本组符合查询条件记录总数</param>
        public List<viewDepartment> List(string languageID,int pageSize, int pageIndex, ref int? count)
        {
            // Paged variant in which pageIndex counts from 1. The query runs once for the Count()
            // test, once more to fill count, and a third time for the page.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.Status > 0 && x.LanguageId == languageID orderby x.OrderFlag descending select x;

                if (dept.Count() > 0)
                {
                    // count is set only when at least one row matches. On an empty result or a
                    // failure it keeps whatever value the caller passed in.
                    count = dept.Count();
                    // pageSize 10 with pageIndex 3 skips 20 rows and takes rows 21 to 30 of the
                    // OrderFlag-descending order. A page beyond the end yields an empty list, not
                    // null.
                    return dept.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }

        /// <summary>
        /// Same as List(languageID) without the language filter, so rows for every language are
        /// returned.
        /// </summary>
        public List<viewDepartment> List()
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.Status > 0 orderby x.OrderFlag descending select x;

                if (dept.Count() > 0)
                {
                    return dept.ToList();
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }
        public List<viewDepartment> List(Guid DepartmentId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Returns the live view rows for one department across all languages. Ordering by
                // DepartmentID is constant within this filter, so row order is left to the
                // database.
                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.Status > 0 && x.DepartmentID == DepartmentId orderby x.DepartmentID descending select x;

                if (dept.Count() > 0)
                {
                    return dept.ToList();
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="ParentID">父菜单ID，为空时为获取一级菜单列表</param>
        public List<viewDepartment> List(Guid? ParentID, string languageID)
        {
            // Lists the live departments directly under ParentID in one language, or the top level
            // when ParentID is null.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                List<viewDepartment> list = null;
                // A top-level request filters with a literal null, which LINQ to SQL sends as IS
                // NULL. A comparison against a null Guid? variable would be sent as an equality
                // parameter and match no rows, hence the two branches.
                if (ParentID == null)
                {
                    list = (from x in db.viewDepartment where x.Status > 0 && x.ParentID == null && x.LanguageId == languageID select x).ToList();
                }
                else
                {
                    list = (from x in db.viewDepartment where x.Status > 0 && x.ParentID == ParentID && x.LanguageId == languageID select x).ToList();
                }
                // Empty results become null, so an empty level and a failed query look the same to
                // the caller.
                if (list.Count() > 0)
                {
                    return list;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }
        /// <summary>
        /// 带员工信息的列表
        /// </summary>
        public List<viewDepartment> List(Guid? ParentID, string languageID,Guid employeeID)
        {
            // Same filters as List(Guid?, string), cross-joined with Employee rows whose
            // EmployeeId equals employeeID. No employee column is selected. With no matching
            // employee the result is null; with one match each department appears once, and more
            // matches repeat it once per employee row.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                List<viewDepartment> list = null;
                if (ParentID == null)
                {
                    list = (from x in db.viewDepartment from e in db.Employee 
                                 where x.Status > 0 &&x.ParentID == null && x.LanguageId == languageID 
                                 && e.EmployeeId == employeeID select x).ToList();
                }
                else
                {
                    list = (from x in db.viewDepartment
                           from e in db.Employee
                           where x.Status > 0 && x.ParentID == ParentID && x.LanguageId == languageID
                           && e.EmployeeId == employeeID select x).ToList();
                }
                if (list.Count() > 0)
                {
                    return list;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }

        /// <summary>
        /// Returns the parent department itself together with its direct live children in the given
        /// language, in database order. Grandchildren are not included.
        /// </summary>
        public List<viewDepartment> ListChildren(Guid ParentID, string languageID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.Status > 0 && (x.ParentID == ParentID || x.DepartmentID == ParentID) && x.LanguageId == languageID select x;

                if (dept.Count() > 0)
                {
                    return dept.ToList();
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                SetError("Department.List", e);
                return null;
            }
        }
        #endregion 

        #region 加载
        /// <summary>
        /// Copies the single live view row for this department and language into the caller's view
        /// object, which must already be non-null. Returns false when there is no such row or the
        /// copy fails.
        /// </summary>
        public bool Load(Guid departmentID, string languageID, ref viewDepartment view)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                IQueryable<viewDepartment> dept = from x in db.viewDepartment where x.DepartmentID == departmentID && x.Status > 0 && x.LanguageId == languageID
                                                  select x;

                // Each SingleOrDefault() below runs the query again, one database round trip per
                // copied field. More than one matching row makes SingleOrDefault throw, which the
                // catch turns into false.
                if (dept.SingleOrDefault() != null)
                {
                    view.DepartmentID = dept.SingleOrDefault().DepartmentID;
                    view.ID = dept.SingleOrDefault().ID;
                    view.ParentID = dept.SingleOrDefault().ParentID;
                    view.Name = dept.SingleOrDefault().Name;
                    view.Introduction = dept.SingleOrDefault().Introduction;
                    view.Depth = dept.SingleOrDefault().Depth;
                    view.OrderFlag = dept.SingleOrDefault().OrderFlag;
                    view.CheckInTime = dept.SingleOrDefault().CheckInTime;
                    view.GlobalPath = dept.SingleOrDefault().GlobalPath;
                    view.Status = dept.SingleOrDefault().Status;
                    view.Tel = dept.SingleOrDefault().Tel;
                    view.EmployeeNum = dept.SingleOrDefault().EmployeeNum;
                    view.LanguageId = dept.SingleOrDefault().LanguageId;
                    view.iPadNum = dept.SingleOrDefault().iPadNum;
                    view.Code = dept.SingleOrDefault().Code;

                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                SetError("Department.Load", e);
                return false;
            }

        }

        /// <summary>
        /// 根据设备号查找门店编码
        /// </summary>
        /// <param name="deviceno">设备号</param>
        public string GetDeviceDepartmentCodeByDeviceNo(string deviceno)
        {
             // Returns the DepartmentCode column of the live device with this code, or "" when
             // there is none or the lookup fails. Two live devices with the same code also end in
             // "" through the exception from SingleOrDefault.
             try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                IQueryable<Device> dept = from x in db.Device where x.Code == deviceno && x.Status > 0  
                                                  select x;

                if (dept.SingleOrDefault() != null)
                {
                   return dept.SingleOrDefault().DepartmentCode;
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                SetError("Department.Load", e);
                return "";
            }
        }

        /// <summary>
        /// 根据设备号查找门店ID
        /// </summary>
        /// <param name="deviceno">设备号</param>
        public Guid GetDepartmentByDeviceNo(string deviceno)
        {
            // Same device lookup as above, but returns the device's DepartmentID. Guid.Empty
            // stands for not found or failed.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                IQueryable<Device> dept = from x in db.Device
                                          where x.Code == deviceno && x.Status > 0 
                                          select x;

                if (dept.SingleOrDefault() != null)
                {
                    return dept.SingleOrDefault().DepartmentID;
                }
                else
                    return Guid.Empty;
            }
            catch (Exception e)
            {
                SetError("Department.Load", e);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// 根据设备号查找门店
        /// </summary>
        /// <param name="deviceno">设备号</param>
        public string GetDepartmentCodeByDeviceNo(string deviceno)
        {
            // Unlike GetDeviceDepartmentCodeByDeviceNo, which reads the DepartmentCode column of
            // the device row, this returns the Code of the live department the device points to.
            // The device lookup is nested in the department query, so one statement resolves both.
            // Returns "" when no live department matches.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                IQueryable<Department> dept = from x in db.Department
                                          where x.Status > 0 && x.DepartmentID == (from z in db.Device
                                                                                   where z.Status > 0 && z.Code == deviceno
                                                                                   select z.DepartmentID).SingleOrDefault()
                                          select x;

                if (dept.SingleOrDefault() != null)
                {
                    return dept.SingleOrDefault().Code;
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                SetError("Department.Load", e);
                return "";
            }
        }

        #endregion 


        #region 分页查询
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序方向</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="count">返回总记录</param>
        /// <returns>返回列表</returns>
        public List<viewDepartment> Query(string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, string languageID)
        {
            // Sorted, paged listing of live departments in one language. count is filled before
            // sorting and only when rows exist. A null sortExpression throws on ToLower and ends
            // in null through the catch.
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                IQueryable<viewDepartment> query = from x in db.viewDepartment where x.Status > 0 && x.LanguageId == languageID select x;

                if (query.Count() > 0)
                {
                    count = query.Count();
                    //排序
                    switch (sortExpression.ToLower())
                    {
                        // Each case sorts ascending when sortDirection is null, empty or "asc" in
                        // any letter case, and descending for any other text. sortExpression is
                        // matched case-insensitively against the view's column names.
                        case "departmentid":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.DepartmentID);
                            else
                                query = query.OrderByDescending(c => c.DepartmentID);
                            break;
                        case "id":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.ID);
                            else
                                query = query.OrderByDescending(c => c.ID);
                            break;
                        case "parentid":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.ParentID);
                            else
                                query = query.OrderByDescending(c => c.ParentID);
                            break;
                        case "name":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Name);
                            else
                                query = query.OrderByDescending(c => c.Name);
                            break;
                        case "ipadnum":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.iPadNum);
                            else
                                query = query.OrderByDescending(c => c.iPadNum);
                            break;
                        case "introduction":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Introduction);
                            else
                                query = query.OrderByDescending(c => c.Introduction);
                            break;
                        case "employeenum":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.EmployeeNum);
                            else
                                query = query.OrderByDescending(c => c.EmployeeNum);
                            break;
                        case "depth":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Depth);
                            else
                                query = query.OrderByDescending(c => c.Depth);
                            break;
                        case "orderflag":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.OrderFlag);
                            else
                                query = query.OrderByDescending(c => c.OrderFlag);
                            break;
                        case "checkintime":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.CheckInTime);
                            else
                                query = query.OrderByDescending(c => c.CheckInTime);
                            break;
                        case "globalpath":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.GlobalPath);
                            else
                                query = query.OrderByDescending(c => c.GlobalPath);
                            break;
                        case "status":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Status);
                            else
                                query = query.OrderByDescending(c => c.Status);
                            break;
                        case "code":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                query = query.OrderBy(c => c.Code);
                            else
                                query = query.OrderByDescending(c => c.Code);
                            break;
                        // An unknown sort field falls back to highest ID first, so paging still
                        // has a defined order.
                        default:
                            query = query.OrderByDescending(c => c.ID);
                            break;
                    }

                    // Paging works as in List: pageSize 20 with pageIndex 2 skips 20 rows and
                    // returns rows 21 to 40 of the sorted order.
                    return query.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
                else
                    return null;

            }
            catch (Exception e)
            {
                SetError("Department.Query", e);
                return null;
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// Passes every editable field to the DepartmentUpdate stored procedure and returns true
        /// only when it returns 0. globalPath is sent as given, so unlike Add this does not rebuild
        /// the path from the ID and parent.
        /// </summary>
        public bool Update(Guid departmentID,string name, int orderFlag, string globalPath, string tel, string introduction, string languageID, string code)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                if (db.DepartmentUpdate(departmentID, name, orderFlag, globalPath, tel, introduction, languageID, code) == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                SetError("Department.Update", e);
                return false;
            }
        }
        #endregion 

        #region 获取GlobalPath
        /// <summary>
        /// Left-pads an ID string with zeros to five characters, giving one GlobalPath segment: "7"
        /// becomes "00007", "123" becomes "00123", and "12345" stays as it is. An empty string, or
        /// one of six or more characters, falls to the default case and returns "". The characters
        /// are not checked to be digits.
        /// </summary>
        public string GetGlobalPath(string id)
        {
            string GlobalPath = "";
            switch (id.Length)
            {
                case 1:
                    GlobalPath = "0000" + id;
                    break;
                case 2:
                    GlobalPath = "000" + id;
                    break;
                case 3:
                    GlobalPath = "00" + id;
                    break;
                case 4:
                    GlobalPath = "0" + id;
                    break;
                case 5:
                    GlobalPath = id;
                    break;
                default:
                    break;
            }
            return GlobalPath;
        }
        #endregion 
    }
}
