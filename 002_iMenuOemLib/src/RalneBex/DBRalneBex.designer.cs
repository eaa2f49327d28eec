#pragma warning disable 1591

namespace iMenuOemLib.RalneBex
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="RalneBex")]
	public partial class DBRalneBexDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

    public DBRalneBexDataContext() : 
				base(global::iMenuOemLib.Properties.Settings.Default.RalneBexConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public DBRalneBexDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBRalneBexDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBRalneBexDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBRalneBexDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DLL_POS_CREA")]
		public ISingleResult<DLL_POS_CREAResult> DLL_POS_CREA([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(4)")] string table, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(10)")] string scode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(2)")] string zrs, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(8)")] string oper, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(2)")] string syslog)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), table, scode, zrs, oper, syslog);
			return ((ISingleResult<DLL_POS_CREAResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DLL_POS_INPU")]
		public ISingleResult<DLL_POS_INPUResult> DLL_POS_INPU([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(4)")] string table, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(10)")] string scode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(8)")] string oper, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(4)")] string list, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string cord, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(6)")] string lo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> numb, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> payfor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> nowfor)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), table, scode, oper, list, cord, lo, numb, payfor, nowfor);
			return ((ISingleResult<DLL_POS_INPUResult>)(result.ReturnValue));
		}
	}

	public partial class DLL_POS_CREAResult
	{
		
		private string _Column1;
		
		public DLL_POS_CREAResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="", Storage="_Column1", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}

	public partial class DLL_POS_INPUResult
	{
		
		private string _Column1;
		
		public DLL_POS_INPUResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="", Storage="_Column1", DbType="VarChar(21) NOT NULL", CanBeNull=false)]
		public string Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
