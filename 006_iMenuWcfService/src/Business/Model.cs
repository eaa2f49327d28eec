/*
 * Plain WCF data contracts that carry data between the service and its callers: an order sent by a
 * guest device, with its detail lines, dish-cancel reasons, operations queued for the POS bridge,
 * and the reply to a table-open task. They hold no logic of their own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Business
{
    /// <summary>
    /// A self-ordering (AirMenu) order as the guest device sends it.
    /// </summary>
    [DataContract]
    public class AOrderTemp
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string Language { get; set; }
        [DataMember]
        public virtual string Udid { get; set; }
        /// <summary>
        /// The serializer leaves this list null when the sender omits it, so readers must handle
        /// null as well as an empty list.
        /// </summary>
        [DataMember]
        public virtual List<Interface.AOrderDetail> Details { get; set; }
    }

    /// <summary>
    /// A reason to cancel a dish.
    /// </summary>
    [DataContract]
    public class CancelReason
    {
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
    }

    /// <summary>
    /// A task queued for the POS bridge.
    /// </summary>
    [DataContract]
    public class OrderOperation
    {
        [DataMember]
        public virtual Guid OperationId { get; set; }
        [DataMember]
        public virtual string OperationMode { get; set; }
        [DataMember]
        public virtual string Content { get; set; }
        /// <summary>
        /// Being a byte, status codes fit 0 to 255, the same range the status-setting calls accept
        /// through byte.Parse.
        /// </summary>
        [DataMember]
        public virtual byte Status { get; set; }
        [DataMember]
        public virtual string ErrorMessage { get; set; }
        [DataMember]
        public virtual DateTime Checkintime { get; set; }
        /// <summary>
        /// The operation listing fills this non-nullable DateTime from a nullable database column
        /// using .Value.
        /// </summary>
        [DataMember]
        public virtual DateTime ProcessTime { get; set; }
    }

    /// <summary>
    /// The answer to a table-open task.
    /// </summary>
    [DataContract]
    public class OpenTableReturn
    {
        [DataMember]
        public virtual bool Success { get; set; }
        [DataMember]
        public virtual bool CanContinue { get; set; }
        [DataMember]
        public virtual string Message { get; set; }
    }
}
