/*
 * Maps each row of the dbo.CuisinesProduct table, which links a cuisine to a
 * department-and-product pair, to a LINQ to SQL entity, and adds data-access helpers that work
 * against a dbDataContext built from the inherited ConnectString. Every column setter raises
 * PropertyChanging before the write and PropertyChanged after it, so the context's change tracking
 * sees each edit. The two association setters keep both sides of each relationship in step and
 * copy the parent's keys into the foreign-key fields. The helpers catch every exception, pass it
 * to SetError, and then return false or null.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;

namespace telveDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CuisinesProduct")]
	public class CuisinesProduct : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with a blank property name serves every PropertyChanging event, so
		/// raising it allocates nothing per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// CuisinesId, DepartmentID and ProductId together form the composite primary key, so a row
		/// is identified by the full triple.
		/// </summary>
		private System.Guid _CuisinesId;
		
		/// <summary>
		/// Filled by the database as an identity column; AutoSync.Always makes the context copy the
		/// generated value back after insert and update.
		/// </summary>
		private int _ID;
		
		private int _OrderNo;
		
		private System.Nullable<byte> _UpdateStatus;
		
		private System.Guid _DepartmentID;
		
		private System.Guid _ProductId;
		
		private EntityRef<DepartmentProduct> _DepartmentProduct;
		
		private EntityRef<Cuisines> _Cuisines;
		
		/// <summary>
		/// Leaves both references empty, neither loaded nor assigned, so the key setters are
		/// allowed until an association is set; ConnectString is not set here.
		/// </summary>
		public CuisinesProduct()
		{
			this._DepartmentProduct = default(EntityRef<DepartmentProduct>);
			this._Cuisines = default(EntityRef<Cuisines>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid CuisinesId
		{
			get
			{
				return this._CuisinesId;
			}
			set
			{
				if ((this._CuisinesId != value))
				{
					// Once the Cuisines reference has been loaded or assigned, the key must come
					// from that entity, so a direct change throws; assign Cuisines instead.
					if (this._Cuisines.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CuisinesId = value;
					this.SendPropertyChanged("CuisinesId");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderNo", DbType="Int NOT NULL")]
		public int OrderNo
		{
			get
			{
				return this._OrderNo;
			}
			set
			{
				if ((this._OrderNo != value))
				{
					this.SendPropertyChanging();
					this._OrderNo = value;
					this.SendPropertyChanged("OrderNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateStatus", DbType="TinyInt")]
		public System.Nullable<byte> UpdateStatus
		{
			get
			{
				return this._UpdateStatus;
			}
			set
			{
				// Nullable comparison treats null against null as equal, so setting null twice
				// raises no events.
				if ((this._UpdateStatus != value))
				{
					this.SendPropertyChanging();
					this._UpdateStatus = value;
					this.SendPropertyChanged("UpdateStatus");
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
					// DepartmentID and ProductId are both guarded by the DepartmentProduct
					// reference because together they form that parent's key.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DepartmentProduct_CuisinesProduct", Storage="_DepartmentProduct", ThisKey="DepartmentID,ProductId", OtherKey="DepartmentID,ProductId", IsForeignKey=true)]
		public DepartmentProduct DepartmentProduct
		{
			get
			{
				return this._DepartmentProduct.Entity;
			}
			set
			{
				DepartmentProduct previousValue = this._DepartmentProduct.Entity;
				// The setter also proceeds when the reference was never loaded or assigned, so
				// assigning null to an untouched reference still marks it assigned and resets the
				// keys.
				if (((previousValue != value) 
							|| (this._DepartmentProduct.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is updated,
						// so during the Remove it no longer points at that parent.
						this._DepartmentProduct.Entity = null;
						previousValue.CuisinesProduct.Remove(this);
					}
					this._DepartmentProduct.Entity = value;
					if ((value != null))
					{
						value.CuisinesProduct.Add(this);
						// Keys are written to the fields directly, not through the properties,
						// whose setters would now throw because the reference holds a value; for
						// example, a parent with DepartmentID D and ProductId P leaves this row
						// keyed by D and P.
						this._DepartmentID = value.DepartmentID;
						this._ProductId = value.ProductId;
					}
					else
					{
						// Detaching resets both keys to Guid.Empty.
						this._DepartmentID = default(System.Guid);
						this._ProductId = default(System.Guid);
					}
					this.SendPropertyChanged("DepartmentProduct");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cuisines_CuisinesProduct", Storage="_Cuisines", ThisKey="CuisinesId", OtherKey="CuisinesId", IsForeignKey=true)]
		public Cuisines Cuisines
		{
			get
			{
				return this._Cuisines.Entity;
			}
			set
			{
				// Same flow as DepartmentProduct but with a single key: a non-null value copies
				// its CuisinesId, and null resets it to Guid.Empty.
				Cuisines previousValue = this._Cuisines.Entity;
				if (((previousValue != value) 
							|| (this._Cuisines.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cuisines.Entity = null;
						previousValue.CuisinesProduct.Remove(this);
					}
					this._Cuisines.Entity = value;
					if ((value != null))
					{
						value.CuisinesProduct.Add(this);
						this._CuisinesId = value.CuisinesId;
					}
					else
					{
						this._CuisinesId = default(System.Guid);
					}
					this.SendPropertyChanged("Cuisines");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Handlers are checked for null first, so raising the event with no subscribers does
			// nothing.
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
		/// <summary>
		/// 建构函式
		/// </summary>
		/// <param name="conn">连接数据库的字串</param>
		public CuisinesProduct (String conn)
		{
			ConnectString = conn;
		}

		/// <summary>
		/// 菜肴與产品关联记录
		/// </summary>
		/// <param name="cuisinesID">菜肴ID</param>
		/// <param name="departmentID">门市ID</param>
		/// <param name="productID">产品ID</param>
		/// <param name="orderNo">排序</param>
		/// <param name="updateStatus">数据更新状态</param>
		/// <returns></returns>
		public bool Add(System.Guid cuisinesID, System.Guid departmentID, System.Guid productID, int orderNo, byte updateStatus)
		{
			try
			{
				// Each call opens and disposes its own context, so nothing is tracked between
				// calls.
				using (var xDb = new dbDataContext(ConnectString))
				{
					// Success means the call returned exactly 0; any other result gives false, and
					// so does an exception, which goes to SetError with an empty message.
					if (xDb.CuisinesProductAdd(cuisinesID, departmentID, productID, orderNo, updateStatus) == 0)
						return true;
					else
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
		/// 检查菜肴与产品关联记录是否存在
		/// </summary>
		/// <param name="cuisinesID">菜肴ID</param>
		/// <param name="departmentID">门市ID</param>
		/// <param name="productID">产品ID</param>
		/// <returns></returns>
		public bool CheckIfExist(System.Guid cuisinesID, System.Guid departmentID, System.Guid productID)
		{
			try
			{
				using (var xDb = new dbDataContext(ConnectString))
				{
					// Matches the full composite key, so the count can only be 0 or 1.
					var x = from z in xDb.CuisinesProduct where ( z.CuisinesId== cuisinesID && z.DepartmentID== departmentID && z.ProductId== productID) select z;
					if (x.Count() > 0)
						return true;
					else
						return false;
				}
			}
			catch (Exception e)
			{
				SetError("", e);
				// A failed query also returns false, so the caller cannot tell an error from a
				// missing row.
				return false;
			}
		}

		/// <summary>
		/// 删除菜肴與产品关联记录
		/// </summary>
		/// <param name="cuisinesID">菜肴ID</param>
		/// <param name="departmentID">门市ID</param>
		/// <param name="productID">产品ID</param>
		/// <returns></returns>
		public bool Delete(System.Guid cuisinesID, System.Guid departmentID, System.Guid productID)
		{
			try
			{
				using (var xDb = new dbDataContext(ConnectString))
				{
					// Same result rule as Add: only a return of 0 counts as success.
					if (xDb.CuisinesProductDelete(cuisinesID,departmentID,productID)==0)
						return true;
					else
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
		/// 取得指定门市及产品的关联清单
		/// </summary>
		/// <param name="departmentId">门市ID</param>
		/// <param name="ProductId">产品ID</param>
		/// <returns>菜肴與产品关联清单</returns>
		public List<CuisinesProduct> List(Guid departmentId, Guid ProductId)
		{
			try
			{
				// This context is not wrapped in using, so the returned entities stay attached to
				// it.
				var xDb = new dbDataContext(ConnectString);
				var x = from z in xDb.CuisinesProduct where (z.DepartmentID == departmentId) && (z.ProductId == ProductId) select z;
				// Count and ToList each run the query, which means two round trips; when no rows
				// match, the method returns null rather than an empty list.
				if (x.Count() > 0)
					return x.ToList();
				else
					return null;
			}
			catch (Exception e)
			{
				SetError("", e);
				return null;
			}
		}

		/// <summary>
		/// 取得指定门市及菜单版本的所有菜肴及产品清单
		/// </summary>
		/// <param name="departmentId">门市ID</param>
		/// <param name="menuBookId">菜单版本ID</param>
		/// <param name="languageId">语系ID</param>
		/// <returns>菜肴清单</returns>
		public List<viewProductCuisines> List(Guid departmentId, Guid menuBookId, string languageId)
		{
			try
			{
				var xDb = new dbDataContext(ConnectString);
				// Cross-joins the two views on product, cuisine and department, keeps only
				// viewProduct rows with Status 1, and requires both views to be in the given
				// language; each viewProductCuisines row appears once for every viewProduct row it
				// matches.
				var x = from c in xDb.viewProductCuisines
						from z in xDb.viewProduct
						where z.Status == 1 && c.ProductId == z.ProductId && c.CuisinesId == z.CuisinesId && c.DepartmentID == z.DepartmentID
						&& c.DepartmentID == departmentId
						&& c.MenuBookId == menuBookId
						&& c.LanguageId== languageId
						&& z.LanguageId == languageId
						select c;
				// As in the other list methods, a non-empty result is materialized and an empty
				// one gives null.
				if (x.Count() > 0)
					return x.ToList();
				else
					return null;
			}
			catch (Exception e)
			{
				SetError("", e);
				return null;
			}
		}

		/// <summary>
		/// 取得指定门市及菜单版本的所有菜肴及产品清单
		/// </summary>
		/// <param name="departmentId">门市ID</param>
		///  <param name="cookStyleId">烹饪方式ID</param>
		/// <param name="menuBookId">菜单版本ID</param>
		/// <param name="languageId">语系ID</param>
		/// <returns>菜肴清单</returns>
		public List<viewProductCuisines> List(Guid departmentId,Guid cookStyleId, Guid menuBookId, string languageId)
		{
			try
			{
				var xDb = new dbDataContext(ConnectString);
				// Same join and filters as the menu-book overload, narrowed further to one
				// CookStyleId.
				var x = from c in xDb.viewProductCuisines
						from z in xDb.viewProduct
						where z.Status == 1 && c.ProductId == z.ProductId && c.CuisinesId == z.CuisinesId && c.DepartmentID == z.DepartmentID
						&& c.DepartmentID == departmentId
						&& c.MenuBookId == menuBookId
						&& c.LanguageId == languageId
						&& c.CookStyleId==cookStyleId
						&& z.LanguageId == languageId
						select c;
				if (x.Count() > 0)
					return x.ToList();
				else
					return null;
			}
			catch (Exception e)
			{
				SetError("", e);
				return null;
			}
		}

		/// <summary>
		/// 取得指定门市及菜单版本的所有菜肴及产品清单
		/// </summary>
		/// <param name="departmentId">门市ID</param>
		///  <param name="cookStyleId">烹饪方式ID</param>
		/// <param name="languageId">语系ID</param>
		/// <param name="parentId">父ID</param>
		/// <returns>菜肴清单</returns>
		public List<viewProductCuisines> List(Guid departmentId, Guid cookStyleId, string languageId, Guid parentId)
		{
			try
			{
				var xDb = new dbDataContext(ConnectString);
				// Filters on ParentId instead of MenuBookId, so the result spans every menu book
				// for that cook style and parent.
				var x = from c in xDb.viewProductCuisines
						from z in xDb.viewProduct
						where z.Status == 1 && c.ProductId == z.ProductId && c.CuisinesId == z.CuisinesId && c.DepartmentID == z.DepartmentID
						&& c.DepartmentID == departmentId
						&& c.ParentId==parentId
						&& c.LanguageId == languageId
						&& c.CookStyleId == cookStyleId
						&& z.LanguageId == languageId
						select c;
				if (x.Count() > 0)
					return x.ToList();
				else
					return null;
			}
			catch (Exception e)
			{
				SetError("", e);
				return null;
			}
		}

		/// <summary>
		/// 取得指定门市与产品的菜肴及产品清单
		/// </summary>
		/// <param name="departmentId">门市ID</param>
		/// <param name="productId">产品ID</param>
		/// <param name="languageId">语系ID</param>
		/// <returns>菜肴清单</returns>
		public List<viewProductCuisines> ListMenuBook(Guid departmentId, Guid productId, string languageId)
		{
			try
			{
				var xDb = new dbDataContext(ConnectString);
				// Restricts the join to one product in the department and applies no MenuBookId
				// filter, so rows from every menu book are returned.
				var x = from c in xDb.viewProductCuisines
						from z in xDb.viewProduct
						where z.Status == 1 && c.ProductId == z.ProductId && c.CuisinesId == z.CuisinesId && c.DepartmentID == z.DepartmentID
						&& c.ProductId == productId
						&& c.DepartmentID == departmentId
						&& c.LanguageId == languageId
						&& z.LanguageId == languageId
						select c;
				if (x.Count() > 0)
					return x.ToList();
				else
					return null;
			}
			catch (Exception e)
			{
				SetError("", e);
				return null;
			}
		}


	}
}
