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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GuestRequestCatalog")]
	public partial class GuestRequestCatalog : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _GuestRequestCatalogId;

		private string _CatalogCode;

		private System.Guid _DepartmentId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntityRef<Department> _Department;

		#region 可扩展性方法定义
		partial void OnGuestRequestCatalogIdChanging(System.Guid value);
		partial void OnGuestRequestCatalogIdChanged();
		partial void OnCatalogCodeChanging(string value);
		partial void OnCatalogCodeChanged();
		partial void OnDepartmentIdChanging(System.Guid value);
		partial void OnDepartmentIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public GuestRequestCatalog()
		{
			this._Department = default(EntityRef<Department>);
		}

		public GuestRequestCatalog(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestCatalogId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid GuestRequestCatalogId
		{
			get
			{
				return this._GuestRequestCatalogId;
			}
			set
			{
				if ((this._GuestRequestCatalogId != value))
				{
					this.OnGuestRequestCatalogIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestCatalogId = value;
					this.SendPropertyChanged("GuestRequestCatalogId");
					this.OnGuestRequestCatalogIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogCode", DbType="NVarChar(10)")]
		public string CatalogCode
		{
			get
			{
				return this._CatalogCode;
			}
			set
			{
				if ((this._CatalogCode != value))
				{
					this.OnCatalogCodeChanging(value);
					this.SendPropertyChanging();
					this._CatalogCode = value;
					this.SendPropertyChanged("CatalogCode");
					this.OnCatalogCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid DepartmentId
		{
			get
			{
				return this._DepartmentId;
			}
			set
			{
				if ((this._DepartmentId != value))
				{
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDepartmentIdChanging(value);
					this.SendPropertyChanging();
					this._DepartmentId = value;
					this.SendPropertyChanged("DepartmentId");
					this.OnDepartmentIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_GuestRequestCatalog", Storage="_Department", ThisKey="DepartmentId", OtherKey="DepartmentID", IsForeignKey=true)]
		public Department Department
		{
			get
			{
				return this._Department.Entity;
			}
			set
			{
				Department previousValue = this._Department.Entity;
				if (((previousValue != value) 
							|| (this._Department.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Department.Entity = null;
						previousValue.GuestRequestCatalog.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.GuestRequestCatalog.Add(this);
						this._DepartmentId = value.DepartmentID;
					}
					else
					{
						this._DepartmentId = default(System.Guid);
					}
					this.SendPropertyChanged("Department");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GuestRequestCatalogEx")]
	public partial class GuestRequestCatalogEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _GuestRequestCatalogId;

		private string _LanguageId;

		private int _ID;

		private string _Name;

		private string _DisplayName;

		private string _Comment;

		private EntityRef<Language> _Language;

		#region 可扩展性方法定义
		partial void OnGuestRequestCatalogIdChanging(System.Guid value);
		partial void OnGuestRequestCatalogIdChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnDisplayNameChanging(string value);
		partial void OnDisplayNameChanged();
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		#endregion

		public GuestRequestCatalogEx()
		{
			this._Language = default(EntityRef<Language>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestCatalogId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid GuestRequestCatalogId
		{
			get
			{
				return this._GuestRequestCatalogId;
			}
			set
			{
				if ((this._GuestRequestCatalogId != value))
				{
					this.OnGuestRequestCatalogIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestCatalogId = value;
					this.SendPropertyChanged("GuestRequestCatalogId");
					this.OnGuestRequestCatalogIdChanged();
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(20)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayName", DbType="NVarChar(20)")]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.OnDisplayNameChanging(value);
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
					this.OnDisplayNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(1000)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_GuestRequestCatalogEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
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
						previousValue.GuestRequestCatalogEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.GuestRequestCatalogEx.Add(this);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GuestRequestCatalogAssign")]
	public partial class GuestRequestCatalogAssign : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _GuestRequestCatalogId;

		private System.Guid _GuestRequestId;

		private int _ID;

		private EntityRef<GuestRequest> _GuestRequest;

		#region 可扩展性方法定义
		partial void OnGuestRequestCatalogIdChanging(System.Guid value);
		partial void OnGuestRequestCatalogIdChanged();
		partial void OnGuestRequestIdChanging(System.Guid value);
		partial void OnGuestRequestIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		#endregion

		public GuestRequestCatalogAssign()
		{
			this._GuestRequest = default(EntityRef<GuestRequest>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestCatalogId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid GuestRequestCatalogId
		{
			get
			{
				return this._GuestRequestCatalogId;
			}
			set
			{
				if ((this._GuestRequestCatalogId != value))
				{
					this.OnGuestRequestCatalogIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestCatalogId = value;
					this.SendPropertyChanged("GuestRequestCatalogId");
					this.OnGuestRequestCatalogIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid GuestRequestId
		{
			get
			{
				return this._GuestRequestId;
			}
			set
			{
				if ((this._GuestRequestId != value))
				{
					if (this._GuestRequest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGuestRequestIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestId = value;
					this.SendPropertyChanged("GuestRequestId");
					this.OnGuestRequestIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GuestRequest_GuestRequestCatalogAssign", Storage="_GuestRequest", ThisKey="GuestRequestId", OtherKey="GuestRequestId", IsForeignKey=true)]
		public GuestRequest GuestRequest
		{
			get
			{
				return this._GuestRequest.Entity;
			}
			set
			{
				GuestRequest previousValue = this._GuestRequest.Entity;
				if (((previousValue != value) 
							|| (this._GuestRequest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GuestRequest.Entity = null;
						previousValue.GuestRequestCatalogAssign.Remove(this);
					}
					this._GuestRequest.Entity = value;
					if ((value != null))
					{
						value.GuestRequestCatalogAssign.Add(this);
						this._GuestRequestId = value.GuestRequestId;
					}
					else
					{
						this._GuestRequestId = default(System.Guid);
					}
					this.SendPropertyChanged("GuestRequest");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GuestRequestEx")]
	public partial class GuestRequestEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _GuestRequestId;

		private string _LanguageId;

		private int _ID;

		private string _DisplayName;

		private string _Comment;

		private EntityRef<GuestRequest> _GuestRequest;

		private EntityRef<Language> _Language;

		#region 可扩展性方法定义
		partial void OnGuestRequestIdChanging(System.Guid value);
		partial void OnGuestRequestIdChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnDisplayNameChanging(string value);
		partial void OnDisplayNameChanged();
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		#endregion

		public GuestRequestEx()
		{
			this._GuestRequest = default(EntityRef<GuestRequest>);
			this._Language = default(EntityRef<Language>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid GuestRequestId
		{
			get
			{
				return this._GuestRequestId;
			}
			set
			{
				if ((this._GuestRequestId != value))
				{
					if (this._GuestRequest.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGuestRequestIdChanging(value);
					this.SendPropertyChanging();
					this._GuestRequestId = value;
					this.SendPropertyChanged("GuestRequestId");
					this.OnGuestRequestIdChanged();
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayName", DbType="NVarChar(20)")]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.OnDisplayNameChanging(value);
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
					this.OnDisplayNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(1000)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GuestRequest_GuestRequestEx", Storage="_GuestRequest", ThisKey="GuestRequestId", OtherKey="GuestRequestId", IsForeignKey=true)]
		public GuestRequest GuestRequest
		{
			get
			{
				return this._GuestRequest.Entity;
			}
			set
			{
				GuestRequest previousValue = this._GuestRequest.Entity;
				if (((previousValue != value) 
							|| (this._GuestRequest.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._GuestRequest.Entity = null;
						previousValue.GuestRequestEx.Remove(this);
					}
					this._GuestRequest.Entity = value;
					if ((value != null))
					{
						value.GuestRequestEx.Add(this);
						this._GuestRequestId = value.GuestRequestId;
					}
					else
					{
						this._GuestRequestId = default(System.Guid);
					}
					this.SendPropertyChanged("GuestRequest");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_GuestRequestEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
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
						previousValue.GuestRequestEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.GuestRequestEx.Add(this);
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
}
#pragma warning restore 1591
