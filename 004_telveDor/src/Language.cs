/*
 * Maps the dbo.Language table to a LINQ to SQL entity that raises change notifications. Five
 * column properties hold a row's values: LanguageId is the primary key and ID is filled in by the
 * database. Each setter raises PropertyChanging before storing a new value and PropertyChanged
 * after it, with partial hook methods around both events, so a DataContext tracking the object can
 * record its old state. Thirteen EntitySet properties expose child rows joined on LanguageId. The
 * constructor wires each set to attach and detach callbacks that set or clear the child's Language
 * reference as rows are added or removed.
 */
namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Language")]
	public partial class Language : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name is sent with every PropertyChanging
		/// event, so listeners learn that the entity is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The column attributes name these fields through Storage, so LINQ to SQL writes them
		/// directly when loading rows and skips the setters and their events.
		/// </summary>
		private string _LanguageId;
		
		private int _ID;
		
		private System.DateTime _CheckInTime;
		
		private string _Name;
		
		private int _LanguageFlag;
		
		/// <summary>
		/// Each child collection is created once in the constructor and is never replaced; the
		/// public setters only reassign its contents.
		/// </summary>
		private EntitySet<AirOrder> _AirOrder;
		
		private EntitySet<Cigarette> _Cigarette;
		
		private EntitySet<CookStyleEx> _CookStyleEx;
		
		private EntitySet<CuisinesEx> _CuisinesEx;
		
		private EntitySet<DepartmentEx> _DepartmentEx;
		
		private EntitySet<Dish> _Dish;
		
		private EntitySet<Drink> _Drink;
		
		private EntitySet<GuestRequestEx> _GuestRequestEx;
		
		private EntitySet<MenuBookEx> _MenuBookEx;
		
		private EntitySet<ProductSet> _ProductSet;
		
		private EntitySet<SeasonDish> _SeasonDish;
		
		private EntitySet<GuestRequestCatalogEx> _GuestRequestCatalogEx;
		
		private EntitySet<Order> _Order;

		/// <summary>
		/// Raised through SendPropertyChanging before any column value changes and before a child
		/// is attached or detached.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Partial hooks that another part of this class may implement; any hook left without a
		/// body is removed by the compiler together with its calls.
		/// </summary>
		partial void OnCreated();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnLanguageFlagChanging(int value);
		partial void OnLanguageFlagChanged();

		/// <summary>
		/// Creates the thirteen child sets, each bound to its own attach and detach callbacks, and
		/// then calls OnCreated, so that hook already sees initialized sets. LINQ to SQL uses this
		/// parameterless constructor when it builds entities from query results.
		/// </summary>
		public Language()
		{
			this._AirOrder = new EntitySet<AirOrder>(new Action<AirOrder>(this.attach_AirOrder), new Action<AirOrder>(this.detach_AirOrder));
			this._Cigarette = new EntitySet<Cigarette>(new Action<Cigarette>(this.attach_Cigarette), new Action<Cigarette>(this.detach_Cigarette));
			this._CookStyleEx = new EntitySet<CookStyleEx>(new Action<CookStyleEx>(this.attach_CookStyleEx), new Action<CookStyleEx>(this.detach_CookStyleEx));
			this._CuisinesEx = new EntitySet<CuisinesEx>(new Action<CuisinesEx>(this.attach_CuisinesEx), new Action<CuisinesEx>(this.detach_CuisinesEx));
			this._DepartmentEx = new EntitySet<DepartmentEx>(new Action<DepartmentEx>(this.attach_DepartmentEx), new Action<DepartmentEx>(this.detach_DepartmentEx));
			this._Dish = new EntitySet<Dish>(new Action<Dish>(this.attach_Dish), new Action<Dish>(this.detach_Dish));
			this._Drink = new EntitySet<Drink>(new Action<Drink>(this.attach_Drink), new Action<Drink>(this.detach_Drink));
			this._GuestRequestEx = new EntitySet<GuestRequestEx>(new Action<GuestRequestEx>(this.attach_GuestRequestEx), new Action<GuestRequestEx>(this.detach_GuestRequestEx));
			this._MenuBookEx = new EntitySet<MenuBookEx>(new Action<MenuBookEx>(this.attach_MenuBookEx), new Action<MenuBookEx>(this.detach_MenuBookEx));
			this._ProductSet = new EntitySet<ProductSet>(new Action<ProductSet>(this.attach_ProductSet), new Action<ProductSet>(this.detach_ProductSet));
			this._SeasonDish = new EntitySet<SeasonDish>(new Action<SeasonDish>(this.attach_SeasonDish), new Action<SeasonDish>(this.detach_SeasonDish));
			this._GuestRequestCatalogEx = new EntitySet<GuestRequestCatalogEx>(new Action<GuestRequestCatalogEx>(this.attach_GuestRequestCatalogEx), new Action<GuestRequestCatalogEx>(this.detach_GuestRequestCatalogEx));
			this._Order = new EntitySet<Order>(new Action<Order>(this.attach_Order), new Action<Order>(this.detach_Order));
			OnCreated();
		}
		
		/// <summary>
		/// Primary key of up to 10 characters that can never be null; every association below uses
		/// it as ThisKey.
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
				// Because of the inequality check, assigning the current value raises no events
				// and calls no hooks. The order is fixed: the Changing hook and event run while
				// the old value is still stored, then the field is set, then the Changed event and
				// hook run. Every column setter below follows it.
				if ((this._LanguageId != value))
				{
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Identity column generated by the database. AutoSync.Always makes LINQ to SQL read it
		/// back after inserts and updates, so before the row is inserted it holds the default of 0.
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable DateTime, so a new entity holds DateTime.MinValue until it is set; Query
		/// orders by it first.
		/// </summary>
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
					this.OnCheckInTimeChanging(value);
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
					this.OnCheckInTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Display name of up to 100 Unicode characters that can never be null; Query searches it
		/// for the keyword.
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
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable integer that starts at 0 on a new entity; Query matches the keyword against
		/// its text form.
		/// </summary>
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
					this.OnLanguageFlagChanging(value);
					this.SendPropertyChanging();
					this._LanguageFlag = value;
					this.SendPropertyChanged("LanguageFlag");
					this.OnLanguageFlagChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds the AirOrder rows whose LanguageId equals this row's LanguageId. The setter calls
		/// Assign on the existing set, so the set wired in the constructor stays in place along
		/// with its callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_AirOrder", Storage="_AirOrder", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<AirOrder> AirOrder
		{
			get
			{
				return this._AirOrder;
			}
			set
			{
				this._AirOrder.Assign(value);
			}
		}
		
		/// <summary>
		/// Holds Cigarette rows joined the same way, and its setter also uses Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Cigarette", Storage="_Cigarette", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_CookStyleEx", Storage="_CookStyleEx", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<CookStyleEx> CookStyleEx
		{
			get
			{
				return this._CookStyleEx;
			}
			set
			{
				this._CookStyleEx.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_CuisinesEx", Storage="_CuisinesEx", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<CuisinesEx> CuisinesEx
		{
			get
			{
				return this._CuisinesEx;
			}
			set
			{
				this._CuisinesEx.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_DepartmentEx", Storage="_DepartmentEx", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<DepartmentEx> DepartmentEx
		{
			get
			{
				return this._DepartmentEx;
			}
			set
			{
				this._DepartmentEx.Assign(value);
			}
		}
		
		/// <summary>
		/// Holds Dish rows that share this LanguageId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Dish", Storage="_Dish", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Drink", Storage="_Drink", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_GuestRequestEx", Storage="_GuestRequestEx", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<GuestRequestEx> GuestRequestEx
		{
			get
			{
				return this._GuestRequestEx;
			}
			set
			{
				this._GuestRequestEx.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_MenuBookEx", Storage="_MenuBookEx", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_ProductSet", Storage="_ProductSet", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_SeasonDish", Storage="_SeasonDish", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_GuestRequestCatalogEx", Storage="_GuestRequestCatalogEx", ThisKey="LanguageId", OtherKey="LanguageId")]
		public EntitySet<GuestRequestCatalogEx> GuestRequestCatalogEx
		{
			get
			{
				return this._GuestRequestCatalogEx;
			}
			set
			{
				this._GuestRequestCatalogEx.Assign(value);
			}
		}
		
		/// <summary>
		/// The last association holds Order rows joined on LanguageId, with the same Assign setter
		/// as the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_Order", Storage="_Order", ThisKey="LanguageId", OtherKey="LanguageId")]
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
		/// Raises PropertyChanging with the shared empty-name args only when there is a subscriber,
		/// because invoking a null delegate would throw. It is virtual, so a subclass can override
		/// how the event is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged with the actual property name, building new args on each call
		/// rather than using a shared object.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The AirOrder set calls this when an entity is added. It first announces a pending change
		/// on this Language, then sets the child's Language to this instance, so the child refers
		/// back to its parent.
		/// </summary>
		private void attach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		/// <summary>
		/// Called when an AirOrder leaves the set; after the same change announcement it sets the
		/// child's Language to null.
		/// </summary>
		private void detach_AirOrder(AirOrder entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		/// <summary>
		/// The Cigarette pair follows the same attach and detach pattern, and each pair below does
		/// the same for its own set.
		/// </summary>
		private void attach_Cigarette(Cigarette entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_Cigarette(Cigarette entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_CookStyleEx(CookStyleEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_CookStyleEx(CookStyleEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_CuisinesEx(CuisinesEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_CuisinesEx(CuisinesEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_DepartmentEx(DepartmentEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_DepartmentEx(DepartmentEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_Dish(Dish entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_Dish(Dish entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_Drink(Drink entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_Drink(Drink entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_GuestRequestEx(GuestRequestEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_GuestRequestEx(GuestRequestEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_MenuBookEx(MenuBookEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_MenuBookEx(MenuBookEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_ProductSet(ProductSet entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_ProductSet(ProductSet entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_SeasonDish(SeasonDish entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_SeasonDish(SeasonDish entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		private void attach_GuestRequestCatalogEx(GuestRequestCatalogEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		private void detach_GuestRequestCatalogEx(GuestRequestCatalogEx entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
		
		/// <summary>
		/// Adding an Order sets its Language to this instance, after announcing the change.
		/// </summary>
		private void attach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.Language = this;
		}
		
		/// <summary>
		/// Removing an Order sets its Language to null, so the removed order no longer refers back
		/// to this entity.
		/// </summary>
		private void detach_Order(Order entity)
		{
			this.SendPropertyChanging();
			entity.Language = null;
		}
	}
}
#pragma warning restore 1591
