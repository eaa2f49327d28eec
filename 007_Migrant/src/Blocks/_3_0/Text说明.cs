/*
 * Text record pairing a 4-wide code, a 20-wide name and a 10-wide mnemonic.
 */
namespace Migrant.Blocks._3_0
{
    public class Text说明
    {
        [Length(4)]
        public Code 编号 { get; set; }
        [Length(20)]
        public string 名称 { get; set; }
        [Length(10)]
        public MixedMnemonicCode 助记码 { get; set; }
    }
}
