/*
 * Maps the dbo.Product table for LINQ to SQL: column properties raise PropertyChanging before and
 * PropertyChanged after each real change, and EntitySet/EntityRef fields tie a product to its
 * child rows and its ProductType parent. A second group of members works as a data-access helper.
 * An instance built with a connection string opens a fresh dbDataContext per call to import
 * products, link them to cuisines and departments, sync prices and status, load fields into itself
 * and look up menu book ids. Some of these methods report exceptions through SetError and return
 * false, while others rethrow them to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Text;
namespace telveDor
{
	/// <summary>
	/// Entity for one product row, keyed by the ProductId Guid, with a database-generated integer
	/// ID alongside it; Base supplies ConnectString and SetError used by the helper methods below.
	/// </summary>
	[Table(Name="dbo.Product")]
	public class Product : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name, so every PropertyChanging event
		/// carries no property name and no allocation is made per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);


		/// <summary>
		/// Backing field for the primary key; it is also the key every child association below
		/// joins on.
		/// </summary>
		private System.Guid _ProductId;

		/// <summary>
		/// Backing field for the identity column, filled by the database rather than by callers.
		/// </summary>
		private int _ID;

		private System.DateTime _CheckInTime;

		private System.Byte _Status;

		private bool _IsRecommend;

		private System.Byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		/// <summary>
		/// Foreign key to ProductType; once the _ProductType reference holds a value, this must
		/// change only through the ProductType property.
		/// </summary>
		private System.Guid _ProductTypeId;

		private System.Byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		/// <summary>
		/// Child collections, one per related table, each joined on ProductId; the constructor
		/// wires them to the attach/detach callbacks so child back-references stay in step.
		/// </summary>
		private EntitySet<AirOrderProduct> _AirOrderProduct;

		private EntitySet<Cigarette> _Cigarette;

		private EntitySet<Dish> _Dish;

		private EntitySet<Drink> _Drink;

		private EntitySet<ProductPicture> _ProductPicture;

		private EntitySet<ProductSet> _ProductSet;

		private EntitySet<ProductTag> _ProductTag;

		private EntitySet<SeasonDish> _SeasonDish;

		private EntitySet<PreOrderDish> _PreOrderDish;

		private EntitySet<DepartmentProduct> _DepartmentProduct;

		private EntitySet<ProductPrice> _ProductPrice;

		private EntitySet<ProductGuestRequest> _ProductGuestRequest;

		private EntitySet<OrderDish> _OrderDish;

		/// <summary>
		/// Lazy reference to the parent ProductType row; default means nothing loaded or assigned
		/// yet.
		/// </summary>
		private EntityRef<ProductType> _ProductType;
		
		/// <summary>
		/// Constructor used when LINQ to SQL materialises rows or code creates a new entity; every
		/// EntitySet gets its attach and detach callbacks here.
		/// </summary>
		public Product()
		{
			this._AirOrderProduct = new EntitySet<AirOrderProduct>(new Action<AirOrderProduct>(this.attach_AirOrderProduct), new Action<AirOrderProduct>(this.detach_AirOrderProduct));
			this._Cigarette = new EntitySet<Cigarette>(new Action<Cigarette>(this.attach_Cigarette), new Action<Cigarette>(this.detach_Cigarette));
			this._Dish = new EntitySet<Dish>(new Action<Dish>(this.attach_Dish), new Action<Dish>(this.detach_Dish));
			this._Drink = new EntitySet<Drink>(new Action<Drink>(this.attach_Drink), new Action<Drink>(this.detach_Drink));
			this._ProductPicture = new EntitySet<ProductPicture>(new Action<ProductPicture>(this.attach_ProductPicture), new Action<ProductPicture>(this.detach_ProductPicture));
			this._ProductSet = new EntitySet<ProductSet>(new Action<ProductSet>(this.attach_ProductSet), new Action<ProductSet>(this.detach_ProductSet));
			this._ProductTag = new EntitySet<ProductTag>(new Action<ProductTag>(this.attach_ProductTag), new Action<ProductTag>(this.detach_ProductTag));
			this._SeasonDish = new EntitySet<SeasonDish>(new Action<SeasonDish>(this.attach_SeasonDish), new Action<SeasonDish>(this.detach_SeasonDish));
			this._PreOrderDish = new EntitySet<PreOrderDish>(new Action<PreOrderDish>(this.attach_PreOrderDish), new Action<PreOrderDish>(this.detach_PreOrderDish));
			this._DepartmentProduct = new EntitySet<DepartmentProduct>(new Action<DepartmentProduct>(this.attach_DepartmentProduct), new Action<DepartmentProduct>(this.detach_DepartmentProduct));
			this._ProductPrice = new EntitySet<ProductPrice>(new Action<ProductPrice>(this.attach_ProductPrice), new Action<ProductPrice>(this.detach_ProductPrice));
			this._ProductGuestRequest = new EntitySet<ProductGuestRequest>(new Action<ProductGuestRequest>(this.attach_ProductGuestRequest), new Action<ProductGuestRequest>(this.detach_ProductGuestRequest));
			this._OrderDish = new EntitySet<OrderDish>(new Action<OrderDish>(this.attach_OrderDish), new Action<OrderDish>(this.detach_OrderDish));
			// Starting with an empty reference makes HasLoadedOrAssignedValue false, so
			// ProductTypeId may still be set directly until a ProductType is assigned.
			this._ProductType = default(EntityRef<ProductType>);
		}
		
		/// <summary>
		/// Every scalar setter below follows one pattern: compare with the current value, and only
		/// if different raise PropertyChanging, store, then raise PropertyChanged with the property
		/// name; assigning the same value raises nothing, so the change tracker sees no edit.
		/// </summary>
		[Column(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync Always means the context reads this value back from the
		/// database after inserts and updates, overwriting whatever the object held.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
		
		[Column(Storage="_CheckInTime", DbType="DateTime NOT NULL")]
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

		[Column(Storage="_Status", DbType="TinyInt NOT NULL")]
		public System.Byte Status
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
		
		[Column(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this.SendPropertyChanging();
					this._IsRecommend = value;
					this.SendPropertyChanged("IsRecommend");
				}
			}
		}

		[Column(Storage="_Type", DbType="TinyInt NOT NULL")]
		public System.Byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		/// <summary>
		/// Stored as Decimal(10,2): up to ten digits with two after the decimal point.
		/// </summary>
		[Column(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this.SendPropertyChanging();
					this._SalePrice = value;
					this.SendPropertyChanged("SalePrice");
				}
			}
		}
		
		/// <summary>
		/// Mapped NOT NULL with CanBeNull false, so a null ProductNo is rejected when changes are
		/// submitted; the helper methods below look products up by this code.
		/// </summary>
		[Column(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this.SendPropertyChanging();
					this._ProductNo = value;
					this.SendPropertyChanged("ProductNo");
				}
			}
		}
		
		[Column(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this.SendPropertyChanging();
					this._CommentNum = value;
					this.SendPropertyChanged("CommentNum");
				}
			}
		}
		
		[Column(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this.SendPropertyChanging();
					this._ScoreCount = value;
					this.SendPropertyChanged("ScoreCount");
				}
			}
		}
		
		/// <summary>
		/// Raw foreign key setter; if the ProductType reference has already been loaded or
		/// assigned, changing the id here throws ForeignKeyReferenceAlreadyHasValueException, since
		/// id and reference would disagree.
		/// </summary>
		[Column(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					// This check runs only when the value actually differs, so re-assigning the
					// current id never throws.
					if (this._ProductType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductTypeId = value;
					this.SendPropertyChanged("ProductTypeId");
				}
			}
		}
		
		[Column(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public System.Byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this.SendPropertyChanging();
					this._PriceDisplayPosition = value;
					this.SendPropertyChanged("PriceDisplayPosition");
				}
			}
		}
		
		/// <summary>
		/// Fixed-width Char(6) column, so the database pads shorter strings to six characters.
		/// </summary>
		[Column(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this.SendPropertyChanging();
					this._PriceDisplayColor = value;
					this.SendPropertyChanged("PriceDisplayColor");
				}
			}
		}
		
		/// <summary>
		/// The only nullable string column here; GuestRequest may be null, up to 300 characters.
		/// </summary>
		[Column(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this.SendPropertyChanging();
					this._GuestRequest = value;
					this.SendPropertyChanged("GuestRequest");
				}
			}
		}

		[Column(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this.SendPropertyChanging();
					this._IsByWeight = value;
					this.SendPropertyChanged("IsByWeight");
				}
			}
		}
		
		[Column(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
		/// Association setters call Assign, which replaces the set's contents with the given items
		/// instead of swapping the EntitySet object, so the attach/detach callbacks keep firing for
		/// each item.
		/// </summary>
		[Association(Name="Product_AirOrderProduct", Storage="_AirOrderProduct", ThisKey="ProductId", OtherKey="ProductId")]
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
		
		[Association(Name="Product_Cigarette", Storage="_Cigarette", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<Cigarette> Cigarette
		{
			get
			{
				return this._Cigarette;
			}
			set
			{
				this._Cigarette.Assign(value);
			}
		}
		
		[Association(Name="Product_Dish", Storage="_Dish", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<Dish> Dish
		{
			get
			{
				return this._Dish;
			}
			set
			{
				this._Dish.Assign(value);
			}
		}
		
		[Association(Name="Product_Drink", Storage="_Drink", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<Drink> Drink
		{
			get
			{
				return this._Drink;
			}
			set
			{
				this._Drink.Assign(value);
			}
		}
		
		[Association(Name="Product_ProductPicture", Storage="_ProductPicture", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<ProductPicture> ProductPicture
		{
			get
			{
				return this._ProductPicture;
			}
			set
			{
				this._ProductPicture.Assign(value);
			}
		}

		[Association(Name="Product_ProductSet", Storage="_ProductSet", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<ProductSet> ProductSet
		{
			get
			{
				return this._ProductSet;
			}
			set
			{
				this._ProductSet.Assign(value);
			}
		}
		
		[Association(Name="Product_ProductTag", Storage="_ProductTag", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<ProductTag> ProductTag
		{
			get
			{
				return this._ProductTag;
			}
			set
			{
				this._ProductTag.Assign(value);
			}
		}
		
		[Association(Name="Product_SeasonDish", Storage="_SeasonDish", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<SeasonDish> SeasonDish
		{
			get
			{
				return this._SeasonDish;
			}
			set
			{
				this._SeasonDish.Assign(value);
			}
		}
		
		[Association(Name="Product_PreOrderDish", Storage="_PreOrderDish", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<PreOrderDish> PreOrderDish
		{
			get
			{
				return this._PreOrderDish;
			}
			set
			{
				this._PreOrderDish.Assign(value);
			}
		}
		
		[Association(Name="Product_DepartmentProduct", Storage="_DepartmentProduct", ThisKey="ProductId", OtherKey="ProductId")]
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
		
		[Association(Name="Product_ProductPrice", Storage="_ProductPrice", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<ProductPrice> ProductPrice
		{
			get
			{
				return this._ProductPrice;
			}
			set
			{
				this._ProductPrice.Assign(value);
			}
		}
		
		[Association(Name="Product_ProductGuestRequest", Storage="_ProductGuestRequest", ThisKey="ProductId", OtherKey="ProductId")]
		public EntitySet<ProductGuestRequest> ProductGuestRequest
		{
			get
			{
				return this._ProductGuestRequest;
			}
			set
			{
				this._ProductGuestRequest.Assign(value);
			}
		}
		
		[Association(Name="Product_OrderDish", Storage="_OrderDish", ThisKey="ProductId", OtherKey="ProductId")]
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
		
		/// <summary>
		/// Parent side of the relationship: IsForeignKey marks this product as holding the key, and
		/// ThisKey ProductTypeId is kept equal to the assigned entity's id.
		/// </summary>
		[Association(Name="ProductType_Product", Storage="_ProductType", ThisKey="ProductTypeId", OtherKey="ProductTypeId", IsForeignKey=true)]
		public ProductType ProductType
		{
			get
			{
				return this._ProductType.Entity;
			}
			set
			{
				ProductType previousValue = this._ProductType.Entity;
				// Runs when the entity differs or nothing has been loaded yet, so assigning null
				// to an unloaded reference still records the change and clears the key.
				if (((previousValue != value) 
							|| (this._ProductType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing from the old parent's set, so
						// that set's detach callback sees the product already unlinked and the two
						// sides do not loop.
						this._ProductType.Entity = null;
						previousValue.Product.Remove(this);
					}
					this._ProductType.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's Product set, then copying its key, keeps both
						// ends and ProductTypeId consistent; for example, assigning a type whose
						// ProductTypeId is G leaves _ProductTypeId equal to G.
						value.Product.Add(this);
						this._ProductTypeId = value.ProductTypeId;
					}
					else
					{
						// Clearing the parent resets the key to Guid.Empty, which is the all-zero
						// Guid, not a database null.
						this._ProductTypeId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field changes so a listening DataContext can snapshot original values;
		/// it does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is stored, with the property's name, for bindings and other
		/// listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet callback when an AirOrderProduct is added to this product's set: points the
		/// child's Product reference back here; the matching detach sets it to null. The other
		/// attach/detach pairs below do the same for their own child types.
		/// </summary>
		private void attach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_AirOrderProduct(AirOrderProduct entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_Cigarette(Cigarette entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_Cigarette(Cigarette entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_Dish(Dish entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_Dish(Dish entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_Drink(Drink entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_Drink(Drink entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_ProductPicture(ProductPicture entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_ProductPicture(ProductPicture entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_ProductSet(ProductSet entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_ProductSet(ProductSet entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_ProductTag(ProductTag entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_ProductTag(ProductTag entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_SeasonDish(SeasonDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_SeasonDish(SeasonDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_PreOrderDish(PreOrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_PreOrderDish(PreOrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_DepartmentProduct(DepartmentProduct entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_DepartmentProduct(DepartmentProduct entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_ProductPrice(ProductPrice entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_ProductPrice(ProductPrice entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_ProductGuestRequest(ProductGuestRequest entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_ProductGuestRequest(ProductGuestRequest entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}
		
		private void attach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = this;
		}
		
		private void detach_OrderDish(OrderDish entity)
		{
			this.SendPropertyChanging();
			entity.Product = null;
		}

		/// <summary>
		/// Helper constructor: it only stores the connection string, which each method below passes
		/// to a new dbDataContext; it does not set up the association sets the default constructor
		/// creates.
		/// </summary>
		public Product(string conn)
		{
			this.ConnectString = conn;
		}

        /// <summary>
        /// 菜品导入
        /// </summary>
        /// <param name="cookStyleCode">烹制工艺编码</param>
        /// <param name="cuisinesCode">菜系编码</param>
        /// <param name="code">菜编码</param>
        /// <param name="name">名称</param>
        /// <param name="unitPrice">单价</param>
        /// <param name="unit">单位</param>
        /// <param name="isByWeight">是否称重</param>
        /// <param name="guestRequest">顾客要求</param>
        /// <param name="orderNo">序号</param>
        public bool Add(System.Guid menuBookId,string cookStyleCode, string cuisinesCode, string code, string name, decimal unitPrice, string unit, bool isByWeight, string guestRequest, int orderNo)
        {
            // Import entry point: all arguments go straight to context.ProductImport, and a return
            // value of 0 is the only result treated as success; any other value gives false, and
            // an exception is passed to SetError with false returned.
            try
            {
                // The using block disposes the context on both the return and the exception paths.
                using (dbDataContext context = new dbDataContext(this.ConnectString))
                {
                    if (context.ProductImport(menuBookId,cookStyleCode, cuisinesCode, code, name, unitPrice, unit, isByWeight, guestRequest, orderNo) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 菜品编码导入
        /// </summary>
        /// <param name="cuisinesCode">菜系编码</param>
        /// <param name="departmentId">部门ID</param>
        /// <param name="code">菜品编码</param>
        /// <param name="orderNo">排序</param>
        public bool Add(string cuisinesCode, System.Guid departmentId, string code, int orderNo)
        {
            // Links an existing dish, found by its code, to a cuisine within a department at a
            // given order position.
            try
            {
                using (dbDataContext context = new dbDataContext(this.ConnectString))
                {
                    System.Guid? cuisinesId = System.Guid.Empty;
                    // Only cuisines with Status above 0 are matched; if none matches,
                    // FirstOrDefault yields null and reading CuisinesId throws, which the catch
                    // turns into a false result.
                    cuisinesId = context.viewCuisines.Where(x => x.Code == cuisinesCode && x.Status > 0).FirstOrDefault().CuisinesId;

                    System.Guid? productId = System.Guid.Empty;
                    // The dish is looked up in viewDish by ProductNo, again requiring Status above
                    // 0, with the same null-then-throw path when nothing matches.
                    productId = context.viewDish.Where(C => (C.ProductNo == code && C.Status > 0)).FirstOrDefault().ProductId;


                    // CuisinesProductAdd receives both looked-up ids plus the caller's department
                    // and order; only a result of 0 counts as success.
                    if (context.CuisinesProductAdd(cuisinesId, departmentId, productId, orderNo, 1) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 酒水编码导入
        /// </summary>
        /// <param name="cuisinesCode">菜系编码</param>
        /// <param name="departmentId">部门ID</param>
        /// <param name="code">菜品编码</param>
        /// <param name="orderNo">排序</param>
        public bool AddDrink(string cuisinesCode, System.Guid departmentId, string code, int orderNo)
        {
            // Same flow as the dish overload but for drinks, resolving the product through
            // viewDrink.
            try
            {
                using (dbDataContext context = new dbDataContext(this.ConnectString))
                {
                    System.Guid? cuisinesId = System.Guid.Empty;
                    // Unlike the dish overload, neither this cuisine lookup nor the drink lookup
                    // filters on Status, so inactive rows can match.
                    cuisinesId = context.viewCuisines.Where(x => x.Code == cuisinesCode).FirstOrDefault().CuisinesId;

                    System.Guid? productId = System.Guid.Empty;
                    productId = context.viewDrink.Where(C => C.ProductNo == code).FirstOrDefault().ProductId;

                    if (context.CuisinesProductAdd(cuisinesId, departmentId, productId, orderNo, 1) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 更新菜品编码信息
        /// </summary>
        /// <param name="code">菜品编码</param>
        /// <param name="name">菜品名称</param>
        public bool UpdateCodeByName(string code, string name)
        {
            try
            {
                // Renames the code of the one active dish whose Chinese-language name equals name.
                using (dbDataContext xDb = new dbDataContext(this.ConnectString))
                {
                    // The subquery picks ProductIds from viewDish rows with LanguageId "zh-cn",
                    // the given name and Status above 0; the outer query returns the Product rows
                    // with those ids.
                    IQueryable<Product> xQuery = from product in xDb.Product
                                                 where xDb.viewDish.Where(viewdish => viewdish.LanguageId == "zh-cn" && viewdish.Name == name && viewdish.Status > 0).Select(viewdish => viewdish.ProductId).Contains(product.ProductId)
                                                 select product;

                    if (xQuery != null)
                    {
                        // SingleOrDefault throws when two products share that name; with no match
                        // obj is null and the next line throws; both cases end in SetError and
                        // false.
                        Product obj = xQuery.SingleOrDefault();
                        obj.ProductNo = code;
                    }

                    // Writes the tracked ProductNo change; nothing is sent if no property changed.
                    xDb.SubmitChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        #region
        /// <summary>
        /// 同步菜品数据
        /// </summary>
        /// <param name="depCode">部门编码</param>
        /// <param name="productNo">菜品编码</param>
        /// <param name="name">菜品名称</param>
        /// <param name="price_big">大份价格</param>
        /// <param name="price_middle">中份价格</param>
        /// <param name="price">价格</param>
        /// <param name="unit">单位</param>
        /// <param name="status">状态</param>
        /// <returns>成功（true），失败（false）</returns>
        public bool UpdateByWx(string depCode, string productNo, string name,
            string price_big, string price_middle, string price, string unit, string status)
        {
            // Synchronises one product of one department from string inputs: sale price, unit,
            // status, the department's own price and sale status, and the localized name.
            StringBuilder sb = new StringBuilder();
            try
            {
                using (dbDataContext xDb = new dbDataContext(this.ConnectString))
                {
                    // First throws when no department has this code; that exception, like any in
                    // this method, is rethrown to the caller rather than recorded.
                    Department dep = xDb.Department.Where(y => y.Code == depCode).First();

                    // Matches products with this ProductNo that are linked to the department
                    // through DepartmentProduct.
                    IQueryable<Product> xQuery = from product in xDb.Product
                                                 where xDb.DepartmentProduct.Where(depproduct => depproduct.DepartmentID == dep.DepartmentID).Select(depproduct => depproduct.ProductId).Contains(product.ProductId) &&
                                                 product.ProductNo == productNo
                                                 select product;

                    if (xQuery != null)
                    {
                        sb.AppendLine("xQuery:" + xQuery.Count());
                        // Each SingleOrDefault call queries again, but the context's identity
                        // tracking returns the same tracked instance for the same key, so these
                        // edits accumulate on one object; more than one match throws, and none
                        // leaves null, which also throws here.
                        xQuery.SingleOrDefault().SalePrice = decimal.Parse(price);

                        xQuery.SingleOrDefault().Unit = unit;

                        // byte.Parse accepts only "0" to "255"; other text throws FormatException
                        // or OverflowException and aborts before anything is submitted.
                        xQuery.SingleOrDefault().Status = byte.Parse(status);

                        // The store's own price and sale status, which its tablets are shown: on sale
                        // (1) while the product is (Status 1), else not (0).
                        System.Guid productId = xQuery.SingleOrDefault().ProductId;
                        // First throws if the product has no DepartmentProduct row for this
                        // department, though the earlier query already required such a link.
                        DepartmentProduct depProduct = xDb.DepartmentProduct.Where(y => y.DepartmentID == dep.DepartmentID && y.ProductId == productId).First();
                        depProduct.DepartmentPrice = decimal.Parse(price);
                        depProduct.SaleStatus = (byte)(status == "1" ? 1 : 0);

                        // Type selects which detail table gets the new name: 1 goes to Dish, 2 to
                        // SeasonDish, 4 to Drink; any other Type value changes no name.
                        switch (xQuery.SingleOrDefault().Type)
                        {
                            // These helper objects are given only the connection string, not xDb,
                            // for their Update calls.
                            case 1: Dish obj = new Dish(this.ConnectString);
                                obj.Update(xQuery.SingleOrDefault().ProductId, name);
                                break;
                            case 2: SeasonDish objs = new SeasonDish(this.ConnectString);
                                objs.Update(xQuery.SingleOrDefault().ProductId, name);
                                break;
                            case 4: Drink objd = new Drink(this.ConnectString);
                                objd.Update(xQuery.SingleOrDefault().ProductId, name);
                                break;
                        }
                    }

                    // Submits the Product price, unit and status and the DepartmentProduct price
                    // and sale status in one call.
                    xDb.SubmitChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 根据ID加载Product表某条数据
        /// </summary>
        public bool Load(System.Guid productId)
        {
            // Copies display and price fields of an active product into this instance; ProductId
            // itself is not copied here.
            try
            {
                dbDataContext xDb = new dbDataContext(this.ConnectString);
                // Rows with Status 0 are excluded, so an inactive product loads as false.
                IQueryable<Product> xQuery = from x in xDb.Product where x.Status > 0 && x.ProductId == productId select x;
                if (xQuery.Count() > 0)
                {
                    // Assigning through the properties raises change events on this instance for
                    // each field that differs.
                    this.Type = xQuery.SingleOrDefault().Type;
                    this.PriceDisplayPosition = xQuery.SingleOrDefault().PriceDisplayPosition;
                    this.PriceDisplayColor = xQuery.SingleOrDefault().PriceDisplayColor;
                    this.IsRecommend = xQuery.SingleOrDefault().IsRecommend;
                    this.SalePrice = xQuery.SingleOrDefault().SalePrice;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 根据ProductNo获得菜本Id
        /// </summary>
        public System.Guid GetMenubookId(string productcode, ref StringBuilder sb)
        {
            // Finds the menu book of the cuisine a product code belongs to, logging each step into
            // the caller's StringBuilder.
            try
            {
                sb.AppendLine("开始取菜本编号");

                System.Guid menubookId;
                dbDataContext xdb = new dbDataContext(this.ConnectString);

                // Reads inside out: the ProductId of the first product with this code, then the
                // CuisinesId of the first CuisinesProduct row for that product, then the Cuisines
                // rows with that id.
                IQueryable<Cuisines> from2query = xdb.Cuisines.Where(t => (t.CuisinesId.Equals(xdb.CuisinesProduct.Where(t0 => (t0.ProductId.Equals(xdb.Product.Where(t01 => (t01.ProductNo == productcode)).Select(t01 => t01.ProductId).First()))).Select(t0 => t0.CuisinesId).First())));

                var from1query = from2query.Select(t => new { MenuBookId = t.MenuBookId });

                // This Count query runs on every call, including the empty-code case handled next.
                sb.AppendLine("查询菜本条数:" + from1query.Count());

                // An empty code selects the first MenuBook row instead, so the product query above
                // does not decide the result; First throws if MenuBook is empty.
                if (productcode == "")
                {
                    menubookId = xdb.MenuBook.Select(x => x).First().MenuBookId;
                    sb.AppendLine("取默认第一条菜本信息:" + menubookId);
                }
                else
                {
                    if (from1query.Count() != 0)
                    {
                        sb.AppendLine("取得菜编码对应菜本信息:" + from1query.First().MenuBookId);
                        menubookId = from1query.First().MenuBookId;
                    }
                    else
                    {
                        // A code that maps to no cuisine yields Guid.Empty rather than an
                        // exception.
                        menubookId = System.Guid.Empty;
                    }
                }

                return menubookId;
            }
            catch (Exception ex)
            {
                // The exception text goes into the log before being rethrown, so the caller's
                // StringBuilder keeps it.
                sb.AppendLine(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 根据ProductNo获得菜本Id
        /// </summary>
        public System.Guid GetMenubookId(System.Guid departmentId, string productcode, ref StringBuilder sb)
        {
            // Department-scoped variant: the cuisine link must belong to departmentId.
            try
            {
                sb.AppendLine("开始取菜本编号");

                System.Guid menubookId;
                dbDataContext xdb = new dbDataContext(this.ConnectString);

                // Contains accepts any product with the code, not just the first, but only the
                // first matching CuisinesProduct row's CuisinesId is used.
                IQueryable<Cuisines> from2query = xdb.Cuisines.Where(t => (t.CuisinesId.Equals(xdb.CuisinesProduct.Where(t0 => t0.DepartmentID == departmentId && xdb.Product.Where(t01 => (t01.ProductNo == productcode)).Select(t01 => t01.ProductId).Contains(t0.ProductId)).Select(t0 => t0.CuisinesId).First())));

                var from1query = from2query.Select(t => new { MenuBookId = t.MenuBookId });

                sb.AppendLine("查询菜本条数:" + from1query.Count());

                if (productcode == "")
                {
                    menubookId = xdb.MenuBook.Select(x => x).First().MenuBookId;
                    sb.AppendLine("取默认第一条菜本信息:" + menubookId);
                }
                else
                {
                    if (from1query.Count() != 0)
                    {
                        sb.AppendLine("取得菜编码对应菜本信息:" + from1query.First().MenuBookId);
                        menubookId = from1query.First().MenuBookId;
                    }
                    else
                    {
                        menubookId = System.Guid.Empty;
                    }
                }

                return menubookId;
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 根据菜品ID和语言获得菜品视图对象
        /// </summary>
        public viewProduct LoadView(System.Guid productId, string languageId)
        {
            // Returns the localized view row of an active product, or null when none matches this
            // id and language; exceptions are rethrown.
            try
            {
                dbDataContext xDb = new dbDataContext(this.ConnectString);
                // LanguageId must match exactly, so each language needs its own view row.
                IQueryable<viewProduct> xQuery = from x in xDb.viewProduct where x.Status > 0 && x.ProductId == productId && x.LanguageId == languageId select x;
                if (xQuery.Count() > 0)
                    return xQuery.FirstOrDefault();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据微信端提供的编码获得菜品编码
        /// </summary>
        public bool Load(string productNo)
        {
            // Like the id-based Load, but looked up by ProductNo and also copying ProductId, so
            // later calls on this instance can use that id.
            try
            {
                dbDataContext xDb = new dbDataContext(this.ConnectString);
                IQueryable<Product> xQuery = from x in xDb.Product where x.Status > 0 && x.ProductNo == productNo select x;

                if (xQuery.Count() > 0)
                {
                    // More than one active product with the same ProductNo makes SingleOrDefault
                    // throw, which is caught and returned as false.
                    this.Type = xQuery.SingleOrDefault().Type;
                    this.PriceDisplayPosition = xQuery.SingleOrDefault().PriceDisplayPosition;
                    this.PriceDisplayColor = xQuery.SingleOrDefault().PriceDisplayColor;
                    this.IsRecommend = xQuery.SingleOrDefault().IsRecommend;
                    this.SalePrice = xQuery.SingleOrDefault().SalePrice;
                    this.ProductId = xQuery.SingleOrDefault().ProductId;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 根据微信端提供的编码获得菜品编码
        /// </summary>
        public bool Load(System.Guid departmentId, string productNo)
        {
            // Restricts the ProductNo lookup to products linked to departmentId through
            // DepartmentProduct, so the same code may exist in other departments without conflict.
            try
            {
                dbDataContext xDb = new dbDataContext(this.ConnectString);
                IQueryable<Product> xQuery = from x in xDb.Product
                                             where
                                             x.Status > 0 && x.ProductNo == productNo &&
                                             xDb.DepartmentProduct.Where(y => y.DepartmentID == departmentId).Select(y => y.ProductId).Contains(x.ProductId)
                                             select x;

                if (xQuery.Count() > 0)
                {
                    this.Type = xQuery.SingleOrDefault().Type;
                    this.PriceDisplayPosition = xQuery.SingleOrDefault().PriceDisplayPosition;
                    this.PriceDisplayColor = xQuery.SingleOrDefault().PriceDisplayColor;
                    this.IsRecommend = xQuery.SingleOrDefault().IsRecommend;
                    this.SalePrice = xQuery.SingleOrDefault().SalePrice;
                    this.ProductId = xQuery.SingleOrDefault().ProductId;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                this.SetError(string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public bool SaveModify(System.Guid productID, byte priceDisplayPosition, string priceDisplayColor)
        {
            // Updates price display settings of an active product; there is no try block, so
            // database errors reach the caller.
            dbDataContext xDb = new dbDataContext(this.ConnectString);
            IQueryable<Product> xQuery = from x in xDb.Product where x.Status > 0 && x.ProductId == productID select x;
            // SingleOrDefault throws on duplicate matches; null means the product is missing or
            // has Status 0, giving false.
            if (xQuery.SingleOrDefault() != null)
            {
                xQuery.SingleOrDefault().PriceDisplayPosition = priceDisplayPosition;
                xQuery.SingleOrDefault().PriceDisplayColor = priceDisplayColor;
                xDb.SubmitChanges();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据菜品编码更新是否推荐菜品
        /// </summary>
        /// <param name="code">编码</param>
        /// <param name="recommond">是否推荐</param>
        public bool updateRecommandByCode(string code, bool recommond)
        {
            // Sets the recommend flag on a department link of the product with this code, not on
            // Product.IsRecommend.
            IQueryable<DepartmentProduct> department;

            try
            {
                dbDataContext xDb = new dbDataContext(this.ConnectString);

                // Cross join of products and department links restricted to the active product
                // with this code, pairing it with each of its DepartmentProduct rows.
                var _query = from x in xDb.Product
                             from u in xDb.DepartmentProduct
                             where x.Status > 0 && x.ProductNo == code && x.ProductId == u.ProductId
                             select new { x, u };

                department = from T in _query select T.u;

                // Only the first pair's link is changed; with several departments, which one is
                // first is not fixed since the query has no ordering, and with none FirstOrDefault
                // is null and the throw gives false.
                department.FirstOrDefault().DepartmentRecommend = recommond;

                xDb.SubmitChanges();

                return true;
            }
            catch (Exception)
            {
                // Errors are dropped here without SetError, so callers see only false.
                return false;
            }
        }
	}
}
