namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// 表示布尔值的转换器
    /// </summary>
    public class BooleanConverter : SimpleItemConverter<bool>
    {
        /// <summary>
        /// 初始化布尔转换器
        /// </summary>
        public BooleanConverter()
            : base(1)
        {
        }


        /// <summary>
        /// 从点菜宝的文本获取值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool Bits2Object(int index, byte[] data)
        {
            return From(index, data);
        }
        /// <summary>
        /// 向点菜宝中写入指定的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="data"></param>
        public override void Object2Bits(bool value, int index, byte[] data)
        {
            To(value, index, data);
        }


        /// <summary>
        /// 从指定的索引索引获取指定的布尔数据
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool From(int startIndex, byte[] data)
        {
            var value = data[startIndex];

            // Masking with 0xFE keeps every bit except the lowest, so only 0x00 and 0x01 pass;
            // 0x02 or 0xFF throw.
            if ((value & 0xFE) != 0) throw new ConvertBytesException(string.Format("表示Boolean的字节只能为\"0\"或\"1\"!,而不能为{0},Index : {1}!", value, startIndex));

            // After the check above value is 0 or 1, so any non-zero value here means true.
            return value == 0 ? false : true;
        }


        /// <summary>
        /// 将指定的布尔值写入到指定的点菜宝文本中
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="data"></param>
        public static void To(bool value, int startIndex, byte[] data)
        {
            // Writes exactly one byte, matching the length of 1 given to the base constructor.
            data[startIndex] = value ? (byte)0x01 : (byte)0x00;
        }
    }
}
