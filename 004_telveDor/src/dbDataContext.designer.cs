#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="iMenuDeveloper")]
	public partial class dbDataContext : System.Data.Linq.DataContext
	{
        public dbDataContext() :
				base(global::telveDor.Properties.Settings.Default.iMenuDeveloperConnectionString5, mappingSource)
		{
		}
		
		public dbDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public dbDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public dbDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public dbDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
        
		public System.Data.Linq.Table<Employee> Employee
		{
			get
			{
				return this.GetTable<Employee>();
			}
		}
		
		public System.Data.Linq.Table<Ad> Ad
		{
			get
			{
				return this.GetTable<Ad>();
			}
		}
		
		public System.Data.Linq.Table<WelcomePhoto> WelcomePhoto
		{
			get
			{
				return this.GetTable<WelcomePhoto>();
			}
		}
		
		public System.Data.Linq.Table<Airhelp> Airhelp
		{
			get
			{
				return this.GetTable<Airhelp>();
			}
		}
		
		public System.Data.Linq.Table<AirOrder> AirOrder
		{
			get
			{
				return this.GetTable<AirOrder>();
			}
		}

        public System.Data.Linq.Table<AirOrderProduct> AirOrderProduct
		{
			get
			{
				return this.GetTable<AirOrderProduct>();
			}
		}
		
		public System.Data.Linq.Table<AirOrderReview> AirOrderReview
		{
			get
			{
				return this.GetTable<AirOrderReview>();
			}
		}
		
		public System.Data.Linq.Table<Area> Area
		{
			get
			{
				return this.GetTable<Area>();
			}
		}
		
		public System.Data.Linq.Table<CancelReason> CancelReason
		{
			get
			{
				return this.GetTable<CancelReason>();
			}
		}
		
		public System.Data.Linq.Table<Cigarette> Cigarette
		{
			get
			{
				return this.GetTable<Cigarette>();
			}
		}
		
		public System.Data.Linq.Table<ConfirmCode> ConfirmCode
		{
			get
			{
				return this.GetTable<ConfirmCode>();
			}
		}
		
		public System.Data.Linq.Table<CookStyle> CookStyle
		{
			get
			{
				return this.GetTable<CookStyle>();
			}
		}
		
		public System.Data.Linq.Table<CookStyleEx> CookStyleEx
		{
			get
			{
				return this.GetTable<CookStyleEx>();
			}
		}

        public System.Data.Linq.Table<CuisinesEx> CuisinesEx
		{
			get
			{
				return this.GetTable<CuisinesEx>();
			}
		}

        public System.Data.Linq.Table<CuisinesProduct> CuisinesProduct
		{
			get
			{
				return this.GetTable<CuisinesProduct>();
			}
		}

        public System.Data.Linq.Table<Department> Department
		{
			get
			{
				return this.GetTable<Department>();
			}
		}

        public System.Data.Linq.Table<DepartmentEx> DepartmentEx
		{
			get
			{
				return this.GetTable<DepartmentEx>();
			}
		}

        public System.Data.Linq.Table<DepartmentMenuBook> DepartmentMenuBook
		{
			get
			{
				return this.GetTable<DepartmentMenuBook>();
			}
		}

        public System.Data.Linq.Table<DeviceOnline> DeviceOnline
		{
			get
			{
				return this.GetTable<DeviceOnline>();
			}
		}
		
		public System.Data.Linq.Table<DeviceWelcomePage> DeviceWelcomePage
		{
			get
			{
				return this.GetTable<DeviceWelcomePage>();
			}
		}

        public System.Data.Linq.Table<Dish> Dish
		{
			get
			{
				return this.GetTable<Dish>();
			}
		}
		
		public System.Data.Linq.Table<Drink> Drink
		{
			get
			{
				return this.GetTable<Drink>();
			}
		}

        public System.Data.Linq.Table<FoodMode> FoodMode
		{
			get
			{
				return this.GetTable<FoodMode>();
			}
		}  
		
		public System.Data.Linq.Table<FoodModeList> FoodModeList
		{
			get
			{
				return this.GetTable<FoodModeList>();
			}
		}
		
		public System.Data.Linq.Table<GuestRequest> GuestRequest
		{
			get
			{
				return this.GetTable<GuestRequest>();
			}
		}
		
		public System.Data.Linq.Table<GuestRequestEx> GuestRequestEx
		{
			get
			{
				return this.GetTable<GuestRequestEx>();
			}
		}

        public System.Data.Linq.Table<HelpMessage> HelpMessage
		{
			get
			{
				return this.GetTable<HelpMessage>();
			}
		}
		
		public System.Data.Linq.Table<Language> Language
		{
			get
			{
				return this.GetTable<Language>();
			}
		}
		
		public System.Data.Linq.Table<MenuBook> MenuBook
		{
			get
			{
				return this.GetTable<MenuBook>();
			}
		}
		
		public System.Data.Linq.Table<MenuBookEx> MenuBookEx
		{
			get
			{
				return this.GetTable<MenuBookEx>();
			}
		}
		
		public System.Data.Linq.Table<ModeList> ModeList
		{
			get
			{
				return this.GetTable<ModeList>();
			}
		}
		
		public System.Data.Linq.Table<PictureSpecification> PictureSpecification
		{
			get
			{
				return this.GetTable<PictureSpecification>();
			}
		}
		
		public System.Data.Linq.Table<Product> Product
		{
			get
			{
				return this.GetTable<Product>();
			}
		}

        public System.Data.Linq.Table<ProductPhotos> ProductPhotos
		{
			get
			{
				return this.GetTable<ProductPhotos>();
			}
		}
		
		public System.Data.Linq.Table<ProductPicture> ProductPicture
		{
			get
			{
				return this.GetTable<ProductPicture>();
			}
		}
		
		public System.Data.Linq.Table<ProductSet> ProductSet
		{
			get
			{
				return this.GetTable<ProductSet>();
			}
		}
		
		public System.Data.Linq.Table<ProductTag> ProductTag
		{
			get
			{
				return this.GetTable<ProductTag>();
			}
		}
		
		public System.Data.Linq.Table<ProductType> ProductType
		{
			get
			{
				return this.GetTable<ProductType>();
			}
		}
		
		public System.Data.Linq.Table<SeasonDish> SeasonDish
		{
			get
			{
				return this.GetTable<SeasonDish>();
			}
		}
		
		public System.Data.Linq.Table<TableBox> TableBox
		{
			get
			{
				return this.GetTable<TableBox>();
			}
		}
		
		public System.Data.Linq.Table<Tag> Tag
		{
			get
			{
				return this.GetTable<Tag>();
			}
		}

        public System.Data.Linq.Table<WelcomePage> WelcomePage
		{
			get
			{
				return this.GetTable<WelcomePage>();
			}
		}
		
		public System.Data.Linq.Table<WelcomePagePhoto> WelcomePagePhoto
		{
			get
			{
				return this.GetTable<WelcomePagePhoto>();
			}
		}
		
		public System.Data.Linq.Table<viewCigarette> viewCigarette
		{
			get
			{
				return this.GetTable<viewCigarette>();
			}
		}
		
		public System.Data.Linq.Table<viewCookStyle> viewCookStyle
		{
			get
			{
				return this.GetTable<viewCookStyle>();
			}
		}
		
		public System.Data.Linq.Table<viewCookStyleJustChinese> viewCookStyleJustChinese
		{
			get
			{
				return this.GetTable<viewCookStyleJustChinese>();
			}
		}
		
		public System.Data.Linq.Table<UserRole> UserRole
		{
			get
			{
				return this.GetTable<UserRole>();
			}
		}

        public System.Data.Linq.Table<GuestRequestCatalog> GuestRequestCatalog
		{
			get
			{
				return this.GetTable<GuestRequestCatalog>();
			}
		}

        public System.Data.Linq.Table<GuestRequestCatalogEx> GuestRequestCatalogEx
		{
			get
			{
				return this.GetTable<GuestRequestCatalogEx>();
			}
		}

        public System.Data.Linq.Table<GuestRequestCatalogAssign> GuestRequestCatalogAssign
		{
			get
			{
				return this.GetTable<GuestRequestCatalogAssign>();
			}
		}

        public System.Data.Linq.Table<viewUserRole> viewUserRole
		{
			get
			{
				return this.GetTable<viewUserRole>();
			}
		}
		
		public System.Data.Linq.Table<viewDepartment> viewDepartment
		{
			get
			{
				return this.GetTable<viewDepartment>();
			}
		}
		
		public System.Data.Linq.Table<viewDepartmentCigarette> viewDepartmentCigarette
		{
			get
			{
				return this.GetTable<viewDepartmentCigarette>();
			}
		}

        public System.Data.Linq.Table<viewDepartmentDrink> viewDepartmentDrink
		{
			get
			{
				return this.GetTable<viewDepartmentDrink>();
			}
		}
		
		public System.Data.Linq.Table<ViewDepartmentMenuBook> ViewDepartmentMenuBook
		{
			get
			{
				return this.GetTable<ViewDepartmentMenuBook>();
			}
		}
		
		public System.Data.Linq.Table<viewDepartmentProductSet> viewDepartmentProductSet
		{
			get
			{
				return this.GetTable<viewDepartmentProductSet>();
			}
		}
		
		public System.Data.Linq.Table<viewDepartmentSeasonDish> viewDepartmentSeasonDish
		{
			get
			{
				return this.GetTable<viewDepartmentSeasonDish>();
			}
		}

        public System.Data.Linq.Table<viewDevice> viewDevice
		{
			get
			{
				return this.GetTable<viewDevice>();
			}
		}
		
		public System.Data.Linq.Table<viewDeviceOnline> viewDeviceOnline
		{
			get
			{
				return this.GetTable<viewDeviceOnline>();
			}
		}
		
		public System.Data.Linq.Table<viewDish> viewDish
		{
			get
			{
				return this.GetTable<viewDish>();
			}
		}

        public System.Data.Linq.Table<viewDishExtend> viewDishExtend
		{
			get
			{
				return this.GetTable<viewDishExtend>();
			}
		}

        public System.Data.Linq.Table<viewDrink> viewDrink
		{
			get
			{
				return this.GetTable<viewDrink>();
			}
		}

        public System.Data.Linq.Table<viewFoodModeList> viewFoodModeList
		{
			get
			{
				return this.GetTable<viewFoodModeList>();
			}
		}
		
		public System.Data.Linq.Table<viewGuestRequest> viewGuestRequest
		{
			get
			{
				return this.GetTable<viewGuestRequest>();
			}
		}
		
		public System.Data.Linq.Table<viewGuestRequestCatalog> viewGuestRequestCatalog
		{
			get
			{
				return this.GetTable<viewGuestRequestCatalog>();
			}
		}
		
		public System.Data.Linq.Table<viewGuestRequestCatalogAssign> viewGuestRequestCatalogAssign
		{
			get
			{
				return this.GetTable<viewGuestRequestCatalogAssign>();
			}
		}
		
		public System.Data.Linq.Table<ViewMenuBook> ViewMenuBook
		{
			get
			{
				return this.GetTable<ViewMenuBook>();
			}
		}
		
		public System.Data.Linq.Table<viewModuleItem> viewModuleItem
		{
			get
			{
				return this.GetTable<viewModuleItem>();
			}
		}
		
		public System.Data.Linq.Table<viewModuleItemPrivilege> viewModuleItemPrivilege
		{
			get
			{
				return this.GetTable<viewModuleItemPrivilege>();
			}
		}
		
		public System.Data.Linq.Table<viewProduct> viewProduct
		{
			get
			{
				return this.GetTable<viewProduct>();
			}
		}
		
		public System.Data.Linq.Table<viewProductDetail> viewProductDetail
		{
			get
			{
				return this.GetTable<viewProductDetail>();
			}
		}
		
		public System.Data.Linq.Table<viewProductSet> viewProductSet
		{
			get
			{
				return this.GetTable<viewProductSet>();
			}
		}
		
		public System.Data.Linq.Table<viewSeasonDish> viewSeasonDish
		{
			get
			{
				return this.GetTable<viewSeasonDish>();
			}
		}
		
		public System.Data.Linq.Table<viewCuisinesSeasonDish> viewCuisinesSeasonDish
		{
			get
			{
				return this.GetTable<viewCuisinesSeasonDish>();
			}
		}
		
		public System.Data.Linq.Table<viewCuisinesDrink> viewCuisinesDrink
		{
			get
			{
				return this.GetTable<viewCuisinesDrink>();
			}
		}
		
		public System.Data.Linq.Table<viewProductCuisines> viewProductCuisines
		{
			get
			{
				return this.GetTable<viewProductCuisines>();
			}
		}
		
		public System.Data.Linq.Table<viewOrder> viewOrder
		{
			get
			{
				return this.GetTable<viewOrder>();
			}
		}
		
		public System.Data.Linq.Table<OrderOperation> OrderOperation
		{
			get
			{
				return this.GetTable<OrderOperation>();
			}
		}
		
		public System.Data.Linq.Table<TableBoxUseHistory> TableBoxUseHistory
		{
			get
			{
				return this.GetTable<TableBoxUseHistory>();
			}
		}
		
		public System.Data.Linq.Table<viewAirOrderProduct> viewAirOrderProduct
		{
			get
			{
				return this.GetTable<viewAirOrderProduct>();
			}
		}
		
		public System.Data.Linq.Table<viewOrderDish> viewOrderDish
		{
			get
			{
				return this.GetTable<viewOrderDish>();
			}
		}
		
		public System.Data.Linq.Table<viewOrderDishChinese> viewOrderDishChinese
		{
			get
			{
				return this.GetTable<viewOrderDishChinese>();
			}
		}
		
		public System.Data.Linq.Table<viewDishChinese> viewDishChinese
		{
			get
			{
				return this.GetTable<viewDishChinese>();
			}
		}
		
		public System.Data.Linq.Table<PreOrder> PreOrder
		{
			get
			{
				return this.GetTable<PreOrder>();
			}
		}
		
		public System.Data.Linq.Table<PreOrderDish> PreOrderDish
		{
			get
			{
				return this.GetTable<PreOrderDish>();
			}
		}
		
		public System.Data.Linq.Table<Evaluation> Evaluation
		{
			get
			{
				return this.GetTable<Evaluation>();
			}
		}
		
		public System.Data.Linq.Table<EvaluationLevel> EvaluationLevel
		{
			get
			{
				return this.GetTable<EvaluationLevel>();
			}
		}
		
		public System.Data.Linq.Table<ViewOrderEvaluation> ViewOrderEvaluation
		{
			get
			{
				return this.GetTable<ViewOrderEvaluation>();
			}
		}
		
		public System.Data.Linq.Table<ViewDepartmentDish> ViewDepartmentDish
		{
			get
			{
				return this.GetTable<ViewDepartmentDish>();
			}
		}
		
		public System.Data.Linq.Table<viewCuisinesProduct> viewCuisinesProduct
		{
			get
			{
				return this.GetTable<viewCuisinesProduct>();
			}
		}
		
		public System.Data.Linq.Table<DepartmentProduct> DepartmentProduct
		{
			get
			{
				return this.GetTable<DepartmentProduct>();
			}
		}
		
		public System.Data.Linq.Table<ProductPrice> ProductPrice
		{
			get
			{
				return this.GetTable<ProductPrice>();
			}
		}
	
		public System.Data.Linq.Table<Cuisines> Cuisines
		{
			get
			{
				return this.GetTable<Cuisines>();
			}
		}
		
		public System.Data.Linq.Table<viewCuisines> viewCuisines
		{
			get
			{
				return this.GetTable<viewCuisines>();
			}
		}
		
		public System.Data.Linq.Table<ProductGuestRequest> ProductGuestRequest
		{
			get
			{
				return this.GetTable<ProductGuestRequest>();
			}
		}
		
		public System.Data.Linq.Table<OrderDish> OrderDish
		{
			get
			{
				return this.GetTable<OrderDish>();
			}
		}
		
		public System.Data.Linq.Table<viewOrderDishDevice> viewOrderDishDevice
		{
			get
			{
				return this.GetTable<viewOrderDishDevice>();
			}
		}
		
        public System.Data.Linq.Table<Order> Order
		{
			get
			{
				return this.GetTable<Order>();
			}
		}
		
		public System.Data.Linq.Table<Device> Device
		{
			get
			{
				return this.GetTable<Device>();
			}
		}

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EmployeeDelete")]
		public int EmployeeDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EmployeeUpdate")]
		public int EmployeeUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkNo", DbType="VarChar(10)")] string workNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Gender", DbType="NVarChar(1)")] string gender, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Title", DbType="NVarChar(100)")] string title, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PassHash", DbType="VarChar(32)")] string passHash, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(20)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ConfirmCode", DbType="VarChar(4)")] string confirmCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId, workNo, gender, title, passHash, name, confirmCode);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DepartmentDelete")]
		public int DepartmentDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), departmentID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationUpdateById")]
		public int PictureSpecificationUpdateById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")]  System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")]  System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NVarChar(200)")]  string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="No", DbType="Int")]  System.Nullable<int> no)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, height, width, summary, no);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationUpdate")]
		public int PictureSpecificationUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> pictureSpecificationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")] System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")] System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NVarChar(200)")] string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="No", DbType="Int")] System.Nullable<int> no)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), pictureSpecificationId, height, width, summary, no);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationDeleteById")]
		public int PictureSpecificationDeleteById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationDeleteBatchById")]
		public int PictureSpecificationDeleteBatchById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ids", DbType="VarChar(8000)")] string ids)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ids);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationDeleteBatch")]
		public int PictureSpecificationDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationIds", DbType="VarChar(8000)")] string pictureSpecificationIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), pictureSpecificationIds);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationDelete")]
		public int PictureSpecificationDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationId", DbType="UniqueIdentifier")] System.Nullable<System.Guid> pictureSpecificationId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), pictureSpecificationId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxDelete")]
		public int TableBoxDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> tableBoxID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxDeleteBatch")]
		public int TableBoxDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableBoxIDs", DbType="VarChar(8000)")] string tableBoxIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tableBoxIDs);
			return ((int)(result.ReturnValue));
		}

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxDeleteBatchByID")]
		public int TableBoxDeleteBatchByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IDs", DbType="VarChar(8000)")] string iDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iDs);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TableBoxDeleteByID")]
		public int TableBoxDeleteByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceDelete")]
		public int DeviceDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> deviceID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceID);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceDeleteBatch")]
		public int DeviceDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DeviceIDs", DbType="VarChar(8000)")] string deviceIDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), deviceIDs);
			return ((int)(result.ReturnValue));
		}

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceDeleteBatchByID")]
		public int DeviceDeleteBatchByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IDs", DbType="VarChar(8000)")] string iDs)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iDs);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeviceDeleteByID")]
		public int DeviceDeleteByID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageDelete")]
		public int LanguageDelete([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), languageId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageDeleteBatch")]
		public int LanguageDeleteBatch([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageIds", DbType="VarChar(8000)")] string languageIds)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), languageIds);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageDeleteBatchById")]
		public int LanguageDeleteBatchById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Ids", DbType="VarChar(8000)")] string ids)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ids);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageDeleteById")]
		public int LanguageDeleteById([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id", DbType="Int")] System.Nullable<int> id)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageUpdate")]
		public int LanguageUpdate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageFlag", DbType="Int")]  System.Nullable<int> languageFlag)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), languageId, name, languageFlag);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.LanguageAdd")]
		public int LanguageAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageId", DbType="VarChar(10)")] string languageId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")]  string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="LanguageFlag", DbType="Int")]  System.Nullable<int> languageFlag)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), languageId, name, languageFlag);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PictureSpecificationAdd")]
		public int PictureSpecificationAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PictureSpecificationId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> pictureSpecificationId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Height", DbType="Int")] System.Nullable<int> height, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Width", DbType="Int")] System.Nullable<int> width, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Summary", DbType="NVarChar(200)")]  string summary, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="No", DbType="Int")] System.Nullable<int> no)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), pictureSpecificationId, height, width, summary, no);
			pictureSpecificationId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.EmployeeAdd")]
		public int EmployeeAdd([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EmployeeId", DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> employeeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkNo", DbType="VarChar(10)")] string workNo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Gender", DbType="NVarChar(1)")]  string gender, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Title", DbType="NVarChar(100)")]  string title, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PassHash", DbType="VarChar(32)")]  string passHash, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(20)")]  string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ConfirmCode", DbType="VarChar(4)")]  string confirmCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DepartmentID", DbType="UniqueIdentifier")] System.Nullable<System.Guid> departmentID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), employeeId, workNo, gender, title, passHash, name, confirmCode, departmentID);
			employeeId = ((System.Nullable<System.Guid>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
