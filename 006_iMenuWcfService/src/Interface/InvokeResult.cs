/*
 * Defines the answer envelopes of the service operations as WCF data contracts. Every type derives
 * from InvokeResult and adds one to five [DataMember] payload properties, so a client reads
 * Result, Code and Message the same way for any operation and then reads that operation's payload.
 * Only members marked [DataMember] are serialized, so a new property needs the attribute to reach
 * the client. Payload lists stay null unless the caller fills them, except in
 * InvokeResultTablesStatus.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Interface
{
    /// <summary>
    /// The answer of an operation: Result, a Code (0 = success) and a Message. Each
    /// InvokeResultXxx below adds what its operation returns.
    /// </summary>
    [DataContract]
    public class InvokeResult
    {
        /// <summary>
        /// Result and Code are separate members and nothing here keeps them in step, so the code
        /// that builds an answer must set both.
        /// </summary>
        [DataMember]
        public virtual bool Result { get; set; }
        [DataMember]
        public virtual string Message { get; set; }
        [DataMember]
        public virtual int Code { get; set; }
    }

    [DataContract]
    public class InvokeResultOrder : InvokeResult
    {
        /// <summary>
        /// Order here is the root-namespace type, the order header with its Dishes list; the
        /// unqualified name would bind to Interface.Order, declared beside this class.
        /// </summary>
        [DataMember]
        public virtual iMenuWcfService.Order TheOrder { get; set; }
    }

    [DataContract]
    public class InvokeResultOldOrder : InvokeResult
    {
        [DataMember]
        public virtual iMenuWcfService.Order TheOrder { get; set; }
    }

    [DataContract]
    public class InvokeResultOrderDetail : InvokeResult
    {
        [DataMember]
        public virtual OrderDetail TheOrder { get; set; }
    }

    [DataContract]
    public class InvokeResultCancelReasons : InvokeResult
    {
        [DataMember]
        public virtual List<Business.CancelReason> Reasons { get; set; }
    }

    [DataContract]
    public class InvokeResultSendOrderWithError : InvokeResult
    {
        [DataMember]
        public virtual string SuccessMessage { get; set; }
        /// <summary>
        /// SuccessMessage is distinct from the inherited Message, so one answer can carry both a
        /// success text and a failure text.
        /// </summary>
        [DataMember]
        public virtual List<OrderDishStatus> OrderDishSendResult { get; set; }
    }

    [DataContract]
    public class InvokeResultOrders : InvokeResult
    {
        /// <summary>
        /// Unqualified, Order binds to Interface.Order, the unsent order of the POS bridge, unlike
        /// TheOrder in InvokeResultOrder.
        /// </summary>
        [DataMember]
        public virtual List<Order> Orders { get; set; }
    }

    [DataContract]
    public class InvokeResultOrderItems : InvokeResult
    {
        [DataMember]
        public virtual List<OrderItem> OrderItems { get; set; }
    }

    [DataContract]
    public class InvokeResultTask : InvokeResult
    {
        [DataMember]
        public virtual string Content { get; set; }
    }

    [DataContract]
    public class InvokeResultPodTask : InvokeResult
    {
        [DataMember]
        public virtual string Content { get; set; }
    }

    [DataContract]
    public class InvokeResultOperations : InvokeResult
    {
        [DataMember]
        public virtual List<Business.OrderOperation> Operations { get; set; }
    }

    [DataContract]
    public class InvokeResultMenuBooks : InvokeResult
    {
        [DataMember]
        public virtual List<AMenuBook> MenuBooks { get; set; }
    }

    [DataContract]
    public class InvokeResultMenuBook : InvokeResult
    {
        /// <summary>
        /// Only the cook-style list is returned here, not an AMenuBook.
        /// </summary>
        [DataMember]
        public virtual List<ACookStyle> CookStyles { get; set; }
    }

    [DataContract]
    public class InvokeResultAOrder : InvokeResult
    {
        [DataMember]
        public virtual AOrder TheOrder { get; set; }
    }

    [DataContract]
    public class InvokeResultAOrders : InvokeResult
    {
        [DataMember]
        public virtual List<AOrder> Orders { get; set; }
    }

    [DataContract]
    public class InvokeResultAOrderStatus : InvokeResult
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        /// <summary>
        /// Status is a plain int, not EnumTableStatus, so its type rejects no value.
        /// </summary>
        [DataMember]
        public virtual int Status { get; set; }
    }

    [DataContract]
    public class InvokeResultOrdersForPrint : InvokeResult
    {
        [DataMember]
        public virtual List<Business.OrderForPrint> Orders { get; set; }
    }

    [DataContract]
    public class InvokeResultOrderItemsForPrint : InvokeResult
    {
        [DataMember]
        public virtual List<OrderDishForPrint> OrderItems { get; set; }
    }

    [DataContract]
    public class InvokeResultTablesStatus : InvokeResult
    {
        [DataMember]
        public virtual List<TableStatus> Tables { get; set; }

        /// <summary>
        /// The constructor gives Tables an empty list, so an answer with no tables is sent as an
        /// empty list instead of null; DataContractSerializer does not run it when reading, so a
        /// receiver gets what was sent.
        /// </summary>
        public InvokeResultTablesStatus()
        {
            this.Tables = new List<TableStatus>();
        }
    }

    [DataContract]
    public class InvokeResultProductStatus : InvokeResult
    {
        [DataMember]
        public virtual List<Business.OEM.ProductStatus> Dishes { get; set; }
    }

    [DataContract]
    public class InvokeResultProductPriceAndStatus : InvokeResult
    {
        [DataMember]
        public virtual List<ProductPriceAndStatus> Products { get; set; }
    }
}
