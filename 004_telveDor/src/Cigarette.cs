/*
 * Maps rows of dbo.Cigarette to a LINQ to SQL entity with change notification and two foreign-key
 * associations, and the same class also serves as a data-access object for cigarette products. An
 * instance built with a connection string keeps it in ConnectString. Each add, delete, check,
 * load, list, query and update method opens its own dbDataContext from that string and disposes it
 * before returning, so no context or tracked entity outlives a call. Writes go through stored
 * procedures on the context and succeed only when the procedure's integer result is 0. Reads run
 * LINQ queries, mostly over viewCigarette and viewDepartmentCigarette and mostly keeping rows with
 * Status above 0. Every data-access method except Update catches all exceptions, hands them to
 * SetError and returns false or null, so callers must read those values as failure or no data.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

namespace telveDor
{
	/// <summary>
	/// LanguageId and ProductId are both marked IsPrimaryKey, so a row is identified by the pair:
	/// one product can have one row per language, and the same LanguageId can appear under many
	/// products.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Cigarette")]
	public class Cigarette : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance with an empty property name is shared by every setter, because
		/// SendPropertyChanging never says which property is about to change; this avoids
		/// allocating new event args on each change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the first key column. The Language setter also writes it directly, so
		/// the key follows the associated entity without going through the guard in the LanguageId
		/// setter.
		/// </summary>
		private string _LanguageId;
		
		/// <summary>
		/// Backing field for the second key column, written directly by the Product setter for the
		/// same reason. A Guid cannot be null, so an unset key holds Guid.Empty.
		/// </summary>
		private System.Guid _ProductId;
		
		/// <summary>
		/// Backing field for the identity column; the mapping marks it database-generated with
		/// AutoSync.Always, so LINQ to SQL copies the database value back into it after a submit.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Backing fields for the descriptive text columns. Name is NOT NULL in its mapping;
		/// Specification, Package, Tar, Nicotine and CO are nullable NVarChar(100).
		/// </summary>
		private string _Name;
		
		private string _Specification;
		
		private string _Package;
		
		private string _Tar;
		
		private string _Nicotine;
		
		private string _CO;
		
		/// <summary>
		/// Holds the related Language row. Once it has a loaded or assigned value, the LanguageId
		/// setter refuses to change the key.
		/// </summary>
		private EntityRef<Language> _Language;
		
		/// <summary>
		/// Holds the related Product row; while it has a loaded or assigned value, the ProductId
		/// setter refuses to change the key.
		/// </summary>
		private EntityRef<Product> _Product;
		
		#region 扩展方法
		
		/// <summary>
		/// Parameterless constructor, which LINQ to SQL needs to materialize rows. Both association
		/// references start empty, so neither reports a loaded or assigned value until one is set
		/// or loaded.
		/// </summary>
		public Cigarette()
		{
			this._Language = default(EntityRef<Language>);
			this._Product = default(EntityRef<Product>);
		}
		
		/// <summary>
		/// First half of the composite key. A change is wrapped in PropertyChanging before the
		/// write and PropertyChanged after it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				// Comparing first means that assigning the same string raises no events, so the
				// entity is not marked as changed.
				if ((this._LanguageId != value))
				{
					// While the Language association holds an entity, the key can only change
					// through the Language property. Writing the raw key here would leave the key
					// and the entity disagreeing, so the framework exception is thrown before any
					// event fires.
					if (this._Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// This has to come before the write. LINQ to SQL's change tracker reacts to
					// PropertyChanging by recording the entity's original state, and it would
					// record the new value if this ran afterwards.
					this.SendPropertyChanging();
					this._LanguageId = value;
					// The name is a literal string, so renaming the property also means updating
					// this argument.
					this.SendPropertyChanged("LanguageId");
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite key. It is guarded against the Product association in the
		/// same way that LanguageId is guarded against Language.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProductId
		{
			get
			{
				return this._ProductId;
			}
			set
			{
				// Guid equality compares values, so assigning an equal Guid raises no events.
				if ((this._ProductId != value))
				{
					if (this._Product.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
				}
			}
		}
		
		/// <summary>
		/// Database-generated identity. The setter is public, so Load and LINQ to SQL can write it,
		/// but after a submit AutoSync.Always overwrites whatever the property held with the
		/// database value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// ID has no association, so unlike the key setters there is no foreign-key guard
				// before the notifications.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The only NOT NULL text column besides the key. The mapping's CanBeNull=false rejects
		/// null at submit time, not in this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares contents, not references, so an equal but separately built
				// string counts as no change.
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Specification", DbType="NVarChar(100)")]
		public string Specification
		{
			get
			{
				return this._Specification;
			}
			set
			{
				if ((this._Specification != value))
				{
					this.SendPropertyChanging();
					this._Specification = value;
					this.SendPropertyChanged("Specification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package", DbType="NVarChar(100)")]
		public string Package
		{
			get
			{
				return this._Package;
			}
			set
			{
				if ((this._Package != value))
				{
					this.SendPropertyChanging();
					this._Package = value;
					this.SendPropertyChanged("Package");
				}
			}
		}
		
		/// <summary>
		/// Tar, Nicotine and CO are stored as text rather than numbers, so sorting on them in the
		/// Query methods is string ordering; for example "10" sorts before "9".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tar", DbType="NVarChar(100)")]
		public string Tar
		{
			get
			{
				return this._Tar;
			}
			set
			{
				if ((this._Tar != value))
				{
					this.SendPropertyChanging();
					this._Tar = value;
					this.SendPropertyChanged("Tar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nicotine", DbType="NVarChar(100)")]
		public string Nicotine
		{
			get
			{
				return this._Nicotine;
			}
			set
			{
				if ((this._Nicotine != value))
				{
					this.SendPropertyChanging();
					this._Nicotine = value;
					this.SendPropertyChanged("Nicotine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO", DbType="NVarChar(100)")]
		public string CO
		{
			get
			{
				return this._CO;
			}
			set
			{
				if ((this._CO != value))
				{
					this.SendPropertyChanging();
					this._CO = value;
					this.SendPropertyChanged("CO");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key association to Language, matched on LanguageId. The setter keeps both sides
		/// consistent: it detaches this row from the old Language's Cigarette collection, attaches
		/// it to the new one and copies the new key into _LanguageId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Cigarette", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
		public Language Language
		{
			get
			{
				return this._Language.Entity;
			}
			set
			{
				Language previousValue = this._Language.Entity;
				// The body runs when the entity differs, or when nothing has been loaded or
				// assigned yet, so even a first assignment of null goes through and marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._Language.HasLoadedOrAssignedValue == false)))
				{
					// Raised before both the reference and the key change, so the tracker
					// snapshots the old key value.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// Language's collection. If that removal calls back into this setter with
						// null, previousValue is then null and a value counts as assigned, so the
						// guard above stops the recursion.
						this._Language.Entity = null;
						previousValue.Cigarette.Remove(this);
					}
					// Assigning the entity, even null, marks the reference as assigned; from now
					// on the LanguageId setter throws on a change.
					this._Language.Entity = value;
					if ((value != null))
					{
						// The key is written to the field directly rather than through the
						// LanguageId setter, because that setter's guard would throw now that an
						// entity is assigned.
						value.Cigarette.Add(this);
						this._LanguageId = value.LanguageId;
					}
					else
					{
						// Clearing the association sets the key field to the string default, null.
						this._LanguageId = default(string);
					}
					// Only "Language" is announced as changed; no separate PropertyChanged is
					// raised for LanguageId even though its field changed as well.
					this.SendPropertyChanged("Language");
				}
			}
		}
		
		/// <summary>
		/// Same two-sided bookkeeping as Language, keyed by ProductId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_Cigarette", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
		public Product Product
		{
			get
			{
				return this._Product.Entity;
			}
			set
			{
				Product previousValue = this._Product.Entity;
				// Same entry rule as Language: the body runs on a different entity or on the first
				// assignment.
				if (((previousValue != value) 
							|| (this._Product.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Product.Entity = null;
						// The reference is cleared before removal, so a callback from the old
						// Product's collection finds nothing left to change.
						previousValue.Cigarette.Remove(this);
					}
					this._Product.Entity = value;
					if ((value != null))
					{
						value.Cigarette.Add(this);
						// The key is copied straight into the field, bypassing the ProductId guard
						// that would now throw.
						this._ProductId = value.ProductId;
					}
					else
					{
						// A Guid cannot be null, so clearing the association leaves Guid.Empty as
						// the key.
						this._ProductId = default(System.Guid);
					}
					this.SendPropertyChanged("Product");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty args before any mapped property or association changes;
		/// LINQ to SQL listens to it for change tracking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, carrying the property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber the call does nothing. The shared empty args mean a handler cannot
		/// tell which property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this names the property and allocates new args on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

        /// <summary>
        /// Builds an instance for data access. Only ConnectString is set, each method below opens
        /// its own dbDataContext with it, and the entity fields keep their defaults until
        /// Load(productID, languageID) fills them.
        /// </summary>
        public Cigarette(string conn)
        {
            ConnectString = conn;
        }

        #region 添加
        /// <summary>
        /// 添加一个新香烟产品
        /// </summary>
        /// <returns></returns>
        public bool Add(string name, string specification, string package, string tar, string nicotine, string cO, string languageID, Guid departmentID, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, int orderNo)
        {
            // Inserts a product through the CigaretteAdd procedure, passing this class's text
            // columns together with the department, price, display and ordering arguments
            // unchanged. Returns true only when the procedure's result is 0.
            try
            {
                // The using block disposes the context, and its connection, on every path,
                // including the early returns.
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // Passed by ref, which LINQ to SQL uses for a procedure's output parameter; it
                    // starts as Guid.Empty.
                    Guid? ProductId = Guid.Empty;
                    int r = dc.CigaretteAdd(ref ProductId, name, specification, package, tar, nicotine, cO, languageID, departmentID, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, orderNo);
                    // Only 0 is success. A result of 1 and a result of -1 both come back as false,
                    // so the return value does not show which failure happened.
                    if (r == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection, goes to SetError with an empty
                // first argument, and the method reports false instead of throwing.
                SetError("", ex);
                return false;
            }

        }
        #endregion

        #region 删除

        /// <summary>
        /// 根据ProductId删除一个产品
        /// </summary>
        /// <param name="productID"></param>
        /// <returns></returns>
        public bool Delete(Guid productID)
        {
            // Deletes by product id through the ProductDelete procedure. The procedure decides
            // which rows are removed; this method only turns its result into a bool.
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // The procedure call runs at once; nothing waits for a SubmitChanges.
                    int r = dc.ProductDelete(productID);
                    if (r == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // An exception ends up here and yields false, the same value as a nonzero
                // procedure result.
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Passes productIDs unchanged to the ProductDeleteBatch procedure, so the string must
        /// already be in whatever list form that procedure parses. This method does no splitting or
        /// validation; a result of 0 is success.
        /// </summary>
        public bool DeleteBatch(string productIDs)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    int r = dc.ProductDeleteBatch(productIDs);
                    if (r == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 检查商家是否关联该产品
        /// </summary>
        /// <param name="departmentID"></param>
        /// <param name="productID"></param>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentID, Guid productID)
        {
            // Returns true when at least one DepartmentProduct row links departmentID to
            // productID, and false when none does. A database error also gives false, which looks
            // the same as no link.
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // The query is not executed until Count() below, which sends a SQL COUNT and
                    // fetches only the number.
                    var k = from x
                            in dc.DepartmentProduct
                            where x.DepartmentID == departmentID && x.ProductId == productID
                            select x;
                    // Any nonzero count gives true, so duplicate link rows behave the same as a
                    // single one.
                    if (k.Count() != 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion

        #region 加载

        /// <summary>
        /// 根据产品Id和语言加载一个香烟产品
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public bool Load(Guid productID, string languageID, ref viewCigarette view)
        {
            // Copies one active row (Status above 0) of viewCigarette for the product and language
            // into the caller's object, field by field. The object is filled in place, so view
            // must already be an instance; otherwise the first assignment throws and the catch
            // returns false.
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // Both the product id and the language must match, because cigarette rows are
                    // per language.
                    var k = from x 
                            in dc.viewCigarette 
                            where x.ProductId == productID && x.LanguageId == languageID
                            && x.Status > 0
                            select x;
                    // Each SingleOrDefault call runs the query against the database again. Two
                    // matching rows make it throw InvalidOperationException, and the catch returns
                    // false; no match returns false without touching view.
                    if (k.SingleOrDefault() != null)
                    {
                        // Every property is read from a fresh SingleOrDefault result, one database
                        // round trip per field.
                        view.CheckInTime = k.SingleOrDefault().CheckInTime;
                        view.CommentNum = k.SingleOrDefault().CommentNum;
                        view.ID = k.SingleOrDefault().ID;
                        view.IsRecommend = k.SingleOrDefault().IsRecommend;
                        view.LanguageId = k.SingleOrDefault().LanguageId;
                        view.Name = k.SingleOrDefault().Name;
                        view.ProductId = k.SingleOrDefault().ProductId;
                        view.ProductNo = k.SingleOrDefault().ProductNo;
                        view.ProductTypeId = k.SingleOrDefault().ProductTypeId;
                        view.SalePrice = k.SingleOrDefault().SalePrice;
                        view.ScoreCount = k.SingleOrDefault().ScoreCount;
                        view.Status = k.SingleOrDefault().Status;
                        view.Type = k.SingleOrDefault().Type;
                        view.Specification = k.SingleOrDefault().Specification;
                        view.Tar = k.SingleOrDefault().Tar;
                        view.Package = k.SingleOrDefault().Package;
                        view.Nicotine = k.SingleOrDefault().Nicotine;
                        view.CO = k.SingleOrDefault().CO;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills this instance from the dbo.Cigarette table rather than from a view, so no Status
        /// filter applies. The values go through the property setters and raise change events on
        /// this instance.
        /// </summary>
        public bool Load(Guid productID, string languageID)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // On an instance built by the connection-string constructor no association has
                    // been loaded, so the LanguageId and ProductId setters below do not throw.
                    var k = from x
                            in dc.Cigarette
                            where x.ProductId == productID && x.LanguageId == languageID
                            select x;
                    // No match returns false and leaves this instance's fields as they were.
                    if (k.SingleOrDefault() != null)
                    {
                        // The values are copied onto this detached instance; the context is
                        // disposed at the end of the block, so nothing set here is saved back to
                        // the database.
                        this.ID = k.SingleOrDefault().ID;
                        this.LanguageId = k.SingleOrDefault().LanguageId;
                        this.Name = k.SingleOrDefault().Name;
                        this.ProductId = k.SingleOrDefault().ProductId;
                        this.Specification = k.SingleOrDefault().Specification;
                        this.Tar = k.SingleOrDefault().Tar;
                        this.Package = k.SingleOrDefault().Package;
                        this.Nicotine = k.SingleOrDefault().Nicotine;
                        this.CO = k.SingleOrDefault().CO;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 根据产品Id和语言加载一个商家香烟产品
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public bool Load(Guid productID, string languageID, ref viewDepartmentCigarette view)
        {
            // Same copy as the viewCigarette overload, but it reads viewDepartmentCigarette and
            // also fills the department fields. No department is filtered, so if the product and
            // language appear for more than one department, SingleOrDefault throws and the method
            // returns false; the four-argument overload narrows the search by department.
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // Status above 0 is required here as in the other view loads.
                    var k = from x
                            in dc.viewDepartmentCigarette
                            where x.ProductId == productID && x.LanguageId == languageID 
                            && x.Status > 0
                            select x;
                    // As above, each SingleOrDefault call runs the query again; both the
                    // single-row check and the field copies depend on at most one matching row.
                    if (k.SingleOrDefault() != null)
                    {
                        view.CheckInTime = k.SingleOrDefault().CheckInTime;
                        view.CommentNum = k.SingleOrDefault().CommentNum;
                        view.ID = k.SingleOrDefault().ID;
                        view.IsRecommend = k.SingleOrDefault().IsRecommend;
                        view.LanguageId = k.SingleOrDefault().LanguageId;
                        view.Name = k.SingleOrDefault().Name;
                        view.ProductId = k.SingleOrDefault().ProductId;
                        view.ProductNo = k.SingleOrDefault().ProductNo;
                        view.ProductTypeId = k.SingleOrDefault().ProductTypeId;
                        view.SalePrice = k.SingleOrDefault().SalePrice;
                        view.ScoreCount = k.SingleOrDefault().ScoreCount;
                        view.Status = k.SingleOrDefault().Status;
                        view.Type = k.SingleOrDefault().Type;
                        view.Specification = k.SingleOrDefault().Specification;
                        view.Tar = k.SingleOrDefault().Tar;
                        view.Package = k.SingleOrDefault().Package;
                        view.Nicotine = k.SingleOrDefault().Nicotine;
                        view.CO = k.SingleOrDefault().CO;
                        // The fields from here on exist only in the department view: department id
                        // and price, recommendation, relationship type, sale status, price display
                        // settings and order number.
                        view.DepartmentID = k.SingleOrDefault().DepartmentID;
                        view.DepartmentPrice = k.SingleOrDefault().DepartmentPrice;
                        view.DepartmentRecommend = k.SingleOrDefault().DepartmentRecommend;
                        view.RelationshipType = k.SingleOrDefault().RelationshipType;
                        view.SaleStatus = k.SingleOrDefault().SaleStatus;
                        view.PriceDisplayColor = k.SingleOrDefault().PriceDisplayColor;
                        view.PriceDisplayPosition = k.SingleOrDefault().PriceDisplayPosition;
                        view.OrderNo = k.SingleOrDefault().OrderNo;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Same copy as the previous overload with DepartmentID added to the filter, so one row per
        /// product, language and department is expected. A duplicate row still throws and yields
        /// false.
        /// </summary>
        public bool Load(Guid productID, string languageID, Guid departmentID, ref viewDepartmentCigarette view)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // With the department in the filter, the same product can be loaded for each
                    // department it is linked to.
                    var k = from x
                            in dc.viewDepartmentCigarette
                            where x.ProductId == productID && x.LanguageId == languageID && x.DepartmentID == departmentID
                            && x.Status > 0
                            select x;
                    // No match, including a product that is not linked to departmentID, returns
                    // false and leaves view unchanged.
                    if (k.SingleOrDefault() != null)
                    {
                        view.CheckInTime = k.SingleOrDefault().CheckInTime;
                        view.CommentNum = k.SingleOrDefault().CommentNum;
                        view.ID = k.SingleOrDefault().ID;
                        view.IsRecommend = k.SingleOrDefault().IsRecommend;
                        view.LanguageId = k.SingleOrDefault().LanguageId;
                        view.Name = k.SingleOrDefault().Name;
                        view.ProductId = k.SingleOrDefault().ProductId;
                        view.ProductNo = k.SingleOrDefault().ProductNo;
                        view.ProductTypeId = k.SingleOrDefault().ProductTypeId;
                        view.SalePrice = k.SingleOrDefault().SalePrice;
                        view.ScoreCount = k.SingleOrDefault().ScoreCount;
                        view.Status = k.SingleOrDefault().Status;
                        view.Type = k.SingleOrDefault().Type;
                        view.Specification = k.SingleOrDefault().Specification;
                        view.Tar = k.SingleOrDefault().Tar;
                        view.Package = k.SingleOrDefault().Package;
                        view.Nicotine = k.SingleOrDefault().Nicotine;
                        view.CO = k.SingleOrDefault().CO;
                        view.DepartmentID = k.SingleOrDefault().DepartmentID;
                        view.DepartmentPrice = k.SingleOrDefault().DepartmentPrice;
                        view.DepartmentRecommend = k.SingleOrDefault().DepartmentRecommend;
                        view.RelationshipType = k.SingleOrDefault().RelationshipType;
                        view.SaleStatus = k.SingleOrDefault().SaleStatus;
                        view.PriceDisplayPosition = k.SingleOrDefault().PriceDisplayPosition;
                        view.PriceDisplayColor = k.SingleOrDefault().PriceDisplayColor;
                        view.OrderNo = k.SingleOrDefault().OrderNo;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion

        #region 列表

        /// <summary>
        /// Returns every viewCigarette row with Status above 0 across all languages, unpaged. No
        /// rows gives null rather than an empty list, and an exception also gives null.
        /// </summary>
        public List<viewCigarette> List()
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // There is no language filter, so a product with rows in several languages
                    // appears once per language.
                    var k = from x
                            in dc.viewCigarette
                            where x.Status > 0
                            select x;
                    // The count query decides between null and a list, and ToList then runs the
                    // query a second time to fetch the rows.
                    if(k.Count() != 0)
                        return k.ToList<viewCigarette>();
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据关键词及筛选进行查询
        /// </summary>
        /// <param name="languageID"></param>
        /// <param name="keywords"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<viewCigarette> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            // Returns one page of active viewCigarette rows for one language whose Name contains
            // keywords, and writes the total number of matches into count. When nothing matches it
            // returns null and leaves count as passed in. A null sortExpression throws on ToLower
            // once there are matches, and the catch returns null.
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // string.IsNullOrEmpty(keywords) is part of the translated filter, so a null
                    // or empty keywords value lets every name through. Otherwise Contains becomes
                    // a SQL LIKE on Name.
                    var k = from x in dc.viewCigarette
                            where x.LanguageId == languageID && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords))
                            && x.Status > 0
                            select x;
                    // The Count() check runs before any sorting or paging, so count always
                    // reflects the whole filtered set.
                    if (k.Count() != 0)
                    {
                        // count is the total before paging; for example 45 matches with pageSize
                        // 20 span 3 pages, the last holding 5 rows.
                        count = k.Count();
                        // Sort keys are matched in any letter case by lower-casing them, and an
                        // unknown key falls through to the default order. Each case sorts
                        // ascending when sortDirection is null, empty or "asc" in any case, and
                        // descending for anything else, such as "DESC" or "down".
                        switch (sortExpression.ToLower())
                        {
                            // Each case replaces k with an ordered query over the same filter, so
                            // exactly one ordering is applied before paging.
                            case "productid":
                                // The direction test is repeated in every case; a new sort key
                                // needs its own case with the same test.
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductId);
                                else
                                    k = k.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CheckInTime);
                                else
                                    k = k.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Status);
                                else
                                    k = k.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.IsRecommend);
                                else
                                    k = k.OrderByDescending(c => c.IsRecommend);
                                break;
                            case "type":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Type);
                                else
                                    k = k.OrderByDescending(c => c.Type);
                                break;
                            case "saleprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SalePrice);
                                else
                                    k = k.OrderByDescending(c => c.SalePrice);
                                break;
                            case "productno":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductNo);
                                else
                                    k = k.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CommentNum);
                                else
                                    k = k.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ScoreCount);
                                else
                                    k = k.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductTypeId);
                                else
                                    k = k.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "languageid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.LanguageId);
                                else
                                    k = k.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Name);
                                else
                                    k = k.OrderByDescending(c => c.Name);
                                break;
                            case "co":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CO);
                                else
                                    k = k.OrderByDescending(c => c.CO);
                                break;
                            case "nicotine":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Nicotine);
                                else
                                    k = k.OrderByDescending(c => c.Nicotine);
                                break;
                            case "package":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Package);
                                else
                                    k = k.OrderByDescending(c => c.Package);
                                break;
                            case "tar":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Tar);
                                else
                                    k = k.OrderByDescending(c => c.Tar);
                                break;

                            // An empty or unrecognized sortExpression lands here and sorts by the
                            // highest ID first, whatever sortDirection says.
                            default:
                                k = k.OrderByDescending(c => c.ID);
                                break;
                        }
                        // pageIndex is 1-based. For pageSize 20 and pageIndex 3 this skips 40 rows
                        // and takes rows 41 to 60; a page past the end returns an empty list, not
                        // null.
                        return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList<viewCigarette>();
                    }
                    else
                    {
                        // Null means no matches, and count keeps whatever value the caller passed
                        // in.
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        
        /// <summary>
        /// Department overload: pages viewDepartmentCigarette rows of one department, language and
        /// relationship type with the same Name keyword filter and Status above 0, and adds sort
        /// keys for the department columns. The switch always applies a new OrderBy, including the
        /// default ID order, so rows come back ordered by the chosen key rather than by OrderNo.
        /// </summary>
        public List<viewDepartmentCigarette> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, int relationshipType)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // relationshipType is an exact-match filter, and keywords are matched only
                    // against Name here, unlike the productTypeId overload.
                    var k = from x in dc.viewDepartmentCigarette
                            where x.LanguageId == languageID && x.DepartmentID == departmentID && x.RelationshipType == relationshipType
                            && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords))
                            && x.Status > 0
                            orderby x.OrderNo descending
                            select x;
                    // No match returns null and leaves count untouched, as in the other Query
                    // methods.
                    if (k.Count() != 0)
                    {
                        count = k.Count();
                        // Same case-insensitive key matching and direction rule as the
                        // viewCigarette Query.
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductId);
                                else
                                    k = k.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CheckInTime);
                                else
                                    k = k.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Status);
                                else
                                    k = k.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.IsRecommend);
                                else
                                    k = k.OrderByDescending(c => c.IsRecommend);
                                break;
                            case "type":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Type);
                                else
                                    k = k.OrderByDescending(c => c.Type);
                                break;
                            case "saleprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SalePrice);
                                else
                                    k = k.OrderByDescending(c => c.SalePrice);
                                break;
                            case "productno":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductNo);
                                else
                                    k = k.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CommentNum);
                                else
                                    k = k.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ScoreCount);
                                else
                                    k = k.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductTypeId);
                                else
                                    k = k.OrderByDescending(c => c.ProductTypeId);
                                break;
                            // The department-only sort keys start here; the keys above behave as
                            // in the viewCigarette Query.
                            case "departmentid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentID);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SaleStatus);
                                else
                                    k = k.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentPrice);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentRecommend);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.RelationshipType);
                                else
                                    k = k.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.LanguageId);
                                else
                                    k = k.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Name);
                                else
                                    k = k.OrderByDescending(c => c.Name);
                                break;
                            case "co":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CO);
                                else
                                    k = k.OrderByDescending(c => c.CO);
                                break;
                            case "nicotine":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Nicotine);
                                else
                                    k = k.OrderByDescending(c => c.Nicotine);
                                break;
                            case "package":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Package);
                                else
                                    k = k.OrderByDescending(c => c.Package);
                                break;
                            case "tar":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Tar);
                                else
                                    k = k.OrderByDescending(c => c.Tar);
                                break;
                            // Descending ID is used here too when the key is empty or unknown.
                            default:
                                k = k.OrderByDescending(c => c.ID);
                                break;
                        }
                        // Same 1-based paging; for example pageSize 10 and pageIndex 1 takes the
                        // first 10 rows.
                        return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList<viewDepartmentCigarette>();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        /// <summary>
        /// Department overload filtered by product type: it matches keywords against many columns,
        /// some of them converted to text, and narrows to productTypeId unless that is Guid.Empty.
        /// Relationship type is not filtered here.
        /// </summary>
        public List<viewDepartmentCigarette> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // keywords can match Name, ProductNo, PriceDisplayColor, Nicotine, Package or
                    // Tar as text, or the text form of CommentNum, DepartmentPrice, OrderNo,
                    // PriceDisplayPosition, SalePrice or ScoreCount. For example, "12" matches a
                    // row whose OrderNo is 120 even if its name has no digits. CO and
                    // Specification are not searched.
                    var k = from x in dc.viewDepartmentCigarette
                            where x.LanguageId == languageID && x.DepartmentID == departmentID 
                            && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords) 
                            || x.CommentNum.ToString().Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords)
                            || x.OrderNo.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords)
                            || x.Nicotine.Contains(keywords) || x.Package.Contains(keywords) || x.Tar.Contains(keywords)
                            || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords)
                            || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords))
                            && x.Status > 0
                            orderby x.OrderNo descending
                            select x;
                    // Guid.Empty means no type filter. Otherwise the whole query is rebuilt with
                    // the same conditions plus ProductTypeId, so any change to the keyword
                    // conditions has to be made in both copies.
                    if (productTypeId != Guid.Empty)
                    {
                        // This query replaces the first one; the first is never executed, because
                        // LINQ queries run only when enumerated or counted.
                        k = from x in dc.viewDepartmentCigarette
                            where x.LanguageId == languageID && x.DepartmentID == departmentID 
                            && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords) 
                            || x.CommentNum.ToString().Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords)
                            || x.OrderNo.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords)
                            || x.Nicotine.Contains(keywords) || x.Package.Contains(keywords) || x.Tar.Contains(keywords)
                            || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords)
                            || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords))
                            && x.Status > 0 && x.ProductTypeId == productTypeId
                            orderby x.OrderNo descending
                            select x;
                    }
                    // Counting and paging run against whichever of the two queries was chosen.
                    if (k.Count() != 0)
                    {
                        // The total includes the product-type filter when one was given.
                        count = k.Count();
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductId);
                                else
                                    k = k.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CheckInTime);
                                else
                                    k = k.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Status);
                                else
                                    k = k.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.IsRecommend);
                                else
                                    k = k.OrderByDescending(c => c.IsRecommend);
                                break;
                            case "type":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Type);
                                else
                                    k = k.OrderByDescending(c => c.Type);
                                break;
                            case "saleprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SalePrice);
                                else
                                    k = k.OrderByDescending(c => c.SalePrice);
                                break;
                            case "productno":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductNo);
                                else
                                    k = k.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CommentNum);
                                else
                                    k = k.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ScoreCount);
                                else
                                    k = k.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductTypeId);
                                else
                                    k = k.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "departmentid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentID);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SaleStatus);
                                else
                                    k = k.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentPrice);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentRecommend);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.RelationshipType);
                                else
                                    k = k.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.LanguageId);
                                else
                                    k = k.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Name);
                                else
                                    k = k.OrderByDescending(c => c.Name);
                                break;
                            case "co":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CO);
                                else
                                    k = k.OrderByDescending(c => c.CO);
                                break;
                            case "nicotine":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Nicotine);
                                else
                                    k = k.OrderByDescending(c => c.Nicotine);
                                break;
                            case "package":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Package);
                                else
                                    k = k.OrderByDescending(c => c.Package);
                                break;
                            case "tar":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Tar);
                                else
                                    k = k.OrderByDescending(c => c.Tar);
                                break;
                            // The default order is descending ID, as in the other overloads.
                            default:
                                k = k.OrderByDescending(c => c.ID);
                                break;
                        }
                        // Paging works as in the other overloads; count holds the total across all
                        // pages.
                        return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList<viewDepartmentCigarette>();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// Lists the products of the parent of departmentID rather than of departmentID itself. It
        /// uses the same wide keyword search, optional product-type filter, sorting and paging as
        /// the productTypeId overload of Query. If no Department row has departmentID,
        /// FirstOrDefault returns null, reading ParentID throws, and the catch returns null.
        /// </summary>
        public List<viewDepartmentCigarette> QueryByDepartmentRole(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // This lookup runs as its own query before the view query, and its ParentID
                    // then becomes a parameter of the view filter.
                    var parentID = dc.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID;

                    // The condition is the same as in Query's productTypeId overload, except that
                    // DepartmentID is compared with parentID instead of departmentID.
                    var k = from x in dc.viewDepartmentCigarette
                            where x.LanguageId == languageID && x.DepartmentID == parentID
                            && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                            || x.CommentNum.ToString().Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords)
                            || x.OrderNo.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords)
                            || x.Nicotine.Contains(keywords) || x.Package.Contains(keywords) || x.Tar.Contains(keywords)
                            || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords)
                            || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords))
                            && x.Status > 0
                            orderby x.OrderNo descending
                            select x;
                    // As in Query, the query is rebuilt rather than extended when a product type
                    // is given, so both copies must be kept in step.
                    if (productTypeId != Guid.Empty)
                    {
                        // The rebuilt query keeps parentID as the department filter and adds
                        // ProductTypeId.
                        k = from x in dc.viewDepartmentCigarette
                            where x.LanguageId == languageID && x.DepartmentID == parentID
                            && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                            || x.CommentNum.ToString().Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords)
                            || x.OrderNo.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords)
                            || x.Nicotine.Contains(keywords) || x.Package.Contains(keywords) || x.Tar.Contains(keywords)
                            || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords)
                            || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords))
                            && x.Status > 0 && x.ProductTypeId == productTypeId
                            orderby x.OrderNo descending
                            select x;
                    }
                    // Empty results return null and leave count as passed in.
                    if (k.Count() != 0)
                    {
                        count = k.Count();
                        // A null sortExpression throws here, and the catch turns that into null.
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductId);
                                else
                                    k = k.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CheckInTime);
                                else
                                    k = k.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Status);
                                else
                                    k = k.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.IsRecommend);
                                else
                                    k = k.OrderByDescending(c => c.IsRecommend);
                                break;
                            case "type":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Type);
                                else
                                    k = k.OrderByDescending(c => c.Type);
                                break;
                            case "saleprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SalePrice);
                                else
                                    k = k.OrderByDescending(c => c.SalePrice);
                                break;
                            case "productno":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductNo);
                                else
                                    k = k.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CommentNum);
                                else
                                    k = k.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ScoreCount);
                                else
                                    k = k.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.ProductTypeId);
                                else
                                    k = k.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "departmentid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentID);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.SaleStatus);
                                else
                                    k = k.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentPrice);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.DepartmentRecommend);
                                else
                                    k = k.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.RelationshipType);
                                else
                                    k = k.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.LanguageId);
                                else
                                    k = k.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Name);
                                else
                                    k = k.OrderByDescending(c => c.Name);
                                break;
                            case "co":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.CO);
                                else
                                    k = k.OrderByDescending(c => c.CO);
                                break;
                            case "nicotine":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Nicotine);
                                else
                                    k = k.OrderByDescending(c => c.Nicotine);
                                break;
                            case "package":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Package);
                                else
                                    k = k.OrderByDescending(c => c.Package);
                                break;
                            case "tar":
                                if (String.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    k = k.OrderBy(c => c.Tar);
                                else
                                    k = k.OrderByDescending(c => c.Tar);
                                break;
                            // An empty or unknown sort key gives descending ID.
                            default:
                                k = k.OrderByDescending(c => c.ID);
                                break;
                        }
                        // 1-based paging: pageSize * (pageIndex - 1) rows are skipped, then at
                        // most pageSize are taken.
                        return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList<viewDepartmentCigarette>();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新一个香烟产品
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="name"></param>
        /// <param name="specification"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public bool Update(Guid productID, string name, string specification, string package, string tar, string nicotine, string cO, string languageID, Guid departmentID, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, int orderNo)
        {
            // Updates a product through the CigaretteUpdate procedure, keyed by productID, with
            // the same arguments as Add. This method has no try/catch, so a database exception
            // reaches the caller instead of going to SetError.
            using (dbDataContext dc = new dbDataContext(ConnectString))
            {
                // All arguments are passed to the procedure unchanged; the procedure decides which
                // tables and rows the update touches.
                int r = dc.CigaretteUpdate(productID, name, specification, package, tar, nicotine, cO, languageID, departmentID, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, orderNo);

                // A result of 0 means success, and any other value returns false.
                if (r == 0)
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
