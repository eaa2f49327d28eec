#pragma warning disable 1591

namespace iMenuOemLib
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="RalneBex")]
	public partial class dbDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

    public dbDataContext() : 
				base(global::iMenuOemLib.Properties.Settings.Default.RalneBexConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public dbDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<pos_detail> pos_detail
		{
			get
			{
				return this.GetTable<pos_detail>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_yl_ipad_login")]
		public ISingleResult<p_yl_ipad_loginResult> p_yl_ipad_login([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(10)")] string empno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(8)")] string passwd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(3)")] string pc_id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), empno, passwd, pc_id);
			return ((ISingleResult<p_yl_ipad_loginResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_yl_ipad_query")]
		public ISingleResult<p_yl_ipad_queryResult> p_yl_ipad_query([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> bdate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), bdate);
			return ((ISingleResult<p_yl_ipad_queryResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_yl_ipad_bill_print")]
		public ISingleResult<p_yl_ipad_bill_printResult> p_yl_ipad_bill_print([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(4)")] string tableno)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableno);
			return ((ISingleResult<p_yl_ipad_bill_printResult>)(result.ReturnValue));
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.pos_detail")]
	public partial class pos_detail
	{
		
		private int _rec_n;
		
		private string _POSCODE;
		
		private string _LENCODE;
		
		private string _PTABLE;
		
		private string _PNAME;
		
		private string _STATE;
		
		private System.Nullable<System.DateTime> _POPDATE;
		
		private string _POPTIME;
		
		private string _POPERATE;
		
		private System.Nullable<System.DateTime> _SDATE;
		
		private string _STIME;
		
		private string _SMODE;
		
		private string _ARCODE;
		
		private string _CONNECTOP;
		
		private string _CONMAN;
		
		private System.Nullable<short> _TRS;
		
		private string _PSERVANT;
		
		private System.Nullable<double> _FSERV;
		
		private System.Nullable<double> _FDUTY;
		
		private string _LOMODE;
		
		private string _GSCLASS;
		
		private string _LODZ;
		
		private string _PRNMODE;
		
		private System.Nullable<short> _PRNPAGES;
		
		private string _STANO;
		
		private System.Nullable<double> _out_payfor;
		
		private string _out_oper;
		
		private System.Nullable<bool> _out_sta;
		
		private string _lomemo;
		
		public pos_detail()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rec_n", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int rec_n
		{
			get
			{
				return this._rec_n;
			}
			set
			{
				if ((this._rec_n != value))
				{
					this._rec_n = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCODE", DbType="VarChar(10)")]
		public string POSCODE
		{
			get
			{
				return this._POSCODE;
			}
			set
			{
				if ((this._POSCODE != value))
				{
					this._POSCODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LENCODE", DbType="VarChar(10)")]
		public string LENCODE
		{
			get
			{
				return this._LENCODE;
			}
			set
			{
				if ((this._LENCODE != value))
				{
					this._LENCODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PTABLE", DbType="VarChar(4)")]
		public string PTABLE
		{
			get
			{
				return this._PTABLE;
			}
			set
			{
				if ((this._PTABLE != value))
				{
					this._PTABLE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PNAME", DbType="VarChar(20)")]
		public string PNAME
		{
			get
			{
				return this._PNAME;
			}
			set
			{
				if ((this._PNAME != value))
				{
					this._PNAME = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE", DbType="VarChar(4)")]
		public string STATE
		{
			get
			{
				return this._STATE;
			}
			set
			{
				if ((this._STATE != value))
				{
					this._STATE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POPDATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> POPDATE
		{
			get
			{
				return this._POPDATE;
			}
			set
			{
				if ((this._POPDATE != value))
				{
					this._POPDATE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POPTIME", DbType="VarChar(10)")]
		public string POPTIME
		{
			get
			{
				return this._POPTIME;
			}
			set
			{
				if ((this._POPTIME != value))
				{
					this._POPTIME = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POPERATE", DbType="VarChar(10)")]
		public string POPERATE
		{
			get
			{
				return this._POPERATE;
			}
			set
			{
				if ((this._POPERATE != value))
				{
					this._POPERATE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SDATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> SDATE
		{
			get
			{
				return this._SDATE;
			}
			set
			{
				if ((this._SDATE != value))
				{
					this._SDATE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STIME", DbType="VarChar(10)")]
		public string STIME
		{
			get
			{
				return this._STIME;
			}
			set
			{
				if ((this._STIME != value))
				{
					this._STIME = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMODE", DbType="VarChar(1)")]
		public string SMODE
		{
			get
			{
				return this._SMODE;
			}
			set
			{
				if ((this._SMODE != value))
				{
					this._SMODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ARCODE", DbType="VarChar(12)")]
		public string ARCODE
		{
			get
			{
				return this._ARCODE;
			}
			set
			{
				if ((this._ARCODE != value))
				{
					this._ARCODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CONNECTOP", DbType="VarChar(40)")]
		public string CONNECTOP
		{
			get
			{
				return this._CONNECTOP;
			}
			set
			{
				if ((this._CONNECTOP != value))
				{
					this._CONNECTOP = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CONMAN", DbType="VarChar(16)")]
		public string CONMAN
		{
			get
			{
				return this._CONMAN;
			}
			set
			{
				if ((this._CONMAN != value))
				{
					this._CONMAN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRS", DbType="SmallInt")]
		public System.Nullable<short> TRS
		{
			get
			{
				return this._TRS;
			}
			set
			{
				if ((this._TRS != value))
				{
					this._TRS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PSERVANT", DbType="VarChar(10)")]
		public string PSERVANT
		{
			get
			{
				return this._PSERVANT;
			}
			set
			{
				if ((this._PSERVANT != value))
				{
					this._PSERVANT = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FSERV", DbType="Float")]
		public System.Nullable<double> FSERV
		{
			get
			{
				return this._FSERV;
			}
			set
			{
				if ((this._FSERV != value))
				{
					this._FSERV = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FDUTY", DbType="Float")]
		public System.Nullable<double> FDUTY
		{
			get
			{
				return this._FDUTY;
			}
			set
			{
				if ((this._FDUTY != value))
				{
					this._FDUTY = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOMODE", DbType="VarChar(2)")]
		public string LOMODE
		{
			get
			{
				return this._LOMODE;
			}
			set
			{
				if ((this._LOMODE != value))
				{
					this._LOMODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GSCLASS", DbType="VarChar(20)")]
		public string GSCLASS
		{
			get
			{
				return this._GSCLASS;
			}
			set
			{
				if ((this._GSCLASS != value))
				{
					this._GSCLASS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LODZ", DbType="VarChar(254)")]
		public string LODZ
		{
			get
			{
				return this._LODZ;
			}
			set
			{
				if ((this._LODZ != value))
				{
					this._LODZ = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRNMODE", DbType="VarChar(1)")]
		public string PRNMODE
		{
			get
			{
				return this._PRNMODE;
			}
			set
			{
				if ((this._PRNMODE != value))
				{
					this._PRNMODE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRNPAGES", DbType="SmallInt")]
		public System.Nullable<short> PRNPAGES
		{
			get
			{
				return this._PRNPAGES;
			}
			set
			{
				if ((this._PRNPAGES != value))
				{
					this._PRNPAGES = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STANO", DbType="VarChar(10)")]
		public string STANO
		{
			get
			{
				return this._STANO;
			}
			set
			{
				if ((this._STANO != value))
				{
					this._STANO = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_out_payfor", DbType="Float")]
		public System.Nullable<double> out_payfor
		{
			get
			{
				return this._out_payfor;
			}
			set
			{
				if ((this._out_payfor != value))
				{
					this._out_payfor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_out_oper", DbType="VarChar(10)")]
		public string out_oper
		{
			get
			{
				return this._out_oper;
			}
			set
			{
				if ((this._out_oper != value))
				{
					this._out_oper = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_out_sta", DbType="Bit")]
		public System.Nullable<bool> out_sta
		{
			get
			{
				return this._out_sta;
			}
			set
			{
				if ((this._out_sta != value))
				{
					this._out_sta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lomemo", DbType="VarChar(200)")]
		public string lomemo
		{
			get
			{
				return this._lomemo;
			}
			set
			{
				if ((this._lomemo != value))
				{
					this._lomemo = value;
				}
			}
		}
	}

	public partial class p_yl_ipad_loginResult
	{
		
		private System.Nullable<int> _ret;
		
		private string _message;
		
		public p_yl_ipad_loginResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ret", DbType="Int")]
		public System.Nullable<int> ret
		{
			get
			{
				return this._ret;
			}
			set
			{
				if ((this._ret != value))
				{
					this._ret = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_message", DbType="VarChar(70)")]
		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				if ((this._message != value))
				{
					this._message = value;
				}
			}
		}
	}

	public partial class p_yl_ipad_queryResult
	{
		
		private int _id;
		
		private string _code;
		
		private string _name;
		
		private System.Nullable<decimal> _number0;
		
		private decimal _number1;
		
		private decimal _price;
		
		private string _status;
		
		public p_yl_ipad_queryResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int NOT NULL")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this._id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string code
		{
			get
			{
				return this._code;
			}
			set
			{
				if ((this._code != value))
				{
					this._code = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_number0", DbType="Decimal(17,4)")]
		public System.Nullable<decimal> number0
		{
			get
			{
				return this._number0;
			}
			set
			{
				if ((this._number0 != value))
				{
					this._number0 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_number1", DbType="Decimal(16,4) NOT NULL")]
		public decimal number1
		{
			get
			{
				return this._number1;
			}
			set
			{
				if ((this._number1 != value))
				{
					this._number1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Decimal(20,4) NOT NULL")]
		public decimal price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					this._price = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this._status = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
