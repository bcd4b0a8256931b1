/*
 * Tests the mzXML translator on small sample files. Each test copies one file from the build's
 * Data folder into a per-instance temporary folder, translates it to <name>.d through
 * ITranslateDataFile, and reads the scans back with ArcherDataFile. Options set in the setOptions
 * callback exercise the retention-time window, the centroid and profile switches, the peak-height
 * thresholds and the merging of higher-order scans. The last test checks that a file which is not
 * mzXML is rejected by IsFileValid and makes DoTranslation throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace MzXml.Tests
{
    /// <summary>
    /// mzXMLToArcher: mzXML and mzData files into MassHunter data files.
    /// Data/small.mzXML: scan 1 MS1 profile (+) 0.5 min with MS2 scan 2 nested in it (centroid, 64 bit);
    /// scan 3 MS1 profile (-) 1.5 min; scan 4 MS2 of scan 3; scan 5 MS3 of scan 4 (1.6 min).
    /// </summary>
    public class MzXmlToArcherTests : IDisposable
    {
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "mzxml_" + Guid.NewGuid().ToString("N"));

        public MzXmlToArcherTests()
        {
            Directory.CreateDirectory(m_TempDir);
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        private string Translate(string dataFile, Action<mzXMLTranslationParams> setOptions)
        {
            // The source is copied before translating, so File.Copy would throw if one instance
            // translated the same file name twice.
            string source = Path.Combine(m_TempDir, dataFile);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", dataFile), source);
            mzXMLTranslationParams transParams = new mzXMLTranslationParams();
            transParams.FileName = source;
            transParams.DestinationPath = m_TempDir;
            // The output name replaces the extension; for example, small.mzXML gives small.d.
            transParams.OutputFileName = Path.GetFileNameWithoutExtension(dataFile) + ".d";
            transParams.Overwrite = true;
            if (setOptions != null)
            {
                setOptions(transParams);
            }
            ITranslateDataFile translator = new mzXMLToArcher();
            translator.Initialize(null);
            translator.DoTranslation(transParams);
            // Returns the data file's folder, which is the path ArcherDataFile.ReadScans expects.
            return Path.Combine(m_TempDir, transParams.OutputFileName);
        }

        [Fact]
        public void DoTranslation_MzXmlWithMsAndMsMsScans_WritesEveryScanAsRead()
        {
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzXML", null));

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, scans.Select(s => s.ScanId));
            // Times are compared after rounding to six decimals, so tiny differences in the stored
            // doubles do not fail the test.
            Assert.Equal(new[] { 0.5, 0.52, 1.5, 1.58, 1.6 }, scans.Select(s => Math.Round(s.ScanTime, 6)));
            // Scan 5 is MS3 in the source but reads back with MSLevel 2.
            Assert.Equal(new[] { 1, 2, 1, 2, 2 }, scans.Select(s => s.MSLevel));
            Assert.Equal(new[] { (int)IonPolarity.Positive, (int)IonPolarity.Positive, (int)IonPolarity.Negative, (int)IonPolarity.Negative, (int)IonPolarity.Negative }, scans.Select(s => s.IonPolarity));
            // 32 bit profile scan
            Assert.Equal(1, scans[0].FormatId);
            Assert.Equal(new[] { 100.0, 100.5, 101.0 }, scans[0].Masses);
            Assert.Equal(new[] { 10.0, 50.0, 30.0 }, scans[0].Intensities);
            // 64 bit centroided MS2 scan nested in scan 1
            Assert.Equal(2, scans[1].FormatId);
            Assert.Equal(new[] { 50.25, 75.125 }, scans[1].Masses);
            Assert.Equal(new[] { 1000.0, 40.0 }, scans[1].Intensities);
            // The nested MS2 scan reads back with precursor m/z 100.5 and parent scan 1, the scan
            // it is nested in.
            Assert.Equal(100.5, scans[1].MzOfInterest);
            Assert.Equal(1, scans[1].ParentScanId);
            // precursor named by precursorScanNum
            Assert.Equal(3, scans[3].ParentScanId);
            // Besides the binary files, the data folder also gets AcqData/Contents.xml.
            Assert.True(File.Exists(Path.Combine(m_TempDir, "small.d", "AcqData", "Contents.xml")));
        }

        [Fact]
        public void DoTranslation_MzData_WritesEveryScanAsRead()
        {
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzData", null));

            // The mzData sample yields one MS1 scan and one MS2 scan, at 2.0 and 2.1 minutes.
            Assert.Equal(2, scans.Count);
            Assert.Equal(new[] { 2.0, 2.1 }, scans.Select(s => Math.Round(s.ScanTime, 6)));
            Assert.Equal(new[] { 1, 2 }, scans.Select(s => s.MSLevel));
            // little endian: 64 bit m/z, 32 bit intensities, continuous = profile
            Assert.Equal(1, scans[0].FormatId);
            Assert.Equal(new[] { 300.0, 300.5, 301.0 }, scans[0].Masses);
            Assert.Equal(new[] { 7.0, 70.0, 14.0 }, scans[0].Intensities);
            // big endian: 32 bit m/z, 64 bit intensities, discrete = centroid
            Assert.Equal(2, scans[1].FormatId);
            Assert.Equal(new[] { 150.5, 250.25 }, scans[1].Masses);
            Assert.Equal(new[] { 640.0, 80.0 }, scans[1].Intensities);
            Assert.Equal(300.5, scans[1].MzOfInterest);
            Assert.Equal(1, scans[1].ParentScanId);
        }

        [Fact]
        public void DoTranslation_ScanWithoutRetentionTime_IsWrittenAtTimeZero()
        {
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("noRetentionTime.mzXML", null));

            // Assert.Single fails unless exactly one scan is written, and it returns that scan,
            // whose time reads 0.
            Assert.Equal(0.0, Assert.Single(scans).ScanTime);
            Assert.Equal(new[] { 100.0, 100.5, 101.0 }, scans[0].Masses);
        }

        [Fact]
        public void DoTranslation_RetentionTimeWindow_KeepsTheScansInsideIt()
        {
            // With LowRT 1.5 and HighRT 1.59, the scans at 0.5, 0.52 and 1.6 fall outside the
            // window. The scans at 1.5 and 1.58 stay, so the low bound is inclusive.
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzXML", p => { p.LowRT = 1.5; p.HighRT = 1.59; }));

            Assert.Equal(new[] { 1.5, 1.58 }, scans.Select(s => Math.Round(s.ScanTime, 6)));
            // Kept scans are numbered from 1, and the MS2 scan's parent now reads 1 instead of the
            // source's scan 3.
            Assert.Equal(new[] { 1, 2 }, scans.Select(s => s.ScanId));
            Assert.Equal(1, scans[1].ParentScanId);
        }

        [Theory]
        [InlineData(false, true, 2, 1)]
        [InlineData(true, false, 3, 2)]
        public void DoTranslation_CentroidOrProfileOff_LeavesThoseScansOut(bool translateCentroid, bool translateProfile, int scanCount, int formatId)
        {
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzXML", p => { p.TranslateCentroid = translateCentroid; p.TranslateProfile = translateProfile; }));

            Assert.Equal(scanCount, scans.Count);
            Assert.All(scans, s => Assert.Equal(formatId, s.FormatId));
        }

        [Fact]
        public void DoTranslation_PeakHeightThresholds_RemoveThePointsBelow()
        {
            // The absolute threshold of 31 removes points under 31, and the relative threshold of
            // 50 removes points under half the base peak. In scan 1 (10, 50, 30), only 50 at m/z
            // 100.5 survives, while all five scans remain.
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzXML", p => { p.AbsolutePeakHeightThreshold = 31; p.RelativePeakHeightThreshold = 50; }));

            Assert.Equal(5, scans.Count);
            Assert.Equal(new[] { 100.5 }, scans[0].Masses);
        }

        [Fact]
        public void DoTranslation_MergeHigherOrder_AddsTheScaledMs3ScanToItsMsMsScan()
        {
            // Merging drops the MS3 scan, leaving four scans. Its intensities, multiplied by the
            // scale factor 2, are added into its MS2 parent, which is scans[3].
            List<ArcherScan> scans = ArcherDataFile.ReadScans(Translate("small.mzXML", p => { p.MergeHigherOrder = true; p.MergeScaleFactor = 2; }));

            Assert.Equal(4, scans.Count);
            Assert.Equal(new[] { 60.0, 75.125, 90.5 }, scans[3].Masses);
            // At m/z 60, 300 plus 2 × 100 gives 500. m/z 90.5 appears only from the MS3 scan, so
            // it reads 2 × 25 = 50.
            Assert.Equal(new[] { 300.0 + 2 * 100, 40.0, 2 * 25.0 }, scans[3].Intensities);
        }

        [Fact]
        public void NotMzXml_IsNotValidAndIsNotTranslated()
        {
            ITranslateDataFile translator = new mzXMLToArcher();
            string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

            // IsFileValid accepts both the mzXML and the mzData sample, and rejects notmz.mzXML
            // despite its extension. Translating that file throws XmlException and leaves no
            // notmz.d folder.
            Assert.True(translator.IsFileValid(Path.Combine(dataFolder, "small.mzXML")));
            Assert.True(translator.IsFileValid(Path.Combine(dataFolder, "small.mzData")));
            Assert.False(translator.IsFileValid(Path.Combine(dataFolder, "notmz.mzXML")));
            Assert.Throws<XmlException>(() => Translate("notmz.mzXML", null));
            Assert.False(Directory.Exists(Path.Combine(m_TempDir, "notmz.d")));
        }
    }
}
