using System;
using System.Runtime.Serialization;

namespace iMenuWcfService.Business.OEM
{
    /// <summary>
    /// The POS partner behind the service (appSetting "OEM").
    /// </summary>
    public enum EnumOem
    {
        dalvatia,
        prinovan,
        solvotor,
        宇通,
        简单模式,
        正威,
        千恒科技,
        千迈科技,
        三度金字招牌,
        西软,
        引力网络
    }

    /// <summary>
    /// A dish's price and sale status at the POS.
    /// </summary>
    [DataContract]
    public class ProductStatus
    {
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual decimal Price { get; set; }
        [DataMember]
        public virtual short Type { get; set; }
    }
}
