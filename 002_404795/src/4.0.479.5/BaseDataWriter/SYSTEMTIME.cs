using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// The Win32 SYSTEMTIME layout: eight 16 bit values, as stored in data file headers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
        {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;

        /// <summary>
        /// Reads the eight values from a binary reader.
        /// </summary>
        /// <param name="reader">Reader positioned at the SYSTEMTIME</param>
        public void Read(BinaryReader reader)
            {
            wYear = reader.ReadUInt16();
            wMonth = reader.ReadUInt16();
            wDayOfWeek = reader.ReadUInt16();
            wDay = reader.ReadUInt16();
            wHour = reader.ReadUInt16();
            wMinute = reader.ReadUInt16();
            wSecond = reader.ReadUInt16();
            wMilliseconds = reader.ReadUInt16();
            }
        }
    }
