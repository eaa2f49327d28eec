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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CookStyle")]
	public partial class CookStyle : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _CookStyleId;
		
		private int _ID;
		
		private System.DateTime _CheckInTime;
		
		private byte _Status;
		
		private string _Comment;
		
		private int _OrderNo;

		private string _Code;
		
		private int _DishNum;
		
		private System.Guid _MenuBookId;

		private bool _IsVirtual;
		
		private EntitySet<CookStyleEx> _CookStyleEx;
		
		private EntitySet<Cuisines> _Cuisines;
		
		private EntityRef<MenuBook> _MenuBook;
		
		#region 可扩展性方法定义
		partial void OnCookStyleIdChanging(System.Guid value);
		partial void OnCookStyleIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		partial void OnOrderNoChanging(int value);
		partial void OnOrderNoChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnDishNumChanging(int value);
		partial void OnDishNumChanged();
		partial void OnMenuBookIdChanging(System.Guid value);
		partial void OnMenuBookIdChanged();
		partial void OnIsVirtualChanging(bool value);
		partial void OnIsVirtualChanged();
    #endregion
		
		public CookStyle()
		{
			this._CookStyleEx = new EntitySet<CookStyleEx>(new Action<CookStyleEx>(this.attach_CookStyleEx), new Action<CookStyleEx>(this.detach_CookStyleEx));
			this._Cuisines = new EntitySet<Cuisines>(new Action<Cuisines>(this.attach_Cuisines), new Action<Cuisines>(this.detach_Cuisines));
			this._MenuBook = default(EntityRef<MenuBook>);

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
					this.OnCookStyleIdChanging(value);
					this.SendPropertyChanging();
					this._CookStyleId = value;
					this.SendPropertyChanged("CookStyleId");
					this.OnCookStyleIdChanged();
				}
			}
		}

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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(100)")]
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
					this.OnOrderNoChanging(value);
					this.SendPropertyChanging();
					this._OrderNo = value;
					this.SendPropertyChanged("OrderNo");
					this.OnOrderNoChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishNum", DbType="Int NOT NULL")]
		public int DishNum
		{
			get
			{
				return this._DishNum;
			}
			set
			{
				if ((this._DishNum != value))
				{
					this.OnDishNumChanging(value);
					this.SendPropertyChanging();
					this._DishNum = value;
					this.SendPropertyChanged("DishNum");
					this.OnDishNumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuBookId", DbType="UniqueIdentifier NOT NULL")]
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
					this.OnMenuBookIdChanging(value);
					this.SendPropertyChanging();
					this._MenuBookId = value;
					this.SendPropertyChanged("MenuBookId");
					this.OnMenuBookIdChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsVirtual", DbType = "Bit NOT NULL")]
        public bool IsVirtual
        {
            get
            {
                return this._IsVirtual;
            }
            set
            {
                if ((this._IsVirtual != value))
                {
                    this.OnIsVirtualChanging(value);
                    this.SendPropertyChanging();
                    this._IsVirtual = value;
                    this.SendPropertyChanged("IsVirtual");
                    this.OnIsVirtualChanged();
                }
            }
        }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CookStyle_CookStyleEx", Storage="_CookStyleEx", ThisKey="CookStyleId", OtherKey="CookStyleId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CookStyle_Cuisines", Storage="_Cuisines", ThisKey="CookStyleId", OtherKey="CookStyleId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuBook_CookStyle", Storage="_MenuBook", ThisKey="MenuBookId", OtherKey="MenuBookId", IsForeignKey=true)]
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
						previousValue.CookStyle.Remove(this);
					}
					this._MenuBook.Entity = value;
					if ((value != null))
					{
						value.CookStyle.Add(this);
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
		
		private void attach_CookStyleEx(CookStyleEx entity)
		{
			this.SendPropertyChanging();
			entity.CookStyle = this;
		}
		
		private void detach_CookStyleEx(CookStyleEx entity)
		{
			this.SendPropertyChanging();
			entity.CookStyle = null;
		}
		
		private void attach_Cuisines(Cuisines entity)
		{
			this.SendPropertyChanging();
			entity.CookStyle = this;
		}
		
		private void detach_Cuisines(Cuisines entity)
		{
			this.SendPropertyChanging();
			entity.CookStyle = null;
		}
	}
}
#pragma warning restore 1591
