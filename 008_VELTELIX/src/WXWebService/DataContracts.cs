namespace VELTELIX.WXWebService
{
    using System;
    using System.Runtime.Serialization;

    // Client copies of the data contracts of the service 006 (iMenuWcfService), with the names and
    // XML namespaces that 006's contracts have on the wire. Members follow 006's contracts.
    internal static class Ns
    {
        public const string Root = "http://schemas.datacontract.org/2004/07/iMenuWcfService";
        public const string Interface = Root + ".Interface";
        public const string InterfacePreOrder = Root + ".Interface.PreOrder";
        public const string InterfaceEvaluation = Root + ".Interface.Evaluation";
        public const string Business = Root + ".Business";
        public const string BusinessPreOrder = Root + ".Business.PreOrder";
        public const string BusinessEvaluation = Root + ".Business.Evaluation";
        public const string TelveDor = "http://schemas.datacontract.org/2004/07/telveDor";
    }

    #region iMenuWcfService

    [DataContract(Name = "MenuBook", Namespace = Ns.Root)]
    public partial class MenuBook
    {
        [DataMember] public string MenuBookId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public MenuBookEx[] MenuBookExs { get; set; }
    }

    [DataContract(Name = "MenuBookEx", Namespace = Ns.Root)]
    public partial class MenuBookEx
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "CookStyle", Namespace = Ns.Root)]
    public partial class CookStyle
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string CookStyleId { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public int DishNum { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public CookStyleEx[] CookStyleExs { get; set; }
    }

    [DataContract(Name = "CookStyleEx", Namespace = Ns.Root)]
    public partial class CookStyleEx
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "Cuisines", Namespace = Ns.Root)]
    public partial class Cuisines
    {
        [DataMember] public string CuisinesId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public int DishNum { get; set; }
        [DataMember] public int Type { get; set; }
        [DataMember] public int DisplayMode { get; set; }
        [DataMember] public CuisinesEx[] CuisinesExs { get; set; }
    }

    [DataContract(Name = "CuisinesEx", Namespace = Ns.Root)]
    public partial class CuisinesEx
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "Dish", Namespace = Ns.Root)]
    public partial class Dish
    {
        [DataMember] public string DishId { get; set; }
        [DataMember] public string DishNo { get; set; }
        [DataMember] public decimal Price { get; set; }
        [DataMember] public decimal Calorie { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public bool IsRecommend { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Brief { get; set; }
        [DataMember] public string Material { get; set; }
        [DataMember] public string Recipes { get; set; }
        [DataMember] public byte PriceDisplayPosition { get; set; }
        [DataMember] public string PriceDisplayColor { get; set; }
        [DataMember] public byte IsByWeight { get; set; }
        [DataMember] public DishEx[] DishExs { get; set; }
        [DataMember] public int RecommendOrderNo { get; set; }
        [DataMember] public ProductPrice[] Prices { get; set; }
        [DataMember] public string IsNormalDish { get; set; }
    }

    [DataContract(Name = "DishEx", Namespace = Ns.Root)]
    public partial class DishEx
    {
        [DataMember] public string DishId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Brief { get; set; }
        [DataMember] public string Recipes { get; set; }
        [DataMember] public string Material { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "ProductPrice", Namespace = Ns.Root)]
    public partial class ProductPrice
    {
        [DataMember] public string ProductId { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string Price { get; set; }
        [DataMember] public string PriceCode { get; set; }
    }

    [DataContract(Name = "Catalog", Namespace = Ns.Root)]
    public partial class Catalog
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string CatalogId { get; set; }
        [DataMember] public CatalogEx[] CatalogExs { get; set; }
    }

    [DataContract(Name = "CatalogEx", Namespace = Ns.Root)]
    public partial class CatalogEx
    {
        [DataMember] public string CatalogId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "Device", Namespace = Ns.Root)]
    public partial class Device
    {
        [DataMember] public string DeviceId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string DeviceNo { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string TouchUdid { get; set; }
        [DataMember] public string DepartmentCode { get; set; }
    }

    [DataContract(Name = "Department", Namespace = Ns.Root)]
    public partial class Department
    {
        [DataMember] public string DepartmentId { get; set; }
        [DataMember] public string ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public DepartmentEx[] DepartmentExs { get; set; }
    }

    [DataContract(Name = "DepartmentEx", Namespace = Ns.Root)]
    public partial class DepartmentEx
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string LanguageId { get; set; }
    }

    [DataContract(Name = "Area", Namespace = Ns.Root)]
    public partial class Area
    {
        [DataMember] public string AreaId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Code { get; set; }
    }

    [DataContract(Name = "Table", Namespace = Ns.Root)]
    public partial class Table
    {
        [DataMember] public string TableId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public byte Status { get; set; }
        [DataMember] public byte Position { get; set; }
        [DataMember] public byte Shape { get; set; }
        [DataMember] public byte SeatNum { get; set; }
    }

    [DataContract(Name = "DocFile", Namespace = Ns.Root)]
    public partial class DocFile
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public string Url { get; set; }
    }

    [DataContract(Name = "ModifierList", Namespace = Ns.Root)]
    public partial class ModifierList
    {
        [DataMember] public string ModifierListId { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Name = "Modifier", Namespace = Ns.Root)]
    public partial class Modifier
    {
        [DataMember] public string ModifierId { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Name = "Employee", Namespace = Ns.Root)]
    public partial class Employee
    {
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string WorkNo { get; set; }
        [DataMember] public string Gender { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string iPadId { get; set; }
    }

    [DataContract(Name = "Order", Namespace = Ns.Root)]
    public partial class Order
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string BillNo { get; set; }
        [DataMember] public string SpecNo { get; set; }
        [DataMember] public string TableId { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string iPadId { get; set; }
        [DataMember] public string LanguageId { get; set; }
        [DataMember] public string MenuId { get; set; }
        [DataMember] public string MenuBookId { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public int GuestNum { get; set; }
        [DataMember] public int Children { get; set; }
        [DataMember] public byte TimeType { get; set; }
        [DataMember] public decimal ServiceCharge { get; set; }
        [DataMember] public decimal DishPrice { get; set; }
        [DataMember] public decimal TotalPrice { get; set; }
        [DataMember] public OrderDish[] Dishes { get; set; }
    }

    [DataContract(Name = "OrderDish", Namespace = Ns.Root)]
    public partial class OrderDish
    {
        [DataMember] public string OrderDishId { get; set; }
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string DishId { get; set; }
        [DataMember] public string DishNo { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string PriceCode { get; set; }
        [DataMember] public string Spec { get; set; }
        [DataMember] public string ServeTime { get; set; }
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string UUID { get; set; }
        [DataMember] public string FailureMessage { get; set; }
        [DataMember] public decimal Num { get; set; }
        [DataMember] public decimal UnitPrice { get; set; }
        [DataMember] public decimal Discount { get; set; }
        [DataMember] public decimal Price { get; set; }
        [DataMember] public byte BatchNo { get; set; }
        [DataMember] public byte Rank { get; set; }
        [DataMember] public byte Status { get; set; }
    }

    [DataContract(Name = "OrderDetail", Namespace = Ns.Root)]
    public partial class OrderDetail
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string SpecNo { get; set; }
        [DataMember] public string TableId { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string iPadId { get; set; }
        [DataMember] public string LanguageId { get; set; }
        [DataMember] public string MenuId { get; set; }
        [DataMember] public string MemberNo { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public int GuestNum { get; set; }
        [DataMember] public int Children { get; set; }
        [DataMember] public byte TimeType { get; set; }
        [DataMember] public decimal ServiceCharge { get; set; }
        [DataMember] public decimal DishPrice { get; set; }
        [DataMember] public decimal TotalPrice { get; set; }
        [DataMember] public string Dishes { get; set; }
        [DataMember] public OrderDish[] OrderDishes { get; set; }
    }

    [DataContract(Name = "OrderTask", Namespace = Ns.Root)]
    public partial class OrderTask
    {
        [DataMember] public string Content { get; set; }
    }

    #endregion

    #region iMenuWcfService.Interface

    [DataContract(Name = "InvokeResult", Namespace = Ns.Interface)]
    public partial class InvokeResult
    {
        [DataMember] public bool Result { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public int Code { get; set; }
    }

    [DataContract(Name = "InvokeResultOldOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultOldOrder : InvokeResult
    {
        [DataMember] public Order TheOrder { get; set; }
    }

    [DataContract(Name = "InvokeResultOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultOrder : InvokeResult
    {
        [DataMember] public Order TheOrder { get; set; }
    }

    [DataContract(Name = "InvokeResultOrderDetail", Namespace = Ns.Interface)]
    public partial class InvokeResultOrderDetail : InvokeResult
    {
        [DataMember] public OrderDetail TheOrder { get; set; }
    }

    [DataContract(Name = "InvokeResultCancelReasons", Namespace = Ns.Interface)]
    public partial class InvokeResultCancelReasons : InvokeResult
    {
        [DataMember] public CancelReason[] Reasons { get; set; }
    }

    /// <summary>Interface.OrderDishStatus on the wire; renamed like svcutil does beside Business.OrderDishStatus.</summary>
    [DataContract(Name = "OrderDishStatus", Namespace = Ns.Interface)]
    public partial class OrderDishStatus1
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Message { get; set; }
    }

    [DataContract(Name = "InvokeResultSendOrderWithError", Namespace = Ns.Interface)]
    public partial class InvokeResultSendOrderWithError : InvokeResult
    {
        [DataMember] public string SuccessMessage { get; set; }
        [DataMember] public OrderDishStatus1[] OrderDishSendResult { get; set; }
    }

    /// <summary>Interface.Order on the wire (an unsent order row); renamed like svcutil does beside the root Order.</summary>
    [DataContract(Name = "Order", Namespace = Ns.Interface)]
    public partial class Order1
    {
        [DataMember] public string BillNo { get; set; }
        [DataMember] public string EmployeeNo { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string Udid { get; set; }
        [DataMember] public string iPadNo { get; set; }
        [DataMember] public string iPadDeviceNo { get; set; }
        [DataMember] public int GuestNum { get; set; }
    }

    [DataContract(Name = "OrderItem", Namespace = Ns.Interface)]
    public partial class OrderItem
    {
        [DataMember] public string CsNo { get; set; }
        [DataMember] public string UnitName { get; set; }
        [DataMember] public string PriceCode { get; set; }
        [DataMember] public string Exception { get; set; }
        [DataMember] public decimal Price { get; set; }
        [DataMember] public decimal Counts { get; set; }
        [DataMember] public int ServeFlag { get; set; }
    }

    [DataContract(Name = "InvokeResultOrders", Namespace = Ns.Interface)]
    public partial class InvokeResultOrders : InvokeResult
    {
        [DataMember] public Order1[] Orders { get; set; }
    }

    [DataContract(Name = "InvokeResultOrderItems", Namespace = Ns.Interface)]
    public partial class InvokeResultOrderItems : InvokeResult
    {
        [DataMember] public OrderItem[] OrderItems { get; set; }
    }

    [DataContract(Name = "InvokeResultTask", Namespace = Ns.Interface)]
    public partial class InvokeResultTask : InvokeResult
    {
        [DataMember] public string Content { get; set; }
    }

    [DataContract(Name = "InvokeResultPodTask", Namespace = Ns.Interface)]
    public partial class InvokeResultPodTask : InvokeResult
    {
        [DataMember] public string Content { get; set; }
    }

    [DataContract(Name = "InvokeResultOperations", Namespace = Ns.Interface)]
    public partial class InvokeResultOperations : InvokeResult
    {
        [DataMember] public OrderOperation[] Operations { get; set; }
    }

    [DataContract(Name = "AProduct", Namespace = Ns.Interface)]
    public partial class AProduct
    {
        [DataMember] public string ProductId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Price { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string IsRecommend { get; set; }
        [DataMember] public int OrderNo { get; set; }
    }

    [DataContract(Name = "ACuisines", Namespace = Ns.Interface)]
    public partial class ACuisines
    {
        [DataMember] public string CuisinesId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public int Type { get; set; }
        [DataMember] public AProduct[] Products { get; set; }
    }

    [DataContract(Name = "ACookStyle", Namespace = Ns.Interface)]
    public partial class ACookStyle
    {
        [DataMember] public string CookStyleId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public ACuisines[] Cuisines { get; set; }
    }

    [DataContract(Name = "AMenuBook", Namespace = Ns.Interface)]
    public partial class AMenuBook
    {
        [DataMember] public string MenuBookId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int OrderNo { get; set; }
        [DataMember] public ACookStyle[] CookStyles { get; set; }
    }

    [DataContract(Name = "InvokeResultMenuBooks", Namespace = Ns.Interface)]
    public partial class InvokeResultMenuBooks : InvokeResult
    {
        [DataMember] public AMenuBook[] MenuBooks { get; set; }
    }

    [DataContract(Name = "InvokeResultMenuBook", Namespace = Ns.Interface)]
    public partial class InvokeResultMenuBook : InvokeResult
    {
        [DataMember] public ACookStyle[] CookStyles { get; set; }
    }

    [DataContract(Name = "AOrderDetail", Namespace = Ns.Interface)]
    public partial class AOrderDetail
    {
        [DataMember] public string ProductId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public decimal Num { get; set; }
        [DataMember] public decimal Price { get; set; }
        [DataMember] public int BatchNo { get; set; }
    }

    [DataContract(Name = "AOrder", Namespace = Ns.Interface)]
    public partial class AOrder
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string BillTitle { get; set; }
        [DataMember] public string MemberNo { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string Language { get; set; }
        [DataMember] public string TableId { get; set; }
        [DataMember] public string TableCode { get; set; }
        [DataMember] public string Udid { get; set; }
        [DataMember] public DateTime ConfirmTime { get; set; }
        [DataMember] public DateTime Checkintime { get; set; }
        [DataMember] public int GuestNum { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public decimal TotalPrice { get; set; }
        [DataMember] public AOrderDetail[] Details { get; set; }
    }

    [DataContract(Name = "InvokeResultAOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrder : InvokeResult
    {
        [DataMember] public AOrder TheOrder { get; set; }
    }

    [DataContract(Name = "InvokeResultAOrders", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrders : InvokeResult
    {
        [DataMember] public AOrder[] Orders { get; set; }
    }

    [DataContract(Name = "InvokeResultAOrderStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrderStatus : InvokeResult
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string TableId { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public int Status { get; set; }
    }

    [DataContract(Name = "OrderDishForPrint", Namespace = Ns.Interface)]
    public partial class OrderDishForPrint
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string UnitName { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string CookStyleCode { get; set; }
        [DataMember] public decimal Num { get; set; }
        [DataMember] public decimal Price { get; set; }
    }

    [DataContract(Name = "InvokeResultOrdersForPrint", Namespace = Ns.Interface)]
    public partial class InvokeResultOrdersForPrint : InvokeResult
    {
        [DataMember] public OrderForPrint[] Orders { get; set; }
    }

    [DataContract(Name = "InvokeResultOrderItemsForPrint", Namespace = Ns.Interface)]
    public partial class InvokeResultOrderItemsForPrint : InvokeResult
    {
        [DataMember] public OrderDishForPrint[] OrderItems { get; set; }
    }

    [DataContract(Name = "TableStatus", Namespace = Ns.Interface)]
    public partial class TableStatus
    {
        [DataMember] public string TableId { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public EnumTableStatus Status { get; set; }
    }

    [DataContract(Name = "InvokeResultTablesStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultTablesStatus : InvokeResult
    {
        [DataMember] public TableStatus[] Tables { get; set; }
    }

    [DataContract(Name = "InvokeResultProductStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultProductStatus : InvokeResult
    {
        [DataMember] public ProductStatus[] Dishes { get; set; }
    }

    [DataContract(Name = "ProductPriceAndStatus", Namespace = Ns.Interface)]
    public partial class ProductPriceAndStatus
    {
        [DataMember] public string ProductId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Price { get; set; }
        [DataMember] public string Status { get; set; }
    }

    [DataContract(Name = "InvokeResultProductPriceAndStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultProductPriceAndStatus : InvokeResult
    {
        [DataMember] public ProductPriceAndStatus[] Products { get; set; }
    }

    [DataContract(Name = "InvokeResultPreOrderCreate", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderCreate : InvokeResult
    {
        [DataMember] public string PreOrderId { get; set; }
    }

    [DataContract(Name = "InvokeResultPreOrderList", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderList : InvokeResult
    {
        [DataMember] public PreOrder[] PreOrders { get; set; }
    }

    [DataContract(Name = "InvokeResultPreOrderLoad", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderLoad : InvokeResult
    {
        [DataMember] public PreOrder PreOrder { get; set; }
    }

    [DataContract(Name = "InvokeResultEvaluation", Namespace = Ns.InterfaceEvaluation)]
    public partial class InvokeResultEvaluation : InvokeResult
    {
        [DataMember] public Evaluation[] Evaluations { get; set; }
    }

    [DataContract(Name = "InvokeResultOrderEvaluation", Namespace = Ns.InterfaceEvaluation)]
    public partial class InvokeResultOrderEvaluation : InvokeResult
    {
        [DataMember] public OrderEvaluationList[] OrderEvaluations { get; set; }
    }

    #endregion

    #region iMenuWcfService.Business

    [DataContract(Name = "OrderOperation", Namespace = Ns.Business)]
    public partial class OrderOperation
    {
        [DataMember] public Guid OperationId { get; set; }
        [DataMember] public string OperationMode { get; set; }
        [DataMember] public string Content { get; set; }
        [DataMember] public byte Status { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
        [DataMember] public DateTime Checkintime { get; set; }
        [DataMember] public DateTime ProcessTime { get; set; }
    }

    [DataContract(Name = "CancelReason", Namespace = Ns.Business)]
    public partial class CancelReason
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Title { get; set; }
    }

    [DataContract(Name = "OrderForPrint", Namespace = Ns.Business)]
    public partial class OrderForPrint
    {
        [DataMember] public Guid OrderId { get; set; }
        [DataMember] public string BillNo { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string TableName { get; set; }
        [DataMember] public int GuestNum { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string EmployeeNo { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string ID { get; set; }
    }

    [DataContract(Name = "AOrderTemp", Namespace = Ns.Business)]
    public partial class AOrderTemp
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string Language { get; set; }
        [DataMember] public string Udid { get; set; }
        [DataMember] public AOrderDetail[] Details { get; set; }
    }

    [DataContract(Name = "PreOrder", Namespace = Ns.BusinessPreOrder)]
    public partial class PreOrder
    {
        [DataMember] public string PreOrderId { get; set; }
        [DataMember] public string GuestName { get; set; }
        [DataMember] public string GuestMobile { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string DeviceId { get; set; }
        [DataMember] public string ProcessComment { get; set; }
        [DataMember] public int GuestNum { get; set; }
        [DataMember] public DateTime ArriveTime { get; set; }
        [DataMember] public DateTime CheckinTime { get; set; }
        [DataMember] public decimal TotalPrice { get; set; }
        [DataMember] public byte ProcessStatus { get; set; }
        [DataMember] public PreOrderDish[] PreOrderDishes { get; set; }
    }

    [DataContract(Name = "PreOrderDish", Namespace = Ns.BusinessPreOrder)]
    public partial class PreOrderDish
    {
        [DataMember] public string PreOrderDishId { get; set; }
        [DataMember] public string ProductId { get; set; }
        [DataMember] public string ProductCode { get; set; }
        [DataMember] public string ProductName { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public string Spec { get; set; }
        [DataMember] public decimal Num { get; set; }
        [DataMember] public decimal UnitPrice { get; set; }
        [DataMember] public decimal Price { get; set; }
    }

    [DataContract(Name = "Evaluation", Namespace = Ns.BusinessEvaluation)]
    public partial class Evaluation
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public EvaluationLevel[] Levels { get; set; }
    }

    [DataContract(Name = "EvaluationLevel", Namespace = Ns.BusinessEvaluation)]
    public partial class EvaluationLevel
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string LevelCode { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Name = "OrderEvaluation", Namespace = Ns.BusinessEvaluation)]
    public partial class OrderEvaluation
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string LevelCode { get; set; }
    }

    [DataContract(Name = "OrderEvaluationList", Namespace = Ns.BusinessEvaluation)]
    public partial class OrderEvaluationList
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string TableCode { get; set; }
        [DataMember] public string Udid { get; set; }
        [DataMember] public OrderEvaluation[] OrderEvaluations { get; set; }
    }

    #endregion

    /// <summary>telveDor.viewDepartment, returned by WXListAllDepartment.</summary>
    [DataContract(Name = "viewDepartment", Namespace = Ns.TelveDor)]
    public partial class viewDepartment
    {
        [DataMember(Name = "DepartmentID")] public Guid DepartmentId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string LanguageId { get; set; }
        [DataMember] public string Name { get; set; }
    }
}
