/*
 * Shows a list of data files in an Infragistics grid bound to a DataTable, with a check box per
 * file that decides which files GetFileList returns. AddFile brings files in: it skips duplicates
 * by a culture-aware, case-insensitive name match and resets each row to the not-started state.
 * UpdateTranslationStatus later writes the message, time, details and state into the row found by
 * its file-name primary key and restyles the status cell. Grid events become the control's own
 * events: a right click, a delete key press and a selection change each raise one. Several methods
 * use the same index for a grid row and a table row, so they rely on both keeping the same order.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Agilent.MassSpectrometry.DataAnalysis;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    
    #endregion
    
    /// <summary>
    /// User control that owns the grid and the DataTable behind it; callers drive it through the
    /// public methods and listen to its three events.
    /// </summary>
    public class TranslationFileListControl : UserControl
    {
        #region Member Variables

        //column keys
        private const int COLUMNFILESELECT_KEY = 0;
        /// <summary>
        /// The column keys are positions in the table's column order, and InitializeDataTable names
        /// each column with the string of that position, so COLUMNFILESELECT_KEY as text is "0",
        /// which matches the check box column's key.
        /// </summary>
        private const int COLUMNFILENAME_KEY = 1;
        private const int COLUMNTRANSSTATUSSTRING_KEY = 2;
        private const int COLUMNERROR_KEY = 3;
        private const int COLUMNTRTIME_KEY = 4;
        private const int COLUMNERRDETAILS_KEY = 5;
        private const int COLUMNTRANSLATIONSTATUS_KEY = 6;

        /// <summary>
        /// Grid that displays m_DataTable; it is created in InitializeComponent and bound in
        /// InitializeDataTable.
        /// </summary>
        private UltraGrid m_FileGrid;
        private bool m_Active;

        /// <summary>
        /// Holds one row per file, with seven columns: checked, file name (the primary key), status
        /// text, message, time text, error details and translation state.
        /// </summary>
        private DataTable m_DataTable;
        /// <summary>
        /// Private backing events; the public events below only forward add and remove to them, and
        /// the handlers raise them through EventHelper.FireEventSynchronously.
        /// </summary>
        private event RowsSelectionChangeEventDelegate m_RowsSelectionChangeEvent;
        private event Delegate_WiffFilesRemovalByDeleteKeyPress m_WiffFilesRemovalByDeleteKeyPressEvent;
        private event ShowContextMenuEventDelegate m_ShowContextMenuEvent;

        private TranslationFileTypes m_FileType;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised when the grid selection changes and after DeleteSelectedRows, carrying a
        /// RowSelectionChangeEventArguments.
        /// </summary>
        public event RowsSelectionChangeEventDelegate RowsSelectionChangeEvent
        {
            add
            {
                m_RowsSelectionChangeEvent += value;
            }
            remove
            {
                m_RowsSelectionChangeEvent -= value;
            }
        }

        /// <summary>
        /// Raised after the grid has deleted rows in response to its own delete action, with
        /// EventArgs.Empty.
        /// </summary>
        public event Delegate_WiffFilesRemovalByDeleteKeyPress WiffFilesRemovalByDeleteKeyPressEvent
        {
            add
            {
                m_WiffFilesRemovalByDeleteKeyPressEvent += value;
            }
            remove
            {
                m_WiffFilesRemovalByDeleteKeyPressEvent -= value;
            }
        }

        /// <summary>
        /// Raised on a right mouse press over the grid, carrying the screen location for the menu.
        /// </summary>
        public event ShowContextMenuEventDelegate ShowContextMenuEvent
        {
            add
            {
                m_ShowContextMenuEvent += value;
            }
            remove
            {
                m_ShowContextMenuEvent -= value;
            }
        }

        #endregion

        #region Public Delegate Declarations
    
        public delegate void Delegate_WiffFilesRemovalByDeleteKeyPress(Object sender, EventArgs args);
        public delegate void RowsSelectionChangeEventDelegate(Object sender, EventArgs args);
        public delegate void ShowContextMenuEventDelegate(object sender, EventArgs args);

        #endregion

        #region Public Properties
    
        /// <summary>
        /// Hidden from the designer's property grid; the constructor sets it to true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the constructor sets it to WIFF.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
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

        #endregion
       /// <summary>
       /// Constructor called to initialize this control, by default a file type of WIFF is used
       /// </summary>
        #region Constructor
        public TranslationFileListControl()
        {
            // The order matters: the grid must exist before InitializeDataTable binds it, and
            // Bands[0].Columns are indexed below only after the table is bound as the data source.
            InitializeComponent();
            InitializeDataTable();

            this.FileType = TranslationFileTypes.WIFF;
            this.Active = true;
            // Handlers are attached only after the table is bound and the defaults are set.
            EnableEventHandlers();

            //hide the error detail, translation time and translation progress columns
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[5].Hidden = true;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[4].Hidden = true;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[6].Hidden = true;

            // Column 0 holds the bool "checked" value and is drawn as a check box that is ticked
            // for new rows.
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[0].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[0].DefaultCellValue = DefaultableBoolean.True;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[0].LockedWidth = true;
            
            // clicking a cell selects the row
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[1].CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            // clicking a cell selects the row
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[2].CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            // clicking a cell selects the row
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[3].CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            //mode of the grid headers
            this.m_FileGrid.DisplayLayout.Override.BorderStyleHeader = UIElementBorderStyle.Dotted;
            //initialize the width of the columns
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[0].Width = this.m_FileGrid.Width/13;
            // Widths are fractions of the grid width at construction time; for a 910-pixel grid
            // they come to 70, 455, 130 and 303 pixels. The grid's ExtendLastColumn auto-fit then
            // stretches the last visible column.
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[1].Width = this.m_FileGrid.Width/2;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[2].Width = this.m_FileGrid.Width/7;
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[3].Width = this.m_FileGrid.Width/3;

            this.m_FileGrid.DisplayLayout.Bands[0].Columns[2].CellAppearance.TextHAlign = HAlign.Center;
            // Limits the grid to a single column and row scroll region, so the user cannot split
            // the view.
            this.m_FileGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.m_FileGrid.DisplayLayout.MaxRowScrollRegions = 1;
            // Long messages are shortened with a path-style ellipsis instead of wrapping.
            this.m_FileGrid.DisplayLayout.Bands[0].Columns[3].CellAppearance.TextTrimming = TextTrimming.EllipsisPath;

        }
        #endregion

        #region Events

        /// <summary>
        /// Only the right button does anything here; e.X and e.Y are in grid client coordinates, so
        /// they are turned into screen coordinates before the menu location is passed on.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // On right clicking the mouse on the this control display the context menu
            if (e.Button.Equals(MouseButtons.Right))
            {
                ShowFileListContextMenuEventArguments args = new ShowFileListContextMenuEventArguments();
                Point currentLocation = new Point(e.X, e.Y);
                Point location = this.m_FileGrid.PointToScreen(currentLocation);
                args.location = location;
                EventHelper.FireEventSynchronously(this.m_ShowContextMenuEvent, new object[] { this, args } );
            }

        }
        
        /// <summary>
        /// Handler for delete a selected raw key press event.
        /// </summary>
        /// <param name="sender"> Control that fired the event</param>
        /// <param name="e"> BeforeRowsDeletedEventArgs containing event data </param>
        private void OnBeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Suppresses the grid's own confirmation prompt, so a delete key press removes the
            // selected rows at once.
            e.DisplayPromptMsg = false;
        }
 
        /// <summary>
        /// Handler for After Rows deleted Event, deleted wiff file is removed from  list.
        /// </summary>
        private void OnAfterRowsDeleted(object sender, EventArgs e)
        {         
            // for removing file from list
            EventHelper.FireEventSynchronously(this.m_WiffFilesRemovalByDeleteKeyPressEvent, new object[] { this, EventArgs.Empty });
        }

        /// <summary>
        /// Tells listeners whether any row is selected and passes the status of every selected row.
        /// With nothing selected, flag is false and the list is empty.
        /// </summary>
        private void OnRowSelectionChange(object sender, AfterSelectChangeEventArgs e)
        {
            RowSelectionChangeEventArguments args = new RowSelectionChangeEventArguments();

            if (this.m_FileGrid.Selected.Rows.Count == 0)
            {
                args.flag = false;
            }
            if (this.m_FileGrid.Selected.Rows.Count > 0)
            {

                args.flag = true;

            }


            args.transStatusDetails = FillTranslationStatusDetails();


            EventHelper.FireEventSynchronously(this.m_RowsSelectionChangeEvent, new object[] { this, args });

        }

        /// <summary>
        /// Sets the check box of every row when selectedFiles is false, or only of the selected
        /// rows when it is true, and writes through the table so that the bound grid shows the
        /// change after Refresh.
        /// </summary>
        public void SetCheckedState(bool checkState,bool selectedFiles)
        {
          
            if (selectedFiles == false)
            {
                if (this.m_FileGrid.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in m_FileGrid.Rows)
                    {
                        // Each grid row is mapped to its table row by the file-name primary key,
                        // and then to that row's table index.
                        string fileName = ((object)row.Cells[1].Value).ToString();
                       
                        DataRow dr = m_DataTable.Rows.Find(fileName);

                        int index = m_DataTable.Rows.IndexOf(dr);

                        m_DataTable.Rows[index][0] = checkState;

                    }
                }
            }
            else
            {
                if (this.m_FileGrid.Selected.Rows.Count > 0)
                {
                    foreach (UltraGridRow selectedRow in m_FileGrid.Selected.Rows)
                    {
                        string fileName = ((object)selectedRow.Cells[1].Value).ToString();

                        DataRow dr = m_DataTable.Rows.Find(fileName);

                        int index = m_DataTable.Rows.IndexOf(dr);

                        m_DataTable.Rows[index][0] = checkState;

                    }

                }
            }

            // Repaints the grid so that the check box changes made directly in the table are
            // visible.
            m_FileGrid.Refresh();

        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Removes every file; the bound grid empties with the table.
        /// </summary>
        public void ClearTable()
        {
            this.m_DataTable.Rows.Clear();
        }

        /// <summary>
        /// Adds each path that is not yet listed, checked and in the not-started state. Paths
        /// already present are not duplicated, but their row is reset all the same. Any existing
        /// selection is cleared first.
        /// </summary>
        public void AddFile(ArrayList files)
        {
            DeselectAllTheRows();

            for (int i = 0; i < files.Count; i++)
            {

                // The check ahead of Add is needed because file name is the primary key, and
                // adding a duplicate key to the table throws.
                if (!IsFileAlreadyExists(Convert.ToString(files[i], CultureInfo.CurrentUICulture)))
                {
                    this.m_DataTable.Rows.Add(true, files[i], TranslationStatus.STATE_NOTSTARTED, System.String.Empty, TimeSpan.Zero ,System.String.Empty, FileTranslationState.NOTSTARTED);
                    
                }

                // Looks the row up again by name, because the path may already have been in the
                // list at another position; the index is then used for both the table row and the
                // grid row.
                int fileIndex = GetRowIndexInFileGrid(Convert.ToString(files[i], CultureInfo.CurrentUICulture));
                InitializeNewlyAddedRow(fileIndex, this.m_FileGrid.Rows[fileIndex]);
            }

          


        }

        /// <summary>
        /// Two passes: the first counts the checked rows to size the array, the second copies their
        /// names in table order. For three rows checked true, false, true, the result holds the
        /// first and third names. Returns null, not an empty array, when nothing is checked.
        /// </summary>
        public string[] GetFileList()
        {
            int TotalCheckedFiles = 0;
            for (int i = 0; i < m_DataTable.Rows.Count; i++)
            {
                if (Convert.ToBoolean(m_DataTable.Rows[i][0],CultureInfo.InvariantCulture).Equals(true))
                {
                    TotalCheckedFiles++;
                }
            }
            if (TotalCheckedFiles > 0)
            {
                string[] files = new String[TotalCheckedFiles];
                
                for (int i = 0, fileNum = 0; i < m_DataTable.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(m_DataTable.Rows[i][0], CultureInfo.InvariantCulture).Equals(true))
                    {
                        files[fileNum++] = this.m_DataTable.Rows[i][1].ToString();
                    }
                }

                return files;
            }
            return null;
        }

        /// <summary>
        /// Counts every row in the table, checked or not.
        /// </summary>
        public int GetNoOfFilesPresentInFileList()
        {
       // Get the file count in the grid. 
            return m_DataTable.Rows.Count;
        }

        /// <summary>
        /// Turning off AllowUpdate stops cell edits, including the check boxes, for the whole grid.
        /// </summary>
        public void SetFileListState(bool IsReadOnly)
        {
            // While Translation the file list is read-only.
            if (IsReadOnly)
            {
                m_FileGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            }
            else
            {
                m_FileGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Walks backwards so that removing a table row does not shift the positions of the grid
        /// rows still to be checked. Grid row i is removed as table row i, which relies on the two
        /// having the same order.
        /// </summary>
        public void DeleteSelectedRows()
        {
            
            for (int i = m_FileGrid.Rows.Count - 1; i >= 0; i--)
            {
                if (m_FileGrid.Rows[i].Selected)
                    this.m_DataTable.Rows.RemoveAt(i);

            }

            // After a deletion nothing remains selected, so listeners get flag false and no status
            // details.
            RowSelectionChangeEventArguments args = new RowSelectionChangeEventArguments();
            args.flag = false;
            args.transStatusDetails = null;
            EventHelper.FireEventSynchronously(this.m_RowsSelectionChangeEvent, new object[] { this, args });
           
        }

        /// <summary>
        /// Does nothing when the file name is not in the table. Otherwise it copies the status into
        /// the row and styles the status cell by state; the table index is also used as the grid
        /// row index.
        /// </summary>
        public void UpdateTranslationStatus(TranslationStatus status)
        {
            //find the row in the table for this file name
            DataRow dr = m_DataTable.Rows.Find(status.FileName);


            if (dr != null)
            {
                //update information
                int index = m_DataTable.Rows.IndexOf(dr);
                m_DataTable.Rows[index][3] = status.ErrMessage;
                // Stores the time as unpadded hours:minutes:seconds:milliseconds; for 1 h 2 min 3
                // s 45 ms this gives "1:2:3:45", which ConvertStringToTimeSpanObject reads back as
                // four parts.
                string progressString = status.TranslationTime.Hours + ":" + status.TranslationTime.Minutes + ":" + status.TranslationTime.Seconds + ":" + status.TranslationTime.Milliseconds;
                m_DataTable.Rows[index][4] = progressString;
                m_DataTable.Rows[index][5] = status.ErrDetails;
                //update progress string based on the state of the translation process for this file
                m_DataTable.Rows[index][6] = status.TranslationState;
                m_DataTable.Rows[index][2] = status.TranslationStateString;
                // The finished states (failed, completed, completed with warning or info) uncheck
                // the file, so GetFileList no longer returns it. In progress and not started keep
                // the check box as it is.
                switch (status.TranslationState)
                {
                    case FileTranslationState.FAILED:
                        {
                            // A failed row gets red text and an error icon, with text and icon
                            // left-aligned so that both fit in the cell.
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.Red;
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = Translator.Resources.Resource.erroricon.ToBitmap();
                            // make checkbox unselected for failed index.
                            m_DataTable.Rows[index][0] = false;
                            // bug fix:8049
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Cells[2].Appearance.ImageHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Appearance.ResetBackColor();
                            break;
                        }
                    case FileTranslationState.INPROGRESS:
                        {
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Center;
                            //change the back color of Row
                            m_FileGrid.Rows[index].Appearance.BackColor = System.Drawing.Color.FromArgb(160, 216, 216);
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = null;
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.Black;
                            //should not deselect the checkbox for inprogress
                            break;
                        }
                    case FileTranslationState.COMPLETED:
                        {
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Center;
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = null;
                            // Completed is shown in green with no icon.
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.FromArgb(44, 148, 18);
                            //make checkbox unselected for completed index.
                            m_DataTable.Rows[index][0] = false;
                            m_FileGrid.Rows[index].Appearance.ResetBackColor();
                            break;
                        }
                    case FileTranslationState.NOTSTARTED:
                        {
                            //if the the file was completed but state changes to not started
                            //this occurs in case of cancelation when the files are still sitting in queue
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = null;
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.Black;
                            m_FileGrid.Rows[index].Appearance.ResetBackColor();
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Center;
                            break;
                        }
                    case FileTranslationState.COMPLETEDWITHWARNING:
                        {
                            // bug fix:8049
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Cells[2].Appearance.ImageHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = Translator.Resources.Resource.warningicon.ToBitmap();
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.Blue;
                            // make checkbox unselected for completed with warning index.
                            m_DataTable.Rows[index][0] = false;
                            m_FileGrid.Rows[index].Appearance.ResetBackColor();
                            break;
                        }
                    case FileTranslationState.COMPLETEDWITHINFO:
                        {
                            // bug fix:8049
                            m_FileGrid.Rows[index].Cells[2].Appearance.TextHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Cells[2].Appearance.ImageHAlign = HAlign.Left;
                            m_FileGrid.Rows[index].Cells[2].Appearance.Image = Translator.Resources.Resource.infoicon.ToBitmap();
                            m_FileGrid.Rows[index].Cells[2].Appearance.ForeColor = System.Drawing.Color.Blue;
                            // make checkbox unselected for completed with info index.
                            m_DataTable.Rows[index][0] = false;
                            m_FileGrid.Rows[index].Appearance.ResetBackColor();
                            break;
                        }
                }
                // Repaints so that the new appearance and check box values show at once.
                m_FileGrid.Refresh();
            }
        }

 
        #endregion

        #region Private Functions

        /// <summary>
        /// Linear search over the grid's file-name cells using the table's locale, ignoring case,
        /// kana type and width. Returns the first matching position, or -1 if there is none.
        /// </summary>
        private int GetRowIndexInFileGrid(string fileName)
        {
            for (int row = 0; row < m_FileGrid.Rows.Count; row++)
            {
                if (m_DataTable.Locale.CompareInfo.Compare(Convert.ToString(m_FileGrid.Rows[row].Cells[1].Value, CultureInfo.CurrentUICulture), fileName, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth) == 0)
                {
                    return row;
                }

            }
            return -1;
        }


        /// <summary>
        /// Clears the selection row by row, touching only rows that are selected.
        /// </summary>
        private void DeselectAllTheRows()
        {
            for (int i = 0; i < m_FileGrid.Rows.Count; i++)
            {
                if (m_FileGrid.Rows[i].Selected)
                    m_FileGrid.Rows[i].Selected = false;
            }
        }

        /// <summary>
        /// Same comparison as GetRowIndexInFileGrid, but over the table rows, so "A.wiff" and
        /// "a.WIFF" count as the same file.
        /// </summary>
        private bool IsFileAlreadyExists(string fileName)
        {
            for (int i = 0; i < m_DataTable.Rows.Count; i++)
            {
                if (m_DataTable.Locale.CompareInfo.Compare(Convert.ToString(m_DataTable.Rows[i][1], CultureInfo.CurrentUICulture), fileName, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth) == 0)
                    return true;
            }
            return false;
        }

        private void InitializeDataTable()
        {
            m_DataTable = new DataTable();
            // The locale set here supplies the CompareInfo used by the two name searches.
            m_DataTable.Locale = CultureInfo.CurrentUICulture;
            DataColumn column = null;
            // Column names are the digits 0 to 6, so grid column keys and row item indexes line up
            // with the COLUMN..._KEY constants.
            column = m_DataTable.Columns.Add(0.ToString(CultureInfo.InvariantCulture), typeof(bool));
            column.Caption = string.Empty;
            column = m_DataTable.Columns.Add(1.ToString(CultureInfo.InvariantCulture), typeof(String));
            column.Caption = (string)BaseUtilities.GetResourceString("col_DataFiles", true);
            column = m_DataTable.Columns.Add(2.ToString(CultureInfo.InvariantCulture), typeof(String));
            column.Caption = (string)BaseUtilities.GetResourceString("col_Status", true);
            column = m_DataTable.Columns.Add(3.ToString(CultureInfo.InvariantCulture), typeof(String));
            column.Caption =(string) BaseUtilities.GetResourceString("col_Message", true);
            column = m_DataTable.Columns.Add(4.ToString(CultureInfo.InvariantCulture), typeof(String));
            column.Caption = (string)BaseUtilities.GetResourceString("col_TranslationTime",true);
            column = m_DataTable.Columns.Add(5.ToString(CultureInfo.InvariantCulture), typeof(String));
            column.Caption = (string)BaseUtilities.GetResourceString("Error Details",true);
            // The state column is typed as the enum itself; the status text for display goes in
            // column 2.
            column = m_DataTable.Columns.Add(6.ToString(CultureInfo.InvariantCulture), typeof(FileTranslationState));
            column.Caption = (string)BaseUtilities.GetResourceString("col_Progress",true);
            
            // Making the file name the primary key enables Rows.Find by name and rejects duplicate
            // names.
            DataColumn[] keys = new DataColumn[1];
            keys[0] = m_DataTable.Columns[1.ToString(CultureInfo.InvariantCulture)];
            this.m_DataTable.PrimaryKey = keys;
            // Binding the table creates the grid's band columns, which the constructor configures
            // afterwards.
            this.m_FileGrid.DataSource = this.m_DataTable;
        }

        /// <summary>
        /// Attached once, from the constructor; calling this again would attach each handler a
        /// second time.
        /// </summary>
        private void EnableEventHandlers()
        {
            this.m_FileGrid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.OnBeforeRowsDeleted);
            this.m_FileGrid.AfterRowsDeleted += new EventHandler(this.OnAfterRowsDeleted);
            this.m_FileGrid.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.m_FileGrid.AfterSelectChange += new AfterSelectChangeEventHandler(this.OnRowSelectionChange);
            this.m_FileGrid.CellChange+=new CellEventHandler(m_FileGrid_CellChange);   
        }

       
        /// <summary>
        /// Only check box edits are kept: UpdateData commits them to the table at once, and the row
        /// is selected so that the edited file also becomes part of the selection. Edits to any
        /// other column are cancelled.
        /// </summary>
        void m_FileGrid_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key.Equals(COLUMNFILESELECT_KEY.ToString(CultureInfo.InvariantCulture)))
            {
                    this.m_FileGrid.UpdateData();
                if (!e.Cell.Row.Selected)
                {
                    e.Cell.Row.Selected = true;
                }
            }
            else
            {
                e.Cell.CancelUpdate();
            }
        }

        /// <summary>
        /// Collects the translation status details of the selected rows
        /// </summary>
        public List<TranslationStatus> FillTranslationStatusDetails()
        {
            
           // Walks all grid rows rather than Selected.Rows, so the list follows grid order; rows
           // whose name is not found in the table are skipped.
           List<TranslationStatus> transStatusDetails = new List<TranslationStatus>();
            foreach (UltraGridRow selectedRow in m_FileGrid.Rows)
            {
                if (selectedRow.Selected)
                {
                    DataRow dr = m_DataTable.Rows.Find(selectedRow.Cells[1].Text);
                    if (dr != null)
                    {
                        TranslationStatus transStatus = new TranslationStatus();
                        transStatus.FileName = Convert.ToString(dr.ItemArray[1], CultureInfo.CurrentUICulture);
                        transStatus.ErrMessage = Convert.ToString(dr.ItemArray[3].ToString(), CultureInfo.CurrentUICulture); ;
                        transStatus.ErrDetails = Convert.ToString(dr.ItemArray[5].ToString(), CultureInfo.CurrentUICulture); ;

                        // Reads the stored enum back through its integer value and converts it to
                        // FileTranslationState.
                        int value = (int)dr.ItemArray[6];
                        transStatus.TranslationState = (FileTranslationState)Enum.ToObject(typeof(FileTranslationState), value);

                        string progressString = Convert.ToString(dr.ItemArray[4], CultureInfo.CurrentUICulture);
                        // The time text is parsed back into a TimeSpan, so a stored "1:2:3:45"
                        // becomes 1 h 2 min 3 s 45 ms.
                        transStatus.TranslationTime = ConvertStringToTimeSpanObject(progressString);

                        transStatusDetails.Add(transStatus);
                    }
                }

            }

            return transStatusDetails;
        }

        /// <summary>
        /// Null or empty text gives TimeSpan.Zero. With exactly four colon-separated parts, all
        /// four are read. Otherwise only the first part is read, as hours, so "5" gives five hours.
        /// A non-numeric part makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private TimeSpan ConvertStringToTimeSpanObject(string timeString)
        {
            if (!string.IsNullOrEmpty(timeString))
            {
                int hours = 0;
                int minutes = 0;
                int seconds = 0;
                int milliseconds = 0;

                //split the string to the relevant portions
                string[] split = timeString.Split(':');
                hours = Convert.ToInt32(split[0], CultureInfo.CurrentUICulture);
                if (split.Length == 4)
                {
                    minutes = Convert.ToInt32(split[1], CultureInfo.CurrentUICulture);
                    seconds = Convert.ToInt32(split[2], CultureInfo.CurrentUICulture);
                    milliseconds = Convert.ToInt32(split[3], CultureInfo.CurrentUICulture);
                }

                // The day argument is always zero; hours above 23 still carry into days inside
                // TimeSpan.
                TimeSpan time = new TimeSpan(0, hours, minutes, seconds, milliseconds);
                
                return time;
            }
            return new TimeSpan();
        }

        /// <summary>
        /// Writes the same values that AddFile uses for a fresh row, and clears any colour or icon
        /// left on the status cell by an earlier run. fileIndex is used for the table row and
        /// tableUIRow for the grid row.
        /// </summary>
        private void InitializeNewlyAddedRow(int fileIndex, UltraGridRow tableUIRow)
        {
            this.m_DataTable.Rows[fileIndex][0] = true;
            this.m_DataTable.Rows[fileIndex][6] = FileTranslationState.NOTSTARTED;
            this.m_DataTable.Rows[fileIndex][2] = TranslationStatus.STATE_NOTSTARTED;
            this.m_DataTable.Rows[fileIndex][3] = System.String.Empty;
            this.m_DataTable.Rows[fileIndex][4] = TimeSpan.Zero;
            this.m_DataTable.Rows[fileIndex][5] = System.String.Empty;
            tableUIRow.Cells[2].Appearance.ForeColor=System.Drawing.Color.Black;
            tableUIRow.Cells[2].Appearance.Image=null;
            tableUIRow.Cells[2].Appearance.TextHAlign = HAlign.Center;

        }
        #endregion

        /// <summary>
        /// Standard designer dispose: releases the components container when disposing, then the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: columns cannot be moved or swapped but can be resized, column headers
        /// cannot be selected, and empty rows fill the free space.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationFileListControl));
            this.m_FileGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_FileGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_FileGrid
            // 
            this.m_FileGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            ultraGridBand1.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.m_FileGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.m_FileGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_FileGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.m_FileGrid.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.m_FileGrid.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.m_FileGrid.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.HideRowSelector;
            this.m_FileGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.m_FileGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            this.m_FileGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(this.m_FileGrid, "m_FileGrid");
            this.m_FileGrid.Name = "m_FileGrid";
            this.m_FileGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
            // 
            // TranslationFileListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_FileGrid);
            this.Name = "TranslationFileListControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_FileGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #region Private Members
        /// <summary>
        /// Designer container released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


    }
}
