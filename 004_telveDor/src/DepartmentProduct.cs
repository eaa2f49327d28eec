/*
 * Maps one row of the DepartmentProduct table, which links a department to a product, as a LINQ to
 * SQL entity with change notification. The row is keyed by the pair DepartmentID and ProductId,
 * and it carries per-department price, sale status, recommendation and ordering fields. Every
 * property setter raises PropertyChanging before it writes and PropertyChanged after it writes, so
 * a change tracker can record the original value first. The Department and Product references and
 * their key columns are kept in step. The CuisinesProduct and ProductPhotos child collections keep
 * each child's back-reference pointing at this row through attach and detach callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace telveDor
{
    [Table(Name = "dbo.DepartmentProduct")]
    public partial class DepartmentProduct : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance is used for every PropertyChanging raise, because the event is sent
        /// without a property name and so needs no new allocation each time.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Together with _ProductId this forms the composite primary key, and it must equal the key
        /// of the loaded Department when that reference is set.
        /// </summary>
        private Guid _DepartmentID;
        private Guid _ProductId;
        /// <summary>
        /// The database fills this identity value. AutoSync.Always reads it back after both insert
        /// and update, so it is only meaningful after a submit.
        /// </summary>
        private int _ID;
        private byte _SaleStatus;
        private decimal _DepartmentPrice;
        private bool _DepartmentRecommend;
        private byte _RelationshipType;
        private int _OrderNo;
        private int _RecommandOrderNo;
        /// <summary>
        /// Child rows match on both DepartmentID and ProductId, so the full composite key must be
        /// set before children are attached.
        /// </summary>
        private EntitySet<CuisinesProduct> _CuisinesProduct;
        private EntitySet<ProductPhotos> _ProductPhotos;
        private EntityRef<Department> _Department;
        private EntityRef<Product> _Product;

        public DepartmentProduct()
        {
            // The callbacks fire whenever an entity is added to or removed from the set, and they
            // keep the child's DepartmentProduct reference matching the set's contents.
            this._CuisinesProduct = new EntitySet<CuisinesProduct>(new Action<CuisinesProduct>(this.attach_CuisinesProduct), new Action<CuisinesProduct>(this.detach_CuisinesProduct));
            this._ProductPhotos = new EntitySet<ProductPhotos>(new Action<ProductPhotos>(this.attach_ProductPhotos), new Action<ProductPhotos>(this.detach_ProductPhotos));
            // The default EntityRef has nothing loaded or assigned, so the key setters may change
            // DepartmentID and ProductId until a reference is given.
            this._Department = default(EntityRef<Department>);
            this._Product = default(EntityRef<Product>);
        }

        [Column(Storage = "_DepartmentID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid DepartmentID
        {
            get
            {
                return this._DepartmentID;
            }
            set
            {
                // Assigning the current value does nothing, so no change events fire and no
                // exception is thrown for it.
                if (this._DepartmentID != value)
                {
                    // Once a Department object is loaded or assigned, the key can only change
                    // through the Department property. Writing the raw key here would leave it out
                    // of step with the object, so the setter throws instead.
                    if (this._Department.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DepartmentID = value;
                    this.SendPropertyChanged("DepartmentID");
                }
            }
        }

        [Column(Storage = "_ProductId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid ProductId
        {
            get
            {
                return this._ProductId;
            }
            set
            {
                if (this._ProductId != value)
                {
                    // The same rule applies as for DepartmentID: the key is locked once a Product
                    // object is present.
                    if (this._Product.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProductId = value;
                    this.SendPropertyChanged("ProductId");
                }
            }
        }

        [Column(Storage = "_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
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

        [Column(Storage = "_SaleStatus", DbType = "TinyInt NOT NULL")]
        public byte SaleStatus
        {
            get
            {
                return this._SaleStatus;
            }
            set
            {
                if (this._SaleStatus != value)
                {
                    this.SendPropertyChanging();
                    this._SaleStatus = value;
                    this.SendPropertyChanged("SaleStatus");
                }
            }
        }

        /// <summary>
        /// The column holds up to 10 digits with 2 after the decimal point, for example
        /// 12345678.90.
        /// </summary>
        [Column(Storage = "_DepartmentPrice", DbType = "Decimal(10,2) NOT NULL")]
        public decimal DepartmentPrice
        {
            get
            {
                return this._DepartmentPrice;
            }
            set
            {
                if (this._DepartmentPrice != value)
                {
                    this.SendPropertyChanging();
                    this._DepartmentPrice = value;
                    this.SendPropertyChanged("DepartmentPrice");
                }
            }
        }

        [Column(Storage = "_DepartmentRecommend", DbType = "Bit NOT NULL")]
        public bool DepartmentRecommend
        {
            get
            {
                return this._DepartmentRecommend;
            }
            set
            {
                if (this._DepartmentRecommend != value)
                {
                    this.SendPropertyChanging();
                    this._DepartmentRecommend = value;
                    this.SendPropertyChanged("DepartmentRecommend");
                }
            }
        }

        [Column(Storage = "_RelationshipType", DbType = "TinyInt NOT NULL")]
        public byte RelationshipType
        {
            get
            {
                return this._RelationshipType;
            }
            set
            {
                if (this._RelationshipType != value)
                {
                    this.SendPropertyChanging();
                    this._RelationshipType = value;
                    this.SendPropertyChanged("RelationshipType");
                }
            }
        }

        [Column(Storage = "_OrderNo", DbType = "Int NOT NULL")]
        public int OrderNo
        {
            get
            {
                return this._OrderNo;
            }
            set
            {
                if (this._OrderNo != value)
                {
                    this.SendPropertyChanging();
                    this._OrderNo = value;
                    this.SendPropertyChanged("OrderNo");
                }
            }
        }

        [Column(Storage = "_RecommandOrderNo", DbType = "Int NOT NULL")]
        public int RecommandOrderNo
        {
            get
            {
                return this._RecommandOrderNo;
            }
            set
            {
                if (this._RecommandOrderNo != value)
                {
                    this.SendPropertyChanging();
                    this._RecommandOrderNo = value;
                    this.SendPropertyChanged("RecommandOrderNo");
                }
            }
        }

        /// <summary>
        /// The association joins on both key columns, so a CuisinesProduct belongs here only when
        /// its DepartmentID and ProductId both match.
        /// </summary>
        [Association(Name = "DepartmentProduct_CuisinesProduct", Storage = "_CuisinesProduct", ThisKey = "DepartmentID,ProductId", OtherKey = "DepartmentID,ProductId")]
        public EntitySet<CuisinesProduct> CuisinesProduct
        {
            get
            {
                return this._CuisinesProduct;
            }
            set
            {
                // Assign replaces the set's contents, and the detach and attach callbacks run for
                // the entities that leave and join.
                this._CuisinesProduct.Assign(value);
            }
        }

        [Association(Name = "DepartmentProduct_ProductPhotos", Storage = "_ProductPhotos", ThisKey = "DepartmentID,ProductId", OtherKey = "DepartmentID,ProductId")]
        public EntitySet<ProductPhotos> ProductPhotos
        {
            get
            {
                return this._ProductPhotos;
            }
            set
            {
                this._ProductPhotos.Assign(value);
            }
        }

        [Association(Name = "Department_DepartmentProduct", Storage = "_Department", ThisKey = "DepartmentID", OtherKey = "DepartmentID", IsForeignKey = true)]
        public Department Department
        {
            get
            {
                return this._Department.Entity;
            }
            set
            {
                Department previousValue = this._Department.Entity;
                // This also runs when the value is unchanged but the reference was never loaded or
                // assigned, so the first assignment, even of null, marks it as assigned.
                if (previousValue != value || !this._Department.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove. If Remove sets Department back
                        // to null on this row, the setter then finds null on both sides with the
                        // reference already assigned, and it does nothing more.
                        this._Department.Entity = null;
                        previousValue.DepartmentProduct.Remove(this);
                    }
                    this._Department.Entity = value;
                    if (value != null)
                    {
                        value.DepartmentProduct.Add(this);
                        // The key is written to the field directly because the DepartmentID setter
                        // would throw now that a reference is assigned. For example, assigning a
                        // Department whose DepartmentID is D makes DepartmentID equal D.
                        this._DepartmentID = value.DepartmentID;
                    }
                    else
                    {
                        // Clearing the reference resets the key to Guid.Empty, which a later
                        // submit would store unless another Department is assigned.
                        this._DepartmentID = default(Guid);
                    }
                    this.SendPropertyChanged("Department");
                }
            }
        }

        [Association(Name = "Product_DepartmentProduct", Storage = "_Product", ThisKey = "ProductId", OtherKey = "ProductId", IsForeignKey = true)]
        public Product Product
        {
            get
            {
                return this._Product.Entity;
            }
            set
            {
                Product previousValue = this._Product.Entity;
                // This mirrors the Department setter: the old Product's collection loses this row,
                // the new one gains it, and ProductId follows the new Product or becomes
                // Guid.Empty.
                if (previousValue != value || !this._Product.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Product.Entity = null;
                        previousValue.DepartmentProduct.Remove(this);
                    }
                    this._Product.Entity = value;
                    if (value != null)
                    {
                        value.DepartmentProduct.Add(this);
                        this._ProductId = value.ProductId;
                    }
                    else
                    {
                        this._ProductId = default(Guid);
                    }
                    this.SendPropertyChanged("Product");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                // The event is raised only when a handler is attached, so an entity with no
                // listeners skips the work.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // The property name lets listeners tell which column or reference changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_CuisinesProduct(CuisinesProduct entity)
        {
            // The changing notice on this row comes before the child is pointed at it, so the
            // tracker sees this row as modified as well.
            this.SendPropertyChanging();
            entity.DepartmentProduct = this;
        }

        private void detach_CuisinesProduct(CuisinesProduct entity)
        {
            this.SendPropertyChanging();
            // Setting the child's reference to null detaches it from this row. Its own key columns
            // are left to that child's setter to handle.
            entity.DepartmentProduct = null;
        }

        private void attach_ProductPhotos(ProductPhotos entity)
        {
            this.SendPropertyChanging();
            entity.DepartmentProduct = this;
        }

        private void detach_ProductPhotos(ProductPhotos entity)
        {
            this.SendPropertyChanging();
            entity.DepartmentProduct = null;
        }
    }
}
