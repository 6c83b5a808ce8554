// Writes standard input as stored deflate blocks through CopyEncoder, ends with an empty final
// block, inflates the result with the platform's DeflateStream and says whether it came back whole.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;

public static class Example
{
    public static void Main()
    {
        MemoryStream read = new MemoryStream();
        Console.OpenStandardInput().CopyTo(read);
        byte[] input = read.ToArray();
        byte[] stored = Store(input);
        MemoryStream inflated = new MemoryStream();
        new DeflateStream(new MemoryStream(stored), CompressionMode.Decompress).CopyTo(inflated);
        Console.WriteLine("input: " + input.Length + " bytes, stored: " + stored.Length + " bytes, inflated equals input: " + inflated.ToArray().SequenceEqual(input));
    }

    public static byte[] Store(byte[] input)
    {
        DeflateInput deflateInput = new DeflateInput { Buffer = input, StartIndex = 0, Count = input.Length };
        OutputBuffer output = new OutputBuffer();
        byte[] buffer = new byte[input.Length + 5 * (input.Length / 65531 + 2)];
        output.UpdateBuffer(buffer);
        CopyEncoder encoder = new CopyEncoder();
        while (deflateInput.Count > 0)
        {
            encoder.GetBlock(deflateInput, output, false);
        }
        encoder.GetBlock(null, output, true);
        return buffer.Take(output.BytesWritten).ToArray();
    }
}
