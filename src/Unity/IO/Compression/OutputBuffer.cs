namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes bits and bytes into a byte array that the caller hands over; bits go out least
    /// significant first, as deflate wants.
    /// </summary>
    internal class OutputBuffer
    {
        byte[] byteBuffer;
        int pos;
        uint bitBuf;
        int bitCount;

        public void UpdateBuffer(byte[] output)
        {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten
        {
            get { return pos; }
        }

        public int FreeBytes
        {
            get { return byteBuffer.Length - pos; }
        }

        // Bits written but not yet out as a whole byte.
        public int BitsInBuffer
        {
            get { return bitCount; }
        }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        // Pads the bits held to a whole byte and writes it.
        public void FlushBits()
        {
            if (bitCount > 0)
            {
                byteBuffer[pos++] = (byte)bitBuf;
            }
            bitBuf = 0;
            bitCount = 0;
        }

        public void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBytes(byte[] byteArray, int offset, int count)
        {
            System.Array.Copy(byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
