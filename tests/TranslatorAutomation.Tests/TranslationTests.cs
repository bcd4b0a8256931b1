/*
 * Runs the command-line translator on a CS run folder that is built fresh in a unique temporary
 * directory for each test. The tests check where output lands with and without a destination, that
 * /o:n leaves earlier output untouched, and that a missing source fails with exit code 1. xUnit
 * makes a new instance per test, so the constructor builds RUN1.D and Dispose deletes the whole
 * directory afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ChemStation.Tests;
using Xunit;

namespace TranslatorAutomation.Tests
{
    /// <summary>
    /// TranslatorAutomation.exe translating a ChemStation .D the test builds.
    /// Needs the registry value ChemStation Integration\Home (tools/setup-registry.sh).
    /// </summary>
    public class TranslationTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps parallel or leftover runs from sharing a directory.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "translatorautomation_" + Guid.NewGuid().ToString("N"));
        private readonly string m_DotD;

        public TranslationTests()
        {
            m_DotD = Path.Combine(m_TempDir, "RUN1.D");
            Directory.CreateDirectory(m_DotD);
            DotDBuilder.MS(Path.Combine(m_DotD, "MSD1.MS"),
                new KeyValuePair<int, double[]>(6000, new double[] { 150.1, 1200, 300.2, 5000 }),
                new KeyValuePair<int, double[]>(12000, new double[] { 151.1, 900 }));
            DotDBuilder.Settings(m_DotD);
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        [Fact]
        public void TranslatesIntoDestinationFolder()
        {
            string output;
            string dest = Path.Combine(m_TempDir, "out");
            Directory.CreateDirectory(dest);

            // With /d the output goes to dest/RUN1.D/AcqData, and no AcqData appears in the
            // source.
            Assert.Equal(0, TranslatorAutomationTests.Run(out output, "/t:cs", "/s:" + m_DotD, "/d:" + dest));

            // The translator's printed output becomes the failure message if the file is missing.
            Assert.True(File.Exists(Path.Combine(dest, "RUN1.D", "AcqData", "MSScan.bin")), output);
            Assert.False(Directory.Exists(Path.Combine(m_DotD, "AcqData")));
        }

        [Theory]
        [InlineData("")]
        [InlineData("/")]
        public void WithoutDestinationTranslatesInsideTheSource(string trailingSeparator)
        {
            string output;
            // A trailing separator on the source must still resolve to the same .D, so output
            // lands in its AcqData and MSD1.MS stays.
            Assert.Equal(0, TranslatorAutomationTests.Run(out output, "/t:cs", "/s:" + m_DotD + trailingSeparator));

            Assert.True(File.Exists(Path.Combine(m_DotD, "AcqData", "MSScan.bin")), output);
            Assert.True(File.Exists(Path.Combine(m_DotD, "MSD1.MS")));
        }

        [Fact]
        public void OverwriteNoLeavesExistingOutputAlone()
        {
            string output;
            string acqData = Path.Combine(m_DotD, "AcqData");
            Directory.CreateDirectory(acqData);
            File.WriteAllText(Path.Combine(acqData, "Contents.xml"), "old");

            // Exit code stays 0 even though nothing is written: the old Contents.xml survives and
            // no MSScan.bin appears.
            Assert.Equal(0, TranslatorAutomationTests.Run(out output, "/t:cs", "/s:" + m_DotD, "/o:n"));

            Assert.Equal("old", File.ReadAllText(Path.Combine(acqData, "Contents.xml")));
            Assert.False(File.Exists(Path.Combine(acqData, "MSScan.bin")));
        }

        [Fact]
        public void NonexistentSourcePrintsMessageAndFails()
        {
            string output;
            string source = Path.Combine(m_TempDir, "NONE.D");

            // The printed message must name the missing path.
            Assert.Equal(1, TranslatorAutomationTests.Run(out output, "/t:cs", "/s:" + source));

            Assert.Contains(source, output);
        }
    }
}
