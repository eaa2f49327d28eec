#pragma warning disable 1591

namespace iMenuInitData.WebService {
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebService.IiMenuService")]
    public interface IiMenuService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishList", ReplyAction="http://tempuri.org/IiMenuService/OrderDishListResponse")]
        OrderDish[] OrderDishList(string orderid);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderTask", ReplyAction="http://tempuri.org/IiMenuService/OrderTaskResponse")]
        bool OrderTask(string taskId, string method, OrderTask task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PdaTask", ReplyAction="http://tempuri.org/IiMenuService/PdaTaskResponse")]
        InvokeResultTask PdaTask(string taskId, string method, OrderTask task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/PdaTaskSetStatus", ReplyAction="http://tempuri.org/IiMenuService/PdaTaskSetStatusResponse")]
        InvokeResult PdaTaskSetStatus(string taskId, string status, string message, string reply);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OemLanvaRiaOrderQuery", ReplyAction="http://tempuri.org/IiMenuService/OemLanvaRiaOrderQueryResponse")]
        InvokeResultAOrder OemLanvaRiaOrderQuery(string tableNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OemLanvaRiaDishStatusQuery", ReplyAction="http://tempuri.org/IiMenuService/OemLanvaRiaDishStatusQueryResponse")]
        InvokeResultProductStatus OemLanvaRiaDishStatusQuery(string specDate);
        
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
        DocFile[] ListDocFilesEx(string RestaurantId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DeviceAdd", ReplyAction="http://tempuri.org/IiMenuService/DeviceAddResponse")]
        bool DeviceAdd(string name, string type, string model, string version, string sn, string uuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/DeviceAddEx", ReplyAction="http://tempuri.org/IiMenuService/DeviceAddExResponse")]
        bool DeviceAddEx(string name, string type, string model, string version, string sn, string uuid, string DepartmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAreas", ReplyAction="http://tempuri.org/IiMenuService/ListAreasResponse")]
        Area[] ListAreas(string iPadId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListAllTables", ReplyAction="http://tempuri.org/IiMenuService/ListAllTablesResponse")]
        Table[] ListAllTables(string areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/GetTableLastOrder", ReplyAction="http://tempuri.org/IiMenuService/GetTableLastOrderResponse")]
        InvokeResultOldOrder GetTableLastOrder(string tableId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListModifierList", ReplyAction="http://tempuri.org/IiMenuService/ListModifierListResponse")]
        ModifierList[] ListModifierList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListModifier", ReplyAction="http://tempuri.org/IiMenuService/ListModifierResponse")]
        Modifier[] ListModifier(string modifierListId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListCancelReason", ReplyAction="http://tempuri.org/IiMenuService/ListCancelReasonResponse")]
        InvokeResultCancelReasons ListCancelReason(string udid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleLogin", ReplyAction="http://tempuri.org/IiMenuService/SimpleLoginResponse")]
        InvokeResult SimpleLogin(string udid, string employeeNo, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListDishPrice", ReplyAction="http://tempuri.org/IiMenuService/ListDishPriceResponse")]
        DishPrice[] ListDishPrice();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/ListOrders", ReplyAction="http://tempuri.org/IiMenuService/ListOrdersResponse")]
        Order1[] ListOrders(string tableId);
        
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
        bool OrderUpdate(string orderId, Order1 order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishAdd", ReplyAction="http://tempuri.org/IiMenuService/OrderDishAddResponse")]
        InvokeResult OrderDishAdd(OrderDish detail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/SimpleOrderAddOnce", ReplyAction="http://tempuri.org/IiMenuService/SimpleOrderAddOnceResponse")]
        InvokeResultSendOrderWithError SimpleOrderAddOnce(OrderDetail order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IiMenuService/OrderDishListAdd", ReplyAction="http://tempuri.org/IiMenuService/OrderDishListAddResponse")]
        InvokeResult OrderDishListAdd(OrderDish[] orderDishes, string orderId);
    }
}

#pragma warning restore 1591
