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
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PreOrderUpdate")]
		public int PreOrderUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> preOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestName", DbType="NVarChar(20)")] string guestName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestMobile", DbType="VarChar(20)")] string guestMobile, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArriveTime", DbType="DateTime")] System.Nullable<System.DateTime> arriveTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> totalPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Remark", DbType="NVarChar(500)")] string remark, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), preOrderId, guestName, guestMobile, guestNum, arriveTime, totalPrice, remark, employeeId, deviceId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PreOrderDishDelete")]
		public int PreOrderDishDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> preOrderId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), preOrderId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PreOrderOperate")]
		public int PreOrderOperate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> preOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProcessStatus", DbType="TinyInt")] System.Nullable<byte> processStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProcessComment", DbType="NVarChar(1000)")] string processComment)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), preOrderId, processStatus, processComment);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PreOrderAdd")]
		public int PreOrderAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> preOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestName", DbType="NVarChar(20)")] string guestName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestMobile", DbType="VarChar(20)")] string guestMobile, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArriveTime", DbType="DateTime")] System.Nullable<System.DateTime> arriveTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> totalPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Remark", DbType="NVarChar(500)")] string remark, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), preOrderId, guestName, guestMobile, guestNum, arriveTime, totalPrice, remark, employeeId, deviceId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PreOrderDishAdd")]
		public int PreOrderDishAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderDishId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> preOrderDishId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(18,1)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(500)")] string spec, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductCode", DbType="VarChar(18)")] string productCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductName", DbType="NVarChar(100)")] string productName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PreOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> preOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), preOrderDishId, num, spec, unitPrice, price, productCode, productName, unit, preOrderId, productId);
			preOrderDishId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EvaluationAdd")]
		public int EvaluationAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> evaluationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationName", DbType="NVarChar(50)")] string evaluationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationCode", DbType="VarChar(10)")] string evaluationCode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), evaluationId, evaluationName, evaluationCode);
			evaluationId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EvaluationClear")]
		public int EvaluationClear()
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EvaluationLevelAdd")]
		public int EvaluationLevelAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationLevelId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> evaluationLevelId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationLevelName", DbType="NVarChar(50)")] string evaluationLevelName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationLevelCode", DbType="VarChar(10)")] string evaluationLevelCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EvaluationCode", DbType="VarChar(10)")] string evaluationCode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), evaluationLevelId, evaluationLevelName, evaluationLevelCode, evaluationCode);
			evaluationLevelId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderEvaluationUpdate")]
		public int OrderEvaluationUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderEvaluationAdd")]
		public int OrderEvaluationAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LevelCode", DbType="VarChar(10)")] string levelCode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, code, levelCode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderSend")]
		public int OrderSend([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNO", DbType="Int")] System.Nullable<int> batchNO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendMode", DbType="TinyInt")] System.Nullable<byte> sendMode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, batchNO, comment, sendMode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderCreateByIOS")]
		public int OrderCreateByIOS([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ChildrenNum", DbType="Int")] System.Nullable<int> childrenNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceUdid", DbType="VarChar(50)")] string deviceUdid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, tableBoxId, guestNum, childrenNum, languageId, employeeId, deviceUdid, menuBookId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPriceAdd")]
		public int ProductPriceAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPriceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPriceId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(18)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceCode", DbType="VarChar(20)")] string priceCode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPriceId, price, unit, priceCode, productId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPriceClean")]
		public int ProductPriceClean([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPriceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPriceId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string productNo)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPriceId, productNo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_ListOrderDishes")]
		public ISingleResult<p_interface_ListOrderDishesResult> p_interface_ListOrderDishes([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BillNo", DbType="VarChar(20)")] string billNo)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), billNo);
			return ((ISingleResult<p_interface_ListOrderDishesResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishUpdateDoPrint")]
		public int OrderDishUpdateDoPrint([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesAdd")]
		public int CuisinesAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cookStyleId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> parentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Depth", DbType="Int")] System.Nullable<int> depth, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GlobalPath", DbType="VarChar(1000)")] string globalPath, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuImage", DbType="VarChar(100)")] string menuImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuSelectedImage", DbType="VarChar(100)")] string menuSelectedImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DisplayMode", DbType="TinyInt")] System.Nullable<byte> displayMode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesId, type, cookStyleId, parentId, depth, globalPath, menuBookId, name, menuImage, menuSelectedImage, languageId, orderNo, code, displayMode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesUpdate")]
		public int CuisinesUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cookStyleId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> parentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Depth", DbType="Int")] System.Nullable<int> depth, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GlobalPath", DbType="VarChar(1000)")] string globalPath, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuImage", DbType="VarChar(100)")] string menuImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuSelectedImage", DbType="VarChar(100)")] string menuSelectedImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DisplayMode", DbType="TinyInt")] System.Nullable<byte> displayMode)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesId, type, cookStyleId, parentId, depth, globalPath, menuBookId, name, menuImage, menuSelectedImage, languageId, orderNo, code, displayMode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceOnlineRefreshEx")]
		public int DeviceOnlineRefreshEx([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ip", DbType="VarChar(21)")] string ip, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserId", DbType="VarChar(20)")] string userId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Password", DbType="VarChar(40)")] string password, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableNo", DbType="VarChar(10)")] ref string tableNo)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId, udid, ip, userId, password, tableNo);
			employeeId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			tableNo = ((string)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TempDishAdd")]
		public int TempDishAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(20)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesId)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, departmentID, unit, productNo, productTypeId, cuisinesId);
			productID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TempDishUpdate")]
		public int TempDishUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="NVarChar(20)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, productNo, name, unit);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishAdd")]
		public int OrderDishAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderDishId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(10,2)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(3000)")] string spec, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Discount", DbType="Decimal(10,2)")] System.Nullable<decimal> discount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNo", DbType="TinyInt")] System.Nullable<byte> batchNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(40)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceCode", DbType="VarChar(10)")] string priceCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishName", DbType="NVarChar(100)")] string dishName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FailureMessage", DbType="NVarChar(200)")] string failureMessage)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId, num, spec, unitPrice, discount, price, batchNo, orderId, productID, employeeId, uUID, status, priceCode, dishName, failureMessage);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishAddEx")]
		public int OrderDishAddEx([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(10,2)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceCode", DbType="VarChar(10)")] string priceCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishName", DbType="NVarChar(100)")] string dishName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FailureMessage", DbType="NVarChar(200)")] string failureMessage)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, num, code, unit, udid, employeeId, priceCode, dishName, failureMessage);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishAddSended")]
		public int OrderDishAddSended([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> orderDishId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(10,2)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(500)")] string spec, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Discount", DbType="Decimal(10,2)")] System.Nullable<decimal> discount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNo", DbType="TinyInt")] System.Nullable<byte> batchNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(40)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceCode", DbType="VarChar(10)")] string priceCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishName", DbType="NVarChar(100)")] string dishName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FailureMessage", DbType="NVarChar(200)")] string failureMessage)
		{
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId, num, spec, unitPrice, discount, price, batchNo, orderId, productID, employeeId, uUID, status, unit, priceCode, dishName, failureMessage);
			orderDishId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
