/*
 * Text record for a non-room repair location: a number, a name and a mnemonic code, with widths 5,
 * 40 and 20.
 */
namespace Migrant.Blocks._5_0_0_5
{
    public class Text非客房报修地点
    {
        [Length(5)]
        public string 编号 { get; set; }

        [Length(40)]
        public string 名称 { get; set; }

        [Length(20)]
        public MnemonicCode 助记码 { get; set; }
    }
}
