namespace Unity.IO.Compression
{
    /// <summary>
    /// The part of a byte array that is still to be compressed.
    /// </summary>
    internal class DeflateInput
    {
        public byte[] Buffer { get; set; }
        public int StartIndex { get; set; }
        public int Count { get; set; }

        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
