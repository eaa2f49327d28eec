namespace VELTELIX.WXWebService
{
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EnumTableStatus", Namespace="http://schemas.datacontract.org/2004/07/iMenuWcfService.Interface")]
    public enum EnumTableStatus
    {
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Reserved = 2,
        [EnumMember]
        Busy = 3,
    }
}
