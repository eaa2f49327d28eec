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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WelcomePage")]
	public partial class WelcomePage : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _WelcomePageId;

		private string _Title;

		private string _TitleAxis;

		private string _TitleColor;

		private System.DateTime _StartTime;

		private System.DateTime _EndTime;

		private string _Content;

		private string _ContentAxis;

		private string _ContentColor;

		private string _LanguageId;

		private System.Guid _DepartmentID;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntityRef<Department> _Department;

		#region 可扩展性方法定义
		partial void OnWelcomePageIdChanging(System.Guid value);
		partial void OnWelcomePageIdChanged();
		partial void OnTitleChanging(string value);
		partial void OnTitleChanged();
		partial void OnTitleAxisChanging(string value);
		partial void OnTitleAxisChanged();
		partial void OnTitleColorChanging(string value);
		partial void OnTitleColorChanged();
		partial void OnStartTimeChanging(System.DateTime value);
		partial void OnStartTimeChanged();
		partial void OnEndTimeChanging(System.DateTime value);
		partial void OnEndTimeChanged();
		partial void OnContentChanging(string value);
		partial void OnContentChanged();
		partial void OnContentAxisChanging(string value);
		partial void OnContentAxisChanged();
		partial void OnContentColorChanging(string value);
		partial void OnContentColorChanged();
		partial void OnLanguageIdChanging(string value);
		partial void OnLanguageIdChanged();
		partial void OnDepartmentIDChanging(System.Guid value);
		partial void OnDepartmentIDChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public WelcomePage()
		{
			this._Department = default(EntityRef<Department>);
		}

		public WelcomePage(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WelcomePageId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid WelcomePageId
		{
			get
			{
				return this._WelcomePageId;
			}
			set
			{
				if ((this._WelcomePageId != value))
				{
					this.OnWelcomePageIdChanging(value);
					this.SendPropertyChanging();
					this._WelcomePageId = value;
					this.SendPropertyChanged("WelcomePageId");
					this.OnWelcomePageIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(100)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitleAxis", DbType="VarChar(20)")]
		public string TitleAxis
		{
			get
			{
				return this._TitleAxis;
			}
			set
			{
				if ((this._TitleAxis != value))
				{
					this.OnTitleAxisChanging(value);
					this.SendPropertyChanging();
					this._TitleAxis = value;
					this.SendPropertyChanged("TitleAxis");
					this.OnTitleAxisChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitleColor", DbType="VarChar(10)")]
		public string TitleColor
		{
			get
			{
				return this._TitleColor;
			}
			set
			{
				if ((this._TitleColor != value))
				{
					this.OnTitleColorChanging(value);
					this.SendPropertyChanging();
					this._TitleColor = value;
					this.SendPropertyChanged("TitleColor");
					this.OnTitleColorChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartTime", DbType="DateTime NOT NULL")]
		public System.DateTime StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.OnStartTimeChanging(value);
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
					this.OnStartTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndTime", DbType="DateTime NOT NULL")]
		public System.DateTime EndTime
		{
			get
			{
				return this._EndTime;
			}
			set
			{
				if ((this._EndTime != value))
				{
					this.OnEndTimeChanging(value);
					this.SendPropertyChanging();
					this._EndTime = value;
					this.SendPropertyChanged("EndTime");
					this.OnEndTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="NVarChar(200)")]
		public string Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				if ((this._Content != value))
				{
					this.OnContentChanging(value);
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
					this.OnContentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentAxis", DbType="VarChar(20)")]
		public string ContentAxis
		{
			get
			{
				return this._ContentAxis;
			}
			set
			{
				if ((this._ContentAxis != value))
				{
					this.OnContentAxisChanging(value);
					this.SendPropertyChanging();
					this._ContentAxis = value;
					this.SendPropertyChanged("ContentAxis");
					this.OnContentAxisChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentColor", DbType="VarChar(10)")]
		public string ContentColor
		{
			get
			{
				return this._ContentColor;
			}
			set
			{
				if ((this._ContentColor != value))
				{
					this.OnContentColorChanging(value);
					this.SendPropertyChanging();
					this._ContentColor = value;
					this.SendPropertyChanged("ContentColor");
					this.OnContentColorChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10)")]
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
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				if ((this._DepartmentID != value))
				{
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDepartmentIDChanging(value);
					this.SendPropertyChanging();
					this._DepartmentID = value;
					this.SendPropertyChanged("DepartmentID");
					this.OnDepartmentIDChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_WelcomePage", Storage="_Department", ThisKey="DepartmentID", OtherKey="DepartmentID", IsForeignKey=true)]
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
						previousValue.WelcomePage.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.WelcomePage.Add(this);
						this._DepartmentID = value.DepartmentID;
					}
					else
					{
						this._DepartmentID = default(System.Guid);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WelcomePagePhoto")]
	public partial class WelcomePagePhoto : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _WelcomePageId;

		private System.Guid _WelcomePhotoId;

		private int _ID;

		private EntityRef<WelcomePhoto> _WelcomePhoto;

		#region 可扩展性方法定义
		partial void OnWelcomePageIdChanging(System.Guid value);
		partial void OnWelcomePageIdChanged();
		partial void OnWelcomePhotoIdChanging(System.Guid value);
		partial void OnWelcomePhotoIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		#endregion

		public WelcomePagePhoto()
		{
			this._WelcomePhoto = default(EntityRef<WelcomePhoto>);
		}

		public WelcomePagePhoto(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WelcomePageId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid WelcomePageId
		{
			get
			{
				return this._WelcomePageId;
			}
			set
			{
				if ((this._WelcomePageId != value))
				{
					this.OnWelcomePageIdChanging(value);
					this.SendPropertyChanging();
					this._WelcomePageId = value;
					this.SendPropertyChanged("WelcomePageId");
					this.OnWelcomePageIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WelcomePhotoId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid WelcomePhotoId
		{
			get
			{
				return this._WelcomePhotoId;
			}
			set
			{
				if ((this._WelcomePhotoId != value))
				{
					if (this._WelcomePhoto.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWelcomePhotoIdChanging(value);
					this.SendPropertyChanging();
					this._WelcomePhotoId = value;
					this.SendPropertyChanged("WelcomePhotoId");
					this.OnWelcomePhotoIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WelcomePhoto_WelcomePagePhoto", Storage="_WelcomePhoto", ThisKey="WelcomePhotoId", OtherKey="WelcomePhotoId", IsForeignKey=true)]
		public WelcomePhoto WelcomePhoto
		{
			get
			{
				return this._WelcomePhoto.Entity;
			}
			set
			{
				WelcomePhoto previousValue = this._WelcomePhoto.Entity;
				if (((previousValue != value) 
							|| (this._WelcomePhoto.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WelcomePhoto.Entity = null;
						previousValue.WelcomePagePhoto.Remove(this);
					}
					this._WelcomePhoto.Entity = value;
					if ((value != null))
					{
						value.WelcomePagePhoto.Add(this);
						this._WelcomePhotoId = value.WelcomePhotoId;
					}
					else
					{
						this._WelcomePhotoId = default(System.Guid);
					}
					this.SendPropertyChanged("WelcomePhoto");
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
