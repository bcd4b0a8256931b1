/*
 * Drives the translator window of each type (CS, WIFF, MZ, IT) through the Window helper. Each
 * test creates its files and folders, opens the form, then acts through button clicks, file list
 * menu items and tree selection. It then checks the tree, the file grid, the options panel and the
 * details pane. Every test owns its Window in a using block, so the helper is disposed even when
 * an assertion fails. Settings made before Close are checked after a second Open of the same type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Translator.Tests
{
    /// <summary>
    /// The Translator window: start, browse, file list, options, settings.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// File name placed inside each run folder that the CS type is expected to list; the browse
        /// and file list tests both use it.
        /// </summary>
        const string CS_MS_FILE = "MSD1.MS";

        /// <summary>
        /// Each row gives a type, the title its window must show, and whether the WIFF data format
        /// group and the shared mzXML/ion trap options panel are visible; only MZ and IT show that
        /// panel.
        /// </summary>
        [Theory]
        [InlineData("CS", "ChemStation Data Translator", false, false)]
        [InlineData("WIFF", "WIFF Data Translator", true, false)]
        [InlineData("MZ", "mzXML / mzData Translator", false, true)]
        [InlineData("IT", "Ion Trap Data Translator", false, true)]
        public void WindowOpensWithTheOptionsOfItsType(string type, string title, bool wiffFormat, bool mzOptions)
        {
            using (Window window = new Window())
            {
                MainForm form = window.Open(type);

                Assert.Equal(title, form.Text);
                Assert.True(window.Tree.Visible && window.Grid.Visible && window.Options.Visible);
                // A node keyed by the empty string must exist as soon as the window opens.
                Assert.NotNull(window.Tree.GetNodeByKey(string.Empty));
                Assert.Equal(wiffFormat, Window.Get<GroupBox>(window.Options, "m_GrpBoxTranslateDataFormat").Visible);
                Assert.Equal(mzOptions, window.Options.MzXmlAndIonTrapOptionsControl.Visible);
                // The non-MS checkbox lives inside the shared panel, so it is checked only when
                // the panel shows: visible for IT, hidden for MZ.
                if (mzOptions)
                    Assert.Equal(type == "IT", Window.Get<CheckBox>(window.Options.MzXmlAndIonTrapOptionsControl, "m_chkBoxTranslateNonMs").Visible);
                // With nothing in the file list, Run starts disabled and the details pane hidden.
                Assert.False(window.IsEnabled("Run"));
                Assert.False(window.Details.Visible);
            }
        }

        /// <summary>
        /// Expected text is the child node texts sorted and joined by '|', with [leaf] on nodes
        /// that have no children. Ordinal sort puts upper-case names first, so for MZ the folders
        /// Done.d, IonTrap.D, Plain and Run1.D come before b.mzData and c.mzXML. notes.txt appears
        /// for no type.
        /// </summary>
        [Theory]
        [InlineData("CS", "IonTrap.D|Plain|Run1.D[leaf]")]
        [InlineData("WIFF", "IonTrap.D|Plain|Run1.D|a.wiff[leaf]")]
        [InlineData("MZ", "Done.d|IonTrap.D|Plain|Run1.D|b.mzData[leaf]|c.mzXML[leaf]")]
        [InlineData("IT", "Done.d|IonTrap.D|Plain|Run1.D")]
        public void BrowsingShowsTheDataFilesOfTheType(string type, string expected)
        {
            using (Window window = new Window())
            {
                // The fixtures mix folders with different inner layouts and loose files of each
                // extension, so each expected list shows which entries a type keeps.
                window.File("ms", "data", "Run1.D", CS_MS_FILE);
                window.File("<Contents/>", "data", "Done.d", "AcqData", "Contents.xml");
                window.File("x", "data", "IonTrap.D", "iontrap.txt");
                window.Dir("data", "Plain");
                window.File("wiff", "data", "a.wiff");
                window.File("<mzData/>", "data", "b.mzData");
                window.File("<mzXML/>", "data", "c.mzXML");
                window.File("text", "data", "notes.txt");
                window.Open(type);

                UltraTreeNode folder = window.Browse(Path.Combine(window.Folder, "data"));

                List<string> shown = new List<string>();
                foreach (UltraTreeNode node in folder.Nodes)
                    shown.Add(node.Text + (node.Nodes.Count == 0 ? "[leaf]" : ""));
                // Sorting makes the comparison independent of the order in which the tree adds
                // nodes.
                shown.Sort(StringComparer.Ordinal);
                Assert.Equal(expected, string.Join("|", shown));
                // Browsing records the folder's key among the browser's expanded folders.
                Assert.Contains(folder.Key, window.Browser.CurrentlyExpandedFolders);
                // A folder made after browsing must appear after Refresh, and the browsed folder
                // must still be expanded.
                window.Dir("data", "Later");
                window.Click("Refresh");
                Assert.NotNull(window.Tree.GetNodeByKey(Path.Combine(folder.Key, "Later")));
                Assert.True(window.Tree.GetNodeByKey(folder.Key).Expanded);
            }
        }

        [Fact]
        public void FileListAddsDeletesClearsChecksAndShowsDetails()
        {
            using (Window window = new Window())
            {
                window.File("ms", "data", "Run1.D", CS_MS_FILE);
                window.File("ms", "data", "Run2.D", CS_MS_FILE);
                window.Open("CS");
                UltraTreeNode folder = window.Browse(Path.Combine(window.Folder, "data"));

                // Selecting a run folder adds just that folder; selecting the parent then adds its
                // other run without listing Run2.D twice.
                window.Select(Path.Combine(folder.Key, "Run2.D"));
                window.Click("Add File(s)");
                // Each row string gives check state, name and translation status.
                Assert.Equal(new[] { "[x] Run2.D Not Started" }, window.Rows());
                window.Select(folder.Key);
                window.Click("Add File(s)");
                Assert.Equal(new[] { "[x] Run1.D Not Started", "[x] Run2.D Not Started" }, window.Rows());
                // Run turns on once the list holds a row.
                Assert.True(window.IsEnabled("Run"));

                // Grid row 0 is Run2.D, the row added first, as the next assertion shows; the menu
                // acts on the selected row.
                window.Grid.Rows[0].Selected = true;
                window.FileListMenu("Remove Check Mark");
                Assert.Equal(new[] { "[x] Run1.D Not Started", "[ ] Run2.D Not Started" }, window.Rows());
                // GetFileList returns only checked rows, so unchecking Run2.D leaves just Run1.D.
                Assert.Equal(new[] { Path.Combine(folder.Key, "Run1.D") }, window.FileList.GetFileList());
                window.FileListMenu("Set Check Mark");
                Assert.Equal(2, window.FileList.GetFileList().Length);

                // The details pane toggles on each click and shows the path and status of the
                // selected row.
                window.Click("Translation Status Details");
                Assert.True(window.Details.Visible);
                Assert.Contains("File: " + Path.Combine(folder.Key, "Run2.D"), window.Details.Text);
                Assert.Contains("Translation status: Not Started", window.Details.Text);
                window.Click("Translation Status Details");
                Assert.False(window.Details.Visible);

                // Delete Rows removes only the selected Run2.D row; Clear Table then empties the
                // list and disables both Run and Clear Table.
                window.Click("Delete Rows");
                Assert.Equal(new[] { "[x] Run1.D Not Started" }, window.Rows());
                window.Click("Clear Table");
                Assert.Empty(window.Rows());
                Assert.False(window.IsEnabled("Run"));
                Assert.False(window.IsEnabled("Clear Table"));
            }
        }

        [Fact]
        public void BadOptionValueShowsItsMessageAndStopsRun()
        {
            using (Window window = new Window())
            {
                window.File("wiff", "data", "a.wiff");
                window.Open("WIFF");
                UltraTreeNode folder = window.Browse(Path.Combine(window.Folder, "data"));
                window.Select(Path.Combine(folder.Key, "a.wiff"));
                window.Click("Add File(s)");
                Assert.True(window.IsEnabled("Run"));
                TextBox threshold = Window.Get<TextBox>(window.Options, "m_TxtAbsThreshold");
                ErrorProvider errors = Window.Get<ErrorProvider>(window.Options, "m_errProvider");

                // An empty threshold fails validation: the error provider shows the message, and
                // Run turns off even though a file is listed.
                threshold.Text = string.Empty;
                // The validating handler is invoked by name with a fresh CancelEventArgs instead
                // of through a focus change.
                Window.Call(window.Options, "OnTxtAbsThresholdValidating", threshold, new System.ComponentModel.CancelEventArgs());

                Assert.Equal("Enter a number.", errors.GetError(threshold));
                Assert.False(window.IsEnabled("Run"));

                // After a valid value the error clears, AbsoluteThreshold reads 150.0 and Run
                // comes back; the key press with '0' leaves the text at 150.
                threshold.Text = "150";
                Window.Call(window.Options, "OnTxtAbsThresholdKeyPress", threshold, new KeyPressEventArgs('0'));
                Window.Call(window.Options, "OnTxtAbsThresholdValidating", threshold, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(string.Empty, errors.GetError(threshold));
                Assert.Equal(150.0, window.Options.AbsoluteThreshold);
                Assert.True(window.IsEnabled("Run"));
            }
        }

        [Theory]
        [InlineData("CS")]
        [InlineData("WIFF")]
        [InlineData("MZ")]
        [InlineData("IT")]
        public void SettingsAndLayoutComeBackAfterARestart(string type)
        {
            using (Window window = new Window())
            {
                // Every option, including the thresholds of both panels, is set for every type,
                // but only the ones that type shows are checked after reopening.
                string destination = window.Dir("out");
                string data = window.Dir("data");
                window.Open(type);
                window.Browse(data);
                Window.Get<RadioButton>(window.Options, "m_OptionDifferentLocation").Checked = true;
                window.Options.CurrentDestinationPath = destination;
                Window.Get<RadioButton>(window.Options, "m_OptionAlwaysOverwrite").Checked = true;
                window.Options.MzXmlAndIonTrapOptionsControl.TranslateNonMs = 0;
                window.Options.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold = "150";
                window.Options.CurrentAbsoluteThreshold = "150";
                // Clicking Details shows the pane, so its visibility after the restart checks that
                // layout is saved as well as options.
                window.Click("Translation Status Details");
                // Close then Open of the same type reloads what was saved: the data folder must
                // still be expanded and the destination kept as an absolute path.
                window.Close();

                window.Open(type);

                Assert.True(window.Options.IsAbsolutePath);
                Assert.Equal(destination, window.Options.CurrentDestinationPath);
                Assert.True(window.Options.Overwrite);
                Assert.Contains(data, window.Browser.CurrentlyExpandedFolders);
                Assert.True(window.Tree.GetNodeByKey(data).Expanded);
                Assert.True(window.Details.Visible);
                if (type == "WIFF")
                    Assert.Equal("150", window.Options.CurrentAbsoluteThreshold);
                if (type == "MZ" || type == "IT")
                    Assert.Equal("150", window.Options.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold);
                if (type == "IT")
                    Assert.Equal(0, window.Options.MzXmlAndIonTrapOptionsControl.TranslateNonMs);
            }
        }
    }
}
