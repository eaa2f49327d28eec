/*
 * Declares the JSON-over-HTTP surface of a WCF service that lists menus, cook styles, cuisines,
 * catalogs and dishes and manages devices, departments, tables, employees, orders, kitchen and
 * print queues, tasks, pre-orders and evaluations. Each operation is mapped by a UriTemplate to a
 * path and an HTTP verb. Path variables bind to method parameters by name, not by position, and
 * every one of them is a string because WCF binds path segments only to string parameters, so
 * counts, prices and flags arrive as text. A parameter that is not named in the template is read
 * from the JSON request body. Routes that share a prefix are told apart by segment count, literal
 * segments and verb, so a new route must not repeat an existing shape for the same verb.
 */
using System;
using System.Collections.Generic;
using telveDor;
using System.ServiceModel;
using System.ServiceModel.Web;
namespace iMenuWcfService
{
    /// <summary>
    /// The WebGet and WebInvoke attributes on these operations only take effect on an endpoint that
    /// uses WCF's web HTTP behavior; there the ResponseFormat setting makes every return value,
    /// including plain bool and string results, serialize as JSON.
    /// </summary>
    [ServiceContract]//契约
    public interface IiMenuService
    {
        /// <summary>
        /// Maps to the fixed path Ready with no path variables and no body, so it needs no device
        /// id or other key; the string it returns is written as a JSON string literal.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Ready", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string AreYouReady();

        //菜谱相关------------------------
        [OperationContract]
        [WebGet(UriTemplate = "Menus/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<MenuBook> ListAllMenus(string udid);
        /// <summary>
        /// Shares the Menus prefix with ListAllMenus but adds a segment, so Menus/dev1 is routed to
        /// ListAllMenus and Menus/dev1/en here, binding udid=dev1 and language=en.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Menus/{udid}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<MenuBook> ListMenus(string udid,string language);
        /// <summary>
        /// The two-segment CookStyles route; a three-segment request with a trailing language goes
        /// to ListCookStyles instead.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CookStyles/{menuId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<CookStyle> ListAllCookStyles(string menuId);
        /// <summary>
        /// CookStyles/12/en binds menuId to the text "12" and language to "en"; the id is never
        /// parsed at this layer.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CookStyles/{menuId}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<CookStyle> ListCookStyles(string menuId,string language);
        /// <summary>
        /// Keyed by cook style rather than by menu; omitting the language segment is what separates
        /// it from ListCuisinesByCookStyle below.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Cuisines/{cookStyleId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Cuisines> ListAllCuisinesByCookStyle(string cookStyleId);
        /// <summary>
        /// Three-segment form of the Cuisines route, with the language last as in the other
        /// language-specific listings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Cuisines/{cookStyleId}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Cuisines> ListCuisinesByCookStyle(string cookStyleId,string language);

        /// <summary>
        /// Uses its own literal, DishesAll, so its two variables, cuisinesId then udid, do not
        /// share a shape with Dishes/{language}/{udid}, which also has three segments.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DishesAll/{cuisinesId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListDishesByCuisinesAllLanguage(string cuisinesId, string udid);
        /// <summary>
        /// Here the first variable is a language, not a cuisines id: Dishes/en/dev1 binds
        /// language=en and udid=dev1.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Dishes/{language}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListDishes(string language, string udid);
        /// <summary>
        /// Four segments, the same count as ListDishesByCuisines and
        /// ListDishesByCatalogAllLanguage; the literal Recommend in the second position marks this
        /// shape, and it is keyed by menu book rather than by cuisines.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Dishes/Recommend/{menubookid}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListRecommendDishes(string menubookid, string udid);

        /// <summary>
        /// Both catalog routes take the cuisines id first; a request carrying a language segment
        /// lands here, one without it in ListCatalogsAllLanguage.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Catalogs/{cuisinesId}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Catalog> ListCatalogs(string cuisinesId,string language);
        /// <summary>
        /// Single-variable form: Catalogs/7 binds cuisinesId to "7".
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Catalogs/{cuisinesId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Catalog> ListCatalogsAllLanguage(string cuisinesId);

        /// <summary>
        /// Obsolete only makes C# code that calls this interface member produce a compiler warning;
        /// the operation stays in the contract and its five-segment route
        /// Dishes/3/{cuisinesId}/{language}/{udid}, the only five-segment Dishes route, is still
        /// served.
        /// </summary>
        [OperationContract]
        [Obsolete("该接口已过时,弃用")]//废弃
        [WebGet(UriTemplate = "Dishes/3/{cuisinesId}/{language}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListDishesByCatalog(string cuisinesId, string language, string udid);
        /// <summary>
        /// Four segments with the literal 3 in second place; it is the obsolete route above without
        /// the language segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Dishes/3/{cuisinesId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListDishesByCatalogAllLanguage(string cuisinesId, string udid);
        /// <summary>
        /// Variable order is cuisines, language, device: Dishes/5/en/dev1 binds cuisinesId=5,
        /// language=en and udid=dev1.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Dishes/{cuisinesId}/{language}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Dish> ListDishesByCuisines(string cuisinesId, string language, string udid);

        /// <summary>
        /// Keyed by a uuid path value; the result is a wrapper type from the Interface namespace
        /// rather than a bare JSON array like the menu listings above.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Products/Status/{uuid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultProductPriceAndStatus ListProductsPriceAndStatus(string uuid);

        /// <summary>
        /// Takes only the device id from the path and returns a single WelcomePage object, not a
        /// list.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Welcome/{iPadId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WelcomePage LoadWelcomePage(string iPadId);

        //部门------------------------
        [OperationContract]
        [WebGet(UriTemplate = "DepartmentId/{iPadId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetDepartmentId(string iPadId);

        /// <summary>
        /// Same one-variable shape as DepartmentId/{iPadId} under a different literal, returning
        /// the whole Department object; the four-variable Department route further down is told
        /// apart by its segment count.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Department/{iPadId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Department GetDepartment(string iPadId);

        //文件
        [OperationContract]
        [WebGet(UriTemplate = "Files", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<DocFile> ListDocFiles();
        /// <summary>
        /// Adds the device id to the parameterless Files route; the two differ only in segment
        /// count.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Files/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<DocFile> ListDocFilesEx(string udid);

        //Device------------------------
        [OperationContract]
        [WebGet(UriTemplate = "Device/{Name}/{Type}/{Model}/{Version}/{SN}/{UUID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool DeviceAdd(string name, string type, string model, string version, string sn, string uuid);
        /// <summary>
        /// One more segment than DeviceAdd, so Device/a/b/c/d/e/f reaches DeviceAdd and a seventh
        /// value reaches this method; template names such as {Name} and {DepartmentId} bind to name
        /// and DepartmentId because the match is case-insensitive. Both register devices through
        /// GET.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Device/{Name}/{Type}/{Model}/{Version}/{SN}/{UUID}/{DepartmentId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool DeviceAddEx(string name, string type, string model, string version, string sn, string uuid, string DepartmentId);

        /// <summary>
        /// Areas are listed per device id; ListAllTables and TableBoxListStatus each take an areaId
        /// path variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Areas/{iPadId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Area> ListAreas(string iPadId);
        /// <summary>
        /// One area per call; GetTableLastOrder, TableOrderCheck, OrderNew and OrderChangeTable all
        /// take a tableId path variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Tables/{areaId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Table> ListAllTables(string areaId);

        /// <summary>
        /// The singular Table prefix keeps this apart from Tables/{areaId}; Table/Clear/{tableno}
        /// shares only the first literal and has one fewer segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Table/LastOrder/{tableId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOldOrder GetTableLastOrder(string tableId, string udid);

        /// <summary>
        /// Parameterless GET returning a bare JSON array; ListModifier then takes one
        /// modifierListId from the path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "ModifierList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<ModifierList> ListModifierList();
        /// <summary>
        /// Modifier/{modifierListId} returns the modifiers of a single list as a bare JSON array.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Modifier/{modifierListId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<Modifier> ListModifier(string modifierListId);
        /// <summary>
        /// Cancel reasons are fetched per device id and come back in an Interface wrapper, unlike
        /// the modifier calls above.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CancelReasons/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultCancelReasons ListCancelReason(string udid);

        //外部接口

        //员工登陆
        [OperationContract]
        [WebGet(UriTemplate = "Employee/Login/{employeeNo}/{password}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Employee SimpleLogin(string udid, string employeeNo, string password);//登陆

        /// <summary>
        /// The template has no variables, so the single OrderDetail parameter is read from the JSON
        /// body; the string result is returned as a JSON string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderDishes", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string SimpleOrderAddOnce(OrderDetail order);

        /// <summary>
        /// Same path as SimpleLogin under a V2 prefix, differing only in returning an
        /// Interface.InvokeResult instead of Employee. Binding is by name, so udid, listed first in
        /// the signature, still takes the last segment of V2/Employee/Login/e7/pw/dev1 while
        /// employeeNo gets e7.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "V2/Employee/Login/{employeeNo}/{password}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult SimpleLoginV2(string udid , string employeeNo , string password); //登陆

        //接口二（提供给第三方订单对接系统）
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "V2/OrderDishes", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultSendOrderWithError SimpleOrderAddOnceV2(OrderDetail order);

        /// <summary>
        /// WebInvoke with Method GET behaves as a GET; the table is named by the tableno variable
        /// rather than by a tableId.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "Table/Clear/{tableno}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult TableClear(string tableno);//清台

        /// <summary>
        /// POST with one Order read from the body; Socket_TableOrderCreate accepts the same Order
        /// type on a route under OrderDishes/Socket.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderDishes/TableOrder/Create", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult TableOrderCreate(Order order);//开台

        /// <summary>
        /// All five values come from the path as text: Order/New/e1/t4/3/pad1/en binds
        /// employeeId=e1, tableId=t4, peopleNum="3", iPadId=pad1 and language=en.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "Order/New/{employeeId}/{tableId}/{peopleNum}/{iPadId}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrder OrderNew(string employeeId, string tableId, string peopleNum, string iPadId, string language);//新增订单


        /// <summary>
        /// Six variables against OrderNew's five, with orderId first; Order/New/o9/e1/t4/3/pad1/en
        /// binds orderId=o9 and is routed here, while the five-segment form goes to OrderNew.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "Order/New/{orderId}/{employeeId}/{tableId}/{peopleNum}/{iPadId}/{language}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrder OrderNew2(string orderId, string employeeId, string tableId, string peopleNum, string iPadId, string language);

        /// <summary>
        /// The template spells the last variable {newtableId} and it still binds to newTableId,
        /// since template names match parameter names regardless of case.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "Order/ChangeTable/{orderId}/{tableId}/{newtableId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderChangeTable(string orderId, string tableId, string newTableId);//换台

        /// <summary>
        /// guestNum arrives as text, like peopleNum in OrderNew.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "Order/ChangeGuest/{orderId}/{guestNum}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderChangeGuestNum(string orderId, string guestNum);//调人数

        /// <summary>
        /// DELETE on the two-segment Order/{orderId}; Order/Finish and Order/Update have three
        /// segments and use PUT, so they never meet this route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "Order/{orderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool OrderDelete(string orderId);//删除订单

        /// <summary>
        /// PUT with no body parameter; only the orderId path value is passed.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "Order/Finish/{orderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool OrderFinish(string orderId);//结账

        /// <summary>
        /// Mixes a path variable and a body: orderId comes from the template and the Order object
        /// from the JSON body, which under the default bare body style must be that single object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "Order/Update/{orderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool OrderUpdate(string orderId, Order order);

        /// <summary>
        /// POST and PUT share the OrderDish template, so the HTTP verb alone decides whether
        /// OrderDishAdd or OrderDishUpdate runs; both read one OrderDish from the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderDish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderDishAdd(OrderDish detail);
        /// <summary>
        /// {OrderId} binds to orderId case-insensitively, and the list, as the only non-template
        /// parameter, is read from the body as a JSON array even though it is declared first.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderDishesAdd/{OrderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderDishListAdd(List<OrderDish> orderDishes, string orderId);

        /// <summary>
        /// All three path values together name the dish line to delete; the route shares the
        /// OrderDish prefix with the POST and PUT template but has three more segments.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "OrderDish/{orderId}/{dishId}/{batchNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool OrderDishDelete(string orderId, string dishId, string batchNo);
        /// <summary>
        /// PUT on the same OrderDish path as OrderDishAdd; the verb picks this method.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "OrderDish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderDishUpdate(OrderDish detail);

        /// <summary>
        /// Old and new password each travel as one path segment of a GET, so characters such as '/'
        /// or '?' must be percent-encoded by the caller or the segment will split.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Employee/Password/{employeeId}/{oldPassword}/{newPassword}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool EmployeeUpdatePassword(string employeeId, string oldPassword, string newPassword);

        /// <summary>
        /// Four segments, with employeeId between two literals, unlike the five-segment
        /// Employee/Login and Employee/Password routes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Employee/{employeeId}/ConfirmCode/{confirmCode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool EmployeeUpdateConfirmCode(string employeeId, string confirmCode);


        /// <summary>
        /// Registration is a GET with four path variables; its five segments keep it apart from the
        /// two-segment Department/{iPadId}.
        /// </summary>
        [OperationContract]
        //部门注册
        [WebGet(UriTemplate = "Department/{DepartmentId}/{DepartmentName}/{UserAccount}/{UserPwdHash}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool DepartmentRegister(string DepartmentId, string DepartmentName, string UserAccount, string UserPwdHash);

        //取得未提交厨房的订单---------------
        [OperationContract]
        [WebGet(UriTemplate = "Orders/Unsend", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrders ListUnsendOrders();
        /// <summary>
        /// Per-bill view of the queue returned by ListUnsendOrders; billNo is the key this route
        /// shares with SetUnsendOrderSentStatus.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Orders/Unsend/{billNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrderItems ListUnsendOrderItems(string billNo);
        /// <summary>
        /// Status and comment both come from the path, so free-text comments must be encoded as a
        /// single segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Orders/SetSent/{billNo}/{status}/{comment}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult SetUnsendOrderSentStatus(string billNo, string status, string comment);
        //---------------取得未提交厨房的订单


        //任务相关-------------
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PdaTask/{taskId}/{method}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultTask PdaTask(string taskId, string method, OrderTask task);
        /// <summary>
        /// Four segments after the host, one more than PdaTask/{taskId}/{method}, and no body
        /// parameter, so status, message and reply all come from the path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PdaTask/{taskId}/{status}/{message}/{reply}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult PdaTaskSetStatus(string taskId, string status, string message, string reply);
        /// <summary>
        /// Five variables after the PdaTask literal, one more than PdaTaskSetStatus; content is the
        /// extra value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PdaTask/{taskId}/{status}/{message}/{content}/{reply}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult PodTaskSetStatus(string taskId, string status, string message, string content, string reply);
        //--------------------------

        [OperationContract]
        [WebGet(UriTemplate = "Orders/Operation/Unsend", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOperations ListUnprocessOperations();

        //机器授权码--------

        [OperationContract]
        [WebGet(UriTemplate = "Device/{UDID}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Device DeviceLoad(string UDID);

        //AirMenu接口---- V3

        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/Menus/{restaurantNo}/{language}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultMenuBooks AirMenuListMenus(string restaurantNo, string language, string udid);
        /// <summary>
        /// Takes one menuId instead of a restaurantNo and returns a single-book wrapper; the Menu
        /// versus Menus literal separates it from AirMenuListMenus, which has the same segment
        /// count.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/Menu/{menuId}/{language}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultMenuBook AirMenuLoadMenu(string menuId, string language, string udid);
        /// <summary>
        /// Needs only the device udid from the path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/ConfirmCode/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult AirMenuGetConfirmCode(string udid);
        /// <summary>
        /// Lists by device; AirMenuLoadAirOrder and AirMenuGetAirOrderStatus then take an orderId
        /// together with the udid.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/AirOrder/List/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultAOrders AirMenuListAirOrders(string udid);
        /// <summary>
        /// Load and Status share the AirMenu/AirOrder/{orderId}/{udid} shape and differ only in
        /// their third literal.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/AirOrder/Load/{orderId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultAOrder AirMenuLoadAirOrder(string orderId, string udid);
        /// <summary>
        /// Returns only the status wrapper, not the whole order that AirMenuLoadAirOrder returns.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "AirMenu/AirOrder/Status/{orderId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultAOrderStatus AirMenuGetAirOrderStatus(string orderId, string udid);
        /// <summary>
        /// POST to the bare AirMenu/AirOrder path with a Business.AOrderTemp body; the List, Load
        /// and Status routes sit beneath it with extra segments and use GET.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AirMenu/AirOrder", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult AirMenuOrderCreate(Business.AOrderTemp orderData);

        //取得未打印的订单---------------
        [OperationContract]
        [WebGet(UriTemplate = "Orders/Unprint", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrdersForPrint ListUnprintOrders();
        /// <summary>
        /// Keyed by orderId, whereas the unsent-kitchen routes above are keyed by billNo.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Orders/Unprint/{orderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrderItemsForPrint ListUnprintOrder(string orderId);
        /// <summary>
        /// A GET that marks an order printed; Orders/Print/{orderId} differs from
        /// Orders/Unprint/{orderId} only in its literal.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Orders/Print/{orderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult SetOrderPrinted(string orderId);
        //---------------取得未打印的订单

        //微信会员菜单015
        [OperationContract]
        [WebGet(UriTemplate = "WX/Menus", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultMenuBooks WxListAllMenus();

        //PI录入接口 016
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/CookStyle/{menuId}/{name}/{orderNo}/{code}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCookstyleAdd(string menuId, string name, string orderNo, string code);
        /// <summary>
        /// Seven segments; the parent cook style is named by its code, not its id, unlike the
        /// five-segment WX/Cuisines update route further down.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Cuisines/{menuBookId}/{cookStyleCode}/{code}/{name}/{orderNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCuisinesAdd(string menuBookId, string cookStyleCode, string code, string name, string orderNo);
        /// <summary>
        /// Reasons are added from a code and a name in the path only.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/CancelReason/{code}/{name}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCancelReasonAdd(string code, string name);
        /// <summary>
        /// Tables are added from a code and a name only; there is no area in the route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Table/{code}/{name}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableAdd(string code, string name);
        /// <summary>
        /// type is passed as text like every other path value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/GuestRequest/{code}/{name}/{type}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxGuestRequestAdd(string code, string name, string type);
        /// <summary>
        /// Twelve segments; numeric and flag values such as unitPrice, isByWeight and orderNo reach
        /// the method as strings, so a price of 12.5 arrives as "12.5" and converting it is left to
        /// the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Product/{menuBookId}/{cookStyleCode}/{cuisinesCode}/{code}/{name}/{unitPrice}/{unit}/{isByWeight}/{guestRequest}/{orderNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductAdd(string menuBookId, string cookStyleCode, string cuisinesCode, string code, string name, string unitPrice, string unit, string isByWeight, string guestRequest, string orderNo);
        /// <summary>
        /// Six segments, which keeps it apart from the twelve-segment WxProductAdd, the
        /// eleven-segment WxProductUpdate and the three-segment WxProductSpecClean, all POST routes
        /// under WX/Product.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Product/{code}/{name}/{unitPrice}/{unit}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductUpdateCodeByName(string code, string name, string unitPrice, string unit);
        /// <summary>
        /// Takes no parameters at all, so a bodyless POST to WX/Evaluation/Clear is enough to
        /// invoke it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Evaluation/Clear", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxEvaluationClear();
        /// <summary>
        /// Four segments against the three of WX/Evaluation/Clear.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Evaluation/{code}/{name}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxEvaluationAdd(string code, string name);
        /// <summary>
        /// Only the id is supplied in the path; there is no body parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/OrderEvaluationUpdate/{id}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxOrderEvaluationUpdate(string id);
        /// <summary>
        /// Path order is levelcode, then name, then code, matching the parameter order.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/EvaluationLevel/{levelcode}/{name}/{code}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxEvaluationLevelAdd(string levelcode, string name, string code);
        /// <summary>
        /// GET on the two-segment WX/Evaluation path; the POST routes beneath it carry extra
        /// segments.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "WX/Evaluation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.Evaluation.InvokeResultOrderEvaluation WxListUnSendEvaluation();
        /// <summary>
        /// Four segments on WX/CookStyle; the six-segment route under the same prefix is
        /// WxCookstyleAdd.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/CookStyle/{menubookId}/{scode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCookstyleUpdate(string menubookId, string scode);
        /// <summary>
        /// A POST with the same two variables as WxCookstyleUpdate; only the literal CookStyle2
        /// separates the routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/CookStyle2/{menubookId}/{scode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCookstyleList(string menubookId, string scode);
        /// <summary>
        /// Five segments under WX/Cuisines, fewer than the seven of WxCuisinesAdd.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Cuisines/{menubookId}/{scode}/{styleCode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCuisinesUpdate(string menubookId, string scode, string styleCode);
        /// <summary>
        /// Same variables as WxCuisinesUpdate; the literal Cuisines2 is the only difference in
        /// shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Cuisines2/{menubookId}/{scode}/{styleCode}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxCuisinesList(string menubookId, string scode, string styleCode);
        /// <summary>
        /// The {ProductNo} variable binds to the parameter of the same name; price and unit arrive
        /// as strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/ProductPrice/{ProductNo}/{priceCode}/{unit}/{unitPrice}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductPriceAdd(string ProductNo, string priceCode, string unit, string unitPrice);


        //推荐菜色

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/WxProductRecommendAdd/{ProductNo}/{name}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductRecommendAdd(string ProductNo, string name);

        /// <summary>
        /// The department is named only by the DepartmentId path value; there is no body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/WxMenuAdd/{DepartmentId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxMenuAdd(string DepartmentId);

        /// <summary>
        /// Returns a bare JSON array of viewDepartment objects rather than an Interface wrapper.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "WX/WXListAllDepartment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        List<viewDepartment> WXListAllDepartment();

        /// <summary>
        /// Eleven segments; three separate price values come in as strings along with unit, status
        /// and guestRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Product/{departmentCode}/{productNo}/{productName}/{DishPrice_BigPlate}/{DishPrice_MiddlePlate}/{DishPrice}/{DishUnit}/{DishStatus}/{guestRequest}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductUpdate(string departmentCode, string productNo, string productName, string DishPrice_BigPlate, string DishPrice_MiddlePlate, string DishPrice, string DishUnit, string DishStatus, string guestRequest);

        /// <summary>
        /// The shortest WX/Product route, three segments, supplying only the product number.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "WX/Product/{productNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxProductSpecClean(string productNo);
        //餐厅服务相关
        [OperationContract]
        [WebGet(UriTemplate = "/TableBox/ListStatus/{areaId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultTablesStatus TableBoxListStatus(string areaId, string udid);

        /// <summary>
        /// The whole update travels in the single strResult path segment instead of a body, so the
        /// caller must percent-encode it as one segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableUpdate/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableUpdateStatus(string strResult);

        /// <summary>
        /// Keyed by tableId and udid like GetTableLastOrder, but under TableBox and returning the
        /// order-detail wrapper.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/TableBox/TableOrder/{tableId}/{udid}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultOrderDetail TableOrderCheck(string tableId, string udid);

        /// <summary>
        /// Same one-segment strResult payload as WxTableUpdateStatus, under the TableOrder literal.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableOrder/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableOrder(string strResult);
        /// <summary>
        /// One of several TableOrder POST variants, each with its own literal route name and one
        /// strResult segment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableOrderZhongRuan/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableOrderZhongRuan(string strResult);
        /// <summary>
        /// Same strResult shape as WxTableOrder; only the literal route name differs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableOrderAnXun/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableOrderAnXun(string strResult);
        /// <summary>
        /// Same strResult shape again; callers choose the variant by the literal in the path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableOrderZPGD/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableOrderZPGD(string strResult);

        /// <summary>
        /// Another single-segment strResult variant with its own route literal.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableOrderKeMai/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableOrderKeMai(string strResult);
        /// <summary>
        /// Counterpart of WxTableUpdateStatus under its own literal, with the same strResult
        /// payload.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TableUpdateZhongRuan/{strResult}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult WxTableUpdateStatusZhongRuan(string strResult);

        /// <summary>
        /// Looks an order up by the tableNo path value alone, without a device id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "OEM/LanvaRia/Order/{tableNo}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultAOrder OemLanvaRiaOrderQuery(string tableNo);
        /// <summary>
        /// specDate is a plain path string; the template places no constraint on its format.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "OEM/LanvaRia/Dishes/{specDate}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultProductStatus OemLanvaRiaDishStatusQuery(string specDate);

        /// <summary>
        /// Mirrors PdaTask, with taskId and method from the path and an OrderTask from the body,
        /// but under Pod/task and with its own wrapper result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Pod/task/{taskId}/{method}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResultPodTask PodTask(string taskId, string method, OrderTask task);

        /// <summary>
        /// Takes the same Order body as TableOrderCreate on a route under OrderDishes/Socket.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderDishes/Socket/TableOrder/Create", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult Socket_TableOrderCreate(Order order);

        /// <summary>
        /// POST with a Business.PreOrder.PreOrder body; the List, Load and Operate routes take
        /// their keys from the path instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PreOrder/Create", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.PreOrder.InvokeResultPreOrderCreate PreOrderCreate(Business.PreOrder.PreOrder preOrder);
        /// <summary>
        /// Filters by mobile, type and date, all path strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PreOrder/List/{mobile}/{type}/{date}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.PreOrder.InvokeResultPreOrderList PreOrderList(string mobile, string type, string date);
        /// <summary>
        /// Loads one pre-order by its id from the path.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PreOrder/Load/{preOrderId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.PreOrder.InvokeResultPreOrderLoad PreOrderLoad(string preOrderId);
        /// <summary>
        /// operate and comment come from the path, so a free-text comment must be encoded as one
        /// segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PreOrder/Operate/{preOrderId}/{operate}/{comment}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult PreOrderOperate(string preOrderId, string operate, string comment);

        //评价相关---------------
        [OperationContract]
        [WebGet(UriTemplate = "Evaluation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.Evaluation.InvokeResultEvaluation ListEvaluation();

        /// <summary>
        /// POST with an OrderEvaluationList body on OrderEvaluation/Add, a separate route from both
        /// the plain Evaluation GET and the WX/Evaluation routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "OrderEvaluation/Add", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Interface.InvokeResult OrderEvaluationAdd(Business.Evaluation.OrderEvaluationList orderEvaluationList);
        //-----------------
    }
}
