namespace Migrant.Blocks._3_0
{
    public class Bits催菜
    {
        /// <summary>   
        /// 台号  
        /// </summary>
        [BCDCode(4)]
        public Code 台号 { get; set; }

        /// <summary>
        /// 菜品号
        /// </summary>
        [BCDCode(4)]
        public Code 菜品号 { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
    }
}
