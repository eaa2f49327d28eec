/*
 * Bits-side layout of a 台号 encoded through BCDCode(4), followed by a dynamic array of Bits菜品明细
 * items.
 */
namespace Migrant.Blocks.Base
{
    public class Bits菜品s
    {
        [BCDCode(4)]
        public Code 台号
        {
            get;
            set;
        }

        [DynamicArray(typeof(Bits菜品明细), 50)]
        public Bits菜品明细[] Items
        {
            get;
            set;
        }
    }
}
