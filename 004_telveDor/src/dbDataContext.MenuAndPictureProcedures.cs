/*
 * Maps SQL Server stored procedures onto methods of the LINQ to SQL data context. They cover
 * deletes for products, cook styles, cuisines, menu books, product pictures and welcome photos;
 * links between departments, devices, menu books and products; and welcome photo add and update.
 * Each FunctionAttribute names the procedure, and each ParameterAttribute gives the SQL parameter
 * name and type. A method body passes its own MethodInfo and its arguments to ExecuteMethodCall,
 * which reads those attributes to build the call, and the ReturnValue object is then unboxed to
 * int.
 */
#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Stored procedures that the business classes call and no other dbDataContext piece maps.
	/// Each returns the procedure's return value, 0 meaning success.
	/// </summary>
	public partial class dbDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Single delete by GUID key. Every parameter in these wrappers is Nullable, so passing
		/// null sends SQL NULL to the procedure rather than a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductDelete")]
		public int ProductDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID)
		{
			// MethodInfo.GetCurrentMethod returns this very method, so ExecuteMethodCall finds the
			// attributes above. The arguments are matched to the declared parameters by position,
			// so they must follow the signature's order.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productID);
			// ReturnValue holds the procedure's RETURN value boxed as object; the cast unboxes it.
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Batch form of ProductDelete: one string carries many ids and is passed through
		/// unchanged, so its separator and format are whatever the procedure parses. VarChar(8000)
		/// bounds the list. If the ids were 36-character GUID strings with one-character
		/// separators, 216 would fit (216 * 36 + 215 = 7991), while a 217th would reach 8028.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductDeleteBatch")]
		public int ProductDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductIDs", DbType="VarChar(8000)")] string productIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productIDs);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The same single-key and batch pair as the product deletes, here for cook styles.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CookStyleDelete")]
		public int CookStyleDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cookStyleID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cookStyleID);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CookStyleDeleteBatch")]
		public int CookStyleDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CookStyleIDs", DbType="VarChar(8000)")] string cookStyleIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cookStyleIDs);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Cuisine deletes follow the same pattern: a nullable GUID for one row, a VarChar(8000)
		/// string for many.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesDelete")]
		public int CuisinesDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> cuisinesID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesID);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CuisinesDeleteBatch")]
		public int CuisinesDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CuisinesIDs", DbType="VarChar(8000)")] string cuisinesIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cuisinesIDs);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// RelationshipType is a nullable TinyInt, so it carries a value from 0 to 255, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentMenuBookAdd")]
		public int DepartmentMenuBookAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RelationshipType", DbType="TinyInt")] System.Nullable<byte> relationshipType)
		{
			// departmentId, menuBookId and relationshipType are handed over in declared order.
			// Adding a parameter means adding it both to the signature and to this argument list.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentId, menuBookId, relationshipType);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes only the two keys, not the RelationshipType given to DepartmentMenuBookAdd.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentMenuBookDelete")]
		public int DepartmentMenuBookDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentId, menuBookId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes productId first and departmentID second, the reverse of the department-first order
		/// used by the menu book methods. Swapping them at a call site still compiles, because both
		/// are Guid?.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentProductDelete")]
		public int DepartmentProductDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, departmentID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Same argument order and types as DepartmentProductDelete; only the procedure name
		/// differs, so the two are easy to confuse.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentProductUpdateStatus")]
		public int DepartmentProductUpdateStatus([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productId, departmentID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Device first and page second, both here and in DeviceWelcomePageDelete.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceWelcomePageAdd")]
		public int DeviceWelcomePageAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceId, welcomePageId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceWelcomePageDelete")]
		public int DeviceWelcomePageDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceId, welcomePageId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Menu books can be deleted by GUID key, by int Id, or in batches of either. Callers must
		/// pick the form that matches the key they hold, since the ById methods take the int rather
		/// than the GUID.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookDelete")]
		public int MenuBookDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> menuBookId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookDeleteBatch")]
		public int MenuBookDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MenuBookIds", DbType="VarChar(8000)")] string menuBookIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), menuBookIds);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The batch counterpart of MenuBookDeleteById, taking its ids as one VarChar(8000) string.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookDeleteBatchById")]
		public int MenuBookDeleteBatchById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ids", DbType="VarChar(8000)")] string ids)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ids);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.MenuBookDeleteById")]
		public int MenuBookDeleteById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Passes the picture, department and product GUIDs in that order. All three share the type
		/// Guid?, so the compiler does not catch a swapped argument.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPhotosAdd")]
		public int ProductPhotosAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPictureID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureID, departmentID, productID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Product pictures are deleted either singly by GUID or through a VarChar(8000) list.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPictureDelete")]
		public int ProductPictureDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productPictureID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureID);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductPictureDeleteBatch")]
		public int ProductPictureDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductPictureIDs", DbType="VarChar(8000)")] string productPictureIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productPictureIDs);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ProductTypeDelete")]
		public int ProductTypeDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductTypeID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> productTypeID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productTypeID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends one page GUID together with a string of photo ids. The list passes through as is,
		/// so an empty string reaches the procedure as an empty string, and null reaches it as SQL
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePageSetPhoto")]
		public int WelcomePageSetPhoto([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePageId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePhotoIds", DbType="VarChar(8000)")] string welcomePhotoIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePageId, welcomePhotoIds);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the photo GUID and the image details: ImgUrl up to NVarChar(250), Height, Width
		/// and FileSize as nullable ints, and FirstName up to NVarChar(500).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoAdd")]
		public int WelcomePhotoAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePhotoId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePhotoId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ImgUrl", DbType="NVarChar(250)")] string imgUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")] System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")] System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileSize", DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstName", DbType="NVarChar(500)")] string firstName)
		{
			// ExecuteMethodCall receives the six values in signature order. Reordering this list
			// without changing the signature would, for example, send height as width.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePhotoId, imgUrl, height, width, fileSize, firstName);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The same six parameters as WelcomePhotoAdd, in the same order, keyed by the photo GUID.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoUpdate")]
		public int WelcomePhotoUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePhotoId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePhotoId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ImgUrl", DbType="NVarChar(250)")] string imgUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")] System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")] System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileSize", DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstName", DbType="NVarChar(500)")] string firstName)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePhotoId, imgUrl, height, width, fileSize, firstName);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Identical to WelcomePhotoUpdate, except that the row is identified by its int Id rather
		/// than its GUID.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoUpdateById")]
		public int WelcomePhotoUpdateById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ImgUrl", DbType="NVarChar(250)")] string imgUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")] System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")] System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FileSize", DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FirstName", DbType="NVarChar(500)")] string firstName)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, imgUrl, height, width, fileSize, firstName);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Welcome photo deletes come in four forms: by GUID, by int Id, and as a VarChar(8000)
		/// list of either.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoDelete")]
		public int WelcomePhotoDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePhotoId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> welcomePhotoId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePhotoId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoDeleteById")]
		public int WelcomePhotoDeleteById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoDeleteBatch")]
		public int WelcomePhotoDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WelcomePhotoIds", DbType="VarChar(8000)")] string welcomePhotoIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), welcomePhotoIds);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// This list names rows by int Id, whereas WelcomePhotoDeleteBatch takes WelcomePhotoIds.
		/// Passing one kind of list to the other call is not caught in C#, because both parameters
		/// are strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.WelcomePhotoDeleteBatchById")]
		public int WelcomePhotoDeleteBatchById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ids", DbType="VarChar(8000)")] string ids)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ids);
			return ((int)(result.ReturnValue));
		}

	}
}
#pragma warning restore 1591
