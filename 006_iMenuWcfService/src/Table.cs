/*
 * WCF data contract for a dining table, built from a Guid id and byte-sized attributes that are
 * copied as given.
 */
using System;
using System.Runtime.Serialization;

namespace iMenuWcfService
{
    [DataContract]
    public class Table
    {
        [DataMember]
        public virtual string TableId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string  Code { get; set; }
        [DataMember]
        public virtual byte  Status { get; set; }
        [DataMember]
        public virtual byte  Position { get; set; }
        [DataMember]
        public virtual byte  Shape { get; set; }
        [DataMember]
        public virtual byte  SeatNum { get; set; }

        /// <summary>
        /// TableId keeps Guid.ToString() without lowercasing, unlike CookStyle. The byte fields
        /// hold only 0 to 255, so a seat count of 300 cannot be passed.
        /// </summary>
        public Table(Guid tableId, string name, string code, byte status,byte position,byte shape,byte seatNum)
        {
            this.Code = code;
            this.Name = name;
            this.Position = position;
            this.SeatNum = seatNum;
            this.Shape = shape;
            this.Status = status;
            this.TableId = tableId.ToString();
        }
    }
}
