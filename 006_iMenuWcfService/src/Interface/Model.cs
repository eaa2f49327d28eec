/*
 * Declares the data contracts for the POS bridge, self-ordering orders, the menu tree, table
 * states and print lines. The menu tree nests through list members: an AMenuBook holds ACookStyle
 * items, each of these holds ACuisines, and each ACuisines holds AProduct items. AOrder keeps its
 * lines in Details. Amounts are decimal except AProduct.Price, which is text, and flags and states
 * are plain ints or strings, so their types do not check their values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Interface
{
    /// <summary>
    /// An order not yet sent to the kitchen, as the POS bridge reads it.
    /// </summary>
    [DataContract]
    public class Order
    {
        /// <summary>
        /// All ids and codes in these contracts are strings, so leading zeros and letters in POS
        /// codes pass unchanged.
        /// </summary>
        [DataMember]
        public virtual string BillNo { get; set; }
        [DataMember]
        public virtual string EmployeeNo { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string Udid { get; set; }
        [DataMember]
        public virtual string iPadNo { get; set; }
        [DataMember]
        public virtual string iPadDeviceNo { get; set; }
    }

    /// <summary>
    /// A dish line of an unsent order.
    /// </summary>
    [DataContract]
    public class OrderItem
    {
        [DataMember]
        public virtual string CsNo { get; set; }
        [DataMember]
        public virtual string UnitName { get; set; }
        /// <summary>
        /// Price and Counts are decimal, so fractional quantities such as 1.5 pass without
        /// rounding.
        /// </summary>
        [DataMember]
        public virtual decimal Price { get; set; }
        [DataMember]
        public virtual decimal Counts { get; set; }
        [DataMember]
        public virtual string PriceCode { get; set; }
        [DataMember]
        public virtual string Exception { get; set; }
        /// <summary>
        /// ServeFlag is a plain int; its allowed values are not limited here.
        /// </summary>
        [DataMember]
        public virtual int ServeFlag { get; set; }
    }

    /// <summary>
    /// Members start at 1; DataContractSerializer only writes values marked [EnumMember], so a
    /// TableStatus whose Status was never set (0) cannot be serialized and must be given a value
    /// first.
    /// </summary>
    [DataContract]
    public enum EnumTableStatus
    {
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Reserved = 2,
        [EnumMember]
        Busy = 3,
    }

    [DataContract]
    public class TableStatus
    {
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual EnumTableStatus Status { get; set; }
    }

    /// <summary>
    /// The outcome of one dish sent to the POS.
    /// </summary>
    [DataContract]
    public class OrderDishStatus
    {
        /// <summary>
        /// Code is a string here, unlike the int Code of InvokeResult.
        /// </summary>
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Message { get; set; }
    }

    /// <summary>
    /// One item of a dish's Spec (a taste or request with its code).
    /// </summary>
    [DataContract]
    public class SpecCode
    {
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Descript { get; set; }
    }

    /// <summary>
    /// A self-ordering (AirMenu) order or a POS bill.
    /// </summary>
    [DataContract]
    public class AOrder
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string BillTitle { get; set; }
        [DataMember]
        public virtual string MemberNo { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string Language { get; set; }
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string TableCode { get; set; }
        [DataMember]
        public virtual string Udid { get; set; }
        /// <summary>
        /// ConfirmTime and Checkintime are non-nullable, so an unset time is sent as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime ConfirmTime { get; set; }
        [DataMember]
        public virtual DateTime Checkintime { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        /// <summary>
        /// Status is a plain int; InvokeResultAOrderStatus reports it with the same type.
        /// </summary>
        [DataMember]
        public virtual int Status { get; set; }
        /// <summary>
        /// TotalPrice is stored as given; nothing here sums Num times Price over Details.
        /// </summary>
        [DataMember]
        public virtual decimal TotalPrice { get; set; }
        [DataMember]
        public virtual List<AOrderDetail> Details { get; set; }

        /// <summary>
        /// Details starts empty when an AOrder is built in code; a deserialized AOrder gets
        /// whatever list was sent, since the serializer skips the constructor.
        /// </summary>
        public AOrder()
        {
            this.Details = new List<AOrderDetail>();
        }
    }

    [DataContract]
    public class AOrderDetail
    {
        [DataMember]
        public virtual string ProductId { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        /// <summary>
        /// Num and Price are stored as given; no total is computed from them here.
        /// </summary>
        [DataMember]
        public virtual decimal Num { get; set; }
        [DataMember]
        public virtual decimal Price { get; set; }
        /// <summary>
        /// BatchNo is an int here, while OrderDish.BatchNo is a byte.
        /// </summary>
        [DataMember]
        public virtual int BatchNo { get; set; }
    }

    [DataContract]
    public class AMenuBook
    {
        [DataMember]
        public virtual string MenuBookId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual int OrderNo { get; set; }
        /// <summary>
        /// The CookStyles, Cuisines and Products lists start null until a caller fills them.
        /// </summary>
        [DataMember]
        public virtual List<ACookStyle> CookStyles { get; set; }
    }

    [DataContract]
    public class ACookStyle
    {
        [DataMember]
        public virtual string CookStyleId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual int OrderNo { get; set; }
        [DataMember]
        public virtual List<ACuisines> Cuisines { get; set; }
    }

    [DataContract]
    public class ACuisines
    {
        [DataMember]
        public virtual string CuisinesId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual int OrderNo { get; set; }
        /// <summary>
        /// Type is a plain int with no named values here.
        /// </summary>
        [DataMember]
        public virtual int Type { get; set; }
        [DataMember]
        public virtual List<AProduct> Products { get; set; }
    }

    [DataContract]
    public class AProduct
    {
        [DataMember]
        public virtual string ProductId { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        /// <summary>
        /// Price is text, unlike the decimal prices of the other contracts, so it reaches the
        /// client as the caller formatted it.
        /// </summary>
        [DataMember]
        public virtual string Price { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        /// <summary>
        /// "1" or "0".
        /// </summary>
        [DataMember]
        public virtual string IsRecommend { get; set; }
        /// <summary>
        /// Each menu level has its own OrderNo; nothing here sorts by it.
        /// </summary>
        [DataMember]
        public virtual int OrderNo { get; set; }
    }

    /// <summary>
    /// A dish line of an order sent for printing.
    /// </summary>
    [DataContract]
    public class OrderDishForPrint
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string UnitName { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string CookStyleCode { get; set; }
        /// <summary>
        /// Num and Price are decimal, so fractional amounts such as 0.75 print as given.
        /// </summary>
        [DataMember]
        public virtual decimal Num { get; set; }
        [DataMember]
        public virtual decimal Price { get; set; }
    }

    /// <summary>
    /// A dish's price in the device's restaurant and whether it is on sale.
    /// </summary>
    [DataContract]
    public class ProductPriceAndStatus
    {
        [DataMember]
        public virtual string ProductId { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual decimal Price { get; set; }
        /// <summary>
        /// Status is a plain int; this type does not name its values.
        /// </summary>
        [DataMember]
        public virtual int Status { get; set; }
    }
}
