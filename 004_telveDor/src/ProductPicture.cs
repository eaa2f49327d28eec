/*
 * Maps the dbo.ProductPicture table as a LINQ to SQL entity and also acts as its own data-access
 * object. Each operation builds a fresh dbDataContext from the stored ConnectString. Writes and
 * deletes go through stored-procedure wrappers, where a return value of 0 counts as success. Reads
 * go through LINQ queries over db.ProductPicture. Every operation catches exceptions, passes them
 * to SetError and returns false or null, so callers learn of failure only from that result. The
 * mapped properties raise PropertyChanging before and PropertyChanged after a real change. The
 * foreign-key and association properties keep the key fields and both ends of each relationship in
 * step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace telveDor
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductPicture")]
    public class ProductPicture : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance is sent with every PropertyChanging event, so listeners always
        /// receive an empty property name and cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _ProductPictureId;
        
        private System.Nullable<System.Guid> _PictureSpecificationId;
        
        private int _ID;
        
        private string _PhotoUrl;
        
        private int _OrderNo;
        
        private int _FileSize;
        
        private string _FileName;
        
        private int _LanguageFlag;
        
        private System.Guid _ProductId;
        
        /// <summary>
        /// Child ProductPhotos rows linked through ProductPictureId; the constructor wires the
        /// attach and detach callbacks so each child's back reference follows membership in this
        /// set.
        /// </summary>
        private EntitySet<ProductPhotos> _ProductPhotos;
        
        /// <summary>
        /// Holds the PictureSpecification association; once it is loaded or assigned, the
        /// PictureSpecificationId setter refuses direct changes.
        /// </summary>
        private EntityRef<PictureSpecification> _PictureSpecification;
        
        /// <summary>
        /// Holds the Product association; once it is loaded or assigned, the ProductId setter
        /// refuses direct changes.
        /// </summary>
        private EntityRef<Product> _Product;

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public ProductPicture()
        {
            // The two callbacks run whenever a ProductPhotos entity is added to or removed from
            // this set, which keeps entity.ProductPicture pointing at this picture or at null.
            this._ProductPhotos = new EntitySet<ProductPhotos>(new Action<ProductPhotos>(this.attach_ProductPhotos), new Action<ProductPhotos>(this.detach_ProductPhotos));
            // A default EntityRef has neither a loaded nor an assigned value, so the key fields
            // may be set directly until an association is assigned or loaded.
            this._PictureSpecification = default(EntityRef<PictureSpecification>);
            this._Product = default(EntityRef<Product>);
        }

        /// <summary>
        /// Use this constructor for the data-access methods, since each of them opens its context
        /// with ConnectString.
        /// </summary>
        public ProductPicture(string conn) : this()
        {
            ConnectString = conn;
        }
        /// <summary>
        /// Inserts a picture row through the ProductPictureAdd procedure; the URL is lower-cased
        /// before it is stored, and a null productUrl throws inside the try, so the method returns
        /// false.
        /// </summary>
        public bool Add(Guid productPictureId, Guid pictureSpecificationId, string productUrl, int orderNo, int fileSize, string fileName, int languageFlag, Guid productID, Guid departmentID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only a procedure result of 0 means success; any other value returns false
                    // without calling SetError.
                    if (db.ProductPictureAdd(productPictureId, pictureSpecificationId, productUrl.ToLower(), orderNo, fileSize, fileName, languageFlag, productID, departmentID) == 0)
                        return true;
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// Returns true when at least one row pairs this product with this picture specification;
        /// an exception also yields false after SetError, the same result as no match.
        /// </summary>
        public Boolean CheckExsit(Guid productId, Guid PictureSpecificationId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);                
                var rs = from x in db.ProductPicture
                         where x.ProductId == productId && x.PictureSpecificationId == PictureSpecificationId
                               select x;
                if (rs.Count() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            } 
        }

        /// <summary>
        /// Links an existing picture to a product and department by adding a ProductPhotos row; no
        /// ProductPicture row is written here.
        /// </summary>
        public bool Add(Guid productPictureID, Guid productID, Guid departmentID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The procedure takes the department before the product, the reverse of this
                    // method's parameter order.
                    if (db.ProductPhotosAdd(productPictureID, departmentID, productID) == 0)
                        return true;
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// Removes the ProductPhotos link first and deletes the picture row only if that step
        /// returned 0. If the second step returns non-zero, the link is already gone but the method
        /// still reports false.
        /// </summary>
        public bool Delete(Guid productPictureID, Guid productID, Guid departmentID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.ProductPhotosDelete(productPictureID, departmentID, productID) == 0)
                    {
                        if (db.ProductPictureDelete(productPictureID) == 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// Unlike Delete, removes only the ProductPhotos link and leaves the ProductPicture row in
        /// place.
        /// </summary>
        public bool DeleteProductPhoto(Guid productPictureID, Guid productID, Guid departmentID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.ProductPhotosDelete(productPictureID, departmentID, productID) == 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// The id string goes to ProductPictureDeleteBatch unchanged, and its format is whatever
        /// that procedure expects.
        /// </summary>
        public bool DeleteBatch(String productPictureIDs)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.ProductPictureDeleteBatch(productPictureIDs) == 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// Fills this instance from the row with the given ProductPictureId. It returns false when
        /// no row exists, and also when SingleOrDefault throws because the id matches more than one
        /// row.
        /// </summary>
        public bool Load(Guid productPictureID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                using (db)
                {
                    var rs = from x in db.ProductPicture
                             where x.ProductPictureId == productPictureID
                             select x;
                    if (rs.SingleOrDefault() != null)
                    {
                        this.FileName = rs.SingleOrDefault().FileName;
                        this.FileSize = rs.SingleOrDefault().FileSize;
                        this.ID = rs.SingleOrDefault().ID;
                        this.LanguageFlag = rs.SingleOrDefault().LanguageFlag;
                        this.OrderNo = rs.SingleOrDefault().OrderNo;
                        this.PhotoUrl = rs.SingleOrDefault().PhotoUrl;
                        // The association is assigned before its key. The PictureSpecification
                        // setter has already copied the same id into the key field, so the
                        // following PictureSpecificationId assignment sees an equal value. It
                        // therefore skips the ForeignKeyReferenceAlreadyHasValueException check;
                        // reversing the order would not be safe once the association is set.
                        this.PictureSpecification = rs.SingleOrDefault().PictureSpecification;
                       this.PictureSpecificationId= rs.SingleOrDefault().PictureSpecificationId;
                       // Same ordering as above: the Product setter has already set the key field,
                       // so the ProductId assignment below is a no-op instead of a throw.
                       this.Product= rs.SingleOrDefault().Product;
                       this.ProductId=rs.SingleOrDefault().ProductId;
                        // Assigning through the ProductPhotos setter copies the fetched row's
                        // children into this instance's own EntitySet instead of replacing the set
                        // object.
                        this.ProductPhotos=rs.SingleOrDefault().ProductPhotos;
                        this.ProductPictureId = rs.SingleOrDefault().ProductPictureId;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
        }

        /// <summary>
        /// Despite the plural name, this filters by primary key, so the list holds at most one
        /// picture in practice. It returns null, not an empty list, when nothing matches.
        /// </summary>
        public List<ProductPicture> Lists(Guid productPictureID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                using (db)
                {
                    var list = from x in db.ProductPicture where x.ProductPictureId==productPictureID select x;;
                    if (list.Count() != 0)
                    {
                        return list.ToList();
                    }
                    return null;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return null;
            }
        }

        /// <summary>
        /// Returns every picture of a product in database order, or null when the product has none
        /// or the query fails.
        /// </summary>
        public List<ProductPicture> List(Guid productID)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var list = from x in db.ProductPicture where x.ProductId == productID  select x; ;
                if (list.Count() != 0)
                {
                    return list.ToList();
                }
                return null;
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return null;
            }
        }

        /// <summary>
        /// Picks one picture of a product for a given specification number. It accepts rows whose
        /// LanguageFlag equals the requested value or equals 3. With no ordering applied, the row
        /// returned when several match is the first one the database yields.
        /// </summary>
        public ProductPicture Load(Guid productID, int languageFlag, int type)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                     using (db)
                     {
                    var rs = from x in db.ProductPicture
                             where x.ProductId == productID && (x.LanguageFlag == languageFlag || x.LanguageFlag == 3) && x.PictureSpecification.No == type
                             select x;
                    if (rs.Count() != 0)
                    {
                        return rs.FirstOrDefault();
                    }
                    return null;
            }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return null;
            }
        }

        /// <summary>
        /// Filters a product's pictures by file name, sorts them and returns one 1-based page. It
        /// returns null when nothing matches or on any exception.
        /// </summary>
        public List<ProductPicture> Qurey(Guid productID, String keywords, String sortExpression, String sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                 dbDataContext db = new dbDataContext(ConnectString);   
                  using (db)
                  {
                // When keywords is empty the second condition is true, so every picture of the
                // product is kept; otherwise FileName must contain the text.
                var rs = from x in db.ProductPicture
                         where x.ProductId == productID && (x.FileName.Contains(keywords) || string.IsNullOrEmpty(keywords))
                            select x;
                if (rs.Count() != 0)
                {
                    // count receives the total number of matches before paging and is left
                    // untouched when nothing matches. For example, 23 matches with pageSize 10
                    // gives count = 23, which is enough for a pager to show three pages.
                    count = rs.Count();
                    // Keys are matched case-insensitively. A null sortExpression throws here
                    // inside the try, so the method logs the error and returns null.
                    switch (sortExpression.ToLower())
                    {
                        case "orderno":
                            // An empty direction or "asc" in any case sorts ascending; any other
                            // text sorts descending. The same rule applies in every case below.
                            if (string.IsNullOrEmpty(sortDirection)||sortDirection.ToLower()=="asc")
                            {
                                rs = rs.OrderBy(c => c.OrderNo);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.OrderNo);
                            } break;
                        case "filename":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.FileName);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.FileName);
                            } break;
                        case "filesize":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.FileSize);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.FileSize);
                            } break;
                        case "languageflag":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.LanguageFlag);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.LanguageFlag);
                            } break;
                        case "photourl":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.PhotoUrl);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.PhotoUrl);
                            } break;
                        case "picturespecificationid":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.PictureSpecificationId);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.PictureSpecificationId);
                            } break;
                        case "productid":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.ProductId);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.ProductId);
                            } break;
                        case "productpictureid":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                rs = rs.OrderBy(c => c.ProductPictureId);
                            }
                            else
                            {
                                rs = rs.OrderByDescending(c => c.ProductPictureId);
                            } break;
                        default:
                            // An unrecognised sort key falls back to newest-first by the identity
                            // column ID.
                            rs = rs.OrderByDescending(c => c.ID); break;
                    }
                    // Pages are 1-based: pageSize 10 and pageIndex 3 skip 20 rows and take rows 21
                    // to 30, and a last page may hold fewer than pageSize rows.
                    return rs.Skip<ProductPicture>(pageSize * (pageIndex - 1)).Take(pageSize).ToList<ProductPicture>();
                }
                return null;
            }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return null;
            }
        }
        /// <summary>
        /// Rewrites a picture row through ProductPictureUpdate, lower-casing the URL as Add does;
        /// unlike Add, it does not take a department.
        /// </summary>
        public bool Update(Guid productPictureId, Guid pictureSpecificationId, string productUrl, int orderNo, int fileSize, string fileName, int languageFlag, Guid productID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.ProductPictureUpdate(productPictureId, pictureSpecificationId, productUrl.ToLower(), orderNo, fileSize, fileName, languageFlag, productID) == 0)
                        return true;
                    return false;
                }
            }
            catch (Exception exp)
            {
                SetError("", exp);
                return false;
            }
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
                // Setters raise the change events only when the value really differs; assigning an
                // equal value does nothing. The same pattern holds for every column property
                // below.
                if ((this._ProductPictureId != value))
                {
                    this.SendPropertyChanging();
                    this._ProductPictureId = value;
                    this.SendPropertyChanged("ProductPictureId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PictureSpecificationId", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> PictureSpecificationId
        {
            get
            {
                return this._PictureSpecificationId;
            }
            set
            {
                if ((this._PictureSpecificationId != value))
                {
                    // Once the PictureSpecification association has been loaded or assigned, the
                    // key can only change through that association property, which keeps key and
                    // reference from disagreeing.
                    if (this._PictureSpecification.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PictureSpecificationId = value;
                    this.SendPropertyChanged("PictureSpecificationId");
                }
            }
        }
        
        /// <summary>
        /// The database assigns this identity value, and AutoSync.Always makes LINQ to SQL read it
        /// back after inserts and updates, so code should not rely on setting it.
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
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhotoUrl", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
        public string PhotoUrl
        {
            get
            {
                return this._PhotoUrl;
            }
            set
            {
                if ((this._PhotoUrl != value))
                {
                    this.SendPropertyChanging();
                    this._PhotoUrl = value;
                    this.SendPropertyChanged("PhotoUrl");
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSize", DbType="Int NOT NULL")]
        public int FileSize
        {
            get
            {
                return this._FileSize;
            }
            set
            {
                if ((this._FileSize != value))
                {
                    this.SendPropertyChanging();
                    this._FileSize = value;
                    this.SendPropertyChanged("FileSize");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                if ((this._FileName != value))
                {
                    this.SendPropertyChanging();
                    this._FileName = value;
                    this.SendPropertyChanged("FileName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageFlag", DbType="Int NOT NULL")]
        public int LanguageFlag
        {
            get
            {
                return this._LanguageFlag;
            }
            set
            {
                if ((this._LanguageFlag != value))
                {
                    this.SendPropertyChanging();
                    this._LanguageFlag = value;
                    this.SendPropertyChanged("LanguageFlag");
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
                    // Same rule as PictureSpecificationId: after Product is loaded or assigned,
                    // change the product through the Product property instead.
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
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductPicture_ProductPhotos", Storage="_ProductPhotos", ThisKey="ProductPictureId", OtherKey="ProductPictureId")]
        public EntitySet<ProductPhotos> ProductPhotos
        {
            get
            {
                return this._ProductPhotos;
            }
            set
            {
                // Assign replaces the set's contents, so the attach and detach callbacks run for
                // the entities that are added or removed.
                this._ProductPhotos.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PictureSpecification_ProductPicture", Storage="_PictureSpecification", ThisKey="PictureSpecificationId", OtherKey="PictureSpecificationId", IsForeignKey=true)]
        public PictureSpecification PictureSpecification
        {
            get
            {
                return this._PictureSpecification.Entity;
            }
            set
            {
                PictureSpecification previousValue = this._PictureSpecification.Entity;
                // The body runs when the reference changes, and also on the first assignment even
                // if the value is equal. That first run marks the association as assigned and
                // syncs the key.
                if (((previousValue != value) 
                            || (this._PictureSpecification.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removing this picture from the old
                        // specification's collection. Any call back into this setter during the
                        // removal then sees null as the previous value and does not repeat the
                        // work.
                        this._PictureSpecification.Entity = null;
                        previousValue.ProductPicture.Remove(this);
                    }
                    this._PictureSpecification.Entity = value;
                    if ((value != null))
                    {
                        value.ProductPicture.Add(this);
                        // The key field is written directly, not through PictureSpecificationId,
                        // because that setter would throw now that the association is assigned.
                        this._PictureSpecificationId = value.PictureSpecificationId;
                    }
                    else
                    {
                        // Assigning null clears the nullable key as well, leaving the picture
                        // without a specification.
                        this._PictureSpecificationId = default(Nullable<System.Guid>);
                    }
                    this.SendPropertyChanged("PictureSpecification");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_ProductPicture", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
        public Product Product
        {
            get
            {
                return this._Product.Entity;
            }
            set
            {
                Product previousValue = this._Product.Entity;
                // Same trigger rule as PictureSpecification: a different value, or the first
                // assignment.
                if (((previousValue != value) 
                            || (this._Product.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Product.Entity = null;
                        previousValue.ProductPicture.Remove(this);
                    }
                    this._Product.Entity = value;
                    if ((value != null))
                    {
                        value.ProductPicture.Add(this);
                        // As with the specification, the key is copied straight into the field so
                        // the guarded ProductId setter is bypassed.
                        this._ProductId = value.ProductId;
                    }
                    else
                    {
                        // ProductId is not nullable, so a null Product leaves Guid.Empty as the
                        // key.
                        this._ProductId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Product");
                }
            }
        }
        
        /// <summary>
        /// LINQ to SQL change tracking listens for this event to snapshot the entity before it
        /// changes. This is why every setter calls it before writing the field; without a
        /// subscriber it does nothing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Raised after the field has changed, with the name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when a photo joins _ProductPhotos; pointing the child at this picture keeps both
        /// ends of the relationship consistent.
        /// </summary>
        private void attach_ProductPhotos(ProductPhotos entity)
        {
            this.SendPropertyChanging();
            entity.ProductPicture = this;
        }
        
        /// <summary>
        /// Runs when a photo leaves _ProductPhotos and clears the child's reference to this
        /// picture.
        /// </summary>
        private void detach_ProductPhotos(ProductPhotos entity)
        {
            this.SendPropertyChanging();
            entity.ProductPicture = null;
        }
    }
}
