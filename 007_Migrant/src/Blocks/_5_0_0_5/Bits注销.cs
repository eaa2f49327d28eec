/*
 * Binary logout record: a UID with BCDCode length 5 and 工号 with length 2.
 */
namespace Migrant.Blocks._5_0_0_5
{
    public class Bits注销
    {
        [BCDCode(5)]
        public Code UID { get; set; }

        [BCDCode(2)]
        public Code 工号 { get; set; }


    }
}
