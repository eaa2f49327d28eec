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
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListAdd")]
		public int ModeListAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> modeListID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListValue", DbType="VarChar(10)")] string modeListValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), modeListID, modeListValue, description1, description2, description3);
			modeListID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListDelete")]
		public int ModeListDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> modeListID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), modeListID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListDeleteBatch")]
		public int ModeListDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListIDs", DbType="VarChar(8000)")] string modeListIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), modeListIDs);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListDeleteBatchByID")]
		public int ModeListDeleteBatchByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IDs", DbType="VarChar(8000)")] string iDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iDs);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListDeleteByID")]
		public int ModeListDeleteByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListUpdate")]
		public int ModeListUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> modeListID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListValue", DbType="VarChar(10)")] string modeListValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), modeListID, modeListValue, description1, description2, description3);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ModeListUpdateByID")]
		public int ModeListUpdateByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeListValue", DbType="VarChar(10)")] string modeListValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, modeListValue, description1, description2, description3);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AreaAdd")]
		public int AreaAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> areaId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaName", DbType="VarChar(100)")] string areaName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaCode", DbType="VarChar(10)")] string areaCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), areaId, areaName, areaCode, departmentId);
			areaId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AreaDelete")]
		public int AreaDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), areaId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AreaDeleteBatch")]
		public int AreaDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaIds", DbType="VarChar(8000)")] string areaIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), areaIds);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AreaUpdate")]
		public int AreaUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaName", DbType="VarChar(100)")] string areaName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaCode", DbType="VarChar(10)")] string areaCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), areaId, areaName, areaCode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxUpdate")]
		public int TableBoxUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Position", DbType="TinyInt")] System.Nullable<byte> position, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Shape", DbType="TinyInt")] System.Nullable<byte> shape, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SeatNum", DbType="TinyInt")] System.Nullable<byte> seatNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxID, name, code, position, shape, seatNum, departmentID, areaId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxUpdateByID")]
		public int TableBoxUpdateByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Position", DbType="TinyInt")] System.Nullable<byte> position, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Shape", DbType="TinyInt")] System.Nullable<byte> shape, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SeatNum", DbType="TinyInt")] System.Nullable<byte> seatNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, name, code, position, shape, seatNum, departmentID, areaId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxAdd")]
		public int TableBoxAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> tableBoxID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Position", DbType="TinyInt")] System.Nullable<byte> position, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Shape", DbType="TinyInt")] System.Nullable<byte> shape, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SeatNum", DbType="TinyInt")] System.Nullable<byte> seatNum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> areaId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxID, name, code, position, shape, seatNum, departmentID, areaId);
			tableBoxID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePageDelete")]
		public int WelcomePageDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePageId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePageAdd")]
		public int WelcomePageAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> welcomePageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Title", DbType="NVarChar(100)")] string title, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleAxis", DbType="VarChar(20)")] string titleAxis, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleColor", DbType="VarChar(10)")] string titleColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartTime", DbType="DateTime")] System.Nullable<System.DateTime> startTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndTime", DbType="DateTime")] System.Nullable<System.DateTime> endTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(200)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContentAxis", DbType="VarChar(20)")] string contentAxis, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContentColor", DbType="VarChar(10)")] string contentColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePageID, title, titleAxis, titleColor, startTime, endTime, content, contentAxis, contentColor, languageId, departmentId);
			welcomePageID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePageUpdate")]
		public int WelcomePageUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Title", DbType="NVarChar(100)")] string title, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleAxis", DbType="VarChar(20)")] string titleAxis, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TitleColor", DbType="VarChar(10)")] string titleColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartTime", DbType="DateTime")] System.Nullable<System.DateTime> startTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndTime", DbType="DateTime")] System.Nullable<System.DateTime> endTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Content", DbType="NVarChar(200)")] string content, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContentAxis", DbType="VarChar(20)")] string contentAxis, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContentColor", DbType="VarChar(10)")] string contentColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePageID, title, titleAxis, titleColor, startTime, endTime, content, contentAxis, contentColor, languageId, departmentId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookAddExt")]
		public int MenuBookAddExt([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CoverPage", DbType="NVarChar(200)")] string coverPage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Thumbnail", DbType="NVarChar(200)")] string thumbnail, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CommandPageUrl", DbType="VarChar(200)")] string commandPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstPageUrl", DbType="VarChar(200)")] string firstPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LastPageUrl", DbType="VarChar(200)")] string lastPageUrl)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId, languageId, name, coverPage, thumbnail, commandPageUrl, firstPageUrl, lastPageUrl);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookAdd")]
		public int MenuBookAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CoverPage", DbType="NVarChar(200)")] string coverPage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Thumbnail", DbType="NVarChar(200)")] string thumbnail, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CommandPageUrl", DbType="VarChar(200)")] string commandPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstPageUrl", DbType="VarChar(200)")] string firstPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LastPageUrl", DbType="VarChar(200)")] string lastPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId, name, coverPage, thumbnail, commandPageUrl, firstPageUrl, lastPageUrl, departmentID, relationshipType, orderNo, languageId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookUpdate")]
		public int MenuBookUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CoverPage", DbType="NVarChar(200)")] string coverPage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Thumbnal", DbType="NVarChar(200)")] string thumbnal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CommandPageUrl", DbType="VarChar(200)")] string commandPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstPageUrl", DbType="VarChar(200)")] string firstPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LastPageUrl", DbType="VarChar(200)")] string lastPageUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId, name, coverPage, thumbnal, commandPageUrl, firstPageUrl, lastPageUrl, orderNo, languageId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentAdd")]
		public int DepartmentAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> parentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Depth", DbType="Int")] System.Nullable<int> depth, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderFlag", DbType="Int")] System.Nullable<int> orderFlag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GlobalPath", DbType="VarChar(1000)")] string globalPath, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Tel", DbType="VarChar(50)")] string tel, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Introduction", DbType="NVarChar(500)")] string introduction, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="NVarChar(20)")] string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentID, parentID, name, depth, orderFlag, globalPath, tel, introduction, languageId, code);
			departmentID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentUpdate")]
		public int DepartmentUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderFlag", DbType="Int")] System.Nullable<int> orderFlag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GlobalPath", DbType="VarChar(1000)")] string globalPath, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Tel", DbType="VarChar(50)")] string tel, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Introduction", DbType="NVarChar(500)")] string introduction, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="NVarChar(20)")] string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentID, name, orderFlag, globalPath, tel, introduction, languageId, code);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishCancel")]
		public int OrderDishCancel([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderDishId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishDelete")]
		public int OrderDishDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderDishId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderDishId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderDishId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishDeleteByBatchNo")]
		public int OrderDishDeleteByBatchNo([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNo", DbType="Int")] System.Nullable<int> batchNo)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId, productID, batchNo);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDishUpdateByBatchNo")]
		public int OrderDishUpdateByBatchNo([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Num", DbType="Decimal(18,1)")] System.Nullable<decimal> num, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ServeTime", DbType="DateTime")] System.Nullable<System.DateTime> serveTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Spec", DbType="NVarChar(500)")] string spec, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Discount", DbType="Decimal(10,2)")] System.Nullable<decimal> discount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(10,2)")] System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BatchNo", DbType="TinyInt")] System.Nullable<byte> batchNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Rank", DbType="TinyInt")] System.Nullable<byte> rank, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(40)")] string uUID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), num, serveTime, spec, unitPrice, discount, price, batchNo, rank, orderId, productID, employeeId, uUID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OrderDelete")]
		public int OrderDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> orderId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), orderId);
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
