/*
 * Bits-side result layout: two 2-byte integers, 总条数 and 查询基数, followed by a dynamic array of
 * BitsResult已点菜品菜类查询Item; the attributes choose each field's converter.
 */
namespace Migrant.Blocks._3_2
{
    public class BitsResult已点菜品菜类查询
    {
        /// <summary>
        /// 已点菜品总条数 Integer(2)
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 总条数
        {
            get;
            set;
        }

        /// <summary>
        /// 查询编号 Integer(2)
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 查询基数
        {
            get;
            set;
        }

        [DynamicArray(typeof(BitsResult已点菜品菜类查询Item), 36)]
        public BitsResult已点菜品菜类查询Item[] Items
        {
            get;
            set;
        }
    }
}
