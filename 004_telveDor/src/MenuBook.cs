/*
 * Maps the dbo.MenuBook table as a LINQ to SQL entity and also acts as a data-access helper for
 * menu books. The mapped columns raise PropertyChanging before and PropertyChanged after each real
 * change. Five EntitySet collections hold the child rows that share this row's MenuBookId, and
 * their attach and detach callbacks keep each child's MenuBook reference in step. Every helper
 * method opens a new dbDataContext on ConnectString: writes call stored procedures and count a
 * return of 0 as success, while most reads filter the ViewMenuBook or ViewDepartmentMenuBook views
 * to Status > 0 and can sort and page the result. Every helper catches all exceptions, passes them
 * to SetError and returns false or null instead of throwing.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

using System.Collections.Generic;

namespace telveDor
{
    /// <summary>
    /// ConnectString and SetError are not declared in this class, so they come from Base; every
    /// helper reads ConnectString, so it has to hold a usable connection string before any helper
    /// is called.
    /// </summary>
    [Table(Name = "dbo.MenuBook")]
    public class MenuBook : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args instance with an empty property name is used for every PropertyChanging
        /// notification, so nothing is allocated per change; a listener learns that the entity is
        /// about to change but not which member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing field for the Guid primary key; every association below joins child rows on this
        /// value through their own MenuBookId.
        /// </summary>
        private Guid _MenuBookId;

        /// <summary>
        /// Backing field for Status; the queries in this class count a row as active only when its
        /// Status is above 0.
        /// </summary>
        private byte _Status;

        private DateTime _CheckInTime;

        /// <summary>
        /// Database-generated identity, separate from the Guid key; DeleteByID and Load(int, ...)
        /// find rows by this number instead.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Backing field for OrderNo, the first key of the orderno,menuid sort and of
        /// QueryChildren's first ordering.
        /// </summary>
        private int _OrderNo;

        /// <summary>
        /// Backing collections for the one-to-many associations; the parameterless constructor
        /// creates each one with its attach and detach callbacks.
        /// </summary>
        private EntitySet<CookStyle> _CookStyle;

        private EntitySet<DepartmentMenuBook> _DepartmentMenuBook;

        private EntitySet<MenuBookEx> _MenuBookEx;

        private EntitySet<Cuisines> _Cuisines;

        private EntitySet<Order> _Order;

        /// <summary>
        /// Raised through SendPropertyChanging before a column value or an association changes, so
        /// a listener can still see the old state.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised through SendPropertyChanged after a column value changes, carrying the property
        /// name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets only ConnectString, which every helper method below hands to a new dbDataContext.
        /// </summary>
        public MenuBook(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// Each EntitySet gets its matching callbacks, so adding a child through a collection
        /// points that child's MenuBook at this instance and removing it clears that reference.
        /// </summary>
        public MenuBook()
        {
            this._CookStyle = new EntitySet<CookStyle>(new Action<CookStyle>(this.attach_CookStyle), new Action<CookStyle>(this.detach_CookStyle));
            this._DepartmentMenuBook = new EntitySet<DepartmentMenuBook>(new Action<DepartmentMenuBook>(this.attach_DepartmentMenuBook), new Action<DepartmentMenuBook>(this.detach_DepartmentMenuBook));
            this._MenuBookEx = new EntitySet<MenuBookEx>(new Action<MenuBookEx>(this.attach_MenuBookEx), new Action<MenuBookEx>(this.detach_MenuBookEx));
            this._Cuisines = new EntitySet<Cuisines>(new Action<Cuisines>(this.attach_Cuisines), new Action<Cuisines>(this.detach_Cuisines));
            this._Order = new EntitySet<Order>(new Action<Order>(this.attach_Order), new Action<Order>(this.detach_Order));
        }

        /// <summary>
        /// Primary key column; its setter, like each column setter below, does nothing when the new
        /// value equals the current one, and otherwise raises PropertyChanging, stores the value,
        /// then raises PropertyChanged with the property name.
        /// </summary>
        [Column(Storage = "_MenuBookId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid MenuBookId
        {
            get
            {
                return this._MenuBookId;
            }
            set
            {
                // Comparing first means assigning the same value raises neither event.
                if (this._MenuBookId != value)
                {
                    // Raised before the field is overwritten so a listener can still read the old
                    // value.
                    this.SendPropertyChanging();
                    this._MenuBookId = value;
                    this.SendPropertyChanged("MenuBookId");
                }
            }
        }

        /// <summary>
        /// TinyInt column, so values run from 0 to 255; the queries here keep only rows whose
        /// Status is above 0.
        /// </summary>
        [Column(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if (this._Status != value)
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Non-nullable column; DateTime.MinValue, the default of an unset DateTime, lies below the
        /// range of the SQL DateTime type, so the value has to be set before the row is written.
        /// </summary>
        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public DateTime CheckInTime
        {
            get
            {
                return this._CheckInTime;
            }
            set
            {
                if (this._CheckInTime != value)
                {
                    this.SendPropertyChanging();
                    this._CheckInTime = value;
                    this.SendPropertyChanged("CheckInTime");
                }
            }
        }

        /// <summary>
        /// IsDbGenerated means the database assigns this identity on insert, and AutoSync.Always
        /// makes the DataContext read the column back after inserts and updates, so a value set in
        /// code before submitting is replaced.
        /// </summary>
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

        /// <summary>
        /// Plain int column with no uniqueness shown; the orderno,menuid sort pairs it with
        /// MenuBookId so rows with equal OrderNo still get a fixed order.
        /// </summary>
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

        /// <summary>
        /// CookStyle rows whose MenuBookId equals this row's MenuBookId; CheckExsit counts the
        /// active ones directly from the table.
        /// </summary>
        [Association(Name = "MenuBook_CookStyle", Storage = "_CookStyle", ThisKey = "MenuBookId", OtherKey = "MenuBookId")]
        public EntitySet<CookStyle> CookStyle
        {
            get
            {
                return this._CookStyle;
            }
            set
            {
                // Assign replaces the contents of the existing collection rather than the
                // collection object, so the detach and attach callbacks run for the items that
                // leave and arrive.
                this._CookStyle.Assign(value);
            }
        }

        /// <summary>
        /// DepartmentMenuBook rows joined on MenuBookId; the setter uses Assign in the same way as
        /// CookStyle.
        /// </summary>
        [Association(Name = "MenuBook_DepartmentMenuBook", Storage = "_DepartmentMenuBook", ThisKey = "MenuBookId", OtherKey = "MenuBookId")]
        public EntitySet<DepartmentMenuBook> DepartmentMenuBook
        {
            get
            {
                return this._DepartmentMenuBook;
            }
            set
            {
                this._DepartmentMenuBook.Assign(value);
            }
        }

        /// <summary>
        /// MenuBookEx rows joined on MenuBookId; the setter uses Assign in the same way as
        /// CookStyle.
        /// </summary>
        [Association(Name = "MenuBook_MenuBookEx", Storage = "_MenuBookEx", ThisKey = "MenuBookId", OtherKey = "MenuBookId")]
        public EntitySet<MenuBookEx> MenuBookEx
        {
            get
            {
                return this._MenuBookEx;
            }
            set
            {
                this._MenuBookEx.Assign(value);
            }
        }

        /// <summary>
        /// Cuisines rows joined on MenuBookId; CheckExsit counts the active ones directly from the
        /// table.
        /// </summary>
        [Association(Name = "MenuBook_Cuisines", Storage = "_Cuisines", ThisKey = "MenuBookId", OtherKey = "MenuBookId")]
        public EntitySet<Cuisines> Cuisines
        {
            get
            {
                return this._Cuisines;
            }
            set
            {
                this._Cuisines.Assign(value);
            }
        }

        /// <summary>
        /// Order rows joined on MenuBookId; the setter uses Assign in the same way as CookStyle.
        /// </summary>
        [Association(Name = "MenuBook_Order", Storage = "_Order", ThisKey = "MenuBookId", OtherKey = "MenuBookId")]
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

        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args; it is called before each column
        /// change and before each attach or detach, and does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new args carrying propertyName for each change and does nothing without
        /// subscribers; being virtual, a derived class can override it.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Add callback for CookStyle: announces the change on this entity first, then sets the
        /// child's MenuBook to this instance so both sides of the association agree.
        /// </summary>
        private void attach_CookStyle(CookStyle entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = this;
        }

        /// <summary>
        /// Remove callback for CookStyle: announces the change, then clears the child's MenuBook
        /// reference.
        /// </summary>
        private void detach_CookStyle(CookStyle entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = null;
        }

        /// <summary>
        /// Add callback for DepartmentMenuBook, same steps as attach_CookStyle.
        /// </summary>
        private void attach_DepartmentMenuBook(DepartmentMenuBook entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = this;
        }

        /// <summary>
        /// Remove callback for DepartmentMenuBook, same steps as detach_CookStyle.
        /// </summary>
        private void detach_DepartmentMenuBook(DepartmentMenuBook entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = null;
        }

        /// <summary>
        /// Add callback for MenuBookEx, same steps as attach_CookStyle.
        /// </summary>
        private void attach_MenuBookEx(MenuBookEx entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = this;
        }

        /// <summary>
        /// Remove callback for MenuBookEx, same steps as detach_CookStyle.
        /// </summary>
        private void detach_MenuBookEx(MenuBookEx entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = null;
        }

        /// <summary>
        /// Add callback for Cuisines, same steps as attach_CookStyle.
        /// </summary>
        private void attach_Cuisines(Cuisines entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = this;
        }

        /// <summary>
        /// Remove callback for Cuisines, same steps as detach_CookStyle.
        /// </summary>
        private void detach_Cuisines(Cuisines entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = null;
        }

        /// <summary>
        /// Add callback for Order, same steps as attach_CookStyle.
        /// </summary>
        private void attach_Order(Order entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = this;
        }

        /// <summary>
        /// Remove callback for Order, same steps as detach_CookStyle.
        /// </summary>
        private void detach_Order(Order entity)
        {
            this.SendPropertyChanging();
            entity.MenuBook = null;
        }

        /// <summary>
        /// 添加菜譜冊
        /// </summary>
        public bool Add(Guid menuBookId, string name, string imgUrl, string thumbnail, string commandPageUrl, string firstPageUrl, string lastPageUrl, Guid departmentId, string languageId, int orderNo)
        {
            try
            {
                // Each call builds its own context from ConnectString, so nothing is cached or
                // shared between calls.
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Calls the MenuBookAdd stored procedure. Thumbnail and the three page URLs are
                // lowercased first, while name and imgUrl are passed as given, and the literal 1
                // goes in the slot after departmentId. A null thumbnail or page URL makes ToLower
                // throw NullReferenceException before the procedure runs, which the catch turns
                // into false.
                int outputValue = _dc.MenuBookAdd(menuBookId, name, imgUrl, thumbnail.ToLower(), commandPageUrl.ToLower(), firstPageUrl.ToLower(), lastPageUrl.ToLower(), departmentId, 1, orderNo, languageId);
                // The procedure's return value decides the result: 0 gives true, and any other
                // value gives false without calling SetError, so a caller cannot read the reason
                // from the error state.
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // Any exception, such as a connection failure or the null cases above, goes to
                // SetError with an empty first argument and is reported as false.
                this.SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 更新菜譜冊
        /// </summary>
        public bool Update(Guid menuBookId, string name, string imgUrl, string thumbnail, string commandPageUrl, string firstPageUrl, string lastPageUrl, string languageId, int orderNo)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Here imgUrl is lowercased as well, so all five URL arguments must be non-null;
                // no department is passed, so only the book's own fields and its language text are
                // sent.
                int outputValue = _dc.MenuBookUpdate(menuBookId, name, imgUrl.ToLower(), thumbnail.ToLower(), commandPageUrl.ToLower(), firstPageUrl.ToLower(), lastPageUrl.ToLower(), orderNo, languageId);
                // As in Add, only a procedure result of 0 counts as success.
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 根据主键删除菜譜冊
        /// </summary>
        public bool DeleteByID(int id)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Deletes by the integer identity ID rather than the Guid key; a result of 0 means
                // success.
                int outputValue = _dc.MenuBookDeleteById(id);
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 刪除菜譜冊
        /// </summary>
        public bool Delete(Guid menuBookId)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Deletes by the Guid key; CheckExsit can be called beforehand to see whether
                // active cook styles or cuisines still reference this book.
                int outputValue = _dc.MenuBookDelete(menuBookId);
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }


        /// <summary>
        /// 批量刪除菜譜冊
        /// </summary>
        public bool DeleteBatch(string menuBookIds)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // The whole list goes to the procedure as one string, so its separator and parsing
                // are up to MenuBookDeleteBatch; one result of 0 covers the whole batch.
                int outputValue = _dc.MenuBookDeleteBatch(menuBookIds);
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as DeleteBatch, but hands the string to MenuBookDeleteBatchById.
        /// </summary>
        public bool DeleteBatchById(string Ids)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                int outputValue = _dc.MenuBookDeleteBatchById(Ids);
                if (outputValue == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 加載菜譜冊
        /// </summary>
        public bool Load(Guid menuBookId, string languageId, ref ViewMenuBook viewmenubook)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Keeps only active rows for this key in the requested language. The ref argument
                // must already hold an instance, because its fields are assigned rather than the
                // reference being replaced; a null one throws inside the try and gives false.
                var _viewmenubook = _dc.ViewMenuBook.Where(x => x.Status > 0 && x.MenuBookId == menuBookId && x.LanguageId == languageId);
                // Each SingleOrDefault call runs the query anew, so the copied fields come from
                // separate reads. When more than one row matches, SingleOrDefault throws
                // InvalidOperationException, which the catch reports as false, the same answer as
                // no row.
                if (_viewmenubook.SingleOrDefault() != null)
                {
                    // Only these nine fields are copied; any other member of the caller's object
                    // keeps whatever value it had before.
                    viewmenubook.ID = _viewmenubook.SingleOrDefault().ID;
                    viewmenubook.CoverPage = _viewmenubook.SingleOrDefault().CoverPage;
                    viewmenubook.CommandPageUrl = _viewmenubook.SingleOrDefault().CommandPageUrl;
                    viewmenubook.FirstPageUrl = _viewmenubook.SingleOrDefault().FirstPageUrl;
                    viewmenubook.LastPageUrl = _viewmenubook.SingleOrDefault().LastPageUrl;
                    viewmenubook.MenuBookId = _viewmenubook.SingleOrDefault().MenuBookId;
                    viewmenubook.Name = _viewmenubook.SingleOrDefault().Name;
                    viewmenubook.Thumbnail = _viewmenubook.SingleOrDefault().Thumbnail;
                    viewmenubook.OrderNo = _viewmenubook.SingleOrDefault().OrderNo;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 加載菜譜冊
        /// </summary>
        public bool Load(int id, string languageId, ref ViewMenuBook viewmenubook)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Same steps as the Guid overload but matched on the identity ID; the same rules
                // for several matching rows and a null ref argument apply.
                var _viewmenubook = _dc.ViewMenuBook.Where(x => x.Status > 0 && x.ID == id && x.LanguageId == languageId);
                if (_viewmenubook.SingleOrDefault() != null)
                {
                    viewmenubook.ID = _viewmenubook.SingleOrDefault().ID;
                    viewmenubook.CoverPage = _viewmenubook.SingleOrDefault().CoverPage;
                    viewmenubook.CommandPageUrl = _viewmenubook.SingleOrDefault().CommandPageUrl;
                    viewmenubook.FirstPageUrl = _viewmenubook.SingleOrDefault().FirstPageUrl;
                    viewmenubook.LastPageUrl = _viewmenubook.SingleOrDefault().LastPageUrl;
                    viewmenubook.MenuBookId = _viewmenubook.SingleOrDefault().MenuBookId;
                    viewmenubook.Name = _viewmenubook.SingleOrDefault().Name;
                    viewmenubook.Thumbnail = _viewmenubook.SingleOrDefault().Thumbnail;
                    viewmenubook.OrderNo = _viewmenubook.SingleOrDefault().OrderNo;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return false;
            }
        }


        /// <summary>
        /// 列表菜譜冊
        /// </summary>
        public List<ViewMenuBook> List()
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Every active row of the view in every language.
                var _viewmenubook = _dc.ViewMenuBook.Where(x => x.Status > 0);
                // An empty result comes back as null rather than an empty list, so callers must
                // check for null; Count and ToList each run their own query.
                if (_viewmenubook.Count() > 0)
                    return _viewmenubook.ToList();
                else
                    return null;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        public List<ViewMenuBook> MenuBookList(Guid menuBookID)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // No Status filter here, so rows with Status 0 are included too, in every
                // language.
                var _viewmenubook = _dc.ViewMenuBook.Where(x => x.MenuBookId == menuBookID);
                if (_viewmenubook.Count() > 0)
                    return _viewmenubook.ToList();
                else
                    return null;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }
        /// <summary>
        /// 通過門店加載菜譜冊
        /// </summary>
        public List<ViewDepartmentMenuBook> List(Guid departmentId)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Active rows for one department in every language; null when none match.
                var _viewdepartmentmenubook = _dc.ViewDepartmentMenuBook.Where(x => x.Status > 0 && x.DepartmentID == departmentId);
                if (_viewdepartmentmenubook.Count() > 0)
                    return _viewdepartmentmenubook.ToList();
                else
                    return null;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        //通過門店加載菜譜冊
        public List<ViewDepartmentMenuBook> ListByDepartment(Guid departmentId, string languageId)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Active rows for the department in exactly one language; an empty languageId
                // matches only rows whose LanguageId is empty.
                var _viewdepartmentmenubook = _dc.ViewDepartmentMenuBook.Where(x => x.Status > 0 && x.DepartmentID == departmentId && x.LanguageId == languageId );

                if (_viewdepartmentmenubook.Count() > 0)
                    return _viewdepartmentmenubook.ToList();
                else
                    return null;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }


        //通過門店加載菜譜冊
        public List<ViewDepartmentMenuBook> ListByDepartmentNo(string departmentNo, string languageId)
        {
            try
            {
                // The using block disposes the context only after ToList has read the rows, so the
                // returned list stays usable.
                using (dbDataContext _dc = new dbDataContext(this.ConnectString))
                {

                    // Matches the department by its code instead of its Guid, and requires both
                    // the book's LanguageId and the DepartmentLanguage to equal languageId.
                    var _viewdepartmentmenubook = _dc.ViewDepartmentMenuBook.Where(x => x.Status > 0 && x.DepartmentCode == departmentNo && x.LanguageId == languageId && x.DepartmentLanguage== languageId );

                    if (_viewdepartmentmenubook.Count() > 0)
                        return _viewdepartmentmenubook.ToList();
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// 通過門店加載菜譜冊
        /// </summary>
        public List<ViewDepartmentMenuBook> ListByDepartmentAll(Guid departmentId, string languageId)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Filters on active status, the department Guid and an exact language match,
                // returning null when nothing matches.
                var _viewdepartmentmenubook = _dc.ViewDepartmentMenuBook.Where(x => x.Status > 0 && x.DepartmentID == departmentId && x.LanguageId == languageId );

                if (_viewdepartmentmenubook.Count() > 0)
                    return _viewdepartmentmenubook.ToList();
                else
                    return null;
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// Pages the active menu books linked to one department. count receives the number of
        /// matching rows before paging; when nothing matches it keeps the value passed in and the
        /// method returns null.
        /// </summary>
        public List<ViewDepartmentMenuBook> Query(Guid? departmentID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, string languageId, byte relationshipType)
        {
            try
            {
                using (dbDataContext adc = new dbDataContext(this.ConnectString))
                {
                    // A null or empty keywords disables the name filter. Only an empty languageId
                    // matches every language. relationshipType MenuBookStatus.ALL (99) matches every
                    // relationship type; any other value must match exactly.
                    var _viewdepartmentmenubook = adc.ViewDepartmentMenuBook.Where(x => (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)) 
                        && x.Status > 0 && x.DepartmentID == departmentID && (x.LanguageId == languageId || languageId == "") && ( x.RelationshipType == relationshipType||relationshipType==MenuBookStatus.ALL));
                    // count is written only inside this branch, so a caller that reads it after a
                    // null result sees its own earlier value.
                    if (_viewdepartmentmenubook.Count() > 0)
                    {
                        count = _viewdepartmentmenubook.Count();

                        // sortExpression is lowercased before matching, so a null sortExpression
                        // throws and the method returns null through the catch; names not listed
                        // fall to the default.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                // Ascending when sortDirection is null, empty or asc in any letter
                                // case; any other text, not only desc, sorts descending.
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Status);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CheckInTime);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.DepartmentID);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Name);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Name);
                                break;
                            case "menubookid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.MenuBookId);
                                break;
                            case "coverpage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CoverPage);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CoverPage);
                                break;
                            case "thumbnail":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Thumbnail);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Thumbnail);
                                break;
                            // This case label is matched literally as one string containing a
                            // comma; rows are ordered by OrderNo then MenuBookId, and both keys
                            // flip together for descending.
                            case "orderno,menuid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.OrderNo).ThenBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.OrderNo).ThenByDescending(c => c.MenuBookId);
                                break;
                            // Unrecognised sort names order by ID, highest first.
                            default:
                                _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.ID);
                                break;
                        }

                        // pageIndex starts at 1: with pageSize 10 and pageIndex 3,
                        // Skip(20).Take(10) returns rows 21 to 30 of the sorted set.
                        return _viewdepartmentmenubook.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        public List<ViewDepartmentMenuBook> Query(Guid? departmentID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, string languageId)
        {
            try
            {
                using (dbDataContext adc = new dbDataContext(this.ConnectString))
                {
                    // Same filters as the overload above without the relationship test; instead
                    // DepartmentLanguage must equal languageId or be empty. With languageId ""
                    // every LanguageId passes, but only rows whose DepartmentLanguage is empty
                    // remain.
                    var _viewdepartmentmenubook = adc.ViewDepartmentMenuBook.Where(x => (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords))
                        && x.Status > 0 && x.DepartmentID == departmentID && (x.LanguageId == languageId || languageId == "") && (x.DepartmentLanguage == languageId || x.DepartmentLanguage == ""));
                    if (_viewdepartmentmenubook.Count() > 0)
                    {
                        count = _viewdepartmentmenubook.Count();

                        // Same sort names and direction rules as the overload above, with ID
                        // descending as the default.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Status);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CheckInTime);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.DepartmentID);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Name);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Name);
                                break;
                            case "menubookid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.MenuBookId);
                                break;
                            case "coverpage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CoverPage);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CoverPage);
                                break;
                            case "thumbnail":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Thumbnail);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Thumbnail);
                                break;
                            case "orderno,menuid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.OrderNo).ThenBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.OrderNo).ThenByDescending(c => c.MenuBookId);
                                break;
                            default:
                                _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.ID);
                                break;
                        }

                        // Same 1-based paging as above.
                        return _viewdepartmentmenubook.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// Lists the active menu books of the given department's parent, not of the department
        /// itself, in an exact language; an empty language is not a wildcard here.
        /// </summary>
        public List<ViewDepartmentMenuBook> QueryChildren(Guid? departmentID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, string language)
        {
            try
            {
                using (dbDataContext adc = new dbDataContext(this.ConnectString))
                {
                     
                    // FirstOrDefault returns null when no department has this ID, and reading
                    // ParentID then throws, so an unknown department yields null through the
                    // catch.
                    Guid? ParentID=adc.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID;
                    // keywords matches any substring of Name and is ignored when null or empty;
                    // the OrderNo ordering is applied before any sort chosen below.
                    var _viewdepartmentmenubook = adc.ViewDepartmentMenuBook.Where(x => (x.Name.Contains(keywords) ||
                    string.IsNullOrEmpty(keywords)) && x.Status > 0 && x.DepartmentID == ParentID && x.LanguageId == language)
                        .OrderBy(x=>x.OrderNo);

                    if (_viewdepartmentmenubook.Count() > 0)
                    {
                        count = _viewdepartmentmenubook.Count();

                        // Recognised names here are status, checkintime, departmentid, name,
                        // menubookid and coverpage; thumbnail and orderno,menuid are not listed,
                        // so they fall to ID descending.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Status);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CheckInTime);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.DepartmentID);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Name);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Name);
                                break;
                            case "menubookid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.MenuBookId);
                                break;
                            case "coverpage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CoverPage);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CoverPage);
                                break;
                            default:
                                _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.ID);
                                break;
                        }

                        // Same 1-based paging as Query: page n starts after pageSize * (n - 1)
                        // rows.
                        return _viewdepartmentmenubook.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        public List<ViewMenuBook> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext adc = new dbDataContext(this.ConnectString))
                {
                    // Reads ViewMenuBook with no department or language filter, keeping active
                    // rows whose Name contains keywords, or all active rows when keywords is null
                    // or empty.
                    var _viewdepartmentmenubook = adc.ViewMenuBook.Where(x => (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0);
                    if (_viewdepartmentmenubook.Count() > 0)
                    {
                        count = _viewdepartmentmenubook.Count();

                        // Recognised names are status, checkintime, name, menubookid and
                        // coverpage; departmentid, thumbnail and anything else order by ID
                        // descending.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Status);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CheckInTime);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.Name);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.Name);
                                break;
                            case "menubookid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.MenuBookId);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.MenuBookId);
                                break;
                            case "coverpage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderBy(c => c.CoverPage);
                                else
                                    _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.CoverPage);
                                break;
                            default:
                                _viewdepartmentmenubook = _viewdepartmentmenubook.OrderByDescending(c => c.ID);
                                break;
                        }

                        // Same 1-based paging as the department queries.
                        return _viewdepartmentmenubook.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                this.SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// 判斷菜譜冊能否被刪除
        /// </summary>
        public bool CheckExsit(Guid menuBookId)
        {
            try
            {
                dbDataContext _dc = new dbDataContext(this.ConnectString);

                // Returns true when at least one active CookStyle or Cuisines row still points at
                // this menu book, and false when neither table has one.
                var _cookstyle = _dc.CookStyle.Where(x => x.Status > 0 && x.MenuBookId == menuBookId);
                var _cuisines = _dc.Cuisines.Where(x => x.Status > 0 && x.MenuBookId == menuBookId);

                // The two counts are separate queries; the cuisines count runs first and || skips
                // the cook-style count when cuisines already has rows.
                if (_cuisines.Count() > 0 || _cookstyle.Count() > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // A failure also returns false, the same answer as no references, so callers
                // cannot tell the two apart from the return value alone.
                this.SetError("", e);
                return false;
            }
        }
    }
}
