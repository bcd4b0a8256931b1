using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Date and time as Windows stores it (SYSTEMTIME): eight 16-bit values
    /// </summary>
    internal struct SYSTEMTIME
    {
        public UInt16 wYear;
        public UInt16 wMonth;
        public UInt16 wDayOfWeek;
        public UInt16 wDay;
        public UInt16 wHour;
        public UInt16 wMinute;
        public UInt16 wSecond;
        public UInt16 wMilliseconds;

        /// <summary>
        /// Reads the eight values from the file header
        /// </summary>
        /// <param name="reader">Reader positioned at the date and time</param>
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
