/*
 * Declares the order contracts the tablets exchange with the service: the Order header with a
 * typed Dishes list, OrderDish lines, OrderDetail and OrderTask. OrderDetail carries its dishes
 * twice, once as JSON text and once as the OrderDishes list, and nothing in these classes keeps
 * the two in step. None of these classes has a constructor, so every list member starts null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService
{
    /// <summary>
    /// Order header as the tablets send and receive it; ids are strings.
    /// </summary>
    [DataContract]
    public class Order
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string BillNo { get; set; }
        /// <summary>
        /// SpecNo is text, separate from BillNo; these classes give it no format.
        /// </summary>
        [DataMember]
        public virtual string SpecNo { get; set; }
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        [DataMember]
        public virtual string EmployeeId { get; set; }
        [DataMember]
        public virtual string iPadId { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }
        [DataMember]
        public virtual string MenuId { get; set; }
        [DataMember]
        public virtual string MenuBookId { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        [DataMember]
        public virtual int Children { get; set; }
        /// <summary>
        /// TimeType is a byte with no named values here.
        /// </summary>
        [DataMember]
        public virtual byte TimeType { get; set; }
        [DataMember]
        public virtual decimal ServiceCharge { get; set; }
        [DataMember]
        public virtual decimal DishPrice { get; set; }
        /// <summary>
        /// ServiceCharge, DishPrice and TotalPrice are stored as given; nothing here derives
        /// TotalPrice from the others or from Dishes.
        /// </summary>
        [DataMember]
        public virtual decimal TotalPrice { get; set; }
        [DataMember]
        public virtual List<OrderDish> Dishes { get; set; }
    }

    /// <summary>
    /// One dish line of an order. Spec holds a JSON list of SpecCode.
    /// </summary>
    [DataContract]
    public class OrderDish
    {
        [DataMember]
        public virtual string OrderDishId { get; set; }
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string DishId { get; set; }
        [DataMember]
        public virtual string DishNo { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        [DataMember]
        public virtual string PriceCode { get; set; }
        /// <summary>
        /// Spec is plain text; whatever reads it parses it into SpecCode items and must cope with a
        /// null or empty value itself.
        /// </summary>
        [DataMember]
        public virtual string Spec { get; set; }
        /// <summary>
        /// ServeTime is text, not a DateTime, so no format is imposed.
        /// </summary>
        [DataMember]
        public virtual string ServeTime { get; set; }
        [DataMember]
        public virtual string EmployeeId { get; set; }
        [DataMember]
        public virtual string UUID { get; set; }
        /// <summary>
        /// FailureMessage belongs to the line itself, so each dish can carry its own error text.
        /// </summary>
        [DataMember]
        public virtual string FailureMessage { get; set; }
        [DataMember]
        public virtual decimal Num { get; set; }
        [DataMember]
        public virtual decimal UnitPrice { get; set; }
        [DataMember]
        public virtual decimal Discount { get; set; }
        /// <summary>
        /// UnitPrice, Discount and Price are independent; nothing here computes Price from Num and
        /// UnitPrice.
        /// </summary>
        [DataMember]
        public virtual decimal Price { get; set; }
        /// <summary>
        /// BatchNo, Rank and Status are bytes, 0 to 255; an int such as AOrderDetail.BatchNo needs
        /// an explicit cast to fit, and in an unchecked context a value such as 256 becomes 0.
        /// </summary>
        [DataMember]
        public virtual byte BatchNo { get; set; }
        [DataMember]
        public virtual byte Rank { get; set; }
        [DataMember]
        public virtual byte Status { get; set; }
    }

    /// <summary>
    /// An order with its dishes, sent in one call. Dishes is a JSON array of OrderDish as text.
    /// </summary>
    [DataContract]
    public class OrderDetail
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string SpecNo { get; set; }
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        [DataMember]
        public virtual string EmployeeId { get; set; }
        [DataMember]
        public virtual string iPadId { get; set; }
        [DataMember]
        public virtual string LanguageId { get; set; }
        [DataMember]
        public virtual string MenuId { get; set; }
        /// <summary>
        /// MemberNo exists only here, while only Order has BillNo and MenuBookId.
        /// </summary>
        [DataMember]
        public virtual string MemberNo { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        [DataMember]
        public virtual int Children { get; set; }
        [DataMember]
        public virtual byte TimeType { get; set; }
        [DataMember]
        public virtual decimal ServiceCharge { get; set; }
        [DataMember]
        public virtual decimal DishPrice { get; set; }
        [DataMember]
        public virtual decimal TotalPrice { get; set; }
        [DataMember]
        public virtual string Dishes { get; set; }
        [DataMember]
        public virtual List<OrderDish> OrderDishes { get; set; }
    }

    /// <summary>
    /// A task from a PDA/POD; Content is its JSON.
    /// </summary>
    [DataContract]
    public class OrderTask
    {
        /// <summary>
        /// Content is passed as text; this class does not parse its JSON.
        /// </summary>
        [DataMember]
        public virtual string Content { get; set; }
    }
}
