/*
 * Maps rows of dbo.AirOrderProduct and dbo.AirOrderReview onto LINQ to SQL entities. Each column
 * setter changes its field and raises its events only when the new value differs, so a DataContext
 * tracking the object sees every real edit. Each foreign-key setter refuses a change once the
 * matching association holds an entity. Each association setter keeps the related object's
 * back-reference and the key field in step. AirOrderProduct also gets ConnectString and SetError
 * from Base, and its two Load overloads use them to copy one active row onto the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

namespace telveDor
{
    /// <summary>
    /// Entity for one product line of an air order. It references an AirOrder, a Product, and
    /// optionally an Employee and a Device, and each of those objects keeps an AirOrderProduct
    /// collection that this class adds itself to or removes itself from.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AirOrderProduct")]
	public class AirOrderProduct : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, passed by SendPropertyChanging for
		/// every property, so PropertyChanging listeners are not told which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _OrderProductId;
		
		/// <summary>
		/// Identity column filled by the database; AutoSync.Always makes LINQ to SQL read the
		/// generated value back into this field after inserts and updates.
		/// </summary>
		private int _Id;
		
		private decimal _Num;
		
		private System.DateTime _CheckInTime;
		
		private System.Nullable<System.DateTime> _ServeTime;
		
		private string _Spec;
		
		private string _Unit;
		
		private System.Nullable<decimal> _UnitPrice;
		
		private byte _Status;
		
		private byte _BatchNo;
		
		private System.Nullable<System.Guid> _EmployeeId;
		
		private System.Guid _ProductId;
		
		private System.Nullable<System.Guid> _DeviceId;

        private System.Guid _AirOrderId;

        /// <summary>
        /// Each EntityRef holds the lazily loaded related entity. The matching Guid field holds the
        /// same link as a raw key, and the setters below keep the two consistent.
        /// </summary>
        private EntityRef<AirOrder> _AirOrder;

        private EntityRef<Employee> _Employee;

		private EntityRef<Product> _Product;
		
		private EntityRef<Device> _Device;
		
		#region 扩展属性和自定义函数

        /// <summary>
        /// Starts every reference empty, so HasLoadedOrAssignedValue is false and the raw key
        /// setters can still be used until an entity is assigned or loaded.
        /// </summary>
        public AirOrderProduct()
		{
            this._AirOrder = default(EntityRef<AirOrder>);
            this._Employee = default(EntityRef<Employee>);
			this._Product = default(EntityRef<Product>);
			this._Device = default(EntityRef<Device>);
		}
		
		#endregion
		
		/// <summary>
		/// Primary key of the row; it is the value Load(Guid) searches for.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderProductId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid OrderProductId
		{
			get
			{
				return this._OrderProductId;
			}
			set
			{
				if ((this._OrderProductId != value))
				{
					this.SendPropertyChanging();
					this._OrderProductId = value;
					this.SendPropertyChanged("OrderProductId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Stored as Decimal(18,1), so the column keeps one digit after the decimal point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num", DbType="Decimal(18,1) NOT NULL")]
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
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike CheckInTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServeTime", DbType="DateTime")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spec", DbType="NVarChar(500)")]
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
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column rejects null, even though the C# type is a
		/// nullable string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Nullable price stored with two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitPrice", DbType="Decimal(10,2)")]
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
		
		/// <summary>
		/// Both Load overloads treat a row as present only when Status is greater than 0, so a
		/// Status of 0 makes the row invisible to them.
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchNo", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> EmployeeId
		{
			get
			{
				return this._EmployeeId;
			}
			set
			{
				if ((this._EmployeeId != value))
				{
					// Once an Employee entity has been loaded or assigned, the key may only change
					// through the Employee property. Changing the raw key here would leave the
					// reference and the key pointing at different employees.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					// Same guard as EmployeeId, tied to the Product reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> DeviceId
		{
			get
			{
				return this._DeviceId;
			}
			set
			{
				if ((this._DeviceId != value))
				{
					// Same guard, tied to the Device reference.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AirOrderId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid AirOrderId
        {
            get
            {
                return this._AirOrderId;
            }
            set
            {
                if ((this._AirOrderId != value))
                {
                    // Same guard, tied to the AirOrder reference.
                    if (this._AirOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AirOrderId = value;
                    this.SendPropertyChanged("AirOrderId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "AirOrder_AirOrderProduct", Storage = "_AirOrder", ThisKey = "AirOrderId", OtherKey = "AirOrderId", IsForeignKey = true)]
        public AirOrder AirOrder
        {
            get
            {
                return this._AirOrder.Entity;
            }
            set
            {
                AirOrder previousValue = this._AirOrder.Entity;
                // The second test lets the first assignment run even when the value equals the
                // current empty reference. The assignment, even of null, then counts as assigned,
                // and that locks the raw AirOrderId setter.
                if (((previousValue != value)
                            || (this._AirOrder.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The old order loses this line from its AirOrderProduct collection before the
                    // new order gains it. This way the line is never listed under two orders.
                    if ((previousValue != null))
                    {
                        this._AirOrder.Entity = null;
                        previousValue.AirOrderProduct.Remove(this);
                    }
                    this._AirOrder.Entity = value;
                    if ((value != null))
                    {
                        value.AirOrderProduct.Add(this);
                        // Writes the field directly rather than through the AirOrderId property,
                        // because that setter would throw now that the reference has a value.
                        this._AirOrderId = value.AirOrderId;
                    }
                    else
                    {
                        // With no order, the key falls back to Guid.Empty, because the column is
                        // not nullable.
                        this._AirOrderId = default(System.Guid);
                    }
                    this.SendPropertyChanged("AirOrder");
                }
            }
        }

        /// <summary>
        /// Same linking pattern as AirOrder. Here the key is nullable, so clearing the reference
        /// resets EmployeeId to null instead of an empty Guid.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Employee_AirOrderProduct", Storage = "_Employee", ThisKey = "EmployeeId", OtherKey = "EmployeeId", IsForeignKey = true)]
        public Employee Employee
        {
            get
            {
                return this._Employee.Entity;
            }
            set
            {
                Employee previousValue = this._Employee.Entity;
                if (((previousValue != value) 
                            || (this._Employee.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Employee.Entity = null;
                        previousValue.AirOrderProduct.Remove(this);
                    }
                    this._Employee.Entity = value;
                    if ((value != null))
                    {
                        value.AirOrderProduct.Add(this);
                        // Keeps EmployeeId equal to the assigned employee's key, bypassing the
                        // guarded property setter.
                        this._EmployeeId = value.EmployeeId;
                    }
                    else
                    {
                        this._EmployeeId = default(Nullable<System.Guid>);
                    }
                    this.SendPropertyChanged("Employee");
                }
            }
        }

		/// <summary>
		/// Same pattern for the required product link; clearing it sets ProductId to Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_AirOrderProduct", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
		public Product Product
		{
			get
			{
				return this._Product.Entity;
			}
			set
			{
				Product previousValue = this._Product.Entity;
				if (((previousValue != value) 
							|| (this._Product.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Product.Entity = null;
						previousValue.AirOrderProduct.Remove(this);
					}
					this._Product.Entity = value;
					if ((value != null))
					{
						value.AirOrderProduct.Add(this);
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
		/// Same pattern for the optional device link; clearing it sets DeviceId to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_AirOrderProduct", Storage="_Device", ThisKey="DeviceId", OtherKey="DeviceId", IsForeignKey=true)]
		public Device Device
		{
			get
			{
				return this._Device.Entity;
			}
			set
			{
				Device previousValue = this._Device.Entity;
				if (((previousValue != value) 
							|| (this._Device.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Device.Entity = null;
						previousValue.AirOrderProduct.Remove(this);
					}
					this._Device.Entity = value;
					if ((value != null))
					{
						value.AirOrderProduct.Add(this);
						this._DeviceId = value.DeviceId;
					}
					else
					{
						this._DeviceId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Device");
				}
			}
		}
						
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before writing its field, which lets a tracking DataContext
		/// record the original state before the value changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the field is written. Unlike SendPropertyChanging, it builds new arguments
		/// carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        /// <summary>
        /// Creates a detached instance that only knows where to connect. Its references start
        /// empty, as with the parameterless constructor, because EntityRef is a struct.
        /// </summary>
        public AirOrderProduct(string conn)
        {
            // Load reads this connection string every time it opens a data context.
            ConnectString = conn;
        }
        
        /// <summary>
        /// Opens a fresh dbDataContext and looks for the row with this OrderProductId whose Status
        /// is above 0. It copies every column onto this instance through the property setters, so
        /// change events fire for each value that differs. It returns true when a row was copied
        /// and false when none matched. Any exception, including one from SingleOrDefault finding
        /// more than one row, is passed to SetError with an empty message and also yields false.
        /// </summary>
        public bool Load(Guid orderProductId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var info = from x in db.AirOrderProduct
                            where x.OrderProductId == orderProductId && x.Status > 0
                            select x;

                // Each SingleOrDefault call below evaluates the query again; none of them keeps
                // the result in a local variable.
                if (info.SingleOrDefault() != null)
                {
                    OrderProductId = info.SingleOrDefault().OrderProductId;
                    Id = info.SingleOrDefault().Id;
                    Num = info.SingleOrDefault().Num;
                    CheckInTime = info.SingleOrDefault().CheckInTime;
                    ServeTime = info.SingleOrDefault().ServeTime;
                    Spec = info.SingleOrDefault().Spec;
                    Unit = info.SingleOrDefault().Unit;
                    UnitPrice = info.SingleOrDefault().UnitPrice;
                    Status = info.SingleOrDefault().Status;
                    BatchNo = info.SingleOrDefault().BatchNo;
                    // The three foreign-key setters throw
                    // ForeignKeyReferenceAlreadyHasValueException if this instance already has
                    // that association assigned and the loaded key differs. The catch block then
                    // turns that into false, possibly after some columns were already copied.
                    EmployeeId = info.SingleOrDefault().EmployeeId;
                    ProductId = info.SingleOrDefault().ProductId;
                    DeviceId = info.SingleOrDefault().DeviceId;
                    // Only scalar columns are copied, so the AirOrder, Employee, Product and
                    // Device references on this instance stay as they were.
                    AirOrderId = info.SingleOrDefault().AirOrderId;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
        

        /// <summary>
        /// Works like Load(Guid), but matches the database-generated Id, with the same Status above
        /// 0 filter, return values and error handling.
        /// </summary>
        public bool Load(int id)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var info = from x in db.AirOrderProduct
                           where x.Id == id && x.Status > 0
                           select x;

                // For example, a row with Id 7 and Status 0 makes Load(7) return false without
                // touching any property.
                if (info.SingleOrDefault() != null)
                {
                    OrderProductId = info.SingleOrDefault().OrderProductId;
                    Id = info.SingleOrDefault().Id;
                    Num = info.SingleOrDefault().Num;
                    CheckInTime = info.SingleOrDefault().CheckInTime;
                    ServeTime = info.SingleOrDefault().ServeTime;
                    Spec = info.SingleOrDefault().Spec;
                    Unit = info.SingleOrDefault().Unit;
                    UnitPrice = info.SingleOrDefault().UnitPrice;
                    Status = info.SingleOrDefault().Status;
                    BatchNo = info.SingleOrDefault().BatchNo;
                    EmployeeId = info.SingleOrDefault().EmployeeId;
                    ProductId = info.SingleOrDefault().ProductId;
                    DeviceId = info.SingleOrDefault().DeviceId;
                    AirOrderId = info.SingleOrDefault().AirOrderId;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
       
	}

    /// <summary>
    /// Entity for the review of one air order. AirOrderId is both its primary key and its foreign
    /// key, so each order can have at most one review row. Unlike AirOrderProduct, it does not
    /// derive from Base and has no Load methods.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.AirOrderReview")]
    public class AirOrderReview : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private System.DateTime _CheckInTime;

        private byte _Status;

        private System.Guid _AirOrderId;

        /// <summary>
        /// The four scores are plain integers; no range is checked here or in the mapping.
        /// </summary>
        private int _EnvironmentScore;

        private int _ServiceScore;

        private int _DishScore;

        private int _PriceScore;

        private EntityRef<AirOrder> _AirOrder;

        #region 扩展属性和自定义函数

        public AirOrderReview()
        {
            this._AirOrder = default(EntityRef<AirOrder>);
        }

        #endregion

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "TinyInt NOT NULL")]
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

        /// <summary>
        /// Primary key and link to AirOrder at once. Changing it after the AirOrder reference is
        /// set throws, for the same reason as in AirOrderProduct.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AirOrderId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid AirOrderId
        {
            get
            {
                return this._AirOrderId;
            }
            set
            {
                if ((this._AirOrderId != value))
                {
                    if (this._AirOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AirOrderId = value;
                    this.SendPropertyChanged("AirOrderId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EnvironmentScore", DbType = "Int NOT NULL")]
        public int EnvironmentScore
        {
            get
            {
                return this._EnvironmentScore;
            }
            set
            {
                if ((this._EnvironmentScore != value))
                {
                    this.SendPropertyChanging();
                    this._EnvironmentScore = value;
                    this.SendPropertyChanged("EnvironmentScore");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ServiceScore", DbType = "Int NOT NULL")]
        public int ServiceScore
        {
            get
            {
                return this._ServiceScore;
            }
            set
            {
                if ((this._ServiceScore != value))
                {
                    this.SendPropertyChanging();
                    this._ServiceScore = value;
                    this.SendPropertyChanged("ServiceScore");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DishScore", DbType = "Int NOT NULL")]
        public int DishScore
        {
            get
            {
                return this._DishScore;
            }
            set
            {
                if ((this._DishScore != value))
                {
                    this.SendPropertyChanging();
                    this._DishScore = value;
                    this.SendPropertyChanged("DishScore");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PriceScore", DbType = "Int NOT NULL")]
        public int PriceScore
        {
            get
            {
                return this._PriceScore;
            }
            set
            {
                if ((this._PriceScore != value))
                {
                    this.SendPropertyChanging();
                    this._PriceScore = value;
                    this.SendPropertyChanged("PriceScore");
                }
            }
        }

        /// <summary>
        /// One-to-one link. Instead of a collection, the other side holds a single AirOrderReview
        /// property, which this setter points at itself.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "AirOrder_AirOrderReview", Storage = "_AirOrder", ThisKey = "AirOrderId", OtherKey = "AirOrderId", IsForeignKey = true)]
        public AirOrder AirOrder
        {
            get
            {
                return this._AirOrder.Entity;
            }
            set
            {
                AirOrder previousValue = this._AirOrder.Entity;
                if (((previousValue != value) || (this._AirOrder.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._AirOrder.Entity = null;
                        // The previous order stops referring to this review before the new order
                        // is attached, so two orders never share the same review object.
                        previousValue.AirOrderReview = null;
                    }
                    this._AirOrder.Entity = value;
                    if ((value != null))
                    {
                        value.AirOrderReview = this;
                        // Copies the order's key into the field directly, because the guarded
                        // AirOrderId setter would throw now that the reference is assigned.
                        this._AirOrderId = value.AirOrderId;
                    }
                    else
                    {
                        this._AirOrderId = default(System.Guid);
                    }
                    this.SendPropertyChanged("AirOrder");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the shared empty-name arguments, as in AirOrderProduct, before any field is
        /// written.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with the name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
