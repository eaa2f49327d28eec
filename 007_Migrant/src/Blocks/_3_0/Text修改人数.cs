/*
 * Pairs a 台号 code of Length 4 with a 客人数量 count of Length 2.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks._3_0;


namespace Migrant.Blocks._3_0
{
    public class Text修改人数
    {
        [Length(4)]
        public Code 台号 { get; set; }

        [Length(2)]
        public int 客人数量 { get; set; }
    }
}
