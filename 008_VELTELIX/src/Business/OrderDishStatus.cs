namespace VELTELIX.Business
{
    /// <summary>
    /// Carries a dish's result code and message; either may be null until set.
    /// </summary>
    public class OrderDishStatus
    {
        /// <summary>
        /// 结果码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 友好的消息
        /// </summary>
        public string Message { get; set; }
    }
}
