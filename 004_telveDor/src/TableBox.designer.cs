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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableBox")]
	public partial class TableBox : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _TableBoxId;

		private string _Name;

		private string _Code;

		private byte _Position;

		private byte _Shape;

		private byte _SeatNum;

		private System.Guid _DepartmentID;

		private System.Guid _AreaId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntitySet<AirOrder> _AirOrder;

		private EntitySet<Airhelp> _Airhelp;

		private EntitySet<Order> _Order;

		private EntityRef<Area> _Area;

		private EntityRef<Department> _Department;

		#region 可扩展性方法定义
		partial void OnTableBoxIdChanging(System.Guid value);
		partial void OnTableBoxIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnPositionChanging(byte value);
		partial void OnPositionChanged();
		partial void OnShapeChanging(byte value);
		partial void OnShapeChanged();
		partial void OnSeatNumChanging(byte value);
		partial void OnSeatNumChanged();
		partial void OnDepartmentIDChanging(System.Guid value);
		partial void OnDepartmentIDChanged();
		partial void OnAreaIdChanging(System.Guid value);
		partial void OnAreaIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public TableBox()
		{
			this._AirOrder = new EntitySet<AirOrder>(new Action<AirOrder>(this.attach_AirOrder), new Action<AirOrder>(this.detach_AirOrder));
			this._Airhelp = new EntitySet<Airhelp>(new Action<Airhelp>(this.attach_Airhelp), new Action<Airhelp>(this.detach_Airhelp));
			this._Order = new EntitySet<Order>(new Action<Order>(this.attach_Order), new Action<Order>(this.detach_Order));
			this._Area = default(EntityRef<Area>);
			this._Department = default(EntityRef<Department>);
		}

		public TableBox(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableBoxId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					this.OnTableBoxIdChanging(value);
					this.SendPropertyChanging();
					this._TableBoxId = value;
					this.SendPropertyChanged("TableBoxId");
					this.OnTableBoxIdChanged();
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Position", DbType="TinyInt NOT NULL")]
		public byte Position
		{
			get
			{
				return this._Position;
			}
			set
			{
				if ((this._Position != value))
				{
					this.OnPositionChanging(value);
					this.SendPropertyChanging();
					this._Position = value;
					this.SendPropertyChanged("Position");
					this.OnPositionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shape", DbType="TinyInt NOT NULL")]
		public byte Shape
		{
			get
			{
				return this._Shape;
			}
			set
			{
				if ((this._Shape != value))
				{
					this.OnShapeChanging(value);
					this.SendPropertyChanging();
					this._Shape = value;
					this.SendPropertyChanged("Shape");
					this.OnShapeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeatNum", DbType="TinyInt NOT NULL")]
		public byte SeatNum
		{
			get
			{
				return this._SeatNum;
			}
			set
			{
				if ((this._SeatNum != value))
				{
					this.OnSeatNumChanging(value);
					this.SendPropertyChanging();
					this._SeatNum = value;
					this.SendPropertyChanged("SeatNum");
					this.OnSeatNumChanged();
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid AreaId
		{
			get
			{
				return this._AreaId;
			}
			set
			{
				if ((this._AreaId != value))
				{
					if (this._Area.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAreaIdChanging(value);
					this.SendPropertyChanging();
					this._AreaId = value;
					this.SendPropertyChanged("AreaId");
					this.OnAreaIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableBox_AirOrder", Storage="_AirOrder", ThisKey="TableBoxId", OtherKey="TableBoxId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableBox_Airhelp", Storage="_Airhelp", ThisKey="TableBoxId", OtherKey="TableBoxId")]
		public EntitySet<Airhelp> Airhelp
		{
			get
			{
				return this._Airhelp;
			}
			set
			{
				this._Airhelp.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableBox_Order", Storage="_Order", ThisKey="TableBoxId", OtherKey="TableBoxId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Area_TableBox", Storage="_Area", ThisKey="AreaId", OtherKey="AreaId", IsForeignKey=true)]
		public Area Area
		{
			get
			{
				return this._Area.Entity;
			}
			set
			{
				Area previousValue = this._Area.Entity;
				if (((previousValue != value) 
							|| (this._Area.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Area.Entity = null;
						previousValue.TableBox.Remove(this);
					}
					this._Area.Entity = value;
					if ((value != null))
					{
						value.TableBox.Add(this);
						this._AreaId = value.AreaId;
					}
					else
					{
						this._AreaId = default(System.Guid);
					}
					this.SendPropertyChanged("Area");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_TableBox", Storage="_Department", ThisKey="DepartmentID", OtherKey="DepartmentID", IsForeignKey=true)]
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
						previousValue.TableBox.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.TableBox.Add(this);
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
			entity.TableBox = this;
		}
		
		private void detach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.TableBox = null;
		}
		
		private void attach_Airhelp(Airhelp entity)
		{
			this.SendPropertyChanging();
			entity.TableBox = this;
		}
		
		private void detach_Airhelp(Airhelp entity)
		{
			this.SendPropertyChanging();
			entity.TableBox = null;
		}
		
		private void attach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.TableBox = this;
		}
		
		private void detach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.TableBox = null;
		}
	}
}
#pragma warning restore 1591
