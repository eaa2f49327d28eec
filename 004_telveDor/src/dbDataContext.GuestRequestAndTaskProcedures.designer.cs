#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class dbDataContext : System.Data.Linq.DataContext
	{	
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestCatalogAdd")]
		public int GuestRequestCatalogAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestCatalogId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> guestRequestCatalogId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CatalogCode", DbType="NVarChar(10)")] string catalogCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(20)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DisplayName", DbType="NVarChar(20)")] string displayName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestCatalogId, catalogCode, name, displayName, comment, languageId, departmentId);
			guestRequestCatalogId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestDelete")]
		public int GuestRequestDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestUpdate")]
		public int GuestRequestUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(10)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DisplayName", DbType="NVarChar(20)")] string displayName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code, guestRequestId, type, name, departmentId, displayName, comment, languageId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestDeleteBatch")]
		public int GuestRequestDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestIDs", DbType="VarChar(8000)")] string guestRequestIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestIDs);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestCatalogAssignAdd")]
		public int GuestRequestCatalogAssignAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestCatalogId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestCatalogId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestCatalogId, guestRequestId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestCatalogAssignDelete")]
		public int GuestRequestCatalogAssignDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductListByDepartmentAndCuisines")]
		public ISingleResult<ProductListByDepartmentAndCuisinesResult> ProductListByDepartmentAndCuisines([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentId, cuisinesId);
			return ((ISingleResult<ProductListByDepartmentAndCuisinesResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductTypeAdd")]
		public int ProductTypeAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CategoryCode", DbType="Char(2)")] string categoryCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productTypeID, orderNo, name, categoryCode, departmentId);
			productTypeID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderOperationAdd")]
		public int OrderOperationAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationMode", DbType="NVarChar(50)")] string operationMode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(MAX)")] string content)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, operationMode, content);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TaskAdd")]
		public int TaskAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationMode", DbType="NVarChar(50)")] string operationMode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(MAX)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Reply", DbType="NVarChar(3000)")] ref string reply)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, operationMode, content, reply);
			reply = ((string)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PodTaskAdd")]
		public int PodTaskAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationMode", DbType="NVarChar(50)")] string operationMode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(MAX)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Reply", DbType="NVarChar(3000)")] ref string reply, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AnswerContent", DbType="NVarChar(3000)")] ref string answerContent)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, operationMode, content, status, reply, answerContent);
			reply = ((string)(result.GetParameterValue(4)));
			answerContent = ((string)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxUseHistoryAdd")]
		public int TableBoxUseHistoryAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxId, orderId, guestNum, comment, employeeId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderListNotPair")]
		public ISingleResult<AirOrder> AirOrderListNotPair()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<AirOrder>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderUpdate")]
		public int AirOrderUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceUdid", DbType="VarChar(40)")] string deviceUdid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), airOrderId, guestNum, tableBoxId, employeeId, deviceUdid);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxUseHistoryChange")]
		public int TableBoxUseHistoryChange([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OldTableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> oldTableBoxId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxId, orderId, oldTableBoxId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AirOrderLoad")]
		public ISingleResult<AirOrderLoadResult> AirOrderLoad([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AirOrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> airOrderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), airOrderId);
			return ((ISingleResult<AirOrderLoadResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxListStatus")]
		public ISingleResult<TableBoxListStatusResult> TableBoxListStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentId, areaId);
			return ((ISingleResult<TableBoxListStatusResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SetOperationStatus")]
		public int SetOperationStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OperationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> operationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Message", DbType="NVarChar(1000)")] string message, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(MAX)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Reply", DbType="NVarChar(3000)")] string reply)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), operationId, status, message, content, reply);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderProcessed")]
		public int OrderProcessed([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] ref System.Nullable<byte> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ErrorMessage", DbType="VarChar(200)")] ref string errorMessage)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, status, errorMessage);
			status = ((System.Nullable<byte>)(result.GetParameterValue(1)));
			errorMessage = ((string)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderNotPrintList")]
		public ISingleResult<viewOrder> OrderNotPrintList()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<viewOrder>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxUpdateStatus")]
		public int TableBoxUpdateStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code, status);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderAdd")]
		public int OrderAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Children", DbType="Int")] System.Nullable<int> children, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SpecNo", DbType="VarChar(12)")] string specNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TimeType", DbType="TinyInt")] System.Nullable<byte> timeType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, guestNum, children, specNo, tableBoxId, comment, timeType, languageId, employeeId, deviceId, menuBookId);
			orderId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderCreate")]
		public int OrderCreate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestNum", DbType="Int")] System.Nullable<int> guestNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ChildrenNum", DbType="Int")] System.Nullable<int> childrenNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceUdid", DbType="VarChar(50)")] string deviceUdid, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, tableBoxId, guestNum, childrenNum, languageId, employeeId, deviceUdid, menuBookId);
			orderId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ClearData")]
		public int ClearData()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderSendEx")]
		public int OrderSendEx([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNO", DbType="Int")] System.Nullable<int> batchNO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Status", DbType="TinyInt")] System.Nullable<byte> status)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, batchNO, comment, status);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.p_interface_kemai_OrderUpdate")]
		public int p_interface_kemai_OrderUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenubookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menubookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceNo", DbType="VarChar(20)")] string deviceNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> orderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableId, menubookId, deviceNo, orderId);
			orderId = ((System.Nullable<System.Guid>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceAdd")]
		public int DeviceAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> deviceID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Model", DbType="VarChar(20)")] string model, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SN", DbType="VarChar(50)")] string sN, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Version", DbType="VarChar(20)")] string version, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(50)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Mac", DbType="VarChar(17)")] string mac, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IpAddress", DbType="VarChar(15)")] string ipAddress, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceNo", DbType="VarChar(10)")] string deviceNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentCode", DbType="VarChar(10)")] string departmentCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceID, model, code, sN, version, uUID, type, name, mac, ipAddress, departmentID, deviceNo, departmentCode);
			deviceID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceUpdate")]
		public int DeviceUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Model", DbType="VarChar(20)")] string model, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SN", DbType="VarChar(50)")] string sN, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Version", DbType="VarChar(20)")] string version, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(50)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Mac", DbType="VarChar(17)")] string mac, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IpAddress", DbType="VarChar(15)")] string ipAddress, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceNo", DbType="VarChar(10)")] string deviceNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentCode", DbType="VarChar(10)")] string departmentCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceID, model, code, sN, version, uUID, type, name, mac, ipAddress, departmentID, deviceNo, departmentCode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceUpdateByID")]
		public int DeviceUpdateByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Model", DbType="VarChar(20)")] string model, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SN", DbType="VarChar(50)")] string sN, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Version", DbType="VarChar(20)")] string version, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(50)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Mac", DbType="VarChar(17)")] string mac, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IpAddress", DbType="VarChar(15)")] string ipAddress, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceNo", DbType="VarChar(10)")] string deviceNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentCode", DbType="VarChar(10)")] string departmentCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, model, code, sN, version, uUID, type, name, mac, ipAddress, departmentID, deviceNo, departmentCode);
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
