/*
 * Wraps a SerialPort to send framed commands and read fixed-length replies. Write fills a fixed
 * header into the caller's buffer and adds a CRC. It then sends the buffer in chunks that fit the
 * free space in the write buffer. Read pulls in bytes as they arrive. Both poll the port, sleep
 * WaittingInterval when no progress is possible, and throw TimeoutException once WaittingTimes
 * empty polls are used up.
 */
using System;
using System.IO.Ports;
using System.Threading;
using Migrant.BitsConverter.Converters;

namespace Migrant
{
    public class SerialPortAccessor
    {
        public SerialPortAccessor(SerialPort port)
        {
            Port = port;

            // With 1000 ms between polls and 10 retries, a transfer fails after about ten seconds
            // of empty polls in total. The counter is not reset after progress.
            WaittingInterval = new TimeSpan(0, 0, 0, 0, 1000);
            WaittingTimes = 10;
        }

        public SerialPort Port { get; private set; }
        public TimeSpan WaittingInterval { get; set; }
        public uint WaittingTimes { get; set; }

        public bool IsOpen
        {
            get { return Port.IsOpen; }
        }

        public void Open()
        {
            Port.Open();
        }
        public void Close()
        {
            Port.Close();
        }

        public void Write(byte[] data, long address, byte commandCode, int length)
        {
            // Sends the whole frame, so the length in the header and the length sent are the same.
            Write(data, address, commandCode, length, length);
        }

        public void Write(byte[] data, long address, byte commandCode, int dataLength, int length)
        {
            // The buffer's first 12 bytes are overwritten with fixed marker bytes, the length, the
            // address and the command code, so it must be large enough for them.
            data[0] = 0xc7;
            data[1] = 0xa7;
            data[2] = 0xc6;
            data[3] = 0xd5;
            data[4] = 0x50;
            // Bytes 5 and 6 hold dataLength minus 4. For example, a 20-byte frame stores 16.
            IntegerConverter.To(dataLength - 4, 5, 2, data);
            LongIntegerConverter.To(address, 7, 2, data);
            data[9] = 0x54;
            data[10] = 0x4B;
            data[11] = commandCode;

            // The CRC is computed after the header is filled, so it covers the header from index 4
            // onward. For a 20-byte frame that is 14 bytes.
            CRC.Create(data, 4, dataLength - 6);
            int start = 0;
            var waittingTimes = WaittingTimes;
            while (length > 0)
            {
                var free = Port.WriteBufferSize - Port.BytesToWrite;
                // Free space is clamped to zero so a negative reading cannot shrink the counters.
                if (free < 0)
                    free = 0;

                free = Math.Min(free, length);
                if (free < 1)
                {
                    // When nothing can be written, one retry is spent. free is 0, so start and
                    // length stay the same.
                    if (waittingTimes == 0)
                        throw new TimeoutException(string.Format("Write Time Out @ {0}!", Port.PortName));
                    waittingTimes--;
                    Thread.Sleep(WaittingInterval);
                }
                else
                {
                    Port.Write(data, start, free);
                }
                length -= free;
                start += free;
            }
        }

        public byte ReadOne()
        {
            // Reads one byte directly, without the WaittingTimes polling, so it waits under the
            // port's own ReadTimeout.
            return (byte)Port.ReadByte();
        }

        public void Read(byte[] data, int startIndex, int length)
        {
            var waittingTimes = WaittingTimes;
            while (length > 0)
            {
                // Takes no more than is already buffered, so Port.Read does not have to wait for
                // data.
                var actual = Math.Min(Port.BytesToRead, length);
                if (actual == 0)
                {
                    if (waittingTimes == 0)
                        throw new TimeoutException(string.Format("Read Time Out @ {0}!", Port.PortName));

                    waittingTimes--;
                    Thread.Sleep(WaittingInterval);
                }
                else
                {
                    // Port.Read may return fewer bytes than asked, so the actual count is what
                    // advances the index and the remaining length.
                    actual = Port.Read(data, startIndex, actual);
                }
                length -= actual;
                startIndex += actual;
            }
        }

    }
}
