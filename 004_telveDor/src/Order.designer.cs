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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Order]")]
	public partial class Order : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _OrderId;

		private int _GuestNum;

		private int _Children;

		private string _SpecNo;

		private System.Guid _TableBoxId;

		private string _Comment;

		private byte _TimeType;

		private decimal _ServiceCharge;

		private decimal _DishPrice;

		private decimal _TotalPrice;

		private string _LanguageId;

		private System.Guid _EmployeeId;

		private System.Guid _DeviceId;

		private System.Guid _MenuBookId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntitySet<OrderDish> _OrderDish;

		private EntityRef<Language> _Language;

		private EntityRef<MenuBook> _MenuBook;

		private EntityRef<TableBox> _TableBox;

		private EntityRef<Device> _Device;

		#region 可扩展性方法定义
		partial void OnOrderIdChanging(System.Guid value);
		partial void OnOrderIdChanged();
		partial void OnGuestNumChanging(int value);
		partial void OnGuestNumChanged();
		partial void OnChildrenChanging(int value);
		partial void OnChildrenChanged();
		partial void OnSpecNoChanging(string value);
		partial void OnSpecNoChanged();
		partial void OnTableBoxIdChanging(System.Guid value);
		partial void OnTableBoxIdChanged();
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		partial void OnTimeTypeChanging(byte value);
		partial void OnTimeTypeChanged();
		partial void OnServiceChargeChanging(decimal value);
		partial void OnServiceChargeChanged();
		partial void OnDishPriceChanging(decimal value);
		partial void OnDishPriceChanged();
		partial void OnTotalPriceChanging(decimal value);
		partial void OnTotalPriceChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnEmployeeIdChanging(System.Guid value);
		partial void OnEmployeeIdChanged();
		partial void OnDeviceIdChanging(System.Guid value);
		partial void OnDeviceIdChanged();
		partial void OnMenuBookIdChanging(System.Guid value);
		partial void OnMenuBookIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public Order()
		{
			this._OrderDish = new EntitySet<OrderDish>(new Action<OrderDish>(this.attach_OrderDish), new Action<OrderDish>(this.detach_OrderDish));
			this._Language = default(EntityRef<Language>);
			this._MenuBook = default(EntityRef<MenuBook>);
			this._TableBox = default(EntityRef<TableBox>);
			this._Device = default(EntityRef<Device>);
		}

		public Order(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					this.OnOrderIdChanging(value);
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
					this.OnOrderIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestNum", DbType="Int NOT NULL")]
		public int GuestNum
		{
			get
			{
				return this._GuestNum;
			}
			set
			{
				if ((this._GuestNum != value))
				{
					this.OnGuestNumChanging(value);
					this.SendPropertyChanging();
					this._GuestNum = value;
					this.SendPropertyChanged("GuestNum");
					this.OnGuestNumChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Children", DbType="Int NOT NULL")]
		public int Children
		{
			get
			{
				return this._Children;
			}
			set
			{
				if ((this._Children != value))
				{
					this.OnChildrenChanging(value);
					this.SendPropertyChanging();
					this._Children = value;
					this.SendPropertyChanged("Children");
					this.OnChildrenChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecNo", DbType="VarChar(12)")]
		public string SpecNo
		{
			get
			{
				return this._SpecNo;
			}
			set
			{
				if ((this._SpecNo != value))
				{
					this.OnSpecNoChanging(value);
					this.SendPropertyChanging();
					this._SpecNo = value;
					this.SendPropertyChanged("SpecNo");
					this.OnSpecNoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableBoxId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TableBoxId
		{
			get
			{
				return this._TableBoxId;
			}
			set
			{
				if ((this._TableBoxId != value))
				{
					if (this._TableBox.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTableBoxIdChanging(value);
					this.SendPropertyChanging();
					this._TableBoxId = value;
					this.SendPropertyChanged("TableBoxId");
					this.OnTableBoxIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(1000)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeType", DbType="TinyInt NOT NULL")]
		public byte TimeType
		{
			get
			{
				return this._TimeType;
			}
			set
			{
				if ((this._TimeType != value))
				{
					this.OnTimeTypeChanging(value);
					this.SendPropertyChanging();
					this._TimeType = value;
					this.SendPropertyChanged("TimeType");
					this.OnTimeTypeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceCharge", DbType="Decimal(18,2) NOT NULL")]
		public decimal ServiceCharge
		{
			get
			{
				return this._ServiceCharge;
			}
			set
			{
				if ((this._ServiceCharge != value))
				{
					this.OnServiceChargeChanging(value);
					this.SendPropertyChanging();
					this._ServiceCharge = value;
					this.SendPropertyChanged("ServiceCharge");
					this.OnServiceChargeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DishPrice
		{
			get
			{
				return this._DishPrice;
			}
			set
			{
				if ((this._DishPrice != value))
				{
					this.OnDishPriceChanging(value);
					this.SendPropertyChanging();
					this._DishPrice = value;
					this.SendPropertyChanged("DishPrice");
					this.OnDishPriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal TotalPrice
		{
			get
			{
				return this._TotalPrice;
			}
			set
			{
				if ((this._TotalPrice != value))
				{
					this.OnTotalPriceChanging(value);
					this.SendPropertyChanging();
					this._TotalPrice = value;
					this.SendPropertyChanged("TotalPrice");
					this.OnTotalPriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				if ((this._LanguageId != value))
				{
					if (this._Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="UniqueIdentifier NOT NULL")]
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
					this.OnEmployeeIdChanging(value);
					this.SendPropertyChanging();
					this._EmployeeId = value;
					this.SendPropertyChanged("EmployeeId");
					this.OnEmployeeIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier NOT NULL")]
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
					this.OnDeviceIdChanging(value);
					this.SendPropertyChanging();
					this._DeviceId = value;
					this.SendPropertyChanged("DeviceId");
					this.OnDeviceIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuBookId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid MenuBookId
		{
			get
			{
				return this._MenuBookId;
			}
			set
			{
				if ((this._MenuBookId != value))
				{
					if (this._MenuBook.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMenuBookIdChanging(value);
					this.SendPropertyChanging();
					this._MenuBookId = value;
					this.SendPropertyChanged("MenuBookId");
					this.OnMenuBookIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderDish", Storage="_OrderDish", ThisKey="OrderId", OtherKey="OrderId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Order", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
		public Language Language
		{
			get
			{
				return this._Language.Entity;
			}
			set
			{
				Language previousValue = this._Language.Entity;
				if (((previousValue != value) 
							|| (this._Language.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Language.Entity = null;
						previousValue.Order.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.Order.Add(this);
						this._LanguageId = value.LanguageId;
					}
					else
					{
						this._LanguageId = default(string);
					}
					this.SendPropertyChanged("Language");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuBook_Order", Storage="_MenuBook", ThisKey="MenuBookId", OtherKey="MenuBookId", IsForeignKey=true)]
		public MenuBook MenuBook
		{
			get
			{
				return this._MenuBook.Entity;
			}
			set
			{
				MenuBook previousValue = this._MenuBook.Entity;
				if (((previousValue != value) 
							|| (this._MenuBook.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MenuBook.Entity = null;
						previousValue.Order.Remove(this);
					}
					this._MenuBook.Entity = value;
					if ((value != null))
					{
						value.Order.Add(this);
						this._MenuBookId = value.MenuBookId;
					}
					else
					{
						this._MenuBookId = default(System.Guid);
					}
					this.SendPropertyChanged("MenuBook");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableBox_Order", Storage="_TableBox", ThisKey="TableBoxId", OtherKey="TableBoxId", IsForeignKey=true)]
		public TableBox TableBox
		{
			get
			{
				return this._TableBox.Entity;
			}
			set
			{
				TableBox previousValue = this._TableBox.Entity;
				if (((previousValue != value) 
							|| (this._TableBox.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TableBox.Entity = null;
						previousValue.Order.Remove(this);
					}
					this._TableBox.Entity = value;
					if ((value != null))
					{
						value.Order.Add(this);
						this._TableBoxId = value.TableBoxId;
					}
					else
					{
						this._TableBoxId = default(System.Guid);
					}
					this.SendPropertyChanged("TableBox");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Device_Order", Storage="_Device", ThisKey="DeviceId", OtherKey="DeviceId", IsForeignKey=true)]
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
						previousValue.Order.Remove(this);
					}
					this._Device.Entity = value;
					if ((value != null))
					{
						value.Order.Add(this);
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
		
		private void attach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Order = this;
		}
		
		private void detach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Order = null;
		}
	}
}
#pragma warning restore 1591
