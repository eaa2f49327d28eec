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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Employee")]
	public partial class Employee : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _EmployeeId;

		private string _WorkNo;

		private string _Name;

		private string _Gender;

		private string _Title;

		private string _PassHash;

		private string _ConfirmCode;

		private System.Guid _DepartmentID;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntitySet<AirOrder> _AirOrder;

		private EntitySet<AirOrderProduct> _AirOrderProduct;

		private EntitySet<OrderDish> _OrderDish;

		private EntitySet<PreOrder> _PreOrder;

		private EntityRef<Department> _Department;

		#region 可扩展性方法定义
		partial void OnEmployeeIdChanging(System.Guid value);
		partial void OnEmployeeIdChanged();
		partial void OnWorkNoChanging(string value);
		partial void OnWorkNoChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnGenderChanging(string value);
		partial void OnGenderChanged();
		partial void OnTitleChanging(string value);
		partial void OnTitleChanged();
		partial void OnPassHashChanging(string value);
		partial void OnPassHashChanged();
		partial void OnConfirmCodeChanging(string value);
		partial void OnConfirmCodeChanged();
		partial void OnDepartmentIDChanging(System.Guid value);
		partial void OnDepartmentIDChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public Employee()
		{
			this._AirOrder = new EntitySet<AirOrder>(new Action<AirOrder>(this.attach_AirOrder), new Action<AirOrder>(this.detach_AirOrder));
			this._AirOrderProduct = new EntitySet<AirOrderProduct>(new Action<AirOrderProduct>(this.attach_AirOrderProduct), new Action<AirOrderProduct>(this.detach_AirOrderProduct));
			this._OrderDish = new EntitySet<OrderDish>(new Action<OrderDish>(this.attach_OrderDish), new Action<OrderDish>(this.detach_OrderDish));
			this._PreOrder = new EntitySet<PreOrder>(new Action<PreOrder>(this.attach_PreOrder), new Action<PreOrder>(this.detach_PreOrder));
			this._Department = default(EntityRef<Department>);
		}

		public Employee(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkNo", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string WorkNo
		{
			get
			{
				return this._WorkNo;
			}
			set
			{
				if ((this._WorkNo != value))
				{
					this.OnWorkNoChanging(value);
					this.SendPropertyChanging();
					this._WorkNo = value;
					this.SendPropertyChanged("WorkNo");
					this.OnWorkNoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(20)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(1)")]
		public string Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this.OnGenderChanging(value);
					this.SendPropertyChanging();
					this._Gender = value;
					this.SendPropertyChanged("Gender");
					this.OnGenderChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(100)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassHash", DbType="VarChar(32)")]
		public string PassHash
		{
			get
			{
				return this._PassHash;
			}
			set
			{
				if ((this._PassHash != value))
				{
					this.OnPassHashChanging(value);
					this.SendPropertyChanging();
					this._PassHash = value;
					this.SendPropertyChanged("PassHash");
					this.OnPassHashChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmCode", DbType="VarChar(4)")]
		public string ConfirmCode
		{
			get
			{
				return this._ConfirmCode;
			}
			set
			{
				if ((this._ConfirmCode != value))
				{
					this.OnConfirmCodeChanging(value);
					this.SendPropertyChanging();
					this._ConfirmCode = value;
					this.SendPropertyChanged("ConfirmCode");
					this.OnConfirmCodeChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Employee_AirOrder", Storage="_AirOrder", ThisKey="EmployeeId", OtherKey="EmployeeId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Employee_AirOrderProduct", Storage="_AirOrderProduct", ThisKey="EmployeeId", OtherKey="EmployeeId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Employee_OrderDish", Storage="_OrderDish", ThisKey="EmployeeId", OtherKey="EmployeeId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Employee_PreOrder", Storage="_PreOrder", ThisKey="EmployeeId", OtherKey="EmployeeId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_Employee", Storage="_Department", ThisKey="DepartmentID", OtherKey="DepartmentID", IsForeignKey=true)]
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
						previousValue.Employee.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.Employee.Add(this);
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
			entity.Employee = this;
		}
		
		private void detach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.Employee = null;
		}
		
		private void attach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Employee = this;
		}
		
		private void detach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Employee = null;
		}
		
		private void attach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Employee = this;
		}
		
		private void detach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Employee = null;
		}
		
		private void attach_PreOrder(PreOrder entity)
		{
			this.SendPropertyChanging();
			entity.Employee = this;
		}
		
		private void detach_PreOrder(PreOrder entity)
		{
			this.SendPropertyChanging();
			entity.Employee = null;
		}
	}
}
#pragma warning restore 1591
