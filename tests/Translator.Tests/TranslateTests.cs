/*
 * End-to-end tests of the Translator window, driven through the Window helper. Each test builds
 * source data under the helper's temporary folder, opens the window for one translator type (CS,
 * WIFF, MZ or IT), and adds files from the browser. It then runs the translation and checks the
 * list rows and whether AcqData/Contents.xml was written. Window.Run answers overwrite prompts in
 * the order given and returns the prompt texts, so tests check the questions asked as well as the
 * resulting states. Rows come back sorted by name as a check mark, a file name and a state;
 * completed files show unchecked and skipped files stay checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ChemStation.Tests;
using Xunit;

namespace Translator.Tests
{
    /// <summary>
    /// Translating the checked files from the window: per-file status, the overwrite question,
    /// a failed file, Stop. The ChemStation translation needs the registry value ChemStation
    /// Integration\Home (tools/setup-registry.sh, README).
    /// </summary>
    public class TranslateTests
    {
        /// <summary>
        /// A one-scan mzXML document with three base64-encoded peaks, used for the MZ case.
        /// </summary>
        const string MZXML = "<?xml version=\"1.0\"?>\n<mzXML xmlns=\"http://sashimi.sourceforge.net/schema_revision/mzXML_2.1\">\n"
            + " <msRun scanCount=\"1\">\n  <scan num=\"1\" msLevel=\"1\" peaksCount=\"3\" polarity=\"+\" retentionTime=\"PT30S\">\n"
            + "   <peaks precision=\"32\" byteOrder=\"network\" pairOrder=\"m/z-int\">QsgAAEEgAABCyQAAQkgAAELKAABB8AAA</peaks>\n"
            + "  </scan>\n </msRun>\n</mzXML>\n";
        /// <summary>
        /// Text-form WIFF input with one sample, a calibration line, one experiment and two profile
        /// spectra.
        /// </summary>
        const string WIFF = "WIFF\nsample Sample 1\ncal + 0.5 0.1 0 0 0 0 0 0 10 100 0.1 0\nperiod\nexperiment + profile 100 200\n"
            + "spectrum 0 0 0.10\nprofile 1000 0 10 50 10 0 0 20 80 20 0 0 5 30 5 0\n"
            + "spectrum 0 1 0.20\nprofile 1000 0 12 60 12 0 0 25 90 25 0 0 6 35 6 0\n";
        /// <summary>
        /// Two ion-trap MS1 profile scans, at 0.50 and 1.00 minutes, given as m/z:intensity pairs.
        /// </summary>
        const string IONTRAP = "scan 0.50 1 + profile 0 200.0:10 200.5:80 201.0:30\nscan 1.00 1 + profile 0 300.0:5 300.5:60\n";

        /// <summary>A ChemStation .D holding an MS file of scans (two by default) and its settings files.</summary>
        private static string ChemStationDotD(Window window, string name, int scans = 2)
        {
            string dotD = window.Dir("data", name);
            // Each record pairs an Int32 with four doubles. For i = 0 this gives 6000 with 150.1,
            // 1200, 300.2, 5000; for i = 1 it gives 12000 with 151.1, 1200, 300.2, 5001. The i % 7
            // term cycles the first value through seven masses.
            KeyValuePair<int, double[]>[] records = new KeyValuePair<int, double[]>[scans];
            for (int i = 0; i < scans; i++)
                records[i] = new KeyValuePair<int, double[]>(6000 * (i + 1), new double[] { 150.1 + i % 7, 1200, 300.2, 5000 + i });
            DotDBuilder.MS(Path.Combine(dotD, "MSD1.MS"), records);
            DotDBuilder.Settings(dotD);
            return dotD;
        }

        private static string Contents(string dotD)
        {
            return Path.Combine(dotD, "AcqData", "Contents.xml");
        }

        [Fact]
        public void TwoChemStationFoldersTranslate()
        {
            using (Window window = new Window())
            {
                string run1 = ChemStationDotD(window, "RUN1.D");
                string run2 = ChemStationDotD(window, "RUN2.D");
                window.Open("CS");
                window.AddFolder(Path.Combine(window.Folder, "data"));

                // An empty list means no overwrite question was shown.
                Assert.Empty(window.Run(false));

                Assert.Equal(new[] { "[ ] RUN1.D Completed", "[ ] RUN2.D Completed" }, window.Rows());
                Assert.True(File.Exists(Contents(run1)) && File.Exists(Contents(run2)));
            }
        }

        [Fact]
        public void ExistingOutputAnsweredNoIsLeftAlone()
        {
            using (Window window = new Window())
            {
                string run1 = ChemStationDotD(window, "RUN1.D");
                string run2 = ChemStationDotD(window, "RUN2.D");
                // An existing Contents.xml in RUN1.D makes its output already exist, so the run
                // asks one question, for RUN1.D only.
                window.File("old", "data", "RUN1.D", "AcqData", "Contents.xml");
                window.Open("CS");
                window.AddFolder(Path.Combine(window.Folder, "data"));

                List<string> questions = window.Run(false, "No");

                // The prompt names the source folder and AcqData, joined with the platform
                // separator.
                Assert.Equal(new[] { "Overwrite the existing data file 'RUN1.D" + Path.DirectorySeparatorChar + "AcqData'?" }, questions);
                // Answering No leaves RUN1.D checked and Not Started, with its old Contents.xml,
                // while RUN2.D still translates.
                Assert.Equal(new[] { "[x] RUN1.D Not Started", "[ ] RUN2.D Completed" }, window.Rows());
                Assert.Equal("old", File.ReadAllText(Contents(run1)));
                Assert.True(File.Exists(Contents(run2)));
            }
        }

        [Theory]
        [InlineData("Yes to All", "Completed")]
        [InlineData("No to All", "Not Started")]
        public void OneAnswerToAllCoversEveryExistingOutput(string answer, string state)
        {
            using (Window window = new Window())
            {
                string run1 = ChemStationDotD(window, "RUN1.D");
                string run2 = ChemStationDotD(window, "RUN2.D");
                window.File("old", "data", "RUN1.D", "AcqData", "Contents.xml");
                window.File("old", "data", "RUN2.D", "AcqData", "Contents.xml");
                window.Open("CS");
                window.AddFolder(Path.Combine(window.Folder, "data"));

                // Both outputs exist, yet only one question is asked, because the to-all answer
                // also settles the second file.
                Assert.Single(window.Run(false, answer));

                // Substring(4) drops the check-mark prefix, so only the name and state are
                // compared.
                Assert.Equal(new[] { "RUN1.D " + state, "RUN2.D " + state }, window.Rows().ConvertAll(r => r.Substring(4)));
                // With Yes to All, both files are rewritten and neither still reads old; with No
                // to All, both still do.
                Assert.Equal(answer == "No to All", File.ReadAllText(Contents(run1)) == "old");
                Assert.Equal(answer == "No to All", File.ReadAllText(Contents(run2)) == "old");
            }
        }

        [Fact]
        public void FailedTranslationShowsFailedWithItsMessage()
        {
            using (Window window = new Window())
            {
                // A plain-text MSD1.MS makes BAD.D appear in the list, and it then fails to
                // translate.
                window.File("not a ChemStation data file", "data", "BAD.D", "MSD1.MS");
                window.Open("CS");
                window.AddFolder(Path.Combine(window.Folder, "data"));

                window.Run(false);

                Assert.Equal(new[] { "[ ] BAD.D Failed" }, window.Rows());
                // Grid column 3 holds the failure message. After the row is selected and the
                // details button is clicked, the details pane repeats that message along with the
                // Failed status.
                string message = (string)window.Grid.Rows[0].Cells[3].Value;
                Assert.False(string.IsNullOrEmpty(message));
                window.Grid.Rows[0].Selected = true;
                window.Click("Translation Status Details");
                Assert.Contains("Translation status: Failed", window.Details.Text);
                Assert.Contains("Message: " + message, window.Details.Text);
            }
        }

        [Fact]
        public void StopDuringTheFirstFileLeavesTheSecondUntranslated()
        {
            using (Window window = new Window())
            {
                // With 3000 scans per file, the test expects Stop, clicked right after Run, to
                // take effect while the first file is still translating.
                ChemStationDotD(window, "RUN1.D", 3000);
                ChemStationDotD(window, "RUN2.D", 3000);
                window.Open("CS");
                window.AddFolder(Path.Combine(window.Folder, "data"));
                // The list's own order is used: files[0] is expected to complete and files[1] to
                // stay untranslated.
                string[] files = window.FileList.GetFileList();

                window.Run(true);

                List<string> rows = window.Rows();
                Assert.Contains("[ ] " + Path.GetFileName(files[0]) + " Completed", rows);
                Assert.Contains("[x] " + Path.GetFileName(files[1]) + " Not Started", rows);
                Assert.True(File.Exists(Contents(files[0])));
                Assert.False(File.Exists(Contents(files[1])));
                // After stopping, Run is enabled again and Stop is disabled.
                Assert.True(window.IsEnabled("Run"));
                Assert.False(window.IsEnabled("Stop"));
            }
        }

        [Theory]
        [InlineData("WIFF", "run.wiff", WIFF)]
        [InlineData("MZ", "run.mzxml", MZXML)]
        [InlineData("IT", "RUN.D/iontrap.txt", IONTRAP)]
        public void OtherTypesTranslateOneFileEach(string type, string file, string text)
        {
            using (Window window = new Window())
            {
                string path = window.File(text, "data", file);
                // An ion-trap source is the RUN.D folder holding iontrap.txt, and it is translated
                // in place, so Contents.xml lands inside that folder. The other types write run.d
                // next to the source file.
                string source = type == "IT" ? Path.GetDirectoryName(path) : path;
                string output = type == "IT" ? source : Path.Combine(window.Folder, "data", "run.d");
                window.Open(type);
                // These cases add a single file by browsing to the data folder and selecting its
                // node by path key, instead of adding a whole folder.
                window.Browse(Path.Combine(window.Folder, "data"));
                window.Select(source);
                window.Click("Add File(s)");

                Assert.Empty(window.Run(false));

                Assert.Equal(new[] { "[ ] " + Path.GetFileName(source) + " Completed" }, window.Rows());
                Assert.True(File.Exists(Contents(output)));
            }
        }
    }
}
