/*
 * Round-trips sample information through TallalorSampleInfo inside a temporary .d folder, which
 * the constructor gives an AcqData subfolder. Save passes null display names, data types and units
 * by ref, so only names and values come from the caller, and the reader hands back all five
 * arrays. The remaining tests cover a missing AcqData folder, a folder not named .d, and reading
 * when there is nothing to read.
 */
using System;
using System.IO;
using Agilent.MSAcquisition.SampleInfoRW;
using Xunit;

namespace DataAnalysis.Tests
{
    /// <summary>
    /// 007 TallalorSampleInfo: writes sample_info.xml into a .d and reads it back.
    /// </summary>
    public class SampleInfoTests : IDisposable
    {
        /// <summary>
        /// A GUID suffix gives each test instance its own folder.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "sampleinfo_" + Guid.NewGuid().ToString("N"));
        private readonly string m_DataFile;

        public SampleInfoTests()
        {
            m_DataFile = Path.Combine(m_TempDir, "x.d");
            // AcqData is created up front because saving fails when it is missing, as
            // SaveSampleInfo_MissingProcessingFolder_ThrowsPathNotFound shows.
            Directory.CreateDirectory(Path.Combine(m_DataFile, "AcqData"));
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        private static void Save(string dataFile, string mode, string[] names, string[] values)
        {
            ITallalorSampleInfoWriter writer = new TallalorSampleInfo();
            // The writer takes every array by ref, so even the arrays left null need local
            // variables.
            string[] displayNames = null;
            int[] dataTypes = null;
            string[] units = null;
            writer.SaveSampleInfo(dataFile, mode, ref names, ref displayNames, ref values, ref dataTypes, ref units);
        }

        [Fact]
        public void SaveThenGetSampleInfo_ReturnsFieldsWithStandardDisplayNames()
        {
            // The mode argument names the subfolder, AcqData, where sample_info.xml is written.
            Save(m_DataFile, "AcqData", new[] { "Sample Name", "Method", "MyField" }, new[] { "Blank 1", "/methods/a.m", "42" });

            ITallalorSampleInfoReader reader = new TallalorSampleInfo();
            // Passing null as the second argument still finds the file saved under AcqData.
            reader.GetSampleInfo(m_DataFile, null, out string[] names, out string[] displayNames,
                                 out string[] values, out int[] dataTypes, out string[] units);

            Assert.True(File.Exists(Path.Combine(m_DataFile, "AcqData", "sample_info.xml")));
            Assert.Equal(new[] { "Sample Name", "Method", "MyField" }, names);
            // Display names of standard fields come from the resources; others keep the system name.
            Assert.Equal(new[] { "Sample Name", "Acq Method", "MyField" }, displayNames);
            Assert.Equal(new[] { "Blank 1", "/methods/a.m", "42" }, values);
            Assert.Equal(new[] { 8, 8, 8 }, dataTypes);   // VT_BSTR when no type is given
        }

        [Fact]
        public void SaveSampleInfo_MissingProcessingFolder_ThrowsPathNotFound()
        {
            Directory.Delete(Path.Combine(m_DataFile, "AcqData"));
            ApplicationException ex = Assert.Throws<ApplicationException>(
                () => Save(m_DataFile, "AcqData", new[] { "Sample Name" }, null));
            // The message contains the full path of the missing AcqData folder.
            Assert.Equal("Path " + Path.Combine(m_DataFile, "AcqData") + " could not be found.", ex.Message);
        }

        [Fact]
        public void SaveSampleInfo_NotADataFile_ThrowsFailedToSave()
        {
            // The folder ends in .txt instead of .d but still has an AcqData subfolder, so the
            // name is what sets it apart from the folder the other tests use.
            string dataFile = Path.Combine(m_TempDir, "x.txt");
            Directory.CreateDirectory(Path.Combine(dataFile, "AcqData"));

            Exception ex = Assert.Throws<Exception>(() => Save(dataFile, "AcqData", new[] { "Sample Name" }, null));
            Assert.StartsWith("Failed to save Sample Info in the data file", ex.Message);
            // A refused save leaves no sample_info.xml behind.
            Assert.False(File.Exists(Path.Combine(dataFile, "AcqData", "sample_info.xml")));
        }

        [Fact]
        public void GetSampleInfo_NeitherSampleInfoNorWorklist_ThrowsFileNotFound()
        {
            ITallalorSampleInfoReader reader = new TallalorSampleInfo();
            // The fresh .d holds only an empty AcqData folder, so the reader has no file to load.
            Assert.Throws<FileNotFoundException>(() => reader.GetSampleInfo(m_DataFile, "AcqData",
                out string[] names, out string[] displayNames, out string[] values, out int[] dataTypes, out string[] units));
        }
    }
}
