#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	public partial class dbDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishUpdate")]
		public int OrderDishUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderDishId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(10,2)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Discount", DbType="Decimal(10,2)")] System.Nullable<decimal> discount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishName", DbType="NVarChar(100)")] string dishName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(3000)")] string spec)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId, num, price, discount, unitPrice, dishName, spec);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderListByTable")]
		public ISingleResult<Order> OrderListByTable([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxId);
			return ((ISingleResult<Order>)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
