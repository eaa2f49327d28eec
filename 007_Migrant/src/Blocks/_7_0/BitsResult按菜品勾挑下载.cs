using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 按菜品勾挑下载器响应包
    /// </summary>
    public class BitsResult按菜品勾挑下载
    {

        /// <summary>
        /// 总条数
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 总条数 { get; set; }

        /// <summary>
        /// 查询基数
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 查询基数 { get; set; }

        /// <summary>
        /// 按菜品勾挑下载器响应包子项
        /// </summary>
        [DynamicArray(typeof(BitsResult按菜品勾挑下载Item), 45)]
        public BitsResult按菜品勾挑下载Item[] Items { get; set; }
    }
}
