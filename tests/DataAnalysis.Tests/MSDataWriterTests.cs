/*
 * Drives BaseDataWriter through its call order (CreateDataFile, BeginStoringData, WriteScanHeader,
 * optional segment, calibration and actual definitions, BeginWritingData, WriteData,
 * EndWritingData, WriteSample, EndStoringData). It checks the AcqData binaries byte by byte and
 * the XML files by XPath. Other tests check the exceptions for calls out of order, bad arguments,
 * an unsupported storage mode, and profiles stored with GZip or LZF compression. NewScanHeader and
 * NewScan supply a scan with two formats that most tests share.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
    /// <summary>
    /// 002 BaseDataWriter: writes an MS data file (.d/AcqData) from CreateDataFile to EndStoringData.
    /// </summary>
    public class MSDataWriterTests : IDisposable
    {
        /// <summary>
        /// Format ids tie together a SpectrumFormat in the header, the arrays set on
        /// BinaryFileInfo, and the SpectrumParams in each scan record.
        /// </summary>
        private const int PROFILE_FORMAT = 1;
        private const int PEAK_FORMAT = 2;

        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "msdatawriter_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The writer copies this schema into AcqData as MSScan.xsd.
        /// </summary>
        private readonly string m_SchemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", "MSScan.xsd");

        public MSDataWriterTests()
        {
            Directory.CreateDirectory(m_TempDir);
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        public void Dispose()
        {
            // File attributes are reset first, so that a read-only file written by the writer
            // cannot stop the recursive delete.
            foreach (string file in Directory.GetFiles(m_TempDir, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(m_TempDir, true);
        }

        private static ScanHeader NewScanHeader()
        {
            ScanHeader scanHeader = new ScanHeader();
            scanHeader.DeviceType = DeviceType.SingleQuadrupole;
            // Two spectra per scan must match the two formats below and the two SpectrumParams
            // that NewScan adds; BadArguments shows that a mismatch throws.
            scanHeader.NumOfSpectraPerScan = 2;

            SpectrumFormat profile = new SpectrumFormat();
            profile.FormatId = PROFILE_FORMAT;
            profile.MSStorageMode = MSStorageMode.ProfileSpectrum;
            profile.CompressionScheme = CompressionScheme.NoCompression;
            profile.XSamplingType = XSamplingType.Interval;
            // StartPlusIncrement stores the profile's evenly spaced m/z as just a start and a
            // step, which is why the profile block holds two doubles ahead of the intensities.
            profile.AddElement(new PointValueFormat { Type = DataValueType.MZ, DataType = DataFileValueDataType.DFI64BitReal, StorageScheme = PointValueStorageScheme.StartPlusIncrement });
            profile.AddElement(new PointValueFormat { Type = DataValueType.Intensity, DataType = DataFileValueDataType.DFI32BitInteger, StorageScheme = PointValueStorageScheme.Contiguous });
            scanHeader.AddElement(profile);

            SpectrumFormat peak = new SpectrumFormat();
            peak.FormatId = PEAK_FORMAT;
            peak.MSStorageMode = MSStorageMode.PeakDetectedSpectrum;
            peak.CompressionScheme = CompressionScheme.None;
            peak.XSamplingType = XSamplingType.Peak;
            // Peak values are stored in full: 8-byte m/z and 4-byte float intensities, so two
            // peaks take 2 × 8 + 2 × 4 = 24 bytes.
            peak.AddElement(new PointValueFormat { Type = DataValueType.MZ, DataType = DataFileValueDataType.DFI64BitReal, StorageScheme = PointValueStorageScheme.Contiguous });
            peak.AddElement(new PointValueFormat { Type = DataValueType.Intensity, DataType = DataFileValueDataType.DFI32BitReal, StorageScheme = PointValueStorageScheme.Contiguous });
            scanHeader.AddElement(peak);
            return scanHeader;
        }

        private static void NewScan(int scanId, double scanTime, out BinaryFileInfo fileInfo, out ScanDetails scanRecord)
        {
            fileInfo = new BinaryFileInfo();
            // Evenly spaced by 0.5, as StartPlusIncrement needs.
            fileInfo.SetScanData(PROFILE_FORMAT, DataValueType.MZ, new double[] { 100.0, 100.5, 101.0, 101.5 });
            fileInfo.SetScanData(PROFILE_FORMAT, DataValueType.Intensity, new int[] { 10 * scanId, 20, 30, 40 });
            // Values that depend on scanId tell the records apart: scan 2's first peak is 152.25
            // with intensity 2000.
            fileInfo.SetScanData(PEAK_FORMAT, DataValueType.MZ, new double[] { 150.25 + scanId, 300.5 });
            fileInfo.SetScanData(PEAK_FORMAT, DataValueType.Intensity, new float[] { 1000f * scanId, 500f });

            scanRecord = new ScanDetails();
            scanRecord.ScanID = scanId;
            scanRecord.TimeSegmentID = 1;
            scanRecord.ScanTime = scanTime;
            scanRecord.CycleNumber = scanId;
            // MinX and MaxX match the data set for each format.
            scanRecord.AddElement(new SpectrumParams { SpectrumFormatId = PROFILE_FORMAT, MinX = 100.0, MaxX = 101.5 });
            scanRecord.AddElement(new SpectrumParams { SpectrumFormatId = PEAK_FORMAT, MinX = 150.25 + scanId, MaxX = 300.5 });
        }

        [Fact]
        public void WriteMSDataFile_WritesAcqDataThatReadsBack()
        {
            string dataFile = Path.Combine(m_TempDir, "x.d");
            BaseDataWriter writer = new BaseDataWriter();
            // Turning on both flags makes the writer produce Checksum.xml and desktop.ini.
            writer.GenerateChecksum = true;
            writer.GenerateIconFile = true;

            writer.CreateDataFile(dataFile, m_SchemaFile, true);
            writer.BeginStoringData(new Contents { AcquiredTime = new DateTime(2026, 12, 10, 8, 30, 0), InstrumentName = "Instrument 1" });
            writer.WriteScanHeader(NewScanHeader());

            MSTimeSegments timeSegments = new MSTimeSegments();
            // The single segment spans the two scan times, 0.5 and 2.25.
            timeSegments.TimeSegments = new Timesegment[] { new Timesegment { TimeSegmentID = 1, Starttime = 0.5, Endtime = 2.25, NumberOfScans = 2 } };
            writer.WriteTimeSegments(timeSegments);
            DefaultCalibCoeff calibration = new DefaultCalibCoeff { A = 0.5, To = 1.5, MinFlightTime = 1, MaxFlightTime = 2, PolynomialCoeff = new double[] { 0.1, 0.2, 0.3 } };
            // The returned value 1 is the DefaultCalibrationID looked up in DefaultMassCal.xml.
            Assert.Equal(1, writer.WriteDefaultCalibration(calibration));
            // ScanActual and PeriodicActual end up as Type='1' and Type='0' in MSActualDefs.xml.
            writer.WriteActualDefinitions(new MSActualDef[] {
                new MSActualDef { ActualType = ActualType.ScanActual, ActualId = 1, DataType = DataFileValueDataType.DFI64BitReal, DisplayName = "Gas Temp", Category = "Source", Unit = "C" },
                new MSActualDef { ActualType = ActualType.PeriodicActual, ActualId = 2, DataType = DataFileValueDataType.DFI32BitReal, DisplayName = "Vacuum", Category = "Pump", Unit = "Torr" } });

            // This device becomes DeviceID 1 in Devices.xml.
            writer.BeginWritingData(new Device { DeviceName = "MSD", ModelName = "G1956B", SerialNumber = "S1", DeviceType = DeviceType.SingleQuadrupole, StoredDataType = StoredDataType.MassSpectra });
            BinaryFileInfo scan1, scan2;
            ScanDetails record1, record2;
            NewScan(1, 0.5, out scan1, out record1);
            NewScan(2, 2.25, out scan2, out record2);
            // The data and records are parallel arrays of equal length; BadArguments shows that
            // unequal lengths throw.
            writer.WriteData(new BinaryFileInfo[] { scan1, scan2 }, new ScanDetails[] { record1, record2 });
            writer.EndWritingData();
            Sample sample = new Sample();
            // The defaults are set first, and then only the name is overridden.
            sample.SetValidDefaultSampleInfo();
            sample.SampleName = "Sample A";
            writer.WriteSample(sample);
            writer.EndStoringData();

            string acqData = Path.Combine(dataFile, "AcqData");
            foreach (string name in new[] { "MSScan.bin", "MSProfile.bin", "MSPeak.bin", "MSScan.xsd", "Contents.xml", "MSTS.xml", "Devices.xml",
                                            "DefaultMassCal.xml", "MSActualDefs.xml", "sample_info.xml", "Checksum.xml" })
            {
                Assert.True(File.Exists(Path.Combine(acqData, name)), name);
            }

            // MSScan.bin: header of 8 ints, the two formats (5 ints + 2 point values of 24 bytes each), then 2 records.
            byte[] scanBin = File.ReadAllBytes(Path.Combine(acqData, "MSScan.bin"));
            // The last of the eight header Int32s holds the start of the records.
            int recordOffset = BitConverter.ToInt32(scanBin, 28);
            // 32 + 2 × (20 + 48) = 168: the header, then two format blocks.
            Assert.Equal(32 + 2 * (20 + 2 * 24), recordOffset);
            // A record is 172 bytes, with one 56-byte spectrum block for each of the two spectra.
            const int recordLength = 52 + 8 + 2 * 56;
            Assert.Equal(2, (scanBin.Length - recordOffset) / recordLength);
            // No remainder, so the file ends exactly after the second record.
            Assert.Equal(0, (scanBin.Length - recordOffset) % recordLength);

            // Second record: ScanID, ScanTime, then its peak spectrum (second SpectrumParams) points into MSPeak.bin.
            int record = recordOffset + recordLength;
            Assert.Equal(2, BitConverter.ToInt32(scanBin, record));
            // ScanTime is a double 12 bytes into the record.
            Assert.Equal(2.25, BitConverter.ToDouble(scanBin, record + 12));
            // The second 56-byte block. Inside a block: format id at +0, Int64 offset at +4, byte
            // count at +12, point count at +16.
            int peakParams = record + 60 + 56;
            Assert.Equal(PEAK_FORMAT, BitConverter.ToInt32(scanBin, peakParams));
            long peakOffset = BitConverter.ToInt64(scanBin, peakParams + 4);
            Assert.Equal(2 * 8 + 2 * 4, BitConverter.ToInt32(scanBin, peakParams + 12));
            Assert.Equal(2, BitConverter.ToInt32(scanBin, peakParams + 16));
            byte[] peakBin = File.ReadAllBytes(Path.Combine(acqData, "MSPeak.bin"));
            // M/z values come first; the intensities start after the two doubles, at +16. 152.25
            // is 150.25 + 2 and 2000 is 1000 × 2.
            Assert.Equal(152.25, BitConverter.ToDouble(peakBin, (int)peakOffset));
            Assert.Equal(2000f, BitConverter.ToSingle(peakBin, (int)peakOffset + 16));

            // First record's profile: X stored as start and increment, then the 4 intensities.
            int profileParams = recordOffset + 60;
            long profileOffset = BitConverter.ToInt64(scanBin, profileParams + 4);
            // The point count stays 4, even though only two m/z doubles are stored.
            Assert.Equal(4, BitConverter.ToInt32(scanBin, profileParams + 16));
            byte[] profileBin = File.ReadAllBytes(Path.Combine(acqData, "MSProfile.bin"));
            Assert.Equal(100.0, BitConverter.ToDouble(profileBin, (int)profileOffset));
            Assert.Equal(0.5, BitConverter.ToDouble(profileBin, (int)profileOffset + 8));
            // The first intensity is 10 × scanId, which is 10 for scan 1.
            Assert.Equal(10, BitConverter.ToInt32(profileBin, (int)profileOffset + 16));

            XmlDocument msts = LoadXml(acqData, "MSTS.xml");
            Assert.Equal("0.5", msts.SelectSingleNode("//TimeSegment[@TimeSegmentID='1']/StartTime").InnerText);
            Assert.Equal("2.25", msts.SelectSingleNode("//TimeSegment[@TimeSegmentID='1']/EndTime").InnerText);
            Assert.Equal("2", msts.SelectSingleNode("//TimeSegment[@TimeSegmentID='1']/NumOfScans").InnerText);

            XmlDocument contents = LoadXml(acqData, "Contents.xml");
            Assert.Equal("2", contents.SelectSingleNode("//AcqStatus").InnerText);
            Assert.Equal("Instrument 1", contents.SelectSingleNode("//InstrumentName").InnerText);

            XmlDocument devices = LoadXml(acqData, "Devices.xml");
            Assert.Equal("G1956B", devices.SelectSingleNode("//Device[@DeviceID='1']/ModelNumber").InnerText);

            XmlDocument actuals = LoadXml(acqData, "MSActualDefs.xml");
            Assert.Equal("Gas Temp", actuals.SelectSingleNode("//Actuals[@Type='1']/Actual[@ActualID='1']/DisplayName").InnerText);
            Assert.Equal("Vacuum", actuals.SelectSingleNode("//Actuals[@Type='0']/Actual[@ActualID='2']/DisplayName").InnerText);

            XmlDocument calibration2 = LoadXml(acqData, "DefaultMassCal.xml");
            Assert.Equal(5, calibration2.SelectNodes("//DefaultCalibration[@DefaultCalibrationID='1']/Step[@Number='2']/Values/Value").Count);

            XmlDocument sampleInfo = LoadXml(acqData, "sample_info.xml");
            Assert.Equal("Sample A", sampleInfo.SelectSingleNode("//Field[Name='Sample Name']/Value").InnerText);

            XmlDocument checksums = LoadXml(acqData, "Checksum.xml");
            // Checksum.xml lists sample_info.xml as well, a file written by WriteSample after the
            // data.
            Assert.NotNull(checksums.SelectSingleNode("//File[@Name='MSScan.bin']/@Hash"));
            Assert.NotNull(checksums.SelectSingleNode("//File[@Name='sample_info.xml']/@Hash"));

            string desktopIni = File.ReadAllText(Path.Combine(dataFile, "desktop.ini"));
            Assert.Contains("IconFile=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system32", "tallalorMassHunter.ico"), desktopIni);
        }

        private static XmlDocument LoadXml(string folder, string name)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Path.Combine(folder, name));
            return xmlDoc;
        }

        // A writer that has stored the scan header and begun writing data.
        private BaseDataWriter NewWriterReadyForData(string name, ScanHeader scanHeader)
        {
            BaseDataWriter writer = new BaseDataWriter();
            writer.CreateDataFile(Path.Combine(m_TempDir, name), m_SchemaFile, true);
            writer.BeginStoringData(new Contents());
            writer.WriteScanHeader(scanHeader);
            writer.BeginWritingData(null);
            return writer;
        }

        [Fact]
        public void Calls_OutOfOrder_ThrowInvalidOperation()
        {
            BaseDataWriter writer = new BaseDataWriter();
            // Before CreateDataFile, both data and sample calls are refused.
            Assert.Throws<InvalidOperationException>(() => writer.BeginWritingData(null));
            Assert.Throws<InvalidOperationException>(() => writer.WriteSample(new Sample()));

            writer.CreateDataFile(Path.Combine(m_TempDir, "order.d"), m_SchemaFile, true);
            // One writer creates only one data file.
            Assert.Throws<InvalidOperationException>(() => writer.CreateDataFile(Path.Combine(m_TempDir, "other.d"), m_SchemaFile, true));
            writer.BeginStoringData(new Contents());
            Assert.Throws<InvalidOperationException>(() => writer.BeginStoringData(new Contents()));
            // EndWritingData needs a matching BeginWritingData.
            Assert.Throws<InvalidOperationException>(() => writer.EndWritingData());

            writer.WriteScanHeader(NewScanHeader());
            Assert.Throws<InvalidOperationException>(() => writer.WriteScanHeader(NewScanHeader()));
            BinaryFileInfo scan;
            ScanDetails record;
            NewScan(1, 0.5, out scan, out record);
            // A scan header alone does not allow WriteData; BeginWritingData must come first.
            Assert.Throws<InvalidOperationException>(() => writer.WriteData(new[] { scan }, new[] { record }));

            // Begin and end with no WriteData in between are accepted: an empty data section.
            writer.BeginWritingData(null);
            writer.EndWritingData();
            // Once writing has ended, no more scans are accepted, but EndStoringData still
            // succeeds.
            Assert.Throws<InvalidOperationException>(() => writer.WriteData(new[] { scan }, new[] { record }));
            writer.EndStoringData();
        }

        [Fact]
        public void BadArguments_Throw()
        {
            BaseDataWriter writer = new BaseDataWriter();
            Assert.Throws<ArgumentException>(() => writer.CreateDataFile(string.Empty, m_SchemaFile, true));
            Assert.Throws<ArgumentException>(() => writer.CreateDataFile(Path.Combine(m_TempDir, "x.d"), string.Empty, true));
            // A negative X value is rejected by the setter itself.
            Assert.Throws<ArgumentException>(() => new MSScan_XSpecific().XValue = -1.0);

            writer = NewWriterReadyForData("args.d", NewScanHeader());
            BinaryFileInfo scan;
            ScanDetails record;
            NewScan(1, 0.5, out scan, out record);
            // Two data sets against one record are rejected.
            Assert.Throws<ArgumentException>(() => writer.WriteData(new[] { scan, scan }, new[] { record }));
            // A time segment object whose TimeSegments was never set is rejected.
            Assert.Throws<ArgumentException>(() => writer.WriteTimeSegments(new MSTimeSegments()));
            // 5 is not a defined ActualType.
            Assert.Throws<ArgumentException>(() => writer.WriteActualDefinitions(new MSActualDef[] { new MSActualDef { ActualType = (ActualType)5, ActualId = 1, DataType = DataFileValueDataType.Double, DisplayName = "a" } }));

            // A scan with fewer spectra than the header's spectra per scan.
            ScanDetails shortRecord = new ScanDetails();
            shortRecord.AddElement(new SpectrumParams { SpectrumFormatId = PROFILE_FORMAT });
            // Only the message is pinned here, so any exception type passes.
            Exception ex = Assert.ThrowsAny<Exception>(() => writer.WriteData(new[] { scan }, new[] { shortRecord }));
            Assert.Equal("The number of spectrum parameters of the scan differs from the number of spectra per scan.", ex.Message);

            // A spectrum referring to a format the header does not hold.
            ScanDetails badFormat = new ScanDetails();
            badFormat.AddElement(new SpectrumParams { SpectrumFormatId = PROFILE_FORMAT });
            badFormat.AddElement(new SpectrumParams { SpectrumFormatId = 7 });
            // Format id 7 does not appear in the header.
            Assert.Throws<InvalidDataException>(() => writer.WriteData(new[] { scan }, new[] { badFormat }));
            // The writer can still be closed after the rejected calls.
            writer.EndWritingData();
            writer.EndStoringData();
        }

        [Fact]
        public void WriteData_UnsupportedStorageMode_ThrowsUserMessage()
        {
            ScanHeader scanHeader = NewScanHeader();
            // The header accepts this mode; the writer only rejects it when a scan is written.
            scanHeader.GetElement(PEAK_FORMAT).MSStorageMode = MSStorageMode.StandardFullScan;
            BaseDataWriter writer = NewWriterReadyForData("storage.d", scanHeader);
            BinaryFileInfo scan;
            ScanDetails record;
            NewScan(1, 0.5, out scan, out record);

            MSDAApplicationException ex = Assert.Throws<MSDAApplicationException>(() => writer.WriteData(new[] { scan }, new[] { record }));
            // The failure carries an error-level user message with the writer's message id.
            Assert.Equal(UserMessageType.Error, ex.UserMessages[0].UserMessageType);
            Assert.Equal(BaseDataWriterMessages.UnSupported_MSStorage, ex.UserMessages[0].MessageId);
            Assert.Equal("The MS storage mode is not supported.", ex.Message);
        }

        [Theory]
        [InlineData(CompressionScheme.GZip)]
        [InlineData(CompressionScheme.LZF)]
        public void WriteData_CompressedProfile_StoresCompressedValues(CompressionScheme compressionScheme)
        {
            ScanHeader scanHeader = NewScanHeader();
            scanHeader.GetElement(PROFILE_FORMAT).CompressionScheme = compressionScheme;
            BaseDataWriter writer = NewWriterReadyForData("compressed.d", scanHeader);
            BinaryFileInfo shortScan;
            ScanDetails record;
            // Only the record and the peak arrays are reused; the profile is replaced below.
            NewScan(3, 0.5, out shortScan, out record);
            // a long profile of measured (incompressible) intensities
            Random random = new Random(7);
            // 1200 random intensities from a fixed seed repeat on every run; the m/z values stay
            // evenly spaced so the profile keeps start-plus-increment.
            int[] intensities = new int[1200];
            double[] mz = new double[intensities.Length];
            for (int i = 0; i < intensities.Length; i++)
            {
                intensities[i] = random.Next();
                mz[i] = 100.0 + 0.5 * i;
            }
            BinaryFileInfo scan = new BinaryFileInfo();
            scan.SetScanData(PROFILE_FORMAT, DataValueType.MZ, mz);
            scan.SetScanData(PROFILE_FORMAT, DataValueType.Intensity, intensities);
            scan.SetScanData(PEAK_FORMAT, DataValueType.MZ, shortScan.GetScanData(PEAK_FORMAT, DataValueType.MZ));
            scan.SetScanData(PEAK_FORMAT, DataValueType.Intensity, shortScan.GetScanData(PEAK_FORMAT, DataValueType.Intensity));
            // WriteData fills the record's SpectrumParams, which are read back below.
            writer.WriteData(new[] { scan }, new[] { record });
            writer.EndWritingData();
            writer.EndStoringData();

            SpectrumParams profile = record.GetElementByIndex(0);
            // 2 × 8 + 4 × 1200 = 4816 bytes before compression: the start, the step and the
            // intensities.
            Assert.Equal(2 * 8 + 4 * intensities.Length, profile.UncompressedByteCount);
            Assert.Equal(intensities.Length, profile.PointCount);
            byte[] profileBin = File.ReadAllBytes(Path.Combine(m_TempDir, "compressed.d", "AcqData", "MSProfile.bin"));
            // ByteCount is the compressed length at SpectrumOffset, and each scheme is decoded by
            // its own helper.
            byte[] values = compressionScheme == CompressionScheme.LZF
                ? LzfDecompress(profileBin, (int)profile.SpectrumOffset, profile.ByteCount, profile.UncompressedByteCount)
                : Inflate(profileBin, (int)profile.SpectrumOffset, profile.ByteCount, profile.UncompressedByteCount);
            Assert.Equal(100.0, BitConverter.ToDouble(values, 0));
            Assert.Equal(0.5, BitConverter.ToDouble(values, 8));
            for (int i = 0; i < intensities.Length; i++)
            {
                Assert.Equal(intensities[i], BitConverter.ToInt32(values, 16 + 4 * i));
            }
        }

        private static byte[] Inflate(byte[] data, int offset, int count, int length)
        {
            byte[] values = new byte[length];
            // DeflateStream reads raw deflate data with no gzip or zlib header, so this only
            // passes if the GZip scheme stores raw deflate data.
            using (System.IO.Compression.DeflateStream inflater = new System.IO.Compression.DeflateStream(
                new MemoryStream(data, offset, count), System.IO.Compression.CompressionMode.Decompress))
            {
                int read = 0;
                // Read may return fewer bytes than asked, so the loop runs until the expected
                // length is reached.
                while (read < values.Length)
                {
                    int n = inflater.Read(values, read, values.Length - read);
                    // A zero read means the stream ran out early; failing here avoids looping
                    // forever.
                    Assert.True(n > 0);
                    read += n;
                }
            }
            return values;
        }

        /// <summary>LZF: literal runs "000LLLLL" + L+1 bytes; back references "LLLooooo [L-7] oooooooo" copying L+2 bytes from o+1 behind.</summary>
        private static byte[] LzfDecompress(byte[] data, int offset, int count, int length)
        {
            byte[] values = new byte[length];
            int outPos = 0;
            for (int inPos = offset; inPos < offset + count; )
            {
                int control = data[inPos++];
                // A control value of 0 to 31 is a literal run; control 3 copies the next 4 bytes
                // unchanged.
                if (control < 32)
                {
                    Array.Copy(data, inPos, values, outPos, control + 1);
                    inPos += control + 1;
                    outPos += control + 1;
                    continue;
                }
                // The top 3 bits give the length; 7 means the next byte adds to it, so 7 + 10
                // copies 19 bytes.
                int copyLength = control >> 5;
                if (copyLength == 7)
                {
                    copyLength += data[inPos++];
                }
                // The offset has 13 bits: the low 5 bits of control, then the next byte. With
                // control 0x41 and next byte 0x10 the copy starts 256 + 16 + 1 = 273 bytes back.
                int reference = outPos - ((control & 0x1f) << 8) - data[inPos++] - 1;
                // Copying byte by byte lets a reference overlap its own output and repeat a short
                // pattern.
                for (int i = 0; i < copyLength + 2; i++)
                {
                    values[outPos++] = values[reference + i];
                }
            }
            // The output must fill exactly the stored uncompressed length.
            Assert.Equal(length, outPos);
            return values;
        }
    }
}
