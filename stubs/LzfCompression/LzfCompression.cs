// Stand-in for LzfCompression, the liblzf port the MS data writer (BaseDataWriter) compresses profile
// spectra with (CompressionScheme.LZF). Own code: real LZF compression in the liblzf stream format.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// LZF compression (liblzf format): literal runs "000LLLLL" + L+1 bytes; back references
    /// "LLLooooo [L-7] oooooooo" copying L+2 bytes from offset o+1 behind.
    /// </summary>
    public class LzfCompression
    {
        private const int HASH_LOG = 14;
        private const int HASH_SIZE = 1 << HASH_LOG;
        private const int MAX_LITERAL = 1 << 5;
        private const int MAX_OFFSET = 1 << 13;
        private const int MAX_REFERENCE = (1 << 8) + (1 << 3);

        private readonly int[] m_hashTable = new int[HASH_SIZE];

        /// <summary>
        /// Compresses the first inputLength bytes of input into output.
        /// </summary>
        /// <param name="input">Bytes to compress</param>
        /// <param name="inputLength">Number of bytes to compress</param>
        /// <param name="output">Buffer receiving the compressed bytes</param>
        /// <returns>Number of compressed bytes, 0 when they do not fit into output</returns>
        public int CompressToBuffer(byte[] input, int inputLength, byte[] output)
        {
            for (int i = 0; i < HASH_SIZE; i++)
            {
                m_hashTable[i] = -1;
            }

            int inPos = 0;
            int outPos = 0;
            int literalStart = 0;
            while (inPos + 2 < inputLength)
            {
                int hash = Hash(input, inPos);
                int reference = m_hashTable[hash];
                m_hashTable[hash] = inPos;
                int offset = inPos - reference - 1;
                if (reference >= 0 && offset < MAX_OFFSET
                    && input[reference] == input[inPos]
                    && input[reference + 1] == input[inPos + 1]
                    && input[reference + 2] == input[inPos + 2])
                {
                    int maxLength = Math.Min(MAX_REFERENCE, inputLength - inPos);
                    int length = 3;
                    while (length < maxLength && input[reference + length] == input[inPos + length])
                    {
                        length++;
                    }
                    outPos = WriteLiterals(input, literalStart, inPos, output, outPos);
                    if (outPos < 0 || outPos + 3 > output.Length)
                    {
                        return 0;
                    }
                    int code = length - 2;
                    if (code < 7)
                    {
                        output[outPos++] = (byte)((offset >> 8) + (code << 5));
                    }
                    else
                    {
                        output[outPos++] = (byte)((offset >> 8) + (7 << 5));
                        output[outPos++] = (byte)(code - 7);
                    }
                    output[outPos++] = (byte)offset;
                    inPos += length;
                    literalStart = inPos;
                }
                else
                {
                    inPos++;
                }
            }
            outPos = WriteLiterals(input, literalStart, inputLength, output, outPos);
            return outPos < 0 ? 0 : outPos;
        }

        private static int Hash(byte[] input, int pos)
        {
            uint value = (uint)((input[pos] << 16) | (input[pos + 1] << 8) | input[pos + 2]);
            return (int)((value * 2654435761u) >> (32 - HASH_LOG));
        }

        // Writes input[start, end) as literal runs of at most MAX_LITERAL bytes; -1 when output is full.
        private static int WriteLiterals(byte[] input, int start, int end, byte[] output, int outPos)
        {
            while (start < end)
            {
                int count = Math.Min(MAX_LITERAL, end - start);
                if (outPos + 1 + count > output.Length)
                {
                    return -1;
                }
                output[outPos++] = (byte)(count - 1);
                Buffer.BlockCopy(input, start, output, outPos, count);
                outPos += count;
                start += count;
            }
            return outPos;
        }
    }
}
