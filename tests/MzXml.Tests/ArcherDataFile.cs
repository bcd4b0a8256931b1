/*
 * Parses the binary files that a translator writes under a data folder's AcqData subfolder.
 * ReadScans walks the scan records of MSScan.bin one after another. For each record it opens the
 * profile or peak file named by the record's format, and reads the masses and then the intensities
 * at the stored offset. ReadChromatogram takes a name from a device's .cd file, and the start,
 * step and values from its .cg file. Both readers rely on ReadDoubles to read consecutive doubles.
 */
using System.Collections.Generic;
using System.IO;

namespace MzXml.Tests
{
    /// <summary>
    /// One scan read back from a MassHunter data file.
    /// </summary>
    internal class ArcherScan
    {
        public int ScanId;
        public double ScanTime;
        public int MSLevel;
        public int IonPolarity;
        public double MzOfInterest;
        public int ParentScanId;
        public int FormatId;
        public double[] Masses;
        public double[] Intensities;
    }

    /// <summary>
    /// Reads back what the translators write: MSScan.bin records of ArcherMSScan.xsd and their
    /// spectra in MSProfile.bin (format 1) or MSPeak.bin (format 2), and a chromatogram file.
    /// </summary>
    internal static class ArcherDataFile
    {
        public static List<ArcherScan> ReadScans(string dataFile)
        {
            string acqData = Path.Combine(dataFile, "AcqData");
            List<ArcherScan> scans = new List<ArcherScan>();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(acqData, "MSScan.bin"))))
            {
                // The Int32 at byte 28 holds the position of the first scan record, and the reader
                // jumps to that position.
                reader.BaseStream.Seek(28, SeekOrigin.Begin);
                reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Begin);
                // Records are read back to back until the position reaches the stream length. Each
                // record is 128 bytes: 4+4+4+8+4+4+24+4+8+4+8+4+8+4+4+32.
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    ArcherScan scan = new ArcherScan();
                    scan.ScanId = reader.ReadInt32();
                    reader.ReadInt32();                 // MethodID
                    reader.ReadInt32();                 // TimeSegmentID
                    scan.ScanTime = reader.ReadDouble();
                    scan.MSLevel = reader.ReadInt32();
                    reader.ReadInt32();                 // ScanType
                    reader.ReadBytes(24);               // TIC, BasePeakMZ, BasePeakValue
                    scan.IonPolarity = reader.ReadInt32();
                    scan.MzOfInterest = reader.ReadDouble();
                    scan.ParentScanId = reader.ReadInt32();
                    reader.ReadDouble();                // ParentMzOfInterest
                    scan.FormatId = reader.ReadInt32();
                    long offset = reader.ReadInt64();
                    reader.ReadInt32();                 // ByteCount
                    int pointCount = reader.ReadInt32();
                    reader.ReadBytes(32);               // MinX, MaxX, MinY, MaxY
                    // FormatId 1 selects MSProfile.bin; any other value, including 2, selects
                    // MSPeak.bin.
                    string spectrumFile = Path.Combine(acqData, scan.FormatId == 1 ? "MSProfile.bin" : "MSPeak.bin");
                    // The spectrum file is opened anew for each scan and closed once its points
                    // are read.
                    using (BinaryReader spectrum = new BinaryReader(File.OpenRead(spectrumFile)))
                    {
                        spectrum.BaseStream.Seek(offset, SeekOrigin.Begin);
                        // At the offset there are pointCount masses followed by pointCount
                        // intensities, all stored as doubles.
                        scan.Masses = ReadDoubles(spectrum, pointCount);
                        scan.Intensities = ReadDoubles(spectrum, pointCount);
                    }
                    scans.Add(scan);
                }
            }
            return scans;
        }

        /// <summary>
        /// The first chromatogram of a non-MS device file pair (.cd directory, .cg values): name and values.
        /// </summary>
        public static string ReadChromatogram(string dataFile, string device, out double xStart, out double xDelta, out double[] values)
        {
            string acqData = Path.Combine(dataFile, "AcqData");
            string name;
            using (BinaryReader directory = new BinaryReader(File.OpenRead(Path.Combine(acqData, device + ".cd"))))
            {
                // The name is a length-prefixed string at byte 80, in the form
                // BinaryReader.ReadString expects.
                directory.BaseStream.Seek(80, SeekOrigin.Begin);
                name = directory.ReadString();
            }
            using (BinaryReader chromatogram = new BinaryReader(File.OpenRead(Path.Combine(acqData, device + ".cg"))))
            {
                // Start and step sit at bytes 68 and 76, so the values begin at byte 84. For
                // example, a 116-byte file gives (116-84)/8 = 4 values.
                chromatogram.BaseStream.Seek(68, SeekOrigin.Begin);
                xStart = chromatogram.ReadDouble();
                xDelta = chromatogram.ReadDouble();
                values = ReadDoubles(chromatogram, (int)(chromatogram.BaseStream.Length - 84) / 8);
            }
            return name;
        }

        /// <summary>
        /// Reads count doubles in order from the current position; a count of 0 gives an empty
        /// array.
        /// </summary>
        private static double[] ReadDoubles(BinaryReader reader, int count)
        {
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadDouble();
            }
            return values;
        }
    }
}
