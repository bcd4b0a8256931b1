/*
 * Tests the ion-trap translator. Each test instance copies the sample iontrap.txt into its own
 * IonTrap.D under a temporary folder, and Dispose deletes that folder. Translate sets default
 * parameters, lets a test override them, and runs the translator through ITranslateDataFile. It
 * returns the data file's folder for ArcherDataFile to read back. The translation either writes in
 * place into the source folder or writes into an out subfolder as IonTrap.d.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace MzXml.Tests
{
    /// <summary>
    /// IonTrapToArcher: ion-trap .D folders (text stand-in of the data file) into MassHunter data files.
    /// Data/IonTrap.D: MS1 profile 0.50 min, its MS/MS 0.55, MS1 1.00, its MS/MS 1.05; chromatogram UV254.
    /// </summary>
    public class IonTrapToArcherTests : IDisposable
    {
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "iontrap_" + Guid.NewGuid().ToString("N"));
        private readonly string m_Source;

        public IonTrapToArcherTests()
        {
            Directory.CreateDirectory(m_TempDir);
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            m_Source = Path.Combine(m_TempDir, "IonTrap.D");
            Directory.CreateDirectory(m_Source);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "IonTrap.D", "iontrap.txt"), Path.Combine(m_Source, "iontrap.txt"));
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        private string Translate(bool inPlace, Action<IonTrapTranslationParams> setOptions)
        {
            IonTrapTranslationParams transParams = new IonTrapTranslationParams();
            transParams.FileName = m_Source;
            transParams.TranslateInPlace = inPlace;
            // In place, the destination is the parent of IonTrap.D and the output name equals the
            // source name, so the data file is the source folder itself.
            transParams.DestinationPath = inPlace ? m_TempDir : Path.Combine(m_TempDir, "out");
            transParams.OutputFileName = inPlace ? "IonTrap.D" : "IonTrap.d";
            transParams.Overwrite = true;
            // setOptions runs after the defaults are set, so a test can override any of them, such
            // as TranslateNonMSData.
            if (setOptions != null)
            {
                setOptions(transParams);
            }
            ITranslateDataFile translator = new IonTrapToArcher();
            // Initialize is called with null before DoTranslation.
            translator.Initialize(null);
            translator.DoTranslation(transParams);
            return inPlace ? m_Source : Path.Combine(transParams.DestinationPath, transParams.OutputFileName);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DoTranslation_IonTrapData_WritesScansAndChromatogramAsRead(bool inPlace)
        {
            string dataFile = Translate(inPlace, null);

            List<ArcherScan> scans = ArcherDataFile.ReadScans(dataFile);
            // Scans come back in time order 0.50, 0.55, 1.00, 1.05, with MS levels alternating 1
            // and 2.
            Assert.Equal(new[] { 0.5, 0.55, 1.0, 1.05 }, scans.Select(s => s.ScanTime));
            Assert.Equal(new[] { 1, 2, 1, 2 }, scans.Select(s => s.MSLevel));
            Assert.Equal(new[] { 200.0, 200.5, 201.0 }, scans[0].Masses);
            Assert.Equal(new[] { 10.0, 80.0, 30.0 }, scans[0].Intensities);
            Assert.Equal(new[] { 250.75 }, scans[3].Masses);
            Assert.Equal(new[] { 900.0 }, scans[3].Intensities);
            // The last MS/MS scan keeps its precursor m/z of 300.5 and names scan 3 as its parent.
            Assert.Equal(300.5, scans[3].MzOfInterest);
            Assert.Equal(3, scans[3].ParentScanId);

            double xStart, xDelta;
            double[] values;
            // The chromatogram is read from the ADC1 device files: four values starting at 0 with
            // a step of 0.5.
            Assert.Equal("UV254", ArcherDataFile.ReadChromatogram(dataFile, "ADC1", out xStart, out xDelta, out values));
            Assert.Equal(0.0, xStart);
            Assert.Equal(0.5, xDelta);
            Assert.Equal(new[] { 1.0, 3.0, 2.0, 0.5 }, values);
            // the ion-trap data stays
            Assert.True(File.Exists(Path.Combine(m_Source, "iontrap.txt")));
        }

        [Fact]
        public void DoTranslation_TranslateNonMSDataOff_WritesNoChromatogram()
        {
            string dataFile = Translate(false, p => p.TranslateNonMSData = false);

            // With non-MS data off, all four scans are still written; only ADC1.cg is absent.
            Assert.Equal(4, ArcherDataFile.ReadScans(dataFile).Count);
            Assert.False(File.Exists(Path.Combine(dataFile, "AcqData", "ADC1.cg")));
        }

        [Fact]
        public void FolderWithoutIonTrapData_IsNotValidAndIsNotTranslated()
        {
            IonTrapToArcher translator = new IonTrapToArcher();
            // The folder is valid while iontrap.txt is present. Once that file is replaced by an
            // MSD1.MS file, validation fails and translating throws InvalidDataException without
            // creating out/IonTrap.d.
            Assert.True(translator.IsFileValid(m_Source));
            File.Delete(Path.Combine(m_Source, "iontrap.txt"));
            File.WriteAllText(Path.Combine(m_Source, "MSD1.MS"), "not ion-trap data");

            Assert.False(translator.IsFileValid(m_Source));
            Assert.Throws<InvalidDataException>(() => Translate(false, null));
            Assert.False(Directory.Exists(Path.Combine(m_TempDir, "out", "IonTrap.d")));
        }
    }
}
