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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCookStyle")]
	public partial class viewCookStyle
	{
		private System.Guid _CookStyleId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private string _Comment;

		private int _OrderNo;

		private string _Code;

		private int _DishNum;

		private System.Nullable<System.Guid> _MenuBookId;

		private bool _IsVirtual;

		private string _LanguageId;

		private string _Name;

		private string _TitleImage;

		private string _MenuImage;

		public viewCookStyle()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookStyleId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CookStyleId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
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
					this._Comment = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._Code = value;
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
					this._DishNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuBookId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> MenuBookId
		{
			get
			{
				return this._MenuBookId;
			}
			set
			{
				if ((this._MenuBookId != value))
				{
					this._MenuBookId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsVirtual", DbType="Bit NOT NULL")]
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
					this._IsVirtual = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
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
					this._TitleImage = value;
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
					this._MenuImage = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCookStyleJustChinese")]
	public partial class viewCookStyleJustChinese
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCuisines")]
	public partial class viewCuisines
	{
		private System.Guid _CuisinesId;

		private int _ID;

		private string _Code;

		private System.DateTime _CheckInTime;

		private System.Nullable<byte> _Type;

		private int _DishNum;

		private byte _Status;

		private System.Guid _CookStyleId;

		private System.Nullable<System.Guid> _ParentId;

		private int _Depth;

		private string _GlobalPath;

		private int _ChildrenNum;

		private System.Guid _MenuBookId;

		private int _OrderNo;

		private byte _DisplayMode;

		private string _LanguageId;

		private string _Name;

		private string _MenuImage;

		private string _MenuSelectedImage;

		public viewCuisines()
		{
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
					this._CuisinesId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._Code = value;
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
					this._CheckInTime = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt")]
		public System.Nullable<byte> Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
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
					this._DishNum = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookStyleId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CookStyleId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					this._ParentId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Depth", DbType="Int NOT NULL")]
		public int Depth
		{
			get
			{
				return this._Depth;
			}
			set
			{
				if ((this._Depth != value))
				{
					this._Depth = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GlobalPath", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string GlobalPath
		{
			get
			{
				return this._GlobalPath;
			}
			set
			{
				if ((this._GlobalPath != value))
				{
					this._GlobalPath = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChildrenNum", DbType="Int NOT NULL")]
		public int ChildrenNum
		{
			get
			{
				return this._ChildrenNum;
			}
			set
			{
				if ((this._ChildrenNum != value))
				{
					this._ChildrenNum = value;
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
					this._MenuBookId = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayMode", DbType="TinyInt NOT NULL")]
		public byte DisplayMode
		{
			get
			{
				return this._DisplayMode;
			}
			set
			{
				if ((this._DisplayMode != value))
				{
					this._DisplayMode = value;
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
					this._LanguageId = value;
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
					this._Name = value;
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
					this._MenuImage = value;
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
					this._MenuSelectedImage = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDepartment")]
	public partial class viewDepartment
	{
		private System.Guid _DepartmentID;

		private int _ID;

		private System.Nullable<System.Guid> _ParentID;

		private int _EmployeeNum;

		private int _iPadNum;

		private int _Depth;

		private int _OrderFlag;

		private string _GlobalPath;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private string _Tel;

		private string _Code;

		private string _LanguageId;

		private string _Name;

		private string _Introduction;

		public viewDepartment()
		{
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this._ParentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeNum", DbType="Int NOT NULL")]
		public int EmployeeNum
		{
			get
			{
				return this._EmployeeNum;
			}
			set
			{
				if ((this._EmployeeNum != value))
				{
					this._EmployeeNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iPadNum", DbType="Int NOT NULL")]
		public int iPadNum
		{
			get
			{
				return this._iPadNum;
			}
			set
			{
				if ((this._iPadNum != value))
				{
					this._iPadNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Depth", DbType="Int NOT NULL")]
		public int Depth
		{
			get
			{
				return this._Depth;
			}
			set
			{
				if ((this._Depth != value))
				{
					this._Depth = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderFlag", DbType="Int NOT NULL")]
		public int OrderFlag
		{
			get
			{
				return this._OrderFlag;
			}
			set
			{
				if ((this._OrderFlag != value))
				{
					this._OrderFlag = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GlobalPath", DbType="VarChar(1000) NOT NULL", CanBeNull=false)]
		public string GlobalPath
		{
			get
			{
				return this._GlobalPath;
			}
			set
			{
				if ((this._GlobalPath != value))
				{
					this._GlobalPath = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tel", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Tel
		{
			get
			{
				return this._Tel;
			}
			set
			{
				if ((this._Tel != value))
				{
					this._Tel = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Introduction", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Introduction
		{
			get
			{
				return this._Introduction;
			}
			set
			{
				if ((this._Introduction != value))
				{
					this._Introduction = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewMenuBook")]
	public partial class ViewMenuBook
	{
		private System.Guid _MenuBookId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private int _OrderNo;

		private string _LanguageId;

		private string _Name;

		private string _CoverPage;

		private string _Thumbnail;

		private string _CommandPageUrl;

		private string _FirstPageUrl;

		private string _LastPageUrl;

		public ViewMenuBook()
		{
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
					this._MenuBookId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._Status = value;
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
					this._CheckInTime = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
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
					this._CoverPage = value;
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
					this._Thumbnail = value;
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
					this._CommandPageUrl = value;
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
					this._FirstPageUrl = value;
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
					this._LastPageUrl = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewDepartmentMenuBook")]
	public partial class ViewDepartmentMenuBook
	{
		private System.Guid _DepartmentID;

		private string _DepartmentCode;

		private string _DepartmentLanguage;

		private System.Guid _MenuBookId;

		private byte _RelationshipType;

		private int _ID;

		private string _Name;

		private string _CoverPage;

		private string _Thumbnail;

		private string _CommandPageUrl;

		private string _FirstPageUrl;

		private string _LastPageUrl;

		private string _LanguageId;

		private int _OrderNo;

		private byte _Status;

		private System.DateTime _CheckInTime;

		public ViewDepartmentMenuBook()
		{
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentCode", DbType="NVarChar(20)")]
		public string DepartmentCode
		{
			get
			{
				return this._DepartmentCode;
			}
			set
			{
				if ((this._DepartmentCode != value))
				{
					this._DepartmentCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentLanguage", DbType="VarChar(10)")]
		public string DepartmentLanguage
		{
			get
			{
				return this._DepartmentLanguage;
			}
			set
			{
				if ((this._DepartmentLanguage != value))
				{
					this._DepartmentLanguage = value;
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
					this._MenuBookId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._Name = value;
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
					this._CoverPage = value;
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
					this._Thumbnail = value;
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
					this._CommandPageUrl = value;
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
					this._FirstPageUrl = value;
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
					this._LastPageUrl = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._OrderNo = value;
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
					this._Status = value;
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
					this._CheckInTime = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDish")]
	public partial class viewDish
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _LanguageId;

		private string _Name;

		private string _Brief;

		private string _Material;

		private string _Recipes;

		private string _DishVoiceFile;

		private decimal _Calorie;

		private string _Unit;

		private string _Comment;

		private string _DefaulUnit;

		public viewDish()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Brief", DbType="NVarChar(2000)")]
		public string Brief
		{
			get
			{
				return this._Brief;
			}
			set
			{
				if ((this._Brief != value))
				{
					this._Brief = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Material", DbType="NVarChar(1000)")]
		public string Material
		{
			get
			{
				return this._Material;
			}
			set
			{
				if ((this._Material != value))
				{
					this._Material = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Recipes", DbType="NVarChar(1000)")]
		public string Recipes
		{
			get
			{
				return this._Recipes;
			}
			set
			{
				if ((this._Recipes != value))
				{
					this._Recipes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishVoiceFile", DbType="VarChar(200)")]
		public string DishVoiceFile
		{
			get
			{
				return this._DishVoiceFile;
			}
			set
			{
				if ((this._DishVoiceFile != value))
				{
					this._DishVoiceFile = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Calorie", DbType="Decimal(10,2) NOT NULL")]
		public decimal Calorie
		{
			get
			{
				return this._Calorie;
			}
			set
			{
				if ((this._Calorie != value))
				{
					this._Calorie = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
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
					this._Comment = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaulUnit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string DefaulUnit
		{
			get
			{
				return this._DefaulUnit;
			}
			set
			{
				if ((this._DefaulUnit != value))
				{
					this._DefaulUnit = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDishChinese")]
	public partial class viewDishChinese
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDishExtend")]
	public partial class viewDishExtend
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewSeasonDish")]
	public partial class viewSeasonDish
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _CookingWay;

		public viewSeasonDish()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookingWay", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string CookingWay
		{
			get
			{
				return this._CookingWay;
			}
			set
			{
				if ((this._CookingWay != value))
				{
					this._CookingWay = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCigarette")]
	public partial class viewCigarette
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _Specification;

		private string _Package;

		private string _Tar;

		private string _Nicotine;

		private string _CO;

		public viewCigarette()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Specification", DbType="NVarChar(100)")]
		public string Specification
		{
			get
			{
				return this._Specification;
			}
			set
			{
				if ((this._Specification != value))
				{
					this._Specification = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package", DbType="NVarChar(100)")]
		public string Package
		{
			get
			{
				return this._Package;
			}
			set
			{
				if ((this._Package != value))
				{
					this._Package = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tar", DbType="NVarChar(100)")]
		public string Tar
		{
			get
			{
				return this._Tar;
			}
			set
			{
				if ((this._Tar != value))
				{
					this._Tar = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nicotine", DbType="NVarChar(100)")]
		public string Nicotine
		{
			get
			{
				return this._Nicotine;
			}
			set
			{
				if ((this._Nicotine != value))
				{
					this._Nicotine = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO", DbType="NVarChar(100)")]
		public string CO
		{
			get
			{
				return this._CO;
			}
			set
			{
				if ((this._CO != value))
				{
					this._CO = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDrink")]
	public partial class viewDrink
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _LanguageId;

		private string _Name;

		private string _Year;

		private string _Place;

		private string _Capacity;

		private string _Temperature;

		private string _Precision;

		private string _Summary;

		private string _Unit;

		public viewDrink()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="NVarChar(100)")]
		public string Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this._Year = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Place", DbType="NVarChar(20)")]
		public string Place
		{
			get
			{
				return this._Place;
			}
			set
			{
				if ((this._Place != value))
				{
					this._Place = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Capacity", DbType="NVarChar(20)")]
		public string Capacity
		{
			get
			{
				return this._Capacity;
			}
			set
			{
				if ((this._Capacity != value))
				{
					this._Capacity = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="NVarChar(20)")]
		public string Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this._Temperature = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Precision", DbType="NVarChar(20)")]
		public string Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				if ((this._Precision != value))
				{
					this._Precision = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
					this._Summary = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20)")]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewProductSet")]
	public partial class viewProductSet
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDepartmentSeasonDish")]
	public partial class viewDepartmentSeasonDish
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _CookingWay;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		public viewDepartmentSeasonDish()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookingWay", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string CookingWay
		{
			get
			{
				return this._CookingWay;
			}
			set
			{
				if ((this._CookingWay != value))
				{
					this._CookingWay = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDepartmentCigarette")]
	public partial class viewDepartmentCigarette
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _Specification;

		private string _Package;

		private string _Tar;

		private string _Nicotine;

		private string _CO;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		public viewDepartmentCigarette()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Specification", DbType="NVarChar(100)")]
		public string Specification
		{
			get
			{
				return this._Specification;
			}
			set
			{
				if ((this._Specification != value))
				{
					this._Specification = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package", DbType="NVarChar(100)")]
		public string Package
		{
			get
			{
				return this._Package;
			}
			set
			{
				if ((this._Package != value))
				{
					this._Package = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tar", DbType="NVarChar(100)")]
		public string Tar
		{
			get
			{
				return this._Tar;
			}
			set
			{
				if ((this._Tar != value))
				{
					this._Tar = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nicotine", DbType="NVarChar(100)")]
		public string Nicotine
		{
			get
			{
				return this._Nicotine;
			}
			set
			{
				if ((this._Nicotine != value))
				{
					this._Nicotine = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO", DbType="NVarChar(100)")]
		public string CO
		{
			get
			{
				return this._CO;
			}
			set
			{
				if ((this._CO != value))
				{
					this._CO = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDepartmentDrink")]
	public partial class viewDepartmentDrink
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _LanguageId;

		private string _Name;

		private string _Year;

		private string _Place;

		private string _Capacity;

		private string _Temperature;

		private string _Precision;

		private string _Summary;

		private string _Unit;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		public viewDepartmentDrink()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="NVarChar(100)")]
		public string Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this._Year = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Place", DbType="NVarChar(20)")]
		public string Place
		{
			get
			{
				return this._Place;
			}
			set
			{
				if ((this._Place != value))
				{
					this._Place = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Capacity", DbType="NVarChar(20)")]
		public string Capacity
		{
			get
			{
				return this._Capacity;
			}
			set
			{
				if ((this._Capacity != value))
				{
					this._Capacity = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="NVarChar(20)")]
		public string Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this._Temperature = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Precision", DbType="NVarChar(20)")]
		public string Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				if ((this._Precision != value))
				{
					this._Precision = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
					this._Summary = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20)")]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDepartmentProductSet")]
	public partial class viewDepartmentProductSet
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _Summary;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		public viewDepartmentProductSet()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="NVarChar(500)")]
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
					this._Summary = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCuisinesProduct")]
	public partial class viewCuisinesProduct
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _LanguageId;

		private string _Name;

		private string _Brief;

		private string _Material;

		private string _Recipes;

		private string _DishVoiceFile;

		private decimal _Calorie;

		private string _Unit;

		private string _Comment;

		private string _DefaulUnit;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		private System.Guid _CuisinesId;

		public viewCuisinesProduct()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Brief", DbType="NVarChar(2000)")]
		public string Brief
		{
			get
			{
				return this._Brief;
			}
			set
			{
				if ((this._Brief != value))
				{
					this._Brief = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Material", DbType="NVarChar(1000)")]
		public string Material
		{
			get
			{
				return this._Material;
			}
			set
			{
				if ((this._Material != value))
				{
					this._Material = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Recipes", DbType="NVarChar(1000)")]
		public string Recipes
		{
			get
			{
				return this._Recipes;
			}
			set
			{
				if ((this._Recipes != value))
				{
					this._Recipes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishVoiceFile", DbType="VarChar(200)")]
		public string DishVoiceFile
		{
			get
			{
				return this._DishVoiceFile;
			}
			set
			{
				if ((this._DishVoiceFile != value))
				{
					this._DishVoiceFile = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Calorie", DbType="Decimal(10,2) NOT NULL")]
		public decimal Calorie
		{
			get
			{
				return this._Calorie;
			}
			set
			{
				if ((this._Calorie != value))
				{
					this._Calorie = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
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
					this._Comment = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaulUnit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string DefaulUnit
		{
			get
			{
				return this._DefaulUnit;
			}
			set
			{
				if ((this._DefaulUnit != value))
				{
					this._DefaulUnit = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CuisinesId = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCuisinesSeasonDish")]
	public partial class viewCuisinesSeasonDish
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _Unit;

		private string _LanguageId;

		private string _Name;

		private string _CookingWay;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		private System.Guid _CuisinesId;

		public viewCuisinesSeasonDish()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookingWay", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string CookingWay
		{
			get
			{
				return this._CookingWay;
			}
			set
			{
				if ((this._CookingWay != value))
				{
					this._CookingWay = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CuisinesId = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewCuisinesDrink")]
	public partial class viewCuisinesDrink
	{
		private System.Guid _ProductId;

		private int _ID;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private bool _IsRecommend;

		private byte _Type;

		private decimal _SalePrice;

		private string _ProductNo;

		private int _CommentNum;

		private int _ScoreCount;

		private System.Guid _ProductTypeId;

		private byte _PriceDisplayPosition;

		private string _PriceDisplayColor;

		private string _GuestRequest;

		private bool _IsByWeight;

		private string _LanguageId;

		private string _Name;

		private string _Year;

		private string _Place;

		private string _Capacity;

		private string _Temperature;

		private string _Precision;

		private string _Summary;

		private string _Unit;

		private System.Guid _DepartmentID;

		private byte _SaleStatus;

		private decimal _DepartmentPrice;

		private bool _DepartmentRecommend;

		private byte _RelationshipType;

		private int _OrderNo;

		private int _RecommandOrderNo;

		private System.Guid _CuisinesId;

		public viewCuisinesDrink()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CheckInTime = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentNum", DbType="Int NOT NULL")]
		public int CommentNum
		{
			get
			{
				return this._CommentNum;
			}
			set
			{
				if ((this._CommentNum != value))
				{
					this._CommentNum = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScoreCount", DbType="Int NOT NULL")]
		public int ScoreCount
		{
			get
			{
				return this._ScoreCount;
			}
			set
			{
				if ((this._ScoreCount != value))
				{
					this._ScoreCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductTypeId
		{
			get
			{
				return this._ProductTypeId;
			}
			set
			{
				if ((this._ProductTypeId != value))
				{
					this._ProductTypeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayPosition", DbType="TinyInt NOT NULL")]
		public byte PriceDisplayPosition
		{
			get
			{
				return this._PriceDisplayPosition;
			}
			set
			{
				if ((this._PriceDisplayPosition != value))
				{
					this._PriceDisplayPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceDisplayColor", DbType="Char(6) NOT NULL", CanBeNull=false)]
		public string PriceDisplayColor
		{
			get
			{
				return this._PriceDisplayColor;
			}
			set
			{
				if ((this._PriceDisplayColor != value))
				{
					this._PriceDisplayColor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequest", DbType="VarChar(300)")]
		public string GuestRequest
		{
			get
			{
				return this._GuestRequest;
			}
			set
			{
				if ((this._GuestRequest != value))
				{
					this._GuestRequest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByWeight", DbType="Bit NOT NULL")]
		public bool IsByWeight
		{
			get
			{
				return this._IsByWeight;
			}
			set
			{
				if ((this._IsByWeight != value))
				{
					this._IsByWeight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="NVarChar(100)")]
		public string Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this._Year = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Place", DbType="NVarChar(20)")]
		public string Place
		{
			get
			{
				return this._Place;
			}
			set
			{
				if ((this._Place != value))
				{
					this._Place = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Capacity", DbType="NVarChar(20)")]
		public string Capacity
		{
			get
			{
				return this._Capacity;
			}
			set
			{
				if ((this._Capacity != value))
				{
					this._Capacity = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="NVarChar(20)")]
		public string Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this._Temperature = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Precision", DbType="NVarChar(20)")]
		public string Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				if ((this._Precision != value))
				{
					this._Precision = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Summary", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
					this._Summary = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20)")]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleStatus", DbType="TinyInt NOT NULL")]
		public byte SaleStatus
		{
			get
			{
				return this._SaleStatus;
			}
			set
			{
				if ((this._SaleStatus != value))
				{
					this._SaleStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DepartmentPrice
		{
			get
			{
				return this._DepartmentPrice;
			}
			set
			{
				if ((this._DepartmentPrice != value))
				{
					this._DepartmentPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentRecommend", DbType="Bit NOT NULL")]
		public bool DepartmentRecommend
		{
			get
			{
				return this._DepartmentRecommend;
			}
			set
			{
				if ((this._DepartmentRecommend != value))
				{
					this._DepartmentRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationshipType", DbType="TinyInt NOT NULL")]
		public byte RelationshipType
		{
			get
			{
				return this._RelationshipType;
			}
			set
			{
				if ((this._RelationshipType != value))
				{
					this._RelationshipType = value;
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
					this._OrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommandOrderNo", DbType="Int NOT NULL")]
		public int RecommandOrderNo
		{
			get
			{
				return this._RecommandOrderNo;
			}
			set
			{
				if ((this._RecommandOrderNo != value))
				{
					this._RecommandOrderNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CuisinesId = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewProduct")]
	public partial class viewProduct
	{
		private System.Guid _ProductId;

		private string _LanguageId;

		private string _Name;

		private string _ProductNo;

		private decimal _SalePrice;

		private string _Unit;

		private bool _IsRecommend;

		private byte _Type;

		private byte _Status;

		private System.Nullable<System.Guid> _CuisinesId;

		private System.Nullable<System.Guid> _DepartmentID;

		public viewProduct()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this._SalePrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRecommend", DbType="Bit NOT NULL")]
		public bool IsRecommend
		{
			get
			{
				return this._IsRecommend;
			}
			set
			{
				if ((this._IsRecommend != value))
				{
					this._IsRecommend = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> CuisinesId
		{
			get
			{
				return this._CuisinesId;
			}
			set
			{
				if ((this._CuisinesId != value))
				{
					this._CuisinesId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				if ((this._DepartmentID != value))
				{
					this._DepartmentID = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewProductCuisines")]
	public partial class viewProductCuisines
	{
		private System.Guid _ProductId;

		private System.Guid _DepartmentID;

		private System.Guid _CuisinesId;

		private System.Guid _CookStyleId;

		private System.Guid _MenuBookId;

		private System.Nullable<System.Guid> _ParentId;

		private int _Depth;

		private string _LanguageId;

		private string _Name;

		private int _OrderNo;

		public viewProductCuisines()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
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
					this._DepartmentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CuisinesId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookStyleId", DbType="UniqueIdentifier NOT NULL")]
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
					this._CookStyleId = value;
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
					this._MenuBookId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					this._ParentId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Depth", DbType="Int NOT NULL")]
		public int Depth
		{
			get
			{
				return this._Depth;
			}
			set
			{
				if ((this._Depth != value))
				{
					this._Depth = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Name = value;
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
					this._OrderNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewGuestRequest")]
	public partial class viewGuestRequest
	{
		private int _Id;

		private System.Guid _GuestRequestId;

		private string _Code;

		private byte _Type;

		private string _Name;

		private System.Guid _DepartmentId;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private string _LanguageId;

		private string _DisplayName;

		private string _Comment;

		public viewGuestRequest()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestId", DbType="UniqueIdentifier NOT NULL")]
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
					this._GuestRequestId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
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
					this._Name = value;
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
					this._DepartmentId = value;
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
					this._Status = value;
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
					this._CheckInTime = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._DisplayName = value;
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
					this._Comment = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewGuestRequestCatalog")]
	public partial class viewGuestRequestCatalog
	{
		private System.Guid _GuestRequestCatalogId;

		private int _ID;

		private string _CatalogCode;

		private string _Name;

		private string _DisplayName;

		private string _Comment;

		private string _LanguageId;

		private System.Guid _DepartmentId;

		private byte _Status;

		private System.DateTime _CheckInTime;

		public viewGuestRequestCatalog()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestCatalogId", DbType="UniqueIdentifier NOT NULL")]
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
					this._GuestRequestCatalogId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._CatalogCode = value;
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
					this._Name = value;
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
					this._DisplayName = value;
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
					this._Comment = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._DepartmentId = value;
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
					this._Status = value;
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
					this._CheckInTime = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewGuestRequestCatalogAssign")]
	public partial class viewGuestRequestCatalogAssign
	{
		private System.Guid _GuestRequestCatalogId;

		private System.Guid _GuestRequestId;

		public viewGuestRequestCatalogAssign()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestCatalogId", DbType="UniqueIdentifier NOT NULL")]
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
					this._GuestRequestCatalogId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestRequestId", DbType="UniqueIdentifier NOT NULL")]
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
					this._GuestRequestId = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDeviceOnline")]
	public partial class viewDeviceOnline
	{
		private int _ID;

		private System.Nullable<System.Guid> _DeviceId;

		private System.Nullable<System.Guid> _TableId;

		private System.Nullable<System.Guid> _EmployeeId;

		private string _UUID;

		private string _Code;

		private string _Name;

		private string _Ip;

		private System.Nullable<System.DateTime> _LastActiveTime;

		private System.Nullable<System.Guid> _DepartmentID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		public viewDeviceOnline()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> DeviceId
		{
			get
			{
				return this._DeviceId;
			}
			set
			{
				if ((this._DeviceId != value))
				{
					this._DeviceId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> TableId
		{
			get
			{
				return this._TableId;
			}
			set
			{
				if ((this._TableId != value))
				{
					this._TableId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> EmployeeId
		{
			get
			{
				return this._EmployeeId;
			}
			set
			{
				if ((this._EmployeeId != value))
				{
					this._EmployeeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UUID", DbType="VarChar(50)")]
		public string UUID
		{
			get
			{
				return this._UUID;
			}
			set
			{
				if ((this._UUID != value))
				{
					this._UUID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10)")]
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
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ip", DbType="VarChar(15)")]
		public string Ip
		{
			get
			{
				return this._Ip;
			}
			set
			{
				if ((this._Ip != value))
				{
					this._Ip = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActiveTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastActiveTime
		{
			get
			{
				return this._LastActiveTime;
			}
			set
			{
				if ((this._LastActiveTime != value))
				{
					this._LastActiveTime = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				if ((this._DepartmentID != value))
				{
					this._DepartmentID = value;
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
					this._Status = value;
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
					this._CheckInTime = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDevice")]
	public partial class viewDevice
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewFoodModeList")]
	public partial class viewFoodModeList
	{
		private System.Guid _FoodModeId;

		private System.Guid _ModeListId;

		private string _ModeValue;

		private string _ModeListValue;

		private string _Description1;

		private string _Description2;

		private string _Description3;

		public viewFoodModeList()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FoodModeId", DbType="UniqueIdentifier NOT NULL")]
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
					this._FoodModeId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeListId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ModeListId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeValue", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._ModeValue = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModeListValue", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string ModeListValue
		{
			get
			{
				return this._ModeListValue;
			}
			set
			{
				if ((this._ModeListValue != value))
				{
					this._ModeListValue = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description1", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Description1 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description2", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Description2 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description3", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this._Description3 = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewOrder")]
	public partial class viewOrder
	{
		private System.Guid _OrderId;

		private string _SpecNo;

		private int _GuestNum;

		private string _Comment;

		private string _ConfirmCode;

		private string _TableCode;

		private string _Name;

		private string _WorkNo;

		private string _iPadNo;

		private string _DepartmentNo;

		public viewOrder()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this._OrderId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecNo", DbType="VarChar(12)")]
		public string SpecNo
		{
			get
			{
				return this._SpecNo;
			}
			set
			{
				if ((this._SpecNo != value))
				{
					this._SpecNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuestNum", DbType="Int NOT NULL")]
		public int GuestNum
		{
			get
			{
				return this._GuestNum;
			}
			set
			{
				if ((this._GuestNum != value))
				{
					this._GuestNum = value;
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
					this._Comment = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmCode", DbType="VarChar(4)")]
		public string ConfirmCode
		{
			get
			{
				return this._ConfirmCode;
			}
			set
			{
				if ((this._ConfirmCode != value))
				{
					this._ConfirmCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableCode", DbType="VarChar(10)")]
		public string TableCode
		{
			get
			{
				return this._TableCode;
			}
			set
			{
				if ((this._TableCode != value))
				{
					this._TableCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkNo", DbType="VarChar(10)")]
		public string WorkNo
		{
			get
			{
				return this._WorkNo;
			}
			set
			{
				if ((this._WorkNo != value))
				{
					this._WorkNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iPadNo", DbType="VarChar(10)")]
		public string iPadNo
		{
			get
			{
				return this._iPadNo;
			}
			set
			{
				if ((this._iPadNo != value))
				{
					this._iPadNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentNo", DbType="NVarChar(20)")]
		public string DepartmentNo
		{
			get
			{
				return this._DepartmentNo;
			}
			set
			{
				if ((this._DepartmentNo != value))
				{
					this._DepartmentNo = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewOrderDish")]
	public partial class viewOrderDish
	{
		private System.Guid _OrderDishId;

		private System.Guid _OrderId;

		private string _LanguageId;

		private byte _Status;

		private byte _BatchNo;

		private string _Spec;

		private decimal _Num;

		private System.Nullable<decimal> _UnitPrice;

		private decimal _Price;

		private string _Unit;

		private System.Guid _ProductId;

		private string _ProductNo;

		private string _Name;

		public viewOrderDish()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderDishId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderDishId
		{
			get
			{
				return this._OrderDishId;
			}
			set
			{
				if ((this._OrderDishId != value))
				{
					this._OrderDishId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this._OrderId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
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
					this._LanguageId = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchNo", DbType="TinyInt NOT NULL")]
		public byte BatchNo
		{
			get
			{
				return this._BatchNo;
			}
			set
			{
				if ((this._BatchNo != value))
				{
					this._BatchNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spec", DbType="NVarChar(3000)")]
		public string Spec
		{
			get
			{
				return this._Spec;
			}
			set
			{
				if ((this._Spec != value))
				{
					this._Spec = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num", DbType="Decimal(18,1) NOT NULL")]
		public decimal Num
		{
			get
			{
				return this._Num;
			}
			set
			{
				if ((this._Num != value))
				{
					this._Num = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitPrice", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> UnitPrice
		{
			get
			{
				return this._UnitPrice;
			}
			set
			{
				if ((this._UnitPrice != value))
				{
					this._UnitPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(10,2) NOT NULL")]
		public decimal Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this._Price = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20)")]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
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
					this._Name = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewOrderDishChinese")]
	public partial class viewOrderDishChinese
	{
		private System.Guid _OrderDishId;

		private System.Guid _OrderId;

		private byte _Status;

		private byte _BatchNo;

		private bool _PrintStatus;

		private string _Name;

		private decimal _Num;

		private decimal _Price;

		private string _DefaultUnit;

		private string _Spec;

		private string _CookStyleCode;

		public viewOrderDishChinese()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderDishId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderDishId
		{
			get
			{
				return this._OrderDishId;
			}
			set
			{
				if ((this._OrderDishId != value))
				{
					this._OrderDishId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this._OrderId = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchNo", DbType="TinyInt NOT NULL")]
		public byte BatchNo
		{
			get
			{
				return this._BatchNo;
			}
			set
			{
				if ((this._BatchNo != value))
				{
					this._BatchNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintStatus", DbType="Bit NOT NULL")]
		public bool PrintStatus
		{
			get
			{
				return this._PrintStatus;
			}
			set
			{
				if ((this._PrintStatus != value))
				{
					this._PrintStatus = value;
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num", DbType="Decimal(18,1) NOT NULL")]
		public decimal Num
		{
			get
			{
				return this._Num;
			}
			set
			{
				if ((this._Num != value))
				{
					this._Num = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(10,2) NOT NULL")]
		public decimal Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this._Price = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultUnit", DbType="NVarChar(20)")]
		public string DefaultUnit
		{
			get
			{
				return this._DefaultUnit;
			}
			set
			{
				if ((this._DefaultUnit != value))
				{
					this._DefaultUnit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spec", DbType="NVarChar(3000)")]
		public string Spec
		{
			get
			{
				return this._Spec;
			}
			set
			{
				if ((this._Spec != value))
				{
					this._Spec = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookStyleCode", DbType="VarChar(10)")]
		public string CookStyleCode
		{
			get
			{
				return this._CookStyleCode;
			}
			set
			{
				if ((this._CookStyleCode != value))
				{
					this._CookStyleCode = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewOrderDishDevice")]
	public partial class viewOrderDishDevice
	{
		private System.Guid _OrderDishId;

		private System.Guid _OrderId;

		private byte _Status;

		private System.Guid _DeviceId;

		private string _UUID;

		private string _Code;

		private string _Name;

		public viewOrderDishDevice()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderDishId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderDishId
		{
			get
			{
				return this._OrderDishId;
			}
			set
			{
				if ((this._OrderDishId != value))
				{
					this._OrderDishId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this._OrderId = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid DeviceId
		{
			get
			{
				return this._DeviceId;
			}
			set
			{
				if ((this._DeviceId != value))
				{
					this._DeviceId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UUID", DbType="VarChar(50)")]
		public string UUID
		{
			get
			{
				return this._UUID;
			}
			set
			{
				if ((this._UUID != value))
				{
					this._UUID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(10)")]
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
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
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
					this._Name = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewAirOrderProduct")]
	public partial class viewAirOrderProduct
	{
		private int _Id;

		private System.Guid _OrderProductId;

		private System.Guid _AirOrderId;

		private byte _Status;

		private System.Guid _ProductId;

		private string _ProductNo;

		private string _Name;

		private byte _BatchNo;

		private decimal _Num;

		private string _Spec;

		private string _Unit;

		private System.Nullable<decimal> _UnitPrice;

		public viewAirOrderProduct()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderProductId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderProductId
		{
			get
			{
				return this._OrderProductId;
			}
			set
			{
				if ((this._OrderProductId != value))
				{
					this._OrderProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AirOrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid AirOrderId
		{
			get
			{
				return this._AirOrderId;
			}
			set
			{
				if ((this._AirOrderId != value))
				{
					this._AirOrderId = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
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
					this._ProductId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string ProductNo
		{
			get
			{
				return this._ProductNo;
			}
			set
			{
				if ((this._ProductNo != value))
				{
					this._ProductNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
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
					this._Name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchNo", DbType="TinyInt NOT NULL")]
		public byte BatchNo
		{
			get
			{
				return this._BatchNo;
			}
			set
			{
				if ((this._BatchNo != value))
				{
					this._BatchNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Num", DbType="Decimal(18,1) NOT NULL")]
		public decimal Num
		{
			get
			{
				return this._Num;
			}
			set
			{
				if ((this._Num != value))
				{
					this._Num = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Spec", DbType="NVarChar(500)")]
		public string Spec
		{
			get
			{
				return this._Spec;
			}
			set
			{
				if ((this._Spec != value))
				{
					this._Spec = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				if ((this._Unit != value))
				{
					this._Unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitPrice", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> UnitPrice
		{
			get
			{
				return this._UnitPrice;
			}
			set
			{
				if ((this._UnitPrice != value))
				{
					this._UnitPrice = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewOrderEvaluation")]
	public partial class ViewOrderEvaluation
	{
		private int _ID;

		private System.Guid _OrderId;

		private byte _Status;

		private string _EvaluationCode;

		private string _EvaluationLevelCode;

		public ViewOrderEvaluation()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this._OrderId = value;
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
					this._Status = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationCode", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string EvaluationCode
		{
			get
			{
				return this._EvaluationCode;
			}
			set
			{
				if ((this._EvaluationCode != value))
				{
					this._EvaluationCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationLevelCode", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string EvaluationLevelCode
		{
			get
			{
				return this._EvaluationLevelCode;
			}
			set
			{
				if ((this._EvaluationLevelCode != value))
				{
					this._EvaluationLevelCode = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewUserRole")]
	public partial class viewUserRole
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewModuleItem")]
	public partial class viewModuleItem
	{
		private int _ID;

		public viewModuleItem()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
				}
			}
		}

	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewModuleItemPrivilege")]
	public partial class viewModuleItemPrivilege
	{
	}
}
#pragma warning restore 1591
