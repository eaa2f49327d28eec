namespace VELTELIX.WXWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WXWebService.IiMenuService")]
    public interface IiMenuService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListUnprintOrders", ReplyAction="http://tempuri.org/IiMenuService/ListUnprintOrdersResponse")]
        InvokeResultOrdersForPrint ListUnprintOrders();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListUnprintOrder", ReplyAction="http://tempuri.org/IiMenuService/ListUnprintOrderResponse")]
        InvokeResultOrderItemsForPrint ListUnprintOrder(string orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SetOrderPrinted", ReplyAction="http://tempuri.org/IiMenuService/SetOrderPrintedResponse")]
        InvokeResult SetOrderPrinted(string orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxListAllMenus", ReplyAction="http://tempuri.org/IiMenuService/WxListAllMenusResponse")]
        InvokeResultMenuBooks WxListAllMenus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCookstyleAdd", ReplyAction="http://tempuri.org/IiMenuService/WxCookstyleAddResponse")]
        InvokeResult WxCookstyleAdd(string menuId, string name, string orderNo, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCuisinesAdd", ReplyAction="http://tempuri.org/IiMenuService/WxCuisinesAddResponse")]
        InvokeResult WxCuisinesAdd(string menuBookId, string cookStyleCode, string code, string name, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCancelReasonAdd", ReplyAction="http://tempuri.org/IiMenuService/WxCancelReasonAddResponse")]
        InvokeResult WxCancelReasonAdd(string code, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableAdd", ReplyAction="http://tempuri.org/IiMenuService/WxTableAddResponse")]
        InvokeResult WxTableAdd(string code, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxGuestRequestAdd", ReplyAction="http://tempuri.org/IiMenuService/WxGuestRequestAddResponse")]
        InvokeResult WxGuestRequestAdd(string code, string name, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductAdd", ReplyAction="http://tempuri.org/IiMenuService/WxProductAddResponse")]
        InvokeResult WxProductAdd(string menuBookId, string cookStyleCode, string cuisinesCode, string code, string name, string unitPrice, string unit, string isByWeight, string guestRequest, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductUpdateCodeByName", ReplyAction="http://tempuri.org/IiMenuService/WxProductUpdateCodeByNameResponse")]
        InvokeResult WxProductUpdateCodeByName(string code, string name, string unitPrice, string unit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxEvaluationClear", ReplyAction="http://tempuri.org/IiMenuService/WxEvaluationClearResponse")]
        InvokeResult WxEvaluationClear();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxEvaluationAdd", ReplyAction="http://tempuri.org/IiMenuService/WxEvaluationAddResponse")]
        InvokeResult WxEvaluationAdd(string code, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxOrderEvaluationUpdate", ReplyAction="http://tempuri.org/IiMenuService/WxOrderEvaluationUpdateResponse")]
        InvokeResult WxOrderEvaluationUpdate(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxEvaluationLevelAdd", ReplyAction="http://tempuri.org/IiMenuService/WxEvaluationLevelAddResponse")]
        InvokeResult WxEvaluationLevelAdd(string levelcode, string name, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxListUnSendEvaluation", ReplyAction="http://tempuri.org/IiMenuService/WxListUnSendEvaluationResponse")]
        InvokeResultOrderEvaluation WxListUnSendEvaluation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCookstyleUpdate", ReplyAction="http://tempuri.org/IiMenuService/WxCookstyleUpdateResponse")]
        InvokeResult WxCookstyleUpdate(string menubookId, string scode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCookstyleList", ReplyAction="http://tempuri.org/IiMenuService/WxCookstyleListResponse")]
        InvokeResult WxCookstyleList(string menubookId, string scode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCuisinesUpdate", ReplyAction="http://tempuri.org/IiMenuService/WxCuisinesUpdateResponse")]
        InvokeResult WxCuisinesUpdate(string menubookId, string scode, string styleCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxCuisinesList", ReplyAction="http://tempuri.org/IiMenuService/WxCuisinesListResponse")]
        InvokeResult WxCuisinesList(string menubookId, string scode, string styleCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductPriceAdd", ReplyAction="http://tempuri.org/IiMenuService/WxProductPriceAddResponse")]
        InvokeResult WxProductPriceAdd(string ProductNo, string priceCode, string unit, string unitPrice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductRecommendAdd", ReplyAction="http://tempuri.org/IiMenuService/WxProductRecommendAddResponse")]
        InvokeResult WxProductRecommendAdd(string ProductNo, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxMenuAdd", ReplyAction="http://tempuri.org/IiMenuService/WxMenuAddResponse")]
        InvokeResult WxMenuAdd(string DepartmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WXListAllDepartment", ReplyAction="http://tempuri.org/IiMenuService/WXListAllDepartmentResponse")]
        viewDepartment[] WXListAllDepartment();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductUpdate", ReplyAction="http://tempuri.org/IiMenuService/WxProductUpdateResponse")]
        InvokeResult WxProductUpdate(string departmentCode, string productNo, string productName, string DishPrice_BigPlate, string DishPrice_MiddlePlate, string DishPrice, string DishUnit, string DishStatus, string guestRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxProductSpecClean", ReplyAction="http://tempuri.org/IiMenuService/WxProductSpecCleanResponse")]
        InvokeResult WxProductSpecClean(string productNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/TableBoxListStatus", ReplyAction="http://tempuri.org/IiMenuService/TableBoxListStatusResponse")]
        InvokeResultTablesStatus TableBoxListStatus(string areaId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableUpdateStatus", ReplyAction="http://tempuri.org/IiMenuService/WxTableUpdateStatusResponse")]
        InvokeResult WxTableUpdateStatus(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/TableOrderCheck", ReplyAction="http://tempuri.org/IiMenuService/TableOrderCheckResponse")]
        InvokeResultOrderDetail TableOrderCheck(string tableId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableOrder", ReplyAction="http://tempuri.org/IiMenuService/WxTableOrderResponse")]
        InvokeResult WxTableOrder(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableOrderZhongRuan", ReplyAction="http://tempuri.org/IiMenuService/WxTableOrderZhongRuanResponse")]
        InvokeResult WxTableOrderZhongRuan(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableOrderAnXun", ReplyAction="http://tempuri.org/IiMenuService/WxTableOrderAnXunResponse")]
        InvokeResult WxTableOrderAnXun(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableOrderZPGD", ReplyAction="http://tempuri.org/IiMenuService/WxTableOrderZPGDResponse")]
        InvokeResult WxTableOrderZPGD(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableOrderKeMai", ReplyAction="http://tempuri.org/IiMenuService/WxTableOrderKeMaiResponse")]
        InvokeResult WxTableOrderKeMai(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/WxTableUpdateStatusZhongRuan", ReplyAction="http://tempuri.org/IiMenuService/WxTableUpdateStatusZhongRuanResponse")]
        InvokeResult WxTableUpdateStatusZhongRuan(string strResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OemQianHengOrderQuery", ReplyAction="http://tempuri.org/IiMenuService/OemQianHengOrderQueryResponse")]
        InvokeResultAOrder OemQianHengOrderQuery(string tableNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OemQianHengDishStatusQuery", ReplyAction="http://tempuri.org/IiMenuService/OemQianHengDishStatusQueryResponse")]
        InvokeResultProductStatus OemQianHengDishStatusQuery(string specDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PodTask", ReplyAction="http://tempuri.org/IiMenuService/PodTaskResponse")]
        InvokeResultPodTask PodTask(string taskId, string method, OrderTask task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/Socket_TableOrderCreate", ReplyAction="http://tempuri.org/IiMenuService/Socket_TableOrderCreateResponse")]
        InvokeResult Socket_TableOrderCreate(Order order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PreOrderCreate", ReplyAction="http://tempuri.org/IiMenuService/PreOrderCreateResponse")]
        InvokeResultPreOrderCreate PreOrderCreate(PreOrder preOrder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PreOrderList", ReplyAction="http://tempuri.org/IiMenuService/PreOrderListResponse")]
        InvokeResultPreOrderList PreOrderList(string mobile, string type, string date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PreOrderLoad", ReplyAction="http://tempuri.org/IiMenuService/PreOrderLoadResponse")]
        InvokeResultPreOrderLoad PreOrderLoad(string preOrderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PreOrderOperate", ReplyAction="http://tempuri.org/IiMenuService/PreOrderOperateResponse")]
        InvokeResult PreOrderOperate(string preOrderId, string operate, string comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListEvaluation", ReplyAction="http://tempuri.org/IiMenuService/ListEvaluationResponse")]
        InvokeResultEvaluation ListEvaluation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderEvaluationAdd", ReplyAction="http://tempuri.org/IiMenuService/OrderEvaluationAddResponse")]
        InvokeResult OrderEvaluationAdd(OrderEvaluationList orderEvaluationList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AreYouReady", ReplyAction="http://tempuri.org/IiMenuService/AreYouReadyResponse")]
        string AreYouReady();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAllMenus", ReplyAction="http://tempuri.org/IiMenuService/ListAllMenusResponse")]
        MenuBook[] ListAllMenus(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListMenus", ReplyAction="http://tempuri.org/IiMenuService/ListMenusResponse")]
        MenuBook[] ListMenus(string udid, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAllCookStyles", ReplyAction="http://tempuri.org/IiMenuService/ListAllCookStylesResponse")]
        CookStyle[] ListAllCookStyles(string menuId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCookStyles", ReplyAction="http://tempuri.org/IiMenuService/ListCookStylesResponse")]
        CookStyle[] ListCookStyles(string menuId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAllCuisinesByCookStyle", ReplyAction="http://tempuri.org/IiMenuService/ListAllCuisinesByCookStyleResponse")]
        Cuisines[] ListAllCuisinesByCookStyle(string cookStyleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCuisinesByCookStyle", ReplyAction="http://tempuri.org/IiMenuService/ListCuisinesByCookStyleResponse")]
        Cuisines[] ListCuisinesByCookStyle(string cookStyleId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishesByCuisines", ReplyAction="http://tempuri.org/IiMenuService/ListDishesByCuisinesResponse")]
        Dish[] ListDishesByCuisines(string cuisinesId, string language, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishesByCuisinesAllLanguage", ReplyAction="http://tempuri.org/IiMenuService/ListDishesByCuisinesAllLanguageResponse")]
        Dish[] ListDishesByCuisinesAllLanguage(string cuisinesId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishes", ReplyAction="http://tempuri.org/IiMenuService/ListDishesResponse")]
        Dish[] ListDishes(string language, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListRecommendDishes", ReplyAction="http://tempuri.org/IiMenuService/ListRecommendDishesResponse")]
        Dish[] ListRecommendDishes(string menubookid, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCatalogs", ReplyAction="http://tempuri.org/IiMenuService/ListCatalogsResponse")]
        Catalog[] ListCatalogs(string cuisinesId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCatalogsAllLanguage", ReplyAction="http://tempuri.org/IiMenuService/ListCatalogsAllLanguageResponse")]
        Catalog[] ListCatalogsAllLanguage(string cuisinesId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishesByCatalog", ReplyAction="http://tempuri.org/IiMenuService/ListDishesByCatalogResponse")]
        Dish[] ListDishesByCatalog(string cuisinesId, string language, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishesByCatalogAllLanguage", ReplyAction="http://tempuri.org/IiMenuService/ListDishesByCatalogAllLanguageResponse")]
        Dish[] ListDishesByCatalogAllLanguage(string cuisinesId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListProductsPriceAndStatus", ReplyAction="http://tempuri.org/IiMenuService/ListProductsPriceAndStatusResponse")]
        InvokeResultProductPriceAndStatus ListProductsPriceAndStatus(string uuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/LoadWelcomePage", ReplyAction="http://tempuri.org/IiMenuService/LoadWelcomePageResponse")]
        WelcomePage LoadWelcomePage(string iPadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/GetDepartmentId", ReplyAction="http://tempuri.org/IiMenuService/GetDepartmentIdResponse")]
        string GetDepartmentId(string iPadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/GetDepartment", ReplyAction="http://tempuri.org/IiMenuService/GetDepartmentResponse")]
        Department GetDepartment(string iPadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDocFiles", ReplyAction="http://tempuri.org/IiMenuService/ListDocFilesResponse")]
        DocFile[] ListDocFiles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDocFilesEx", ReplyAction="http://tempuri.org/IiMenuService/ListDocFilesExResponse")]
        DocFile[] ListDocFilesEx(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DeviceAdd", ReplyAction="http://tempuri.org/IiMenuService/DeviceAddResponse")]
        bool DeviceAdd(string name, string type, string model, string version, string sn, string uuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DeviceAddEx", ReplyAction="http://tempuri.org/IiMenuService/DeviceAddExResponse")]
        bool DeviceAddEx(string name, string type, string model, string version, string sn, string uuid, string DepartmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAreas", ReplyAction="http://tempuri.org/IiMenuService/ListAreasResponse")]
        Area[] ListAreas(string iPadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAllTables", ReplyAction="http://tempuri.org/IiMenuService/ListAllTablesResponse")]
        Table[] ListAllTables(string areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/GetTableLastOrder", ReplyAction="http://tempuri.org/IiMenuService/GetTableLastOrderResponse")]
        InvokeResultOldOrder GetTableLastOrder(string tableId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListModifierList", ReplyAction="http://tempuri.org/IiMenuService/ListModifierListResponse")]
        ModifierList[] ListModifierList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListModifier", ReplyAction="http://tempuri.org/IiMenuService/ListModifierResponse")]
        Modifier[] ListModifier(string modifierListId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCancelReason", ReplyAction="http://tempuri.org/IiMenuService/ListCancelReasonResponse")]
        InvokeResultCancelReasons ListCancelReason(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleLogin", ReplyAction="http://tempuri.org/IiMenuService/SimpleLoginResponse")]
        Employee SimpleLogin(string udid, string employeeNo, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleOrderAddOnce", ReplyAction="http://tempuri.org/IiMenuService/SimpleOrderAddOnceResponse")]
        string SimpleOrderAddOnce(OrderDetail order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleLoginV2", ReplyAction="http://tempuri.org/IiMenuService/SimpleLoginV2Response")]
        InvokeResult SimpleLoginV2(string udid, string employeeNo, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleOrderAddOnceV2", ReplyAction="http://tempuri.org/IiMenuService/SimpleOrderAddOnceV2Response")]
        InvokeResultSendOrderWithError SimpleOrderAddOnceV2(OrderDetail order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/TableClear", ReplyAction="http://tempuri.org/IiMenuService/TableClearResponse")]
        InvokeResult TableClear(string tableno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/TableOrderCreate", ReplyAction="http://tempuri.org/IiMenuService/TableOrderCreateResponse")]
        InvokeResult TableOrderCreate(Order order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderNew", ReplyAction="http://tempuri.org/IiMenuService/OrderNewResponse")]
        InvokeResultOrder OrderNew(string employeeId, string tableId, string peopleNum, string iPadId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderNew2", ReplyAction="http://tempuri.org/IiMenuService/OrderNew2Response")]
        InvokeResultOrder OrderNew2(string orderId, string employeeId, string tableId, string peopleNum, string iPadId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderChangeTable", ReplyAction="http://tempuri.org/IiMenuService/OrderChangeTableResponse")]
        InvokeResult OrderChangeTable(string orderId, string tableId, string newTableId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderChangeGuestNum", ReplyAction="http://tempuri.org/IiMenuService/OrderChangeGuestNumResponse")]
        InvokeResult OrderChangeGuestNum(string orderId, string guestNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDelete", ReplyAction="http://tempuri.org/IiMenuService/OrderDeleteResponse")]
        bool OrderDelete(string orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderFinish", ReplyAction="http://tempuri.org/IiMenuService/OrderFinishResponse")]
        bool OrderFinish(string orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderUpdate", ReplyAction="http://tempuri.org/IiMenuService/OrderUpdateResponse")]
        bool OrderUpdate(string orderId, Order order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishAdd", ReplyAction="http://tempuri.org/IiMenuService/OrderDishAddResponse")]
        InvokeResult OrderDishAdd(OrderDish detail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishListAdd", ReplyAction="http://tempuri.org/IiMenuService/OrderDishListAddResponse")]
        InvokeResult OrderDishListAdd(OrderDish[] orderDishes, string orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishDelete", ReplyAction="http://tempuri.org/IiMenuService/OrderDishDeleteResponse")]
        bool OrderDishDelete(string orderId, string dishId, string batchNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishUpdate", ReplyAction="http://tempuri.org/IiMenuService/OrderDishUpdateResponse")]
        InvokeResult OrderDishUpdate(OrderDish detail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/EmployeeUpdatePassword", ReplyAction="http://tempuri.org/IiMenuService/EmployeeUpdatePasswordResponse")]
        bool EmployeeUpdatePassword(string employeeId, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/EmployeeUpdateConfirmCode", ReplyAction="http://tempuri.org/IiMenuService/EmployeeUpdateConfirmCodeResponse")]
        bool EmployeeUpdateConfirmCode(string employeeId, string confirmCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DepartmentRegister", ReplyAction="http://tempuri.org/IiMenuService/DepartmentRegisterResponse")]
        bool DepartmentRegister(string DepartmentId, string DepartmentName, string UserAccount, string UserPwdHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListUnsendOrders", ReplyAction="http://tempuri.org/IiMenuService/ListUnsendOrdersResponse")]
        InvokeResultOrders ListUnsendOrders();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListUnsendOrderItems", ReplyAction="http://tempuri.org/IiMenuService/ListUnsendOrderItemsResponse")]
        InvokeResultOrderItems ListUnsendOrderItems(string billNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SetUnsendOrderSentStatus", ReplyAction="http://tempuri.org/IiMenuService/SetUnsendOrderSentStatusResponse")]
        InvokeResult SetUnsendOrderSentStatus(string billNo, string status, string comment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PdaTask", ReplyAction="http://tempuri.org/IiMenuService/PdaTaskResponse")]
        InvokeResultTask PdaTask(string taskId, string method, OrderTask task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PdaTaskSetStatus", ReplyAction="http://tempuri.org/IiMenuService/PdaTaskSetStatusResponse")]
        InvokeResult PdaTaskSetStatus(string taskId, string status, string message, string reply);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PodTaskSetStatus", ReplyAction="http://tempuri.org/IiMenuService/PodTaskSetStatusResponse")]
        InvokeResult PodTaskSetStatus(string taskId, string status, string message, string content, string reply);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListUnprocessOperations", ReplyAction="http://tempuri.org/IiMenuService/ListUnprocessOperationsResponse")]
        InvokeResultOperations ListUnprocessOperations();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DeviceLoad", ReplyAction="http://tempuri.org/IiMenuService/DeviceLoadResponse")]
        Device DeviceLoad(string UDID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuListMenus", ReplyAction="http://tempuri.org/IiMenuService/AirMenuListMenusResponse")]
        InvokeResultMenuBooks AirMenuListMenus(string restaurantNo, string language, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuLoadMenu", ReplyAction="http://tempuri.org/IiMenuService/AirMenuLoadMenuResponse")]
        InvokeResultMenuBook AirMenuLoadMenu(string menuId, string language, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuGetConfirmCode", ReplyAction="http://tempuri.org/IiMenuService/AirMenuGetConfirmCodeResponse")]
        InvokeResult AirMenuGetConfirmCode(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuListAirOrders", ReplyAction="http://tempuri.org/IiMenuService/AirMenuListAirOrdersResponse")]
        InvokeResultAOrders AirMenuListAirOrders(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuLoadAirOrder", ReplyAction="http://tempuri.org/IiMenuService/AirMenuLoadAirOrderResponse")]
        InvokeResultAOrder AirMenuLoadAirOrder(string orderId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuGetAirOrderStatus", ReplyAction="http://tempuri.org/IiMenuService/AirMenuGetAirOrderStatusResponse")]
        InvokeResultAOrderStatus AirMenuGetAirOrderStatus(string orderId, string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/AirMenuOrderCreate", ReplyAction="http://tempuri.org/IiMenuService/AirMenuOrderCreateResponse")]
        InvokeResult AirMenuOrderCreate(AOrderTemp orderData);
    }
}
