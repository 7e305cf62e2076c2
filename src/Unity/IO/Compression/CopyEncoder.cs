using System;

namespace Unity.IO.Compression {
    /// <summary>
    /// Writes DEFLATE stored (uncompressed) blocks: 3 header bits, byte alignment, LEN, NLEN, then
    /// raw bytes.
    /// </summary>
    internal class CopyEncoder {
        const int PaddingSize = 5;
        const int MaxUncompressedBlockSize = 65536 /*The length of the contents of a stored block must be less than 65536 bytes*/;

        public CopyEncoder () {
        }

        // Compress
        public void GetBlock (DeflateInput input, OutputBuffer output, bool isFinal) {
            // Output supports literals or matches of length < 258 (leaving 5 bytes padding)
            int blockLen = 0; // if input == null, so we just flush the data
            // With null input the block has LEN 0, which only flushes or ends the stream.
            if (input != null) {
                // Example: FreeBytes 1000 and BitsInBuffer 3 allow at most 992 bytes.
                blockLen = Math.Min (input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);

                // Caps the block at 65531 bytes, so the UInt16 cast below cannot overflow.
                if (blockLen > MaxUncompressedBlockSize - PaddingSize)
                    blockLen = MaxUncompressedBlockSize - PaddingSize;
            }

            // write block header
            if (isFinal)
                output.WriteBits (3, 0x1);
            else
                output.WriteBits (3, 0x0);

            // Write length and complement
            output.FlushBits (); // pad bytes to byte boundary    
            WriteLenNLen ((UInt16)blockLen, output);

            // Write uncompressed bytes here
            if (input != null && blockLen > 0) {
                output.WriteBytes (input.Buffer, input.StartIndex, blockLen);
                // Consumed only after copying, so the next call continues from the following byte.
                input.ConsumeBytes (blockLen);
            }
        }

        void WriteLenNLen (UInt16 len, OutputBuffer output) {
            // Write length and complement
            output.WriteUInt16 (len);
            // NLEN is the one's complement of LEN, e.g. LEN 5 gives 0xFFFA.
            UInt16 notlen = (UInt16)~len;
            output.WriteUInt16 (notlen);
        }
    }
}
