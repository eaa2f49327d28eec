using System;
using System.Collections.Generic;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    /// <summary>
    /// 将一个数据项写入点菜宝内存中[start,end]的区域,按编号的包发送
    /// </summary>
    public class BusinessDataAccessor
    {
        /// <summary>
        /// The data-write command. Chosen: the code names 0x81, 0x82, 0x94 and 0x95 but not this one.
        /// </summary>
        public const byte WriteCommandCode = 0x93;

        /// <summary>
        /// A package: the 12 header bytes, package number (2), memory address (3), data length (2),
        /// the data and the CRC (2).
        /// </summary>
        private const int PackageHeaderLength = 19;

        private readonly int _start;
        private readonly int _end;
        private readonly IObject2BitsConvert _converter;
        private byte[] _data;

        public BusinessDataAccessor(int start, int end, IObject2BitsConvert converter, string name)
        {
            _start = start;
            _end = end;
            _converter = converter;
            Name = name;
        }

        public string Name { get; private set; }

        public int DataLength { get; private set; }

        /// <summary>
        /// Encodes the value into a buffer the size of the memory range, so a value too large
        /// for its range fails here.
        /// </summary>
        public void Ready4Write(IDownloadRaiser raiser, object value)
        {
            _data = null;
            DataLength = 0;
            try
            {
                var buffer = new byte[_end - _start + 1];
                DataLength = _converter.ConvertObject2Bits(value, 0, buffer);
                _data = buffer;
            }
            catch (Exception ex)
            {
                raiser.RaiseError4Porperty(Name, ex);
                throw new DataWriteException(Name, ex.Message);
            }
        }

        /// <summary>
        /// The number of packages Write sends.
        /// </summary>
        public static int GetPackageCount(int dataLength)
        {
            return Math.Max(1, (dataLength + Constants.DefaultPackageLength - 1) / Constants.DefaultPackageLength);
        }

        /// <summary>
        /// Each package is answered by the receiver with the codes of the terminals that took it.
        /// </summary>
        public void Write(SerialPortAccessor port, IDownloadRaiser raiser, Accessor accessor, IDownloadSwitch downloadSwitch)
        {
            if (_data == null) throw new DataWriteException(Name, "数据没有准备好!");
            raiser.RaiseBeginDownloadItem(accessor.Com, accessor.PortName, Name);
            var frame = new byte[PackageHeaderLength + Constants.DefaultPackageLength];
            var reply = new byte[PackageHeaderLength + Constants.DefaultPackageLength];
            var offset = 0;
            do
            {
                if (downloadSwitch != null && downloadSwitch.IsCancelled) throw new CancelledException("下载已取消!");
                var length = Math.Min(Constants.DefaultPackageLength, DataLength - offset);
                var number = accessor.PackageNumber;
                IntegerConverter.To(number, 12, 2, frame);
                IntegerConverter.To(_start + offset, 14, 3, frame);
                IntegerConverter.To(length, 17, 2, frame);
                Array.Copy(_data, offset, frame, PackageHeaderLength, length);
                port.Write(frame, 0, WriteCommandCode, PackageHeaderLength + length + 2);
                var codes = ReadReply(port, accessor, reply);
                raiser.RaiseProcessing(accessor.Com, accessor.PortName, Name, number, codes);
                offset += length;
            } while (offset < DataLength);
            raiser.RaiseEndDownloadItem(accessor.Com, accessor.PortName, Name);
        }

        private static readonly byte[] _Header = { 0xc7, 0xa7, 0xc6, 0xd5 };

        private byte[] ReadReply(SerialPortAccessor port, Accessor accessor, byte[] buffer)
        {
            var index = 0;
            while (index < 4) index = port.ReadOne() == _Header[index] ? index + 1 : 0;
            port.Read(buffer, 0, 8);
            FormatAccessor.CheckSource(buffer, SourceIdentifier.Moniter);
            var packageLength = FormatAccessor.GetAndCheckPackageLength(buffer);
            if (packageLength > buffer.Length) throw new FormatException(string.Format("包长不能大于{0},实际为{1}!", buffer.Length, packageLength));
            accessor.Check567(buffer);
            port.Read(buffer, 8, packageLength - 8);
            FormatAccessor.CheckCRC(buffer, packageLength);
            var dataLength = FormatAccessor.GetAndCheckDateLength(buffer, packageLength);
            if (FormatAccessor.IsFailure(buffer)) throw new DataWriteException(Name, FormatAccessor.GetHint(buffer, dataLength));
            var codes = new byte[dataLength];
            Array.Copy(buffer, 8, codes, 0, dataLength);
            return codes;
        }
    }
}
