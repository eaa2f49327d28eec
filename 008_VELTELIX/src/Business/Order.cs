namespace VELTELIX.Business
{
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The content of an order task (mode 8) as the tablet sends it through the service.
    /// </summary>
    public class Order
    {
        public string OrderId { get; set; }
        public string DeviceUdid { get; set; }
        public string TableNo { get; set; }
        public string TableId { get; set; }
        public string EmployeeId { get; set; }
        public string Comment { get; set; }
        public string MemberNo { get; set; }
        public int PeopleNum { get; set; }

        /// <summary>
        /// The dish list, either a JSON array or a string holding one.
        /// </summary>
        public JToken Dishes { get; set; }

        [JsonIgnore]
        public List<OrderDish> DishesCopy { get; set; }

        /// <summary>
        /// Fills DishesCopy from Dishes.
        /// </summary>
        public void PrepareDishes()
        {
            var dishes = Dishes;
            if (dishes != null && dishes.Type == JTokenType.String)
                dishes = JToken.Parse((string)dishes);
            DishesCopy = dishes == null || dishes.Type == JTokenType.Null
                ? new List<OrderDish>()
                : dishes.ToObject<List<OrderDish>>();
        }
    }

    /// <summary>
    /// One dish of an order task.
    /// </summary>
    public class OrderDish
    {
        /// <summary>
        /// null or "0" for a dish of the menu, "1" for a temporary dish.
        /// </summary>
        public string DishType { get; set; }
        public string DishNo { get; set; }
        public string DishId { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public decimal Num { get; set; }
        public decimal Price { get; set; }
        public decimal UnitPrice { get; set; }
        public int BatchNo { get; set; }

        /// <summary>
        /// A JSON list of SpecCode.
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// The Descript values of Spec joined; Spec itself when it is not that JSON.
        /// </summary>
        public string SpecMessage()
        {
            if (string.IsNullOrEmpty(Spec)) return "";
            try
            {
                var sb = new StringBuilder();
                foreach (var spec in JsonConvert.DeserializeObject<List<SpecCode>>(Spec))
                    sb.Append(spec.Descript);
                return sb.ToString();
            }
            catch (JsonException)
            {
                return Spec;
            }
        }
    }

    public class SpecCode
    {
        public string Code { get; set; }
        public string Descript { get; set; }
    }

    public class BackReason
    {
        public string Code { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// The answer to an open-table command.
    /// </summary>
    public class OpenTableReturn
    {
        public bool Success { get; set; }
        public bool CanContinue { get; set; }
        public string Message { get; set; }
    }
}
