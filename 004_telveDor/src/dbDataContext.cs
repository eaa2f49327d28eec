/*
 * Calls SQL Server stored procedures through LINQ to SQL. Each public method in this part of the
 * partial dbDataContext is a thin wrapper: its FunctionAttribute names a dbo procedure, and its
 * ParameterAttributes give each argument's SQL name and type. Every wrapper follows the same path.
 * It passes its own MethodInfo and its arguments, in declaration order, to
 * DataContext.ExecuteMethodCall, which builds and runs the command from that metadata. Most
 * wrappers return the procedure's integer result, while EmployeeLoginWithUUID returns rows mapped
 * to Employee. Wrappers with a ref parameter copy the procedure's output value back into it after
 * the call, reading it by its position in the parameter list.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Reflection;
using System.Linq.Expressions;

#pragma warning disable 1591

namespace telveDor
{
	public partial class dbDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Runs dbo.ProductPhotosDelete with three identifiers. Each is a nullable Guid, so a
		/// caller may pass null, and LINQ to SQL sends it as a database NULL instead of refusing
		/// the call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPhotosDelete")]
		public int ProductPhotosDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPictureID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID)
		{
			// GetCurrentMethod lets ExecuteMethodCall read this method's FunctionAttribute and
			// ParameterAttributes at run time. The attribute Name strings, not the C# names,
			// decide which procedure and parameters are used, so renaming the method or its
			// parameters is harmless but editing those strings changes the call.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureID, departmentID, productID);
			// ReturnValue is typed as object, so the cast unboxes it to the procedure's integer
			// result. That value is handed straight to the caller and is not interpreted here.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only a product id; unlike ProductPhotosDelete, no department id is sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentProductDeleteBatch")]
		public int DepartmentProductDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId)
		{
			// The one-element argument list must stay in step with the single declared parameter,
			// since ExecuteMethodCall pairs values with parameters by position.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends the work number, password and device string as VarChar values of at most 10, 32
		/// and 40 characters, and returns the procedure's rows as Employee objects. The last
		/// parameter is in/out. Its ParameterAttribute has no Name, so LINQ to SQL takes the SQL
		/// parameter name from the C# parameter name iPadId.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EmployeeLoginWithUUID")]
		public ISingleResult<Employee> EmployeeLoginWithUUID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkNo", DbType="VarChar(10)")] string workNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Password", DbType="VarChar(32)")] string password, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UUID", DbType="VarChar(40)")] string uUID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> iPadId)
		{
			// iPadId goes in with whatever value the caller holds, which may be null, alongside
			// the three strings in declaration order.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), workNo, password, uUID, iPadId);
			// Index 3 is iPadId's position in the parameter list (workNo 0, password 1, uUID 2,
			// iPadId 3). Inserting a parameter before it would require changing this index, or the
			// wrong value would be read and the cast could fail.
			iPadId = ((System.Nullable<System.Guid>)(result.GetParameterValue(3)));
			// ISingleResult<Employee> is a single result set whose rows are materialised as
			// Employee using that type's mapping. Like other LINQ to SQL results, it can be
			// enumerated only once, so callers that need it twice must copy it into a list.
			return ((ISingleResult<Employee>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends cuisine, department and product identifiers with an order number, mapped to SQL
		/// Int, and an update status, mapped to TinyInt. The status must therefore fit in a byte,
		/// from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesProductAdd")]
		public int CuisinesProductAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateStatus", DbType="TinyInt")] System.Nullable<byte> updateStatus)
		{
			// The argument order here (cuisinesID, departmentID, productID, orderNo, updateStatus)
			// matches the signature, which is all ExecuteMethodCall relies on; the SQL names come
			// from the attributes.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesID, departmentID, productID, orderNo, updateStatus);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same three identifiers as the first three parameters of CuisinesProductAdd,
		/// without the order number or status.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesProductDelete")]
		public int CuisinesProductDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID)
		{
			// Each identifier may be null independently; all three are sent positionally.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesID, departmentID, productID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Unlike the Guid-keyed wrappers, this one keys on an Int id. The name is NVarChar(100),
		/// so it carries Unicode text of up to 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageUpdateById")]
		public int LanguageUpdateById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageFlag", DbType="Int")] System.Nullable<int> languageFlag)
		{
			// id, name and languageFlag are passed in the order declared above; languageFlag is a
			// plain Int here.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, name, languageFlag);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Passes nine values to dbo.ProductPictureAdd. productUrl is VarChar(100) while fileName
		/// is NVarChar(100), so only the file name is sent as Unicode text. fileSize is an Int and
		/// can hold sizes up to 2,147,483,647.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPictureAdd")]
		public int ProductPictureAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPictureID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> pictureSpecificationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductUrl", DbType="VarChar(100)")] string productUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileSize", DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileName", DbType="NVarChar(100)")] string fileName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageFlag", DbType="Int")] System.Nullable<int> languageFlag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID)
		{
			// The order of this array mirrors the nine declared parameters and ends with productID
			// and departmentID.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureID, pictureSpecificationId, productUrl, orderNo, fileSize, fileName, languageFlag, productID, departmentID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has the same first eight parameters as ProductPictureAdd but no department id, so a
		/// caller switching between the two must drop the last argument.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPictureUpdate")]
		public int ProductPictureUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPictureID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> pictureSpecificationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductUrl", DbType="VarChar(100)")] string productUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileSize", DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileName", DbType="NVarChar(100)")] string fileName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageFlag", DbType="Int")] System.Nullable<int> languageFlag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID)
		{
			// Eight positional arguments, with productID last, matching this method's own
			// signature.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureID, pictureSpecificationId, productUrl, orderNo, fileSize, fileName, languageFlag, productID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// departmentPrice is Decimal(10,2), meaning ten digits with two after the point, so the
		/// largest value it can hold is 99999999.99. saleStatus and relationshipType are TinyInt
		/// values from 0 to 255, and departmentRecommend is sent as a Bit.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentProductAdd")]
		public int DepartmentProductAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// The seven values follow the signature order, starting with productId and ending with
			// orderNo.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, departmentID, saleStatus, departmentPrice, departmentRecommend, relationshipType, orderNo);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes exactly the same seven parameters in the same order as DepartmentProductAdd, so
		/// the two calls differ only in which procedure runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentProductUpdate")]
		public int DepartmentProductUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// Argument order matches DepartmentProductAdd's, so the same list of values can be
			// reused for either call.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, departmentID, saleStatus, departmentPrice, departmentRecommend, relationshipType, orderNo);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends 21 values with productID as an in/out parameter: the caller's value goes in, and
		/// the procedure's value for it comes back through the ref argument. Specification,
		/// Package, Tar, Nicotine and CO are NVarChar(100) text. ProductNo is VarChar(10), and
		/// PriceDisplayColor is a fixed-length Char(6).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CigaretteAdd")]
		public int CigaretteAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Specification", DbType="NVarChar(100)")] string specification, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Package", DbType="NVarChar(100)")] string package, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Tar", DbType="NVarChar(100)")] string tar, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Nicotine", DbType="NVarChar(100)")] string nicotine, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CO", DbType="NVarChar(100)")] string cO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// With 21 positional arguments, swapping two of the same CLR type still compiles but
			// sends each value to the wrong SQL parameter. For example, salePrice and
			// departmentPrice are both decimal?.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, specification, package, tar, nicotine, cO, languageID, departmentID, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, orderNo);
			// Index 0 is productID, the first parameter. Whatever the procedure leaves in it,
			// possibly null, replaces the caller's value.
			productID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			// The return code is read after the output value has been copied back, so the caller
			// receives both.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Uses the same 21 parameters in the same order as CigaretteAdd, but productID is passed
		/// by value, so nothing is copied back to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CigaretteUpdate")]
		public int CigaretteUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Specification", DbType="NVarChar(100)")] string specification, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Package", DbType="NVarChar(100)")] string package, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Tar", DbType="NVarChar(100)")] string tar, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Nicotine", DbType="NVarChar(100)")] string nicotine, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CO", DbType="NVarChar(100)")] string cO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageID", DbType="VarChar(10)")] string languageID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// This array is identical to CigaretteAdd's, and its order must keep tracking this
			// method's signature.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID, name, specification, package, tar, nicotine, cO, languageID, departmentID, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, orderNo);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends 17 values with productId as in/out, as in CigaretteAdd. Here Name is VarChar(100),
		/// not NVarChar, so it is not sent as Unicode, while Summary is NVarChar(500).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductSetAdd")]
		public int ProductSetAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="VarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NVarChar(500)")] string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// productId comes first in the argument list, which is what makes index 0 correct
			// below.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, isRecommend, type, salePrice, productNo, productTypeId, departmentId, saleStatus, departmentPrice, departmentRecommend, relationshipType, languageId, name, summary, priceDisplayPosition, priceDisplayColor, orderNo);
			// GetParameterValue(0) reads productId back. Moving productId later in the signature
			// would shift this index.
			productId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same 17 values as ProductSetAdd but in a different order: relationshipType,
		/// languageId, name and summary come before saleStatus, departmentPrice,
		/// departmentRecommend and departmentID. Callers turning an Add call into an Update call
		/// must reorder their arguments, and productId is not ref here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductSetUpdate")]
		public int ProductSetUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsRecommend", DbType="Bit")] System.Nullable<bool> isRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(10,2)")] System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductNo", DbType="VarChar(10)")] string productNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="VarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NVarChar(500)")] string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SaleStatus", DbType="TinyInt")] System.Nullable<byte> saleStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentPrice", DbType="Decimal(10,2)")] System.Nullable<decimal> departmentPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentRecommend", DbType="Bit")] System.Nullable<bool> departmentRecommend, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayPosition", DbType="TinyInt")] System.Nullable<byte> priceDisplayPosition, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceDisplayColor", DbType="Char(6)")] string priceDisplayColor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNo", DbType="Int")] System.Nullable<int> orderNo)
		{
			// This array follows this method's own signature, not ProductSetAdd's, which is why
			// its order differs; the SQL parameter names still come from the attributes.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, isRecommend, type, salePrice, productNo, productTypeId, relationshipType, languageId, name, summary, saleStatus, departmentPrice, departmentRecommend, departmentID, priceDisplayPosition, priceDisplayColor, orderNo);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// foodModeID is in/out. modeValue is VarChar(10), and each of the three descriptions is
		/// NVarChar(100).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeAdd")]
		public int FoodModeAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeID", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> foodModeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeValue", DbType="VarChar(10)")] string modeValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			// The five values go in declaration order, with foodModeID first.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeID, modeValue, description1, description2, description3);
			// Index 0 reads back foodModeID, replacing the caller's value with the procedure's
			// output.
			foodModeID = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the identifiers as one VarChar(8000) string instead of a single Guid per call. The
		/// string is passed to the procedure unchanged, and values longer than 8000 characters do
		/// not fit the declared type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeDeleteBatch")]
		public int FoodModeDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeIDs", DbType="VarChar(8000)")] string foodModeIDs)
		{
			// The only argument is the raw string; any splitting of its contents happens outside
			// this method.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeIDs);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Single-Guid form of the delete, keyed the same way as FoodModeAdd and FoodModeUpdate.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeDelete")]
		public int FoodModeDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> foodModeID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same single-string shape as FoodModeDeleteBatch, but sent to a procedure whose SQL
		/// parameter is named IDs. The wrapper does not look at the string's contents.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeDeleteBatchByID")]
		public int FoodModeDeleteBatchByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IDs", DbType="VarChar(8000)")] string iDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iDs);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Int-keyed counterpart of FoodModeDelete, parallel to FoodModeUpdateByID.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeDeleteByID")]
		public int FoodModeDeleteByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			// iD may be null and is then sent as a database NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends a food mode id and a module list id, both Guids, in that order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeListAdd")]
		public int FoodModeListAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> foodModeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModuleListID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> moduleListID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeID, moduleListID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes only foodModeID, with no module list id, unlike FoodModeListAdd.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeListDelete")]
		public int FoodModeListDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> foodModeID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeID);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same five values as FoodModeAdd, but foodModeID is passed by value, so nothing
		/// is copied back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeUpdate")]
		public int FoodModeUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FoodModeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> foodModeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeValue", DbType="VarChar(10)")] string modeValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			// Argument order matches FoodModeAdd's, so the same values can be reused between the
			// two calls.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), foodModeID, modeValue, description1, description2, description3);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Keys on an Int id instead of a Guid; otherwise it sends the same four text values as
		/// FoodModeUpdate.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FoodModeUpdateByID")]
		public int FoodModeUpdateByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModeValue", DbType="VarChar(10)")] string modeValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description1", DbType="NVarChar(100)")] string description1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description2", DbType="NVarChar(100)")] string description2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Description3", DbType="NVarChar(100)")] string description3)
		{
			// iD replaces foodModeID as the first positional argument, and the rest follow in
			// signature order.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, modeValue, description1, description2, description3);
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
