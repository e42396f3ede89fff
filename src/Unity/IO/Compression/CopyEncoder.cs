using System;

namespace Unity.IO.Compression {

    // Basic deflate block implementation.  Doesn't do any compression.
    // Just encapsulates the bytes in Deflate blocks (with header and padding)
    internal class CopyEncoder {
        const int PaddingSize = 5;          // worst case padding size
        const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder() {
        }

        //
        // Writes a stored block header followed by as many input bytes as fit in output.
        // If input == null, an empty stored block is written.
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal) {
            // read some uncompressed bytes
            int bytesToWrite = 0;
            if (input != null) {
                // Leaves room in output for the header, padding and any bits still buffered, so
                // the block never overruns the free space.
                bytesToWrite = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                // Caps the length so it fits the 16-bit LEN field: at most 65531 bytes per block.
                if (bytesToWrite > MaxUncompressedBlockSize - PaddingSize) {
                    bytesToWrite = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            // signal the end of previous block and start a new block
            if (isFinal) {
                // Three header bits, low bit first: the final-block flag set, then block type 00
                // for stored.
                output.WriteBits(3, 1);  // ISFINAL
            }
            else {
                output.WriteBits(3, 0);  // NOT ISFINAL
            }

            output.FlushBits(); // pad to the byte boundary, should not be necessary, just in case.
            WriteLenNLen((ushort)bytesToWrite, output);

            // Now write the uncompressed bytes

            if ((input != null) && bytesToWrite > 0) {
                output.WriteBytes(input.Buffer, input.StartIndex, bytesToWrite);
                input.ConsumeBytes(bytesToWrite);
            }
        }

        void WriteLenNLen(ushort len, OutputBuffer output) {
            // len, then its one's complement
            output.WriteUInt16(len);
            // The reader checks NLEN against LEN; for a length of 5 this writes 0xFFFA.
            ushort onesComplementOfLen = (ushort)~len;
            output.WriteUInt16(onesComplementOfLen);
        }
    }
}
