namespace VELTELIX.WXWebService
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IiMenuServiceClient : System.ServiceModel.ClientBase<IiMenuService>, IiMenuService {
		
		public IiMenuServiceClient() {
        }
		
		public IiMenuServiceClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
        }
		
		public IiMenuServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
        }
		
		public IiMenuServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
        }
		
		public IiMenuServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
        }
		
		public InvokeResultOrdersForPrint ListUnprintOrders() {
			return base.Channel.ListUnprintOrders();
		}
		
		public InvokeResultOrderItemsForPrint ListUnprintOrder(string orderId) {
			return base.Channel.ListUnprintOrder(orderId);
		}
		
		public InvokeResult SetOrderPrinted(string orderId) {
			return base.Channel.SetOrderPrinted(orderId);
		}
		
		public InvokeResultMenuBooks WxListAllMenus() {
			return base.Channel.WxListAllMenus();
		}
		
		public InvokeResult WxCookstyleAdd(string menuId, string name, string orderNo, string code) {
			return base.Channel.WxCookstyleAdd(menuId, name, orderNo, code);
		}
		
		public InvokeResult WxCuisinesAdd(string menuBookId, string cookStyleCode, string code, string name, string orderNo) {
			return base.Channel.WxCuisinesAdd(menuBookId, cookStyleCode, code, name, orderNo);
		}
		
		public InvokeResult WxCancelReasonAdd(string code, string name) {
			return base.Channel.WxCancelReasonAdd(code, name);
		}
		
		public InvokeResult WxTableAdd(string code, string name) {
			return base.Channel.WxTableAdd(code, name);
		}
		
		public InvokeResult WxGuestRequestAdd(string code, string name, string type) {
			return base.Channel.WxGuestRequestAdd(code, name, type);
		}
		
		public InvokeResult WxProductAdd(string menuBookId, string cookStyleCode, string cuisinesCode, string code, string name, string unitPrice, string unit, string isByWeight, string guestRequest, string orderNo) {
			return base.Channel.WxProductAdd(menuBookId, cookStyleCode, cuisinesCode, code, name, unitPrice, unit, isByWeight, guestRequest, orderNo);
		}
		
		public InvokeResult WxProductUpdateCodeByName(string code, string name, string unitPrice, string unit) {
			return base.Channel.WxProductUpdateCodeByName(code, name, unitPrice, unit);
		}
		
		public InvokeResult WxEvaluationClear() {
			return base.Channel.WxEvaluationClear();
		}
		
		public InvokeResult WxEvaluationAdd(string code, string name) {
			return base.Channel.WxEvaluationAdd(code, name);
		}
		
		public InvokeResult WxOrderEvaluationUpdate(string id) {
			return base.Channel.WxOrderEvaluationUpdate(id);
		}
		
		public InvokeResult WxEvaluationLevelAdd(string levelcode, string name, string code) {
			return base.Channel.WxEvaluationLevelAdd(levelcode, name, code);
		}
		
		public InvokeResultOrderEvaluation WxListUnSendEvaluation() {
			return base.Channel.WxListUnSendEvaluation();
		}
		
		public InvokeResult WxCookstyleUpdate(string menubookId, string scode) {
			return base.Channel.WxCookstyleUpdate(menubookId, scode);
		}
		
		public InvokeResult WxCookstyleList(string menubookId, string scode) {
			return base.Channel.WxCookstyleList(menubookId, scode);
		}
		
		public InvokeResult WxCuisinesUpdate(string menubookId, string scode, string styleCode) {
			return base.Channel.WxCuisinesUpdate(menubookId, scode, styleCode);
		}
		
		public InvokeResult WxCuisinesList(string menubookId, string scode, string styleCode) {
			return base.Channel.WxCuisinesList(menubookId, scode, styleCode);
		}
		
		public InvokeResult WxProductPriceAdd(string ProductNo, string priceCode, string unit, string unitPrice) {
			return base.Channel.WxProductPriceAdd(ProductNo, priceCode, unit, unitPrice);
		}
		
		public InvokeResult WxProductRecommendAdd(string ProductNo, string name) {
			return base.Channel.WxProductRecommendAdd(ProductNo, name);
		}
		
		public InvokeResult WxMenuAdd(string DepartmentId) {
			return base.Channel.WxMenuAdd(DepartmentId);
		}
		
		public viewDepartment[] WXListAllDepartment() {
			return base.Channel.WXListAllDepartment();
		}
		
		public InvokeResult WxProductUpdate(string departmentCode, string productNo, string productName, string DishPrice_BigPlate, string DishPrice_MiddlePlate, string DishPrice, string DishUnit, string DishStatus, string guestRequest) {
			return base.Channel.WxProductUpdate(departmentCode, productNo, productName, DishPrice_BigPlate, DishPrice_MiddlePlate, DishPrice, DishUnit, DishStatus, guestRequest);
		}
		
		public InvokeResult WxProductSpecClean(string productNo) {
			return base.Channel.WxProductSpecClean(productNo);
		}
		
		public InvokeResultTablesStatus TableBoxListStatus(string areaId, string udid) {
			return base.Channel.TableBoxListStatus(areaId, udid);
		}
		
		public InvokeResult WxTableUpdateStatus(string strResult) {
			return base.Channel.WxTableUpdateStatus(strResult);
		}
		
		public InvokeResultOrderDetail TableOrderCheck(string tableId, string udid) {
			return base.Channel.TableOrderCheck(tableId, udid);
		}
		
		public InvokeResult WxTableOrder(string strResult) {
			return base.Channel.WxTableOrder(strResult);
		}
		
		public InvokeResult WxTableOrderZhongRuan(string strResult) {
			return base.Channel.WxTableOrderZhongRuan(strResult);
		}
		
		public InvokeResult WxTableOrderAnXun(string strResult) {
			return base.Channel.WxTableOrderAnXun(strResult);
		}
		
		public InvokeResult WxTableOrderZPGD(string strResult) {
			return base.Channel.WxTableOrderZPGD(strResult);
		}
		
		public InvokeResult WxTableOrderKeMai(string strResult) {
			return base.Channel.WxTableOrderKeMai(strResult);
		}
		
		public InvokeResult WxTableUpdateStatusZhongRuan(string strResult) {
			return base.Channel.WxTableUpdateStatusZhongRuan(strResult);
		}
		
		public InvokeResultAOrder OemQianHengOrderQuery(string tableNo) {
			return base.Channel.OemQianHengOrderQuery(tableNo);
		}
		
		public InvokeResultProductStatus OemQianHengDishStatusQuery(string specDate) {
			return base.Channel.OemQianHengDishStatusQuery(specDate);
		}
		
		public InvokeResultPodTask PodTask(string taskId, string method, OrderTask task) {
			return base.Channel.PodTask(taskId, method, task);
		}
		
		public InvokeResult Socket_TableOrderCreate(Order order) {
			return base.Channel.Socket_TableOrderCreate(order);
		}
		
		public InvokeResultPreOrderCreate PreOrderCreate(PreOrder preOrder) {
			return base.Channel.PreOrderCreate(preOrder);
		}
		
		public InvokeResultPreOrderList PreOrderList(string mobile, string type, string date) {
			return base.Channel.PreOrderList(mobile, type, date);
		}
		
		public InvokeResultPreOrderLoad PreOrderLoad(string preOrderId) {
			return base.Channel.PreOrderLoad(preOrderId);
		}
		
		public InvokeResult PreOrderOperate(string preOrderId, string operate, string comment) {
			return base.Channel.PreOrderOperate(preOrderId, operate, comment);
		}
		
		public InvokeResultEvaluation ListEvaluation() {
			return base.Channel.ListEvaluation();
		}
		
		public InvokeResult OrderEvaluationAdd(OrderEvaluationList orderEvaluationList) {
			return base.Channel.OrderEvaluationAdd(orderEvaluationList);
		}

        public string AreYouReady()
        {
			return base.Channel.AreYouReady();
		}
		
		public MenuBook[] ListAllMenus(string udid) {
			return base.Channel.ListAllMenus(udid);
		}
		
		public MenuBook[] ListMenus(string udid, string language) {
			return base.Channel.ListMenus(udid, language);
		}
		
		public CookStyle[] ListAllCookStyles(string menuId) {
			return base.Channel.ListAllCookStyles(menuId);
		}
		
		public CookStyle[] ListCookStyles(string menuId, string language) {
			return base.Channel.ListCookStyles(menuId, language);
		}
		
		public Cuisines[] ListAllCuisinesByCookStyle(string cookStyleId) {
			return base.Channel.ListAllCuisinesByCookStyle(cookStyleId);
		}
		
		public Cuisines[] ListCuisinesByCookStyle(string cookStyleId, string language) {
			return base.Channel.ListCuisinesByCookStyle(cookStyleId, language);
		}
		
		public Dish[] ListDishesByCuisines(string cuisinesId, string language, string udid) {
			return base.Channel.ListDishesByCuisines(cuisinesId, language, udid);
		}
		
		public Dish[] ListDishesByCuisinesAllLanguage(string cuisinesId, string udid) {
			return base.Channel.ListDishesByCuisinesAllLanguage(cuisinesId, udid);
		}
		
		public Dish[] ListDishes(string language, string udid) {
			return base.Channel.ListDishes(language, udid);
		}
		
		public Dish[] ListRecommendDishes(string menubookid, string udid) {
			return base.Channel.ListRecommendDishes(menubookid, udid);
		}
		
		public Catalog[] ListCatalogs(string cuisinesId, string language) {
			return base.Channel.ListCatalogs(cuisinesId, language);
		}
		
		public Catalog[] ListCatalogsAllLanguage(string cuisinesId) {
			return base.Channel.ListCatalogsAllLanguage(cuisinesId);
		}
		
		public Dish[] ListDishesByCatalog(string cuisinesId, string language, string udid) {
			return base.Channel.ListDishesByCatalog(cuisinesId, language, udid);
		}
		
		public Dish[] ListDishesByCatalogAllLanguage(string cuisinesId, string udid) {
			return base.Channel.ListDishesByCatalogAllLanguage(cuisinesId, udid);
		}
		
		public InvokeResultProductPriceAndStatus ListProductsPriceAndStatus(string uuid) {
			return base.Channel.ListProductsPriceAndStatus(uuid);
		}
		
		public WelcomePage LoadWelcomePage(string iPadId) {
			return base.Channel.LoadWelcomePage(iPadId);
		}
		
		public string GetDepartmentId(string iPadId) {
			return base.Channel.GetDepartmentId(iPadId);
		}
		
		public Department GetDepartment(string iPadId) {
			return base.Channel.GetDepartment(iPadId);
		}
		
		public DocFile[] ListDocFiles() {
			return base.Channel.ListDocFiles();
		}
		
		public DocFile[] ListDocFilesEx(string udid) {
			return base.Channel.ListDocFilesEx(udid);
		}
		
		public bool DeviceAdd(string name, string type, string model, string version, string sn, string uuid) {
			return base.Channel.DeviceAdd(name, type, model, version, sn, uuid);
		}
		
		public bool DeviceAddEx(string name, string type, string model, string version, string sn, string uuid, string DepartmentId) {
			return base.Channel.DeviceAddEx(name, type, model, version, sn, uuid, DepartmentId);
		}
		
		public Area[] ListAreas(string iPadId) {
			return base.Channel.ListAreas(iPadId);
		}
		
		public Table[] ListAllTables(string areaId) {
			return base.Channel.ListAllTables(areaId);
		}
		
		public InvokeResultOldOrder GetTableLastOrder(string tableId, string udid) {
			return base.Channel.GetTableLastOrder(tableId, udid);
		}
		
		public ModifierList[] ListModifierList() {
			return base.Channel.ListModifierList();
		}
		
		public Modifier[] ListModifier(string modifierListId) {
			return base.Channel.ListModifier(modifierListId);
		}
		
		public InvokeResultCancelReasons ListCancelReason(string udid) {
			return base.Channel.ListCancelReason(udid);
		}
		
		public Employee SimpleLogin(string udid, string employeeNo, string password) {
			return base.Channel.SimpleLogin(udid, employeeNo, password);
		}
		
		public string SimpleOrderAddOnce(OrderDetail order) {
			return base.Channel.SimpleOrderAddOnce(order);
		}
		
		public InvokeResult SimpleLoginV2(string udid, string employeeNo, string password) {
			return base.Channel.SimpleLoginV2(udid, employeeNo, password);
		}
		
		public InvokeResultSendOrderWithError SimpleOrderAddOnceV2(OrderDetail order) {
			return base.Channel.SimpleOrderAddOnceV2(order);
		}
		
		public InvokeResult TableClear(string tableno) {
			return base.Channel.TableClear(tableno);
		}
		
		public InvokeResult TableOrderCreate(Order order) {
			return base.Channel.TableOrderCreate(order);
		}
		
		public InvokeResultOrder OrderNew(string employeeId, string tableId, string peopleNum, string iPadId, string language) {
			return base.Channel.OrderNew(employeeId, tableId, peopleNum, iPadId, language);
		}
		
		public InvokeResultOrder OrderNew2(string orderId, string employeeId, string tableId, string peopleNum, string iPadId, string language) {
			return base.Channel.OrderNew2(orderId, employeeId, tableId, peopleNum, iPadId, language);
		}
		
		public InvokeResult OrderChangeTable(string orderId, string tableId, string newTableId) {
			return base.Channel.OrderChangeTable(orderId, tableId, newTableId);
		}
		
		public InvokeResult OrderChangeGuestNum(string orderId, string guestNum) {
			return base.Channel.OrderChangeGuestNum(orderId, guestNum);
		}
		
		public bool OrderDelete(string orderId) {
			return base.Channel.OrderDelete(orderId);
		}
		
		public bool OrderFinish(string orderId) {
			return base.Channel.OrderFinish(orderId);
		}
		
		public bool OrderUpdate(string orderId, Order order) {
			return base.Channel.OrderUpdate(orderId, order);
		}
		
		public InvokeResult OrderDishAdd(OrderDish detail) {
			return base.Channel.OrderDishAdd(detail);
		}

        public InvokeResult OrderDishListAdd(OrderDish[] orderDishes,string orderId)
        {
			return base.Channel.OrderDishListAdd(orderDishes,orderId);
		}
		
		public bool OrderDishDelete(string orderId, string dishId, string batchNo) {
			return base.Channel.OrderDishDelete(orderId, dishId, batchNo);
		}
		
		public InvokeResult OrderDishUpdate(OrderDish detail) {
			return base.Channel.OrderDishUpdate(detail);
		}
		
		public bool EmployeeUpdatePassword(string employeeId, string oldPassword, string newPassword) {
			return base.Channel.EmployeeUpdatePassword(employeeId, oldPassword, newPassword);
		}
		
		public bool EmployeeUpdateConfirmCode(string employeeId, string confirmCode) {
			return base.Channel.EmployeeUpdateConfirmCode(employeeId, confirmCode);
		}

        public bool DepartmentRegister(string DepartmentId, string DepartmentName, string UserAccount, string UserPwdHash)
        {
			return base.Channel.DepartmentRegister(DepartmentId, DepartmentName, UserAccount, UserPwdHash);
		}
        
		public InvokeResultOrders ListUnsendOrders() {
			return base.Channel.ListUnsendOrders();
		}
		
		public InvokeResultOrderItems ListUnsendOrderItems(string billNo) {
			return base.Channel.ListUnsendOrderItems(billNo);
		}
		
		public InvokeResult SetUnsendOrderSentStatus(string billNo, string status, string comment) {
			return base.Channel.SetUnsendOrderSentStatus(billNo, status, comment);
		}
		
		public InvokeResultTask PdaTask(string taskId, string method, OrderTask task) {
			return base.Channel.PdaTask(taskId, method, task);
		}
		
		public InvokeResult PdaTaskSetStatus(string taskId, string status, string message, string reply) {
			return base.Channel.PdaTaskSetStatus(taskId, status, message, reply);
		}
		
		public InvokeResult PodTaskSetStatus(string taskId, string status, string message, string content, string reply) {
			return base.Channel.PodTaskSetStatus(taskId, status, message, content, reply);
		}
		
		public InvokeResultOperations ListUnprocessOperations() {
			return base.Channel.ListUnprocessOperations();
		}
		
		public Device DeviceLoad(string UDID) {
			return base.Channel.DeviceLoad(UDID);
		}
		
		public InvokeResultMenuBooks AirMenuListMenus(string restaurantNo, string language, string udid) {
			return base.Channel.AirMenuListMenus(restaurantNo, language, udid);
		}
		
		public InvokeResultMenuBook AirMenuLoadMenu(string menuId, string language, string udid) {
			return base.Channel.AirMenuLoadMenu(menuId, language, udid);
		}
		
		public InvokeResult AirMenuGetConfirmCode(string udid) {
			return base.Channel.AirMenuGetConfirmCode(udid);
		}
		
		public InvokeResultAOrders AirMenuListAirOrders(string udid) {
			return base.Channel.AirMenuListAirOrders(udid);
		}
		
		public InvokeResultAOrder AirMenuLoadAirOrder(string orderId, string udid) {
			return base.Channel.AirMenuLoadAirOrder(orderId, udid);
		}
		
		public InvokeResultAOrderStatus AirMenuGetAirOrderStatus(string orderId, string udid) {
			return base.Channel.AirMenuGetAirOrderStatus(orderId, udid);
		}
		
		public InvokeResult AirMenuOrderCreate(AOrderTemp orderData) {
			return base.Channel.AirMenuOrderCreate(orderData);
		}
	}
}
