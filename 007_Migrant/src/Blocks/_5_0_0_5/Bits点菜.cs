using Migrant.Blocks.Base;

namespace Migrant.Blocks._5_0_0_5
{
    public class Bits点菜
    {
        /// <summary>
        /// 卡ID
        /// </summary>
        [BCDCode(5)]
        public Code UID { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        [BCDCode(4)]
        public Code 流水号 { get; set; }

        /// <summary>
        /// 服务员号 数据字典中的服务员号
        /// </summary>
        [BCDCode(2)]
        public Code 工号 { get; set; }

        /// <summary>
        /// 客房号 服务员修改之后的客房号
        /// </summary>
        [GB2312(5)]
        public string 房号 { get; set; }

        /// <summary>
        /// Read-only alias: the table number here is the room number.
        /// </summary>
        public string 台号 { get { return 房号; } }

        /// <summary>
        /// Detail items are laid out as a dynamic array of Bits点菜明细 with the 30 given to the
        /// attribute.
        /// </summary>
        [DynamicArray(typeof(Bits点菜明细), 30)]
        public Bits点菜明细[] 明细项 { get; set; }
    }
}
