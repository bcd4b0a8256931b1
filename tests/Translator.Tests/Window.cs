using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Infragistics.Win.UltraWinTree;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Translator.Tests
{
    /// <summary>
    /// Opens the Translator window as Program.Main does (settings in a folder of the test) and reaches
    /// its parts and handlers.
    /// </summary>
    public sealed class Window : IDisposable
    {
        /// <summary>
        /// NonPublic is needed because the window's controls and handlers are private members.
        /// </summary>
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// A fresh folder per Window keeps tests from sharing data or settings; Dispose deletes it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "TranslatorTests_" + Guid.NewGuid().ToString("N"));
        public MainForm Form;

        public Window()
        {
            Directory.CreateDirectory(Folder);
            // Settings are kept under the test folder. A Close then Open within one Window reads
            // back what the first form stored, and other tests never see it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "settings"));
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        public MainForm Open(string type)
        {
            Form = new MainForm(new string[] { "/t:" + type });
            Form.Show();
            // DoEvents lets the shown form handle its pending messages before the test reads its
            // controls.
            Application.DoEvents();
            return Form;
        }

        public void Close()
        {
            Form.Close();
            Application.DoEvents();
            // Clearing Form stops Dispose from disposing the closed form and lets Open make a new
            // one.
            Form = null;
        }

        public static T Get<T>(object owner, string field)
        {
            // A wrong or renamed field name makes GetField return null, and the call then throws
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, ALL).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            // GetMethod returns null for a wrong name, and Invoke then throws; exceptions from the
            // handler itself arrive wrapped in TargetInvocationException.
            return owner.GetType().GetMethod(method, ALL).Invoke(owner, args);
        }

        public FileBrowserControl Browser { get { return Get<FileBrowserControl>(Form, "m_ControlFileBrowser"); } }
        public UltraTree Tree { get { return Get<UltraTree>(Browser, "m_TreeWiffFiles"); } }
        public TranslationFileListControl FileList { get { return Get<TranslationFileListControl>(Form, "m_ControlTranslationFileList"); } }
        public WiffUserOptionsControl Options { get { return Get<WiffUserOptionsControl>(Form, "m_ControlwiffUserOptions"); } }
        public DataGridView Grid { get { return Get<DataGridView>(FileList, "m_FileGrid"); } }
        public RichTextBox Details { get { return Get<RichTextBox>(Form, "m_TextTransStatus"); } }

        /// <summary>Makes a folder (and its parents) under the test folder.</summary>
        public string Dir(params string[] parts)
        {
            string path = Path.Combine(Folder, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Writes a file under the test folder.</summary>
        public string File(string text, params string[] parts)
        {
            string path = Path.Combine(Folder, Path.Combine(parts));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Opens the tree from the root down to the folder, as a user clicks the expanders.</summary>
        public UltraTreeNode Browse(string folder)
        {
            // The root node has an empty key. Each level appends the separator and one part, so
            // "/tmp/x/data" expands "/tmp", then "/tmp/x", then "/tmp/x/data".
            string key = string.Empty;
            Tree.GetNodeByKey(key).Expanded = true;
            foreach (string part in folder.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                key += Path.DirectorySeparatorChar + part;
                Tree.GetNodeByKey(key).Expanded = true;
            }
            return Tree.GetNodeByKey(key);
        }

        /// <summary>Clicks a node of the file browser (selects it alone).</summary>
        public void Select(string key)
        {
            Tree.SelectedNode = Tree.GetNodeByKey(key);
            Application.DoEvents();
        }

        /// <summary>Clicks a toolbar button of the window.</summary>
        public void Click(string caption)
        {
            ToolStripButton button = FindTool(Form, caption);
            // A disabled button would ignore PerformClick, so the test fails here with the caption
            // instead of later with a puzzling state.
            Assert.True(button.Enabled, caption + " is disabled");
            button.PerformClick();
            Application.DoEvents();
        }

        public bool IsEnabled(string caption)
        {
            return FindTool(Form, caption).Enabled;
        }

        /// <summary>Chooses an item of the file list's context menu.</summary>
        public void FileListMenu(string text)
        {
            ContextMenuStrip menu = Get<ContextMenuStrip>(Form, "m_TranslationFileListContextMenu");
            foreach (ToolStripItem item in menu.Items)
                if (item.Text == text)
                    Call(Form, "OnTranslationFileListContextMenuClicked", menu, new ToolStripItemClickedEventArgs(item));
            Application.DoEvents();
        }

        /// <summary>Files of the list (in name order), with their check marks and states.</summary>
        public List<string> Rows()
        {
            List<string> rows = new List<string>();
            foreach (DataGridViewRow row in Grid.Rows)
                rows.Add(((bool)row.Cells[0].Value ? "[x] " : "[ ] ") + Path.GetFileName((string)row.Cells[1].Value) + " " + row.Cells[2].Value);
            // Sorting by name without the prefix makes the order independent of grid order and
            // check marks.
            rows.Sort((a, b) => string.CompareOrdinal(a.Substring(4), b.Substring(4)));
            return rows;
        }

        /// <summary>
        /// Clicks Run (and Stop right after, with stop) and waits for the translation to end, answering each
        /// overwrite question in turn ("No to All" when the answers run out); returns the questions asked.
        /// </summary>
        public List<string> Run(bool stop, params string[] answers)
        {
            List<string> questions = new List<string>();
            List<Form> answered = new List<Form>();
            System.ComponentModel.BackgroundWorker worker = Get<System.ComponentModel.BackgroundWorker>(Form, "m_WorkerThread");
            // The question is modal on the window's thread, so it is answered from a timer that its loop runs.
            Timer answerer = new Timer();
            // The Windows Forms timer ticks inside the dialog's modal loop, which is what lets it
            // answer while Run waits.
            answerer.Interval = 10;
            answerer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    OverWriteDialogBox dialog = open as OverWriteDialogBox;
                    // A dialog already answered may still be open for a moment; counting it again
                    // would shift the answers.
                    if (dialog == null || !dialog.Visible || answered.Contains(dialog))
                        continue;
                    answered.Add(dialog);
                    questions.Add(Get<Label>(dialog, "m_LabelPromptText").Text);
                    // The n-th question gets the n-th answer. Past the supplied answers, "No to
                    // All" ends any further questions.
                    string answer = questions.Count <= answers.Length ? answers[questions.Count - 1] : "No to All";
                    foreach (Control button in dialog.Controls)
                        if (button is Button && button.Text == answer)
                            ((Button)button).PerformClick();
                    // One dialog per tick, and the loop ends before the click can change OpenForms
                    // while it is being walked.
                    break;
                }
            };
            answerer.Start();
            Click("Run");
            // Stop is clicked before any waiting, so it reaches the worker during the first file.
            if (stop)
                Click("Stop");
            DateTime end = DateTime.Now.AddSeconds(120);
            // Pumping messages is required: the timer ticks and the worker's completion both run
            // on this thread. 120 s bounds a hung translation.
            while (worker.IsBusy && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            answerer.Stop();
            Assert.False(worker.IsBusy, "the translation did not end");
            // Lets the worker's last updates reach the grid and buttons before the caller reads
            // them.
            Application.DoEvents();
            return questions;
        }

        /// <summary>Adds the data files of a folder to the file list.</summary>
        public void AddFolder(string folder)
        {
            // Selecting the folder node itself adds every data file the browser shows in it.
            Select(Browse(folder).Key);
            Click("Add File(s)");
        }

        private static ToolStripButton FindTool(Control control, string caption)
        {
            // Depth-first over nested controls. It returns null for an unknown caption, so Click
            // and IsEnabled then throw; the cast throws if the item is not a button.
            ToolStrip strip = control as ToolStrip;
            if (strip != null)
                foreach (ToolStripItem item in strip.Items)
                    if (item.Text == caption)
                        return (ToolStripButton)item;
            foreach (Control child in control.Controls)
            {
                ToolStripButton found = FindTool(child, caption);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            // A file still held open leaves the folder behind instead of failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
