/*
 * Builds a source .D folder with DotDBuilder under a per-instance temp folder, runs CSToArcher
 * through ITranslateDataFile, and checks the .d folder it writes: the scan and peak binaries,
 * signal files, Devices, Contents and sample XML, and the copied method. Each test writes only the
 * inputs its case needs, then calls Translate, which first checks the registry value. The results
 * are read back through AcqData, Load, SampleValue and Spectrum. xUnit creates a new instance for
 * each test, so each test gets its own folders, and Dispose deletes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace ChemStation.Tests
{
    /// <summary>
    /// CSToArcher translating ChemStation .D folders the tests build into MassHunter .d folders.
    /// Needs the registry value ChemStation Integration\Home (tools/setup-registry.sh).
    /// </summary>
    public class ChemStationTranslationTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format (32 hex digits, no hyphens) keeps each instance's folder apart
        /// from others run in parallel. Everything a test writes lands under it, including the
        /// Quant.m method that DotDBuilder.Settings puts beside the .D, so one recursive delete
        /// clears it all.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "chemstation_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Input folder RUN1.D; the tests fill it with the files each case needs.
        /// </summary>
        private readonly string m_DotD;
        /// <summary>
        /// Destination folder; the translator writes RUN1.d inside it, as set in Translate.
        /// </summary>
        private readonly string m_OutDir;

        public ChemStationTranslationTests()
        {
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // Both folders are made here, so every test starts with an empty .D and an existing
            // destination.
            m_DotD = Path.Combine(m_TempDir, "RUN1.D");
            m_OutDir = Path.Combine(m_TempDir, "out");
            Directory.CreateDirectory(m_DotD);
            Directory.CreateDirectory(m_OutDir);
        }

        public void Dispose()
        {
            // The recursive delete removes the input, the output and the Quant.m folder together.
            Directory.Delete(m_TempDir, true);
        }

        private string AcqData
        {
            // "RUN1.d" must match OutputFileName in Translate; renaming one without the other
            // points every output assertion at a missing folder.
            get { return Path.Combine(m_OutDir, "RUN1.d", "AcqData"); }
        }

        private void Translate(bool overwrite)
        {
            // With a null default, GetValue returns null when either the key or the value is
            // absent, so both cases fail here with the setup message instead of deep inside the
            // translator.
            Assert.True(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\agilent\MassHunter\Workstation\ChemStation Integration", "Home", null) != null,
                "The registry value ChemStation Integration\\Home is not set: run tools/setup-registry.sh (README)");
            // Source .D, destination folder, output name and overwrite flag are all the translator
            // gets; the overwrite flag is the only one the tests vary.
            CSTranslationParams translationParams = new CSTranslationParams();
            translationParams.FileName = m_DotD;
            translationParams.DestinationPath = m_OutDir;
            translationParams.OutputFileName = "RUN1.d";
            translationParams.Overwrite = overwrite;
            ITranslateDataFile translator = new CSToArcher();
            // The tests always call Initialize (with null) before DoTranslation on the same
            // instance.
            translator.Initialize(null);
            translator.DoTranslation(translationParams);
        }

        private void WriteMS()
        {
            // Two scans at 6000 and 12000 ms, each an interleaved m/z, abundance list. DotDBuilder
            // stores m/z times 20 and abundances as 16-bit integers, and writes the pairs in
            // reverse order.
            DotDBuilder.MS(Path.Combine(m_DotD, "MSD1.MS"),
                new KeyValuePair<int, double[]>(6000, new double[] { 150.1, 1200, 300.2, 5000, 450.3, 800 }),
                new KeyValuePair<int, double[]>(12000, new double[] { 151.1, 900, 301.2, 7000 }));
        }

        private void WriteLC()
        {
            // New-layout .ch whose jump to 100000 and back to 40 needs the 0x8000 escape in both
            // directions, plus an old-layout .uv with absolute records of two three-point spectra.
            DotDBuilder.Ch(Path.Combine(m_DotD, "DAD1A.ch"), true, new[] { 0, 10, 25, 100000, 40 }, 0.5, "DAD1 A, Sig=254,4 Ref=off");
            DotDBuilder.Uv(Path.Combine(m_DotD, "DAD1.uv"), false, true, 0.1, new[] { 5, 6, 7 }, new[] { 8, 9, 10 });
        }

        private static XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        private string SampleValue(string name)
        {
            // Picks the Field element whose Name child equals the given name and returns its Value
            // text.
            return Load(Path.Combine(AcqData, "sample_info.xml")).SelectSingleNode("//Field[Name='" + name + "']/Value").InnerText;
        }

        /// <summary>A written scan's spectrum: its record in MSScan.bin points at its m/z values, then its abundances, in MSPeak.bin.</summary>
        private double[] Spectrum(int scan)
        {
            // Re-opens MSScan.bin for each scan; the files are small enough for that.
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(AcqData, "MSScan.bin"))))
            {
                // The Int32 at offset 28 holds the byte offset where the scan records start.
                reader.BaseStream.Seek(28, SeekOrigin.Begin);
                // Records are 132 bytes apart, and 84 bytes into a record lies the spectrum's
                // Int64 offset into MSPeak.bin. For scan 1 the position is recordStart + 132 + 84.
                reader.BaseStream.Seek(reader.ReadInt32() + 132 * scan + 84, SeekOrigin.Begin);
                long offset = reader.ReadInt64();
                // Skips one Int32 so that the next read is the point count.
                reader.ReadInt32();
                // The peak block holds all m/z values and then all abundances, both read as
                // doubles. Two points therefore give four values, and with m/z first they can be
                // compared to the expected arrays directly.
                double[] values = new double[2 * reader.ReadInt32()];
                byte[] peaks = File.ReadAllBytes(Path.Combine(AcqData, "MSPeak.bin"));
                for (int i = 0; i < values.Length; i++)
                {
                    // The offset is narrowed to int, which is enough for the test-sized
                    // MSPeak.bin.
                    values[i] = BitConverter.ToDouble(peaks, (int)offset + 8 * i);
                }
                return values;
            }
        }

        [Fact]
        public void Translate_MSAndLCDotD_WritesScansSignalsDevicesContentsAndSampleInfo()
        {
            WriteMS();
            WriteLC();
            DotDBuilder.Settings(m_DotD);

            // Overwrite is off, but the destination is empty, so the translation runs in full.
            Translate(false);

            Assert.True(File.Exists(Path.Combine(AcqData, "MSScan.bin")));
            // Two scans were written into the .MS file, so the time segment must count exactly 2.
            Assert.Equal("2", Load(Path.Combine(AcqData, "MSTS.xml")).SelectSingleNode("//NumOfScans").InnerText);
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(AcqData, "MSScan.bin"))))
            {
                // the first scan record's polarity: from the last row of msacqinf.reg's Signals table
                reader.BaseStream.Seek(28, SeekOrigin.Begin);
                int record = reader.ReadInt32();
                // Polarity sits 60 bytes into a record. ACQ.MS also carries Polarity=0, yet
                // Negative is expected.
                reader.BaseStream.Seek(record + 60, SeekOrigin.Begin);
                Assert.Equal((int)IonPolarity.Negative, reader.ReadInt32());
            }
            // each scan's spectrum: the m/z values, then the abundances of the .MS file
            double[][] expected = { new double[] { 150.1, 300.2, 450.3, 1200, 5000, 800 }, new double[] { 151.1, 301.2, 900, 7000 } };
            for (int scan = 0; scan < expected.Length; scan++)
            {
                double[] spectrum = Spectrum(scan);
                Assert.Equal(expected[scan].Length, spectrum.Length);
                for (int i = 0; i < expected[scan].Length; i++)
                {
                    // Four decimal places absorb the round trip of m/z through integer twentieths
                    // (150.1 becomes 3002 and back).
                    Assert.Equal(expected[scan][i], spectrum[i], 4);
                }
            }
            // DAD1.cd and DAD1.sd come from the .ch and .uv files. No pump file is written, so
            // BinPump1.cd comes from lcdiag.reg's pressure curve; the MS-only test deletes that
            // file and gets no .cd.
            foreach (string file in new[] { "DAD1.cd", "DAD1.sd", "BinPump1.cd" })
            {
                Assert.True(File.Exists(Path.Combine(AcqData, file)), file);
            }
            XmlDocument devices = Load(Path.Combine(AcqData, "Devices.xml"));
            // Model numbers come from the PartNumber attributes of acqres.reg's ModuleInfo rows.
            Assert.Equal("G1315C", devices.SelectSingleNode("//Device[Name='DAD']/ModelNumber").InnerText);
            Assert.Equal("G1312B", devices.SelectSingleNode("//Device[Name='BinPump']/ModelNumber").InnerText);
            XmlDocument contents = Load(Path.Combine(AcqData, "Contents.xml"));
            // LCMS-1 is acqres.reg's AcqInstName. Without the .reg files the LC-only test gets the
            // .ch header's LC-1200 instead.
            Assert.Equal("LCMS-1", contents.SelectSingleNode("//InstrumentName").InnerText);
            Assert.Equal("2", contents.SelectSingleNode("//AcqStatus").InnerText);
            // sample_info.ini values, the MS file header and the LC file's vial
            Assert.Equal("Calibration", SampleValue("Sample Type"));
            Assert.Equal("2.5", SampleValue("Dilution"));
            Assert.Equal("L2", SampleValue("Level Name"));
            Assert.Equal("301.1", SampleValue("MFCTarget Masses"));
            // The sample name is taken from the .MS header, not from msacqinf.reg's "Reg sample"
            // or the .ch header's "LC sample".
            Assert.Equal("MS sample", SampleValue("Sample Name"));
            // The LC header carries 7 at offset 254, which becomes "Vial 7".
            Assert.Equal("Vial 7", SampleValue("Sample Position"));
            // the DA method of sample_info.ini with the MS method of ACQ.M in MassHunter form
            string method = Path.Combine(AcqData, "Quant.m");
            Assert.True(File.Exists(Path.Combine(method, "DaMethod", "quant.xml")));
            // 1000 is ACQ.MS's High Mass from the [Scan 1] section.
            Assert.Equal("1000", Load(Path.Combine(method, "qacqmethod.xml")).SelectSingleNode("//timeSegment/scanSegments/scanSegment/scanElements/scanElement/ms2HighMz").InnerText);
        }

        [Fact]
        public void Translate_ScanWithARepeatedMz_MovesItJustPastThePreviousOneWithoutAbundance()
        {
            // The first scan holds 150.1 twice (abundances 1200 and 900) and then 150.5.
            DotDBuilder.MS(Path.Combine(m_DotD, "MSD1.MS"),
                new KeyValuePair<int, double[]>(6000, new double[] { 150.1, 1200, 150.1, 900, 150.5, 800 }),
                new KeyValuePair<int, double[]>(12000, new double[] { 151.1, 900 }));
            DotDBuilder.Settings(m_DotD);

            Translate(false);

            // Three peaks give m/z at indices 0 to 2 and abundances at 3 to 5.
            double[] spectrum = Spectrum(0);
            // The repeated m/z must be strictly greater than the first yet less than 1e-9 above
            // it. The message prints the whole spectrum when the check fails.
            Assert.True(spectrum[0] < spectrum[1] && spectrum[1] < spectrum[0] + 1e-9, string.Join(" ", spectrum));
            Assert.Equal(150.5, spectrum[2], 4);
            // Index 4 is the abundance of the moved peak, which becomes zero.
            Assert.Equal(0, spectrum[4]);
        }

        [Fact]
        public void Translate_MSOnlyDotD_WritesNoLCDevices()
        {
            WriteMS();
            DotDBuilder.Settings(m_DotD);
            // Settings writes lcdiag.reg, so it is removed here to leave only MS data.
            File.Delete(Path.Combine(m_DotD, "lcdiag.reg"));

            Translate(false);

            Assert.True(File.Exists(Path.Combine(AcqData, "MSScan.bin")));
            // No LC signal files are written, even though acqres.reg still lists pump and DAD
            // modules.
            Assert.Empty(Directory.GetFiles(AcqData, "*.cd"));
            // Only one device remains, so the ModuleInfo rows alone do not create LC devices.
            Assert.Equal(1, Load(Path.Combine(AcqData, "Devices.xml")).SelectNodes("//Device").Count);
        }

        [Fact]
        public void Translate_LCOnlyDotD_WritesSignalsAndSpectraWithoutMSScans()
        {
            // No Settings here, so there are no .reg files and no sample_info.ini. The instrument
            // and sample names must then come from the .ch header.
            WriteLC();

            Translate(false);

            Assert.False(File.Exists(Path.Combine(AcqData, "MSScan.bin")));
            Assert.True(File.Exists(Path.Combine(AcqData, "DAD1.cd")));
            Assert.True(File.Exists(Path.Combine(AcqData, "DAD1.sd")));
            Assert.NotNull(Load(Path.Combine(AcqData, "Devices.xml")).SelectSingleNode("//Device[Name='DAD']"));
            Assert.Equal("LC-1200", Load(Path.Combine(AcqData, "Contents.xml")).SelectSingleNode("//InstrumentName").InnerText);
            Assert.Equal("LC sample", SampleValue("Sample Name"));
        }

        [Fact]
        public void Translate_DotDWithoutData_ThrowsNoValidMSChemstationAcqfile()
        {
            // Only settings files are written, with no .MS, .ch or .uv.
            DotDBuilder.Settings(m_DotD);

            // Overwrite is on, so this failure comes from the missing data and not from an
            // existing output.
            MSDAApplicationException exception = Assert.Throws<MSDAApplicationException>(() => Translate(true));

            Assert.Equal(CSToArcherTranslatorMessage.NoValidMSChemstationAcqfile, exception.UserMessages[0].MessageId);
            // The translator fails before it creates any output folder.
            Assert.False(Directory.Exists(AcqData));
        }

        [Fact]
        public void Translate_OverwriteOffAndOutputExists_LeavesOutputAlone()
        {
            WriteMS();
            DotDBuilder.Settings(m_DotD);
            // Creates an output that already exists before the translation runs.
            Directory.CreateDirectory(AcqData);
            File.WriteAllText(Path.Combine(AcqData, "Contents.xml"), "old");

            // This must return without throwing; the existing folder is simply not touched.
            Translate(false);

            Assert.Equal("old", File.ReadAllText(Path.Combine(AcqData, "Contents.xml")));
            // No scans are written into the existing folder.
            Assert.False(File.Exists(Path.Combine(AcqData, "MSScan.bin")));
        }

        [Fact]
        public void IsFileValid_TrueOnlyForDotDHoldingChemStationData()
        {
            ITranslateDataFile translator = new CSToArcher();
            // A .D with no data file is not valid.
            Assert.False(translator.IsFileValid(m_DotD));
            // A mixed-case name with no content is enough, so the check looks at file names,
            // case-insensitively, and not at content.
            File.WriteAllText(Path.Combine(m_DotD, "dad1a.CH"), string.Empty);
            // A trailing separator on the path is still accepted.
            Assert.True(translator.IsFileValid(m_DotD + Path.DirectorySeparatorChar));
            // The same content in a folder without the .D extension is rejected.
            Directory.Move(m_DotD, Path.Combine(m_TempDir, "RUN1"));
            Assert.False(translator.IsFileValid(Path.Combine(m_TempDir, "RUN1")));
        }
    }
}
