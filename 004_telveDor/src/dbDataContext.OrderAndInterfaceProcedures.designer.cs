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
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderUpdate")]
		public int OrderUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Children", DbType="Int")] System.Nullable<int> children, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SpecNo", DbType="VarChar(12)")] string specNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TimeType", DbType="TinyInt")] System.Nullable<byte> timeType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ServiceCharge", DbType="Decimal(18,2)")] System.Nullable<decimal> serviceCharge, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishPrice", DbType="Decimal(18,2)")] System.Nullable<decimal> dishPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalPrice", DbType="Decimal(18,2)")] System.Nullable<decimal> totalPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, guestNum, children, specNo, tableBoxId, comment, timeType, serviceCharge, dishPrice, totalPrice, languageId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderUpdateStatus")]
		public int OrderUpdateStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, status);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.HelpMessageAdd")]
		public int HelpMessageAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), udid, comment);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.InterfaceTableOpen")]
		public int InterfaceTableOpen([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(40)")] string iPodUdid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(40)")] string iPadUdid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iPodUdid, tableId, iPadUdid);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceOnlineRefresh")]
		public int DeviceOnlineRefresh([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ip", DbType="VarChar(15)")] string ip, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserId", DbType="VarChar(20)")] string userId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Password", DbType="VarChar(40)")] string password)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId, udid, ip, userId, password);
			employeeId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.InterfaceTableChange")]
		public int InterfaceTableChange([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NewTableId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> newTableId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, newTableId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_SetOrderSentStatus")]
		public int p_interface_SetOrderSentStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BillNo", DbType="VarChar(20)")] string billNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProcessComment", DbType="NVarChar(1000)")] string processComment)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), billNo, status, processComment);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentRegister")]
		public int DepartmentRegister([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserAccount", DbType="NVarChar(50)")] string userAccount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PwdHash", DbType="NVarChar(50)")] string pwdHash, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RoleID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> roleID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentID, name, userAccount, pwdHash, roleID);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceOnlineReset")]
		public int DeviceOnlineReset([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), udid);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishClean")]
		public int OrderDishClean([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Uuid", DbType="VarChar(40)")] string uuid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, uuid);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderOperationUpdate")]
		public int OrderOperationUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationMode", DbType="TinyInt")] System.Nullable<byte> operationMode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(3000)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ErrorMessage", DbType="NVarChar(1000)")] string errorMessage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProcessTime", DbType="DateTime")] System.Nullable<System.DateTime> processTime)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, operationMode, content, errorMessage, processTime);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishServed")]
		public int OrderDishServed([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderDishId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_ListUnprocessOperations")]
		public ISingleResult<p_interface_ListUnprocessOperationsResult> p_interface_ListUnprocessOperations()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<p_interface_ListUnprocessOperationsResult>)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderSocketCreate")]
		public int OrderSocketCreate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ChildrenNum", DbType="Int")] System.Nullable<int> childrenNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceUdid", DbType="VarChar(50)")] string deviceUdid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, tableBoxId, guestNum, childrenNum, languageId, employeeId, deviceUdid);
			orderId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderChangeTable")]
		public int OrderChangeTable([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NewTableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> newTableBoxId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, tableBoxId, newTableBoxId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderChangeGuestNum")]
		public int OrderChangeGuestNum([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, guestNum);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_SetOperationStatus")]
		public int p_interface_SetOperationStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Message", DbType="NVarChar(1000)")] string message, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Reply", DbType="NVarChar(3000)")] string reply)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, status, message, reply);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderModifyTable")]
		public int OrderModifyTable([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Children", DbType="Int")] System.Nullable<int> children, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, guestNum, children, tableBoxId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductTypeUpdate")]
		public int ProductTypeUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CategoryCode", DbType="Char(2)")] string categoryCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productTypeID, orderNo, name, categoryCode);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetConfirmCode")]
		public int GetConfirmCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="Char(4)")] ref string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), udid, code);
			code = ((string)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirhelpAdd")]
		public int AirhelpAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirHelpId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> airHelpId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), udid, airHelpId, tableBoxId, type, comment);
			airHelpId = ((System.Nullable<System.Guid>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirhelpUpdateByID")]
		public int AirhelpUpdateByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, comment, deviceId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderAdd")]
		public int AirOrderAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SpecNo", DbType="VarChar(12)")] string specNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Udid", DbType="VarChar(40)")] string udid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), airOrderId, specNo, comment, languageId, udid);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderProductAdd")]
		public int AirOrderProductAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderProductId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(18,1)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(500)")] string spec, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNo", DbType="TinyInt")] System.Nullable<byte> batchNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderProductId, num, spec, unit, unitPrice, batchNo, productId, airOrderId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderProductUpdate")]
		public int AirOrderProductUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId, deviceId, airOrderId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderReviewAdd")]
		public int AirOrderReviewAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EnvironmentScore", DbType="Int")] System.Nullable<int> environmentScore, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ServiceScore", DbType="Int")] System.Nullable<int> serviceScore, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishScore", DbType="Int")] System.Nullable<int> dishScore, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceScore", DbType="Int")] System.Nullable<int> priceScore)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), airOrderId, environmentScore, serviceScore, dishScore, priceScore);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderPrint")]
		public int OrderPrint([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_ListUnsendOrders")]
		public ISingleResult<p_interface_ListUnsendOrdersResult> p_interface_ListUnsendOrders()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<p_interface_ListUnsendOrdersResult>)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_native_InitDefaultAdmin")]
		public int p_native_InitDefaultAdmin()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CookStyleAdd")]
		public int CookStyleAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cookStyleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(100)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleImage", DbType="VarChar(100)")] string titleImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuImage", DbType="VarChar(100)")] string menuImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cookStyleID, comment, orderNo, name, titleImage, menuImage, menuBookID, languageID, code);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CookStyleUpdate")]
		public int CookStyleUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cookStyleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(100)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleImage", DbType="VarChar(100)")] string titleImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuImage", DbType="VarChar(100)")] string menuImage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cookStyleID, comment, orderNo, name, titleImage, menuImage, menuBookID, languageID, code);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CancelReasonAdd")]
		public int CancelReasonAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Title", DbType="NVarChar(100)")] string title)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code, title);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxImport")]
		public int TableBoxImport([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code, name);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesImport")]
		public int CuisinesImport([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookstyleCode", DbType="VarChar(10)")] string cookstyleCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId, cookstyleCode, name, code, orderNo);
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
