/*
 * Exercises the writer's non-MS path end to end, in a .d folder made in a temporary directory of
 * its own. Each test begins storing with a Contents record, then drives the non-MS interface of
 * the same writer object. It then reads back the binary signal and spectrum files and the
 * Devices.xml left in AcqData. The calls must go in this order: create the file, begin storing,
 * begin the device, add data, end the device, end storing. The reading helpers follow the written
 * byte layout field by field, and Dispose closes the writer before the folder is removed.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
    /// <summary>
    /// Non-MS device data written through BaseDataWriter's IBaseNonMSDataWriter, which hands on to 010's LCDataWriter.
    /// </summary>
    public class NonMSDataWriterTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance gives each test its own folder, since xUnit builds a fresh
        /// class instance for every test.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "nonms_" + Guid.NewGuid().ToString("N"));
        private readonly string m_DataFile;
        private readonly string m_AcqData;
        /// <summary>
        /// The same writer is used both as IBaseDataWriter and as IBaseNonMSDataWriter, because the
        /// non-MS calls must act on the data file that the storing calls opened.
        /// </summary>
        private readonly BaseDataWriter m_Writer = new BaseDataWriter();

        public NonMSDataWriterTests()
        {
            m_DataFile = Path.Combine(m_TempDir, "lc.d");
            // Every device file and Devices.xml the tests inspect is expected under this AcqData
            // folder.
            m_AcqData = Path.Combine(m_DataFile, "AcqData");
        }

        public void Dispose()
        {
            // The writer is disposed first so that the files it holds are released before the
            // whole temporary tree is deleted recursively.
            m_Writer.Dispose();
            Directory.Delete(m_TempDir, true);
        }

        /// <summary>
        /// The name and ordinal number match the DAD1 file prefix and the device text that the
        /// tests expect; the model name is checked in Devices.xml.
        /// </summary>
        private static Device Dad()
        {
            Device device = new Device();
            device.DeviceType = DeviceType.Dad;
            device.DeviceName = "DAD";
            device.ModelName = "G1315B";
            device.OrdinalNumber = 1;
            device.SerialNumber = "DE123";
            return device;
        }

        /// <summary>Creates the .d for non-MS data and begins storing (Contents.xml).</summary>
        private void BeginStoring()
        {
            IBaseDataWriter writer = m_Writer;
            // Must come before BeginStoringData, and both must come before any non-MS call, as the
            // out-of-order test shows.
            writer.CreateDataFileForNonMSTranslation(m_DataFile, true);
            Contents contents = new Contents();
            contents.AcquiredTime = new DateTime(2024, 5, 6, 7, 8, 9);
            contents.InstrumentName = "LC1";
            writer.BeginStoringData(contents);
        }

        /// <summary>Reads one signal entry of a .cd file: name, type, offset in the .cg and point count.</summary>
        private static Tuple<string, int, long, int> ReadSignalEntry(BinaryReader reader)
        {
            // BinaryReader strings are length-prefixed, and each read must follow the written
            // field order so that the reader ends on the start of the next entry.
            string name = reader.ReadString();
            reader.ReadString();                        // description
            int type = reader.ReadInt32();
            long offset = reader.ReadInt64();
            int count = reader.ReadInt32();
            reader.ReadInt32();                         // x sampling type
            int values = reader.ReadInt32();
            for (int i = 0; i < values; i++)
            {
                reader.ReadInt32();                     // value id
                // The label string is present only for type 0, so reading it just then keeps the
                // following double and two Int32 fields aligned.
                if (reader.ReadInt32() == 0)            // value type 0 carries the y axis label
                {
                    reader.ReadString();
                }
                reader.ReadDouble();
                reader.ReadInt32();
                reader.ReadInt32();
            }
            // The description, sampling type and value records are consumed only to advance the
            // reader, not returned.
            return Tuple.Create(name, type, offset, count);
        }

        private static double[] ReadDoubles(string file, long offset, int count)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                // The offset counts from the start of the file, as stored in the directory
                // entries.
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                double[] values = new double[count];
                for (int i = 0; i < count; i++)
                {
                    values[i] = reader.ReadDouble();
                }
                return values;
            }
        }

        [Fact]
        public void WriteSignalChromatogramAndSpectrum_GivesDeviceFilesAndDevicesXml()
        {
            BeginStoring();
            IBaseNonMSDataWriter nonMS = m_Writer;
            nonMS.BeginWritingNonMSDataForDevice(Dad());
            nonMS.AddSignal("DAD1 A", "Sig=254,4", 0.0, 0.5, "mAU", new double[] { 1, 2, 3 });
            nonMS.AddChromatogram("Pressure", "Pump pressure", 0.1, 1.0, "bar", new double[] { 100, 101 });
            nonMS.AddSpectrum(0.5, 2.0, 190.0, new double[] { 6, 5, 8, 7 });
            nonMS.EndWritingNonMSDataForDevice();
            ((IBaseDataWriter)m_Writer).EndStoringData();

            // Signal directory (.cd): header, then the signal (type 1) and the instrument curve (type 2).
            string cg = Path.Combine(m_AcqData, "DAD1.cg");
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(m_AcqData, "DAD1.cd"))))
            {
                // The first Int32 identifies the kind of file; the 64 bytes after it are skipped
                // without being checked.
                Assert.Equal(512, reader.ReadInt32());
                reader.ReadBytes(64);
                Assert.Equal(1, reader.ReadInt32());    // file version
                Assert.Equal(1, reader.ReadInt32());    // device id
                Assert.Equal(2, reader.ReadInt32());    // number of signals
                // The first signal's data starts at byte 68 of the .cg. It stores the x start, the
                // period and 3 values, which is 5 doubles or 40 bytes, so the Pressure curve
                // starts at 68 + 40 = 108 with 2 points.
                Assert.Equal(Tuple.Create("DAD1 A", 1, 68L, 3), ReadSignalEntry(reader));
                Assert.Equal(Tuple.Create("Pressure", 2, 68L + 5 * 8, 2), ReadSignalEntry(reader));
            }
            // The 9 doubles are both blocks back to back: 0.0, 0.5, 1, 2, 3, then 0.1, 1.0, 100,
            // 101.
            Assert.Equal(new double[] { 0.0, 0.5, 1, 2, 3, 0.1, 1.0, 100, 101 }, ReadDoubles(cg, 68, 9));

            // Spectrum directory (.sd) holds one scan record with the spectrum's smallest and largest value;
            // the spectrum (.sp) its x start, period and values.
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(m_AcqData, "DAD1.sd"))))
            {
                Assert.Equal(514, reader.ReadInt32());
                // 76 = 4 + 64 + 4 + 4 skips the kind, the 64 bytes and two Int32 fields, landing
                // on the scan record offset, which is followed by the scan count of 1.
                reader.BaseStream.Seek(4 + 64 + 4 + 4, SeekOrigin.Begin);
                int scanRecordOffset = reader.ReadInt32();
                Assert.Equal(1, reader.ReadInt32());
                reader.BaseStream.Seek(scanRecordOffset + 64, SeekOrigin.Begin);   // scan id to MaxX
                // These are the smallest and largest of {6, 5, 8, 7}, not its first and last
                // values.
                Assert.Equal(5.0, reader.ReadDouble());
                Assert.Equal(8.0, reader.ReadDouble());
            }
            // The x start is 190 and the period 2.0, followed by the 4 values, read from offset 68
            // as in the .cg.
            Assert.Equal(new double[] { 190.0, 2.0, 6, 5, 8, 7 }, ReadDoubles(Path.Combine(m_AcqData, "DAD1.sp"), 68, 6));

            XmlDocument devices = new XmlDocument();
            devices.Load(Path.Combine(m_AcqData, "Devices.xml"));
            XmlNodeList deviceNodes = devices.SelectNodes("//Devices/Device");
            Assert.Equal(1, deviceNodes.Count);
            Assert.Equal("DAD", deviceNodes[0]["Name"].InnerText);
            Assert.Equal("G1315B", deviceNodes[0]["ModelNumber"].InnerText);
            // One signal, one curve and one spectrum were added, so all three flags combine to 7.
            Assert.Equal("7", deviceNodes[0]["StoredDataType"].InnerText);   // signals 1 | curves 2 | spectra 4
        }

        [Fact]
        public void WriteSignal_DeviceAlreadyInDevicesXml_KeepsTheFilesDeviceId()
        {
            BeginStoring();
            // Seeds an entry with DeviceID 1 and StoredDataType 4 for the same device, after
            // storing begins but before the device begins, so the writer meets it when the device
            // begins.
            File.WriteAllText(Path.Combine(m_AcqData, "Devices.xml"), "<Devices><Version>1</Version><Device DeviceID=\"1\"><Name>DAD</Name>"
                + "<ModelNumber>G1315B</ModelNumber><OrdinalNumber>1</OrdinalNumber><SerialNumber>DE123</SerialNumber><Type>20</Type>"
                + "<StoredDataType>4</StoredDataType><Delay>0</Delay><Vendor>1</Vendor></Device></Devices>");
            IBaseNonMSDataWriter nonMS = m_Writer;
            nonMS.BeginWritingNonMSDataForDevice(Dad());
            nonMS.AddSignal("DAD1 A", "Sig=254,4", 0.0, 0.5, "mAU", new double[] { 1, 2, 3 });
            nonMS.EndWritingNonMSDataForDevice();
            ((IBaseDataWriter)m_Writer).EndStoringData();

            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(m_AcqData, "DAD1.cd"))))
            {
                reader.BaseStream.Seek(4 + 64 + 4, SeekOrigin.Begin);
                // 72 = 4 + 64 + 4 lands on the device id; the value 1 shows that the id of the
                // existing entry was reused.
                Assert.Equal(1, reader.ReadInt32());    // device id
            }
            XmlDocument devices = new XmlDocument();
            devices.Load(Path.Combine(m_AcqData, "Devices.xml"));
            XmlNodeList deviceNodes = devices.SelectNodes("//Devices/Device");
            // There is still a single entry, so the existing device was matched rather than
            // appended.
            Assert.Equal(1, deviceNodes.Count);
            Assert.Equal("5", deviceNodes[0]["StoredDataType"].InnerText);   // spectra 4 | signals 1
        }

        [Fact]
        public void NonMSCalls_OutOfOrder_ThrowInvalidOperation()
        {
            IBaseNonMSDataWriter nonMS = m_Writer;
            // Beginning a device before storing has begun is rejected.
            Assert.Throws<InvalidOperationException>(() => nonMS.BeginWritingNonMSDataForDevice(Dad()));

            BeginStoring();
            // Once storing has begun but no device has been begun, both adding data and ending the
            // device throw.
            Assert.Throws<InvalidOperationException>(() => nonMS.AddSignal("A", "", 0, 1, "mAU", new double[] { 1 }));
            Assert.Throws<InvalidOperationException>(() => nonMS.EndWritingNonMSDataForDevice());
        }

        [Fact]
        public void BeginWritingNonMSData_AcqDataMissing_ThrowsFileNotFound()
        {
            BeginStoring();
            // AcqData is removed after storing begins, and beginning a device checks that it
            // exists.
            Directory.Delete(m_AcqData, true);

            FileNotFoundException ex = Assert.Throws<FileNotFoundException>(
                () => ((IBaseNonMSDataWriter)m_Writer).BeginWritingNonMSDataForDevice(Dad()));
            Assert.StartsWith("Acaquisition file system directory does not exist", ex.Message);
        }

        [Fact]
        public void BeginWritingNonMSData_DevicesXmlOfOtherVersion_ThrowsInvalidData()
        {
            BeginStoring();
            // Version 2 makes beginning a device fail, while the accepted file in the earlier test
            // carries Version 1.
            File.WriteAllText(Path.Combine(m_AcqData, "Devices.xml"), "<Devices><Version>2</Version></Devices>");

            InvalidDataException ex = Assert.Throws<InvalidDataException>(
                () => ((IBaseNonMSDataWriter)m_Writer).BeginWritingNonMSDataForDevice(Dad()));
            Assert.StartsWith("Given file version", ex.Message);
        }

        [Fact]
        public void AddSignal_WithoutValues_ThrowsAndWritesNoSignal()
        {
            BeginStoring();
            IBaseNonMSDataWriter nonMS = m_Writer;
            nonMS.BeginWritingNonMSDataForDevice(Dad());

            // Assert.Throws requires exactly the base Exception type here, not a derived one.
            Exception ex = Assert.Throws<Exception>(() => nonMS.AddSignal("DAD1 A", "Sig=254,4", 0, 1, "mAU", null));
            // The message joins the signal name and description with ": ", then gives the device
            // as name plus ordinal, with the model in parentheses.
            Assert.Equal("Add signal operation failed for device 'DAD1 A: Sig=254,4' for device:-  'DAD1(G1315B)'", ex.Message);
            // A failed add leaves no signal directory file behind.
            Assert.False(File.Exists(Path.Combine(m_AcqData, "DAD1.cd")));
        }
    }
}
