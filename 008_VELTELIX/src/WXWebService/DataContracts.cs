/*
 * Declares client copies of the service's data contracts so that WCF's DataContractSerializer can
 * read the service's replies. Each class carries the contract name and XML namespace the service
 * puts on the wire, and Ns holds those namespaces. The serializer matches members by element name
 * and, by default, in alphabetical order with base-class members first, so a class here may hold
 * fewer members than the service sends, but each name and namespace must match exactly. Each
 * InvokeResult class here derives from InvokeResult and so exposes Result and Message beside its
 * own list. Classes without members still let a reply that names them deserialize, into an empty
 * object.
 */
namespace VELTELIX.WXWebService
{
    using System;
    using System.Runtime.Serialization;

    // Client copies of the data contracts of the service 006 (iMenuWcfService), with the names and
    // XML namespaces that 006's contracts have on the wire. Only the members that 008 reads or sets
    // are declared; the serializer passes over the others.
    internal static class Ns
    {
        /// <summary>
        /// DataContractSerializer's default namespace for a type is this prefix plus the type's CLR
        /// namespace. Root therefore names the types of the service's iMenuWcfService namespace,
        /// and each constant below adds the sub-namespace a type lives in.
        /// </summary>
        public const string Root = "http://schemas.datacontract.org/2004/07/iMenuWcfService";
        public const string Interface = Root + ".Interface";
        public const string InterfacePreOrder = Root + ".Interface.PreOrder";
        public const string InterfaceEvaluation = Root + ".Interface.Evaluation";
        public const string Business = Root + ".Business";
        public const string BusinessPreOrder = Root + ".Business.PreOrder";
        public const string BusinessEvaluation = Root + ".Business.Evaluation";
        /// <summary>
        /// A separate CLR namespace, so it has its own prefix rather than extending Root.
        /// </summary>
        public const string TelveDor = "http://schemas.datacontract.org/2004/07/telveDor";
    }

    #region iMenuWcfService

    [DataContract(Name = "MenuBook", Namespace = Ns.Root)]
    public partial class MenuBook
    {
    }

    [DataContract(Name = "CookStyle", Namespace = Ns.Root)]
    public partial class CookStyle
    {
    }

    [DataContract(Name = "Cuisines", Namespace = Ns.Root)]
    public partial class Cuisines
    {
    }

    [DataContract(Name = "Dish", Namespace = Ns.Root)]
    public partial class Dish
    {
    }

    [DataContract(Name = "Catalog", Namespace = Ns.Root)]
    public partial class Catalog
    {
    }

    [DataContract(Name = "Device", Namespace = Ns.Root)]
    public partial class Device
    {
        /// <summary>
        /// Member names are the wire element names; a member missing from a reply stays null.
        /// </summary>
        [DataMember] public string Code { get; set; }
        [DataMember] public string DeviceNo { get; set; }
        [DataMember] public string TouchUdid { get; set; }
    }

    [DataContract(Name = "Department", Namespace = Ns.Root)]
    public partial class Department
    {
    }

    [DataContract(Name = "Area", Namespace = Ns.Root)]
    public partial class Area
    {
    }

    [DataContract(Name = "Table", Namespace = Ns.Root)]
    public partial class Table
    {
    }

    [DataContract(Name = "DocFile", Namespace = Ns.Root)]
    public partial class DocFile
    {
    }

    [DataContract(Name = "ModifierList", Namespace = Ns.Root)]
    public partial class ModifierList
    {
    }

    [DataContract(Name = "Modifier", Namespace = Ns.Root)]
    public partial class Modifier
    {
    }

    [DataContract(Name = "Employee", Namespace = Ns.Root)]
    public partial class Employee
    {
    }

    [DataContract(Name = "Order", Namespace = Ns.Root)]
    public partial class Order
    {
    }

    [DataContract(Name = "OrderDish", Namespace = Ns.Root)]
    public partial class OrderDish
    {
        [DataMember] public string OrderId { get; set; }
        [DataMember] public string DishId { get; set; }
        [DataMember] public string Spec { get; set; }
        [DataMember] public string ServeTime { get; set; }
        [DataMember] public string EmployeeId { get; set; }
        [DataMember] public string UUID { get; set; }
        /// <summary>
        /// Num, UnitPrice, Discount and Price are decimal, which reads the XML value exactly; for
        /// example, "0.5" becomes 0.5 without binary rounding.
        /// </summary>
        [DataMember] public decimal Num { get; set; }
        [DataMember] public decimal UnitPrice { get; set; }
        [DataMember] public decimal Discount { get; set; }
        [DataMember] public decimal Price { get; set; }
        /// <summary>
        /// The byte members accept only 0 to 255; a larger value on the wire makes the whole reply
        /// fail to deserialize rather than wrap around.
        /// </summary>
        [DataMember] public byte BatchNo { get; set; }
        [DataMember] public byte Rank { get; set; }
        [DataMember] public byte Status { get; set; }
    }

    [DataContract(Name = "OrderDetail", Namespace = Ns.Root)]
    public partial class OrderDetail
    {
    }

    [DataContract(Name = "OrderTask", Namespace = Ns.Root)]
    public partial class OrderTask
    {
    }

    #endregion

    #region iMenuWcfService.Interface

    [DataContract(Name = "InvokeResult", Namespace = Ns.Interface)]
    public partial class InvokeResult
    {
        /// <summary>
        /// The workers test Result before using a reply's list, and the dish refresh counts
        /// successes by it. A reply that omits it deserializes as false.
        /// </summary>
        [DataMember] public bool Result { get; set; }
        [DataMember] public string Message { get; set; }
    }

    [DataContract(Name = "InvokeResultOldOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultOldOrder : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultOrder : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOrderDetail", Namespace = Ns.Interface)]
    public partial class InvokeResultOrderDetail : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultCancelReasons", Namespace = Ns.Interface)]
    public partial class InvokeResultCancelReasons : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultSendOrderWithError", Namespace = Ns.Interface)]
    public partial class InvokeResultSendOrderWithError : InvokeResult
    {
    }

    /// <summary>Interface.Order on the wire (an unsent order row); renamed like svcutil does beside the root Order.</summary>
    [DataContract(Name = "Order", Namespace = Ns.Interface)]
    public partial class Order1
    {
        /// <summary>
        /// A null EmployeeNo or ConfirmCode is sent as an empty field, and an empty iPadNo or
        /// iPadDeviceNo falls back to this machine's numbers. TableNo is passed on as it is.
        /// </summary>
        [DataMember] public string BillNo { get; set; }
        [DataMember] public string EmployeeNo { get; set; }
        [DataMember] public string TableNo { get; set; }
        [DataMember] public string ConfirmCode { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public string iPadNo { get; set; }
        [DataMember] public string iPadDeviceNo { get; set; }
        /// <summary>
        /// Defaults to 0 when absent and is written unpadded into the open-table line.
        /// </summary>
        [DataMember] public int GuestNum { get; set; }
    }

    [DataContract(Name = "OrderItem", Namespace = Ns.Interface)]
    public partial class OrderItem
    {
        [DataMember] public string CsNo { get; set; }
        [DataMember] public string Exception { get; set; }
        /// <summary>
        /// A decimal, so a fractional count such as 0.5 arrives unchanged.
        /// </summary>
        [DataMember] public decimal Counts { get; set; }
    }

    [DataContract(Name = "InvokeResultOrders", Namespace = Ns.Interface)]
    public partial class InvokeResultOrders : InvokeResult
    {
        /// <summary>
        /// Null when the reply carries no list; the order worker then sends nothing in that pass.
        /// </summary>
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
    }

    [DataContract(Name = "InvokeResultPodTask", Namespace = Ns.Interface)]
    public partial class InvokeResultPodTask : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOperations", Namespace = Ns.Interface)]
    public partial class InvokeResultOperations : InvokeResult
    {
        /// <summary>
        /// When this is null or absent, the operation pass ends without dispatching anything.
        /// </summary>
        [DataMember] public OrderOperation[] Operations { get; set; }
    }

    [DataContract(Name = "AMenuBook", Namespace = Ns.Interface)]
    public partial class AMenuBook
    {
        /// <summary>
        /// Only a menu book's id and name are read; any other fields the service sends are skipped.
        /// </summary>
        [DataMember] public string MenuBookId { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Name = "InvokeResultMenuBooks", Namespace = Ns.Interface)]
    public partial class InvokeResultMenuBooks : InvokeResult
    {
        [DataMember] public AMenuBook[] MenuBooks { get; set; }
    }

    [DataContract(Name = "InvokeResultMenuBook", Namespace = Ns.Interface)]
    public partial class InvokeResultMenuBook : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultAOrder", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrder : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultAOrders", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrders : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultAOrderStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultAOrderStatus : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOrdersForPrint", Namespace = Ns.Interface)]
    public partial class InvokeResultOrdersForPrint : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOrderItemsForPrint", Namespace = Ns.Interface)]
    public partial class InvokeResultOrderItemsForPrint : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultTablesStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultTablesStatus : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultProductStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultProductStatus : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultProductPriceAndStatus", Namespace = Ns.Interface)]
    public partial class InvokeResultProductPriceAndStatus : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultPreOrderCreate", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderCreate : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultPreOrderList", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderList : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultPreOrderLoad", Namespace = Ns.InterfacePreOrder)]
    public partial class InvokeResultPreOrderLoad : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultEvaluation", Namespace = Ns.InterfaceEvaluation)]
    public partial class InvokeResultEvaluation : InvokeResult
    {
    }

    [DataContract(Name = "InvokeResultOrderEvaluation", Namespace = Ns.InterfaceEvaluation)]
    public partial class InvokeResultOrderEvaluation : InvokeResult
    {
    }

    #endregion

    #region iMenuWcfService.Business

    [DataContract(Name = "OrderOperation", Namespace = Ns.Business)]
    public partial class OrderOperation
    {
        /// <summary>
        /// A Guid on the wire. The dispatcher hands it back through ToString(), in the hyphenated
        /// "D" form.
        /// </summary>
        [DataMember] public Guid OperationId { get; set; }
        /// <summary>
        /// Compared as a string against the dispatcher's case labels, so its exact text, not a
        /// numeric value, selects the handler.
        /// </summary>
        [DataMember] public string OperationMode { get; set; }
        [DataMember] public string Content { get; set; }
    }

    [DataContract(Name = "AOrderTemp", Namespace = Ns.Business)]
    public partial class AOrderTemp
    {
    }

    [DataContract(Name = "PreOrder", Namespace = Ns.BusinessPreOrder)]
    public partial class PreOrder
    {
    }

    [DataContract(Name = "OrderEvaluationList", Namespace = Ns.BusinessEvaluation)]
    public partial class OrderEvaluationList
    {
    }

    #endregion

    /// <summary>telveDor.viewDepartment, returned by WXListAllDepartment.</summary>
    [DataContract(Name = "viewDepartment", Namespace = Ns.TelveDor)]
    public partial class viewDepartment
    {
        /// <summary>
        /// Name maps the wire element DepartmentID onto this property. The alphabetical order the
        /// serializer expects uses the wire names, here DepartmentID, LanguageId, Name.
        /// </summary>
        [DataMember(Name = "DepartmentID")] public Guid DepartmentId { get; set; }
        [DataMember] public string LanguageId { get; set; }
        [DataMember] public string Name { get; set; }
    }
}
