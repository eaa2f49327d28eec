#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// 欢迎页图片
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WelcomePhoto")]
	public partial class WelcomePhoto : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{

			private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

			private System.Guid _WelcomePhotoId;

			private string _ImgUrl;

			private System.Nullable<int> _Height;

			private System.Nullable<int> _Width;

			private System.Nullable<int> _FileSize;

			private string _FirstName;

			private int _ID;

			private byte _Status;

			private System.DateTime _CheckInTime;

			private EntitySet<WelcomePagePhoto> _WelcomePagePhoto;

			#region 扩展方法
            public WelcomePhoto(string conn)
            {
                ConnectString = conn;
            }
		/// <summary>
        /// 新增
        /// </summary>
        /// <param name="welcomePhotoId">会员照片标识.</param>
        /// <param name="imgUrl">会员照片链接.</param>
        /// <param name="height">照片高度.</param>
        /// <param name="width">照片宽度.</param>
        /// <param name="fileSize">图片大小.</param>
        /// <param name="firstName">图片名称.</param>
        /// <returns></returns>
        public bool Add(System.Guid welcomePhotoId,string imgUrl,int height,int width,int fileSize,string firstName)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoAdd(welcomePhotoId,imgUrl,height,width,fileSize,firstName)==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 页面绑定图片
        /// </summary>
        /// <param name="welcomepageId"></param>
        /// <param name="welcomePhotoId"></param>
        /// <returns></returns>
        public bool WelcomePagePhotoSet(Guid welcomepageId,string welcomePhotoId)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePageSetPhoto(welcomepageId,welcomePhotoId)==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 修改
        /// </summary>
        /// <param name="welcomePhotoId">会员照片标识.</param>
        /// <param name="imgUrl">会员照片链接.</param>
        /// <param name="height">照片高度.</param>
        /// <param name="width">照片宽度.</param>
        /// <param name="fileSize">图片大小.</param>
        /// <param name="firstName">图片名称.</param>
        /// <returns></returns>
        public bool Update(System.Guid welcomePhotoId,string imgUrl,int height,int width,int fileSize,string firstName)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoUpdate(welcomePhotoId,imgUrl,height,width,fileSize,firstName)==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 修改
        /// </summary>
        /// <param name="id">编号.</param>
        /// <param name="imgUrl">会员照片链接.</param>
        /// <param name="height">照片高度.</param>
        /// <param name="width">照片宽度.</param>
        /// <param name="fileSize">图片大小.</param>
        /// <param name="firstName">图片名称.</param>
        /// <returns></returns>
        public bool Update(int id,string imgUrl,int height,int width,int fileSize,string firstName)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoUpdateById(id,imgUrl,height,width,fileSize,firstName)==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 按照编号删
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteById(int id)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoDeleteById(id)==0)
                {
                    return true;
                }
                else
                {
                return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 删除
        /// </summary>
        /// <param name="welcomePhotoId">会员照片标识.</param>
        /// <returns></returns>
        public bool Delete(System.Guid welcomePhotoId)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoDelete(welcomePhotoId)==0)
                {
                    return true;
                }
                else
                {
                return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 这是是多条删除的办法
        /// </summary>
        /// <param name="welcomePhotoIds"></param>
        /// <returns></returns>
        public bool DeleteBatcth(string welcomePhotoIds)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoDeleteBatch(welcomePhotoIds)==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 按照编号多条删除
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public bool DeleteBatcthById(string Ids)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                if(dbContext.WelcomePhotoDeleteBatchById(Ids) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                SetError("",err);
                return false;
            }
        }
		/// <summary>
        /// 加载
        /// </summary>
        /// <param name="welcomePhotoId">会员照片标识.</param>
        /// <returns></returns>
        public bool Load(System.Guid welcomePhotoId)
        {

            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);

                var Items = dbContext.WelcomePhoto.Where(x => x.Status > 0 && x.WelcomePhotoId==welcomePhotoId);
                if (Items.SingleOrDefault() != null)
                {
                    WelcomePhotoId = Items.SingleOrDefault().WelcomePhotoId;
                    Width = Items.SingleOrDefault().Width;
                    Height = Items.SingleOrDefault().Height;
                    ImgUrl = Items.SingleOrDefault().ImgUrl;
                    FileSize = Items.SingleOrDefault().FileSize;
                    FirstName = Items.SingleOrDefault().FirstName;
                    ID = Items.SingleOrDefault().ID;
                    return true;
                }
                else
                    return false;
            }
            catch(Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 加载
        /// </summary>
        /// <param name="id">编号.</param>
        /// <returns></returns>
        public bool Load(int id)
        {

            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);

                var Items = dbContext.WelcomePhoto.Where(x => x.Status > 0 && x.ID==id);
                if (Items.SingleOrDefault() != null)
                {
                    WelcomePhotoId = Items.SingleOrDefault().WelcomePhotoId;
                    Width = Items.SingleOrDefault().Width;
                    Height = Items.SingleOrDefault().Height;
                    ImgUrl = Items.SingleOrDefault().ImgUrl;
                    FileSize = Items.SingleOrDefault().FileSize;
                    FirstName = Items.SingleOrDefault().FirstName;
                    ID = Items.SingleOrDefault().ID;
                    return true;
                }
                else
                    return false;
            }
            catch(Exception err)
            {
                SetError("", err);
                return false;
            }
        }
		/// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        public List<WelcomePhoto> List()
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(ConnectString);
                var Entitys = dbContext.WelcomePhoto.Where(x => x.Status > 0);
                if (Entitys.Count() > 0)
                {
                    return Entitys.ToList();
                }
                else
                    return null;
            }
            catch (Exception err)
            {
                SetError("", err);
                return null;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="keywords">关键字查询.</param>
        /// <param name="sortExpression">排序条件</param>
        /// <param name="sortDirection">排序方向</param>
        /// <param name="pageSize">分页大小.</param>
        /// <param name="pageIndex">分页码实例化.</param>
        /// <param name="count">总记录out.</param>
        /// <returns></returns>
        public List<WelcomePhoto> Query(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext dbContext = new dbDataContext(ConnectString))
                {
                    var Entitys = dbContext.WelcomePhoto.Where(x => (x.Width.ToString().Contains(keywords) || x.Height.ToString().Contains(keywords) || x.FileSize.ToString().Contains(keywords) || x.FirstName.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0);
                    if (Entitys.Count() > 0)
                    {
                        count = Entitys.Count();
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    Entitys = Entitys.OrderBy(c => c.Status);
                                }
                                else
                                {
                                    Entitys = Entitys.OrderByDescending(c => c.Status);
                                }
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    Entitys = Entitys.OrderBy(c => c.CheckInTime);
                                }
                                else
                                {
                                    Entitys = Entitys.OrderByDescending(c => c.CheckInTime);
                                }
                                break;
                            case "width":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    Entitys = Entitys.OrderBy(c => c.Width);
                                }
                                else
                                {
                                    Entitys = Entitys.OrderByDescending(c => c.Width);
                                }
                                break;
                            case "firstname":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    Entitys = Entitys.OrderBy(c => c.FirstName);
                                }
                                else
                                {
                                    Entitys = Entitys.OrderByDescending(c => c.FirstName);
                                }
                                break;
                            case "height":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    Entitys = Entitys.OrderBy(c => c.Height);
                                }
                                else
                                {
                                    Entitys = Entitys.OrderByDescending(c => c.Height);
                                }
                                break;
                            default:
                                Entitys = Entitys.OrderByDescending(c => c.ID);
                                break;
                        }
                        return Entitys.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception err)
            {
                SetError("", err);
                return null;
            }
        }

		#endregion
		public WelcomePhoto()
		{
			this._WelcomePagePhoto = new EntitySet<WelcomePagePhoto>(new Action<WelcomePagePhoto>(this.attach_WelcomePagePhoto), new Action<WelcomePagePhoto>(this.detach_WelcomePagePhoto));
			OnCreated();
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
					this.OnWelcomePhotoIdChanging(value);
					this.SendPropertyChanging();
					this._WelcomePhotoId = value;
					this.SendPropertyChanged("WelcomePhotoId");
					this.OnWelcomePhotoIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImgUrl", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string ImgUrl
		{
			get
			{
				return this._ImgUrl;
			}
			set
			{
				if ((this._ImgUrl != value))
				{
					this.OnImgUrlChanging(value);
					this.SendPropertyChanging();
					this._ImgUrl = value;
					this.SendPropertyChanged("ImgUrl");
					this.OnImgUrlChanged();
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
					this.OnHeightChanging(value);
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
					this.OnHeightChanged();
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
					this.OnWidthChanging(value);
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
					this.OnWidthChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSize", DbType="Int")]
		public System.Nullable<int> FileSize
		{
			get
			{
				return this._FileSize;
			}
			set
			{
				if ((this._FileSize != value))
				{
					this.OnFileSizeChanging(value);
					this.SendPropertyChanging();
					this._FileSize = value;
					this.SendPropertyChanged("FileSize");
					this.OnFileSizeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(500)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.OnFirstNameChanging(value);
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
					this.OnFirstNameChanged();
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WelcomePhoto_WelcomePagePhoto", Storage="_WelcomePagePhoto", ThisKey="WelcomePhotoId", OtherKey="WelcomePhotoId")]
		public EntitySet<WelcomePagePhoto> WelcomePagePhoto
		{
			get
			{
				return this._WelcomePagePhoto;
			}
			set
			{
				this._WelcomePagePhoto.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnWelcomePhotoIdChanging(System.Guid value);
		partial void OnWelcomePhotoIdChanged();
		partial void OnImgUrlChanging(string value);
		partial void OnImgUrlChanged();
		partial void OnHeightChanging(System.Nullable<int> value);
		partial void OnHeightChanged();
		partial void OnWidthChanging(System.Nullable<int> value);
		partial void OnWidthChanged();
		partial void OnFileSizeChanging(System.Nullable<int> value);
		partial void OnFileSizeChanged();
		partial void OnFirstNameChanging(string value);
		partial void OnFirstNameChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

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

		private void attach_WelcomePagePhoto(WelcomePagePhoto entity)
		{
			this.SendPropertyChanging();
			entity.WelcomePhoto = this;
		}

		private void detach_WelcomePagePhoto(WelcomePagePhoto entity)
		{
			this.SendPropertyChanging();
			entity.WelcomePhoto = null;
		}
	}
}
#pragma warning restore 1591
