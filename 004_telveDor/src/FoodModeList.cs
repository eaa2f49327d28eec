/*
 * A LINQ to SQL row for dbo.FoodModeList that links a FoodMode to a ModeList through two Guid
 * columns, which together form the primary key. It also carries data-access helpers, and each
 * helper opens its own dbDataContext from ConnectString and disposes it before returning. Add and
 * Delete report success only when the context call returns 0. The List overloads return null both
 * for no rows and for a failure, while IsBeUsed answers true on failure. The column and
 * association setters raise changing and changed events so a context can track edits, and the
 * association setters keep the foreign-key Guid and both sides' collections in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

namespace telveDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FoodModeList")]
	public partial class FoodModeList : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name is reused for every PropertyChanging
		/// notification, so no new args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Guid _FoodModeId;
		
		private System.Guid _ModeListId;
		
		private EntityRef<FoodMode> _FoodMode;
		
		private EntityRef<ModeList> _ModeList;
		
		#region 可扩展性方法定义
		/// <summary>
		/// These are partial hooks, and any that no other part implements are removed by the
		/// compiler along with their calls.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnFoodModeIdChanging(System.Guid value);
		partial void OnFoodModeIdChanged();
		partial void OnModeListIdChanging(System.Guid value);
		partial void OnModeListIdChanged();
    	#endregion

        /// <summary>
        /// Stores the connection string that every helper below uses to build a fresh context per
        /// call.
        /// </summary>
        public FoodModeList(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// 关联新增
        /// </summary>
        public bool Add(Guid foodModeID, Guid modeListID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A return of 0 gives true, and any other value gives false.
                    return db.FoodModeListAdd(foodModeID, modeListID) == 0
                            ? true
                            : false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are handed to SetError with an empty message and turn into false, so
                // the caller sees no exception.
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid foodModeID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // This uses the same contract as Add: true only when the context call returns
                    // 0, and false otherwise or on an exception.
                    return db.FoodModeListDelete(foodModeID) == 0
                            ? true
                            : false;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 列出所有菜式与菜式模式关系
        /// </summary>
        public List<viewFoodModeList> List()
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var m = from x in db.viewFoodModeList
                            select x;
                    // Count() and ToList() each run a query. An empty view yields null instead of
                    // an empty list, so callers must check for null.
                    if (m.Count() > 0)
                        return m.ToList();
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                // Unlike Add and Delete, this path does not call SetError, so a failure looks the
                // same as having no rows.
                return null;
            }
        }

        public List<FoodModeList> List(Guid foodModeID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Filters on FoodModeId only, so every link for that food mode is returned,
                    // and null is returned when there are none.
                    var m = from x in db.FoodModeList
                            where x.FoodModeId == foodModeID
                            select x;
                    if (m.Count() > 0)
                        return m.ToList();
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 跟据模式列表ID判断该模式列表是否被任何菜式使用
        /// </summary>
        public bool IsBeUsed(Guid modeListID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var m = from x in db.FoodModeList
                            where x.ModeListId == modeListID
                            select x;
                    if (m.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // A failed query reports the mode list as in use, so a caller that acts only on
                // false goes no further.
                return true;
            }
        }
		
		/// <summary>
		/// Both association references start unloaded, and then the OnCreated hook runs.
		/// </summary>
		public FoodModeList()
		{
			this._FoodMode = default(EntityRef<FoodMode>);
			this._ModeList = default(EntityRef<ModeList>);
			OnCreated();
		}
		
		/// <summary>
		/// Because of AutoSync.Always, the database-generated identity is read back into _ID after
		/// the row is saved.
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
				// Setting the same value returns early, so no hooks or events fire.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FoodModeId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid FoodModeId
		{
			get
			{
				return this._FoodModeId;
			}
			set
			{
				if ((this._FoodModeId != value))
				{
					// Once a FoodMode entity has been loaded or assigned, this key can't be set
					// directly. Assign the FoodMode property instead, since it writes the key
					// itself.
					if (this._FoodMode.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFoodModeIdChanging(value);
					this.SendPropertyChanging();
					this._FoodModeId = value;
					this.SendPropertyChanged("FoodModeId");
					this.OnFoodModeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeListId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ModeListId
		{
			get
			{
				return this._ModeListId;
			}
			set
			{
				if ((this._ModeListId != value))
				{
					if (this._ModeList.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnModeListIdChanging(value);
					this.SendPropertyChanging();
					this._ModeListId = value;
					this.SendPropertyChanged("ModeListId");
					this.OnModeListIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FoodMode_FoodModeList", Storage="_FoodMode", ThisKey="FoodModeId", OtherKey="FoodModeId", IsForeignKey=true)]
		public FoodMode FoodMode
		{
			get
			{
				return this._FoodMode.Entity;
			}
			set
			{
				FoodMode previousValue = this._FoodMode.Entity;
				// This also runs when the value is unchanged but the reference was never loaded or
				// assigned, so even a first assignment of null marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._FoodMode.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old FoodMode's
						// collection, so the entity is already detached from this side.
						this._FoodMode.Entity = null;
						previousValue.FoodModeList.Remove(this);
					}
					this._FoodMode.Entity = value;
					if ((value != null))
					{
						value.FoodModeList.Add(this);
						// This writes the backing field directly because the FoodModeId setter
						// would throw now that the reference is assigned.
						this._FoodModeId = value.FoodModeId;
					}
					else
					{
						// Assigning null resets the key to Guid.Empty.
						this._FoodModeId = default(System.Guid);
					}
					this.SendPropertyChanged("FoodMode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModeList_FoodModeList", Storage="_ModeList", ThisKey="ModeListId", OtherKey="ModeListId", IsForeignKey=true)]
		public ModeList ModeList
		{
			get
			{
				return this._ModeList.Entity;
			}
			set
			{
				ModeList previousValue = this._ModeList.Entity;
				if (((previousValue != value) 
							|| (this._ModeList.HasLoadedOrAssignedValue == false)))
				{
					// This follows the same steps as the FoodMode setter: detach from the old
					// ModeList, attach to the new one, then copy its ModeListId, or Guid.Empty for
					// null.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ModeList.Entity = null;
						previousValue.FoodModeList.Remove(this);
					}
					this._ModeList.Entity = value;
					if ((value != null))
					{
						value.FoodModeList.Add(this);
						this._ModeListId = value.ModeListId;
					}
					else
					{
						this._ModeListId = default(System.Guid);
					}
					this.SendPropertyChanged("ModeList");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The changing notification never names the property, because it always passes the shared
		/// empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, a new args object carrying the property name is
		/// created for each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
