using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 帧的来源:接收器或点菜宝
    /// </summary>
    public enum SourceIdentifier : byte
    {
        Moniter = 0x4D,
        PDA = 0x54
    }

    /// <summary>
    /// 检查与读取收到的帧。同步字节C7 A7 C6 D5之后的帧:
    /// [0]来源 [1,2]包长(同步字节之后的字节数) [3,4]地址 [5]系统编号 [6]接收器编号 [7]结果码或命令码
    /// [8..包长-2)数据 [包长-2,包长)CRC
    /// </summary>
    public static class FormatAccessor
    {
        /// <summary>
        /// 8 header bytes and the 2 CRC bytes.
        /// </summary>
        public const int FrameLength = 10;

        /// <summary>
        /// Result codes of a receiver's reply. Chosen: the code gives no values; 0x01 marks a
        /// failure whose data is the hint text.
        /// </summary>
        public const byte Success = 0x00;
        public const byte Failure = 0x01;

        public static void CheckSource(byte[] buffer, SourceIdentifier source)
        {
            if (buffer[0] != (byte)source)
                throw new FormatException(string.Format("来源标识应为{0:X2},实际为{1:X2}!", (byte)source, buffer[0]));
        }

        public static int GetAndCheckPackageLength(byte[] buffer)
        {
            var packageLength = IntegerConverter.From(1, 2, buffer);
            if (packageLength < FrameLength)
                throw new FormatException(string.Format("包长不能小于{0},实际为{1}!", FrameLength, packageLength));
            return packageLength;
        }

        public static Code GetAddress(byte[] buffer)
        {
            return new Code(IntegerConverter.From(3, 2, buffer));
        }

        public static void CheckSystemNumber(byte[] buffer, byte systemNumber)
        {
            if (buffer[5] != systemNumber)
                throw new FormatException(string.Format("系统编号应为{0},实际为{1}!", systemNumber, buffer[5]));
        }

        public static void CheckMonitorNumber(byte[] buffer, byte monitorNumber)
        {
            if (buffer[6] != monitorNumber)
                throw new FormatException(string.Format("接收器编号应为{0},实际为{1}!", monitorNumber, buffer[6]));
        }

        public static byte GetMonitorNumber(byte[] buffer)
        {
            return buffer[6];
        }

        public static void CheckResultCode(byte[] buffer)
        {
            if (buffer[7] != Success && buffer[7] != Failure)
                throw new FormatException(string.Format("无法识别的结果码{0:X2}!", buffer[7]));
        }

        public static void CheckCRC(byte[] buffer, int packageLength)
        {
            var expected = CRC.Compute(buffer, 0, packageLength - 2);
            var actual = IntegerConverter.From(packageLength - 2, 2, buffer);
            if (expected != actual)
                throw new FormatException(string.Format("CRC校验错误!应为{0:X4},实际为{1:X4}.", expected, actual));
        }

        public static byte GetCommandCode(byte[] buffer)
        {
            return buffer[7];
        }

        public static int GetAndCheckDateLength(byte[] buffer, int packageLength)
        {
            var dataLength = packageLength - FrameLength;
            if (dataLength < 0)
                throw new FormatException(string.Format("数据长度不能小于0,实际为{0}!", dataLength));
            return dataLength;
        }

        public static bool IsFailure(byte[] buffer)
        {
            return buffer[7] == Failure;
        }

        public static string GetHint(byte[] buffer, int dataLength)
        {
            return GB2312TextConverter.From(8, dataLength, buffer).TrimEnd('\0');
        }
    }

    /// <summary>
    /// 帧的校验码。Chosen: the code does not name the algorithm; this is CRC-16/XMODEM
    /// (polynomial 0x1021, initial value 0), stored high byte first.
    /// </summary>
    public static class CRC
    {
        public const int Polynomial = 0x1021;

        public static int Compute(byte[] data, int startIndex, int length)
        {
            var crc = 0;
            for (var index = startIndex; index < startIndex + length; index++)
            {
                crc ^= data[index] << 8;
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ Polynomial) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }

        /// <summary>
        /// Writes the CRC of the range into the two bytes after it.
        /// </summary>
        public static void Create(byte[] data, int startIndex, int length)
        {
            IntegerConverter.To(Compute(data, startIndex, length), startIndex + length, 2, data);
        }
    }
}
