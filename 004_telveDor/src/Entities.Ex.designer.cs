#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CookStyleEx")]
	public partial class CookStyleEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _CookStyleId;

		private string _LanguageId;

		private int _ID;

		private string _Name;

		private string _TitleImage;

		private string _MenuImage;

		private EntityRef<CookStyle> _CookStyle;

		private EntityRef<Language> _Language;

		#region 可扩展性方法定义
		partial void OnCookStyleIdChanging(System.Guid value);
		partial void OnCookStyleIdChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnTitleImageChanging(string value);
		partial void OnTitleImageChanged();
		partial void OnMenuImageChanging(string value);
		partial void OnMenuImageChanged();
		#endregion

		public CookStyleEx()
		{
			this._CookStyle = default(EntityRef<CookStyle>);
			this._Language = default(EntityRef<Language>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookStyleId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid CookStyleId
		{
			get
			{
				return this._CookStyleId;
			}
			set
			{
				if ((this._CookStyleId != value))
				{
					if (this._CookStyle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCookStyleIdChanging(value);
					this.SendPropertyChanging();
					this._CookStyleId = value;
					this.SendPropertyChanged("CookStyleId");
					this.OnCookStyleIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				if ((this._LanguageId != value))
				{
					if (this._Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitleImage", DbType="VarChar(100)")]
		public string TitleImage
		{
			get
			{
				return this._TitleImage;
			}
			set
			{
				if ((this._TitleImage != value))
				{
					this.OnTitleImageChanging(value);
					this.SendPropertyChanging();
					this._TitleImage = value;
					this.SendPropertyChanged("TitleImage");
					this.OnTitleImageChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuImage", DbType="VarChar(100)")]
		public string MenuImage
		{
			get
			{
				return this._MenuImage;
			}
			set
			{
				if ((this._MenuImage != value))
				{
					this.OnMenuImageChanging(value);
					this.SendPropertyChanging();
					this._MenuImage = value;
					this.SendPropertyChanged("MenuImage");
					this.OnMenuImageChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CookStyle_CookStyleEx", Storage="_CookStyle", ThisKey="CookStyleId", OtherKey="CookStyleId", IsForeignKey=true)]
		public CookStyle CookStyle
		{
			get
			{
				return this._CookStyle.Entity;
			}
			set
			{
				CookStyle previousValue = this._CookStyle.Entity;
				if (((previousValue != value) 
							|| (this._CookStyle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CookStyle.Entity = null;
						previousValue.CookStyleEx.Remove(this);
					}
					this._CookStyle.Entity = value;
					if ((value != null))
					{
						value.CookStyleEx.Add(this);
						this._CookStyleId = value.CookStyleId;
					}
					else
					{
						this._CookStyleId = default(System.Guid);
					}
					this.SendPropertyChanged("CookStyle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_CookStyleEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
		public Language Language
		{
			get
			{
				return this._Language.Entity;
			}
			set
			{
				Language previousValue = this._Language.Entity;
				if (((previousValue != value) 
							|| (this._Language.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Language.Entity = null;
						previousValue.CookStyleEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.CookStyleEx.Add(this);
						this._LanguageId = value.LanguageId;
					}
					else
					{
						this._LanguageId = default(string);
					}
					this.SendPropertyChanged("Language");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CuisinesEx")]
	public partial class CuisinesEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _CuisinesId;

		private string _LanguageId;

		private int _ID;

		private string _Name;

		private string _MenuImage;

		private string _MenuSelectedImage;

		private EntityRef<Cuisines> _Cuisines;

		private EntityRef<Language> _Language;

		#region 可扩展性方法定义
		partial void OnCuisinesIdChanging(System.Guid value);
		partial void OnCuisinesIdChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnMenuImageChanging(string value);
		partial void OnMenuImageChanged();
		partial void OnMenuSelectedImageChanging(string value);
		partial void OnMenuSelectedImageChanged();
		#endregion

		public CuisinesEx()
		{
			this._Cuisines = default(EntityRef<Cuisines>);
			this._Language = default(EntityRef<Language>);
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
					if (this._Cuisines.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCuisinesIdChanging(value);
					this.SendPropertyChanging();
					this._CuisinesId = value;
					this.SendPropertyChanged("CuisinesId");
					this.OnCuisinesIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				if ((this._LanguageId != value))
				{
					if (this._Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuImage", DbType="VarChar(100)")]
		public string MenuImage
		{
			get
			{
				return this._MenuImage;
			}
			set
			{
				if ((this._MenuImage != value))
				{
					this.OnMenuImageChanging(value);
					this.SendPropertyChanging();
					this._MenuImage = value;
					this.SendPropertyChanged("MenuImage");
					this.OnMenuImageChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuSelectedImage", DbType="VarChar(100)")]
		public string MenuSelectedImage
		{
			get
			{
				return this._MenuSelectedImage;
			}
			set
			{
				if ((this._MenuSelectedImage != value))
				{
					this.OnMenuSelectedImageChanging(value);
					this.SendPropertyChanging();
					this._MenuSelectedImage = value;
					this.SendPropertyChanged("MenuSelectedImage");
					this.OnMenuSelectedImageChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cuisines_CuisinesEx", Storage="_Cuisines", ThisKey="CuisinesId", OtherKey="CuisinesId", IsForeignKey=true)]
		public Cuisines Cuisines
		{
			get
			{
				return this._Cuisines.Entity;
			}
			set
			{
				Cuisines previousValue = this._Cuisines.Entity;
				if (((previousValue != value) 
							|| (this._Cuisines.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cuisines.Entity = null;
						previousValue.CuisinesEx.Remove(this);
					}
					this._Cuisines.Entity = value;
					if ((value != null))
					{
						value.CuisinesEx.Add(this);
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_CuisinesEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
		public Language Language
		{
			get
			{
				return this._Language.Entity;
			}
			set
			{
				Language previousValue = this._Language.Entity;
				if (((previousValue != value) 
							|| (this._Language.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Language.Entity = null;
						previousValue.CuisinesEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.CuisinesEx.Add(this);
						this._LanguageId = value.LanguageId;
					}
					else
					{
						this._LanguageId = default(string);
					}
					this.SendPropertyChanged("Language");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductTag")]
	public partial class ProductTag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _ProductId;

		private System.Guid _TagId;

		private int _ID;

		private EntityRef<Product> _Product;

		#region 可扩展性方法定义
		partial void OnProductIdChanging(System.Guid value);
		partial void OnProductIdChanged();
		partial void OnTagIdChanging(System.Guid value);
		partial void OnTagIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		#endregion

		public ProductTag()
		{
			this._Product = default(EntityRef<Product>);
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
					if (this._Product.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnProductIdChanging(value);
					this.SendPropertyChanging();
					this._ProductId = value;
					this.SendPropertyChanged("ProductId");
					this.OnProductIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid TagId
		{
			get
			{
				return this._TagId;
			}
			set
			{
				if ((this._TagId != value))
				{
					this.OnTagIdChanging(value);
					this.SendPropertyChanging();
					this._TagId = value;
					this.SendPropertyChanged("TagId");
					this.OnTagIdChanged();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_ProductTag", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
		public Product Product
		{
			get
			{
				return this._Product.Entity;
			}
			set
			{
				Product previousValue = this._Product.Entity;
				if (((previousValue != value) 
							|| (this._Product.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Product.Entity = null;
						previousValue.ProductTag.Remove(this);
					}
					this._Product.Entity = value;
					if ((value != null))
					{
						value.ProductTag.Add(this);
						this._ProductId = value.ProductId;
					}
					else
					{
						this._ProductId = default(System.Guid);
					}
					this.SendPropertyChanged("Product");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tag")]
	public partial class Tag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _TagId;

		private string _Name;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		#region 可扩展性方法定义
		partial void OnTagIdChanging(System.Guid value);
		partial void OnTagIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public Tag()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid TagId
		{
			get
			{
				return this._TagId;
			}
			set
			{
				if ((this._TagId != value))
				{
					this.OnTagIdChanging(value);
					this.SendPropertyChanging();
					this._TagId = value;
					this.SendPropertyChanged("TagId");
					this.OnTagIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)")]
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
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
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
					this.OnCheckInTimeChanging(value);
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
					this.OnCheckInTimeChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableBoxUseHistory")]
	public partial class TableBoxUseHistory
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HelpMessage")]
	public partial class HelpMessage
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConfirmCode")]
	public partial class ConfirmCode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _Udid;

		private string _Code;

		private System.DateTime _CheckInTime;

		#region 可扩展性方法定义
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnUdidChanging(string value);
		partial void OnUdidChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public ConfirmCode()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Udid", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Udid
		{
			get
			{
				return this._Udid;
			}
			set
			{
				if ((this._Udid != value))
				{
					this.OnUdidChanging(value);
					this.SendPropertyChanging();
					this._Udid = value;
					this.SendPropertyChanged("Udid");
					this.OnUdidChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Char(4) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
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
					this.OnCheckInTimeChanging(value);
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
					this.OnCheckInTimeChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserRole")]
	public partial class UserRole : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _UserId;

		private System.Guid _RoleId;

		private int _ID;

		#region 可扩展性方法定义
		partial void OnUserIdChanging(System.Guid value);
		partial void OnUserIdChanged();
		partial void OnRoleIdChanging(System.Guid value);
		partial void OnRoleIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		#endregion

		public UserRole()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					this.OnUserIdChanging(value);
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
					this.OnUserIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid RoleId
		{
			get
			{
				return this._RoleId;
			}
			set
			{
				if ((this._RoleId != value))
				{
					this.OnRoleIdChanging(value);
					this.SendPropertyChanging();
					this._RoleId = value;
					this.SendPropertyChanged("RoleId");
					this.OnRoleIdChanged();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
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
	}
}
#pragma warning restore 1591
