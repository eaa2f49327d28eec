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

	public partial class AirOrderLoadResult
	{
		private System.Guid _AirOrderId;

		private int _Id;

		private int _GuestNum;

		private string _SpecNo;

		private System.Guid _TableBoxId;

		private string _Comment;

		private decimal _ServiceCharge;

		private decimal _DishPrice;

		private decimal _TotalPrice;

		private System.DateTime _CheckInTime;

		private byte _Status;

		private string _LanguageId;

		private System.Nullable<System.Guid> _EmployeeId;

		private string _Udid;

		private System.Nullable<System.Guid> _DeviceId;

		public AirOrderLoadResult()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableBoxId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TableBoxId
		{
			get
			{
				return this._TableBoxId;
			}
			set
			{
				if ((this._TableBoxId != value))
				{
					this._TableBoxId = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceCharge", DbType="Decimal(18,2) NOT NULL")]
		public decimal ServiceCharge
		{
			get
			{
				return this._ServiceCharge;
			}
			set
			{
				if ((this._ServiceCharge != value))
				{
					this._ServiceCharge = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DishPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal DishPrice
		{
			get
			{
				return this._DishPrice;
			}
			set
			{
				if ((this._DishPrice != value))
				{
					this._DishPrice = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPrice", DbType="Decimal(10,2) NOT NULL")]
		public decimal TotalPrice
		{
			get
			{
				return this._TotalPrice;
			}
			set
			{
				if ((this._TotalPrice != value))
				{
					this._TotalPrice = value;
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
					this._Udid = value;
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

	}

	public partial class TableBoxListStatusResult
	{
		private System.Guid _tableBoxId;

		private string _name;

		private string _Code;

		private byte _Status;

		public TableBoxListStatusResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tableBoxId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid tableBoxId
		{
			get
			{
				return this._tableBoxId;
			}
			set
			{
				if ((this._tableBoxId != value))
				{
					this._tableBoxId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(100)")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this._name = value;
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

	}

	public partial class ProductListByDepartmentAndCuisinesResult
	{
		private System.Guid _ProductId;

		private int _CuisinesStatus;

		private System.Guid _ProductTypeId;

		private byte _Type;

		private string _LanguageId;

		private string _Name;

		private string _ProductNo;

		private decimal _SalePrice;

		private string _Unit;

		private byte _Status;

		public ProductListByDepartmentAndCuisinesResult()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CuisinesStatus", DbType="Int NOT NULL")]
		public int CuisinesStatus
		{
			get
			{
				return this._CuisinesStatus;
			}
			set
			{
				if ((this._CuisinesStatus != value))
				{
					this._CuisinesStatus = value;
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
					this._LanguageId = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNo", DbType="VarChar(20)")]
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

	}

	public partial class p_interface_ListUnsendOrdersResult
	{
		private string _BillNo;

		private string _OpStaffs;

		private int _Peoples;

		private string _DeskNo;

		private string _ConfirmCode;

		private string _Comment;

		private string _Udid;

		private string _iPadNo;

		private string _iPadDeviceNo;

		public p_interface_ListUnsendOrdersResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillNo", DbType="VarChar(20)")]
		public string BillNo
		{
			get
			{
				return this._BillNo;
			}
			set
			{
				if ((this._BillNo != value))
				{
					this._BillNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpStaffs", DbType="VarChar(10)")]
		public string OpStaffs
		{
			get
			{
				return this._OpStaffs;
			}
			set
			{
				if ((this._OpStaffs != value))
				{
					this._OpStaffs = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Peoples", DbType="Int NOT NULL")]
		public int Peoples
		{
			get
			{
				return this._Peoples;
			}
			set
			{
				if ((this._Peoples != value))
				{
					this._Peoples = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeskNo", DbType="VarChar(10)")]
		public string DeskNo
		{
			get
			{
				return this._DeskNo;
			}
			set
			{
				if ((this._DeskNo != value))
				{
					this._DeskNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmCode", DbType="VarChar(12)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Udid", DbType="VarChar(40)")]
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
					this._Udid = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iPadDeviceNo", DbType="VarChar(10)")]
		public string iPadDeviceNo
		{
			get
			{
				return this._iPadDeviceNo;
			}
			set
			{
				if ((this._iPadDeviceNo != value))
				{
					this._iPadDeviceNo = value;
				}
			}
		}

	}

	public partial class p_interface_ListOrderDishesResult
	{
		private string _CsNo;

		private string _UnitName;

		private System.Nullable<decimal> _Price;

		private decimal _Counts;

		private string _priceCode;

		private string _Exception;

		public p_interface_ListOrderDishesResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CsNo", DbType="VarChar(20)")]
		public string CsNo
		{
			get
			{
				return this._CsNo;
			}
			set
			{
				if ((this._CsNo != value))
				{
					this._CsNo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitName", DbType="NVarChar(20)")]
		public string UnitName
		{
			get
			{
				return this._UnitName;
			}
			set
			{
				if ((this._UnitName != value))
				{
					this._UnitName = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> Price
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Counts", DbType="Decimal(18,1) NOT NULL")]
		public decimal Counts
		{
			get
			{
				return this._Counts;
			}
			set
			{
				if ((this._Counts != value))
				{
					this._Counts = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_priceCode", DbType="VarChar(10)")]
		public string priceCode
		{
			get
			{
				return this._priceCode;
			}
			set
			{
				if ((this._priceCode != value))
				{
					this._priceCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Exception", DbType="NVarChar(200)")]
		public string Exception
		{
			get
			{
				return this._Exception;
			}
			set
			{
				if ((this._Exception != value))
				{
					this._Exception = value;
				}
			}
		}

	}

	public partial class p_interface_ListUnprocessOperationsResult
	{
		private System.Guid _OperationId;

		private string _OperationMode;

		private string _Content;

		private string _ErrorMessage;

		private System.DateTime _Checkintime;

		private System.Nullable<System.DateTime> _ProcessTime;

		private byte _Status;

		public p_interface_ListUnprocessOperationsResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid OperationId
		{
			get
			{
				return this._OperationId;
			}
			set
			{
				if ((this._OperationId != value))
				{
					this._OperationId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationMode", DbType="NVarChar(50)")]
		public string OperationMode
		{
			get
			{
				return this._OperationMode;
			}
			set
			{
				if ((this._OperationMode != value))
				{
					this._OperationMode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="NVarChar(MAX)")]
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
					this._Content = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorMessage", DbType="NVarChar(1000)")]
		public string ErrorMessage
		{
			get
			{
				return this._ErrorMessage;
			}
			set
			{
				if ((this._ErrorMessage != value))
				{
					this._ErrorMessage = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Checkintime", DbType="DateTime NOT NULL")]
		public System.DateTime Checkintime
		{
			get
			{
				return this._Checkintime;
			}
			set
			{
				if ((this._Checkintime != value))
				{
					this._Checkintime = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProcessTime
		{
			get
			{
				return this._ProcessTime;
			}
			set
			{
				if ((this._ProcessTime != value))
				{
					this._ProcessTime = value;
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

	}
}
#pragma warning restore 1591
