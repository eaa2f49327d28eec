/*
 * Defines several record layouts: the text header of an order, the binary room-repair record, and
 * the binary and text forms of three lists. Those lists are temporary states, repair devices with
 * their fault codes, and minibar goods. For each list, the Text class repeats the Bits fields in
 * the same order, and its widths match the GB2312 sizes. The classes hold no logic; only their
 * attributes describe the layout.
 */
namespace Migrant.Blocks._5_0_0_5
{
    /// <summary>
    /// 点菜的表头行
    /// </summary>
    public class Text点菜Header
    {
        /// <summary>
        /// The UID is ten characters wide here and BCDCode(5) in Bits客房报修.
        /// </summary>
        [Length(10)]
        public Code UID { get; set; }

        [Length(4)]
        public Code 工号 { get; set; }

        [Length(5)]
        public string 房号 { get; set; }

        /// <summary>
        /// The total goods count is a three-character integer.
        /// </summary>
        [Length(3)]
        public int 商品总数量 { get; set; }
    }

    /// <summary>
    /// 客房报修,与<see cref="Text客房报修"/>相同的字段
    /// </summary>
    public class Bits客房报修
    {
        /// <summary>
        /// The room-repair record has a BCD UID, GB2312 text fields for room, device, fault code
        /// and description, a flag, and a BCD serial number.
        /// </summary>
        [BCDCode(5)]
        public Code UID { get; set; }

        [GB2312(5)]
        public string 房号 { get; set; }

        [GB2312(4)]
        public string 报修设备编码 { get; set; }

        [GB2312(3)]
        public string 故障描述编码 { get; set; }

        /// <summary>
        /// The fault description is the widest field at forty GB2312 bytes. The short codes before
        /// it take five, four and three.
        /// </summary>
        [GB2312(40)]
        public string 故障描述 { get; set; }

        /// <summary>
        /// This is the only field without a size argument, so its width comes from the Boolean
        /// attribute itself.
        /// </summary>
        [Boolean]
        public bool 维护房标识 { get; set; }

        [BCDCode(4)]
        public Code 流水号 { get; set; }
    }

    /// <summary>
    /// 临时态:编号与描述
    /// </summary>
    public class Bits临时态
    {
        /// <summary>
        /// The state number is two GB2312 bytes, and Text临时态 mirrors it with a width of 2.
        /// </summary>
        [GB2312(2)]
        public string 编号 { get; set; }

        [GB2312(20)]
        public string 描述 { get; set; }
    }

    public class Text临时态
    {
        [Length(2)]
        public string 编号 { get; set; }

        [Length(20)]
        public string 描述 { get; set; }
    }

    /// <summary>
    /// 报修设备与它的25个故障明细编码
    /// </summary>
    public class Bits报修设备
    {
        [GB2312(4)]
        public string 编号 { get; set; }

        [GB2312(4)]
        public string 类别编号 { get; set; }

        [GB2312(40)]
        public string 名称 { get; set; }

        /// <summary>
        /// The mnemonic is a MnemonicCode under GB2312WithLatin(20), which is twenty characters
        /// wide in Text报修设备.
        /// </summary>
        [GB2312WithLatin(20)]
        public MnemonicCode 助记码 { get; set; }

        /// <summary>
        /// Twenty-five separate fault-detail properties follow, each four wide, rather than an
        /// array. Adding or removing one means changing both this class and Text报修设备, because the
        /// two mirror each other field for field.
        /// </summary>
        [GB2312(4)]
        public string 故障明细编码1 { get; set; }

        [GB2312(4)]
        public string 故障明细编码2 { get; set; }

        [GB2312(4)]
        public string 故障明细编码3 { get; set; }

        [GB2312(4)]
        public string 故障明细编码4 { get; set; }

        [GB2312(4)]
        public string 故障明细编码5 { get; set; }

        [GB2312(4)]
        public string 故障明细编码6 { get; set; }

        [GB2312(4)]
        public string 故障明细编码7 { get; set; }

        [GB2312(4)]
        public string 故障明细编码8 { get; set; }

        [GB2312(4)]
        public string 故障明细编码9 { get; set; }

        [GB2312(4)]
        public string 故障明细编码10 { get; set; }

        [GB2312(4)]
        public string 故障明细编码11 { get; set; }

        [GB2312(4)]
        public string 故障明细编码12 { get; set; }

        [GB2312(4)]
        public string 故障明细编码13 { get; set; }

        [GB2312(4)]
        public string 故障明细编码14 { get; set; }

        [GB2312(4)]
        public string 故障明细编码15 { get; set; }

        [GB2312(4)]
        public string 故障明细编码16 { get; set; }

        [GB2312(4)]
        public string 故障明细编码17 { get; set; }

        [GB2312(4)]
        public string 故障明细编码18 { get; set; }

        [GB2312(4)]
        public string 故障明细编码19 { get; set; }

        [GB2312(4)]
        public string 故障明细编码20 { get; set; }

        [GB2312(4)]
        public string 故障明细编码21 { get; set; }

        [GB2312(4)]
        public string 故障明细编码22 { get; set; }

        [GB2312(4)]
        public string 故障明细编码23 { get; set; }

        [GB2312(4)]
        public string 故障明细编码24 { get; set; }

        [GB2312(4)]
        public string 故障明细编码25 { get; set; }
    }

    public class Text报修设备
    {
        [Length(4)]
        public string 编号 { get; set; }

        [Length(4)]
        public string 类别编号 { get; set; }

        [Length(40)]
        public string 名称 { get; set; }

        [Length(20)]
        public MnemonicCode 助记码 { get; set; }

        /// <summary>
        /// These fault-detail slots match 故障明细编码1 to 故障明细编码25 of Bits报修设备 in name and width.
        /// </summary>
        [Length(4)]
        public string 故障明细编码1 { get; set; }

        [Length(4)]
        public string 故障明细编码2 { get; set; }

        [Length(4)]
        public string 故障明细编码3 { get; set; }

        [Length(4)]
        public string 故障明细编码4 { get; set; }

        [Length(4)]
        public string 故障明细编码5 { get; set; }

        [Length(4)]
        public string 故障明细编码6 { get; set; }

        [Length(4)]
        public string 故障明细编码7 { get; set; }

        [Length(4)]
        public string 故障明细编码8 { get; set; }

        [Length(4)]
        public string 故障明细编码9 { get; set; }

        [Length(4)]
        public string 故障明细编码10 { get; set; }

        [Length(4)]
        public string 故障明细编码11 { get; set; }

        [Length(4)]
        public string 故障明细编码12 { get; set; }

        [Length(4)]
        public string 故障明细编码13 { get; set; }

        [Length(4)]
        public string 故障明细编码14 { get; set; }

        [Length(4)]
        public string 故障明细编码15 { get; set; }

        [Length(4)]
        public string 故障明细编码16 { get; set; }

        [Length(4)]
        public string 故障明细编码17 { get; set; }

        [Length(4)]
        public string 故障明细编码18 { get; set; }

        [Length(4)]
        public string 故障明细编码19 { get; set; }

        [Length(4)]
        public string 故障明细编码20 { get; set; }

        [Length(4)]
        public string 故障明细编码21 { get; set; }

        [Length(4)]
        public string 故障明细编码22 { get; set; }

        [Length(4)]
        public string 故障明细编码23 { get; set; }

        [Length(4)]
        public string 故障明细编码24 { get; set; }

        [Length(4)]
        public string 故障明细编码25 { get; set; }
    }

    /// <summary>
    /// 迷你吧商品
    /// </summary>
    public class Bits迷你吧商品
    {
        /// <summary>
        /// The goods number is eight GB2312 bytes here and eight characters in Text迷你吧商品.
        /// </summary>
        [GB2312(8)]
        public string 编号 { get; set; }

        [GB2312(20)]
        public string 名称 { get; set; }

        /// <summary>
        /// The unit price uses Decimal(3, 1, 2), the same attribute as the extra charge of Bits做法.
        /// Both are eight characters wide in text.
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 单价 { get; set; }

        [GB2312(4)]
        public string 单位 { get; set; }

        /// <summary>
        /// This mnemonic is ten wide, half the width of the repair device's mnemonic.
        /// </summary>
        [GB2312WithLatin(10)]
        public MnemonicCode 助记码 { get; set; }
    }

    public class Text迷你吧商品
    {
        [Length(8)]
        public string 编号 { get; set; }

        [Length(20)]
        public string 名称 { get; set; }

        /// <summary>
        /// The price text is eight characters wide, while every other field here copies its GB2312
        /// size.
        /// </summary>
        [Length(8)]
        public decimal 单价 { get; set; }

        [Length(4)]
        public string 单位 { get; set; }

        [Length(10)]
        public MnemonicCode 助记码 { get; set; }
    }
}
