/*
 * Hosts the translator window: a file browser, an options pane and a file list, all docked by an
 * Infragistics dock manager, plus a read-only status text pane, with toolbars and code-built
 * context menus that drive them. The constructor builds the UI, takes the file type from the
 * command line, and sets the title and help; the Load handler restores the dock layout and that
 * type's saved options, and FormClosing writes them back. Run, from the toolbar or a menu, packs
 * the file list and the options into a per-type settings object and starts a BackgroundWorker,
 * whose DoWork picks one of four translate loops by the argument's type. Those loops report a
 * TranslationStatus per file through ReportProgress, which updates the list and the status text on
 * the UI thread, and RunWorkerCompleted unlocks the UI again. Button and menu enablement is kept
 * in step through shared fields: the cancel flag, the last row-selection flag and the
 * tree-selection flag.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinToolbars;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinDock;

    /*----------------------------------------------------------------
    Translator Main Form Class which contains translator UI behaviour
    code
    ----------------------------------------------------------------*/
    public class MainForm : Form
    {
        /// <summary>
        /// Owns the three toolbar managers and the dock manager created in InitializeComponent, so
        /// Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// The *_KEY constants are positions inside different collections, so equal values never
        /// clash. This one indexes both the file browser toolbar and the file browser context menu,
        /// where Add Files comes first in each.
        /// </summary>
        private const int m_ADDFILE_KEY = 0;
        /// <summary>
        /// Indexes only the file browser context menu, where CreateAndInitializeContextMenus adds
        /// Translate second.
        /// </summary>
        private const int m_TRANSLATE_KEY = 1;
        /// <summary>
        /// Same value as m_TRANSLATE_KEY, but it indexes the file browser toolbar, where the
        /// designer puts Refresh second; the two are never compared against the same collection.
        /// </summary>
        private const int m_REFRESH_KEY = 1;
        /// <summary>
        /// RUN, STOP, DELETEROWS and CLEARTABLE index both the file list toolbar and the file list
        /// context menu. Both lists put Run, Stop, Delete Rows and Clear Table at positions 0 to 3,
        /// so one constant serves both.
        /// </summary>
        private const int m_RUN_KEY = 0;
        private const int m_STOP_KEY = 1;
        private const int m_DELETEROWS_KEY = 2;
        private const int m_CLEARTABLE_KEY = 3;
        /// <summary>
        /// Position 4 of the file list toolbar is the state button that shows or hides the status
        /// pane; the context menu has no counterpart for it.
        /// </summary>
        private const int m_TRANSLATIONDETAILS_KEY = 4;
        /// <summary>
        /// Positions 4 and 5 of the file list context menu are the set and remove check mark items,
        /// which have no toolbar counterparts, so sharing a value with the status details tool
        /// causes no conflict.
        /// </summary>
        private const int m_CHECKFILES_KEY = 4;
        private const int m_UNCHECKFILES_KEY = 5;
        /// <summary>
        /// Positions in the status details context menu: Copy first, Select All second.
        /// </summary>
        private const int m_COPY_KEY = 0;
        private const int m_SELECTALL_KEY = 1;
        /// <summary>
        /// The only tool on the translation parameters toolbar; it restores default parameters and
        /// is disabled while a batch runs.
        /// </summary>
        private const int m_RESTOREDEFAULTS_KEY = 0;
        /// <summary>
        /// The dock layout file is saved and loaded in the same folder as the application settings
        /// XML, whose path comes from TranslatorUIAppSettings.
        /// </summary>
        private const string TRANSLATORUI_LAYOUT_XMLFILENAME = "TranslatorUILayout.xml";
        /// <summary>
        /// GetArcherDataFileName appends this to the source name, minus its extension, to form
        /// output folder names.
        /// </summary>
        private const string ARCHER_DATA_FILE_EXT = ".d";
        /// <summary>
        /// Help file and topic ID pairs handed to SetHelp. Only the WIFF and CHEMSTATION branches
        /// of the constructor call it, so the other two types keep the designer's help settings.
        /// </summary>
        private const string HELPFILE_WIFF = "QualDA.chm";
        private const string HELPFILE_CS = "ChemStation_translator.chm";
        private const int HELPID_WIFF = 17000;
        private const int HELPID_CS = 100;
        /// <summary>
        /// Subkey opened under HKEY_LOCAL_MACHINE by ReadRegistryKey; the two value names below
        /// supply the release and build parts appended to the CHEMSTATION title.
        /// </summary>
        private const string CHEMSTATION_INTEGRATION_VERSION_REGISTRY = @"SOFTWARE\Agilent\MassHunter\Workstation\ChemStation Integration\Version";
        private const string ProductRelease = "RELEASE";
        private const string ProductBuild = "BUILD";

        /// <summary>
        /// Dock manager that owns all four panes. Its layout is serialized to
        /// TRANSLATORUI_LAYOUT_XMLFILENAME, and its PaneFromControl finds the status pane for the
        /// show/hide toggle.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager m_DockManager;
        private UnpinnedTabArea _Form1UnpinnedTabAreaLeft;
        private UnpinnedTabArea _Form1UnpinnedTabAreaRight;
        private UnpinnedTabArea _Form1UnpinnedTabAreaTop;
        private UnpinnedTabArea _Form1UnpinnedTabAreaBottom;
        private AutoHideControl _Form1AutoHideControl;
        /// <summary>
        /// The three panes this form coordinates. The browser supplies selected file paths; the
        /// options control supplies and validates parameters, including through a nested
        /// MzXmlAndIonTrapOptionsControl; the list holds the queue and shows per-file status.
        /// </summary>
        private FileBrowserControl m_ControlFileBrowser;
        private WiffUserOptionsControl m_ControlwiffUserOptions;
        private TranslationFileListControl m_ControlTranslationFileList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_ToolbarsManager_FileBrowser;
        private WindowDockingArea windowDockingArea3;
        private DockableWindow dockableWindow3;
        private WindowDockingArea windowDockingArea2;
        private DockableWindow dockableWindow2;
        private WindowDockingArea windowDockingArea1;
        private DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FileBrowserControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FileBrowserControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FileBrowserControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FileBrowserControl_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_ToolbarsManager_TranslationFileList;
        private Panel TranslationFileListControl_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TranslationFileListControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TranslationFileListControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TranslationFileListControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TranslationFileListControl_Toolbars_Dock_Area_Bottom;
        private HelpProvider m_TranslatorHelpProvider;
        /// <summary>
        /// Read-only text that UpdateTransStatusDetailsTxtBox rebuilds from scratch on each update.
        /// Its TextChanged and SelectionChanged events drive the Copy and Select All menu items.
        /// </summary>
        private RichTextBox m_TextTransStatus;
        private WindowDockingArea windowDockingArea5;
        private DockableWindow dockableWindow5;
        private Panel WiffUserOptionsControl_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _WiffUserOptionsControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_ToolbarsManager_TranslationParameters;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _WiffUserOptionsControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _WiffUserOptionsControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _WiffUserOptionsControl_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// These menus are created in code by CreateAndInitializeContextMenus, not by the designer,
        /// so they stay null until the constructor calls it.
        /// </summary>
        private ContextMenuStrip m_FileBrowserContextMenu;
        private ContextMenuStrip m_TranslationFileListContextMenu;
        private ContextMenuStrip m_TranslationStatusDetailsContextMenu;
        /// <summary>
        /// The last flag reported by the file list's row selection event.
        /// ProcessPostTranslationActivities uses it to restore Delete Rows and the check mark items
        /// once a run ends.
        /// </summary>
        private bool m_DeleteRowsOptionState;
        /// <summary>
        /// Titles are read from resources when the fields initialize, before the constructor body
        /// runs, so they are ready when the constructor picks one by file type.
        /// </summary>
        private string TITLE_WIFF = BaseUtilities.GetResourceString("title_WIFF");
        private string TITLE_CS = BaseUtilities.GetResourceString("title_CS");
        private string TITLE_MZXML = BaseUtilities.GetResourceString("title_MZXML");
        private string TITLE_IONTRAP = BaseUtilities.GetResourceString("title_IONTRAP");
        /// <summary>
        /// Starts as WIFF and is replaced by the type parsed from the command line; every per-type
        /// switch in the form reads it.
        /// </summary>
        private TranslationFileTypes m_CurrentFileType = TranslationFileTypes.WIFF;
        /// <summary>
        /// Runs one batch at a time. IsBusy also decides whether closing the window asks for
        /// confirmation.
        /// </summary>
        private BackgroundWorker m_WorkerThread;
        /// <summary>
        /// Non-null only while OnFormLoad or SaveAppSettings runs; both set it back to null in a
        /// finally block.
        /// </summary>
        private TranslatorUIAppSettings m_AppSettings;
        /// <summary>
        /// The enablement checks set this when translation cannot run: invalid parameters, an empty
        /// list, or no tree selection. ProcessTranslateToolClick then unlocks the UI instead of
        /// starting the worker, and clears the flag.
        /// </summary>
        private bool m_CancelTranslation = false;
        /// <summary>
        /// Tracks whether the file browser tree has any selected node, as reported by its
        /// NodesSelection event; it gates the browser menu's Translate item.
        /// </summary>
        private bool m_IsAnyNodeSelectedInTreeview;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes components; base.Dispose then disposes the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer-generated setup. Each toolbar tool is created twice with the same key: one
        /// instance sits on the toolbar, and one goes in the manager's Tools collection. The Tools
        /// order (Run, Stop, Delete Rows, Clear Table, status details) is what the index constants
        /// and SetImages rely on. Run, Stop, Delete Rows and Clear Table start disabled, and the
        /// status pane's dock area starts closed. The panes disallow docking changes, dragging,
        /// floating and pinning, which leaves a fixed layout filling the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Add File(s)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add File(s)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add File(s)");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("m_Toolbar_TranslationParameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Defaults");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Defaults");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolbar_FileList");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Rows");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Table");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View Translation status details", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Rows");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Table");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View Translation status details", "");
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("911b243a-e60e-4f7e-b308-f52fbb74087c"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("272fa6cd-a0c1-453c-a498-368664121dc1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("911b243a-e60e-4f7e-b308-f52fbb74087c"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("22009eea-4475-41de-ad21-a6ef02fa5b69"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("15e1305f-20a6-45a0-ac44-9626f66154e3"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("22009eea-4475-41de-ad21-a6ef02fa5b69"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("79a3dc21-f1ce-42bc-9ae2-beea906efac7"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("8d1fc94b-a9cf-489e-a6d5-1c1df9423ddf"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("79a3dc21-f1ce-42bc-9ae2-beea906efac7"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("b64c3a11-4963-4ed0-925c-203d85ecb70d"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("de35eddd-3625-420e-affc-bb95309e4f15"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("b64c3a11-4963-4ed0-925c-203d85ecb70d"), -1);
            this.m_ControlFileBrowser = new Agilent.MassSpectrometry.DataAnalysis.FileBrowserControl();
            this._FileBrowserControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_ToolbarsManager_FileBrowser = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FileBrowserControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FileBrowserControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_ControlwiffUserOptions = new Agilent.MassSpectrometry.DataAnalysis.WiffUserOptionsControl();
            this.WiffUserOptionsControl_Fill_Panel = new System.Windows.Forms.Panel();
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_ToolbarsManager_TranslationParameters = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_ControlTranslationFileList = new Agilent.MassSpectrometry.DataAnalysis.TranslationFileListControl();
            this.TranslationFileListControl_Fill_Panel = new System.Windows.Forms.Panel();
            this._TranslationFileListControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_ToolbarsManager_TranslationFileList = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._TranslationFileListControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TranslationFileListControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_TextTransStatus = new System.Windows.Forms.RichTextBox();
            this.m_DockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._Form1UnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._Form1UnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._Form1UnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._Form1UnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._Form1AutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.m_TranslatorHelpProvider = new System.Windows.Forms.HelpProvider();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.m_ControlFileBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_FileBrowser)).BeginInit();
            this.m_ControlwiffUserOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_TranslationParameters)).BeginInit();
            this.m_ControlTranslationFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_TranslationFileList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DockManager)).BeginInit();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea5.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ControlFileBrowser
            // 
            this.m_ControlFileBrowser.Active = true;
            resources.ApplyResources(this.m_ControlFileBrowser, "m_ControlFileBrowser");
            this.m_ControlFileBrowser.Controls.Add(this._FileBrowserControl_Toolbars_Dock_Area_Left);
            this.m_ControlFileBrowser.Controls.Add(this._FileBrowserControl_Toolbars_Dock_Area_Right);
            this.m_ControlFileBrowser.Controls.Add(this._FileBrowserControl_Toolbars_Dock_Area_Top);
            this.m_ControlFileBrowser.Controls.Add(this._FileBrowserControl_Toolbars_Dock_Area_Bottom);
            this.m_ControlFileBrowser.CurrentlyExpandedFolders = ((System.Collections.Generic.List<string>)(resources.GetObject("m_ControlFileBrowser.CurrentlyExpandedFolders")));
            this.m_ControlFileBrowser.FileType = Agilent.MassSpectrometry.DataAnalysis.TranslationFileTypes.WIFF;
            this.m_ControlFileBrowser.Name = "m_ControlFileBrowser";
            this.m_TranslatorHelpProvider.SetShowHelp(this.m_ControlFileBrowser, ((bool)(resources.GetObject("m_ControlFileBrowser.ShowHelp"))));
            // 
            // _FileBrowserControl_Toolbars_Dock_Area_Left
            // 
            this._FileBrowserControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileBrowserControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FileBrowserControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FileBrowserControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FileBrowserControl_Toolbars_Dock_Area_Left, "_FileBrowserControl_Toolbars_Dock_Area_Left");
            this._FileBrowserControl_Toolbars_Dock_Area_Left.Name = "_FileBrowserControl_Toolbars_Dock_Area_Left";
            this.m_TranslatorHelpProvider.SetShowHelp(this._FileBrowserControl_Toolbars_Dock_Area_Left, ((bool)(resources.GetObject("_FileBrowserControl_Toolbars_Dock_Area_Left.ShowHelp"))));
            this._FileBrowserControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.m_ToolbarsManager_FileBrowser;
            // 
            // m_ToolbarsManager_FileBrowser
            // 
            this.m_ToolbarsManager_FileBrowser.DesignerFlags = 1;
            this.m_ToolbarsManager_FileBrowser.DockWithinContainer = this.m_ControlFileBrowser;
            this.m_ToolbarsManager_FileBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolbarsManager_FileBrowser.LockToolbars = true;
            this.m_ToolbarsManager_FileBrowser.MdiMergeable = false;
            this.m_ToolbarsManager_FileBrowser.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.m_ToolbarsManager_FileBrowser.ShowQuickCustomizeButton = false;
            this.m_ToolbarsManager_FileBrowser.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsXPToolbar;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.ShowInToolbarList = false;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.m_ToolbarsManager_FileBrowser.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.m_ToolbarsManager_FileBrowser.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            ((Infragistics.Shared.SubObjectBase)(buttonTool3)).ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            ((Infragistics.Shared.SubObjectBase)(buttonTool4)).ForceApplyResources = "SharedPropsInternal";
            this.m_ToolbarsManager_FileBrowser.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            // 
            // _FileBrowserControl_Toolbars_Dock_Area_Right
            // 
            this._FileBrowserControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileBrowserControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FileBrowserControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FileBrowserControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FileBrowserControl_Toolbars_Dock_Area_Right, "_FileBrowserControl_Toolbars_Dock_Area_Right");
            this._FileBrowserControl_Toolbars_Dock_Area_Right.Name = "_FileBrowserControl_Toolbars_Dock_Area_Right";
            this.m_TranslatorHelpProvider.SetShowHelp(this._FileBrowserControl_Toolbars_Dock_Area_Right, ((bool)(resources.GetObject("_FileBrowserControl_Toolbars_Dock_Area_Right.ShowHelp"))));
            this._FileBrowserControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.m_ToolbarsManager_FileBrowser;
            // 
            // _FileBrowserControl_Toolbars_Dock_Area_Top
            // 
            this._FileBrowserControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileBrowserControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FileBrowserControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FileBrowserControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FileBrowserControl_Toolbars_Dock_Area_Top, "_FileBrowserControl_Toolbars_Dock_Area_Top");
            this._FileBrowserControl_Toolbars_Dock_Area_Top.Name = "_FileBrowserControl_Toolbars_Dock_Area_Top";
            this.m_TranslatorHelpProvider.SetShowHelp(this._FileBrowserControl_Toolbars_Dock_Area_Top, ((bool)(resources.GetObject("_FileBrowserControl_Toolbars_Dock_Area_Top.ShowHelp"))));
            this._FileBrowserControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.m_ToolbarsManager_FileBrowser;
            // 
            // _FileBrowserControl_Toolbars_Dock_Area_Bottom
            // 
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FileBrowserControl_Toolbars_Dock_Area_Bottom, "_FileBrowserControl_Toolbars_Dock_Area_Bottom");
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.Name = "_FileBrowserControl_Toolbars_Dock_Area_Bottom";
            this.m_TranslatorHelpProvider.SetShowHelp(this._FileBrowserControl_Toolbars_Dock_Area_Bottom, ((bool)(resources.GetObject("_FileBrowserControl_Toolbars_Dock_Area_Bottom.ShowHelp"))));
            this._FileBrowserControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.m_ToolbarsManager_FileBrowser;
            // 
            // m_ControlwiffUserOptions
            // 
            this.m_ControlwiffUserOptions.AbsoluteThreshold = 200;
            this.m_ControlwiffUserOptions.Active = false;
            resources.ApplyResources(this.m_ControlwiffUserOptions, "m_ControlwiffUserOptions");
            this.m_ControlwiffUserOptions.CompressDataFiles = 1;
            this.m_ControlwiffUserOptions.Controls.Add(this.WiffUserOptionsControl_Fill_Panel);
            this.m_ControlwiffUserOptions.Controls.Add(this._WiffUserOptionsControl_Toolbars_Dock_Area_Left);
            this.m_ControlwiffUserOptions.Controls.Add(this._WiffUserOptionsControl_Toolbars_Dock_Area_Right);
            this.m_ControlwiffUserOptions.Controls.Add(this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom);
            this.m_ControlwiffUserOptions.Controls.Add(this._WiffUserOptionsControl_Toolbars_Dock_Area_Top);
            this.m_ControlwiffUserOptions.CurrentAbsoluteThreshold = "200";
            this.m_ControlwiffUserOptions.CurrentDestinationPath = CoreUtilities.GetCustomerHomePath();
            this.m_ControlwiffUserOptions.CurrentMaxPeakCount = "100";
            this.m_ControlwiffUserOptions.CurrentPercentageThreshold = "0.01";
            this.m_ControlwiffUserOptions.DestinationPath = "";
            this.m_ControlwiffUserOptions.FileType = Agilent.MassSpectrometry.DataAnalysis.TranslationFileTypes.WIFF;
            this.m_ControlwiffUserOptions.IsAbsolutePath = false;
            this.m_ControlwiffUserOptions.IsAbsoluteThresholdApplicable = true;
            this.m_ControlwiffUserOptions.IsMaxPeakCountApplicable = false;
            this.m_ControlwiffUserOptions.IsPercentageThresholdApplicable = true;
            this.m_ControlwiffUserOptions.MaxPeakCount = 100;
            this.m_ControlwiffUserOptions.Name = "m_ControlwiffUserOptions";
            this.m_ControlwiffUserOptions.Overwrite = false;
            this.m_ControlwiffUserOptions.PercentageThreshold = 0.01;
            this.m_ControlwiffUserOptions.ProfileDataTranslationMode = Agilent.MassSpectrometry.DataAnalysis.ProfileTranslationMode.ProfileAndPeak;
            this.m_TranslatorHelpProvider.SetShowHelp(this.m_ControlwiffUserOptions, ((bool)(resources.GetObject("m_ControlwiffUserOptions.ShowHelp"))));
            // 
            // WiffUserOptionsControl_Fill_Panel
            // 
            resources.ApplyResources(this.WiffUserOptionsControl_Fill_Panel, "WiffUserOptionsControl_Fill_Panel");
            this.WiffUserOptionsControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.WiffUserOptionsControl_Fill_Panel.Name = "WiffUserOptionsControl_Fill_Panel";
            this.m_TranslatorHelpProvider.SetShowHelp(this.WiffUserOptionsControl_Fill_Panel, ((bool)(resources.GetObject("WiffUserOptionsControl_Fill_Panel.ShowHelp"))));
            // 
            // _WiffUserOptionsControl_Toolbars_Dock_Area_Left
            // 
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._WiffUserOptionsControl_Toolbars_Dock_Area_Left, "_WiffUserOptionsControl_Toolbars_Dock_Area_Left");
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.Name = "_WiffUserOptionsControl_Toolbars_Dock_Area_Left";
            this.m_TranslatorHelpProvider.SetShowHelp(this._WiffUserOptionsControl_Toolbars_Dock_Area_Left, ((bool)(resources.GetObject("_WiffUserOptionsControl_Toolbars_Dock_Area_Left.ShowHelp"))));
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.m_ToolbarsManager_TranslationParameters;
            // 
            // m_ToolbarsManager_TranslationParameters
            // 
            this.m_ToolbarsManager_TranslationParameters.DesignerFlags = 1;
            this.m_ToolbarsManager_TranslationParameters.DockWithinContainer = this.m_ControlwiffUserOptions;
            this.m_ToolbarsManager_TranslationParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolbarsManager_TranslationParameters.LockToolbars = true;
            this.m_ToolbarsManager_TranslationParameters.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.m_ToolbarsManager_TranslationParameters.ShowQuickCustomizeButton = false;
            this.m_ToolbarsManager_TranslationParameters.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsXPToolbar;
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 0;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5});
            ultraToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraToolbar2, "ultraToolbar2");
            this.m_ToolbarsManager_TranslationParameters.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar2});
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            ((Infragistics.Shared.SubObjectBase)(buttonTool6)).ForceApplyResources = "SharedPropsInternal";
            this.m_ToolbarsManager_TranslationParameters.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6});
            // 
            // _WiffUserOptionsControl_Toolbars_Dock_Area_Right
            // 
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._WiffUserOptionsControl_Toolbars_Dock_Area_Right, "_WiffUserOptionsControl_Toolbars_Dock_Area_Right");
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.Name = "_WiffUserOptionsControl_Toolbars_Dock_Area_Right";
            this.m_TranslatorHelpProvider.SetShowHelp(this._WiffUserOptionsControl_Toolbars_Dock_Area_Right, ((bool)(resources.GetObject("_WiffUserOptionsControl_Toolbars_Dock_Area_Right.ShowHelp"))));
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.m_ToolbarsManager_TranslationParameters;
            // 
            // _WiffUserOptionsControl_Toolbars_Dock_Area_Bottom
            // 
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom, "_WiffUserOptionsControl_Toolbars_Dock_Area_Bottom");
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.Name = "_WiffUserOptionsControl_Toolbars_Dock_Area_Bottom";
            this.m_TranslatorHelpProvider.SetShowHelp(this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom, ((bool)(resources.GetObject("_WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.ShowHelp"))));
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.m_ToolbarsManager_TranslationParameters;
            // 
            // _WiffUserOptionsControl_Toolbars_Dock_Area_Top
            // 
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._WiffUserOptionsControl_Toolbars_Dock_Area_Top, "_WiffUserOptionsControl_Toolbars_Dock_Area_Top");
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.Name = "_WiffUserOptionsControl_Toolbars_Dock_Area_Top";
            this.m_TranslatorHelpProvider.SetShowHelp(this._WiffUserOptionsControl_Toolbars_Dock_Area_Top, ((bool)(resources.GetObject("_WiffUserOptionsControl_Toolbars_Dock_Area_Top.ShowHelp"))));
            this._WiffUserOptionsControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.m_ToolbarsManager_TranslationParameters;
            // 
            // m_ControlTranslationFileList
            // 
            this.m_ControlTranslationFileList.Active = true;
            resources.ApplyResources(this.m_ControlTranslationFileList, "m_ControlTranslationFileList");
            this.m_ControlTranslationFileList.Controls.Add(this.TranslationFileListControl_Fill_Panel);
            this.m_ControlTranslationFileList.Controls.Add(this._TranslationFileListControl_Toolbars_Dock_Area_Left);
            this.m_ControlTranslationFileList.Controls.Add(this._TranslationFileListControl_Toolbars_Dock_Area_Right);
            this.m_ControlTranslationFileList.Controls.Add(this._TranslationFileListControl_Toolbars_Dock_Area_Top);
            this.m_ControlTranslationFileList.Controls.Add(this._TranslationFileListControl_Toolbars_Dock_Area_Bottom);
            this.m_ControlTranslationFileList.FileType = Agilent.MassSpectrometry.DataAnalysis.TranslationFileTypes.WIFF;
            this.m_ControlTranslationFileList.Name = "m_ControlTranslationFileList";
            this.m_TranslatorHelpProvider.SetShowHelp(this.m_ControlTranslationFileList, ((bool)(resources.GetObject("m_ControlTranslationFileList.ShowHelp"))));
            // 
            // TranslationFileListControl_Fill_Panel
            // 
            this.TranslationFileListControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.TranslationFileListControl_Fill_Panel, "TranslationFileListControl_Fill_Panel");
            this.TranslationFileListControl_Fill_Panel.Name = "TranslationFileListControl_Fill_Panel";
            this.m_TranslatorHelpProvider.SetShowHelp(this.TranslationFileListControl_Fill_Panel, ((bool)(resources.GetObject("TranslationFileListControl_Fill_Panel.ShowHelp"))));
            // 
            // _TranslationFileListControl_Toolbars_Dock_Area_Left
            // 
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TranslationFileListControl_Toolbars_Dock_Area_Left, "_TranslationFileListControl_Toolbars_Dock_Area_Left");
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.Name = "_TranslationFileListControl_Toolbars_Dock_Area_Left";
            this.m_TranslatorHelpProvider.SetShowHelp(this._TranslationFileListControl_Toolbars_Dock_Area_Left, ((bool)(resources.GetObject("_TranslationFileListControl_Toolbars_Dock_Area_Left.ShowHelp"))));
            this._TranslationFileListControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.m_ToolbarsManager_TranslationFileList;
            // 
            // m_ToolbarsManager_TranslationFileList
            // 
            this.m_ToolbarsManager_TranslationFileList.DesignerFlags = 1;
            this.m_ToolbarsManager_TranslationFileList.DockWithinContainer = this.m_ControlTranslationFileList;
            this.m_ToolbarsManager_TranslationFileList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolbarsManager_TranslationFileList.LockToolbars = true;
            this.m_ToolbarsManager_TranslationFileList.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.m_ToolbarsManager_TranslationFileList.ShowFullMenusDelay = 500;
            this.m_ToolbarsManager_TranslationFileList.ShowQuickCustomizeButton = false;
            this.m_ToolbarsManager_TranslationFileList.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsXPToolbar;
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            stateButtonTool1});
            ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.ShowInToolbarList = false;
            resources.ApplyResources(ultraToolbar3, "ultraToolbar3");
            this.m_ToolbarsManager_TranslationFileList.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11.SharedPropsInternal.Enabled = false;
            ((Infragistics.Shared.SubObjectBase)(buttonTool11)).ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool12.SharedPropsInternal.Enabled = false;
            ((Infragistics.Shared.SubObjectBase)(buttonTool12)).ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool13.SharedPropsInternal.Enabled = false;
            ((Infragistics.Shared.SubObjectBase)(buttonTool13)).ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            buttonTool14.SharedPropsInternal.Enabled = false;
            ((Infragistics.Shared.SubObjectBase)(buttonTool14)).ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            ((Infragistics.Shared.SubObjectBase)(stateButtonTool2)).ForceApplyResources = "SharedPropsInternal";
            this.m_ToolbarsManager_TranslationFileList.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            stateButtonTool2});
            // 
            // _TranslationFileListControl_Toolbars_Dock_Area_Right
            // 
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TranslationFileListControl_Toolbars_Dock_Area_Right, "_TranslationFileListControl_Toolbars_Dock_Area_Right");
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.Name = "_TranslationFileListControl_Toolbars_Dock_Area_Right";
            this.m_TranslatorHelpProvider.SetShowHelp(this._TranslationFileListControl_Toolbars_Dock_Area_Right, ((bool)(resources.GetObject("_TranslationFileListControl_Toolbars_Dock_Area_Right.ShowHelp"))));
            this._TranslationFileListControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.m_ToolbarsManager_TranslationFileList;
            // 
            // _TranslationFileListControl_Toolbars_Dock_Area_Top
            // 
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TranslationFileListControl_Toolbars_Dock_Area_Top, "_TranslationFileListControl_Toolbars_Dock_Area_Top");
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.Name = "_TranslationFileListControl_Toolbars_Dock_Area_Top";
            this.m_TranslatorHelpProvider.SetShowHelp(this._TranslationFileListControl_Toolbars_Dock_Area_Top, ((bool)(resources.GetObject("_TranslationFileListControl_Toolbars_Dock_Area_Top.ShowHelp"))));
            this._TranslationFileListControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.m_ToolbarsManager_TranslationFileList;
            // 
            // _TranslationFileListControl_Toolbars_Dock_Area_Bottom
            // 
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._TranslationFileListControl_Toolbars_Dock_Area_Bottom, "_TranslationFileListControl_Toolbars_Dock_Area_Bottom");
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.Name = "_TranslationFileListControl_Toolbars_Dock_Area_Bottom";
            this.m_TranslatorHelpProvider.SetShowHelp(this._TranslationFileListControl_Toolbars_Dock_Area_Bottom, ((bool)(resources.GetObject("_TranslationFileListControl_Toolbars_Dock_Area_Bottom.ShowHelp"))));
            this._TranslationFileListControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.m_ToolbarsManager_TranslationFileList;
            // 
            // m_TextTransStatus
            // 
            this.m_TextTransStatus.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.m_TextTransStatus, "m_TextTransStatus");
            this.m_TextTransStatus.Name = "m_TextTransStatus";
            this.m_TextTransStatus.ReadOnly = true;
            this.m_TranslatorHelpProvider.SetShowHelp(this.m_TextTransStatus, ((bool)(resources.GetObject("m_TextTransStatus.ShowHelp"))));
            // 
            // m_DockManager
            // 
            this.m_DockManager.AllowDrop = false;
            this.m_DockManager.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Dynamic;
            this.m_DockManager.DefaultPaneSettings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.Unpin;
            dockAreaPane1.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.DockedBefore = new System.Guid("22009eea-4475-41de-ad21-a6ef02fa5b69");
            dockableControlPane1.Control = this.m_ControlFileBrowser;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(25, 29, 303, 940);
            dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.Unpin;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(238, 743);
            dockAreaPane2.DockedBefore = new System.Guid("79a3dc21-f1ce-42bc-9ae2-beea906efac7");
            dockableControlPane2.Control = this.m_ControlwiffUserOptions;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(279, 0, 737, 151);
            dockableControlPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.Unpin;
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane2.Size = new System.Drawing.Size(747, 255);
            dockAreaPane3.DockedBefore = new System.Guid("b64c3a11-4963-4ed0-925c-203d85ecb70d");
            dockableControlPane3.Control = this.m_ControlTranslationFileList;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(237, 178, 772, 339);
            dockableControlPane3.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.Unpin;
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane3, "dockableControlPane3");
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3});
            dockAreaPane3.Size = new System.Drawing.Size(747, 483);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(747, 433);
            dockAreaPane4.Closed = true;
            dockAreaPane4.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.DefaultPaneSettings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Control = this.m_TextTransStatus;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(263, 535, 189, 142);
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane4, "dockableControlPane4");
            dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4});
            dockAreaPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane4.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.Unpin;
            dockAreaPane4.Size = new System.Drawing.Size(90, 453);
            this.m_DockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.m_DockManager.HostControl = this;
            this.m_DockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.m_DockManager.ShowCloseButton = false;
            this.m_DockManager.ShowDisabledButtons = false;
            this.m_DockManager.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.m_DockManager.ShowPinButton = false;
            this.m_DockManager.UseDefaultContextMenus = false;
            this.m_DockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.ToolWindow;
            // 
            // _Form1UnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._Form1UnpinnedTabAreaLeft, "_Form1UnpinnedTabAreaLeft");
            this._Form1UnpinnedTabAreaLeft.Name = "_Form1UnpinnedTabAreaLeft";
            this._Form1UnpinnedTabAreaLeft.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this._Form1UnpinnedTabAreaLeft, ((bool)(resources.GetObject("_Form1UnpinnedTabAreaLeft.ShowHelp"))));
            // 
            // _Form1UnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._Form1UnpinnedTabAreaRight, "_Form1UnpinnedTabAreaRight");
            this._Form1UnpinnedTabAreaRight.Name = "_Form1UnpinnedTabAreaRight";
            this._Form1UnpinnedTabAreaRight.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this._Form1UnpinnedTabAreaRight, ((bool)(resources.GetObject("_Form1UnpinnedTabAreaRight.ShowHelp"))));
            // 
            // _Form1UnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._Form1UnpinnedTabAreaTop, "_Form1UnpinnedTabAreaTop");
            this._Form1UnpinnedTabAreaTop.Name = "_Form1UnpinnedTabAreaTop";
            this._Form1UnpinnedTabAreaTop.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this._Form1UnpinnedTabAreaTop, ((bool)(resources.GetObject("_Form1UnpinnedTabAreaTop.ShowHelp"))));
            // 
            // _Form1UnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._Form1UnpinnedTabAreaBottom, "_Form1UnpinnedTabAreaBottom");
            this._Form1UnpinnedTabAreaBottom.Name = "_Form1UnpinnedTabAreaBottom";
            this._Form1UnpinnedTabAreaBottom.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this._Form1UnpinnedTabAreaBottom, ((bool)(resources.GetObject("_Form1UnpinnedTabAreaBottom.ShowHelp"))));
            // 
            // _Form1AutoHideControl
            // 
            resources.ApplyResources(this._Form1AutoHideControl, "_Form1AutoHideControl");
            this._Form1AutoHideControl.Name = "_Form1AutoHideControl";
            this._Form1AutoHideControl.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this._Form1AutoHideControl, ((bool)(resources.GetObject("_Form1AutoHideControl.ShowHelp"))));
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.m_ControlFileBrowser);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.dockableWindow1, ((bool)(resources.GetObject("dockableWindow1.ShowHelp"))));
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea5, "windowDockingArea5");
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.windowDockingArea5, ((bool)(resources.GetObject("windowDockingArea5.ShowHelp"))));
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.m_ControlwiffUserOptions);
            resources.ApplyResources(this.dockableWindow5, "dockableWindow5");
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.dockableWindow5, ((bool)(resources.GetObject("dockableWindow5.ShowHelp"))));
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow5);
            resources.ApplyResources(this.windowDockingArea3, "windowDockingArea3");
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.windowDockingArea3, ((bool)(resources.GetObject("windowDockingArea3.ShowHelp"))));
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.m_ControlTranslationFileList);
            resources.ApplyResources(this.dockableWindow3, "dockableWindow3");
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.dockableWindow3, ((bool)(resources.GetObject("dockableWindow3.ShowHelp"))));
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow3);
            resources.ApplyResources(this.windowDockingArea2, "windowDockingArea2");
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.windowDockingArea2, ((bool)(resources.GetObject("windowDockingArea2.ShowHelp"))));
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.m_TextTransStatus);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.dockableWindow2, ((bool)(resources.GetObject("dockableWindow2.ShowHelp"))));
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.m_DockManager;
            this.m_TranslatorHelpProvider.SetShowHelp(this.windowDockingArea1, ((bool)(resources.GetObject("windowDockingArea1.ShowHelp"))));
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._Form1AutoHideControl);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea5);
            this.Name = "MainForm";
            this.m_TranslatorHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.m_ControlFileBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_FileBrowser)).EndInit();
            this.m_ControlwiffUserOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_TranslationParameters)).EndInit();
            this.m_ControlTranslationFileList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ToolbarsManager_TranslationFileList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DockManager)).EndInit();
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea5.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /*--------------------------------------------------------------------------
        Constructor is responsible for setting the UI components between the user 
        and the translator. It also initializes the file browser control for the
        file type given on the command line.
        --------------------------------------------------------------------------*/
        public MainForm(string[] cmdLineArgs)
        {
            // Call to the designer generated code
            InitializeComponent();
            // Instantiate the thread for translation
            m_WorkerThread = new BackgroundWorker();
            // ReportProgress and CancelAsync throw InvalidOperationException unless these two
            // flags are set, and the translate loops and Stop handlers depend on both.
            m_WorkerThread.WorkerReportsProgress = true;
            m_WorkerThread.WorkerSupportsCancellation = true;
            // Must come before EnableEventHandlers, which subscribes to the menus' ItemClicked
            // events, and before DisableFileListToolbarButtons, which indexes their items.
            CreateAndInitializeContextMenus();
            // Wires the form, control, menu and worker events; the Load handler registered here is
            // what later restores saved settings.
            EnableEventHandlers();
            // Starts with no file-list action available, because the list is empty until files are
            // added. The next line also disables Add Files until a tree node is selected.
            DisableFileListToolbarButtons();
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_FileBrowser.Tools))[0].SharedProps.Enabled = false;
            // Assigns icons by Tools index, so it has to run after InitializeComponent has filled
            // the tool collections.
            SetImages();
            //Activate all the components by default
            m_ControlFileBrowser.Active = true;
            // Active is set on all three controls so the panes accept input from the start;
            // ProcessPreTranslationActivities turns it off for the length of a run.
            m_ControlTranslationFileList.Active = true;
            m_ControlwiffUserOptions.Active = true;
            // Initialize FileType
            m_ControlFileBrowser.FileType = m_CurrentFileType;
            // The file type is pushed to all three controls twice: here with the WIFF default, and
            // again below after the command line is parsed.
            m_ControlTranslationFileList.FileType = m_CurrentFileType;
            m_ControlwiffUserOptions.FileType = m_CurrentFileType;
            m_IsAnyNodeSelectedInTreeview = false;

            // TranslatorArgs decides the file type. Whatever it returns replaces the default
            // before the title and help are chosen.
            TranslatorArgs cmdLine = new TranslatorArgs();
            cmdLine.Parse(cmdLineArgs);

            m_CurrentFileType = cmdLine.FileType;

            m_ControlFileBrowser.FileType = m_CurrentFileType;
            m_ControlwiffUserOptions.FileType = m_CurrentFileType;
            m_ControlTranslationFileList.FileType = m_CurrentFileType;
            // Only WIFF and CHEMSTATION get a help file. MZXML and IONTRAP only get their titles,
            // and any other value keeps the designer title.
            if (m_CurrentFileType == TranslationFileTypes.WIFF)
            {
                this.Text = TITLE_WIFF;
                SetHelp(HELPFILE_WIFF, HELPID_WIFF);
            }
            else if (m_CurrentFileType == TranslationFileTypes.CHEMSTATION)
            {
                // Builds an optional title suffix from two registry values. With release R and
                // build B, the title becomes the CHEMSTATION title, then " R ", then the
                // Txt_ReleaseInfo format filled with B. With no release, no suffix is added and
                // the build is never read.
                string subVersion = string.Empty;
                string version = string.Empty;
                this.Text = TITLE_CS; 
                // Any registry failure is swallowed and leaves the title without a suffix.
                // ReadRegistryKey itself already returns an empty string for a missing key or
                // value.
                try
                {
                    version = ReadRegistryKey(CHEMSTATION_INTEGRATION_VERSION_REGISTRY, ProductRelease);

                    if (version != string.Empty)
                    {
                        subVersion = string.Format(System.Globalization.CultureInfo.CurrentUICulture, " {0} ", version);
                        // The build is read only once a release was found, and it is appended only
                        // when non-empty, so a release without a build still shows " R ".
                        version = ReadRegistryKey(CHEMSTATION_INTEGRATION_VERSION_REGISTRY, ProductBuild);
                        if (version != string.Empty)
                        {
                            subVersion += string.Format(System.Globalization.CultureInfo.CurrentUICulture, BaseUtilities.GetResourceString("Txt_ReleaseInfo"), version);
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                // subVersion stays empty unless a release value was read, so the base title is
                // kept when the registry holds nothing.
                if (subVersion != string.Empty)
                {
                    this.Text += subVersion;
                }
                SetHelp(HELPFILE_CS, HELPID_CS);
            }
            else if (m_CurrentFileType == TranslationFileTypes.MZXML)
                this.Text = TITLE_MZXML;
            else if (m_CurrentFileType ==  TranslationFileTypes.IONTRAP)
                this.Text = TITLE_IONTRAP;

            //Set the translation cancellation flag 
            m_CancelTranslation = false;
        }
        /// <summary>
        /// Tool indexes follow the designer order. On the file list toolbar: Run 0, Stop 1, Delete
        /// Rows 2, Clear Table 3, status details 4. On the file browser toolbar: Add Files 0,
        /// Refresh 1. On the parameters toolbar: Defaults 0. Reordering tools in the designer would
        /// put icons on the wrong buttons.
        /// </summary>
        private void SetImages()
        {
            this.Icon = Translator.Resources.Resource.TranslatorUI_Icon;
            this.m_ToolbarsManager_TranslationFileList.Tools[0].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.RUN;
            this.m_ToolbarsManager_TranslationFileList.Tools[2].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.DELETE;
            this.m_ToolbarsManager_TranslationFileList.Tools[3].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.ClearFindResults;
            this.m_ToolbarsManager_TranslationFileList.Tools[1].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.stop;
            this.m_ToolbarsManager_FileBrowser.Tools[0].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.AddFile;
            this.m_ToolbarsManager_FileBrowser.Tools[1].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.Refresh;
            this.m_ToolbarsManager_TranslationFileList.Tools[4].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.MethodEditor;
            this.m_ToolbarsManager_TranslationParameters.Tools[0].SharedProps.AppearancesSmall.Appearance.Image = Translator.Resources.Resource.Restore;
        }
        /*--------------------------------------------------------------------------
        OnWiffTransParamsChange(..) is the delegate function for detecting the
        changes in the event TranslationParametersChangeEvent and enable or disable
        the Translate button accordingly.
        --------------------------------------------------------------------------*/
        private void OnWiffTransParamsChange(object sender, EventArgs args)
        {
            // Any parameter change rechecks validity and list size. That also recomputes
            // m_CancelTranslation, so the next Run reflects the new options.
            SetFileListTranslateBtnState();

        }
        /// <summary>
        /// Handles a change in the list's row selection. The flag is stored even while the list is
        /// inactive, so the post-translation restore can use it. The buttons themselves are only
        /// touched while the list is active, so a selection change during a run cannot enable
        /// Delete Rows.
        /// </summary>
        private void OnFileListRowsSelectionChange(object sender, EventArgs e)
        {
            RowSelectionChangeEventArguments args = (RowSelectionChangeEventArguments)e;

            m_DeleteRowsOptionState = args.flag;

            if (m_ControlTranslationFileList.Active)
            {
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[2].SharedProps.Enabled = args.flag;
                // Context menu items 2, 4 and 5 are Delete Rows, set check mark and remove check
                // mark; they follow the same selection flag as the Delete Rows tool.
                m_TranslationFileListContextMenu.Items[2].Enabled = args.flag;

                m_TranslationFileListContextMenu.Items[5].Enabled = args.flag;
                m_TranslationFileListContextMenu.Items[4].Enabled = args.flag;
            }

            // Shows the details that the event carries for the selected rows, or clears the pane
            // when it carries none.
            if (args.transStatusDetails != null)
            {
                UpdateTransStatusDetailsTxtBox(args.transStatusDetails);
            }
            else
            {
                m_TextTransStatus.Clear();
            }
        }
        /// <summary>
        /// Keeps the browser's Add Files tool and menu item, and the flag later read by
        /// SetFileBrowserTranslateMenuState, in step with whether any tree node is selected.
        /// </summary>
        private void OnNodesSelection(object sender, EventArgs e)
        {
            NodesSelectionEventArguments args = (NodesSelectionEventArguments)e;

            if (args.flag)
            {
                m_IsAnyNodeSelectedInTreeview = true;
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_FileBrowser.Tools))[0].SharedProps.Enabled = true;
                m_FileBrowserContextMenu.Items[0].Enabled = true;
            }
            else 
            {
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_FileBrowser.Tools))[0].SharedProps.Enabled = false;
                m_FileBrowserContextMenu.Items[0].Enabled = false;
                m_IsAnyNodeSelectedInTreeview = false;
            }
        }

        /*---------------------------------------------------------------------
        OnFormLoad() is the callback for the Form Load event 
        ---------------------------------------------------------------------*/
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Runs when the form first loads. It rebuilds the dock layout from the saved XML if
            // one exists, syncs the status-details toggle with the pane's visibility, and then
            // copies the saved options for the current file type into the controls. Failures at
            // any step are swallowed and leave the designer defaults in place.
            m_AppSettings = new TranslatorUIAppSettings(m_CurrentFileType);
            string sError = string.Empty;
            try
            {
                //Get the path of the Application Settings file
                string sAppSettingsPath = TranslatorUIAppSettings.GetAppSettingsXmlFilePath();
                //Get the absolute path to the folder that contains the settings file i.e user profile directory
                sAppSettingsPath = System.IO.Path.GetDirectoryName(sAppSettingsPath) + System.IO.Path.DirectorySeparatorChar;
                // The layout path is the settings file's folder, a separator, and
                // TranslatorUILayout.xml, so both files live side by side.
                string sDockLayoutFilepath = sAppSettingsPath + TRANSLATORUI_LAYOUT_XMLFILENAME;
                // A missing layout file is the first-run case, and the designer layout is kept.
                if (System.IO.File.Exists(sDockLayoutFilepath))
                {
                    m_DockManager.LoadFromXML(sDockLayoutFilepath);
                }
            }
            catch { }
            // The handler is detached while Checked is set, so this programmatic change is not
            // handled like a user click that would close or show the status pane. It is reattached
            // right after.
            this.m_ToolbarsManager_TranslationFileList.ToolClick -= new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnTranslationFileListToolClicked);
            (this.m_ToolbarsManager_TranslationFileList.Tools[4] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = this.m_DockManager.PaneFromControl(m_TextTransStatus).IsVisible;
            this.m_ToolbarsManager_TranslationFileList.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnTranslationFileListToolClicked);
            // sError is not used. A failed load only leaves every control at its designer value.
            bool isAppSettingLoaded = m_AppSettings.LoadAppSettings(out sError);
            if (!isAppSettingLoaded) //If app settings File is corrupt or not able to be loaded
            {
                m_AppSettings = null;
            }
            else
            {
                try
                {
                    // Each case restores a different subset. CHEMSTATION gets only the path mode,
                    // destination and overwrite; MZXML and IONTRAP also fill the nested
                    // MzXmlAndIonTrapOptionsControl; WIFF fills thresholds, peak count,
                    // compression and profile mode.
                    switch (m_CurrentFileType)
                    {
                        case TranslationFileTypes.WIFF:
                            // An empty saved folder list keeps the browser's current expansion
                            // instead of replacing it with nothing.
                            if (m_AppSettings.m_AppSettings_WIFF.FileLocations.Count != 0)
                            {
                                m_ControlFileBrowser.CurrentlyExpandedFolders = m_AppSettings.m_AppSettings_WIFF.FileLocations;
                            }
                            m_ControlwiffUserOptions.IsAbsolutePath = m_AppSettings.m_AppSettings_WIFF.IsAbsolutePath;
                            m_ControlwiffUserOptions.CurrentDestinationPath = m_AppSettings.m_AppSettings_WIFF.DestinationPath;
                            m_ControlwiffUserOptions.CompressDataFiles = m_AppSettings.m_AppSettings_WIFF.CompressDataFiles;
                            m_ControlwiffUserOptions.Overwrite = m_AppSettings.m_AppSettings_WIFF.Overwrite;
                            m_ControlwiffUserOptions.IsPercentageThresholdApplicable = m_AppSettings.m_AppSettings_WIFF.IsPercentageThresholdApplicable;
                            m_ControlwiffUserOptions.IsAbsoluteThresholdApplicable = m_AppSettings.m_AppSettings_WIFF.IsAbsoluteThresholdApplicable;
                            m_ControlwiffUserOptions.CurrentPercentageThreshold = m_AppSettings.m_AppSettings_WIFF.PercentageThresholdValueString;
                            m_ControlwiffUserOptions.CurrentAbsoluteThreshold = m_AppSettings.m_AppSettings_WIFF.AbsoluteThresholdValueString;
                            m_ControlwiffUserOptions.IsMaxPeakCountApplicable = m_AppSettings.m_AppSettings_WIFF.IsMaxPeakCountApplicable;
                            m_ControlwiffUserOptions.CurrentMaxPeakCount = m_AppSettings.m_AppSettings_WIFF.MaxPeakCountValueString;
                            m_ControlwiffUserOptions.ProfileDataTranslationMode = m_AppSettings.m_AppSettings_WIFF.ProfileDataTranslationMode;

                            break;
                        case TranslationFileTypes.CHEMSTATION:
                            if (m_AppSettings.m_AppSettings_CSV.FileLocations.Count != 0)
                            {
                                m_ControlFileBrowser.CurrentlyExpandedFolders = m_AppSettings.m_AppSettings_CSV.FileLocations;
                            }
                            m_ControlwiffUserOptions.IsAbsolutePath = m_AppSettings.m_AppSettings_CSV.IsAbsolutePath;
                            m_ControlwiffUserOptions.CurrentDestinationPath = m_AppSettings.m_AppSettings_CSV.DestinationPath;
                            m_ControlwiffUserOptions.Overwrite = m_AppSettings.m_AppSettings_CSV.Overwrite;

                            break;
                        case TranslationFileTypes.MZXML:
                            if (m_AppSettings.m_AppSettings_MZXML.FileLocations.Count != 0)
                            {
                                m_ControlFileBrowser.CurrentlyExpandedFolders = m_AppSettings.m_AppSettings_MZXML.FileLocations;
                            }
                            m_ControlwiffUserOptions.IsAbsolutePath = m_AppSettings.m_AppSettings_MZXML.IsAbsolutePath;
                            m_ControlwiffUserOptions.CurrentDestinationPath = m_AppSettings.m_AppSettings_MZXML.DestinationPath;
                            m_ControlwiffUserOptions.Overwrite = m_AppSettings.m_AppSettings_MZXML.Overwrite;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold = m_AppSettings.m_AppSettings_MZXML.AbsoluteThresholdValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold = m_AppSettings.m_AppSettings_MZXML.PercentageThresholdValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT = m_AppSettings.m_AppSettings_MZXML.LowRTValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT = m_AppSettings.m_AppSettings_MZXML.HighRTValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak = m_AppSettings.m_AppSettings_MZXML.AllowPeak;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile = m_AppSettings.m_AppSettings_MZXML.AllowProfile;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel = m_AppSettings.m_AppSettings_MZXML.MergeHigherOrder;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor = m_AppSettings.m_AppSettings_MZXML.MergeScaleFactorValueString;
                            break;
                        // IONTRAP stores in-place mode as a number instead of an absolute-path
                        // flag. The last assignment of this case converts it with
                        // Convert.ToBoolean and inverts it, so a saved 1 gives IsAbsolutePath
                        // false.
                        case TranslationFileTypes.IONTRAP:
                            if (m_AppSettings.m_AppSettings_IONTRAP.FileLocations.Count != 0)
                            {
                                m_ControlFileBrowser.CurrentlyExpandedFolders = m_AppSettings.m_AppSettings_IONTRAP.FileLocations;
                            }

                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateNonMs = m_AppSettings.m_AppSettings_IONTRAP.TranslateNonMs;
                            m_ControlwiffUserOptions.CurrentDestinationPath = m_AppSettings.m_AppSettings_IONTRAP.DestinationPath;
                            m_ControlwiffUserOptions.Overwrite = m_AppSettings.m_AppSettings_IONTRAP.Overwrite;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold = m_AppSettings.m_AppSettings_IONTRAP.AbsoluteThresholdValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold = m_AppSettings.m_AppSettings_IONTRAP.PercentageThresholdValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT = m_AppSettings.m_AppSettings_IONTRAP.LowRTValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT = m_AppSettings.m_AppSettings_IONTRAP.HighRTValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak = m_AppSettings.m_AppSettings_IONTRAP.AllowPeak;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile = m_AppSettings.m_AppSettings_IONTRAP.AllowProfile;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel = m_AppSettings.m_AppSettings_IONTRAP.MergeHigherOrder;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor = m_AppSettings.m_AppSettings_IONTRAP.MergeScaleFactorValueString;
                            m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateNonMs = m_AppSettings.m_AppSettings_IONTRAP.TranslateNonMs;
                            //Translating in place means no separate destination path
                            m_ControlwiffUserOptions.IsAbsolutePath = !System.Convert.ToBoolean(m_AppSettings.m_AppSettings_IONTRAP.TranslateInPlace);
                            break;
                        // An unknown type throws, but the catch below swallows it, so nothing is
                        // restored in that case.
                        default:
                            throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                                          BaseUtilities.GetResourceString("err_UnsupportedType"), m_CurrentFileType.ToString()));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Released whether or not restoring succeeded, because the settings object is
                    // needed only during the load.
                    m_AppSettings = null;
                }
                
            }
        }

        /*--------------------------------------------------------------------------
        Callback for the FileBrowserControl ShowContextMenu event to display the
        appropriate menu state and a handle for the menu
        --------------------------------------------------------------------------*/
        private void OnFileBrowserShowContextMenu(object sender, EventArgs e)
        {
            ShowFileBrowserContextMenuEventArguments args = (ShowFileBrowserContextMenuEventArguments)e;
            // args.location is in screen coordinates. Converting it is needed because Show takes a
            // point relative to the browser control.
            Point pt = m_ControlFileBrowser.PointToClient(args.location);
            // Revalidates the parameters right before the menu shows, so the Translate item
            // reflects the current options and not those at the last selection.
            SetFileBrowserTranslateMenuState();
            this.m_FileBrowserContextMenu.Show(m_ControlFileBrowser, pt);
        }

        private void OnFileListShowContextMenuEvent(object sender, EventArgs e)
        {
            ShowFileListContextMenuEventArguments args = (ShowFileListContextMenuEventArguments)e;
            // Same screen-to-client conversion as for the browser menu. The list menu's item
            // states are maintained by the other handlers, not recomputed here.
            Point pt = m_ControlTranslationFileList.PointToClient(args.location);
            m_TranslationFileListContextMenu.Show(m_ControlTranslationFileList, pt);
        }

        /*--------------------------------------------------------------------------
        Callback for the contextMenu events for the  FileBrowserControl. It takes
        appropriate action to handle the Add File and Translate menu options
        --------------------------------------------------------------------------*/
        private void OnFileBrowserContextMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each clicked item is compared with the menu entry at a fixed index, so the keys must
            // match the order used in CreateAndInitializeContextMenus.
            if (m_FileBrowserContextMenu.Items[m_ADDFILE_KEY].Equals(e.ClickedItem))
            {
                ProcessAddFilesToolClick();
            }

            if (m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].Equals(e.ClickedItem))
            {
                // The menu is closed before the translate path runs, since that path can end in a
                // message box.
                m_FileBrowserContextMenu.Hide();
                ProcessTranslateMenuClick();
            }
        }

        /*--------------------------------------------------------------------------
        Callback for the Tool events for the FileListControl. It takes appropriate 
        action to handle the Delete Rows, Clear Table and Translate events
        --------------------------------------------------------------------------*/
        private void OnTranslationFileListToolClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The checks are separate ifs, not else-ifs. Each tool has a distinct index, so at
            // most one branch runs per click.
            if (e.Tool.Index.Equals(m_CLEARTABLE_KEY))
            {
                ProcessClearTableToolClick();
            }

            if (e.Tool.Index.Equals(m_DELETEROWS_KEY))
            {
                ProcessDeleteRowsToolClick();
            }

            //Process the Translate for List
            if (e.Tool.Index.Equals(m_RUN_KEY))
            {
                ProcessTranslateToolClick();
            }

            if (e.Tool.Index.Equals(m_TRANSLATIONDETAILS_KEY))    //Translation Status Details
            {
                // Toggles the status pane between closed and shown, based on its current
                // visibility.
                if (m_DockManager.PaneFromControl(m_TextTransStatus).IsVisible)
                {
                    m_DockManager.PaneFromControl(m_TextTransStatus).Close();
                }
                else if (!m_DockManager.PaneFromControl(m_TextTransStatus).IsVisible)
                {
                    m_DockManager.PaneFromControl(m_TextTransStatus).Show();
                }
            }
            if (e.Tool.Index.Equals(m_STOP_KEY))
            {
                // Only requests cancellation. The running loop checks CancellationPending after
                // finishing the current file, so that file still completes, and RunWorkerCompleted
                // then unlocks the UI.
                m_WorkerThread.CancelAsync();
            }
        }

        /*--------------------------------------------------------------------------
         * Callback for the contextMenu Events for the TranslationFileListControl.
         * It takes appropriate action to handle the Delete Rows and Clear Table and
         * Translate events
         *------------------------------------------------------------------------*/
        private void OnTranslationFileListContextMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Same comparison scheme as the browser menu. m_RUN_KEY through m_UNCHECKFILES_KEY are
            // positions 0 to 5 in this menu.
            if (m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Equals(e.ClickedItem))
            {
                ProcessDeleteRowsToolClick();
            }

            if (m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Equals(e.ClickedItem))
            {                
                ProcessClearTableToolClick();
            }
            if (m_TranslationFileListContextMenu.Items[m_RUN_KEY].Equals(e.ClickedItem))
            {
                // Closed before translating, as in the browser menu handler.
                m_TranslationFileListContextMenu.Hide();
                ProcessTranslateToolClick();
            }
            if (m_TranslationFileListContextMenu.Items[m_STOP_KEY].Equals(e.ClickedItem))
            {
                m_WorkerThread.CancelAsync();
            }
            // The check and uncheck items forward to SetCheckedState with different first
            // arguments.
            if (m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Equals(e.ClickedItem))
            {
                ProcessCheckFilesContextMenuClick();
            }
            if (m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Equals(e.ClickedItem))
            {
                ProcessUnCheckFilesContextMenuClick();
            }

        }
        /*--------------------------------------------------------------------------
        * OnWiffFilesRemovalByDeleteKeyPress(..) is the call back for the event 
        * WiffFilesRemovalByDeleteKeyPressEvent and disables all the buttons
        * in the File list toolbar 
        * --------------------------------------------------------------------
        ------*/
        private void OnWiffFilesRemovalByDeleteKeyPress(object sender, EventArgs args)
        {
            // Fires after the list removes rows through the Delete key. The full disable happens
            // only when the list became empty. Otherwise Run and Clear Table keep their state,
            // while Delete Rows and the check mark items turn off.
            if (0 == m_ControlTranslationFileList.GetNoOfFilesPresentInFileList())
            {
                DisableFileListToolbarButtons();
            }
            m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Enabled = false;
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[2].SharedProps.Enabled = false;
            m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Enabled = false;
            m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Enabled = false;
        }
      
        /*--------------------------------------------------------------------
         * OnFileBrowserToolClicked(..) is the callback for the tool events
         * ToolsCollection and takes appropriate action based on the tool click 
         --------------------------------------------------------------------*/
        private void OnFileBrowserToolClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Refresh shares value 1 with Translate, but this handler only receives file browser
            // toolbar tools.
            if (e.Tool.Index.Equals(m_ADDFILE_KEY))
            {
                ProcessAddFilesToolClick();
            }
            if (e.Tool.Index.Equals(m_REFRESH_KEY))
            {
                // Refresh reloads the browser's files; it changes no buttons here.
                m_ControlFileBrowser.RefreshFiles();
            }
        }
        /*--------------------------------------------------------------------
         * OnTranslationParametersToolClicked(..) is the callback for the tool events
         * for the translation parameters toolbar and takes appropriate action 
         * based on the tool click 
         --------------------------------------------------------------------*/
        private void OnTranslationParametersToolClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Restore Defaults is the only tool on this toolbar, and it is disabled during a run,
            // so defaults cannot change mid-batch.
            if (e.Tool.Index.Equals(m_RESTOREDEFAULTS_KEY))    //Restore Defaults
            {
                m_ControlwiffUserOptions.RestoreDefaultWiffTransParams();
            }
        }
        /*--------------------------------------------------------------------------
         * OnMainFormExit(..) is the delegate which is registered for the FormClosing
         * of the Main form
         * -----------------------------------------------------------------------*/
        private void OnMainFormExit(object sender, FormClosingEventArgs e)
        {
            // Asks before closing while a batch runs. Yes detaches this handler, saves the
            // settings and calls Application.Exit, which closes the form again without a second
            // prompt. No cancels the close.
            DialogResult openDialogBoxResult = DialogResult.None;

            //If translation is in progress, confirm with the user
            if (m_WorkerThread.IsBusy)
            {
                // Question box with No as the default button, so pressing Enter keeps the window
                // open.
                openDialogBoxResult = MessageBox.Show(
                                            BaseUtilities.GetResourceString("msg_TranslationInProgress"),
                                            BaseUtilities.GetResourceString("title_TranslationInProgress"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2,
                                            0);
                if (openDialogBoxResult == DialogResult.Yes)
                {
                    // Without detaching, Application.Exit would raise FormClosing again and repeat
                    // the question.
                    FormClosing -= new FormClosingEventHandler(this.OnMainFormExit);
                    try
                    {
                        SaveAppSettings();
                    }
                    catch (System.Exception) { }
                    Application.Exit();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            //Save application settings if either clicked on "X" or Exit button.           
            try
            {
                // Runs on every path through this handler. SaveAppSettings already swallows its
                // own errors, and IOException is caught here as well.
                SaveAppSettings();
            }

            catch (System.IO.IOException)
            {
            }
        }
        /*--------------------------------------------------------------------------
         * OnFileNodeDoubleClicked(..) is the Callback for the event 
         * fileDoubleClickCB and takes appropriate action(i.e invokes the method 
         * which adds a file to the list)
         * -----------------------------------------------------------------------*/
        private void OnFileNodeDoubleClicked(object sender, EventArgs args)
        {
            // The selection count only guards the call. The path added is the one carried by the
            // double-click event, wrapped in a one-item ArrayList because AddFile takes a list.
            if (m_ControlFileBrowser.GetSelectedFiles().Count != 0)
            {
                ArrayList Files = new ArrayList();
                FileDoubleClickEventArguments fileDblClickargs = (FileDoubleClickEventArguments)args;
                Files.Add(fileDblClickargs.filePath);
                m_ControlTranslationFileList.AddFile(Files);
                // Run is rechecked against the parameters, now that the list has at least one
                // file.
                SetFileListTranslateBtnState();
                // Index 3 is Clear Table, enabled because the list is no longer empty; menu item 3
                // is its twin in the context menu.
                m_ToolbarsManager_TranslationFileList.Tools[3].SharedProps.Enabled = true;
                m_TranslationFileListContextMenu.Items[3].Enabled = true;
            }           
        }

        /*--------------------------------------------------------------------
        AskOverwrite(..) shows the overwrite question for an existing data
        file on the window's thread and returns the answer. 
        --------------------------------------------------------------------*/
        private int AskOverwrite(string fileName)
        {
            // Called from the worker thread. Invoke runs the dialog on the UI thread and blocks
            // until the delegate returns, so the dialog exists and holds its result when it is
            // read. The translate loops match the returned int against OverWriteResult values.
            OverWriteDialogBox openOverWriteDialogBox = null;
            this.Invoke((MethodInvoker)delegate
            {
                openOverWriteDialogBox = new OverWriteDialogBox(fileName);
                openOverWriteDialogBox.ShowDialog(this);
            });
            return openOverWriteDialogBox.Result;
        }

        /*--------------------------------------------------------------------
        OnWorkerThreadStarted(..) is the delegate for starting the worker 
        thread to translate the queued files. 
        --------------------------------------------------------------------*/
        private void OnWorkerThreadStarted(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The dispatch uses exact type equality, so a subclass of a
            // settings type would match no branch. The argument is not null here, because
            // ProcessTranslateToolClick always passes a new settings object.
            if (e.Argument.GetType().Equals(typeof(WIFFTranslationUserSettings)))
                TranslateWiffFiles(e.Argument as WIFFTranslationUserSettings);
            if (e.Argument.GetType().Equals(typeof(SQTranslationUserSettings)))
                TranslateChemStationFiles(e.Argument as SQTranslationUserSettings);
            if (e.Argument.GetType().Equals(typeof(MzXMLTranslationUserSettings)))
                TranslateMzXmlFiles(e.Argument as MzXMLTranslationUserSettings);
            if (e.Argument.GetType().Equals(typeof(IonTrapTranslationUserSettings)))
                TranslateIonTrapFiles(e.Argument as IonTrapTranslationUserSettings);
        }

        /*---------------------------------------------------------------------
        OnTranslationProgressChanged(..) is the callback for the progress 
        changed event of the worker thread responsible for translation. 
        ---------------------------------------------------------------------*/
        private void OnTranslationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the UI thread, so the controls can be updated here. The
            // percentage argument is ignored; the TranslationStatus in UserState carries the
            // state.
            m_ControlTranslationFileList.UpdateTranslationStatus((TranslationStatus)e.UserState);
            // After each status, the list builds the full details collection, and the text pane is
            // regenerated from it.
            UpdateTransStatusDetailsTxtBox(m_ControlTranslationFileList.FillTranslationStatusDetails());
        }

        /*---------------------------------------------------------------------
        OnTranslationCompleted(..) is the callback for the translation 
        completed event of the worker thread responsible for translation. 
        ---------------------------------------------------------------------*/
        private void OnTranslationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread after DoWork returns, whether the batch
            // finished, was cancelled or threw.
            ProcessPostTranslationActivities();
        }

        /*---------------------------------------------------------------------
         * OnTransStatusDetailsRightClick(..) is the call back for the Mouse
         * Right button click event for Translation status details window 
         ---------------------------------------------------------------------*/
        private void OnTransStatusDetailsRightClick(object sender, MouseEventArgs e)
        {
            // MouseDown fires for every button, so only the right button opens the menu, at the
            // click point in the text box's coordinates.
            if (e.Button.Equals(MouseButtons.Right))
            {
                m_TranslationStatusDetailsContextMenu.Show(m_TextTransStatus, new Point(e.X, e.Y));
            }

        }

        /*---------------------------------------------------------------------
         * OnTextSelectionChange(..) is the call back for the Select change event in the
         * Translation status detals window
         ----------------------------------------------------------------------*/
        private void OnTextSelectionChange(object sender, EventArgs e)
        {
            // Copy is enabled only while some text is selected.
            if (m_TextTransStatus.SelectionLength.Equals(0))
            {
                m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].Enabled = false;
            }
            else if (m_TextTransStatus.SelectionLength > 0)
            {
                m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].Enabled = true;
            }
        }
        /*---------------------------------------------------------------------
         * OnTranslationStatusDetailsContextMenuClicked(..) is the callback for the menu
         * events for translation status details 
         * ----------------------------------------------------------------------*/
        private void OnTranslationStatusDetailsContextMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The two items are told apart by comparing with the fixed positions m_COPY_KEY and
            // m_SELECTALL_KEY.
            if (m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].Equals(e.ClickedItem))
            {
                m_TextTransStatus.Copy();
            }
            else if (m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Equals(e.ClickedItem))
            {
                // Focus comes first so that the selection highlight is drawn; Refresh repaints at
                // once.
                m_TextTransStatus.Focus();
                m_TextTransStatus.SelectAll();
                m_TextTransStatus.Refresh();
            }
        }
        /*----------------------------------------------------------------------
         * OnTextChanged(..) is the call back for the text changed event for
         * translation status details window
         * ------------------------------------------------------------------*/
        private void OnTextChanged(object sender, EventArgs e)
        {
            // Select All is enabled only while the pane has text.
            if (m_TextTransStatus.TextLength > 0)
            {
                m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Enabled = true;
            }
            else if (m_TextTransStatus.TextLength <= 0)
            {
                m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Enabled = false;
            }
        }

        /*---------------------------------------------------------------------
        * UpdateTransStatusDetailsTxtBox(..) updates translation status details
        * --------------------------------------------------------------------*/
        private void UpdateTransStatusDetailsTxtBox(List<TranslationStatus> statusDetails)
        {
            // Builds a separator of 101 equals signs followed by a blank line, which closes each
            // file block.
            string strSeparator = string.Empty;
            for (int i = 0; i < 101; i++)
            {
                strSeparator += "=";
            }

            strSeparator += Environment.NewLine + Environment.NewLine;
            // The pane is cleared first, because every call rewrites the details of every file.
            m_TextTransStatus.Clear();

            // Each status adds one block: file, state, time, message, details, separator. An empty
            // list leaves the pane empty and Select All disabled.
            foreach (TranslationStatus eachStatus in statusDetails)
            {
                string fileName = BaseUtilities.GetResourceString("lbl_File") + eachStatus.FileName + Environment.NewLine + Environment.NewLine;
                string translationStatus = string.Empty;
                // Warning and info completions get an extra label after the state text; every
                // other state shows only the state text.
                if (eachStatus.TranslationState == FileTranslationState.COMPLETEDWITHWARNING)
                {
                    translationStatus = BaseUtilities.GetResourceString("lbl_TranslationStatus") + eachStatus.TranslationStateString 
                                        + BaseUtilities.GetResourceString("lbl_Warning") 
                                        + System.Environment.NewLine 
                                        + System.Environment.NewLine;
                }
                else if (eachStatus.TranslationState == FileTranslationState.COMPLETEDWITHINFO)
                {
                    translationStatus = BaseUtilities.GetResourceString("lbl_TranslationStatus") + eachStatus.TranslationStateString 
                                        + BaseUtilities.GetResourceString("lbl_Information") 
                                        + System.Environment.NewLine 
                                        + System.Environment.NewLine;
                }
                else
                {
                    translationStatus = BaseUtilities.GetResourceString("lbl_TranslationStatus") + eachStatus.TranslationStateString + Environment.NewLine + Environment.NewLine;
                }
                
                // The parts are joined with the lbl_Colon resource and not zero-padded. For
                // example, 1 min 5.042 s gives 0, 1, 5 and 42 in that order. Hours beyond a day
                // are dropped, because TimeSpan.Hours runs from 0 to 23.
                string translationTime = eachStatus.TranslationTime.Hours
                        + BaseUtilities.GetResourceString("lbl_Colon")
                        + eachStatus.TranslationTime.Minutes
                        + BaseUtilities.GetResourceString("lbl_Colon")
                        + eachStatus.TranslationTime.Seconds
                        + BaseUtilities.GetResourceString("lbl_Colon")
                        + eachStatus.TranslationTime.Milliseconds;
                translationTime = BaseUtilities.GetResourceString("lbl_TranslationTime") + translationTime + Environment.NewLine + Environment.NewLine;
                
                string errorMsg;
                // A missing or empty message shows lbl_None in its place.
                if (!string.IsNullOrEmpty(eachStatus.ErrMessage))
                {
                    errorMsg = BaseUtilities.GetResourceString("lbl_Message") + eachStatus.ErrMessage + Environment.NewLine + Environment.NewLine;
                }
                else
                {
                    errorMsg = BaseUtilities.GetResourceString("lbl_Message")
                        + BaseUtilities.GetResourceString("lbl_None")
                        + Environment.NewLine
                        + Environment.NewLine;
                }

                string errorDetails;
                // Details, which the translate loops fill with a stack trace, start on a new line
                // after the label. When they are absent, lbl_None follows on the same line.
                if (!string.IsNullOrEmpty(eachStatus.ErrDetails))
                {
                    errorDetails = BaseUtilities.GetResourceString("err_Details") + Environment.NewLine + eachStatus.ErrDetails + Environment.NewLine;
                }
                else
                {
                    errorDetails = BaseUtilities.GetResourceString("err_Details")
                        + BaseUtilities.GetResourceString("lbl_None")
                        + Environment.NewLine;
                }

                // Text is reassigned once per file, so TextChanged fires for each block and the
                // whole text is set again every time.
                this.m_TextTransStatus.Text = m_TextTransStatus.Text
                                                    + fileName
                                                    + translationStatus
                                                    + translationTime
                                                    + errorMsg
                                                    + errorDetails
                                                    + strSeparator;
            }

            // Select All is set here directly as well, so its state matches the final text.
            if (m_TextTransStatus.TextLength > 0)
            {
                m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Enabled = true;
            }
            else if (m_TextTransStatus.TextLength <= 0)
            {
                m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Enabled = false;
            }
         }
        /*----------------------------------------------------------------------
         * SaveAppSettings() saves the App settings in the file TranslatorUIAppSettings.xml
         *--------------------------------------------------------------------*/
        private void SaveAppSettings()
        {
            // Called on close. A new settings object is filled from the controls for the current
            // type only, and then saved. The dock layout is written afterwards in a separate try,
            // so it is saved even if the settings fail.
            string sError = string.Empty;
            m_AppSettings = new TranslatorUIAppSettings(m_CurrentFileType);

            try
            {
                // read settings from the controls
                m_AppSettings.m_AppSettings_Common.CurrentFileType = m_CurrentFileType;
                switch (m_CurrentFileType)
                {
                    // The WIFF case saves the same fields that OnFormLoad restores, including the
                    // string forms of the thresholds and the peak count.
                    case TranslationFileTypes.WIFF:
                        m_AppSettings.m_AppSettings_WIFF.Overwrite = m_ControlwiffUserOptions.Overwrite;
                        m_AppSettings.m_AppSettings_WIFF.IsAbsolutePath = m_ControlwiffUserOptions.IsAbsolutePath;
                        m_AppSettings.m_AppSettings_WIFF.DestinationPath = m_ControlwiffUserOptions.CurrentDestinationPath;
                        m_AppSettings.m_AppSettings_WIFF.CompressDataFiles = m_ControlwiffUserOptions.CompressDataFiles;
                        m_AppSettings.m_AppSettings_WIFF.ProfileDataTranslationMode = m_ControlwiffUserOptions.ProfileDataTranslationMode;
                        m_AppSettings.m_AppSettings_WIFF.MaxPeakCountValueString = m_ControlwiffUserOptions.CurrentMaxPeakCount;
                        m_AppSettings.m_AppSettings_WIFF.AbsoluteThresholdValueString = m_ControlwiffUserOptions.CurrentAbsoluteThreshold;
                        m_AppSettings.m_AppSettings_WIFF.PercentageThresholdValueString = m_ControlwiffUserOptions.CurrentPercentageThreshold;
                        m_AppSettings.m_AppSettings_WIFF.IsAbsoluteThresholdApplicable = m_ControlwiffUserOptions.IsAbsoluteThresholdApplicable;
                        m_AppSettings.m_AppSettings_WIFF.IsPercentageThresholdApplicable = m_ControlwiffUserOptions.IsPercentageThresholdApplicable;
                        m_AppSettings.m_AppSettings_WIFF.IsMaxPeakCountApplicable = m_ControlwiffUserOptions.IsMaxPeakCountApplicable;
                        // The browser's currently expanded folders are saved, so the next load
                        // expands the same locations.
                        m_AppSettings.m_AppSettings_WIFF.FileLocations = m_ControlFileBrowser.CurrentlyExpandedFolders;
                        break;
                    // CHEMSTATION saves only the path mode, destination, overwrite and folders,
                    // matching what OnFormLoad reads back.
                    case TranslationFileTypes.CHEMSTATION:
                        m_AppSettings.m_AppSettings_CSV.Overwrite = m_ControlwiffUserOptions.Overwrite;
                        m_AppSettings.m_AppSettings_CSV.IsAbsolutePath = m_ControlwiffUserOptions.IsAbsolutePath;
                        m_AppSettings.m_AppSettings_CSV.DestinationPath = m_ControlwiffUserOptions.CurrentDestinationPath;
                        m_AppSettings.m_AppSettings_CSV.FileLocations = m_ControlFileBrowser.CurrentlyExpandedFolders;
                        break;
                    case TranslationFileTypes.MZXML:
                        m_AppSettings.m_AppSettings_MZXML.Overwrite = m_ControlwiffUserOptions.Overwrite;
                        m_AppSettings.m_AppSettings_MZXML.IsAbsolutePath = m_ControlwiffUserOptions.IsAbsolutePath;
                        m_AppSettings.m_AppSettings_MZXML.DestinationPath = m_ControlwiffUserOptions.CurrentDestinationPath;
                        m_AppSettings.m_AppSettings_MZXML.AllowPeak = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak;
                        m_AppSettings.m_AppSettings_MZXML.AllowProfile = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile;
                        m_AppSettings.m_AppSettings_MZXML.AbsoluteThresholdValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold;
                        m_AppSettings.m_AppSettings_MZXML.PercentageThresholdValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold;
                        m_AppSettings.m_AppSettings_MZXML.MergeHigherOrder = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel;
                        m_AppSettings.m_AppSettings_MZXML.LowRTValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT;
                        m_AppSettings.m_AppSettings_MZXML.HighRTValueString =m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT;
                        m_AppSettings.m_AppSettings_MZXML.MergeScaleFactorValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor;
                        m_AppSettings.m_AppSettings_MZXML.FileLocations = m_ControlFileBrowser.CurrentlyExpandedFolders;
                        break;
                    case TranslationFileTypes.IONTRAP:
                        m_AppSettings.m_AppSettings_IONTRAP.Overwrite = m_ControlwiffUserOptions.Overwrite;
                        // IONTRAP stores in-place mode as a number: IsAbsolutePath false gives 1,
                        // and true gives 0. OnFormLoad reverses this with Convert.ToBoolean and
                        // negation.
                        m_AppSettings.m_AppSettings_IONTRAP.TranslateInPlace = System.Convert.ToInt64(!m_ControlwiffUserOptions.IsAbsolutePath);
                        m_AppSettings.m_AppSettings_IONTRAP.DestinationPath = m_ControlwiffUserOptions.CurrentDestinationPath;
                        m_AppSettings.m_AppSettings_IONTRAP.AllowPeak = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak;
                        m_AppSettings.m_AppSettings_IONTRAP.AllowProfile = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile;
                        m_AppSettings.m_AppSettings_IONTRAP.AbsoluteThresholdValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold;
                        m_AppSettings.m_AppSettings_IONTRAP.PercentageThresholdValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold;
                        m_AppSettings.m_AppSettings_IONTRAP.MergeHigherOrder = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel;
                        m_AppSettings.m_AppSettings_IONTRAP.LowRTValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT;
                        m_AppSettings.m_AppSettings_IONTRAP.HighRTValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT;
                        m_AppSettings.m_AppSettings_IONTRAP.MergeScaleFactorValueString = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor;
                        m_AppSettings.m_AppSettings_IONTRAP.TranslateNonMs = m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateNonMs;
                        m_AppSettings.m_AppSettings_IONTRAP.FileLocations = m_ControlFileBrowser.CurrentlyExpandedFolders;
                        break;
                    default:
                        // An unsupported type throws before SaveAppSettings is called, so nothing
                        // is written; the empty catch swallows the exception.
                        throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                                      BaseUtilities.GetResourceString("err_UnsupportedType"),m_CurrentFileType.ToString()));
                }
                // The error text is not used.
                m_AppSettings.SaveAppSettings(out sError);
            }
            catch
            { }
            finally
            {
                // Cleared in finally, so m_AppSettings is null again after every save attempt.
                m_AppSettings = null;
            }
            //Save the dock layout next to the settings file
            try
            {
                // Same folder rule as in OnFormLoad, so the layout file written here is the one
                // loaded next time.
                string sAppSettingsPath = TranslatorUIAppSettings.GetAppSettingsXmlFilePath();
                sAppSettingsPath = System.IO.Path.GetDirectoryName(sAppSettingsPath) + System.IO.Path.DirectorySeparatorChar;
                m_DockManager.SaveAsXML(sAppSettingsPath + TRANSLATORUI_LAYOUT_XMLFILENAME);
            }
            catch
            {
            }
        }

		/*----------------------------------------------------------------------
         * CreateAndInitializeContextMenus() creates the context menus for translator
         * file brower, file list and translation status details tool windows
         *--------------------------------------------------------------------*/
        private void CreateAndInitializeContextMenus()
        {
           //File Browser Control context menu
            this.m_FileBrowserContextMenu = new ContextMenuStrip();
            // Items are added in index order: Add Files becomes 0 and Translate becomes 1,
            // matching m_ADDFILE_KEY and m_TRANSLATE_KEY. Both start disabled until a tree node is
            // selected.
            this.m_FileBrowserContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_AddFiles"));
            this.m_FileBrowserContextMenu.Items[m_ADDFILE_KEY].ImageTransparentColor = Color.Magenta;
            this.m_FileBrowserContextMenu.Items[m_ADDFILE_KEY].Image = Translator.Resources.Resource.AddFile;
            this.m_FileBrowserContextMenu.Items[m_ADDFILE_KEY].Enabled = false;
            this.m_FileBrowserContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_Translate"));
            this.m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].ImageTransparentColor = Color.Magenta;
            this.m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].Image = Translator.Resources.Resource.RUN;
            this.m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].Enabled = false;

            //File List Control Context Menu
            this.m_TranslationFileListContextMenu = new ContextMenuStrip();
            // The order here defines positions 0 to 5: Translate, Stop, Delete Rows, Clear Table,
            // set check mark, remove check mark. All start disabled.
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_Translate"));
            this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].ImageTransparentColor = Color.Magenta;
            this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Image = Translator.Resources.Resource.RUN;
            this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = false;
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_Stop"));
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].ImageTransparentColor = Color.Magenta;
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].Image = Translator.Resources.Resource.stop;
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].Enabled = false;
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_DelRows"));
            this.m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].ImageTransparentColor = Color.Magenta;
            this.m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Image = Translator.Resources.Resource.DELETE;
            this.m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Enabled = false;
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_ClearTable"));
            this.m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].ImageTransparentColor = Color.Magenta;
            this.m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Image = Translator.Resources.Resource.ClearFindResults;
            this.m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Enabled = false;
            // The check mark items have no icons, and they are enabled only by the row selection
            // flag.
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_SetCheckMark"));
            this.m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Enabled = false;
            this.m_TranslationFileListContextMenu.Items.Add(BaseUtilities.GetResourceString("menu_RemoveCheckMark"));
            this.m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Enabled = false;


            //Translation Status Details context menu
            this.m_TranslationStatusDetailsContextMenu = new ContextMenuStrip();
            // Copy is at 0 and Select All at 1. Both stay disabled until the pane has a selection
            // or text.
            this.m_TranslationStatusDetailsContextMenu.Items.Add(BaseUtilities.GetResourceString("btn_Copy"));
            this.m_TranslationStatusDetailsContextMenu.Items.Add(BaseUtilities.GetResourceString("btn_SelectAll"));
            this.m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].ImageTransparentColor = Color.Magenta;
            this.m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].Image = Translator.Resources.Resource.COPY;
            this.m_TranslationStatusDetailsContextMenu.Items[m_COPY_KEY].Enabled = false;
            this.m_TranslationStatusDetailsContextMenu.Items[m_SELECTALL_KEY].Enabled = false;

        }

        /*--------------------------------------------------------------------------
        DisableFileListToolbarButtons() is responsible for disabling the Clear List, 
        Translate and Delete Rows Buttons of the File list control.
        --------------------------------------------------------------------------*/
        private void DisableFileListToolbarButtons()
        {
            // The same constant indexes the menu item and the toolbar tool, which works because
            // both lists share their first four positions. The status details tool at toolbar
            // position 4 is left as it is.
            m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Enabled = false;
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[m_DELETEROWS_KEY].SharedProps.Enabled = false;

            m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Enabled = false;
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[m_CLEARTABLE_KEY].SharedProps.Enabled = false;

            m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = false;
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[m_RUN_KEY].SharedProps.Enabled = false;

            m_TranslationFileListContextMenu.Items[m_STOP_KEY].Enabled = false;
            ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[m_STOP_KEY].SharedProps.Enabled = false;

            // The check mark items exist only in the context menu, so they have no toolbar line.
            m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Enabled = false;
            m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Enabled = false;
        }

        /*--------------------------------------------------------------------------
        EnableFileListToolbarButtons() is responsible for enabling the ClearList and 
        Translate Buttons of the File list control.
        --------------------------------------------------------------------------*/
        private void EnableFileListToolbarButtons()
        {
            // Does nothing on an empty list. Otherwise it enables Clear Table and lets
            // SetFileListTranslateBtnState decide Run.
            if (0 != m_ControlTranslationFileList.GetNoOfFilesPresentInFileList())
            {
                m_ToolbarsManager_TranslationFileList.Tools[m_CLEARTABLE_KEY].SharedProps.Enabled = true;
                m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Enabled = true;
                SetFileListTranslateBtnState();
            }
        }
        /*--------------------------------------------------------------------------
        EnableEventHandlers() responsible for enabling the subscriptions to all
        the delegates.
        --------------------------------------------------------------------------*/
        private void EnableEventHandlers()
        {
            // Must run only once. Every += adds another subscription, so a second call would run
            // each handler twice per event.
            this.Load += new EventHandler(this.OnFormLoad);
            this.m_ToolbarsManager_TranslationFileList.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnTranslationFileListToolClicked);
            this.m_ToolbarsManager_FileBrowser.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnFileBrowserToolClicked);
            this.m_ToolbarsManager_TranslationParameters.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnTranslationParametersToolClicked);
            this.m_ControlFileBrowser.ShowContextMenuEvent += new FileBrowserControl.ShowContextMenuEventDelegate(this.OnFileBrowserShowContextMenu);
            this.m_ControlTranslationFileList.ShowContextMenuEvent += new TranslationFileListControl.ShowContextMenuEventDelegate(this.OnFileListShowContextMenuEvent);
            m_TextTransStatus.MouseDown += new MouseEventHandler(this.OnTransStatusDetailsRightClick);
            this.m_FileBrowserContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.OnFileBrowserContextMenuClicked);
            this.m_TranslationFileListContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.OnTranslationFileListContextMenuClicked);
            this.m_TranslationStatusDetailsContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.OnTranslationStatusDetailsContextMenuClicked);
            this.m_ControlFileBrowser.NodesSelectionEvent += new FileBrowserControl.NodesSelectionEventDelegate(this.OnNodesSelection); 
            this.m_ControlTranslationFileList.RowsSelectionChangeEvent += new TranslationFileListControl.RowsSelectionChangeEventDelegate(this.OnFileListRowsSelectionChange); 
            this.m_ControlFileBrowser.FileDoubleClickEvent += new FileBrowserControl.FileDoubleClickEventDelegate(this.OnFileNodeDoubleClicked);
            this.m_ControlTranslationFileList.WiffFilesRemovalByDeleteKeyPressEvent += new TranslationFileListControl.Delegate_WiffFilesRemovalByDeleteKeyPress(this.OnWiffFilesRemovalByDeleteKeyPress);
            this.m_ControlwiffUserOptions.TransParamsChangeEvent += new WiffUserOptionsControl.DelegateTransParamsChangeEvent(this.OnWiffTransParamsChange);
            // The nested options control raises its own change event, which leads to the same
            // recheck as the outer control's event.
            this.m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TransParamsChangeEvent += new MzXmlAndIonTrapOptionsControl.DelegateTransParamsChangeEvent(this.MzXmlAndIonTrapOptionsControl_TransParamsChangeEvent);
            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted come back
            // on the UI thread that created the worker.
            this.m_WorkerThread.DoWork += new DoWorkEventHandler(this.OnWorkerThreadStarted);
            this.m_WorkerThread.ProgressChanged += new ProgressChangedEventHandler(this.OnTranslationProgressChanged);
            this.m_WorkerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnTranslationCompleted);
            this.FormClosing += new FormClosingEventHandler(this.OnMainFormExit);
            this.m_TextTransStatus.SelectionChanged += new EventHandler(this.OnTextSelectionChange); 
            this.m_TextTransStatus.TextChanged += new EventHandler(this.OnTextChanged);
        }

        void MzXmlAndIonTrapOptionsControl_TransParamsChangeEvent(object sender, EventArgs args)
        {
            // Same effect as OnWiffTransParamsChange: the Run state and m_CancelTranslation are
            // recomputed from the nested options.
            SetFileListTranslateBtnState();
        }
        /// <summary>
        /// Clears every row, turns off every list action, and empties the status text, since no
        /// rows remain.
        /// </summary>
        private void ProcessClearTableToolClick()
        {
            m_ControlTranslationFileList.ClearTable();
            DisableFileListToolbarButtons();
            m_TextTransStatus.Clear();
        }
        private void ProcessDeleteRowsToolClick()
        {
            // After deleting, the actions are turned off only if the list is now empty.
            m_ControlTranslationFileList.DeleteSelectedRows();
            if (0 == m_ControlTranslationFileList.GetNoOfFilesPresentInFileList())
                DisableFileListToolbarButtons();
        }

        /// <summary>
        /// Starts a batch. A null result from GetFileList means there is nothing to translate, and
        /// a message box is shown instead. Otherwise the UI is locked first, and then the options
        /// are copied into the settings type for the current file type and passed to
        /// RunWorkerAsync. If m_CancelTranslation was set by the last enablement check, the UI is
        /// unlocked again without starting the worker.
        /// </summary>
        private void ProcessTranslateToolClick()
        {
            string[] FilesList = m_ControlTranslationFileList.GetFileList();
            if (FilesList != null)
            {
                //Update UI components
                ProcessPreTranslationActivities();
                // Each case builds its own settings class; OnWorkerThreadStarted later tells them
                // apart by exact type.
                switch (m_CurrentFileType)
                {
                    case TranslationFileTypes.WIFF:
                        WIFFTranslationUserSettings wiffTransSettings = new WIFFTranslationUserSettings();
                        wiffTransSettings.WIFFFilesToTranslate = FilesList;
                        wiffTransSettings.SampleIndex = -1;
                        wiffTransSettings.CompressionScheme = m_ControlwiffUserOptions.CompressDataFiles;
                        wiffTransSettings.DestinationPath = m_ControlwiffUserOptions.DestinationPath;
                        wiffTransSettings.IsAbsoluteLocation = m_ControlwiffUserOptions.IsAbsolutePath;
                        wiffTransSettings.m_OverwriteFiles = m_ControlwiffUserOptions.Overwrite;
                        wiffTransSettings.ProfileDataTranslationMode = m_ControlwiffUserOptions.ProfileDataTranslationMode;
                        // Each WIFF limit is sent only when its option is applicable; otherwise 0
                        // is sent. With the designer defaults, absolute 200 and percentage 0.01
                        // are applicable while the peak count is not, so the worker gets 200, 0.01
                        // and 0.
                        if (m_ControlwiffUserOptions.IsAbsoluteThresholdApplicable)
                        {
                            wiffTransSettings.AbsThreshold = m_ControlwiffUserOptions.AbsoluteThreshold;
                        }
                        else
                        {
                            wiffTransSettings.AbsThreshold = 0.0;
                        }
                        if (m_ControlwiffUserOptions.IsPercentageThresholdApplicable)
                        {
                            wiffTransSettings.PctThreshold = m_ControlwiffUserOptions.PercentageThreshold;
                        }
                        else
                        {
                            wiffTransSettings.PctThreshold = 0.0;
                        }
                        if (m_ControlwiffUserOptions.IsMaxPeakCountApplicable)
                        {
                            wiffTransSettings.MaxPeakCount = m_ControlwiffUserOptions.MaxPeakCount;
                        }
                        else
                        {
                            wiffTransSettings.MaxPeakCount = 0;
                        }

                        // When the last check found that translation cannot run, the UI lock is
                        // undone and the flag cleared; otherwise the worker starts. RunWorkerAsync
                        // would throw InvalidOperationException on a busy worker, and the lock has
                        // disabled Run during a batch.
                        if (!m_CancelTranslation) m_WorkerThread.RunWorkerAsync(wiffTransSettings);
                        else
                        {
                            ProcessPostTranslationActivities();
                            m_CancelTranslation = false;
                        }
                        break;
                    case TranslationFileTypes.CHEMSTATION:
                        SQTranslationUserSettings SQTransSettings = new SQTranslationUserSettings();
                        SQTransSettings.ChemStationFilesToTranslate = FilesList;
                        SQTransSettings.IsAbsoluteLocation = m_ControlwiffUserOptions.IsAbsolutePath;
                        // ChemStation settings carry only the file list, path mode, destination
                        // and overwrite; there are no thresholds for this type.
                        SQTransSettings.DestinationPath = m_ControlwiffUserOptions.DestinationPath;
                        SQTransSettings.OverwriteFiles = m_ControlwiffUserOptions.Overwrite;
                        if (!m_CancelTranslation) m_WorkerThread.RunWorkerAsync(SQTransSettings);
                        else
                        {
                            ProcessPostTranslationActivities();
                            m_CancelTranslation = false;
                        }
                        break;
                    case TranslationFileTypes.MZXML:
                        MzXMLTranslationUserSettings mzXmlTransSettings = new MzXMLTranslationUserSettings();
                        mzXmlTransSettings.MzXmlFilesToTranslate = FilesList;
                        mzXmlTransSettings.DestinationPath = m_ControlwiffUserOptions.DestinationPath;
                        mzXmlTransSettings.IsAbsoluteLocation = m_ControlwiffUserOptions.IsAbsolutePath;
                        mzXmlTransSettings.OverwriteFiles = m_ControlwiffUserOptions.Overwrite;
                        // The string options are parsed with the invariant culture, so a period is
                        // the decimal separator whatever the user's locale. A string that Convert
                        // cannot parse throws FormatException from here.
                        mzXmlTransSettings.TranslateCentroid = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak);
                        mzXmlTransSettings.TranslateProfile = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile);
                        mzXmlTransSettings.AbsolutePeakHeightThreshold = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold, System.Globalization.CultureInfo.InvariantCulture);
                        mzXmlTransSettings.RelativePeakHeightThreshold = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold, System.Globalization.CultureInfo.InvariantCulture);
                        mzXmlTransSettings.LowRT = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT, System.Globalization.CultureInfo.InvariantCulture);
                        mzXmlTransSettings.HighRT = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT, System.Globalization.CultureInfo.InvariantCulture);
                        mzXmlTransSettings.MergeHigherLevel = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel);
                        mzXmlTransSettings.MergeScaleFactor = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor, System.Globalization.CultureInfo.InvariantCulture);

                        if (!m_CancelTranslation) m_WorkerThread.RunWorkerAsync(mzXmlTransSettings);
                        else
                        {
                            ProcessPostTranslationActivities();
                            m_CancelTranslation = false;
                        }
                        break;
                    case TranslationFileTypes.IONTRAP:
                        IonTrapTranslationUserSettings ionTrapTransSettings = new IonTrapTranslationUserSettings();
                        ionTrapTransSettings.IonTrapFilesToTranslate = FilesList;
                        ionTrapTransSettings.DestinationPath = m_ControlwiffUserOptions.DestinationPath;
                        // IONTRAP sends in-place mode, the inverse of the absolute-path option,
                        // instead of IsAbsoluteLocation.
                        ionTrapTransSettings.TranslateInPlace = !m_ControlwiffUserOptions.IsAbsolutePath;
                        ionTrapTransSettings.OverwriteFiles = m_ControlwiffUserOptions.Overwrite;
                        ionTrapTransSettings.Overwrite = m_ControlwiffUserOptions.Overwrite;
                        ionTrapTransSettings.TranslateCentroid = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslatePeak);
                        ionTrapTransSettings.TranslateProfile = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateProfile);
                        ionTrapTransSettings.TranslateNonMSData = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.TranslateNonMs);
                        ionTrapTransSettings.AbsolutePeakHeightThreshold = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentAbsoluteThreshold, System.Globalization.CultureInfo.InvariantCulture);
                        ionTrapTransSettings.RelativePeakHeightThreshold = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.CurrentPercentageThreshold, System.Globalization.CultureInfo.InvariantCulture);
                        ionTrapTransSettings.LowRT = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.LowRT, System.Globalization.CultureInfo.InvariantCulture);
                        ionTrapTransSettings.HighRT = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.HighRT, System.Globalization.CultureInfo.InvariantCulture);
                        ionTrapTransSettings.MergeHigherLevel = System.Convert.ToBoolean(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeHigherLevel);
                        ionTrapTransSettings.MergeScaleFactor = System.Convert.ToDouble(m_ControlwiffUserOptions.MzXmlAndIonTrapOptionsControl.MergeScaleFactor, System.Globalization.CultureInfo.InvariantCulture);

                        if (!m_CancelTranslation) m_WorkerThread.RunWorkerAsync(ionTrapTransSettings);
                        else
                        {
                            ProcessPostTranslationActivities();
                            m_CancelTranslation = false;
                        }
                        break;
                    default:
                        // Any other file type throws after the UI has been locked by
                        // ProcessPreTranslationActivities.
                        throw new InvalidOperationException(BaseUtilities.GetResourceString("err_UnsupportedFileType"));
                }
            }
            else
            {
                // Two resource messages on separate lines, shown in an information box with OK
                // only.
                string strMsg = BaseUtilities.GetResourceString("msg_NoFilesSelected") + System.Environment.NewLine + BaseUtilities.GetResourceString("msg_SelectFiles");
                MessageBox.Show(strMsg, BaseUtilities.GetResourceString("title_NoFilesSelected"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1,
                    0);
            }
        }
        /// <summary>
        /// This method performs the Wiff file translation in the context of a worker
        /// thread and reports the progress to its parent thread.
        /// </summary>
        /// <param name="wiffTransSettings">Struct containing the translation parameters</param>        
        private void TranslateWiffFiles(WIFFTranslationUserSettings wiffTransSettings)
        {
            // Runs on the worker thread. The loop works on a new settings object built from the
            // argument, and sets FileName, DestinationPath, OutputFileName and Overwrite on it for
            // each file. Overwrite serves as the decision to translate a file. It is true when the
            // overwrite option is on, when the output does not exist yet, or when the user agrees.
            WIFFTranslationUserSettings wiffTransUserSettings = new WIFFTranslationUserSettings(wiffTransSettings);
            bool isAllToAll = false;
            bool lastCheckReplaceVal = false;
            // One translator instance serves the whole batch; Initialize(null) is called again
            // before each file.
            ITranslateFile wiffTranslator = new WiffToArcher();
            TranslationStatus status;

            /* Report that the other threads are in NOTSTARTED state since the files are in the Translator's queue*/
            for (int fileCount = 0; fileCount < wiffTransUserSettings.WIFFFilesToTranslate.Length; fileCount++)
            {
                // The first pass reports every file as NOTSTARTED, so the list shows the whole
                // queue before work begins. The percentage sent is whatever a new status holds.
                status = new TranslationStatus();
                status.TranslationState = FileTranslationState.NOTSTARTED;
                status.FileName = wiffTransUserSettings.WIFFFilesToTranslate[fileCount];
                m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
            }

            for (int currCount = 0; currCount < wiffTransUserSettings.WIFFFilesToTranslate.Length; currCount++)
            {
                status = new TranslationStatus();
                status.FileName = wiffTransUserSettings.WIFFFilesToTranslate[currCount];
                wiffTransUserSettings.FileName = wiffTransUserSettings.WIFFFilesToTranslate[currCount];

                //Translate next to the source file unless an absolute destination is given
                if (!wiffTransUserSettings.IsAbsoluteLocation)
                {
                    // Without an absolute destination, the output goes next to the source. For
                    // example, C:\data\run1.wiff gives C:\data as the destination.
                    wiffTransUserSettings.DestinationPath = Convert.ToString(System.IO.Directory.GetParent(
                                                                      wiffTransUserSettings.FileName
                                                                      ), System.Globalization.CultureInfo.CurrentUICulture);
                }
                // run1.wiff becomes run1.d, and the check below looks for a folder of that name in
                // the destination.
                wiffTransUserSettings.OutputFileName = GetArcherDataFileName(wiffTransUserSettings.FileName);

                // With the overwrite option on, every file is translated without checking for
                // existing output.
                if (wiffTransUserSettings.m_OverwriteFiles)
                {
                    wiffTransUserSettings.Overwrite = true;
                }
                else
                {
                    //Build the complete path of .d's to be created
                    string entireDestinationPath = wiffTransUserSettings.DestinationPath
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + wiffTransUserSettings.OutputFileName;

                    //Determine if the .d's to be created exist at the specified path
                    if (System.IO.Directory.Exists(entireDestinationPath))
                    {

                        // After a to-all answer, the choice kept in lastCheckReplaceVal is applied
                        // to every later conflict in this batch without asking.
                        if (isAllToAll)
                        {
                            if (lastCheckReplaceVal)
                            {
                                wiffTransUserSettings.Overwrite = true;
                            }
                            else
                            {
                                wiffTransUserSettings.Overwrite = false;
                            }
                        }
                        else
                        {

                            // YES and NO apply to this file only and reset isAllToAll. YESTOALL
                            // and NOTOALL set it and store the choice. Any other result leaves
                            // Overwrite as it was.
                            switch (AskOverwrite(wiffTransUserSettings.OutputFileName))
                            {
                                case OverWriteResult.YES:
                                    isAllToAll = false;
                                    wiffTransUserSettings.Overwrite = true;
                                    break;
                                case OverWriteResult.YESTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = true;
                                    wiffTransUserSettings.Overwrite = true;
                                    break;
                                case OverWriteResult.NO:
                                    isAllToAll = false;
                                    wiffTransUserSettings.Overwrite = false;
                                    break;
                                case OverWriteResult.NOTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = false;
                                    wiffTransUserSettings.Overwrite = false;
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                    else
                    {
                        //Output does not exist yet, so the file has to be translated
                        wiffTransUserSettings.Overwrite = true;
                    }
                }

                // A skipped file gets no further report and stays NOTSTARTED in the list.
                if (wiffTransUserSettings.Overwrite)
                {
                    DateTime start = DateTime.Now;
                    DateTime end = DateTime.Now;
                    //InPogress: Start the file translation
                    status.TranslationState = FileTranslationState.INPROGRESS;
                    // PerOfTranslationCompleted is 1 while running, 100 on success and -1 on
                    // error. The UI handler reads the state from the status, not from this number.
                    status.PerOfTranslationCompleted = 1;
                    m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    //Initialize and do the Translation
                    TimeSpan diff;
                    try
                    {
                        wiffTranslator.Initialize(null);
                        // The clock is restarted after Initialize, so a successful time covers
                        // DoTranslation alone. If Initialize throws, the error time counts from
                        // the start taken above.
                        start = DateTime.Now;
                        wiffTranslator.DoTranslation(wiffTransUserSettings);
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        //Completed: Translation is complete
                        status.TranslationState = FileTranslationState.COMPLETED;
                        status.PerOfTranslationCompleted = 100;
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    }
                    catch (Exception ex)
                    {
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        status.PerOfTranslationCompleted = -1;
                        status.ErrMessage = ex.Message;
                        // Only an inner exception of exactly MSDAApplicationException changes the
                        // outcome. Its first user message type maps Info to COMPLETEDWITHINFO,
                        // Warning to COMPLETEDWITHWARNING and Alert to FAILED. Every other
                        // exception marks the file FAILED. A null message list or another message
                        // type leaves the state at INPROGRESS.
                        if (ex.InnerException != null && ex.InnerException.GetType().Equals(typeof(MSDAApplicationException)))
                        {
                            /*
                             * Based on the exception's user message we would be filling the appropriate completion status message
                             * i.e "COMPLETED" or "COMPLETED_WITH_WARNING" or "FAILED" State 
                            */

                            MSDAApplicationException m_Exception = ex.InnerException as MSDAApplicationException;
                            if (null != m_Exception.UserMessages)
                            {
                                switch (m_Exception.UserMessages[0].UserMessageType)
                                {
                                    case UserMessageType.Info:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHINFO;
                                        break;
                                    case UserMessageType.Alert:
                                        status.TranslationState = FileTranslationState.FAILED;
                                        break;
                                    case UserMessageType.Warning:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHWARNING;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            status.TranslationState = FileTranslationState.FAILED;
                        }
                        // The details hold the inner exception's stack trace when there is one,
                        // and otherwise the outer exception's.
                        if (ex.InnerException != null)
                        {
                            status.ErrDetails = ex.InnerException.StackTrace;
                        }
                        else
                        {
                            status.ErrDetails = ex.StackTrace;
                        }
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
                    }
                }

                //Check if a cancel translation has been issued 
                if (m_WorkerThread.CancellationPending)
                {
                    // Cancellation is checked only between files, so Stop lets the current file
                    // finish. Breaking ends DoWork, and RunWorkerCompleted follows.
                    break;
                }

            }
        }

        /// <summary>
        /// This method performs the CS or SQD file translation in the context of a worker
        /// thread and reports the progress to its parent thread.
        /// </summary>
        /// <param name="sqTransSettings">Struct containing the translation parameters</param>
        private void TranslateChemStationFiles(SQTranslationUserSettings sqTransSettings)
        {
            // Same flow as TranslateWiffFiles, for CHEMSTATION sources, with an in-place output
            // option. Without an absolute destination, the output name is the source's own name,
            // and the conflict check looks for an AcqData folder inside the source. With one, the
            // output is the name plus ".d" in the destination.
            SQTranslationUserSettings sqTransUserSettings = new SQTranslationUserSettings(sqTransSettings);
            bool isAllToAll = false;
            bool lastCheckReplaceVal = false;
            ITranslateDataFile chemstationTranslator = new CSToArcher();
            TranslationStatus status;

            /* Report that the other threads are in NOTSTARTED state since the files are in the Translator's queue*/
            for (int fileCount = 0; fileCount < sqTransSettings.ChemStationFilesToTranslate.Length; fileCount++)
            {
                status = new TranslationStatus();
                status.TranslationState = FileTranslationState.NOTSTARTED;
                status.FileName = sqTransSettings.ChemStationFilesToTranslate[fileCount];
                m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
            }

            for (int currCount = 0; currCount < sqTransUserSettings.ChemStationFilesToTranslate.Length; currCount++)
            {
                status = new TranslationStatus();
                status.FileName = sqTransSettings.ChemStationFilesToTranslate[currCount];

                sqTransUserSettings.FileName = sqTransSettings.ChemStationFilesToTranslate[currCount];

                //Translate next to the source file unless an absolute destination is given
                if (!sqTransUserSettings.IsAbsoluteLocation)
                {
                    sqTransUserSettings.DestinationPath = Convert.ToString(System.IO.Directory.GetParent(
                                                                      sqTransUserSettings.FileName
                                                                      ), System.Globalization.CultureInfo.CurrentUICulture);
                }

                if (!sqTransSettings.IsAbsoluteLocation)
                {
                    // Example: C:\cs\sample1.D keeps the name sample1.D in place. With an absolute
                    // destination it becomes sample1.d, since GetFileNameWithoutExtension drops
                    // ".D".
                    sqTransUserSettings.OutputFileName = System.IO.Path.GetFileName(sqTransUserSettings.FileName);
                }
                else
                {
                    sqTransUserSettings.OutputFileName = GetArcherDataFileName(sqTransUserSettings.FileName);
                }

                if (sqTransUserSettings.OverwriteFiles)
                {
                    sqTransUserSettings.Overwrite = true;
                }
                else
                {
                    //Build the complete path of .d's to be created
                    string entireDestinationPath = string.Empty;
                    if (!sqTransSettings.IsAbsoluteLocation)
                    {
                        // The in-place conflict path for the example is C:\cs\sample1.D\AcqData.
                        entireDestinationPath = sqTransUserSettings.FileName
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + "AcqData";
                    }
                    else
                    {
                        entireDestinationPath = sqTransUserSettings.DestinationPath
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + sqTransUserSettings.OutputFileName;
                    }
                    //Determine if the .d's to be created exist at the specified path
                    if (System.IO.Directory.Exists(entireDestinationPath))
                    {
                        if (isAllToAll)
                        {
                            if (lastCheckReplaceVal)
                            {
                                sqTransUserSettings.Overwrite = true;
                            }
                            else
                            {
                                sqTransUserSettings.Overwrite = false;
                            }
                        }
                        else
                        {
                            // The dialog shows sample1.D\AcqData for an in-place conflict, and
                            // only the output name otherwise.
                            string strConflict = sqTransUserSettings.OutputFileName;
                            if (!sqTransSettings.IsAbsoluteLocation)
                            {
                                strConflict = strConflict + System.IO.Path.DirectorySeparatorChar + "AcqData";
                            }
                            switch (AskOverwrite(strConflict))
                            {
                                case OverWriteResult.YES:
                                    isAllToAll = false;
                                    sqTransUserSettings.Overwrite = true;
                                    break;
                                case OverWriteResult.YESTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = true;
                                    sqTransUserSettings.Overwrite = true;
                                    break;
                                case OverWriteResult.NO:
                                    isAllToAll = false;
                                    sqTransUserSettings.Overwrite = false;
                                    break;
                                case OverWriteResult.NOTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = false;
                                    sqTransUserSettings.Overwrite = false;
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                    else
                    {
                        //Output does not exist yet, so the file has to be translated
                        sqTransUserSettings.Overwrite = true;
                    }
                }

                // The state reports, timing and error mapping below match TranslateWiffFiles.
                if (sqTransUserSettings.Overwrite)
                {
                    DateTime start = DateTime.Now;
                    DateTime end = DateTime.Now;

                    //InPogress: Start the file translation
                    status.TranslationState = FileTranslationState.INPROGRESS;
                    status.PerOfTranslationCompleted = 1;
                    m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    //Initialize and do the Translation
                    TimeSpan diff;
                    try
                    {
                        chemstationTranslator.Initialize(null);
                        start = DateTime.Now;
                        chemstationTranslator.DoTranslation(sqTransUserSettings);
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        //Completed: Translation is complete
                        status.TranslationState = FileTranslationState.COMPLETED;
                        status.PerOfTranslationCompleted = 100;
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    }
                    catch (Exception ex)
                    {
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        status.PerOfTranslationCompleted = -1;
                        status.ErrMessage = ex.Message;
                        // Same exception-to-state mapping as in TranslateWiffFiles.
                        if (ex.InnerException != null && ex.InnerException.GetType().Equals(typeof(MSDAApplicationException)))
                        {
                            /*
                             * Based on the exception's user message we would be filling the appropriate completion status message
                             * i.e "COMPLETED" or "COMPLETED_WITH_WARNING" or "FAILED" State 
                            */

                            MSDAApplicationException m_Exception = ex.InnerException as MSDAApplicationException;
                            if (null != m_Exception.UserMessages)
                            {
                                switch (m_Exception.UserMessages[0].UserMessageType)
                                {
                                    case UserMessageType.Info:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHINFO;
                                        break;
                                    case UserMessageType.Alert:
                                        status.TranslationState = FileTranslationState.FAILED;
                                        break;
                                    case UserMessageType.Warning:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHWARNING;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            status.TranslationState = FileTranslationState.FAILED;
                        }
                        if (ex.InnerException != null)
                        {
                            status.ErrDetails = ex.InnerException.StackTrace;
                        }
                        else
                        {
                            status.ErrDetails = ex.StackTrace;
                        }
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
                    }
                }

                //Check if a cancel translation has been issued 
                if (m_WorkerThread.CancellationPending)
                {
                    // Stop takes effect here, after the current file, as in the other loops.
                    break;
                }

            }
        }
        
        /// <summary>
        /// This method performs the MzXml file translation in the context of a worker
        /// thread and reports the progress to its parent thread.
        /// </summary>
        /// <param name="mzXmlTransSettings">Struct containing the translation parameters</param>
        private void TranslateMzXmlFiles(MzXMLTranslationUserSettings mzXmlTransSettings)
        {
            // Returns at once on null settings. A mzXMLTranslationParams object is filled once
            // from the settings, and its FileName, DestinationPath, OutputFileName and Overwrite
            // are changed per file before each DoTranslation. The peak and profile flags,
            // thresholds, retention time range and merge options stay the same across the batch.
            if (null == mzXmlTransSettings) return;

            mzXMLTranslationParams mzXmlUserParams = new mzXMLTranslationParams();
            mzXmlUserParams.FileName = mzXmlTransSettings.FileName;
            mzXmlUserParams.Overwrite = mzXmlTransSettings.Overwrite;
            mzXmlUserParams.OutputFileName = mzXmlTransSettings.OutputFileName;
            mzXmlUserParams.DestinationPath = mzXmlTransSettings.DestinationPath;
            mzXmlUserParams.AutoGenerateOutputFileName = mzXmlTransSettings.AutoGenerateOutputFileName;
            mzXmlUserParams.Overwrite = mzXmlTransSettings.Overwrite;
            mzXmlUserParams.AbsolutePeakHeightThreshold = mzXmlTransSettings.AbsolutePeakHeightThreshold;
            mzXmlUserParams.RelativePeakHeightThreshold = mzXmlTransSettings.RelativePeakHeightThreshold;
            mzXmlUserParams.TranslateCentroid = mzXmlTransSettings.TranslateCentroid;
            mzXmlUserParams.TranslateProfile = mzXmlTransSettings.TranslateProfile;
            mzXmlUserParams.MergeScaleFactor = mzXmlTransSettings.MergeScaleFactor;
            mzXmlUserParams.MergeHigherOrder = mzXmlTransSettings.MergeHigherLevel;
            mzXmlUserParams.HighRT = mzXmlTransSettings.HighRT;
            mzXmlUserParams.LowRT = mzXmlTransSettings.LowRT;
            mzXmlUserParams.MergeScaleFactor = mzXmlTransSettings.MergeScaleFactor;


            bool isAllToAll = false;
            bool lastCheckReplaceVal = false;
            ITranslateDataFile mzXmlTranslator = new mzXMLToArcher();
            TranslationStatus status = new TranslationStatus();

            /* Report that the other threads are in NOTSTARTED state since the files 
             * are in the Translator's queue
             */
            for (int fileCount = 0; fileCount < mzXmlTransSettings.MzXmlFilesToTranslate.Length; fileCount++)
            {
                status.TranslationState = FileTranslationState.NOTSTARTED;
                status.FileName = mzXmlTransSettings.MzXmlFilesToTranslate[fileCount];
                m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
            }

            // The per-file pass follows the same overwrite rules as TranslateWiffFiles, applied to
            // the params object.
            for (int currCount = 0; currCount < mzXmlTransSettings.MzXmlFilesToTranslate.Length; currCount++)
            {
                status = new TranslationStatus();
                status.FileName = mzXmlTransSettings.MzXmlFilesToTranslate[currCount];
                mzXmlUserParams.FileName = mzXmlTransSettings.MzXmlFilesToTranslate[currCount];

                //Translate next to the source file unless an absolute destination is given
                if (!mzXmlTransSettings.IsAbsoluteLocation)
                {
                    // Without an absolute destination, the output is placed in the source file's
                    // parent folder.
                    mzXmlUserParams.DestinationPath = Convert.ToString(System.IO.Directory.GetParent(
                                                                      mzXmlUserParams.FileName
                                                                      ), System.Globalization.CultureInfo.CurrentUICulture);
                }
                // sample.mzXML becomes sample.d, the folder name checked and created in the
                // destination.
                mzXmlUserParams.OutputFileName = GetArcherDataFileName(mzXmlUserParams.FileName);

                if (mzXmlTransSettings.OverwriteFiles)
                {
                    mzXmlUserParams.Overwrite = true;
                }
                else
                {
                    //Build the complete path of .d's to be created
                    string entireDestinationPath = mzXmlUserParams.DestinationPath
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + mzXmlUserParams.OutputFileName;

                    //Determine if the .d's to be created exist at the specified path
                    if (System.IO.Directory.Exists(entireDestinationPath))
                    {

                        if (isAllToAll)
                        {
                            if (lastCheckReplaceVal)
                            {
                                mzXmlUserParams.Overwrite = true;
                            }
                            else
                            {
                                mzXmlUserParams.Overwrite = false;
                            }
                        }
                        else
                        {

                            // Same answer handling as in TranslateWiffFiles, applied to the params
                            // object's Overwrite.
                            switch (AskOverwrite(mzXmlUserParams.OutputFileName))
                            {
                                case OverWriteResult.YES:
                                    isAllToAll = false;
                                    mzXmlUserParams.Overwrite = true;
                                    break;
                                case OverWriteResult.YESTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = true;
                                    mzXmlUserParams.Overwrite = true;
                                    break;
                                case OverWriteResult.NO:
                                    isAllToAll = false;
                                    mzXmlUserParams.Overwrite = false;
                                    break;
                                case OverWriteResult.NOTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = false;
                                    mzXmlUserParams.Overwrite = false;
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                    else
                    {
                        //Output does not exist yet, so the file has to be translated
                        mzXmlUserParams.Overwrite = true;
                    }
                }

                if (mzXmlUserParams.Overwrite)
                {
                    DateTime start = DateTime.Now;
                    DateTime end = DateTime.Now;
                    //InPogress: Start the file translation
                    status.TranslationState = FileTranslationState.INPROGRESS;
                    status.PerOfTranslationCompleted = 1;
                    m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    //Initialize and do the Translation
                    TimeSpan diff;
                    try
                    {
                        mzXmlTranslator.Initialize(null);
                        start = DateTime.Now;
                        // The translator receives the params object, not the settings object, so
                        // only the fields copied above reach it.
                        mzXmlTranslator.DoTranslation(mzXmlUserParams);
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        //Completed: Translation is complete
                        status.TranslationState = FileTranslationState.COMPLETED;
                        status.PerOfTranslationCompleted = 100;
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    }
                    catch (Exception ex)
                    {
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        status.PerOfTranslationCompleted = -1;
                        status.ErrMessage = ex.Message;
                        // Same exception-to-state mapping as in TranslateWiffFiles.
                        if (ex.InnerException != null && ex.InnerException.GetType().Equals(typeof(MSDAApplicationException)))
                        {
                            /*
                             * Based on the exception's user message we would be filling the appropriate completion status message
                             * i.e "COMPLETED" or "COMPLETED_WITH_WARNING" or "FAILED" State 
                            */

                            MSDAApplicationException m_Exception = ex.InnerException as MSDAApplicationException;
                            if (null != m_Exception.UserMessages)
                            {
                                switch (m_Exception.UserMessages[0].UserMessageType)
                                {
                                    case UserMessageType.Info:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHINFO;
                                        break;
                                    case UserMessageType.Alert:
                                        status.TranslationState = FileTranslationState.FAILED;
                                        break;
                                    case UserMessageType.Warning:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHWARNING;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            status.TranslationState = FileTranslationState.FAILED;
                        }
                        if (ex.InnerException != null)
                        {
                            status.ErrDetails = ex.InnerException.StackTrace;
                        }
                        else
                        {
                            status.ErrDetails = ex.StackTrace;
                        }
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
                    }
                }

                //Check if a cancel translation has been issued 
                if (m_WorkerThread.CancellationPending)
                {
                    // Stop takes effect here, after the current file.
                    break;
                }

            }
        }

        /// <summary>
        /// This method performs the IonTrap file translation in the context of a worker
        /// thread and reports the progress to its parent thread.
        /// </summary>
        /// <param name="ionTrapTransSettings">Struct containing the translation parameters</param>
        private void TranslateIonTrapFiles(IonTrapTranslationUserSettings ionTrapTransSettings)
        {
            // Same pattern for IONTRAP sources, driven by TranslateInPlace. In place, the output
            // keeps the source name, goes to the source's parent folder, and the conflict check
            // looks for AcqData inside the source. Otherwise, a ".d" output goes into the
            // destination folder.
            if (null == ionTrapTransSettings) return;

            IonTrapTranslationParams ionTrapUserParams = new IonTrapTranslationParams();
            ionTrapUserParams.FileName = ionTrapTransSettings.FileName;
            ionTrapUserParams.Overwrite = ionTrapTransSettings.Overwrite;
            ionTrapUserParams.OutputFileName = ionTrapTransSettings.OutputFileName;
            ionTrapUserParams.DestinationPath = ionTrapTransSettings.DestinationPath;
            ionTrapUserParams.AutoGenerateOutputFileName = ionTrapTransSettings.AutoGenerateOutputFileName;
            ionTrapUserParams.TranslateInPlace = ionTrapTransSettings.TranslateInPlace;
            ionTrapUserParams.Overwrite = ionTrapTransSettings.Overwrite;
            ionTrapUserParams.AbsolutePeakHeightThreshold = ionTrapTransSettings.AbsolutePeakHeightThreshold;
            ionTrapUserParams.RelativePeakHeightThreshold = ionTrapTransSettings.RelativePeakHeightThreshold;
            ionTrapUserParams.TranslateCentroid = ionTrapTransSettings.TranslateCentroid;
            ionTrapUserParams.TranslateProfile = ionTrapTransSettings.TranslateProfile;
            ionTrapUserParams.MergeScaleFactor = ionTrapTransSettings.MergeScaleFactor;
            ionTrapUserParams.MergeHigherOrder = ionTrapTransSettings.MergeHigherLevel;
            ionTrapUserParams.HighRT = ionTrapTransSettings.HighRT;
            ionTrapUserParams.LowRT = ionTrapTransSettings.LowRT;
            ionTrapUserParams.MergeScaleFactor = ionTrapTransSettings.MergeScaleFactor;
            // The non-MS data flag is passed only to this type's params.
            ionTrapUserParams.TranslateNonMSData = ionTrapTransSettings.TranslateNonMSData;
            bool isAllToAll = false;
            bool lastCheckReplaceVal = false;
            ITranslateDataFile ionTrapTranslator = new IonTrapToArcher();
            TranslationStatus status = new TranslationStatus();

            /* Report that the other threads are in NOTSTARTED state since the files 
             * are in the Translator's queue
             */
            for (int fileCount = 0; fileCount < ionTrapTransSettings.IonTrapFilesToTranslate.Length; fileCount++)
            {
                status.TranslationState = FileTranslationState.NOTSTARTED;
                status.FileName = ionTrapTransSettings.IonTrapFilesToTranslate[fileCount];
                m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
            }

            for (int currCount = 0; currCount < ionTrapTransSettings.IonTrapFilesToTranslate.Length; currCount++)
            {
                status = new TranslationStatus();
                status.FileName = ionTrapTransSettings.IonTrapFilesToTranslate[currCount];
                ionTrapUserParams.FileName = ionTrapTransSettings.IonTrapFilesToTranslate[currCount];

                //Translate next to the source file when translating in place
                if (ionTrapUserParams.TranslateInPlace)
                {
                    // In place, the destination becomes the folder that contains the source.
                    ionTrapUserParams.DestinationPath = Convert.ToString(System.IO.Directory.GetParent(
                                                                      ionTrapUserParams.FileName
                                                                      ), System.Globalization.CultureInfo.CurrentUICulture);
                }

                if (ionTrapTransSettings.TranslateInPlace)
                {
                    // In place, the output keeps the source's own name; otherwise,
                    // GetArcherDataFileName swaps the extension for ".d".
                    ionTrapUserParams.OutputFileName = System.IO.Path.GetFileName(ionTrapUserParams.FileName);
                }
                else
                {
                    ionTrapUserParams.OutputFileName = GetArcherDataFileName(ionTrapUserParams.FileName);
                }

                if (ionTrapTransSettings.OverwriteFiles)
                {
                    ionTrapUserParams.Overwrite = true;
                }
                else
                {
                    //Build the complete path of .d's to be created
                    string entireDestinationPath = string.Empty;
                    if (ionTrapUserParams.TranslateInPlace)
                    {
                        // The in-place conflict check looks for an AcqData folder inside the
                        // source itself.
                        entireDestinationPath = ionTrapUserParams.FileName
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + "AcqData";
                    }
                    else
                    {
                        entireDestinationPath = ionTrapUserParams.DestinationPath
                                                    + System.IO.Path.DirectorySeparatorChar
                                                    + ionTrapUserParams.OutputFileName;
                    }

                    //Determine if the .d's to be created exist at the specified path
                    if (System.IO.Directory.Exists(entireDestinationPath))
                    {

                        if (isAllToAll)
                        {
                            if (lastCheckReplaceVal)
                            {
                                ionTrapUserParams.Overwrite = true;
                            }
                            else
                            {
                                ionTrapUserParams.Overwrite = false;
                            }
                        }
                        else
                        {
                            // The name shown gets \AcqData added when the settings'
                            // IsAbsoluteLocation is false.
                            string strConflict = ionTrapUserParams.OutputFileName;
                            if (!ionTrapTransSettings.IsAbsoluteLocation)
                            {
                                strConflict = strConflict + System.IO.Path.DirectorySeparatorChar + "AcqData";
                            }
                            switch (AskOverwrite(strConflict))
                            {
                                case OverWriteResult.YES:
                                    isAllToAll = false;
                                    ionTrapUserParams.Overwrite = true;
                                    break;
                                case OverWriteResult.YESTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = true;
                                    ionTrapUserParams.Overwrite = true;
                                    break;
                                case OverWriteResult.NO:
                                    isAllToAll = false;
                                    ionTrapUserParams.Overwrite = false;
                                    break;
                                case OverWriteResult.NOTOALL:
                                    isAllToAll = true;
                                    lastCheckReplaceVal = false;
                                    ionTrapUserParams.Overwrite = false;
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                    else
                    {
                        //Output does not exist yet, so the file has to be translated
                        ionTrapUserParams.Overwrite = true;
                    }
                }

                if (ionTrapUserParams.Overwrite)
                {
                    DateTime start = DateTime.Now;
                    DateTime end = DateTime.Now;
                    //InPogress: Start the file translation
                    status.TranslationState = FileTranslationState.INPROGRESS;
                    status.PerOfTranslationCompleted = 1;
                    m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    //Initialize and do the Translation
                    TimeSpan diff;
                    try
                    {
                        ionTrapTranslator.Initialize(null);
                        start = DateTime.Now;
                        // As with mzXML, the params object is what the translator receives.
                        ionTrapTranslator.DoTranslation(ionTrapUserParams);
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        //Completed: Translation is complete
                        status.TranslationState = FileTranslationState.COMPLETED;
                        status.PerOfTranslationCompleted = 100;
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);

                    }
                    catch (Exception ex)
                    {
                        end = DateTime.Now;
                        diff = end.Subtract(start);
                        status.TranslationTime = diff;
                        status.PerOfTranslationCompleted = -1;
                        status.ErrMessage = ex.Message;
                        // Same exception-to-state mapping as in TranslateWiffFiles.
                        if (ex.InnerException != null && ex.InnerException.GetType().Equals(typeof(MSDAApplicationException)))
                        {
                            /*
                             * Based on the exception's user message we would be filling the appropriate completion status message
                             * i.e "COMPLETED" or "COMPLETED_WITH_WARNING" or "FAILED" State 
                            */

                            MSDAApplicationException m_Exception = ex.InnerException as MSDAApplicationException;
                            if (null != m_Exception.UserMessages)
                            {
                                switch (m_Exception.UserMessages[0].UserMessageType)
                                {
                                    case UserMessageType.Info:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHINFO;
                                        break;
                                    case UserMessageType.Alert:
                                        status.TranslationState = FileTranslationState.FAILED;
                                        break;
                                    case UserMessageType.Warning:
                                        status.TranslationState = FileTranslationState.COMPLETEDWITHWARNING;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            status.TranslationState = FileTranslationState.FAILED;
                        }
                        if (ex.InnerException != null)
                        {
                            status.ErrDetails = ex.InnerException.StackTrace;
                        }
                        else
                        {
                            status.ErrDetails = ex.StackTrace;
                        }
                        m_WorkerThread.ReportProgress(status.PerOfTranslationCompleted, status);
                    }
                }

                //Check if a cancel translation has been issued 
                if (m_WorkerThread.CancellationPending)
                {
                    // Stop takes effect here, after the current file.
                    break;
                }

            }
        }

        /// <summary>
        /// This method updates the UI before starting the worker thread for translation.
        /// </summary>
        private void ProcessPreTranslationActivities()
        {
            // Locks the UI for a batch. The three controls are made inactive, so selections and
            // option changes cannot alter the running batch, and the list is told through
            // SetFileListState that translation is under way.
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].Enabled = true;
            DisableFileListToolbarButtons();
            // Must come after DisableFileListToolbarButtons, which turns Stop off along with
            // everything else.
            this.m_ToolbarsManager_TranslationFileList.Tools[m_STOP_KEY].SharedProps.Enabled = true;
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].Enabled = true;
            // Restore Defaults is disabled, so the options cannot be reset mid-batch.
            this.m_ToolbarsManager_TranslationParameters.Tools[m_RESTOREDEFAULTS_KEY].SharedProps.Enabled = false;
            //Disable user input during the file translation
            this.m_ControlFileBrowser.Active = false;
            this.m_ControlwiffUserOptions.Active = false;
            this.m_ControlTranslationFileList.Active = false;
            this.m_ControlTranslationFileList.SetFileListState(true);
            m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Enabled = false;
            m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Enabled = false;
        }
        /// <summary>
        /// This method updates the UI after the worker thread for translation has 
        /// completed the assigned task.
        /// </summary>
        private void ProcessPostTranslationActivities()
        {
            // Reverses the lock. Run and Clear Table are enabled without checking list size or
            // parameters, and Stop is disabled. Delete Rows and the check mark items take the last
            // row-selection flag, recorded even while the list was inactive.
            m_ControlTranslationFileList.SetFileListState(false);
            this.m_ControlFileBrowser.Active = true;
            this.m_ControlwiffUserOptions.Active = true;
            this.m_ControlTranslationFileList.Active = true;
            this.m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Enabled = true;
            this.m_TranslationFileListContextMenu.Items[m_STOP_KEY].Enabled = false;
            this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = true;
            this.m_ToolbarsManager_TranslationParameters.Tools[m_RESTOREDEFAULTS_KEY].SharedProps.Enabled = true;
            this.m_ToolbarsManager_TranslationFileList.Tools[m_CLEARTABLE_KEY].SharedProps.Enabled = true;
            this.m_ToolbarsManager_TranslationFileList.Tools[m_STOP_KEY].SharedProps.Enabled = false;
            this.m_ToolbarsManager_TranslationFileList.Tools[m_RUN_KEY].SharedProps.Enabled = true;
            // The toolbar and the menu both follow the same stored flag, so they agree after the
            // run.
            this.m_ToolbarsManager_TranslationFileList.Tools[m_DELETEROWS_KEY].SharedProps.Enabled = m_DeleteRowsOptionState;
            this.m_TranslationFileListContextMenu.Items[m_DELETEROWS_KEY].Enabled = m_DeleteRowsOptionState;
            this.m_TranslationFileListContextMenu.Items[m_CHECKFILES_KEY].Enabled = m_DeleteRowsOptionState;
            this.m_TranslationFileListContextMenu.Items[m_UNCHECKFILES_KEY].Enabled = m_DeleteRowsOptionState;
            //Refresh
            this.Refresh();
        }
        /// <summary>
        /// Appends the ".d" file extenstion to the file name passed as<c>filePath</c>.
        /// </summary>
        /// <param name="filePath">Name of the file to be appended</param>
        /// <returns></returns>        
        private string GetArcherDataFileName(string filePath)
        {
            // Example: C:\data\run1.wiff gives run1.d, and a.b.mzXML gives a.b.d. A name without
            // an extension just gets .d appended. The directory part is dropped.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            fileName = fileName + MainForm.ARCHER_DATA_FILE_EXT;
            return fileName;
        }

        /// <summary>
        /// Adds the files selected in the file browser to the translation file list.
        /// </summary>
        private void ProcessAddFilesToolClick()
        {
            // Nothing is added when the browser has no selected files, but the Run state is still
            // recomputed below.
            if (0 != m_ControlFileBrowser.GetSelectedFiles().Count)
            {
                m_ControlTranslationFileList.AddFile(m_ControlFileBrowser.GetSelectedFiles());
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)(this.m_ToolbarsManager_TranslationFileList.Tools))[m_CLEARTABLE_KEY].SharedProps.Enabled = true;
                m_TranslationFileListContextMenu.Items[m_CLEARTABLE_KEY].Enabled = true;
            }
            SetFileListTranslateBtnState();
        }

        private void ProcessTranslateMenuClick()
        {
            // The browser menu's Translate. It calls SetCheckedState(false, false) on the list,
            // adds the browser's selected files, and then runs the same path as the Run button.
            // ProcessAddFilesToolClick recomputes m_CancelTranslation before
            // ProcessTranslateToolClick reads it.
            m_ControlTranslationFileList.SetCheckedState(false, false);
            this.ProcessAddFilesToolClick();
            this.ProcessTranslateToolClick();
        }

        private void ProcessCheckFilesContextMenuClick()
        {
            // Differs from the uncheck item only in the first argument.
            m_ControlTranslationFileList.SetCheckedState(true, true);
        }

        private void ProcessUnCheckFilesContextMenuClick()
        {

            m_ControlTranslationFileList.SetCheckedState(false, true);
        }

        /*----------------------------------------------------------------------
         * SetHelp(..) sets the help file and the initial help page displayed
         * by the F1 help 
         * ------------------------------------------------------------------*/
        private void SetHelp(string helpFileName, int helpID)
        {
            // HelpNamespace points at the file that HelpUtilities finds under "help". The form and
            // each pane get the same topic ID as an invariant-culture string, so 17000 becomes
            // "17000", with TopicId navigation so that F1 opens that topic.
            this.m_TranslatorHelpProvider.HelpNamespace = HelpUtilities.GetHelpFile(helpFileName, "help");

            this.m_TranslatorHelpProvider.SetHelpKeyword(this, helpID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.m_TranslatorHelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

            this.m_TranslatorHelpProvider.SetHelpKeyword(this.m_ControlFileBrowser, helpID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.m_TranslatorHelpProvider.SetHelpNavigator(this.m_ControlFileBrowser, HelpNavigator.TopicId);

            this.m_TranslatorHelpProvider.SetHelpKeyword(this.m_ControlTranslationFileList, helpID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.m_TranslatorHelpProvider.SetHelpNavigator(this.m_ControlTranslationFileList, HelpNavigator.TopicId);

            this.m_TranslatorHelpProvider.SetHelpKeyword(this.m_ControlwiffUserOptions, helpID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.m_TranslatorHelpProvider.SetHelpNavigator(this.m_ControlwiffUserOptions, HelpNavigator.TopicId);

            this.m_TranslatorHelpProvider.SetHelpKeyword(this.m_TextTransStatus, helpID.ToString(System.Globalization.CultureInfo.InvariantCulture));
            this.m_TranslatorHelpProvider.SetHelpNavigator(this.m_TextTransStatus, HelpNavigator.TopicId);

            // Help is enabled on the form itself, on top of the per-control settings loaded from
            // resources.
            this.m_TranslatorHelpProvider.SetShowHelp(this, true);
        }

        /*----------------------------------------------------------------------
         * SetFileListTranslateBtnState(..) enables the Translate button
         * if the parameters are valid and the list is not empty. If it
         * cannot translate, the Translate button is disabled.
         * ------------------------------------------------------------------*/
        private void SetFileListTranslateBtnState()
        {
            // Resets m_CancelTranslation, then sets it again whenever Run ends up disabled. The
            // four known types all validate through the options control, and any other type counts
            // as valid. Run is enabled only for valid parameters and a non-empty list.
            bool isValid = true;
            m_CancelTranslation = false;
            switch (m_CurrentFileType)
            {
                case TranslationFileTypes.WIFF:
                case TranslationFileTypes.CHEMSTATION:
                case TranslationFileTypes.MZXML:
                case TranslationFileTypes.IONTRAP:
                    isValid = m_ControlwiffUserOptions.ValidateParameters();
                    break;
            }

            if (isValid)
            {
                if (0 != m_ControlTranslationFileList.GetNoOfFilesPresentInFileList())
                {
                    this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = true;
                    this.m_ToolbarsManager_TranslationFileList.Tools[m_RUN_KEY].SharedProps.Enabled = true;
                }
                else
                {
                    this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = false;
                    this.m_ToolbarsManager_TranslationFileList.Tools[m_RUN_KEY].SharedProps.Enabled = false;
                    // An empty list also counts as unable to run, so a later Run path ends without
                    // starting the worker.
                    m_CancelTranslation = true;
                }
            }
            else
            {
                this.m_TranslationFileListContextMenu.Items[m_RUN_KEY].Enabled = false;
                this.m_ToolbarsManager_TranslationFileList.Tools[m_RUN_KEY].SharedProps.Enabled = false;
                m_CancelTranslation = true;
            }
        }
        /*----------------------------------------------------------------------
         * SetFileBrowserTranslateMenuState(..) enables the Translate option
         * from the context menu if the files passed are valid to be translated.
         * If it cannot be translated based on the parameters set, the Translate 
         * button is disabled.
         * ------------------------------------------------------------------*/
        private void SetFileBrowserTranslateMenuState()
        {
            // Sets only the browser's Translate item. With a node selected, it follows parameter
            // validation; without one, it is disabled and m_CancelTranslation is set.
            if (m_IsAnyNodeSelectedInTreeview)
            {
                switch (m_ControlFileBrowser.FileType)
                {
                    case TranslationFileTypes.WIFF:
                    case TranslationFileTypes.CHEMSTATION:
                    case TranslationFileTypes.MZXML:
                    case TranslationFileTypes.IONTRAP:
                        m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].Enabled = m_ControlwiffUserOptions.ValidateParameters();
                        break;
                }
            }
            else
            {
                m_FileBrowserContextMenu.Items[m_TRANSLATE_KEY].Enabled = false;
                m_CancelTranslation = true;
            }
        }
        /*----------------------------------------------------------------------
       * ReadRegistryKey(..) reads the Registry key to identify the product 
       * version in use. 
       * ------------------------------------------------------------------*/
        private String ReadRegistryKey(string SubKeyName, string KeyValue)
        {
            // Reads a value under HKEY_LOCAL_MACHINE. A missing subkey returns an empty string at
            // once, and the value name is upper-cased with the invariant culture before lookup. A
            // missing value makes GetValue return null, so ToString throws, and the catch closes
            // the key and returns an empty string.
            String value = String.Empty;
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey subKey = rk.OpenSubKey(SubKeyName);
            if (subKey == null)
            {
                return String.Empty;
            }
            try
            {
                value = subKey.GetValue(KeyValue.ToUpper(System.Globalization.CultureInfo.InvariantCulture)).ToString();
                subKey.Close();
                subKey = null;
                return value;
            }
            catch
            {

                if (null != subKey)
                {
                    subKey.Close();
                    subKey = null;
                }
                return String.Empty;
            }
        }
    }
}
