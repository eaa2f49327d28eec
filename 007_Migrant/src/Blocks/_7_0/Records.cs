/*
 * Declares the version 7.0 record layouts in two forms. Bits classes carry attributes that give
 * each field's binary encoding and size. Text classes carry Length attributes that give each
 * field's width in characters. In Text点菜Item and Text餐台, each code's width is twice its BCD size
 * in the matching Bits class, because one BCD byte holds two decimal digits. The records hold only
 * data, apart from one accessor on Text菜品.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 点菜(7.0):与3.3.0.4相同的表头,明细带手单号、服务员号与技师号
    /// </summary>
    public class Bits点菜
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        [BCDCode(4)]
        public Code 流水号 { get; set; }

        [BCDCode(2)]
        public Code 人员编号 { get; set; }

        [BCDCode(2)]
        public Code 备注1 { get; set; }

        [BCDCode(2)]
        public Code 备注2 { get; set; }

        /// <summary>
        /// One 24-wide field holds either a BCD code or GB2312 text, so the property type keeps
        /// whichever of the two alternatives it holds.
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        [Boolean]
        public bool 套餐标记 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 价格 { get; set; }

        [Ignore(6)]
        public object 保留 { get; set; }

        [DynamicArray(typeof(Bits点菜明细), 30)]
        public Bits点菜明细[] 明细项 { get; set; }
    }

    /// <summary>
    /// One dish line of Bits点菜. It carries 手单号, 服务员号 and 技师号 as BCD codes of 4, 2 and 2 bytes,
    /// which become 8, 4 and 4 characters in Text点菜Item.
    /// </summary>
    public class Bits点菜明细
    {
        [GB2312WithLatinAndDigital(8)]
        public MixedCode 菜品号 { get; set; }

        /// <summary>
        /// 数量, 辅助数量 and 时价价格 use the same Decimal(3, 1, 2) encoding as the header's 价格.
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 辅助数量 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 时价价格 { get; set; }

        [BCDCode(4)]
        public Code 手单号 { get; set; }

        [BCDCode(2)]
        public Code 服务员号 { get; set; }

        [BCDCode(2)]
        public Code 技师号 { get; set; }

        [BCDCode(1)]
        public Code 明细编号 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 套餐数量 { get; set; }

        [BCDCode(3)]
        public Code 套餐号 { get; set; }

        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        [Boolean]
        public bool 赠送标记 { get; set; }
    }

    /// <summary>
    /// Text counterpart of one dish line. It adds 流水号, which the binary form keeps once in the
    /// Bits点菜 header, and it lists 套餐号 before 明细编号, so the two forms do not order their fields
    /// alike.
    /// </summary>
    public class Text点菜Item
    {
        [Length(10)]
        public Code 流水号 { get; set; }

        [Length(8)]
        public MixedCode 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(6)]
        public decimal 辅助数量 { get; set; }

        [Length(8)]
        public decimal 时价价格 { get; set; }

        [Length(8)]
        public Code 手单号 { get; set; }

        [Length(4)]
        public Code 服务员号 { get; set; }

        [Length(4)]
        public Code 技师号 { get; set; }

        /// <summary>
        /// 套餐号 is a 3-byte BCD code in Bits点菜明细, hence 6 characters here; 明细编号 likewise goes from 1
        /// byte to 2 characters.
        /// </summary>
        [Length(6)]
        public Code 套餐号 { get; set; }

        [Length(2)]
        public Code 明细编号 { get; set; }

        [Length(3)]
        public int 套餐数量 { get; set; }

        /// <summary>
        /// 起菜标记 and 赠送标记 take one character each, where the binary form uses a one-byte enum and a
        /// Boolean.
        /// </summary>
        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }

        [Length(1)]
        public bool 赠送标记 { get; set; }
    }

    /// <summary>
    /// 重量确认下载的响应包
    /// </summary>
    public class BitsResult重量确认下载
    {
        /// <summary>
        /// 总条数 and 查询基数 are two-byte integers placed ahead of the item array.
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 总条数 { get; set; }

        [Integer(IntegerBtyes._2)]
        public int 查询基数 { get; set; }

        [DynamicArray(typeof(BitsResult重量确认下载Item), 27)]
        public BitsResult重量确认下载Item[] Items { get; set; }
    }

    /// <summary>
    /// Text form of one downloaded weight item; unlike the upload item, its 菜品号 is a plain string
    /// rather than a MixedCode.
    /// </summary>
    public class Text重量确认下载Item
    {
        [Length(10)]
        public Code 菜品流水号 { get; set; }

        [Length(8)]
        public string 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(6)]
        public decimal 辅助数量 { get; set; }

        [Length(4)]
        public Code 备注1 { get; set; }

        [Length(4)]
        public Code 备注2 { get; set; }

        [Length(1)]
        public bool 标记 { get; set; }

        /// <summary>
        /// 24 characters, the same width that 备注3 has in Bits点菜.
        /// </summary>
        [Length(24)]
        public Hint 备注3 { get; set; }

        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }

        [Length(1)]
        public bool 赠送标记 { get; set; }
    }

    /// <summary>
    /// The upload item repeats the first four fields of Text重量确认下载Item with the same widths.
    /// </summary>
    public class Text重量确认上传Item
    {
        [Length(10)]
        public Code 菜品流水号 { get; set; }

        [Length(8)]
        public MixedCode 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(6)]
        public decimal 辅助数量 { get; set; }
    }

    /// <summary>
    /// 按菜品勾挑下载的响应包子项,与<see cref="Text按菜品勾挑下载Item"/>相同的字段
    /// </summary>
    public class BitsResult按菜品勾挑下载Item
    {
        /// <summary>
        /// Same layout as Bits按菜品勾挑上传Item: a 5-byte BCD 流水号 (10 digits), a 14-wide GB2312 dish
        /// number and a Decimal(3, 1, 2) quantity.
        /// </summary>
        [BCDCode(5)]
        public Code 流水号 { get; set; }

        [GB2312(14)]
        public string 菜品号 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }
    }

    /// <summary>
    /// 按菜品勾挑上传的子项
    /// </summary>
    public class Bits按菜品勾挑上传Item
    {
        [BCDCode(5)]
        public Code 流水号 { get; set; }

        [GB2312(14)]
        public string 菜品号 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }
    }

    /// <summary>
    /// 餐台:编号、名称与卡号
    /// </summary>
    public class Bits餐台
    {
        /// <summary>
        /// 编号 and 卡号 are BCD codes of 2 and 5 bytes, shown in Text餐台 as 4 and 10 characters; 名称
        /// stays 10 wide in both forms.
        /// </summary>
        [BCDCode(2)]
        public Code 编号 { get; set; }

        [GB2312(10)]
        public string 名称 { get; set; }

        [BCDCode(5)]
        public Code 卡号 { get; set; }
    }

    public class Text餐台
    {
        [Length(4)]
        public Code 编号 { get; set; }

        [Length(10)]
        public string 名称 { get; set; }

        [Length(10)]
        public Code 卡号 { get; set; }
    }

    /// <summary>
    /// 菜品表的一行;做法编号为空的不下载
    /// </summary>
    public class Text菜品
    {
        /// <summary>
        /// 8 characters, the same size as the GB2312WithLatinAndDigital(8) dish number of Bits点菜明细.
        /// </summary>
        [Length(8)]
        public MixedCode 编号 { get; set; }

        [Length(4)]
        public Code 类别编号 { get; set; }

        [Length(20)]
        public string 名称 { get; set; }

        [Length(9)]
        public decimal 单价 { get; set; }

        [Length(4)]
        public string 单位 { get; set; }

        [Length(4)]
        public string 辅助单位 { get; set; }

        [Length(1)]
        public Enum菜品标记 菜品标记 { get; set; }

        [Length(10)]
        public MixedMnemonicCode 助记码 { get; set; }

        /// <summary>
        /// Fifteen 做法编号 fields of 4 characters each, 60 characters in all.
        /// </summary>
        [Length(4)]
        public Code 做法编号1 { get; set; }

        [Length(4)]
        public Code 做法编号2 { get; set; }

        [Length(4)]
        public Code 做法编号3 { get; set; }

        [Length(4)]
        public Code 做法编号4 { get; set; }

        [Length(4)]
        public Code 做法编号5 { get; set; }

        [Length(4)]
        public Code 做法编号6 { get; set; }

        [Length(4)]
        public Code 做法编号7 { get; set; }

        [Length(4)]
        public Code 做法编号8 { get; set; }

        [Length(4)]
        public Code 做法编号9 { get; set; }

        [Length(4)]
        public Code 做法编号10 { get; set; }

        [Length(4)]
        public Code 做法编号11 { get; set; }

        [Length(4)]
        public Code 做法编号12 { get; set; }

        [Length(4)]
        public Code 做法编号13 { get; set; }

        [Length(4)]
        public Code 做法编号14 { get; set; }

        [Length(4)]
        public Code 做法编号15 { get; set; }

        /// <summary>
        /// Returns the stored 菜品标记 unchanged.
        /// </summary>
        public Enum菜品标记 Get菜品标记()
        {
            return 菜品标记;
        }
    }
}
