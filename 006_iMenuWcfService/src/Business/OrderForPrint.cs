/*
 * Holds the data needed to print an order as a WCF data contract. Every property is marked
 * DataMember, so all of them serialize, and the class itself neither checks nor fills any of them.
 */
using System;
using System.Runtime.Serialization;

namespace iMenuWcfService.Business
{
    [DataContract]
    public class OrderForPrint
    {
        [DataMember]
        public virtual Guid OrderId { get; set; }
        [DataMember]
        public virtual string BillNo { get; set; }
        [DataMember]
        public virtual string TableNo { get; set; }
        [DataMember]
        public virtual string TableName { get; set; }
        [DataMember]
        public virtual int GuestNum { get; set; }
        [DataMember]
        public virtual string Comment { get; set; }
        [DataMember]
        public virtual string EmployeeNo { get; set; }
        [DataMember]
        public virtual string ConfirmCode { get; set; }
        [DataMember]
        public virtual string ID { get; set; }
    }
}
