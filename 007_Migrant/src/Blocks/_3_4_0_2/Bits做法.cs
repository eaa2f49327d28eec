/*
 * Describes a cooking method in binary form and in text form. The two classes hold the same four
 * fields in the same order.
 */
namespace Migrant.Blocks._3_4_0_2
{
    /// <summary>
    /// 做法:编号、名称、加价金额与助记码
    /// </summary>
    public class Bits做法
    {
        [BCDCode(2)]
        public Code 编号 { get; set; }

        /// <summary>
        /// The name takes twenty GB2312 bytes and is twenty characters wide in Text做法.
        /// </summary>
        [GB2312(20)]
        public string 名称 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 加价金额 { get; set; }

        [GB2312WithLatinDigitalAndSpace(10)]
        public MixedMnemonicCode 助记码 { get; set; }
    }

    public class Text做法
    {
        [Length(4)]
        public Code 编号 { get; set; }

        [Length(20)]
        public string 名称 { get; set; }

        /// <summary>
        /// The binary Decimal(3, 1, 2) price is eight characters wide in the text form.
        /// </summary>
        [Length(8)]
        public decimal 加价金额 { get; set; }

        [Length(10)]
        public MixedMnemonicCode 助记码 { get; set; }
    }
}
