/*
 * Checks that CopyEncoder writes deflate stored blocks: a 5-byte header (final flag, then LEN and
 * its ones' complement, little-endian) followed by LEN raw input bytes, with the input advanced
 * past them. Block runs one GetBlock into a buffer of the given size and returns only the bytes
 * written.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using Xunit;

public class CopyEncoderTests
{
    static byte[] Block(DeflateInput input, int room, bool isFinal)
    {
        byte[] buffer = new byte[room];
        OutputBuffer output = new OutputBuffer();
        output.UpdateBuffer(buffer);
        new CopyEncoder().GetBlock(input, output, isFinal);
        return buffer.Take(output.BytesWritten).ToArray();
    }

    [Fact]
    public void Example_input_over_one_block_inflates_back_whole()
    {
        byte[] input = new byte[150000];
        new Random(7).NextBytes(input);
        byte[] stored = Example.Store(input);
        // 150000 bytes need three blocks of at most 65531 bytes, and the expected length allows
        // for four 5-byte headers.
        Assert.Equal(input.Length + 4 * 5, stored.Length);
        MemoryStream inflated = new MemoryStream();
        new DeflateStream(new MemoryStream(stored), CompressionMode.Decompress).CopyTo(inflated);
        Assert.Equal(input, inflated.ToArray());
    }

    [Fact]
    public void A_block_takes_at_most_65531_bytes_and_no_more_than_the_output_has_room_for()
    {
        DeflateInput input = new DeflateInput { Buffer = new byte[70000], StartIndex = 0, Count = 70000 };
        Assert.Equal(65531 + 5, Block(input, 70010, false).Length);
        Assert.Equal(65531, input.StartIndex);
        Assert.Equal(70000 - 65531, input.Count);

        // With 20 bytes of room, 5 go to the header and 15 to data: LEN 15 is 0F 00, and its
        // complement 0xFFF0 is F0 FF.
        Assert.Equal(new byte[] { 0, 15, 0, 0xF0, 0xFF }, Block(input, 20, false).Take(5));
        Assert.Equal(65531 + 15, input.StartIndex);
    }

    [Fact]
    public void Header_carries_the_final_flag_then_LEN_and_its_ones_complement_and_null_input_writes_an_empty_block()
    {
        // Null input gives an empty final block: first byte 1, LEN 0, complement FF FF.
        Assert.Equal(new byte[] { 1, 0, 0, 0xFF, 0xFF }, Block(null, 16, true));
        DeflateInput input = new DeflateInput { Buffer = new byte[] { 9, 1, 2, 3, 4, 5 }, StartIndex = 1, Count = 5 };
        Assert.Equal(new byte[] { 0, 5, 0, 0xFA, 0xFF, 1, 2, 3, 4, 5 }, Block(input, 16, false));
        Assert.Equal(0, input.Count);
    }
}
