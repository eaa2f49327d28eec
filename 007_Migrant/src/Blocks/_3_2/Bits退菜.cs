using Bits退菜明细 = Migrant.Blocks._3_1.Bits退菜明细;

namespace Migrant.Blocks._3_2
{
    /// <summary>
    /// Binary layout is taken in declared property order; the 4 bytes between the table number
    /// and the staff number hold the serial number, as in the 7.0 layout.
    /// </summary>
    public class Bits退菜
    {
        /// <summary>
        /// 要退的菜所在的台号
        /// </summary>
        [BCDCode(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        [BCDCode(4)]
        public Code 流水号 { get; set; }
        /// <summary>
        /// 退菜操作人编号
        /// </summary>
        [BCDCode(2)]
        public Code 人员编号 { get; set; }
        /// <summary>
        /// 批准人的工号
        /// </summary>
        [BCDDigitals(4)]
        public Digitals 批准人工号 { get; set; }
        /// <summary>
        /// 批准人的密码
        /// </summary>
        [BCDDigitals(4)]
        public Digitals 批准人密码 { get; set; }
        /// <summary>
        /// 当全部退菜时，但此处的明细次量必然为1
        /// </summary>
        [DynamicArray(typeof(Bits退菜明细), 20)]
        public Bits退菜明细[] 明细项 { get; set; }
    }
}
