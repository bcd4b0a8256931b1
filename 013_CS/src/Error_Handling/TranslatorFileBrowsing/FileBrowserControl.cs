/*
 * Shows the machine's drives in an UltraTree and fills in folders only when they are opened,
 * listing the data files and data folders that suit the current FileType, and reports user actions
 * through three events. Each node is keyed by its full path without a trailing separator. Its Tag
 * records whether its children have been read, and a folder not yet read carries one placeholder
 * child keyed "Dummy" plus its FullPath, which gives it an expander. Expanding a node runs
 * LoadFiles, which reads the disk and builds nodes through AddNodesIntoTree. The list of expanded
 * folders lets RefreshTreeView prune vanished entries, force a reload of loaded nodes and
 * re-expand the same folders. The tree's own selection is cancelled and replaced by a hand-painted
 * multi-selection with normal, Ctrl and Shift click rules, which GetSelectedFiles turns into file
 * paths.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.IO;
    using System.Globalization;	
    using System.Diagnostics;
    using System.Drawing;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTree;
    using Agilent.TechnicalServices.MSDErrorHandling;
    using Agilent.MassSpectrometry.DataAnalysis.Error;
	using Infragistics.Win;	
	
	/// <summary>
    /// User control that browses the file system for data files to be translated
    /// </summary>
	public partial class FileBrowserControl : System.Windows.Forms.UserControl
	{
		#region Private Fields

        private const string m_RootNodeKey = "RootNode";
        /// <summary>
        /// Extension that marks data folders. Most checks compare it case-insensitively with
        /// InvariantCulture, but RefreshTreeView uses a plain case-sensitive string.Compare.
        /// </summary>
        private const string ARCHER_DATA_FILE_EXT = ".d";
        /// <summary>
        /// Nodes the user has picked, in the order they were added. They are UltraTreeNode objects
        /// painted by hand, because OnBeforeNodeSelection always cancels the tree's own selection.
        /// </summary>
        private System.Collections.ArrayList m_ListSelectedNodes;
        /// <summary>
        /// Decides which files and data folders LoadFiles lists and which icon a leaf gets.
        /// Changing it does not reload nodes already in the tree; it only affects later loads,
        /// icons and refresh checks.
        /// </summary>
        private TranslationFileTypes m_FileType;
        private bool m_Active;        

        /// <summary>
        /// Anchor and current node of the click sequence. Each click moves the previous current
        /// node into m_LastClickedNode, and a Shift-click works on the span between the two.
        /// </summary>
        private UltraTreeNode m_LastClickedNode, m_RecentClickedNode;
        /// <summary>
        /// Positions of the two clicked nodes in the m_TreeNodes snapshot, plus the write cursor
        /// and the total length used while that snapshot is built.
        /// </summary>
        private int m_LastClickedNodeIndex, m_RecentClickedNodeIndex, m_NodeIndex, m_NodeCount;
        /// <summary>
        /// Set by a Ctrl-click and consumed by the next Shift-click that finds a non-empty
        /// selection, which then replaces the selection with the range instead of extending it. A
        /// normal click does not reset it.
        /// </summary>
        private bool m_IsCtrlKeyPressed;
        /// <summary>
        /// Pre-order snapshot of every node, each parent before its children. It is rebuilt by
        /// StoreNodesInArray before each Shift-click and during refresh, so its indices hold only
        /// until the tree changes.
        /// </summary>
        private UltraTreeNode[] m_TreeNodes;

        /// <summary>
        /// Delegate corresponding to FileDoubleClickEvent event
        /// </summary>
        public delegate void FileDoubleClickEventDelegate(Object sender, EventArgs args);

        /// <summary>
        /// Delegate corresponding to ShowContextMenuEvent event
        /// </summary>
        public delegate void ShowContextMenuEventDelegate(Object sender, EventArgs args);

        /// <summary>
        /// Delegate corresponding to NodesSelectionEvent event
        /// </summary>
        public delegate void NodesSelectionEventDelegate(Object sender, EventArgs args);

        /// <summary>
        /// Raised when a file or a data folder is opened in the tree
        /// </summary>
        public event FileDoubleClickEventDelegate FileDoubleClickEvent;

        /// <summary>
        /// Raised when the context menu should be shown
        /// </summary>
        public event ShowContextMenuEventDelegate ShowContextMenuEvent;

        /// <summary>
        /// Raised when the node selection changes to one or no node
        /// </summary>
        public event NodesSelectionEventDelegate NodesSelectionEvent;

        /// <summary>
        /// Type of files shown in the tree
        /// </summary>
        [Browsable(false)]
        public TranslationFileTypes FileType
        {
            get
            {
                return m_FileType;
            }
            set
            {
                m_FileType = value;
            }
        }

        /// <summary>
        /// Whether the control is enabled
        /// </summary>
        [Browsable(false)]
        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
                // Disabling the UserControl also disables the tree it contains, so an inactive
                // browser takes no clicks or keys.
                this.Enabled = m_Active;
            }
        }

        /// <summary>
        /// List of currently expanded folders
        /// </summary>
        private List<string> m_currentlyExpandedFolders;

        /// <summary>
        /// List of expanded folders that no longer exist on disk
        /// </summary>
        private List<string> m_GeneralNodesList;

        /// <summary>
        /// Gets or sets the expanded folders. Setting adds the given folders
        /// that are not yet in the list, drops folders that no longer exist
        /// and expands the remaining ones in the tree.
        /// </summary>
        [Browsable(false)]
        public List<string> CurrentlyExpandedFolders
        {
            get 
            {
                return m_currentlyExpandedFolders;
            }
            set 
            {               

                // Merges the given folders into the kept list without duplicates; value must not
                // be null. When value is this same list, as RefreshTreeView passes it, every item
                // is already present, so nothing is added and the enumeration stays valid.
                foreach (string str in value)
                {
                    string temporaryFolderName = str;

                    if (!m_currentlyExpandedFolders.Contains(temporaryFolderName))
                    {
                        m_currentlyExpandedFolders.Add(temporaryFolderName);
                    }

                }

                // Rebuilt on each set to hold the kept folders that no longer exist on disk.
                m_GeneralNodesList.Clear();

                foreach (string tempStr in m_currentlyExpandedFolders)
                {
                    string temporaryFolderName = tempStr;

                    // The appended separator makes Directory.Exists test the entry as a folder
                    // path.
                    if (!Directory.Exists(temporaryFolderName + Path.DirectorySeparatorChar))
                    {
                        m_GeneralNodesList.Add(temporaryFolderName);
                    }
                }

                // Removal happens in this separate pass because removing from
                // m_currentlyExpandedFolders while enumerating it would throw.
                foreach (string str in m_GeneralNodesList)
                {

                    if (m_currentlyExpandedFolders.Contains(str))
                    {
                        m_currentlyExpandedFolders.Remove(str);
                    }
                }

                
                if (m_currentlyExpandedFolders != null)
                {
                    foreach (string str in m_currentlyExpandedFolders)
                    {
                        string temporaryFolderName = str;

                        // flag stays true unless some segment of the path is a data folder that
                        // this FileType hides or shows as a leaf. In that case the folder is not
                        // expanded again.
                        bool flag = true;
                        

                        if (FileType == TranslationFileTypes.WIFF)
                        {
                            // Splits the path so every .d segment can be checked together with its
                            // prefix. For example, C:\x\run.d\sub checks the prefix C:\x\run.d\
                            // with IsValidArcherDataFile.
                            string[] array = temporaryFolderName.Split(Path.DirectorySeparatorChar);

                            foreach (string str2 in array)
                            {
                                string tempStr = str2;

                                #region Check for valid Archer dir tree
                                if (Path.HasExtension(tempStr))
                                {
                                    string ext = Path.GetExtension(tempStr);
                                    if (0 == string.Compare(ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture))
                                    {
                                        string dirPath = string.Empty;

                                        // Builds the prefix segment by segment, stopping at the
                                        // first segment equal to the .d segment, so the prefix
                                        // ends with that folder and a trailing separator.
                                        foreach (string str3 in array)
                                        {
                                            string temp = str3;
                                            dirPath = dirPath + temp + Path.DirectorySeparatorChar;
                                            if (temp == tempStr)
                                                break;
                                        }

                                        if (IsValidArcherDataFile(dirPath))
                                        {
                                            flag = false;                                            
                                            // Leaves only the segment loop, because one matching
                                            // prefix is enough to skip expansion.
                                            break;

                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                        // Same walk as the WIFF case, but a prefix is skipped when
                        // CSToArcher.IsFileValid accepts it, since LoadFiles lists such folders as
                        // leaves in this mode.
                        if (FileType == TranslationFileTypes.CHEMSTATION)
                        {
                            string[] array = temporaryFolderName.Split(Path.DirectorySeparatorChar);

                            foreach (string str2 in array)
                            {
                                string tempStr = str2;

                                #region Check for valid Archer dir tree
                                if (Path.HasExtension(tempStr))
                                {
                                    string ext = Path.GetExtension(tempStr);
                                    if (0 == string.Compare(ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture))
                                    {
                                        CSToArcher CS = new CSToArcher();

                                        string dirPath = string.Empty;

                                        foreach (string str3 in array)
                                        {
                                            string temp = str3;
                                            dirPath = dirPath + temp + Path.DirectorySeparatorChar;
                                            if (temp == tempStr)
                                                break;
                                        }

                                        if (CS.IsFileValid(dirPath))
                                        {
                                            flag = false;                                             
                                            break;

                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                        // AddNodesIntoTree creates any missing nodes down to the folder. Setting
                        // Expanded then fires BeforeExpand, so OnBeforeTreeNodeIsExpanded loads
                        // the children. That handler finds the key already in the list, so the
                        // list being enumerated here is not changed.
                        if (flag)
                        {
                            //Create the nodes in the UI that align to the folder path
                            AddNodesIntoTree(temporaryFolderName, true);

                            //Expand the nodes in the UI
                            m_TreeWiffFiles.GetNodeByKey(temporaryFolderName).Expanded = true;

                           
                        }

                    }
                }
            }
        }

        #endregion
				
		/// <summary>
        /// Real Constructor for the File Browser class
        /// </summary>
        public FileBrowserControl()
		{			
			// InitializeComponent must run first, because it creates m_TreeWiffFiles and
			// InitializeTreeView adds the drive nodes to it.
			InitializeComponent();
            InitializeTreeView();			
			
            // WIFF is the default mode; the drive nodes just added do not depend on FileType.
            FileType = TranslationFileTypes.WIFF;
            
            Active = true;            
			// The handlers below are attached only after the drive nodes and lists exist, so every
			// handler finds its state ready.
			m_ListSelectedNodes = new ArrayList();
            m_currentlyExpandedFolders = new List<string>();
            m_GeneralNodesList = new List<string>();

            m_IsCtrlKeyPressed = false;						

			// Expand loads children on demand, collapse updates the expanded list and icon,
			// mouse-down raises the context menu event, and select drives the custom
			// multi-selection.
			m_TreeWiffFiles.BeforeExpand +=  new BeforeNodeChangedEventHandler  (OnBeforeTreeNodeIsExpanded);
			m_TreeWiffFiles.AfterCollapse += new AfterNodeChangedEventHandler   (OnAfterTreeNodeIsCollapsed);
			m_TreeWiffFiles.MouseDown +=     new MouseEventHandler              (OnMouseDown);
            m_TreeWiffFiles.BeforeSelect +=  new BeforeNodeSelectEventHandler   (OnBeforeNodeSelection);
            m_TreeWiffFiles.KeyDown +=       new KeyEventHandler                (m_TreeWiffFiles_KeyDown);
		}

        /// <summary>
        /// Pressing F5 in the tree re-reads every loaded folder through RefreshFiles.
        /// </summary>
        void m_TreeWiffFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F5)
            {
               
                RefreshFiles();
            }
        }

		/// <summary>
		/// Adds one root node per listed drive, each with a placeholder child so its contents are
		/// read only on the first expand.
		/// </summary>
		void InitializeTreeView()
        {
            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (DriveInfo drive in drives)
            {
                // Only fixed, optical, network and removable drives are listed; other drive types
                // are skipped.
                if (drive.DriveType.Equals(DriveType.Fixed) || drive.DriveType.Equals(DriveType.CDRom) 
                    || drive.DriveType.Equals(DriveType.Network) || drive.DriveType.Equals(DriveType.Removable))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(drive.Name);
                    // Short-circuit evaluation means the root attributes are read only for fixed
                    // drives, so an empty optical or removable drive is not touched here. A fixed
                    // drive whose root attributes are exactly Directory is skipped unless its name
                    // is the bare separator.
                    if (!drive.DriveType.Equals(DriveType.Fixed) || !dirInfo.Attributes.Equals(FileAttributes.Directory) || drive.Name == Path.DirectorySeparatorChar.ToString())
                    {
                        string temporaryDriveName = drive.Name;
                        // The key is drive.Name without its last character, so C:\ becomes C:.
                        // This matches the separator-free keys that LoadFiles gets by trimming the
                        // trailing separator.
                        m_TreeWiffFiles.Nodes.Add(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1));
                        m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).LeftImages.Clear();
                        // Tag false marks the drive's children as not yet read, so the first
                        // expand will read the disk.
                        m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).Tag = false;
                        m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).LeftImages.Add(Translator.Resources.Resource.CloseData);
                        m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).Text = temporaryDriveName.Substring(0, temporaryDriveName.Length - 1);
                        // The placeholder child gives the drive an expander; LoadFiles removes it
                        // by this same key once the real children are added.
                        m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).Nodes.Add("Dummy" + m_TreeWiffFiles.GetNodeByKey(temporaryDriveName.Substring(0, temporaryDriveName.Length - 1)).FullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against Directory.GetLogicalDrives, so callers must
        /// pass a drive root with its trailing separator, such as C:\.
        /// </summary>
        private bool CheckForLogicalDrive(string dir)
        {
            string[] logicalDriveList = Directory.GetLogicalDrives();
            
            foreach (string logicalDrive in logicalDriveList)
            {
                if (logicalDrive.Equals(dir))
                    return true;
            }

            return false;
        }

        /// <summary>
		/// Loads WIFF files, MZXML files, d-folders, 2D folders and any other folders
        /// in chemstation file mode
		/// </summary>
		/// <param name="searchDir">Directory to search</param>
        /// <param name="forceSearch">bool For force search when refresh files</param>
        void LoadFiles(string searchDir, bool forceSearch)
        {
            bool isExceptionEncountered = false;            
            string[] files = new string[0];
            string[] directories = new string[0];

			// searchDir must end with a separator. dirPath drops that separator to give the node
			// key, so C:\Data\ looks up C:\Data.
			string dirPath = searchDir.Substring(0, searchDir.Length - 1);

            if (m_TreeWiffFiles.GetNodeByKey(dirPath) != null)
            {
                // Tag true means the children were already read, and only a forced search reads
                // them again.
                if (Convert.ToBoolean(m_TreeWiffFiles.GetNodeByKey(dirPath).Tag, CultureInfo.InvariantCulture))
                {
                    if (forceSearch == false)
                        return;
                }
            }
		
            try
            {
                if (forceSearch)
                {
                    if (m_TreeWiffFiles.GetNodeByKey(dirPath) != null)
                    {
                        // The current node needs to be cleared every time forceSearch 
                        //is true to teminate unwanted triggering of events
                        m_TreeWiffFiles.GetNodeByKey(dirPath).Nodes.Clear();
                    }
                }

                // A folder that is missing on disk returns without touching the node, so any
                // placeholder it has stays in place.
                if (Directory.Exists(searchDir) || CheckForLogicalDrive(searchDir))
                {
                    // Files are listed only in modes other than CHEMSTATION and IONTRAP; those two
                    // modes list folders only.
                    if (FileType != TranslationFileTypes.CHEMSTATION && FileType != TranslationFileTypes.IONTRAP)
                    {
                        //get files
                        // Extension should be WIFF or MZXML
                        string ext = GetExtension();
                        // GetExtension gives "*.mzxml|*.mzdata". After splitting and dropping each
                        // leading *, files ending in .mzxml come first, then those ending in
                        // .mzdata, matched without regard to case.
                        if (FileType == TranslationFileTypes.MZXML)
                        {
                            string[] extensionFormats = ext.Split('|');

                            string[] firstArray = Array.FindAll(Directory.GetFiles(searchDir), f => f.EndsWith(extensionFormats[0].Substring(1), StringComparison.OrdinalIgnoreCase));
                            string[] secondArray = Array.FindAll(Directory.GetFiles(searchDir), f => f.EndsWith(extensionFormats[1].Substring(1), StringComparison.OrdinalIgnoreCase));

                            // The array is sized exactly for both lists, so the two loops below
                            // fill it with no gaps.
                            files = new string[firstArray.Length + secondArray.Length];

                            int i = 0;
                            foreach (string st in firstArray)
                            {
                                files[i] = st;
                                ++i;
                            }

                            foreach (string st in secondArray)
                            {
                                files[i] = st;
                                ++i;
                            }
                        }
                        else
                        {
                            // For WIFF, "*.wiff" without its * gives .wiff as the case-insensitive
                            // suffix test.
                            files = Array.FindAll(Directory.GetFiles(searchDir), f => f.EndsWith(ext.Substring(1), StringComparison.OrdinalIgnoreCase));
                        }
                    }

                    //get directories
                    directories = Directory.GetDirectories(searchDir);                    

                    // The node is marked as loaded only after both disk reads succeed; if either
                    // read throws, the catch blocks below do this instead.
                    if (m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)) != null)
                    {
                        m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Tag = true;
                    }
                }
                else
                {
                    return;
                }
            }

            catch (UnauthorizedAccessException)
            {
                //Since this control is active only in File Open mode it won't
                //require any exception handling code.
                isExceptionEncountered = true;
                // An unreadable folder is still marked loaded so it is not retried on every
                // expand. Its placeholder is removed so it no longer shows an expander.
                m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Tag = true;

                if (m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes.Count > 0 && m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Key.Equals("Dummy" + m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).FullPath))
                {
                    m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Remove();
                }
            }

            catch (IOException)
            {
                // Same handling for IOException and its subclasses, such as
                // DirectoryNotFoundException.
                isExceptionEncountered = true;
                m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Tag = true;

                if (m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes.Count > 0 && m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Key.Equals("Dummy" + m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).FullPath))
                {
                    m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Remove();
                }
            }

            // Children are added only when both reads succeeded, files first and then folders.
            if (!isExceptionEncountered)
            {
                //create child nodes
                for (int i = 0; i < files.Length; i++)
                {
                    AddNodesIntoTree(files[i], false);
                }

                // isShouldInsertDir records that a folder was already added as a leaf, so it is
                // not added a second time as a browsable folder.
                bool isShouldInsertDir = false;
                for (int i = 0; i < directories.Length; i++)
                {
                    isShouldInsertDir = false;
                    #region check if dir is valid for file type
                    // Only folders ending in .d get special treatment. In WIFF mode a valid data
                    // folder is left out. In CHEMSTATION mode a data folder that CSToArcher
                    // rejects is left out, one it accepts becomes a leaf, and any other .d folder
                    // becomes an ordinary folder.
                    if( Path.HasExtension( directories[i] ) )
                    {
                        string ext = Path.GetExtension( directories[i] );
                        if( !string.IsNullOrEmpty( ext ) )
                        {
                            if( 0 == string.Compare( ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture ) )
                            {
                                #region WIFF
                                // if archer dir and is wiff
                                if( ( FileType == TranslationFileTypes.WIFF && IsValidArcherDataFile( directories[i] ) ) )
                                {
                                    continue;
                                }
                                else if( FileType == TranslationFileTypes.CHEMSTATION )
                                {
                                    // Both checks are needed, because a folder can pass
                                    // IsValidArcherDataFile and still be rejected by CSToArcher,
                                    // and only that combination is hidden.
                                    bool isArcherDir = IsValidArcherDataFile( directories[i] );

                                    CSToArcher CS = new CSToArcher();
                                    bool isVaildCSArcherDir = CS.IsFileValid( directories[i] );

                                    if( isArcherDir && !isVaildCSArcherDir )
                                    {
                                        continue;
                                    }
                                    else if( isVaildCSArcherDir )
                                    {
                                        isShouldInsertDir = true;
                                        AddNodesIntoTree( directories[i], false );
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion

                    // Every folder that was neither skipped nor added as a leaf becomes a
                    // browsable node with its own placeholder.
                    if( !isShouldInsertDir )
                        AddNodesIntoTree( directories[i], true );
                }

                // On a normal expand, the placeholder is removed if it is still the first child. A
                // forced search already cleared every child, so no placeholder is left to remove.
                if (!forceSearch)//to cut down invalid event triggering
                {
                    if (m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Key.Equals("Dummy" + m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).FullPath))
                    {
                        m_TreeWiffFiles.GetNodeByKey(searchDir.Substring(0, searchDir.Length - 1)).Nodes[0].Remove();
                    }
                }
            }           
        }

        /// <summary>
		/// Create child nodes
		/// </summary>
		/// <param name="path">Path of file/directory represented by node</param>
		/// <param name="isDir">Whether node represents a directory</param>
        void AddNodesIntoTree(string path, bool isDir)
        {
            // A trailing separator is appended so the last segment ends like the others. The path
            // is then walked one segment at a time, creating each missing node under its parent.
            path = path + Path.DirectorySeparatorChar;
            int startIndex = 0;
            int endIndex = 0;
            int nodeIndex = -1;
            // Child index at each level along the route from the root to the current segment,
            // which caps paths at 100 segments. A -1 in slot 0 means the root segment has not been
            // handled yet.
            int[] arrNodeIndex = new int[100];

            int index = 0;
            for (; index < arrNodeIndex.Length; index++)
                arrNodeIndex[index] = -1;

            // Example: C:\Data\a.wiff becomes C:\Data\a.wiff\ and yields keys C:, C:\Data and
            // C:\Data\a.wiff with texts C:, Data and a.wiff. The loop ends when startIndex moves
            // past the trailing separator and equals the length.
            while (startIndex != path.Length)
            {
                // Stops at the next separator, or at the final character, which is the appended
                // separator.
                while (path[endIndex] != Path.DirectorySeparatorChar && endIndex != (path.Length - 1))
                    endIndex++;

                string folderName = path.Substring(startIndex, endIndex - startIndex);

                // The first segment is a root node; later segments go under the node reached by
                // following arrNodeIndex.
                if (arrNodeIndex[0] == -1)
                {
					if (m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)) == null)
                    {
                        if (isDir)
                        {
                            // IsValidDir is given the full path, not the segment, so no missing
                            // level is created when the target folder is hidden.
                            if (IsValidDir(path))
                            {
                                m_TreeWiffFiles.Nodes.Add(path.Substring(0, endIndex));
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Text = folderName;
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Tag = false;
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Clear();
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.CloseData);
								// Folders get Tag false and a placeholder child so they can be
								// expanded and read later.
								m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).Nodes.Add("Dummy" + m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).FullPath);
                            }
                        }
                        else
                        {
                            // Segments of a file path become leaves with no placeholder, and their
                            // icon follows FileType. A missing ancestor is built the same way as
                            // the final segment.
                            m_TreeWiffFiles.Nodes.Add(path.Substring(0, endIndex));
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Text = folderName;
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Tag = false;
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Clear();
                            
                            if (FileType == TranslationFileTypes.WIFF)
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.wifffile);
                            else if (FileType == TranslationFileTypes.CHEMSTATION)
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.ChemStationFile);

                        }
                    }
                    // Records where this segment sits among the root nodes; IndexOf is given the
                    // key string.
                    nodeIndex = nodeIndex + 1;
                    arrNodeIndex[nodeIndex] = m_TreeWiffFiles.Nodes.IndexOf(path.Substring(0, endIndex));
                }
                else
                {
                    UltraTreeNode nodeParent = null;
                    index = 0;

                    // Walks down from the root, using the stored index for each level, to reach
                    // the parent of the current segment.
                    for (; index <= nodeIndex; index++)
                    {
                        if (index == 0)
                            nodeParent = m_TreeWiffFiles.Nodes[arrNodeIndex[index]];
                        else
                        {
                            nodeParent = nodeParent.Nodes[arrNodeIndex[index]];
                        }
                    }

                    if (m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)) == null)
                    {
                        if (isDir)
                        {
                            if (IsValidDir(path))
                            {
                                nodeParent.Nodes.Add(path.Substring(0, endIndex));
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).Text = folderName;
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Tag = false;
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.CloseData);
								m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).Nodes.Add("Dummy" + m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).FullPath);
                            }
                        }
                        else
                        {
                            nodeParent.Nodes.Add(path.Substring(0, endIndex));
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex)).Text = folderName;
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).Tag = false;
                            m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Clear();
                            
                            if (FileType == TranslationFileTypes.WIFF)
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.wifffile);
                            else if (FileType == TranslationFileTypes.CHEMSTATION)
                                m_TreeWiffFiles.GetNodeByKey(path.Substring(0, endIndex).ToString()).LeftImages.Add(Translator.Resources.Resource.ChemStationFile);
                        }
                    }

                    nodeIndex = nodeIndex + 1;
                    // Stores this segment's index under its parent so the next segment can descend
                    // one more level.
                    arrNodeIndex[nodeIndex] = nodeParent.Nodes.IndexOf(path.Substring(0, endIndex));
                }

                // Skips the separator so the next segment starts after it.
                startIndex = endIndex + 1;
                endIndex = startIndex;
            }
        }

        /// <summary>
        /// Excludes hidden folders by looking for "Hidden" in the text of the attributes. Paths
        /// that exactly match a logical drive name are never excluded.
        /// </summary>
        private bool IsValidDir(string dirPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);

            //check for logical drive
            if (! CheckForLogicalDrive(dirPath) && directoryInfo.Attributes.ToString().Contains("Hidden"))
                return false;

            return true;
        }

        #region  Selection Pre Process Procedures
        /// <summary>
        /// Paints each selected node with the system highlight colours through its own per-node
        /// override, since the tree's own selection is turned off.
        /// </summary>
        private void PaintSelectedNodes()
        {
            foreach (UltraTreeNode treeNode in m_ListSelectedNodes)
            {
                treeNode.Override.NodeAppearance.BackColor = SystemColors.Highlight;
                treeNode.Override.NodeAppearance.ForeColor = SystemColors.HighlightText;
            }
        }

        // Gets extension depending upon the file type
        private string GetExtension()
        {
            // The returned pattern keeps its leading *, which LoadFiles strips with Substring(1);
            // MZXML returns two patterns joined by |.
            string ext;

            switch (FileType)
            {
                case TranslationFileTypes.WIFF:
                    ext = "*.wiff";
                    break;
                case TranslationFileTypes.MZXML:
                    ext = "*.mzxml|*.mzdata";
                    break;
                case TranslationFileTypes.CHEMSTATION:
                    ext = string.Empty;
                    break;
                default:
                    ext = string.Empty;
                    break;
            }

            return ext;
        }

        /// <summary>
        /// Repaints the selected nodes black on white but leaves the list as it is. Callers clear
        /// or trim the list themselves and repaint what remains.
        /// </summary>
        private void DeselectNodes()
        {
            foreach (UltraTreeNode treeNode in m_ListSelectedNodes)
            {
                treeNode.Override.NodeAppearance.ForeColor = Color.Black;
                treeNode.Override.NodeAppearance.BackColor = Color.White;
            }
        }
        #endregion

        #region Normal Selection

        /// <summary>
        /// Both branches leave only the most recently clicked node selected; the second branch
        /// first repaints the old nodes as unselected.
        /// </summary>
        private void ProcessNormalClick()
        {
            if (m_ListSelectedNodes.Count == 0)
            {
                m_ListSelectedNodes.Add(m_RecentClickedNode);
                PaintSelectedNodes();
            }
            else
            {
                DeselectNodes();
                m_ListSelectedNodes.Clear();
                m_ListSelectedNodes.Add(m_RecentClickedNode);
                PaintSelectedNodes();
            }
        }
        #endregion

        #region Ctrl Click Selection

        /// <summary>
        /// Toggles the clicked node: a selected node is repainted and dropped, and an unselected
        /// one is added and painted.
        /// </summary>
        private void ProcessCtrlClick()
        {
            UltraTreeNode node = m_RecentClickedNode;
            if (m_ListSelectedNodes.Contains(node))
            {
                UltraTreeNode temp = (UltraTreeNode)m_ListSelectedNodes[m_ListSelectedNodes.IndexOf(node)];
                temp.Override.NodeAppearance.ForeColor = Color.Black;
                temp.Override.NodeAppearance.BackColor = Color.White;
                m_ListSelectedNodes.RemoveAt(m_ListSelectedNodes.IndexOf(node));
            }
            else
            {
                m_ListSelectedNodes.Add(node);
                PaintSelectedNodes();
            }
        }

        #endregion

        #region Shift Click Selection
        /// <summary>
        /// Adds every node between the two clicked positions, both ends included, whichever comes
        /// first. Nodes already selected, or whose IsInView is false, are skipped. Example:
        /// positions 2 and 5 add nodes 2, 3, 4 and 5.
        /// </summary>
        private void AddNodesInSelectionList()
        {
            if (m_LastClickedNodeIndex > m_RecentClickedNodeIndex)
            {
                for (int i = m_RecentClickedNodeIndex; i <= m_LastClickedNodeIndex; i++)
                {
                    if (!m_ListSelectedNodes.Contains(m_TreeNodes[i]))
                    {
                        if (m_TreeNodes[i].IsInView)
                            m_ListSelectedNodes.Add(m_TreeNodes[i]);
                    }
                }
            }
            else
            {
                for (int i = m_LastClickedNodeIndex; i <= m_RecentClickedNodeIndex; i++)
                {
                    if (!m_ListSelectedNodes.Contains(m_TreeNodes[i]))
                    {
                        if (m_TreeNodes[i].IsInView)
                            m_ListSelectedNodes.Add(m_TreeNodes[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search of the snapshot; a node that is not found returns m_NodeCount, one past
        /// the end.
        /// </summary>
        private int GetIndexOfNodeInArray(UltraTreeNode node)
        {
            int i;
            for (i = 0; i < m_NodeCount; i++)
            {
                if (m_TreeNodes[i].Equals(node))
                {
                    return i;
                }
            }

            return (i);
        }

        /// <summary>
        /// Depth-first recursion that writes each child and then its own descendants, which puts
        /// the array in pre-order.
        /// </summary>
        private void GetNodesOfParent(UltraTreeNode parentNode)
        {
            for (int j = 0; j < parentNode.Nodes.Count; j++)
            {
                m_TreeNodes[m_NodeIndex] = parentNode.Nodes[j];
                m_NodeIndex++;
                GetNodesOfParent(parentNode.Nodes[j]);
            }
        }

        private void StoreNodesInArray()
        {
            // GetNodeCount(true) sizes the array for nodes at every depth, which the recursive
            // fill below walks.
            m_NodeCount = m_TreeWiffFiles.GetNodeCount(true);
            m_TreeNodes = new UltraTreeNode[m_NodeCount];
            m_NodeIndex = 0;

            for (int i = 0; i < m_TreeWiffFiles.Nodes.Count; i++)
            {
                m_TreeNodes[m_NodeIndex] = m_TreeWiffFiles.Nodes[i];
                m_NodeIndex++;
                GetNodesOfParent(m_TreeWiffFiles.Nodes[i]);
            }
        }

        /// <summary>
        /// Rebuilds the snapshot first, because nodes may have been loaded or removed since the
        /// last Shift-click.
        /// </summary>
        private void ProcessShiftClick()
        {
            int option = 0;

            StoreNodesInArray();
            m_LastClickedNodeIndex = GetIndexOfNodeInArray(m_LastClickedNode);
            m_RecentClickedNodeIndex = GetIndexOfNodeInArray(m_RecentClickedNode);

            // option picks the action. 1: nothing is selected, so only the anchor is selected. 2:
            // after a Ctrl-click, the selection is replaced with the range. 3: the anchor is
            // selected and the clicked node is not, so the selection is extended. 4: both are
            // selected, so the selection is trimmed. In any other case nothing changes except the
            // repaint.
            if (m_ListSelectedNodes.Count == 0)
                option = 1;
            else
            {
                if (m_IsCtrlKeyPressed)
                {
                    option = 2;
                    // The Ctrl flag is used once and cleared here.
                    m_IsCtrlKeyPressed = false;
                }
                else
                {
                    if (m_ListSelectedNodes.Contains(m_LastClickedNode) && (!m_ListSelectedNodes.Contains(m_RecentClickedNode)))
                        option = 3;
                    else if (m_ListSelectedNodes.Contains(m_LastClickedNode) && (m_ListSelectedNodes.Contains(m_RecentClickedNode)))
                        option = 4;
                }
            }

            switch (option)
            {
                case 1:
                    {
                        m_ListSelectedNodes.Add(m_LastClickedNode);
                        break;
                    }
                case 2:
                    {
                        DeselectNodes();
                        m_ListSelectedNodes.Clear();
                        AddNodesInSelectionList();
                        break;
                    }
                case 3:
                    {
                        AddNodesInSelectionList();
                        break;
                    }
                case 4:
                    {
                        // All selected nodes are repainted as unselected first, so the nodes
                        // removed below stay white and PaintSelectedNodes repaints the rest.
                        DeselectNodes();
                        RemoveNodesFromSelectionList();
                        break;
                    }
            }

            PaintSelectedNodes();
        }

        /// <summary>
        /// Removes the range but keeps the most recently clicked node. Example: an anchor at 7 and
        /// a click at 3 remove 4 through 7; an anchor at 3 and a click at 7 remove 3 through 6.
        /// </summary>
        private void RemoveNodesFromSelectionList()
        {
            if (m_LastClickedNodeIndex > m_RecentClickedNodeIndex)
            {
                for (int i = m_RecentClickedNodeIndex + 1; i <= m_LastClickedNodeIndex; i++)
                {
                    m_ListSelectedNodes.Remove(m_TreeNodes[i]);
                }
            }
            else
            {
                for (int i = m_LastClickedNodeIndex; i < m_RecentClickedNodeIndex; i++)
                {
                    m_ListSelectedNodes.Remove(m_TreeNodes[i]);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Refreshes TreeView control to show new files and folders
        /// </summary>
        public void RefreshTreeView()
        {
            // Works on a snapshot, so removing nodes below does not disturb the outer loop.
            StoreNodesInArray();

            foreach (UltraTreeNode node in m_TreeNodes)
            {
                if (Convert.ToBoolean(node.Tag, CultureInfo.InvariantCulture))
                {
                    // Iterates a copy of the children, because nodes are removed from node.Nodes
                    // inside the loop.
                    foreach (UltraTreeNode tempNode in new ArrayList(node.Nodes))
                    {
                        if (FileType == TranslationFileTypes.WIFF)
                        {
                            // In WIFF mode, a child folder that has since become a valid data
                            // folder is dropped, together with its own entry and its direct
                            // children's entries in the expanded list. The extension test here is
                            // case-sensitive.
                            if (Directory.Exists(tempNode.Key) && Path.HasExtension(tempNode.Key))
                            {
                                string ext = Path.GetExtension(tempNode.Key);
                                if (0 == string.Compare(ext, ARCHER_DATA_FILE_EXT))
                                {
                                    if (IsValidArcherDataFile(tempNode.Key))
                                    {
                                        TreeNodesCollection children = tempNode.Nodes;
                                        // Only the keys of the direct children are removed from
                                        // the expanded list; deeper levels are not visited.
                                        node.Nodes.Remove(tempNode);

                                        foreach (UltraTreeNode child in children)
                                        {
                                            if (m_currentlyExpandedFolders.Contains(child.Key))
                                            {
                                                m_currentlyExpandedFolders.Remove(child.Key);
                                            }
                                        }
                                        if (m_currentlyExpandedFolders.Contains(tempNode.Key))
                                        {
                                            m_currentlyExpandedFolders.Remove(tempNode.Key);
                                        }
                                    }
                                }
                            }
                        }

                        if (FileType == TranslationFileTypes.CHEMSTATION)
                        {
                            if (Directory.Exists(tempNode.Key) && Path.HasExtension(tempNode.Key))
                            {
                                string ext = Path.GetExtension(tempNode.Key);
                                if (0 == string.Compare(ext, ARCHER_DATA_FILE_EXT))
                                {
                                    bool isArcherDir = IsValidArcherDataFile( tempNode.Key );
                                    
                                    CSToArcher CS = new CSToArcher();
                                    bool isVaildCSArcherDir = CS.IsFileValid(tempNode.Key);

                                    // A .d folder that is a data folder but is rejected by
                                    // CSToArcher is dropped along with its expanded entries. One
                                    // that CSToArcher accepts is also dropped but keeps its own
                                    // expanded entry, and the forced reload below adds it back as
                                    // a leaf.
                                    if (isArcherDir && !isVaildCSArcherDir)
                                    {
                                        TreeNodesCollection children = tempNode.Nodes;
                                        node.Nodes.Remove(tempNode);

                                        foreach (UltraTreeNode child in children)
                                        {
                                            if (m_currentlyExpandedFolders.Contains(child.Key))
                                            {
                                                m_currentlyExpandedFolders.Remove(child.Key);
                                            }
                                        }
                                        if (m_currentlyExpandedFolders.Contains(tempNode.Key))
                                        {
                                            m_currentlyExpandedFolders.Remove(tempNode.Key);
                                        }
                                    }
                                    else
                                    {
                                        if (isVaildCSArcherDir)
                                        {
                                            TreeNodesCollection children = tempNode.Nodes;
                                            node.Nodes.Remove(tempNode);

                                            foreach (UltraTreeNode child in children)
                                            {
                                                if (m_currentlyExpandedFolders.Contains(child.Key))
                                                {
                                                    m_currentlyExpandedFolders.Remove(child.Key);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Any child that is no longer a folder or a file on disk is removed.
                        if (!Directory.Exists(tempNode.Key))
                        {
                            if (!File.Exists(tempNode.Key))
                            {
                                node.Nodes.Remove(tempNode);
                            }
                        }
                    }
                }
            }

            // The snapshot is rebuilt because nodes were removed above.
            StoreNodesInArray();

            foreach (UltraTreeNode node in m_TreeNodes)
            {
                if (Convert.ToBoolean(node.Tag, CultureInfo.InvariantCulture))
                {
                    // A forced reload clears each loaded node's children and reads the disk again,
                    // which also picks up new entries.
                    LoadFiles(node.Key + Path.DirectorySeparatorChar, true);
                }
            }
            
            // Reassigning the same list drops folders that vanished and expands the rest again,
            // which reloads their children.
            CurrentlyExpandedFolders = m_currentlyExpandedFolders;
            
            // The selection is cleared because refreshed nodes may no longer exist. Resetting both
            // anchors makes the next click start a fresh sequence, and the event then fires with
            // flag false.
            DeselectNodes();

            m_ListSelectedNodes.Clear();

            m_LastClickedNode = null;
            m_RecentClickedNode = null;
            OnNodesSelection();
        }

        // Checks if a node's value exists actually on the disk
        private bool IsNodeExists(UltraTreeNode node)
        {
            // True when the key names an existing folder (tested with a trailing separator) or an
            // existing file.
            if (!Directory.Exists(node.Key + Path.DirectorySeparatorChar))
            {
                if (File.Exists(node.Key))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if a directory path is an Archer data folder, i.e. contains
        /// AcqData\Contents.xml
        /// </summary>
        /// <param name="archerDataFile">Directory path to be checked</param>
        /// <returns>true if the directory is an Archer data folder</returns>
        bool IsValidArcherDataFile( string archerDataFile )
        {
            // An empty path shows an error message to the user and returns false instead of
            // throwing.
            if( string.IsNullOrEmpty( archerDataFile ) )
            {
                IUserMessage iMessage = new UserMessage( 0, string.Empty, ProgramModule.UNKNOWN,
                                                         TranslatorUIMessages.ERR_EMPTY_FILENAME );
                MSDAApplicationException e = new MSDAApplicationException( iMessage );
                DisplayUserMessage.Show( e );
            }
            else
            {
                // Example: D:\run1.d is accepted when D:\run1.d\AcqData\Contents.xml exists.
                string contentFile = archerDataFile + Path.DirectorySeparatorChar + "AcqData" +
                                     Path.DirectorySeparatorChar + "Contents.xml";

                if( File.Exists( contentFile ) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieves the selection files
        /// </summary>
        /// <returns>Selection files from tree view</returns>
        public ArrayList GetSelectedFiles()
        {
            // Turns the selection into paths. A selected file gives its own key. A selected data
            // folder that the mode's validator accepts gives its own key once. Any other selected
            // folder gives its matching direct children. Nodes missing on disk are skipped.
            ArrayList files = new ArrayList();
      			
			foreach (UltraTreeNode node in m_ListSelectedNodes)
            {
				if (!IsNodeExists(node))
				{
					continue;
				}

                if ( Directory.Exists( node.FullPath + Path.DirectorySeparatorChar ) || CheckForLogicalDrive( node.FullPath + Path.DirectorySeparatorChar ) )
				{
                    // In CHEMSTATION and IONTRAP modes, a .d folder accepted by CSToArcher or
                    // IonTrapToArcher is itself the item returned, so its children are never read.
                    if ( FileType == TranslationFileTypes.CHEMSTATION || FileType == TranslationFileTypes.IONTRAP )
                    {
                        if ( Path.HasExtension( node.FullPath ) )
                        {
                            string ext = Path.GetExtension( node.FullPath );
                            if ( !string.IsNullOrEmpty( node.FullPath ) )
                            {
                                if ( 0 == string.Compare( ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture ) )
                                {
                                    if ( FileType == TranslationFileTypes.CHEMSTATION )
                                    {
                                        CSToArcher CS = new CSToArcher();
                                        if ( CS.IsFileValid( node.FullPath ) )
                                        {
                                            if (!files.Contains(node.Key))
                                                files.Add(node.Key);

                                            continue;
                                        }
                                    }
                                    else if ( FileType == TranslationFileTypes.IONTRAP )
                                    {
                                        IonTrapToArcher ionTrapToArcher = new IonTrapToArcher();
                                        if ( ionTrapToArcher.IsFileValid( node.FullPath ) )
                                        {
                                            if (!files.Contains(node.Key))
                                                files.Add(node.Key);

                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
						 
					// Reads the folder's children if it was never expanded, so selecting a closed
					// folder still yields its files.
					if (!Convert.ToBoolean(node.Tag, CultureInfo.InvariantCulture))
					{
						LoadFiles( node.FullPath + Path.DirectorySeparatorChar, false);
					}
					
					// Only direct children are collected. Outside CHEMSTATION every child that is
					// a file is added; in CHEMSTATION and IONTRAP each child .d folder accepted by
					// the validator is added. These additions skip the duplicate check, so a file
					// selected together with its folder can appear twice.
					foreach (UltraTreeNode childNode in node.Nodes)
					{
                        if ( FileType != TranslationFileTypes.CHEMSTATION )
                        {
                            if ( File.Exists( childNode.FullPath ) )
                            {
                                files.Add( childNode.Key );
                            }
                        }

                        if ( FileType == TranslationFileTypes.CHEMSTATION || FileType == TranslationFileTypes.IONTRAP )
                        {
                            if ( Path.HasExtension( childNode.FullPath ) )
                            {
                                string ext = Path.GetExtension( childNode.FullPath );
                                if ( !string.IsNullOrEmpty( childNode.FullPath ) )
                                {
                                    if ( 0 == string.Compare( ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture ) )
                                    {
                                        if ( FileType == TranslationFileTypes.CHEMSTATION )
                                        {
                                            CSToArcher CS = new CSToArcher();
                                            if ( CS.IsFileValid( childNode.FullPath ) )
                                            {
                                                files.Add( childNode.Key );
                                            }
                                        }
                                        else if ( FileType == TranslationFileTypes.IONTRAP )
                                        {
                                            IonTrapToArcher ionTrapToArcher = new IonTrapToArcher();
                                            if ( ionTrapToArcher.IsFileValid( childNode.FullPath ) )
                                            {
                                                files.Add( childNode.Key );
                                            }
                                        }
                                    }
                                }
                            }
                        }
					}
				}
				else
				{
					// A selected file node contributes its own key.
					files.Add(node.Key);
				}
            }
            			
			return files;
        }

		/// <summary>
		/// Refreshes the tree view to show new files and folders
		/// </summary>
		public void RefreshFiles()
		{
			RefreshTreeView();
		}

        #region Private Event Handler Methods
        private void OnBeforeNodeSelection(object sender, BeforeSelectEventArgs e)
        {
            // The tree's own selection is always cancelled; the control tracks and paints the
            // selection itself.
            e.Cancel = true;

            // On the first click after construction or a refresh, both anchors are the clicked
            // node. Afterwards, the previous current node becomes the anchor.
            if (m_LastClickedNode == null && m_RecentClickedNode == null)
            {
                m_LastClickedNode = e.NewSelections[0];
                m_RecentClickedNode = m_LastClickedNode;
            }
            else
            {
                m_LastClickedNode = m_RecentClickedNode;
                m_RecentClickedNode = e.NewSelections[0];
            }

            // Modifier keys are compared exactly, so a Ctrl+Shift or Alt click moves the anchors
            // but changes no selection; the selection event is still raised.
            if (Control.ModifierKeys == Keys.None)
            {
                ProcessNormalClick();
            }

            if (Control.ModifierKeys == Keys.Control)
            {
                m_IsCtrlKeyPressed = true;
                ProcessCtrlClick();
            }

            if (Control.ModifierKeys == Keys.Shift)
            {
                ProcessShiftClick();
            }

            // Raised after every click, but it reports only when one node or no node is selected.
            OnNodesSelection();
        }
	
        private void OnBeforeTreeNodeIsExpanded(object sender, CancelableNodeEventArgs e)
        {
            // A node that is missing on disk cannot expand.
            if (IsNodeExists(e.TreeNode))
            {
                if ( Directory.Exists( e.TreeNode.Key + Path.DirectorySeparatorChar ) || CheckForLogicalDrive( e.TreeNode.Key + Path.DirectorySeparatorChar ) )
                {
                    // A data folder accepted by CSToArcher or IonTrapToArcher is reported through
                    // FileDoubleClickEvent and returns without loading its children or being added
                    // to the expanded list; the expansion itself is not cancelled.
                    if ( FileType == TranslationFileTypes.CHEMSTATION || FileType == TranslationFileTypes.IONTRAP )
                    {
                        if ( Path.HasExtension( e.TreeNode.Key ) )
                        {
                            string ext = Path.GetExtension( e.TreeNode.Key );
                            if ( !string.IsNullOrEmpty( ext ) )
                            {
                                if ( 0 == string.Compare( ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture ) )
                                {
                                    if ( FileType == TranslationFileTypes.CHEMSTATION )
                                    {
                                        CSToArcher CS = new CSToArcher();
                                        if ( CS.IsFileValid( e.TreeNode.Key ) )
                                        {
                                            FileDoubleClickEventArguments arg = new FileDoubleClickEventArguments();
                                            arg.filePath = e.TreeNode.Key;
                                            EventHelper.FireEventSynchronously( FileDoubleClickEvent, new object[] { this, arg } );
                                            return;
                                        }
                                    }
                                    else if ( FileType == TranslationFileTypes.IONTRAP )
                                    {
                                        IonTrapToArcher chromToArcher = new IonTrapToArcher();
                                        if ( chromToArcher.IsFileValid( e.TreeNode.Key ) )
                                        {
                                            FileDoubleClickEventArguments arg = new FileDoubleClickEventArguments();
                                            arg.filePath = e.TreeNode.Key;
                                            EventHelper.FireEventSynchronously( FileDoubleClickEvent, new object[] { this, arg } );
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // The key is recorded before loading so RefreshTreeView can restore this
                    // folder later.
                    if (!m_currentlyExpandedFolders.Contains(e.TreeNode.Key))
                    {
                        m_currentlyExpandedFolders.Add(e.TreeNode.Key);
                    }

                    // Loads the children (no disk read when Tag is already true) and switches to
                    // the open-folder icon.
                    LoadFiles(e.TreeNode.Key + Path.DirectorySeparatorChar, false);
                    e.TreeNode.LeftImages.Clear();
                    e.TreeNode.LeftImages.Add(Translator.Resources.Resource.OPEN);
                }
                else
                {
                    // Expanding a file node reports its key through FileDoubleClickEvent.
                    FileDoubleClickEventArguments arg = new FileDoubleClickEventArguments();
                    arg.filePath = e.TreeNode.Key;
                    EventHelper.FireEventSynchronously( FileDoubleClickEvent, new object[] { this, arg } );
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
	
        private void OnAfterTreeNodeIsCollapsed(object sender, NodeEventArgs e)
        {
            // In CHEMSTATION mode, collapsing a data folder accepted by CSToArcher is reported
            // through FileDoubleClickEvent and leaves the expanded list alone. Other folders are
            // dropped from the list and get the closed icon.
            if ( Directory.Exists( e.TreeNode.Key + Path.DirectorySeparatorChar ) || CheckForLogicalDrive( e.TreeNode.Key + Path.DirectorySeparatorChar ) )
            {
                if ( FileType == TranslationFileTypes.CHEMSTATION )
                {
                    if ( Path.HasExtension( e.TreeNode.Key ) )
                    {
                        string ext = Path.GetExtension( e.TreeNode.Key );
                        if ( !string.IsNullOrEmpty( ext ) )
                        {
                            if ( 0 == string.Compare( ext, ARCHER_DATA_FILE_EXT, true, CultureInfo.InvariantCulture ) )
                            {
                                if ( FileType == TranslationFileTypes.CHEMSTATION )
                                {
                                    CSToArcher CS = new CSToArcher();
                                    if ( CS.IsFileValid( e.TreeNode.Key ) )
                                    {
                                        FileDoubleClickEventArguments arg = new FileDoubleClickEventArguments();
                                        arg.filePath = e.TreeNode.Key;
                                        EventHelper.FireEventSynchronously( FileDoubleClickEvent, new object[] { this, arg } );
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                if (m_currentlyExpandedFolders.Contains(e.TreeNode.Key))
                {
                    m_currentlyExpandedFolders.Remove(e.TreeNode.Key);
                }

                e.TreeNode.LeftImages.Clear();
                e.TreeNode.LeftImages.Add(Translator.Resources.Resource.CloseData);
            }
            else if (File.Exists(e.TreeNode.Key))
            {
                // A collapse on a file node also raises FileDoubleClickEvent with its key.
                FileDoubleClickEventArguments arg = new FileDoubleClickEventArguments();
                arg.filePath = e.TreeNode.Key;
                EventHelper.FireEventSynchronously(FileDoubleClickEvent, new object[] { this, arg });
            }
            else
            {
                // A node that is gone from disk only gets the closed icon back.
                e.TreeNode.LeftImages.Clear();
                e.TreeNode.LeftImages.Add(Translator.Resources.Resource.CloseData);
            }
        }
	
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // A right-click anywhere in the tree raises ShowContextMenuEvent with the mouse point
            // converted from tree client coordinates to screen coordinates.
            if (e.Button.Equals(MouseButtons.Right))
            {
                ShowFileBrowserContextMenuEventArguments showContextMenuArg = new ShowFileBrowserContextMenuEventArguments();
                System.Drawing.Point drawPoint = new System.Drawing.Point(e.X, e.Y);
                System.Drawing.Point drawPoint1 = m_TreeWiffFiles.PointToScreen(drawPoint);
                showContextMenuArg.location = drawPoint1;

                EventHelper.FireEventSynchronously(ShowContextMenuEvent, new object[] { this, showContextMenuArg });
            }
        }
        private void OnNodesSelection()
        {
            NodesSelectionEventArguments nodesSelectionArgs = new NodesSelectionEventArguments();
            // flag true means exactly one node is selected and false means none; with two or more
            // selected, no event is raised.
            if (m_ListSelectedNodes.Count == 1)
            {
                nodesSelectionArgs.flag = true;
                EventHelper.FireEventSynchronously(this.NodesSelectionEvent, new object[] { this, nodesSelectionArgs });
            }
            if (m_ListSelectedNodes.Count == 0)
            {
                nodesSelectionArgs.flag = false;
                EventHelper.FireEventSynchronously(this.NodesSelectionEvent, new object[] { this, nodesSelectionArgs });

            }
            
        }
        #endregion Private Event Handler Method
    }

    #region Public Classes

    /// <summary>
    /// Class defines custom event arguments for double click event
    /// </summary>
    public class FileDoubleClickEventArguments : EventArgs
    {
        /// <summary>
        /// Key of the node, which is its full path without a trailing separator.
        /// </summary>
        public string filePath { get; set; }
    }

    /// <summary>
    /// Class defines custom event arguments for Show Context Menu event
    /// </summary>
    public class ShowFileBrowserContextMenuEventArguments : EventArgs
    {
        /// <summary>
        /// Screen coordinates of the right-click.
        /// </summary>
        public Point location { get; set; }
    }

    /// <summary>
    /// Class defines custom event arguments for Nodes Selection Event
    /// </summary>
    public class NodesSelectionEventArguments : EventArgs
    {
        /// <summary>
        /// True for exactly one selected node, false for none.
        /// </summary>
        public bool flag { get; set; }
          
    }

    #endregion Public Classes
}
