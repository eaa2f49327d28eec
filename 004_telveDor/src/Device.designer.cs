#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Device")]
	public partial class Device : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _DeviceId;

		private string _Model;

		private string _Code;

		private string _SN;

		private string _Version;

		private string _UUID;

		private byte _Type;

		private string _Name;

		private string _Mac;

		private string _IpAddress;

		private System.Guid _DepartmentID;

		private string _DeviceNo;

		private string _DepartmentCode;

		private string _TouchUdid;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntitySet<AirOrder> _AirOrder;

		private EntitySet<AirOrderProduct> _AirOrderProduct;

		private EntitySet<DeviceOnline> _DeviceOnline;

		private EntitySet<DeviceWelcomePage> _DeviceWelcomePage;

		private EntitySet<OrderDish> _OrderDish;

		private EntitySet<PreOrder> _PreOrder;

		private EntitySet<Order> _Order;

		private EntityRef<Department> _Department;

		#region 可扩展性方法定义
		partial void OnDeviceIdChanging(System.Guid value);
		partial void OnDeviceIdChanged();
		partial void OnModelChanging(string value);
		partial void OnModelChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnSNChanging(string value);
		partial void OnSNChanged();
		partial void OnVersionChanging(string value);
		partial void OnVersionChanged();
		partial void OnUUIDChanging(string value);
		partial void OnUUIDChanged();
		partial void OnTypeChanging(byte value);
		partial void OnTypeChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnMacChanging(string value);
		partial void OnMacChanged();
		partial void OnIpAddressChanging(string value);
		partial void OnIpAddressChanged();
		partial void OnDepartmentIDChanging(System.Guid value);
		partial void OnDepartmentIDChanged();
		partial void OnDeviceNoChanging(string value);
		partial void OnDeviceNoChanged();
		partial void OnDepartmentCodeChanging(string value);
		partial void OnDepartmentCodeChanged();
		partial void OnTouchUdidChanging(string value);
		partial void OnTouchUdidChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public Device()
		{
			this._AirOrder = new EntitySet<AirOrder>(new Action<AirOrder>(this.attach_AirOrder), new Action<AirOrder>(this.detach_AirOrder));
			this._AirOrderProduct = new EntitySet<AirOrderProduct>(new Action<AirOrderProduct>(this.attach_AirOrderProduct), new Action<AirOrderProduct>(this.detach_AirOrderProduct));
			this._DeviceOnline = new EntitySet<DeviceOnline>(new Action<DeviceOnline>(this.attach_DeviceOnline), new Action<DeviceOnline>(this.detach_DeviceOnline));
			this._DeviceWelcomePage = new EntitySet<DeviceWelcomePage>(new Action<DeviceWelcomePage>(this.attach_DeviceWelcomePage), new Action<DeviceWelcomePage>(this.detach_DeviceWelcomePage));
			this._OrderDish = new EntitySet<OrderDish>(new Action<OrderDish>(this.attach_OrderDish), new Action<OrderDish>(this.detach_OrderDish));
			this._PreOrder = new EntitySet<PreOrder>(new Action<PreOrder>(this.attach_PreOrder), new Action<PreOrder>(this.detach_PreOrder));
			this._Order = new EntitySet<Order>(new Action<Order>(this.attach_Order), new Action<Order>(this.detach_Order));
			this._Department = default(EntityRef<Department>);
		}

		public Device(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					this.OnDeviceIdChanging(value);
					this.SendPropertyChanging();
					this._DeviceId = value;
					this.SendPropertyChanged("DeviceId");
					this.OnDeviceIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Model", DbType="VarChar(20)")]
		public string Model
		{
			get
			{
				return this._Model;
			}
			set
			{
				if ((this._Model != value))
				{
					this.OnModelChanging(value);
					this.SendPropertyChanging();
					this._Model = value;
					this.SendPropertyChanged("Model");
					this.OnModelChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SN", DbType="VarChar(50)")]
		public string SN
		{
			get
			{
				return this._SN;
			}
			set
			{
				if ((this._SN != value))
				{
					this.OnSNChanging(value);
					this.SendPropertyChanging();
					this._SN = value;
					this.SendPropertyChanged("SN");
					this.OnSNChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="VarChar(20)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UUID", DbType="VarChar(50)")]
		public string UUID
		{
			get
			{
				return this._UUID;
			}
			set
			{
				if ((this._UUID != value))
				{
					this.OnUUIDChanging(value);
					this.SendPropertyChanging();
					this._UUID = value;
					this.SendPropertyChanged("UUID");
					this.OnUUIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mac", DbType="VarChar(17)")]
		public string Mac
		{
			get
			{
				return this._Mac;
			}
			set
			{
				if ((this._Mac != value))
				{
					this.OnMacChanging(value);
					this.SendPropertyChanging();
					this._Mac = value;
					this.SendPropertyChanged("Mac");
					this.OnMacChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IpAddress", DbType="VarChar(15)")]
		public string IpAddress
		{
			get
			{
				return this._IpAddress;
			}
			set
			{
				if ((this._IpAddress != value))
				{
					this.OnIpAddressChanging(value);
					this.SendPropertyChanging();
					this._IpAddress = value;
					this.SendPropertyChanged("IpAddress");
					this.OnIpAddressChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				if ((this._DepartmentID != value))
				{
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDepartmentIDChanging(value);
					this.SendPropertyChanging();
					this._DepartmentID = value;
					this.SendPropertyChanged("DepartmentID");
					this.OnDepartmentIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceNo", DbType="VarChar(10)")]
		public string DeviceNo
		{
			get
			{
				return this._DeviceNo;
			}
			set
			{
				if ((this._DeviceNo != value))
				{
					this.OnDeviceNoChanging(value);
					this.SendPropertyChanging();
					this._DeviceNo = value;
					this.SendPropertyChanged("DeviceNo");
					this.OnDeviceNoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentCode", DbType="VarChar(10)")]
		public string DepartmentCode
		{
			get
			{
				return this._DepartmentCode;
			}
			set
			{
				if ((this._DepartmentCode != value))
				{
					this.OnDepartmentCodeChanging(value);
					this.SendPropertyChanging();
					this._DepartmentCode = value;
					this.SendPropertyChanged("DepartmentCode");
					this.OnDepartmentCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TouchUdid", DbType="VarChar(40)")]
		public string TouchUdid
		{
			get
			{
				return this._TouchUdid;
			}
			set
			{
				if ((this._TouchUdid != value))
				{
					this.OnTouchUdidChanging(value);
					this.SendPropertyChanging();
					this._TouchUdid = value;
					this.SendPropertyChanged("TouchUdid");
					this.OnTouchUdidChanged();
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_AirOrder", Storage="_AirOrder", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<AirOrder> AirOrder
		{
			get
			{
				return this._AirOrder;
			}
			set
			{
				this._AirOrder.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_AirOrderProduct", Storage="_AirOrderProduct", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<AirOrderProduct> AirOrderProduct
		{
			get
			{
				return this._AirOrderProduct;
			}
			set
			{
				this._AirOrderProduct.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_DeviceOnline", Storage="_DeviceOnline", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<DeviceOnline> DeviceOnline
		{
			get
			{
				return this._DeviceOnline;
			}
			set
			{
				this._DeviceOnline.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_DeviceWelcomePage", Storage="_DeviceWelcomePage", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<DeviceWelcomePage> DeviceWelcomePage
		{
			get
			{
				return this._DeviceWelcomePage;
			}
			set
			{
				this._DeviceWelcomePage.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_OrderDish", Storage="_OrderDish", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<OrderDish> OrderDish
		{
			get
			{
				return this._OrderDish;
			}
			set
			{
				this._OrderDish.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_PreOrder", Storage="_PreOrder", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<PreOrder> PreOrder
		{
			get
			{
				return this._PreOrder;
			}
			set
			{
				this._PreOrder.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_Order", Storage="_Order", ThisKey="DeviceId", OtherKey="DeviceId")]
		public EntitySet<Order> Order
		{
			get
			{
				return this._Order;
			}
			set
			{
				this._Order.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Device", Storage="_Department", ThisKey="DepartmentID", OtherKey="DepartmentID", IsForeignKey=true)]
		public Department Department
		{
			get
			{
				return this._Department.Entity;
			}
			set
			{
				Department previousValue = this._Department.Entity;
				if (((previousValue != value) 
							|| (this._Department.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Department.Entity = null;
						previousValue.Device.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.Device.Add(this);
						this._DepartmentID = value.DepartmentID;
					}
					else
					{
						this._DepartmentID = default(System.Guid);
					}
					this.SendPropertyChanged("Department");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_DeviceOnline(DeviceOnline entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_DeviceOnline(DeviceOnline entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_DeviceWelcomePage(DeviceWelcomePage entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_DeviceWelcomePage(DeviceWelcomePage entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_PreOrder(PreOrder entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_PreOrder(PreOrder entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
		
		private void attach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.Device = this;
		}
		
		private void detach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.Device = null;
		}
	}
}
#pragma warning restore 1591
