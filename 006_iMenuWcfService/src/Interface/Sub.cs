/*
 * Declares the answer envelopes of the pre-order and evaluation operations, each adding one member
 * to InvokeResult, and the request and reply bodies of the POS HTTP API.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Interface.PreOrder
{
    [DataContract]
    public class InvokeResultPreOrderCreate : InvokeResult
    {
        /// <summary>
        /// The id of the new pre-order is returned as text.
        /// </summary>
        [DataMember]
        public virtual string PreOrderId { get; set; }
    }

    [DataContract]
    public class InvokeResultPreOrderList : InvokeResult
    {
        [DataMember]
        public virtual List<Business.PreOrder.PreOrder> PreOrders { get; set; }
    }

    [DataContract]
    public class InvokeResultPreOrderLoad : InvokeResult
    {
        [DataMember]
        public virtual Business.PreOrder.PreOrder PreOrder { get; set; }
    }
}

namespace iMenuWcfService.Interface.Evaluation
{
    [DataContract]
    public class InvokeResultEvaluation : InvokeResult
    {
        [DataMember]
        public virtual List<Business.Evaluation.Evaluation> Evaluations { get; set; }
    }

    [DataContract]
    public class InvokeResultOrderEvaluation : InvokeResult
    {
        [DataMember]
        public virtual List<Business.Evaluation.OrderEvaluationList> OrderEvaluations { get; set; }
    }
}

// The JSON bodies of the 三度 POS HTTP API: plain Json.NET objects, lower-case names as the API
// reads them.
namespace iMenuWcfService.Interface.Sando
{
    /// <summary>
    /// These classes have no data-contract attributes, so each property name is its JSON key and
    /// renaming one changes what the API receives.
    /// </summary>
    public class Login
    {
        public string uid { get; set; }
        public string psw { get; set; }
    }

    /// <summary>
    /// OpenTable inherits uid and psw, so its JSON has the login fields plus tid and peoplecount,
    /// all as strings.
    /// </summary>
    public class OpenTable : Login
    {
        public string tid { get; set; }
        public string peoplecount { get; set; }
    }

    public class Order
    {
        public string uid { get; set; }
        public string psw { get; set; }
        public string tid { get; set; }
        /// <summary>
        /// OrderItem here binds to Sando.OrderItem below, not to Interface.OrderItem.
        /// </summary>
        public List<OrderItem> items { get; set; }
    }

    public class OrderItem
    {
        public string id { get; set; }
        public string qty { get; set; }
        public string unit { get; set; }
        public string cookway { get; set; }
    }

    public class LoginResult
    {
        public string result { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// Result adds error to the two fields of LoginResult; it does not derive from it.
    /// </summary>
    public class Result
    {
        public string result { get; set; }
        public string message { get; set; }
        public string error { get; set; }
    }
}
