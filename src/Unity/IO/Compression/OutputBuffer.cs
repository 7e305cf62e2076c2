namespace Unity.IO.Compression {
    /// <summary>
    /// Writes bits and bytes into the array that its caller hands it, in DEFLATE's order: the
    /// least significant bit of each byte first (RFC 1951, 3.1.1).
    /// </summary>
    internal class OutputBuffer {
        byte[] byteBuffer;
        int pos;
        uint bitBuf; // bits not yet written, the first in the low end
        int bitCount;

        // Hands over the array to fill, from its start.
        public void UpdateBuffer (byte[] output) {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten {
            get { return pos; }
        }

        public int FreeBytes {
            get { return byteBuffer.Length - pos; }
        }

        // Bits held that make no whole byte yet.
        public int BitsInBuffer {
            get { return bitCount; }
        }

        public void WriteBits (int count, uint bits) {
            bitBuf |= bits << bitCount;
            bitCount += count;
            while (bitCount >= 8) {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        // Pads the bits held with zeros to the byte boundary and writes them.
        public void FlushBits () {
            if (bitCount > 0) {
                byteBuffer[pos++] = (byte)bitBuf;
            }
            bitBuf = 0;
            bitCount = 0;
        }

        // Little-endian, on the byte boundary.
        public void WriteUInt16 (ushort value) {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBytes (byte[] byteArray, int offset, int count) {
            System.Array.Copy (byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
