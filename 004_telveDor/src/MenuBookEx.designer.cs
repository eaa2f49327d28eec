namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuBookEx")]
	public class MenuBookEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private string _CoverPage;
		
		private string _Thumbnail;
		
		private string _CommandPageUrl;
		
		private string _FirstPageUrl;
		
		private string _LastPageUrl;
		
		private System.Guid _MenuBookId;
		
		private string _LanguageId;
		
		private EntityRef<Language> _Language;
		
		private EntityRef<MenuBook> _MenuBook;
		
		public MenuBookEx()
		{
			this._Language = default(EntityRef<Language>);
			this._MenuBook = default(EntityRef<MenuBook>);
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoverPage", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string CoverPage
		{
			get
			{
				return this._CoverPage;
			}
			set
			{
				if ((this._CoverPage != value))
				{
					this.SendPropertyChanging();
					this._CoverPage = value;
					this.SendPropertyChanged("CoverPage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thumbnail", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Thumbnail
		{
			get
			{
				return this._Thumbnail;
			}
			set
			{
				if ((this._Thumbnail != value))
				{
					this.SendPropertyChanging();
					this._Thumbnail = value;
					this.SendPropertyChanged("Thumbnail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommandPageUrl", DbType="VarChar(200)")]
		public string CommandPageUrl
		{
			get
			{
				return this._CommandPageUrl;
			}
			set
			{
				if ((this._CommandPageUrl != value))
				{
					this.SendPropertyChanging();
					this._CommandPageUrl = value;
					this.SendPropertyChanged("CommandPageUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstPageUrl", DbType="VarChar(200)")]
		public string FirstPageUrl
		{
			get
			{
				return this._FirstPageUrl;
			}
			set
			{
				if ((this._FirstPageUrl != value))
				{
					this.SendPropertyChanging();
					this._FirstPageUrl = value;
					this.SendPropertyChanged("FirstPageUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastPageUrl", DbType="VarChar(200)")]
		public string LastPageUrl
		{
			get
			{
				return this._LastPageUrl;
			}
			set
			{
				if ((this._LastPageUrl != value))
				{
					this.SendPropertyChanging();
					this._LastPageUrl = value;
					this.SendPropertyChanged("LastPageUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuBookId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid MenuBookId
		{
			get
			{
				return this._MenuBookId;
			}
			set
			{
				if ((this._MenuBookId != value))
				{
					if (this._MenuBook.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MenuBookId = value;
					this.SendPropertyChanged("MenuBookId");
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
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_MenuBookEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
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
						previousValue.MenuBookEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.MenuBookEx.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuBook_MenuBookEx", Storage="_MenuBook", ThisKey="MenuBookId", OtherKey="MenuBookId", IsForeignKey=true)]
		public MenuBook MenuBook
		{
			get
			{
				return this._MenuBook.Entity;
			}
			set
			{
				MenuBook previousValue = this._MenuBook.Entity;
				if (((previousValue != value) 
							|| (this._MenuBook.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MenuBook.Entity = null;
						previousValue.MenuBookEx.Remove(this);
					}
					this._MenuBook.Entity = value;
					if ((value != null))
					{
						value.MenuBookEx.Add(this);
						this._MenuBookId = value.MenuBookId;
					}
					else
					{
						this._MenuBookId = default(System.Guid);
					}
					this.SendPropertyChanged("MenuBook");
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
