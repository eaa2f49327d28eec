/*
 * Maps rows of the dbo.ProductPhotos table for LINQ to SQL, linking a product picture to a
 * department's product with a check-in time. The three Guid columns form the composite primary
 * key, and ID is a database identity value that AutoSync.Always reads back after every insert or
 * update. The two association setters keep both sides consistent: they detach this row from the
 * old parent's ProductPhotos collection, attach it to the new one, and copy the parent's keys into
 * the foreign-key fields. Every setter raises PropertyChanging before writing and PropertyChanged
 * after, which change tracking relies on.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Linq.Expressions;


namespace telveDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductPhotos")]
	public class ProductPhotos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name serves every PropertyChanging
		/// event, so only PropertyChanged tells listeners which property changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProductPictureId;
		
		private System.Guid _DepartmentID;
		
		private System.Guid _ProductId;
		
		private int _ID;
		
		private System.DateTime _CheckInTime;
		
		/// <summary>
		/// The default EntityRef holds nothing, so HasLoadedOrAssignedValue stays false until the
		/// picture is loaded or assigned.
		/// </summary>
		private EntityRef<ProductPicture> _ProductPicture;
		
		private EntityRef<DepartmentProduct> _DepartmentProduct;
		
		public ProductPhotos()
		{
			this._ProductPicture = default(EntityRef<ProductPicture>);
			this._DepartmentProduct = default(EntityRef<DepartmentProduct>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductPictureId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProductPictureId
		{
			get
			{
				return this._ProductPictureId;
			}
			set
			{
				if ((this._ProductPictureId != value))
				{
					// Once the related picture is loaded or assigned, the key may change only
					// through the ProductPicture property; a direct write would leave key and
					// reference disagreeing, so it throws.
					if (this._ProductPicture.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductPictureId = value;
					this.SendPropertyChanged("ProductPictureId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					if (this._DepartmentProduct.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepartmentID = value;
					this.SendPropertyChanged("DepartmentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					// ProductId is half of the composite foreign key to DepartmentProduct, so the
					// same loaded reference locks it as locks DepartmentID.
					if (this._DepartmentProduct.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductPicture_ProductPhotos", Storage="_ProductPicture", ThisKey="ProductPictureId", OtherKey="ProductPictureId", IsForeignKey=true)]
		public ProductPicture ProductPicture
		{
			get
			{
				return this._ProductPicture.Entity;
			}
			set
			{
				ProductPicture previousValue = this._ProductPicture.Entity;
				// The setter also runs when the value is unchanged but nothing was loaded yet, so
				// assigning null to a fresh row still marks the reference as assigned and sets the
				// key to Guid.Empty.
				if (((previousValue != value) 
							|| (this._ProductPicture.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProductPicture.Entity = null;
						// The row leaves the old picture's collection before it joins the new one,
						// so it never sits in both.
						previousValue.ProductPhotos.Remove(this);
					}
					this._ProductPicture.Entity = value;
					if ((value != null))
					{
						value.ProductPhotos.Add(this);
						// Writes the field directly, because the ProductPictureId setter would now
						// throw with the reference already assigned.
						this._ProductPictureId = value.ProductPictureId;
					}
					else
					{
						this._ProductPictureId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductPicture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DepartmentProduct_ProductPhotos", Storage="_DepartmentProduct", ThisKey="DepartmentID,ProductId", OtherKey="DepartmentID,ProductId", IsForeignKey=true)]
		public DepartmentProduct DepartmentProduct
		{
			get
			{
				return this._DepartmentProduct.Entity;
			}
			set
			{
				DepartmentProduct previousValue = this._DepartmentProduct.Entity;
				if (((previousValue != value) 
							|| (this._DepartmentProduct.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DepartmentProduct.Entity = null;
						previousValue.ProductPhotos.Remove(this);
					}
					this._DepartmentProduct.Entity = value;
					if ((value != null))
					{
						value.ProductPhotos.Add(this);
						// Both halves of the composite key come from the parent; a
						// DepartmentProduct with DepartmentID D and ProductId P gives this row D
						// and P.
						this._DepartmentID = value.DepartmentID;
						this._ProductId = value.ProductId;
					}
					else
					{
						// With no parent, both key fields fall back to Guid.Empty.
						this._DepartmentID = default(System.Guid);
						this._ProductId = default(System.Guid);
					}
					this.SendPropertyChanged("DepartmentProduct");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// The null check makes raising a no-op when nobody subscribes.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each call builds fresh args carrying the property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
#pragma warning restore 1591
