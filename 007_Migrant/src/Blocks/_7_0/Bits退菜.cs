/*
 * Describes the binary layout of a 退菜 request. It carries table and serial codes, staff and
 * approver digits, a 31-unit ignored reserve and up to 30 detail rows of the Bits退菜明细 type from
 * the _3_1 block.
 */
using Microsoft.Win32;
using Migrant.Blocks.Base;
using Bits退菜明细 = Migrant.Blocks._3_1.Bits退菜明细;

namespace Migrant.Blocks._7_0
{
    public class Bits退菜
    {
        //一般是台号加上流水号就能退菜!
        [BCDCode(4)]
        public Code 台号 { get; set; }
        [BCDCode(4)]
        public Code 流水号 { get; set; }


        [BCDCode(2)]
        public Code 人员编号 { get; set; }
        /// <summary>
        /// The approver number and password are BCD digit strings of width 4 each. They are not
        /// Code values.
        /// </summary>
        [BCDDigitals(4)]
        public Digitals 批准人工号 { get; set; }
        [BCDDigitals(4)]
        public Digitals 批准人密码 { get; set; }

        //保留位
        [Ignore(31)]
        public object 保留 { get; set; }
        
        //明细
        [DynamicArray(typeof(Bits退菜明细), 30)]
        public Bits退菜明细[] 明细项 { get; set; }
    }
}
