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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductGuestRequest")]
	public partial class ProductGuestRequest : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProductGuestRequestId;
		
		private int _ID;
		
		private System.Guid _ProductId;
		
		private System.Guid _GuestRequestId;
		
		private EntityRef<GuestRequest> _GuestRequest;
		
		private EntityRef<Product> _Product;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnProductGuestRequestIdChanging(System.Guid value);
		partial void OnProductGuestRequestIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnProductIdChanging(System.Guid value);
		partial void OnProductIdChanged();
		partial void OnGuestRequestIdChanging(System.Guid value);
		partial void OnGuestRequestIdChanged();
		#endregion

		public ProductGuestRequest()
		{
			this._GuestRequest = default(EntityRef<GuestRequest>);
			this._Product = default(EntityRef<Product>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductGuestRequestId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProductGuestRequestId
		{
			get
			{
				return this._ProductGuestRequestId;
			}
			set
			{
				if ((this._ProductGuestRequestId != value))
				{
					this.OnProductGuestRequestIdChanging(value);
					this.SendPropertyChanging();
					this._ProductGuestRequestId = value;
					this.SendPropertyChanged("ProductGuestRequestId");
					this.OnProductGuestRequestIdChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid GuestRequestId
		{
			get
			{
				return this._GuestRequestId;
			}
			set
			{
				if ((this._GuestRequestId != value))
				{
					if (this._GuestRequest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGuestRequestIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestId = value;
					this.SendPropertyChanged("GuestRequestId");
					this.OnGuestRequestIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GuestRequest_ProductGuestRequest", Storage="_GuestRequest", ThisKey="GuestRequestId", OtherKey="GuestRequestId", IsForeignKey=true)]
		public GuestRequest GuestRequest
		{
			get
			{
				return this._GuestRequest.Entity;
			}
			set
			{
				GuestRequest previousValue = this._GuestRequest.Entity;
				if (((previousValue != value) 
							|| (this._GuestRequest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GuestRequest.Entity = null;
						previousValue.ProductGuestRequest.Remove(this);
					}
					this._GuestRequest.Entity = value;
					if ((value != null))
					{
						value.ProductGuestRequest.Add(this);
						this._GuestRequestId = value.GuestRequestId;
					}
					else
					{
						this._GuestRequestId = default(System.Guid);
					}
					this.SendPropertyChanged("GuestRequest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_ProductGuestRequest", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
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
						previousValue.ProductGuestRequest.Remove(this);
					}
					this._Product.Entity = value;
					if ((value != null))
					{
						value.ProductGuestRequest.Add(this);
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
