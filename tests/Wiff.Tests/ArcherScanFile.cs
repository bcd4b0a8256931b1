/*
 * Reads back the binary files a translation writes into a .d's AcqData folder so tests can check
 * them. The constructor parses MSScan.bin into scan records, each holding one spectrum entry per
 * stored format. ReadPeaks and ReadProfile follow a spectrum's offset and byte count into
 * MSPeak.bin or MSProfile.bin. The scan file is read in one pass at construction, while the other
 * files are opened afresh on each call. Values are read little-endian in the record's fixed field
 * order, so any change to the layout must change these reads in the same order.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Wiff.Tests
{
    /// <summary>One spectrum of a scan record of MSScan.bin.</summary>
    internal class ScanSpectrum
    {
        /// <summary>
        /// Byte position of this spectrum's data in the peak or profile file; ByteCount is how many
        /// bytes are stored there, and UncompressedByteCount is a profile's size after inflating.
        /// </summary>
        public long Offset;
        public int ByteCount;
        public int PointCount;
        public int UncompressedByteCount;
        public double MaxX;
    }

    /// <summary>One scan record of MSScan.bin, as the WIFF schema (WiffMSScan.xsd) lays it out.</summary>
    internal class ScanRecord
    {
        public int ScanID, MethodID;
        public double ScanTime;
        public double TIC, BasePeakValue;
        public int CalibrationID, CycleNumber, IonPolarity;
        public double Fragmentor, Threshold;
        public long MassCalOffset;
        public int NumOfActuals;
        /// <summary>
        /// Holds NumOfSpectraPerScan entries, in the order the record stores them.
        /// </summary>
        public List<ScanSpectrum> Spectra = new List<ScanSpectrum>();
    }

    /// <summary>
    /// Reads back the scans a translation wrote: MSScan.bin records, peaks of MSPeak.bin, profiles of MSProfile.bin.
    /// </summary>
    internal class ArcherScanFile
    {
        public readonly string AcqData;
        public int NumOfSpectraPerScan;
        public int NumOfSpectraFormats;
        public List<ScanRecord> Scans = new List<ScanRecord>();

        public ArcherScanFile(string dotD)
        {
            AcqData = Path.Combine(dotD, "AcqData");
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(AcqData, "MSScan.bin"))))
            {
                // The header fields used start at byte 16: spectra per scan, formats, an int that
                // is skipped, then the offset of the first scan record.
                reader.BaseStream.Seek(16, SeekOrigin.Begin);
                NumOfSpectraPerScan = reader.ReadInt32();
                NumOfSpectraFormats = reader.ReadInt32();
                reader.ReadInt32();
                // Records run from that offset to the end of the file. Each is 136 bytes plus 56
                // per spectrum, e.g. 248 bytes with two spectra, so a trailing partial record
                // throws EndOfStreamException.
                reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Begin);
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    ScanRecord scan = new ScanRecord();
                    scan.ScanID = reader.ReadInt32();
                    scan.MethodID = reader.ReadInt32();
                    reader.ReadInt32();                 // time segment
                    scan.ScanTime = reader.ReadDouble();
                    reader.ReadInt32();                 // MS level
                    reader.ReadInt32();                 // scan type
                    scan.TIC = reader.ReadDouble();
                    reader.ReadDouble();                // base peak m/z
                    scan.BasePeakValue = reader.ReadDouble();
                    scan.CalibrationID = reader.ReadInt32();
                    scan.CycleNumber = reader.ReadInt32();
                    reader.ReadInt32();                 // ion mode
                    scan.IonPolarity = reader.ReadInt32();
                    scan.Fragmentor = reader.ReadDouble();
                    reader.ReadDouble();                // abundance limit
                    reader.ReadDouble();                // sampling period
                    reader.ReadDouble();                // measured mass range min
                    reader.ReadDouble();                // measured mass range max
                    scan.Threshold = reader.ReadDouble();
                    scan.MassCalOffset = reader.ReadInt64();
                    reader.ReadInt64();                 // actuals offset
                    scan.NumOfActuals = reader.ReadInt32();
                    for (int i = 0; i < NumOfSpectraPerScan; i++)
                    {
                        ScanSpectrum spectrum = new ScanSpectrum();
                        reader.ReadInt32();             // format id
                        spectrum.Offset = reader.ReadInt64();
                        spectrum.ByteCount = reader.ReadInt32();
                        spectrum.PointCount = reader.ReadInt32();
                        spectrum.UncompressedByteCount = reader.ReadInt32();
                        reader.ReadDouble();            // MinX
                        spectrum.MaxX = reader.ReadDouble();
                        reader.ReadBytes(16);           // MinY, MaxY
                        scan.Spectra.Add(spectrum);
                    }
                    Scans.Add(scan);
                }
            }
        }

        /// <summary>
        /// Opens the file on each call and returns up to count bytes from offset; fewer come back
        /// if the file ends first.
        /// </summary>
        private byte[] ReadBytes(string file, long offset, int count)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(AcqData, file))))
            {
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                return reader.ReadBytes(count);
            }
        }

        /// <summary>Peaks of a spectrum in MSPeak.bin: m/z values (double), then heights (float).</summary>
        public void ReadPeaks(ScanSpectrum spectrum, out double[] mz, out float[] heights)
        {
            // The block holds PointCount doubles, then PointCount floats, 12 bytes per point (e.g.
            // 36 bytes for three peaks); a shorter block throws EndOfStreamException.
            BinaryReader reader = new BinaryReader(new MemoryStream(ReadBytes("MSPeak.bin", spectrum.Offset, spectrum.ByteCount)));
            mz = new double[spectrum.PointCount];
            heights = new float[spectrum.PointCount];
            for (int i = 0; i < mz.Length; i++)
                mz[i] = reader.ReadDouble();
            for (int i = 0; i < heights.Length; i++)
                heights[i] = reader.ReadSingle();
        }

        /// <summary>Profile of a spectrum in MSProfile.bin (deflated): x start and interval (double), then intensities (int).</summary>
        public void ReadProfile(ScanSpectrum spectrum, out double xStart, out double xInterval, out int[] intensities)
        {
            // The inflated size comes from the scan record; the loop is needed because one Read on
            // a DeflateStream can return fewer bytes than asked.
            byte[] data = new byte[spectrum.UncompressedByteCount];
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(ReadBytes("MSProfile.bin", spectrum.Offset, spectrum.ByteCount)), CompressionMode.Decompress))
            {
                int read = 0;
                while (read < data.Length)
                    read += inflate.Read(data, read, data.Length - read);
            }
            // The inflated block is 16 bytes of x start and interval, followed by 4 bytes per
            // point, e.g. 76 bytes for 15 points.
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            xStart = reader.ReadDouble();
            xInterval = reader.ReadDouble();
            intensities = new int[spectrum.PointCount];
            for (int i = 0; i < intensities.Length; i++)
                intensities[i] = reader.ReadInt32();
        }
    }
}
