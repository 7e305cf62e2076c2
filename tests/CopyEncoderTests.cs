/*
 * Checks that CopyEncoder.GetBlock writes stored DEFLATE blocks into an OutputBuffer with a set
 * amount of room and advances the DeflateInput past what it took. The framework's DeflateStream
 * inflates each result back, so the bytes must form a valid stream.
 */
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
        // Only the bytes the block used are returned, not the unused room.
        return buffer.Take(output.BytesWritten).ToArray();
    }

    static byte[] Inflate(byte[] deflated)
    {
        using (DeflateStream inflater = new DeflateStream(new MemoryStream(deflated), CompressionMode.Decompress))
        using (MemoryStream inflated = new MemoryStream())
        {
            inflater.CopyTo(inflated);
            return inflated.ToArray();
        }
    }

    static DeflateInput Input(byte[] data) { return new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length }; }

    [Fact]
    public void GetBlock_WritesAFinalStoredBlockThatInflatesBack()
    {
        byte[] data = Enumerable.Range(0, 20).Select(i => (byte)(i * 13)).ToArray();
        DeflateInput input = Input(data);
        byte[] block = Block(input, 100, true);
        // A first byte of 1 sets the final bit with type 00, stored; then LEN 20 and its one's
        // complement, each little-endian.
        Assert.Equal(new byte[] { 1, 20, 0, 0xEB, 0xFF }, block.Take(5));
        Assert.Equal(data, Inflate(block));
        Assert.Equal(0, input.Count);
    }

    [Fact]
    public void GetBlock_WithNoInput_WritesAnEmptyBlock()
    {
        Assert.Equal(new byte[] { 1, 0, 0, 0xFF, 0xFF }, Block(null, 10, true));
    }

    [Fact]
    public void GetBlock_TakesWhatFits_AndTheRestFollowsInTheNextBlock()
    {
        byte[] data = Enumerable.Range(0, 20).Select(i => (byte)i).ToArray();
        DeflateInput input = Input(data);
        byte[] first = Block(input, 12, false);
        Assert.Equal(12, first.Length);
        // Twelve bytes of room hold five header bytes and seven data bytes, so 20 - 7 = 13 remain.
        Assert.Equal(13, input.Count);
        Assert.Equal(data, Inflate(first.Concat(Block(input, 100, true)).ToArray()));
    }
}
