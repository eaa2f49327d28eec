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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreOrderDish")]
	public partial class PreOrderDish : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _PreOrderDishId;

		private decimal _Num;

		private string _Spec;

		private System.Nullable<decimal> _UnitPrice;

		private decimal _Price;

		private string _ProductCode;

		private string _ProductName;

		private string _Unit;

		private System.Guid _PreOrderId;

		private System.Guid _ProductId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntityRef<PreOrder> _PreOrder;

		private EntityRef<Product> _Product;

		#region 可扩展性方法定义
		partial void OnPreOrderDishIdChanging(System.Guid value);
		partial void OnPreOrderDishIdChanged();
		partial void OnNumChanging(decimal value);
		partial void OnNumChanged();
		partial void OnSpecChanging(string value);
		partial void OnSpecChanged();
		partial void OnUnitPriceChanging(System.Nullable<decimal> value);
		partial void OnUnitPriceChanged();
		partial void OnPriceChanging(decimal value);
		partial void OnPriceChanged();
		partial void OnProductCodeChanging(string value);
		partial void OnProductCodeChanged();
		partial void OnProductNameChanging(string value);
		partial void OnProductNameChanged();
		partial void OnUnitChanging(string value);
		partial void OnUnitChanged();
		partial void OnPreOrderIdChanging(System.Guid value);
		partial void OnPreOrderIdChanged();
		partial void OnProductIdChanging(System.Guid value);
		partial void OnProductIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public PreOrderDish()
		{
			this._PreOrder = default(EntityRef<PreOrder>);
			this._Product = default(EntityRef<Product>);
		}

		public PreOrderDish(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreOrderDishId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PreOrderDishId
		{
			get
			{
				return this._PreOrderDishId;
			}
			set
			{
				if ((this._PreOrderDishId != value))
				{
					this.OnPreOrderDishIdChanging(value);
					this.SendPropertyChanging();
					this._PreOrderDishId = value;
					this.SendPropertyChanged("PreOrderDishId");
					this.OnPreOrderDishIdChanged();
				}
			}
		}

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
					this.OnNumChanging(value);
					this.SendPropertyChanging();
					this._Num = value;
					this.SendPropertyChanged("Num");
					this.OnNumChanged();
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
					this.OnSpecChanging(value);
					this.SendPropertyChanging();
					this._Spec = value;
					this.SendPropertyChanged("Spec");
					this.OnSpecChanged();
				}
			}
		}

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
					this.OnUnitPriceChanging(value);
					this.SendPropertyChanging();
					this._UnitPrice = value;
					this.SendPropertyChanged("UnitPrice");
					this.OnUnitPriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(10,2) NOT NULL")]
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
					this.OnPriceChanging(value);
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
					this.OnPriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCode", DbType="VarChar(18)")]
		public string ProductCode
		{
			get
			{
				return this._ProductCode;
			}
			set
			{
				if ((this._ProductCode != value))
				{
					this.OnProductCodeChanging(value);
					this.SendPropertyChanging();
					this._ProductCode = value;
					this.SendPropertyChanged("ProductCode");
					this.OnProductCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductName", DbType="NVarChar(100)")]
		public string ProductName
		{
			get
			{
				return this._ProductName;
			}
			set
			{
				if ((this._ProductName != value))
				{
					this.OnProductNameChanging(value);
					this.SendPropertyChanging();
					this._ProductName = value;
					this.SendPropertyChanged("ProductName");
					this.OnProductNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20)")]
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
					this.OnUnitChanging(value);
					this.SendPropertyChanging();
					this._Unit = value;
					this.SendPropertyChanged("Unit");
					this.OnUnitChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreOrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PreOrderId
		{
			get
			{
				return this._PreOrderId;
			}
			set
			{
				if ((this._PreOrderId != value))
				{
					if (this._PreOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPreOrderIdChanging(value);
					this.SendPropertyChanging();
					this._PreOrderId = value;
					this.SendPropertyChanged("PreOrderId");
					this.OnPreOrderIdChanged();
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
					if (this._Product.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnProductIdChanging(value);
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
					this.OnProductIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreOrder_PreOrderDish", Storage="_PreOrder", ThisKey="PreOrderId", OtherKey="PreOrderId", IsForeignKey=true)]
		public PreOrder PreOrder
		{
			get
			{
				return this._PreOrder.Entity;
			}
			set
			{
				PreOrder previousValue = this._PreOrder.Entity;
				if (((previousValue != value) 
							|| (this._PreOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PreOrder.Entity = null;
						previousValue.PreOrderDish.Remove(this);
					}
					this._PreOrder.Entity = value;
					if ((value != null))
					{
						value.PreOrderDish.Add(this);
						this._PreOrderId = value.PreOrderId;
					}
					else
					{
						this._PreOrderId = default(System.Guid);
					}
					this.SendPropertyChanged("PreOrder");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_PreOrderDish", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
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
						previousValue.PreOrderDish.Remove(this);
					}
					this._Product.Entity = value;
					if ((value != null))
					{
						value.PreOrderDish.Add(this);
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
	}
}
#pragma warning restore 1591
