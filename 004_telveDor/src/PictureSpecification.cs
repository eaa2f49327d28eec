/*
 * Reads and writes rows of the dbo.PictureSpecification table; the class is both a LINQ to SQL
 * entity mapped to that table and a small data-access object built around a connection string.
 * Writes go through stored procedures on dbDataContext, and each reports success only when the
 * procedure returns 0. Reads query the table directly and only see rows whose Status is above 0.
 * Every operation opens its own dbDataContext from ConnectString, so an instance made with the
 * string-taking constructor is the one to call them on. Failures are caught, passed to SetError
 * and turned into false, null or Guid.Empty instead of being thrown.
 */
namespace telveDor
{    
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
	/// <summary>
	/// Maps the class to dbo.PictureSpecification, so query results from db.PictureSpecification
	/// come back as instances of this same type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PictureSpecification")]
	public class PictureSpecification : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name, raised before any mapped property
		/// changes; it only signals that the entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Primary key in the mapping. Update, Delete and Load each have one overload keyed by this
		/// Guid and one keyed by the integer ID.
		/// </summary>
		private System.Guid _PictureSpecificationId;

        /// <summary>
        /// Backing field for the database-generated identity column; see the ID property.
        /// </summary>
        private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private System.Nullable<int> _Height;

		private System.Nullable<int> _Width;

		private string _Summary;

		private int _No;

		private EntitySet<ProductPicture> _ProductPicture;

		/// <summary>
		/// Only stores the connection string; nothing is opened until an operation creates its own
		/// dbDataContext.
		/// </summary>
		public PictureSpecification(string conn)
		{
            ConnectString = conn;
		}

		/// <summary>
		/// Inserts a row through the PictureSpecificationAdd procedure. It returns true only when
		/// the procedure's return value is 0. Any other value, or an exception, gives false.
		/// </summary>
		public bool Add(int height, int width, string summary, int no)
		{
			try
			{
				dbDataContext db = new dbDataContext(ConnectString);	
				// The key is passed by ref starting at Guid.Empty, but whatever the procedure
				// writes back is not read after the call, so the caller never learns the new key.
				Guid? PictureSpecificationId = new Guid?(Guid.Empty);
				if (db.PictureSpecificationAdd(ref PictureSpecificationId, height, width, summary, no) == 0)
				{
					return true ;
				}
				else
				{
					return false;
				}                
			}
			catch (Exception ex)
			{
				// The exception goes to SetError with an empty first argument, and the method
				// still returns false rather than rethrowing.
				SetError("",ex);
				return false ;
			}
		}

		/// <summary>
		/// Updates the row with this Guid key through a stored procedure; true only when the
		/// procedure returns 0.
		/// </summary>
		public bool Update(System.Guid PictureSpecificationId, int height, int width, string summary, int no)
		{
			try
			{
                dbDataContext db = new dbDataContext(ConnectString);
				if (db.PictureSpecificationUpdate(PictureSpecificationId, height, width, summary, no) == 0)
				{
					return true;
				}
				else
				{
					return false;
				}                
			}
			catch (Exception ex)
			{
				SetError("",ex);

				return false;
			}
		}

        /// <summary>
        /// Same as the Guid overload but targets the row by its integer identity through a
        /// different procedure.
        /// </summary>
        public bool Update(int Id, int height, int width, string summary, int no)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                if (db.PictureSpecificationUpdateById(Id, height, width, summary, no) == 0)
                {
                    return true;
                }
                else
                {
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
		/// Deletes by Guid key; what deletion does to the row is up to the procedure, and success
		/// again means a return value of 0.
		/// </summary>
		public bool Delete(System.Guid PictureSpecificationId)
		{
			try
			{
                dbDataContext db = new dbDataContext(ConnectString);
				if (db.PictureSpecificationDelete(PictureSpecificationId) == 0)
				{
					return true;
				}
				else
				{
					return false;
				}                
			}
			catch (Exception ex)
			{
				SetError("",ex);
				return false ;
			}
		}

        /// <summary>
        /// Deletes by integer identity through its own procedure, with the same 0-means-success
        /// rule.
        /// </summary>
        public bool Delete(int Id)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                if (db.PictureSpecificationDeleteById(Id) == 0)
                {
                    return true;
                }
                else
                {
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
        /// Passes the Ids string to the procedure unchanged; how it is split into identities is
        /// decided by the procedure, not here.
        /// </summary>
        public bool DeleteBatchById(string Ids)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                if (db.PictureSpecificationDeleteBatchById(Ids) == 0)
                {
                    return true;
                }
                else
                {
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
		/// Batch counterpart keyed by Guid values, again handing the raw string to the procedure.
		/// </summary>
		public bool DeleteBatch(string PictureSpecificationIds)
		{
			try
			{
				dbDataContext db = new dbDataContext(ConnectString);
			    if (db.PictureSpecificationDeleteBatch(PictureSpecificationIds) == 0)
				{
					return true;
				}
				else
				{
					return false;
				}                
			}
			catch (Exception ex)
			{

				SetError("",ex);
				return false ;
			}
		}

		/// <summary>
		/// Fills this instance from the active row with the given ID. It returns false when no such
		/// row exists or the query throws. SingleOrDefault throws when more than one row matches,
		/// so duplicate active IDs also end in the catch and false.
		/// </summary>
		public bool Load(int id)
		{	
			try
			{
				dbDataContext db = new dbDataContext(ConnectString);
                var m = db.PictureSpecification.Where(x => x.Status > 0 && x.ID == id).OrderByDescending(x => x.CheckInTime);
                // Each SingleOrDefault call runs the query again, so the row is fetched once for
                // the test and once per copied column.
                if (m.SingleOrDefault() != null)
                {
                    // Copies seven columns through the property setters, which raise change
                    // events. PictureSpecificationId is not among them and keeps whatever value
                    // this instance already had.
                    CheckInTime = m.SingleOrDefault().CheckInTime;
                    Height = m.SingleOrDefault().Height;
                    Width = m.SingleOrDefault().Width;
                    Summary = m.SingleOrDefault().Summary;
                    No = m.SingleOrDefault().No;
                    ID = m.SingleOrDefault().ID;
                    Status = m.SingleOrDefault().Status;
                    

                    return true;
                }
                else
                {
                    return false;
                }                
			}
			catch (Exception ex)
			{
				SetError("",ex);
				return false ;
			}
		}

        /// <summary>
        /// Guid-keyed variant of Load with the same single-row rule. The matched key is not
        /// assigned to this instance's PictureSpecificationId.
        /// </summary>
        public bool Load(Guid PictureSpecificationId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var m = db.PictureSpecification.Where(x => x.Status > 0 && x.PictureSpecificationId == PictureSpecificationId).OrderByDescending(x => x.CheckInTime);
                if (m.SingleOrDefault() != null)
                {
                    CheckInTime = m.SingleOrDefault().CheckInTime;
                    Height = m.SingleOrDefault().Height;
                    Width = m.SingleOrDefault().Width;
                    Summary = m.SingleOrDefault().Summary;
                    No = m.SingleOrDefault().No;
                    ID = m.SingleOrDefault().ID;
                    Status = m.SingleOrDefault().Status;


                    return true;
                }
                else
                {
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
        /// Looks up the key of the single active row with this No. It returns Guid.Empty both when
        /// none matches and on any error, including more than one active match, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public Guid GetSpecGuidByNo(int no)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var m = db.PictureSpecification.Where(x => x.Status > 0 && x.No == no);
                if (m.SingleOrDefault() != null)
                {
                    return m.SingleOrDefault().PictureSpecificationId;
                }
                else
                {
                    return Guid.Empty;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return Guid.Empty;
            }
        }
        /// <summary>
        /// Returns all active rows, newest CheckInTime first. With no rows the list is empty; null
        /// comes back only from the catch.
        /// </summary>
        public List<PictureSpecification> List()
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var m = db.PictureSpecification.Where(x => x.Status > 0).OrderByDescending(x => x.CheckInTime);
                if (m != null)
                {
                    return m.ToList();
                }
                else
                {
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
        /// Filters, counts, sorts and pages active rows. It returns one page, or null when nothing
        /// matches or an error occurs. count is written only when there is at least one match.
        /// </summary>
        public List<PictureSpecification> Query(string keyword, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);

                // A null or empty keyword matches every active row. Otherwise the keyword is
                // searched as a substring of Summary or of the text form of Width, Height or No.
                // For example, "12" matches No 120 and Width 1200.
                var m = db.PictureSpecification.Where(x => (x.Summary.Contains(keyword) || string.IsNullOrEmpty(keyword) || x.Width.ToString().Contains(keyword) || x.Height.ToString().Contains(keyword) || x.No.ToString().Contains(keyword))
                    && x.Status > 0).OrderByDescending(x => x.CheckInTime);

                // With zero matches the method returns null rather than an empty list, and count
                // keeps the value the caller passed in.
                if (m.Count() > 0)
                {
                    // Total number of matches before paging, so a caller can work out the number
                    // of pages.
                    count = m.Count();

                    // Column names are compared case-insensitively. Each later OrderBy replaces
                    // the CheckInTime ordering as the primary sort rather than adding to it.
                    switch (sortExpression.ToLower())
                    {
                        case "picturespecificationid":
                            // A null or empty direction, or "asc" in any case, sorts ascending.
                            // Any other text sorts descending.
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.PictureSpecificationId);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.PictureSpecificationId);
                            }
                            break;

                        case "id":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.ID);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.ID);
                            }
                            break;

                        case "status":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.Status);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.Status);
                            }
                            break;

                        case "checkintime":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.CheckInTime);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.CheckInTime);
                            }
                            break;

                        case "width":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.Width);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.Width);
                            }
                            break;

                        case "height":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.Height);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.Height);
                            }
                            break;

                        case "no":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                            {
                                m = m.OrderBy(c => c.No);
                            }
                            else
                            {
                                m = m.OrderByDescending(c => c.No);
                            }
                            break;

                        // An unrecognised column name sorts by ID descending, not by the
                        // CheckInTime order set up above.
                        default:
                            m = m.OrderByDescending(c => c.ID);
                            break;
                    }

                    // pageIndex is 1-based. With pageSize 10 and pageIndex 3, it skips 20 rows and
                    // takes rows 21 to 30.
                    return m.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                SetError("",ex);
                return null;

            }
        }




        #region 模型基本方法定义
        /// <summary>
        /// Parameterless constructor used for entity instances; it wires the child set's add and
        /// remove callbacks but does not set ConnectString.
        /// </summary>
        public PictureSpecification()
		{
            this._ProductPicture = new EntitySet<ProductPicture>(new Action<ProductPicture>(this.attach_ProductPicture), new Action<ProductPicture>(this.detach_ProductPicture));;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PictureSpecificationId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PictureSpecificationId
		{
			get
			{
				return this._PictureSpecificationId;
			}
			set
			{
				// Every mapped setter follows this pattern. It does nothing when the value is
				// unchanged, and otherwise raises PropertyChanging before storing and
				// PropertyChanged after, so change tracking sees the old value first.
				if ((this._PictureSpecificationId != value))
				{
					this.SendPropertyChanging();
					this._PictureSpecificationId = value;
					this.SendPropertyChanged("PictureSpecificationId");
				}
			}
		}

        /// <summary>
        /// The database assigns this identity, and AutoSync.Always makes LINQ to SQL read it back
        /// after inserts and updates.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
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
		/// Every read in this class keeps only rows where this byte is above 0, so rows with Status
		/// 0 are never loaded, listed or found.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="Int")]
		public System.Nullable<int> Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Int")]
		public System.Nullable<int> Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
				}
			}
		}

		/// <summary>
		/// Mapped as non-nullable text of up to 200 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Summary
		{
			get
			{
				return this._Summary;
			}
			set
			{
				if ((this._Summary != value))
				{
					this.SendPropertyChanging();
					this._Summary = value;
					this.SendPropertyChanged("Summary");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_No", DbType="Int NOT NULL")]
		public int No
		{
			get
			{
				return this._No;
			}
			set
			{
				if ((this._No != value))
				{
					this.SendPropertyChanging();
					this._No = value;
					this.SendPropertyChanged("No");
				}
			}
		}
		
		/// <summary>
		/// Links to ProductPicture rows whose PictureSpecificationId equals this entity's Guid key,
		/// not its integer ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PictureSpecification_ProductPicture", Storage="_ProductPicture", ThisKey="PictureSpecificationId", OtherKey="PictureSpecificationId")]
		public EntitySet<ProductPicture> ProductPicture
		{
			get
			{
				return this._ProductPicture;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the set
				// object, so the attach and detach callbacks stay in force.
				this._ProductPicture.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Overridable hook called by every setter and by the child-set callbacks; it raises the
		/// event only when a handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one carries the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a ProductPicture is added to the set. It marks this entity as changing and
		/// points the child back at this parent so both sides agree.
		/// </summary>
		private void attach_ProductPicture(ProductPicture entity)
		{
			this.SendPropertyChanging();
			entity.PictureSpecification = this;
		}
		
		/// <summary>
		/// Runs when a ProductPicture is removed from the set, clearing the child's back-reference
		/// to this parent.
		/// </summary>
		private void detach_ProductPicture(ProductPicture entity)
		{
			this.SendPropertyChanging();
			entity.PictureSpecification = null;
		}
        #endregion
    }
}
