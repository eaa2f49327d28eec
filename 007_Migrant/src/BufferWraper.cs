/*
 * Holds one byte array that is reused across calls. It grows when a larger length is requested and
 * never shrinks, so callers may get back a shared array longer than they asked for.
 */
using System;

namespace Migrant
{
    public class BufferWraper
    {
        private byte[] _buffer;

        public BufferWraper(int length)
        {
            _buffer = new byte[length];
        }

        public byte[] Get(int length)
        {
            if (length > _buffer.Length) _buffer = new byte[length];
            return _buffer;
        }

        public byte[] Get(int length, int keepLength)
        {
            if (length > _buffer.Length)
            {
                byte[] buffer = new byte[length];
                // Only the first keepLength bytes of the old array survive the growth.
                Array.Copy(_buffer, 0, buffer, 0, keepLength);
                _buffer = buffer;
            }
            return _buffer;
        }
    }
}
