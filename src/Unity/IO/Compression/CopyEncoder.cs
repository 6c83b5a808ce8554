/*
 * Writes one uncompressed Deflate block: a three-bit header whose low bit marks the final block,
 * padding to a byte boundary, the 16-bit length and its ones' complement, then up to that many raw
 * input bytes.
 */
using System;
namespace Unity.IO.Compression
{
    internal class CopyEncoder
    {
        const int PaddingSize = 5;
        const int MaxUncompressedBlockSize = 65536;
        public CopyEncoder()
        {
        }
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;
            // Null input still produces a block, with length 0.
            if (input != null)
            {
                // Room is kept for the header and length fields, and a block holds at most 65531
                // bytes.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (count > MaxUncompressedBlockSize - PaddingSize)
                    count = MaxUncompressedBlockSize - PaddingSize;
            }

            if (isFinal)
                output.WriteBits(3, 1);
            else
                output.WriteBits(3, 0);

            output.FlushBits();
            WriteLenNLen((ushort)count, output);

            if (input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                input.ConsumeBytes(count);
            }
        }
        void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // For len 5 (0x0005) this writes 0xFFFA.
            ushort onesComplement = (ushort)~len;
            output.WriteUInt16(onesComplement);
        }
    }
}
