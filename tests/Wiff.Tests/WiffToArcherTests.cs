/*
 * Translates a WIFF file into a .d folder in-process and reads the result back through
 * ArcherScanFile, XML queries and direct binary reads. Each test copies Data/OneSample.wiff into
 * its own temporary folder, so it can truncate the copy or mark it read-only. NewParams supplies
 * the base settings before each test changes the options under test. The cases cover profile plus
 * peak output with DAD, peak-only output with thresholds, overwrite, an unreadable DAD section,
 * and missing or read-only input.
 */
using System;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Wiff.Tests
{
    /// <summary>
    /// WIFF translation: WiffToArcher reads a stand-in .wiff (Data/OneSample.wiff) through WiffReadWrapper
    /// and writes a .d through BaseDataWriter.
    /// </summary>
    public class WiffToArcherTests : IDisposable
    {
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "Wiff_" + Guid.NewGuid().ToString("N"));
        private readonly string m_WiffFile;

        public WiffToArcherTests()
        {
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            Directory.CreateDirectory(m_TempDir);
            m_WiffFile = Path.Combine(m_TempDir, "OneSample.wiff");
            // The copy comes from the test output folder, so a test can alter its own file without
            // touching the one shipped with the build.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "OneSample.wiff"), m_WiffFile);
        }

        public void Dispose()
        {
            // The read-only test leaves the copy read-only; clearing the attribute first lets
            // Directory.Delete remove it.
            File.SetAttributes(m_WiffFile, FileAttributes.Normal);
            Directory.Delete(m_TempDir, true);
        }

        /// <summary>
        /// Output goes to out/OneSample.d with overwrite on; every test keeps SampleIndex at -1.
        /// </summary>
        private WiffTranslationParams NewParams()
        {
            WiffTranslationParams transParams = new WiffTranslationParams();
            transParams.FileName = m_WiffFile;
            transParams.DestinationPath = Path.Combine(m_TempDir, "out");
            transParams.OutputFileName = "OneSample.d";
            transParams.Overwrite = true;
            transParams.SampleIndex = -1;
            return transParams;
        }

        private static void Translate(WiffTranslationParams transParams)
        {
            // Each call builds and initializes a new translator before running it.
            ITranslateFile translator = new WiffToArcher();
            translator.Initialize(null);
            translator.DoTranslation(transParams);
        }

        [Fact]
        public void Translate_ProfileAndPeakWithDad_ScansPointsAndDadReadBack()
        {
            WiffTranslationParams transParams = NewParams();
            transParams.TranslateProfileAndPeak = true;
            transParams.PeakDetectProfileData = true;
            transParams.CompressionScheme = 1;
            Translate(transParams);

            string dotD = Path.Combine(m_TempDir, "out", "OneSample.d");
            ArcherScanFile scans = new ArcherScanFile(dotD);
            // Profile plus peak with peak detection gives two spectra per scan: index 0 is the
            // profile and index 1 the peaks.
            Assert.Equal(2, scans.NumOfSpectraPerScan);
            Assert.Equal(6, scans.Scans.Count);
            // The six scans alternate the two experiments over three cycles. For example, i = 3
            // gives ScanID 4, time 0.25, MethodID 2, cycle 2 and polarity 1.
            for (int i = 0; i < 6; i++)
            {
                ScanRecord scan = scans.Scans[i];
                Assert.Equal(i + 1, scan.ScanID);
                Assert.Equal(0.10 + 0.05 * i, scan.ScanTime, 9);
                Assert.Equal(i % 2 + 1, scan.MethodID);             // experiment
                Assert.Equal(i / 2 + 1, scan.CycleNumber);
                Assert.Equal(i % 2, scan.IonPolarity);              // positive profile, negative peak experiment
                Assert.Equal(i % 2 + 1, scan.CalibrationID);        // default calibration of the polarity
                Assert.Equal(2, scan.NumOfActuals);
                Assert.Equal(i == 0, scan.MassCalOffset > 0);       // only the first spectrum has a run-time calibration
            }
            Assert.Equal(120, scans.Scans[0].Fragmentor);

            // profile experiment: the profile as stored, and the peaks found in it
            double xStart, xInterval;
            int[] intensities;
            // Fifteen points from 100.0 in 0.1 steps end at MaxX = 100.0 + 14 × 0.1 = 101.4.
            scans.ReadProfile(scans.Scans[0].Spectra[0], out xStart, out xInterval, out intensities);
            Assert.Equal(100.0, xStart, 9);
            Assert.Equal(0.1, xInterval, 9);
            Assert.Equal(101.4, scans.Scans[0].Spectra[0].MaxX, 9);
            Assert.Equal(new int[] { 0, 10, 50, 10, 0, 0, 20, 80, 20, 0, 0, 5, 30, 5, 0 }, intensities);
            double[] mz;
            float[] heights;
            scans.ReadPeaks(scans.Scans[0].Spectra[1], out mz, out heights);
            // The peaks sit at the three local maxima, indexes 2, 7 and 12, i.e. 100.2, 100.7 and
            // 101.2; these computed m/z values need the tolerance comparer.
            Assert.Equal(new double[] { 100.2, 100.7, 101.2 }, mz, new ToleranceComparer());
            Assert.Equal(new float[] { 50, 80, 30 }, heights);
            // TIC is the sum of peak heights, 50 + 80 + 30 = 160, not of the profile points (230);
            // the base peak is the highest, 80.
            Assert.Equal(160, scans.Scans[0].TIC);
            Assert.Equal(80, scans.Scans[0].BasePeakValue);

            // peak experiment: no profile, its peak list
            Assert.Equal(-1, scans.Scans[3].Spectra[0].Offset);
            scans.ReadPeaks(scans.Scans[3].Spectra[1], out mz, out heights);
            Assert.Equal(new double[] { 121.5, 151.25, 181 }, mz);
            Assert.Equal(new float[] { 310, 45, 510 }, heights);

            XmlDocument msts = new XmlDocument();
            msts.Load(Path.Combine(scans.AcqData, "MSTS.xml"));
            // MSTS.xml must count all six scans in the time segment.
            Assert.Equal("6", msts.SelectSingleNode("//TimeSegment/NumOfScans").InnerText);

            // DAD: one signal of five points in DAD1.cg, x start and interval first
            XmlDocument devices = new XmlDocument();
            devices.Load(Path.Combine(scans.AcqData, "Devices.xml"));
            Assert.NotNull(devices.SelectSingleNode("//Devices/Device[Name='DAD']"));
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(scans.AcqData, "DAD1.cd"))))
            {
                // Header bytes before the signal count are skipped by a fixed offset; ReadString
                // reads the length-prefixed strings that BinaryReader's format uses.
                reader.BaseStream.Seek(4 + 64 + 8, SeekOrigin.Begin);
                Assert.Equal(1, reader.ReadInt32());                // number of signals
                Assert.Equal("A", reader.ReadString());
                Assert.Equal("Sig=254,4 Ref=360,100", reader.ReadString());
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(Path.Combine(scans.AcqData, "DAD1.cg"))))
            {
                // After the fixed header come x start 0.0 and interval 0.05, then the five values
                // 1.5 to 5.5.
                reader.BaseStream.Seek(68, SeekOrigin.Begin);
                Assert.Equal(0.0, reader.ReadDouble());
                Assert.Equal(0.05, reader.ReadDouble(), 6);
                for (int i = 0; i < 5; i++)
                    Assert.Equal(1.5 + i, reader.ReadDouble());
            }
        }

        [Fact]
        public void Translate_PeakOnlyWithThresholds_FiltersPeaksFoundInProfilesOnly()
        {
            WiffTranslationParams transParams = NewParams();
            transParams.PeakDetectProfileData = true;
            transParams.AbsThreshold = 45;
            transParams.MaxPeakCount = 1;
            Translate(transParams);

            ArcherScanFile scans = new ArcherScanFile(Path.Combine(m_TempDir, "out", "OneSample.d"));
            // Peak-only output has one spectrum and one format per scan, and no MSProfile.bin.
            Assert.Equal(1, scans.NumOfSpectraPerScan);
            Assert.Equal(1, scans.NumOfSpectraFormats);
            Assert.False(File.Exists(Path.Combine(scans.AcqData, "MSProfile.bin")));

            // profile experiment: peaks under 45 dropped, then only the highest kept
            double[] mz;
            float[] heights;
            // The profile's peaks 50, 80 and 30 lose 30 under AbsThreshold 45, then MaxPeakCount 1
            // keeps 80, so TIC is 80 and the scan records threshold 45.
            scans.ReadPeaks(scans.Scans[0].Spectra[0], out mz, out heights);
            Assert.Equal(new double[] { 100.7 }, mz, new ToleranceComparer());
            Assert.Equal(new float[] { 80 }, heights);
            Assert.Equal(80, scans.Scans[0].TIC);
            Assert.Equal(45, scans.Scans[0].Threshold);

            // peak experiment: its peak list is kept whole
            scans.ReadPeaks(scans.Scans[1].Spectra[0], out mz, out heights);
            Assert.Equal(new float[] { 300, 40, 500 }, heights);
            Assert.Equal(0, scans.Scans[1].Threshold);
        }

        [Fact]
        public void Translate_ExistingDataFile_KeptUnlessOverwrite()
        {
            string acqData = Path.Combine(m_TempDir, "out", "OneSample.d", "AcqData");
            Directory.CreateDirectory(acqData);
            File.WriteAllText(Path.Combine(acqData, "marker"), "old");
            WiffTranslationParams transParams = NewParams();
            transParams.Overwrite = false;

            // With Overwrite off the existing AcqData is left alone and nothing is written; with
            // it on, the marker is gone and the scan file is written.
            Translate(transParams);
            Assert.True(File.Exists(Path.Combine(acqData, "marker")));
            Assert.False(File.Exists(Path.Combine(acqData, "MSScan.bin")));

            transParams.Overwrite = true;
            Translate(transParams);
            Assert.False(File.Exists(Path.Combine(acqData, "marker")));
            Assert.True(File.Exists(Path.Combine(acqData, "MSScan.bin")));
        }

        [Fact]
        public void Translate_UnreadableDad_WritesScansThenReportsDadError()
        {
            // a DAD with a signal but no scans cannot be read
            string text = File.ReadAllText(m_WiffFile);
            // The copy is cut just before the first ordinal match of dadscan; if none exists,
            // IndexOf returns -1 and Substring throws.
            File.WriteAllText(m_WiffFile, text.Substring(0, text.IndexOf("dadscan", StringComparison.Ordinal)));

            // MS scans are written before the DAD part fails: the exception's first user message
            // is DADTranslationError, yet all six scans read back.
            MSDAApplicationException ex = Assert.Throws<MSDAApplicationException>(() => Translate(NewParams()));
            Assert.Equal(WiffToArcherMessages.DADTranslationError, ex.UserMessages[0].MessageId);
            Assert.Equal(6, new ArcherScanFile(Path.Combine(m_TempDir, "out", "OneSample.d")).Scans.Count);
        }

        [Fact]
        public void Translate_MissingOrReadOnlyFile_ThrowsAndWritesNothing()
        {
            WiffTranslationParams transParams = NewParams();
            transParams.FileName = Path.Combine(m_TempDir, "Missing.wiff");
            // A missing file throws FileNotFoundException naming it, and a read-only copy throws
            // FileLoadException; neither run creates the out folder.
            Assert.Contains("Missing.wiff", Assert.Throws<FileNotFoundException>(() => Translate(transParams)).Message);

            File.SetAttributes(m_WiffFile, FileAttributes.ReadOnly);
            Assert.Contains("OneSample.wiff", Assert.Throws<FileLoadException>(() => Translate(NewParams())).Message);
            Assert.False(Directory.Exists(Path.Combine(m_TempDir, "out")));
        }

        /// <summary>
        /// Values within 1e-9 count as equal. The constant hash puts every value in one bucket, so
        /// only Equals decides, since a tolerance cannot be hashed consistently.
        /// </summary>
        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-9; }
            public int GetHashCode(double value) { return 0; }
        }
    }
}
