#region Using directives
using System;
using System.Text; 

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This class contains all the utility methods
	/// </summary>
	internal class Utilities
	{
       
        /// <summary>
        /// This method converts a length-prefixed unicode string into a null terminating string
        /// </summary>
        /// <param name="strIn"></param>
        internal static string PascalUToCString(byte[] strIn)
        {
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                // The first byte is the character count. The characters start at byte 1 with 2
                // bytes each. A count larger than the buffer can hold makes BitConverter throw.
                int strLen = (int)strIn[0];

                char chr;
                for (int i = 0; i < strLen; i++)
                {
                    // BitConverter uses host byte order, so on little-endian hosts these
                    // characters are read little-endian. The numeric fields, by contrast, are
                    // swapped from big-endian.
                    ushort u = BitConverter.ToUInt16(strIn, i * 2 + 1);
                    chr = Convert.ToChar(u);
                    // A NUL character ends the string early, even before the count is reached.
                    if (chr == 0)
                        break;

                    strBuilder.Append(chr);
                }
                return strBuilder.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method converts a ascii string into a null terminating ascii string
        /// </summary>
        /// <param name="strIn"></param>
        internal static string PascalToCString(byte[] strIn)
        {
			StringBuilder strBuilder = new StringBuilder();
			try
			{
				int strLen = (int)strIn[0];

				char chr;
				for (int i = 0; i < strLen; i++)
				{
					// Each byte becomes the char with the same code, 0–255.
					chr = Convert.ToChar(strIn[i + 1]);

					if (chr == 0)
						break;

					strBuilder.Append(chr);
				}
				return strBuilder.ToString();
			}
            catch
			{
				throw;
			}
        }


		/// <summary>
		/// This method reverts the bytes and returns proper short value
		/// </summary>
		/// <param name="i"></param>
		internal static short Swap16(short i)
		{
			int a, b;

			try
			{
				// Masking after each shift drops the sign extension of >> on negative values. For
				// example, 0x1234 becomes 0x3412.
				a = (int)((i << 8) & 0xFF00);
				b = (int)((i >> 8) & 0x00ff);
				int swap = a | b;

				return ((short)swap);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method reverts the bytes and returns the proper unsigned short value
        /// </summary>
        /// <param name="u"></param>
        internal static ushort Swap16(ushort u)
        {
            int a;

            try
            {
                // 0xABCD becomes 0xCDAB.
                a = (int)((u & 0xFF) << 8 | u >> 8);
                return ((ushort)a);
            }
            catch
            {
                throw;
            }
        }



		/// <summary>
		/// This method reverts the bytes and returns proper integer value
		/// </summary>
		/// <param name="s"></param>
		internal static int Swap32(int s)
		{
			try
			{
				// 0x11223344 becomes 0x44332211. When the low byte is 0x80 or higher, the result
				// is negative.
				byte byte1 = (byte)(s & 0xff);
				byte byte2 = (byte)((s & 0xff00) >> 8);
				byte byte3 = (byte)((s & 0xff0000) >> 16);
				byte byte4 = (byte)((s & 0xff000000) >> 24);

				return (int)((int)(byte1 << 24) | (int)(byte2 << 16) | (int)(byte3 << 8) | (int)byte4);
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// This method reverts the byte order and returns the proper unsigned integer value
        /// </summary>
        /// <param name="u"></param>
        internal static uint Swap32(uint u)
        {
            try
            {
                byte byte1 = (byte)(u & 0xff);
                byte byte2 = (byte)((u & 0xff00) >> 8);
                byte byte3 = (byte)((u & 0xff0000) >> 16);
                byte byte4 = (byte)((u & 0xff000000) >> 24);

                return (uint)((uint)(byte1 << 24) | (uint)(byte2 << 16) | (uint)(byte3 << 8) | (uint)byte4);
            }
            catch
            {
                throw;
            }

        }


		/// <summary>
		/// This method is used for reversing the double bytes
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		internal static double SwapDouble(byte[] bytes)
		{
			// The 8 big-endian bytes are reversed into the order BitConverter expects on a
			// little-endian host. An input shorter than 8 bytes throws IndexOutOfRangeException.
			byte[] b = new byte[8];
			try
			{
                b[0] = bytes[7];
                b[1] = bytes[6];
                b[2] = bytes[5];
                b[3] = bytes[4];
                b[4] = bytes[3];
                b[5] = bytes[2];
                b[6] = bytes[1];
                b[7] = bytes[0];

                return BitConverter.ToDouble(b, 0);
			}
			catch
			{
				throw;
			}
		}

	}
}
