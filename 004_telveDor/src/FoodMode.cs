/*
 * Maps the dbo.FoodMode table for LINQ to SQL and wraps add, update, delete, load and paged query
 * operations around it. Each operation opens its own dbDataContext from ConnectString and runs
 * either a generated data-context call or a LINQ query. Any exception is passed to SetError and
 * turned into a false or null result. Write calls treat a return code of 0 as success, and the
 * deletes then also clear the matching FoodModeList rows by FoodModeId. The mapped properties
 * raise PropertyChanging and PropertyChanged so the data context can track edits, while the
 * FoodModeList association keeps each child's back-reference in step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace telveDor
{
    /// <summary>
    /// Maps the class to dbo.FoodMode; the column and association attributes below tell LINQ to SQL
    /// how each property reads and writes its column.
    /// </summary>
    [System.Data.Linq.Mapping.Table(Name = "dbo.FoodMode")]
    public class FoodMode : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging event,
        /// so no object is created per change, and listeners cannot tell which property is about to
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Sets only the connection string used by the data-access methods; the FoodModeList set is
        /// created only by the parameterless constructor.
        /// </summary>
        public FoodMode(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// LINQ to SQL uses this constructor when it materializes rows from db.FoodMode; the set's
        /// callbacks wire each added or removed child back to this parent.
        /// </summary>
        public FoodMode()
        {
            this._FoodModeList = new EntitySet<FoodModeList>(new Action<FoodModeList>(this.attach_FoodModeList), new Action<FoodModeList>(this.detach_FoodModeList));
        }

        /// <summary>
        /// foodModeID is passed by reference so the value set by FoodModeAdd flows back to the
        /// caller; a return code of 0 means success, and any other code gives false.
        /// </summary>
        public bool Add(ref Guid? foodModeID, string modeValue, string description1, string description2, string description3)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.FoodModeAdd(ref foodModeID, modeValue, description1, description2, description3) == 0)
                    {
                        foodModeID = foodModeID.Value;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed connection, is handed to SetError and becomes
                // false rather than being rethrown.
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when FoodModeUpdate reports 0; other codes and exceptions both give
        /// false.
        /// </summary>
        public bool Update(Guid? foodModeID, string modeValue, string description1, string description2, string description3)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.FoodModeUpdate(foodModeID, modeValue, description1, description2, description3) == 0)
                    {
                        return true;
                    }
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
        /// The parent row is deleted first, and its FoodModeList rows are removed by the same id
        /// only when that delete reports 0, all in one data context.
        /// </summary>
        public bool Delete(Guid foodModeID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    if (db.FoodModeDelete(foodModeID) == 0)
                    {
                        // Runs only after the parent delete reports 0; true follows as long as
                        // this call does not throw.
                        db.FoodModeListDelete(foodModeID);
                        return true;
                    }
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
        /// foodModeIDs is a comma-separated list of GUID strings; the raw string goes to
        /// FoodModeDeleteBatch, while the parsed Guids drive the per-id child deletes. For "a,b,"
        /// the pieces are "a", "b" and "", and only the first two are parsed.
        /// </summary>
        public bool DeleteBatch(string foodModeIDs)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    string[] ids = foodModeIDs.Split(new char[] { ',' });
                    List<Guid> guids = new List<Guid>();
                    foreach (string id in ids)
                    {
                        // Empty pieces, for example from a trailing comma, are skipped. A
                        // malformed piece makes new Guid throw before anything is deleted.
                        if (id.Trim().Length > 0)
                        {
                            guids.Add(new Guid(id));
                        }
                    }
                    // Child rows are removed only after the batch call reports 0, with one
                    // FoodModeListDelete call per parsed id.
                    if (db.FoodModeDeleteBatch(foodModeIDs) == 0)
                    {
                        foreach (Guid id in guids)
                        {
                            db.FoodModeListDelete(id);
                        }
                        return true;
                    }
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
        /// Only rows with Status above 0 are found, so a row with Status 0 loads as false, just
        /// like a missing id.
        /// </summary>
        public bool Load(Guid foodModeID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    IQueryable<FoodMode> query = db.FoodMode.Where(x => x.Status > 0 && x.FoodModeId == foodModeID);
                    // SingleOrDefault throws if more than one row matches; the catch turns that
                    // into false.
                    FoodMode item = query.SingleOrDefault();
                    if (item != null)
                    {
                        // Copies the columns onto this instance through the setters, so change
                        // events fire wherever a value differs; the FoodModeList set is not
                        // copied.
                        FoodModeId = item.FoodModeId;
                        ID = item.ID;
                        ModeValue = item.ModeValue;
                        Status = item.Status;
                        Description1 = item.Description1;
                        Description2 = item.Description2;
                        Description3 = item.Description3;
                        CheckInTime = item.CheckInTime;
                        return true;
                    }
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
        /// keywords filters ModeValue by substring, and a null or empty value matches every visible
        /// row; pageIndex is 1-based. count is set to the total number of matches only when there
        /// are matches; otherwise it keeps its incoming value and null is returned.
        /// </summary>
        public List<FoodMode> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    IQueryable<FoodMode> query = db.FoodMode.Where(x => (x.ModeValue.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0);
                    if (query.Count() > 0)
                    {
                        count = query.Count();
                        // Null, empty or "asc" in any letter case sorts ascending; any other text
                        // sorts descending.
                        bool ascending = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                        // Sort keys are matched case-insensitively against column names; an
                        // unknown key falls through to the default.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                query = ascending ? query.OrderBy(c => c.Status) : query.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                query = ascending ? query.OrderBy(c => c.CheckInTime) : query.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "foodmodeid":
                                query = ascending ? query.OrderBy(c => c.FoodModeId) : query.OrderByDescending(c => c.FoodModeId);
                                break;
                            case "modevalue":
                                query = ascending ? query.OrderBy(c => c.ModeValue) : query.OrderByDescending(c => c.ModeValue);
                                break;
                            case "description1":
                                query = ascending ? query.OrderBy(c => c.Description1) : query.OrderByDescending(c => c.Description1);
                                break;
                            case "description2":
                                query = ascending ? query.OrderBy(c => c.Description2) : query.OrderByDescending(c => c.Description2);
                                break;
                            case "description3":
                                query = ascending ? query.OrderBy(c => c.Description3) : query.OrderByDescending(c => c.Description3);
                                break;
                            default:
                                // The default ignores sortDirection and lists the highest identity
                                // values first.
                                query = query.OrderByDescending(c => c.ID);
                                break;
                        }
                        // Paging runs on the server: with pageSize 10 and pageIndex 3,
                        // Skip(20).Take(10) returns matches 21 to 30 of the sorted order.
                        return query.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    // Null, not an empty list, signals no matches; the catch also returns null, so
                    // callers cannot tell the two cases apart by the result.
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
        /// Uses the same filtering, sorting and paging as the other overload, narrowed to food
        /// modes linked to modListId through FoodModeList.
        /// </summary>
        public List<FoodMode> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid modListId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The inner FoodModeList query stays inside the expression tree, so it becomes
                    // a subquery of the same SQL statement rather than a separate round trip.
                    IQueryable<FoodMode> query = db.FoodMode.Where(x => (x.ModeValue.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0
                        && db.FoodModeList.Where(y => y.ModeListId == modListId).Select(y => y.FoodModeId).Contains(x.FoodModeId));
                    if (query.Count() > 0)
                    {
                        count = query.Count();
                        bool ascending = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                query = ascending ? query.OrderBy(c => c.Status) : query.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                query = ascending ? query.OrderBy(c => c.CheckInTime) : query.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "foodmodeid":
                                query = ascending ? query.OrderBy(c => c.FoodModeId) : query.OrderByDescending(c => c.FoodModeId);
                                break;
                            case "modevalue":
                                query = ascending ? query.OrderBy(c => c.ModeValue) : query.OrderByDescending(c => c.ModeValue);
                                break;
                            case "description1":
                                query = ascending ? query.OrderBy(c => c.Description1) : query.OrderByDescending(c => c.Description1);
                                break;
                            case "description2":
                                query = ascending ? query.OrderBy(c => c.Description2) : query.OrderByDescending(c => c.Description2);
                                break;
                            case "description3":
                                query = ascending ? query.OrderBy(c => c.Description3) : query.OrderByDescending(c => c.Description3);
                                break;
                            default:
                                query = query.OrderByDescending(c => c.ID);
                                break;
                        }
                        return query.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        #region Define table field attribute
        /// <summary>
        /// Primary key; it is also the key on both sides of the FoodModeList association.
        /// </summary>
        private Guid _FoodModeId;
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FoodModeId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public Guid FoodModeId
        {
            get
            {
                return this._FoodModeId;
            }
            set
            {
                // Events fire only on real changes: PropertyChanging before the field is written
                // and PropertyChanged after it, which lets the data context capture the old state
                // first.
                if ((this._FoodModeId != value))
                {
                    this.SendPropertyChanging();
                    this._FoodModeId = value;
                    this.SendPropertyChanged("FoodModeId");
                }
            }
        }
        
        private int _ID;
        /// <summary>
        /// Identity column filled by the database; AutoSync.Always reads it back after inserts and
        /// updates, and the default Query sort orders by it.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", AutoSync = System.Data.Linq.Mapping.AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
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
        
        /// <summary>
        /// Queries in this class treat Status above 0 as visible, so Load and both Query overloads
        /// exclude rows with 0.
        /// </summary>
        private byte _Status;
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "TinyInt NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }
        
        private System.DateTime _CheckInTime;
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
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
        
        private string _ModeValue;
        /// <summary>
        /// The column holds at most ten non-Unicode characters, and this is the value the Query
        /// keyword filter searches.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ModeValue", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string ModeValue
        {
            get
            {
                return this._ModeValue;
            }
            set
            {
                if ((this._ModeValue != value))
                {
                    this.SendPropertyChanging();
                    this._ModeValue = value;
                    this.SendPropertyChanged("ModeValue");
                }
            }
        }
        
        private string _Description1;
        /// <summary>
        /// Description1 to Description3 share the same NVarChar(100) NOT NULL mapping, are copied
        /// by Load and can be sorted by name in Query.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description1", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Description1
        {
            get
            {
                return this._Description1;
            }
            set
            {
                if ((this._Description1 != value))
                {
                    this.SendPropertyChanging();
                    this._Description1 = value;
                    this.SendPropertyChanged("Description1");
                }
            }
        }
        
        private string _Description2;
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description2", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Description2
        {
            get
            {
                return this._Description2;
            }
            set
            {
                if ((this._Description2 != value))
                {
                    this.SendPropertyChanging();
                    this._Description2 = value;
                    this.SendPropertyChanged("Description2");
                }
            }
        }
        
        private string _Description3;
        [System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description3", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Description3
        {
            get
            {
                return this._Description3;
            }
            set
            {
                if ((this._Description3 != value))
                {
                    this.SendPropertyChanging();
                    this._Description3 = value;
                    this.SendPropertyChanged("Description3");
                }
            }
        }
        #endregion
        
        #region Define table relationship attribute
        /// <summary>
        /// Holds the child rows keyed by FoodModeId; it is created in the parameterless constructor
        /// with the attach and detach callbacks.
        /// </summary>
        private EntitySet<FoodModeList> _FoodModeList;
        
        [System.Data.Linq.Mapping.AssociationAttribute(Name = "FoodMode_FoodModeList", Storage = "_FoodModeList", ThisKey = "FoodModeId", OtherKey = "FoodModeId")]
        public EntitySet<FoodModeList> FoodModeList
        {
            get
            {
                return this._FoodModeList;
            }
            set
            {
                // Assign replaces the set's contents instead of swapping the set object, so the
                // attach and detach callbacks can keep back-references in step.
                this._FoodModeList.Assign(value);
            }
        }
        #endregion

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before a mapped field changes, which gives the data context a chance to record
        /// the original state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the change, carrying the property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Marks this parent as changing, then points the child's FoodMode reference here so both
        /// ends of the association agree.
        /// </summary>
        private void attach_FoodModeList(FoodModeList entity)
        {
            this.SendPropertyChanging();
            entity.FoodMode = this;
        }

        /// <summary>
        /// Clears the child's back-reference when it leaves the set, after raising PropertyChanging
        /// on this parent.
        /// </summary>
        private void detach_FoodModeList(FoodModeList entity)
        {
            this.SendPropertyChanging();
            entity.FoodMode = null;
        }
    }
}
