/*
 * Converts a fixed-width field that holds either a BCD-coded number (Code) or GB2312 text
 * (string). Reading inspects the leading bytes through IsBCD to pick the decoder, and writing
 * picks the encoder from whichever side of the Or value is set. Both directions cover the full
 * Length passed to the base class, starting at the given index.
 */
using System;

namespace Migrant.BitsConverter.Converters
{
    /// <summary>
    /// BCDCode/GB2312混合编号转换器
    /// <para>使用规则</para>
    /// <para>1.长度不能小于2,否则无法确定是否是BCD类型</para>
    /// <para>1.确保先使用BCDCode.Fill</para>
    /// <para>2.再使用BCDDigitalsConverter.To来转换</para>
    /// </summary>
    public class BCDCodeOrGB2312Converter : SimpleItemConverter<Or<Code, string>>
    {
                /// <summary>
        /// 长度固定的GB2312编码转换器初始化
        /// </summary>
        /// <param name="length">转换长度</param>
        /// <param name="codeLength">编号长度</param>
        public BCDCodeOrGB2312Converter(int length, int codeLength)
            : base(length)
        {
            // Lengths of 2 or less are rejected, and IsBCD reads the first two bytes of the field.
            if(length<=2)throw new ApplicationException("CodeOrGB2312的长度不能小于2,否则无法判断类型!");
        
        }



        /// <summary>
        /// 字节数组To值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override Or<Code, string> Bits2Object(int index, byte[] data)
        {
            if (IsBCD(index, data))
            {
              
                var mixedCode = new Code(BCD.Bytes2Text(index, Length, data));
                 return new Or<Code, string>(mixedCode); 
            }

                return new Or<Code, string>(GB2312Converter.From(index, Length, data));
        }

        /// <summary>
        /// 值To字节
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="data"></param>
        public override void Object2Bits(Or<Code, string> value, int index, byte[] data)
        {
            // An empty or null code text is written through BCD.Fill instead of the digit
            // converter.
            if (value.IsT1ElseT2)
            {
                var obj=value.GetValueOrDefaultOfT1();
                if (string.IsNullOrEmpty(obj.Text))
                    BCD.Fill(index, Length, data);
                else
                    BCDDigitalsConverter.To(obj.Text, index, Length, data);
                    
            }
              
            else
                GB2312Converter.To(value.GetValueOrDefaultOfT2() , index, Length, data);
        }

        /// <summary>
        /// 判断是BCD还是GB2312
        /// <para>前2个字节均为0xAA时是BCD编码,否则首字节高4位不大于9时是BCD编码.</para>
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        static bool IsBCD(int startIndex, byte[] bytes)
        {
            if(bytes[startIndex]==0xAA && bytes[startIndex+1]==0xAA)return true;
            
            var value = bytes[startIndex];
            // Only the high nibble of the first byte decides the type. For 0x12 the nibble is 1,
            // so the field is read as BCD. A GB2312 lead byte such as 0xB0 gives 11, so the field
            // is read as text.
            var value1= value >> 4;//hight
            var value2 = value1 & 0x0F;
          return value2 <= 9;
        }
    }
}
