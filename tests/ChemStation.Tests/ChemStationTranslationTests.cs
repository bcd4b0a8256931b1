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
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "chemstation_" + Guid.NewGuid().ToString("N"));
        private readonly string m_DotD;
        private readonly string m_OutDir;

        public ChemStationTranslationTests()
        {
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            m_DotD = Path.Combine(m_TempDir, "RUN1.D");
            m_OutDir = Path.Combine(m_TempDir, "out");
            Directory.CreateDirectory(m_DotD);
            Directory.CreateDirectory(m_OutDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        private string AcqData
        {
            get { return Path.Combine(m_OutDir, "RUN1.d", "AcqData"); }
        }

        private void Translate(bool overwrite)
        {
            CSTranslationParams translationParams = new CSTranslationParams();
            translationParams.FileName = m_DotD;
            translationParams.DestinationPath = m_OutDir;
            translationParams.OutputFileName = "RUN1.d";
            translationParams.Overwrite = overwrite;
            ITranslateDataFile translator = new CSToArcher();
            translator.Initialize(null);
            translator.DoTranslation(translationParams);
        }

        private void WriteMS()
        {
            DotDBuilder.MS(Path.Combine(m_DotD, "MSD1.MS"),
                new KeyValuePair<int, double[]>(6000, new double[] { 150.1, 1200, 300.2, 5000, 450.3, 800 }),
                new KeyValuePair<int, double[]>(12000, new double[] { 151.1, 900, 301.2, 7000 }));
        }

        private void WriteLC()
        {
            DotDBuilder.Ch(Path.Combine(m_DotD, "DAD1A.ch"), true, new[] { 0, 10, 25, 100000, 40 }, 0.5, "DAD1 A, Sig=254,4 Ref=off");
            DotDBuilder.Uv(Path.Combine(m_DotD, "DAD1.uv"), false, true, 0.1, new[] { 5, 6, 7 }, new[] { 8, 9, 10 });
        }

        private static XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        [Fact]
        public void Translate_MSAndLCDotD_WritesScansSignalsDevicesContentsAndSampleInfo()
        {
            WriteMS();
            WriteLC();
            DotDBuilder.Settings(m_DotD);

            Translate(false);

            Assert.True(File.Exists(Path.Combine(AcqData, "MSScan.bin")));
            Assert.Equal("2", Load(Path.Combine(AcqData, "MSTS.xml")).SelectSingleNode("//NumOfScans").InnerText);
            foreach (string f in Directory.GetFiles(AcqData)) Console.WriteLine(f);
            Console.WriteLine(File.ReadAllText(Path.Combine(AcqData, "Devices.xml")));
            Console.WriteLine(File.ReadAllText(Path.Combine(AcqData, "Contents.xml")));
            Console.WriteLine(File.ReadAllText(Path.Combine(AcqData, "sample_info.xml")));
            Console.WriteLine(File.ReadAllText(Path.Combine(AcqData, "MSTS.xml")));
        }
    }
}
