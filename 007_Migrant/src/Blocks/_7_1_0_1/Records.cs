using System;

namespace Migrant.Blocks._7_1_0_1
{
    /// <summary>
    /// 手牌
    /// </summary>
    public class Bits手牌
    {
        /// <summary>
        /// A 4-byte BCD 手牌号, which Text手牌 holds as 8 characters.
        /// </summary>
        [BCDCode(4)]
        public Code 手牌号 { get; set; }
    }

    public class Text手牌
    {
        [Length(8)]
        public Code 手牌号 { get; set; }
    }

    /// <summary>
    /// 按手牌号分页查询
    /// </summary>
    public class Bits手牌Query
    {
        [BCDCode(4)]
        public Code 手牌号 { get; set; }

        /// <summary>
        /// A one-byte page number follows the hand tag code.
        /// </summary>
        [Integer(IntegerBtyes._1)]
        public int 查询页码 { get; set; }
    }

    /// <summary>
    /// 技师
    /// </summary>
    public class Bits技师
    {
        [BCDCode(2)]
        public Code 技师编号 { get; set; }
    }

    public class Text技师
    {
        [Length(4)]
        public Code 技师编号 { get; set; }
    }

    /// <summary>
    /// 查房结束:包房号与工号,时间取本机的
    /// </summary>
    public class Bits查房结束
    {
        [BCDCode(4)]
        public Code 包房号 { get; set; }

        [BCDCode(2)]
        public Code 工号 { get; set; }

        // 本机的时间:点菜机不发送时间,没有ItemAttribute所以不从数据中读取
        public DateTime 时间 { get { return DateTime.Now; } }
    }

    /// <summary>
    /// Text form holding 包房号, 工号 and 时间. Its 包房号 is 4 characters although the binary records hold
    /// it as 4 BCD bytes, while 工号 doubles from 2 bytes to 4 characters.
    /// </summary>
    public class Text查房
    {
        [Length(4)]
        public Code 包房号 { get; set; }

        [Length(4)]
        public Code 工号 { get; set; }

        /// <summary>
        /// Here 时间 is an 8-character field read from the text, whereas the binary records compute
        /// it.
        /// </summary>
        [Length(8)]
        public DateTime 时间 { get; set; }
    }

    /// <summary>
    /// 查房开始:查房结束的字段加上查房内容
    /// </summary>
    public class Bits查房开始
    {
        [BCDCode(4)]
        public Code 包房号 { get; set; }

        [BCDCode(2)]
        public Code 工号 { get; set; }

        // 本机的时间:点菜机不发送时间,没有ItemAttribute所以不从数据中读取
        public DateTime 时间 { get { return DateTime.Now; } }

        /// <summary>
        /// Content codes follow the room and worker as an array of Bits查房开始Item.
        /// </summary>
        [DynamicArray(typeof(Bits查房开始Item), 20)]
        public Bits查房开始Item[] 明细项 { get; set; }
    }

    public class Bits查房开始Item
    {
        [BCDCode(2)]
        public Code 内容编号 { get; set; }
    }

    public class Text查房开始Item
    {
        [Length(4)]
        public Code 内容编号 { get; set; }
    }

    /// <summary>
    /// 换房
    /// </summary>
    public class Bits换房
    {
        [BCDCode(4)]
        public Code 原包房号 { get; set; }

        [BCDCode(4)]
        public Code 目标包房号 { get; set; }

        /// <summary>
        /// A one-byte mode; Text换房 gives it a single character.
        /// </summary>
        [Integer(IntegerBtyes._1)]
        public int 换房模式 { get; set; }
    }

    public class Text换房
    {
        [Length(4)]
        public Code 原包房号 { get; set; }

        [Length(4)]
        public Code 目标包房号 { get; set; }

        [Length(1)]
        public int 换房模式 { get; set; }
    }

    /// <summary>
    /// 开房:包房号、模式、定时时长与手牌
    /// </summary>
    public class Bits开房
    {
        [BCDCode(4)]
        public Code 包房号 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 开房模式 { get; set; }

        [Integer(IntegerBtyes._2)]
        public int 定时时长 { get; set; }

        /// <summary>
        /// Hand tags follow the header as an array of Bits手牌. Text开房 has no such list; Text手牌 is
        /// the text form of one entry.
        /// </summary>
        [DynamicArray(typeof(Bits手牌), 20)]
        public Bits手牌[] 明细项 { get; set; }
    }

    public class Text开房
    {
        [Length(4)]
        public Code 包房号 { get; set; }

        [Length(1)]
        public int 开房模式 { get; set; }

        /// <summary>
        /// 定时时长 is a two-byte integer in Bits开房 and 4 characters here.
        /// </summary>
        [Length(4)]
        public int 定时时长 { get; set; }
    }

    /// <summary>
    /// 包房状态汇总的查询页码
    /// </summary>
    public class Bits包房状态汇总
    {
        [Integer(IntegerBtyes._1)]
        public int 查询页码 { get; set; }
    }

    /// <summary>
    /// 按手牌号查询已点项目
    /// </summary>
    public class Bits已点项目查询
    {
        [BCDCode(4)]
        public Code 手牌号 { get; set; }
    }

    /// <summary>
    /// 已点项目查询的应答表头
    /// </summary>
    public class TextResult已点项目查询
    {
        [Length(1)]
        public int 地点类型 { get; set; }

        [Length(4)]
        public Code 地点编号 { get; set; }
    }

    /// <summary>
    /// Binary reply to 已点项目查询: the location type and code, then the ordered items.
    /// </summary>
    public class BitsResult已点项目查询
    {
        [Integer(IntegerBtyes._1)]
        public int 地点类型 { get; set; }

        [BCDCode(2)]
        public Code 地点编号 { get; set; }

        [DynamicArray(typeof(Bits已点项目), 20)]
        public Bits已点项目[] Items { get; set; }
    }

    /// <summary>
    /// 已点项目的一行;标记为真时项目编号或名称为编号
    /// </summary>
    public class Text已点项目
    {
        /// <summary>
        /// Only the text form has this flag; Bits已点项目 keeps the choice inside its Or&lt;Code,
        /// string&gt; value.
        /// </summary>
        [Length(1)]
        public bool 标记 { get; set; }

        [Length(14)]
        public Hint 项目编号或名称 { get; set; }

        [Length(10)]
        public Code 流水号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(8)]
        public Code 手单号 { get; set; }

        /// <summary>
        /// Two waiter codes and five technician codes per item, each 2 BCD bytes in binary and 4
        /// characters here.
        /// </summary>
        [Length(4)]
        public Code 服务员编号1 { get; set; }

        [Length(4)]
        public Code 服务员编号2 { get; set; }

        [Length(4)]
        public Code 技师编号1 { get; set; }

        [Length(4)]
        public Code 技师编号2 { get; set; }

        [Length(4)]
        public Code 技师编号3 { get; set; }

        [Length(4)]
        public Code 技师编号4 { get; set; }

        [Length(4)]
        public Code 技师编号5 { get; set; }

        /// <summary>
        /// 项目标识 is one byte in binary and one character here.
        /// </summary>
        [Length(1)]
        public int 项目标识 { get; set; }
    }

    public class Bits已点项目
    {
        [BCDCodeOrGB2312(14)]
        public Or<Code, string> 项目编号或名称 { get; set; }

        [BCDCode(5)]
        public Code 流水号 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }

        [BCDCode(4)]
        public Code 手单号 { get; set; }

        [BCDCode(2)]
        public Code 服务员编号1 { get; set; }

        [BCDCode(2)]
        public Code 服务员编号2 { get; set; }

        [BCDCode(2)]
        public Code 技师编号1 { get; set; }

        [BCDCode(2)]
        public Code 技师编号2 { get; set; }

        [BCDCode(2)]
        public Code 技师编号3 { get; set; }

        [BCDCode(2)]
        public Code 技师编号4 { get; set; }

        [BCDCode(2)]
        public Code 技师编号5 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 项目标识 { get; set; }
    }

    /// <summary>
    /// 客户手牌:编号、名称与卡号
    /// </summary>
    public class Bits客户手牌
    {
        /// <summary>
        /// Like Bits餐台, except that 编号 is 4 BCD bytes (8 characters in Text客户手牌) instead of 2.
        /// </summary>
        [BCDCode(4)]
        public Code 编号 { get; set; }

        [GB2312(10)]
        public string 名称 { get; set; }

        [BCDCode(5)]
        public Code 卡号 { get; set; }
    }

    public class Text客户手牌
    {
        [Length(8)]
        public Code 编号 { get; set; }

        [Length(10)]
        public string 名称 { get; set; }

        [Length(10)]
        public Code 卡号 { get; set; }
    }

    /// <summary>
    /// 查房信息:编号与名称
    /// </summary>
    public class Bits查房信息
    {
        /// <summary>
        /// Names keep the same width in both forms (20 here), while 编号 goes from 2 bytes to 4
        /// characters.
        /// </summary>
        [BCDCode(2)]
        public Code 编号 { get; set; }

        [GB2312(20)]
        public string 名称 { get; set; }
    }

    public class Text查房信息
    {
        [Length(4)]
        public Code 编号 { get; set; }

        [Length(20)]
        public string 名称 { get; set; }
    }
}
