/*
 * Defines the WCF data contracts for a reservation and its dishes. A PreOrder carries guest,
 * arrival, price and processing fields together with a list of PreOrderDish entries. Every
 * property is a DataMember, so all of them travel in the serialized message, and identifiers are
 * exchanged as strings rather than Guids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Business.PreOrder
{
    /// <summary>
    /// A reservation with its dishes.
    /// </summary>
    [DataContract]
    public class PreOrder
    {
        /// <summary>
        /// Kept as a string, like every identifier in these contracts, so its format is whatever
        /// the sender wrote.
        /// </summary>
        [DataMember]
        public virtual string PreOrderId { get; set; }
        [DataMember]
        public virtual string GuestName { get; set; }
        [DataMember]
        public virtual string GuestMobile { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        [DataMember]
        public virtual DateTime ArriveTime { get; set; }
        [DataMember]
        public virtual decimal TotalPrice { get; set; }
        [DataMember]
        public virtual string Remark { get; set; }
        [DataMember]
        public virtual string EmployeeId { get; set; }
        [DataMember]
        public virtual string DeviceId { get; set; }
        [DataMember]
        public virtual byte ProcessStatus { get; set; }
        [DataMember]
        public virtual string ProcessComment { get; set; }
        [DataMember]
        public virtual DateTime CheckinTime { get; set; }
        /// <summary>
        /// No constructor sets a default, so this is null when a message leaves the member out.
        /// </summary>
        [DataMember]
        public virtual List<PreOrderDish> PreOrderDishes { get; set; }
    }

    [DataContract]
    public class PreOrderDish
    {
        [DataMember]
        public virtual string PreOrderDishId { get; set; }
        [DataMember]
        public virtual string ProductId { get; set; }
        [DataMember]
        public virtual string ProductCode { get; set; }
        [DataMember]
        public virtual string ProductName { get; set; }
        [DataMember]
        public virtual string Unit { get; set; }
        [DataMember]
        public virtual string Spec { get; set; }
        /// <summary>
        /// Num is a decimal, so fractional quantities such as 0.5 can be carried.
        /// </summary>
        [DataMember]
        public virtual decimal Num { get; set; }
        [DataMember]
        public virtual decimal UnitPrice { get; set; }
        /// <summary>
        /// Price is separate from UnitPrice and Num, so a line total is sent as given and not
        /// computed here.
        /// </summary>
        [DataMember]
        public virtual decimal Price { get; set; }
    }
}
