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
		/// <summary>
		/// Maps dbo.GuestRequestAdd. GuestRequestId is the only ref parameter, so LINQ to SQL sends
		/// it as an input/output parameter and the caller's variable gets whatever the procedure
		/// leaves in it. Code, Name and LanguageId are each declared ten characters long; Code and
		/// LanguageId are VarChar, while Name is NVarChar and so holds Unicode text. Type is a
		/// TinyInt, which matches the byte range of 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestAdd")]
		public int GuestRequestAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> guestRequestId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(10)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			// GetCurrentMethod hands over this method's MethodInfo, and ExecuteMethodCall reads
			// the procedure name and the parameter attributes from it. The arguments that follow
			// are bound to those parameters by position, so their order must match the signature
			// exactly. A null Nullable argument reaches the procedure as database NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestId, departmentId, code, type, name, comment, languageId);
			// GetParameterValue(0) reads the first method parameter after execution, and here that
			// parameter is GuestRequestId. If the signature were reordered so the ref parameter
			// moved, this index would have to move with it, or the wrong value would be cast to
			// Guid?.
			guestRequestId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			// ReturnValue is the integer the procedure hands back with RETURN, not a count of
			// affected rows. It is unboxed to int and passed on unchanged, so the caller has to
			// read any status it encodes.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.GuestRequestImport with only Code, Type and Name, and none of them is by ref.
		/// Unlike GuestRequestAdd it takes no department, comment or language, and nothing is
		/// written back to the caller except the return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestImport")]
		public int GuestRequestImport([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(10)")] string name)
		{
			// The three arguments follow the signature order. A parameter added to the signature
			// also has to be added here at the same position, because binding is positional.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code, type, name);
			// Only the return code comes back; no output parameter is read.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.ProductImport. UnitPrice is declared Decimal(18,2), so a price such as 12.50
		/// reaches the procedure with its cents, as the add and update methods send theirs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductImport")]
		public int ProductImport([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleCode", DbType="VarChar(10)")] string cookStyleCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesCode", DbType="VarChar(10)")] string cuisinesCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="VarChar(10)")] string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(20)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitPrice", DbType="Decimal(18,2)")] System.Nullable<decimal> unitPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// The ten arguments are passed in signature order. Cook style and cuisine are sent as
			// VarChar(10) codes, while ProductAdd sends ProductTypeId as a UniqueIdentifier.
			// GuestRequest travels as a single VarChar(300) string, so everything it carries has
			// to fit in 300 non-Unicode characters.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId, cookStyleCode, cuisinesCode, code, name, unitPrice, unit, isByWeight, guestRequest, orderNo);
			// Returns the procedure's status code unchanged.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.ProductAdd. ProductId is passed by value, unlike the id in the other Add
		/// methods here, so any id the procedure produces does not reach the caller. SalePrice is
		/// Decimal(10,2), which allows eight digits before the point and two after, up to
		/// 99999999.99. PriceDisplayColor is Char(6), a fixed six-character value.
		/// PriceDisplayPosition is a TinyInt byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductAdd")]
		public int ProductAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit)
		{
			// The eleven arguments follow the signature order. isRecommend and isByWeight are both
			// bool? values side by side with other parameters, so swapping two of them in a call
			// still compiles but sends each value to the other procedure parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, isRecommend, type, salePrice, productNo, productTypeId, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, unit);
			// Returns the integer status from dbo.ProductAdd.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.DishAdd with 25 parameters, and ProductID, the first one, is passed by ref. The
		/// Dish text fields use NVarChar, with Brief up to 2000 characters and Material, Recipes
		/// and Comment up to 1000, while DishVoiceFile is VarChar(200). Calorie, SalePrice and
		/// DepartmentPrice share the Decimal(10,2) range. SaleStatus, Type, RelationshipType and
		/// PriceDisplayPosition are TinyInt bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DishAdd")]
		public int DishAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Brief", DbType="NVarChar(2000)")] string brief, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Material", DbType="NVarChar(1000)")] string material, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Recipes", DbType="NVarChar(1000)")] string recipes, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishVoiceFile", DbType="VarChar(200)")] string dishVoiceFile, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Calorie", DbType="Decimal(10,2)")] System.Nullable<decimal> calorie, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(20)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// Positional binding matters most here. Brief, Material and Recipes are neighbouring
			// strings, and SaleStatus, RelationshipType and PriceDisplayPosition are bytes, so an
			// argument out of place still compiles but stores the value in another procedure
			// parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, languageID, departmentID, brief, material, recipes, dishVoiceFile, calorie, unit, comment, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo);
			// Index 0 is ProductID, the ref parameter, and its post-execution value replaces the
			// caller's variable.
			productID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			// Returns dbo.DishAdd's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.DishUpdate with the same 25 parameters in the same order as DishAdd, so the
		/// same argument list can be reused. The difference is that ProductID is passed by value
		/// and nothing is copied back, and ProductNo is declared VarChar(10) rather than
		/// VarChar(20).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DishUpdate")]
		public int DishUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Brief", DbType="NVarChar(2000)")] string brief, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Material", DbType="NVarChar(1000)")] string material, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Recipes", DbType="NVarChar(1000)")] string recipes, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DishVoiceFile", DbType="VarChar(200)")] string dishVoiceFile, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Calorie", DbType="Decimal(10,2)")] System.Nullable<decimal> calorie, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(10)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// Argument order mirrors the signature. Any change to it has to be made in both the
			// signature and this array.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, languageID, departmentID, brief, material, recipes, dishVoiceFile, calorie, unit, comment, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo);
			// Returns dbo.DishUpdate's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.DrinkAdd, and ProductID is by ref as in DishAdd. Year, Place, Capacity,
		/// Temperature and Precision are NVarChar text, not numbers, so they take whatever
		/// formatting the caller supplies. Summary is NText. The tail order differs from DishAdd:
		/// Summary, Unit and OrderNo come before GuestRequest and IsByWeight.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DrinkAdd")]
		public int DrinkAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Year", DbType="NVarChar(100)")] string year, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Place", DbType="NVarChar(20)")] string place, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Capacity", DbType="NVarChar(20)")] string capacity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Temperature", DbType="NVarChar(20)")] string temperature, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Precision", DbType="NVarChar(20)")] string precision, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NText")] string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight)
		{
			// The 25 arguments are bound by position in the signature's order, with OrderNo ahead
			// of guestRequest and isByWeight.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, languageID, departmentID, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, summary, unit, orderNo, guestRequest, isByWeight);
			// GetParameterValue(0) picks up ProductID because it is the first parameter in the
			// signature, and the caller's variable is overwritten with it.
			productID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			// Returns dbo.DrinkAdd's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.DrinkUpdate with the same 25 parameters in the same order and with the same
		/// declared types as DrinkAdd. ProductID is passed by value, so the caller's variable is
		/// not changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DrinkUpdate")]
		public int DrinkUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Year", DbType="NVarChar(100)")] string year, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Place", DbType="NVarChar(20)")] string place, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Capacity", DbType="NVarChar(20)")] string capacity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Temperature", DbType="NVarChar(20)")] string temperature, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Precision", DbType="NVarChar(20)")] string precision, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NText")] string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight)
		{
			// Same positional list as DrinkAdd. The two signatures have to change together if the
			// argument list is shared between them.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, languageID, departmentID, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, summary, unit, orderNo, guestRequest, isByWeight);
			// Returns dbo.DrinkUpdate's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.SeasonDishAdd with 20 parameters, and ProductId is by ref. The department and
		/// sale fields come before LanguageId and Name here, which is a different order from
		/// DishAdd. Name is declared VarChar(100), not NVarChar as in the dish and drink methods,
		/// and CookingWay is NVarChar(200).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SeasonDishAdd")]
		public int SeasonDishAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="VarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookingWay", DbType="NVarChar(200)")] string cookingWay, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// Arguments are in this signature's order, with departmentId seventh, ahead of
			// saleStatus.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, isRecommend, type, salePrice, productNo, productTypeId, departmentId, saleStatus, departmentPrice, departmentRecommend, relationshipType, languageId, name, cookingWay, unit, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo);
			// Reads the procedure's value for ProductId, the first parameter, back into the
			// caller's variable.
			productId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			// Returns dbo.SeasonDishAdd's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.SeasonDishUpdate, which has the same 20 parameter names as SeasonDishAdd in a
		/// different order. DepartmentRecommend, RelationshipType, DepartmentPrice and SaleStatus
		/// are reordered, and DepartmentID comes after LanguageId. Code that calls Add and then
		/// Update with the same values must reorder its arguments, or bytes and bools land in the
		/// wrong parameters. ProductId is by value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SeasonDishUpdate")]
		public int SeasonDishUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="VarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookingWay", DbType="NVarChar(200)")] string cookingWay, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Unit", DbType="NVarChar(20)")] string unit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequest", DbType="VarChar(300)")] string guestRequest, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsByWeight", DbType="Bit")] System.Nullable<bool> isByWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// The array follows this method's own parameter order, not SeasonDishAdd's. Each value
			// still reaches the procedure parameter of the same name because binding goes through
			// the attributes.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, isRecommend, type, salePrice, productNo, productTypeId, departmentRecommend, relationshipType, departmentPrice, saleStatus, languageId, departmentID, name, cookingWay, unit, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo);
			// Returns dbo.SeasonDishUpdate's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.GuestRequestCatalogUpdate. CatalogCode is declared NVarChar(10), while the
		/// guest request codes above use VarChar(10). Name and DisplayName are each declared 20
		/// Unicode characters long, and Comment 1000. LanguageId is passed along with the id and
		/// text, and no value is read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestCatalogUpdate")]
		public int GuestRequestCatalogUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestCatalogId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestCatalogId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CatalogCode", DbType="NVarChar(10)")] string catalogCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(20)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DisplayName", DbType="NVarChar(20)")] string displayName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Comment", DbType="NVarChar(1000)")] string comment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			// The six arguments follow the signature order.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestCatalogId, catalogCode, name, displayName, comment, languageId);
			// Returns the update procedure's integer return value.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps dbo.GuestRequestCatalogDelete, which takes only the catalog id. A null Guid? is
		/// sent to the procedure as NULL rather than rejected here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GuestRequestCatalogDelete")]
		public int GuestRequestCatalogDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GuestRequestCatalogId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> guestRequestCatalogId)
		{
			// The single argument binds to GuestRequestCatalogId.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), guestRequestCatalogId);
			// The return code is the caller's only sign of what the delete did, because no output
			// parameters are read.
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
