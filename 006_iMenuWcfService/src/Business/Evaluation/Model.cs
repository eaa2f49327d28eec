using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace iMenuWcfService.Business.Evaluation
{
    /// <summary>
    /// An evaluation item (e.g. taste, service) with its levels.
    /// </summary>
    [DataContract]
    public class Evaluation
    {
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual List<EvaluationLevel> Levels { get; set; }
    }

    [DataContract]
    public class EvaluationLevel
    {
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string LevelCode { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
    }

    /// <summary>
    /// The level a guest chose for one evaluation item.
    /// </summary>
    [DataContract]
    public class OrderEvaluation
    {
        [DataMember]
        public virtual string ID { get; set; }
        [DataMember]
        public virtual string Code { get; set; }
        [DataMember]
        public virtual string LevelCode { get; set; }
    }

    /// <summary>
    /// The evaluations given for one order.
    /// </summary>
    [DataContract]
    public class OrderEvaluationList
    {
        [DataMember]
        public virtual string OrderId { get; set; }
        [DataMember]
        public virtual string TableCode { get; set; }
        [DataMember]
        public virtual string Udid { get; set; }
        [DataMember]
        public virtual List<OrderEvaluation> OrderEvaluations { get; set; }
    }
}
