// Stand-in for Infragistics.Win.UltraWinGrid (Infragistics WinForms, not to be had): the file list of the
// Translator window (013) on a WinForms DataGridView bound to its DataTable, one column per table column.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AutoFitStyle { ExtendLastColumn }
    public enum AllowColMoving { NotAllowed }
    public enum AllowColSizing { Free }
    public enum AllowColSwapping { NotAllowed }
    public enum SelectType { None }
    public enum EmptyRowStyle { HideRowSelector }
    public enum ColumnAutoSizeMode { AllRowsInBand }
    public enum ColumnSizingArea { EntireColumn }
    public enum UpdateMode { OnCellChangeOrLostFocus }
    public enum CellClickAction { RowSelect }
    public enum ColumnStyle { CheckBox }

    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public bool DisplayPromptMsg { get; set; }
    }

    public class AfterSelectChangeEventArgs : EventArgs { }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }

        public UltraGridCell Cell { get; private set; }
    }

    public class UltraGridOverride
    {
        private readonly UltraGrid m_Grid;

        internal UltraGridOverride(UltraGrid grid) { m_Grid = grid; }

        /// <summary>
        /// These column and header settings are only stored and change nothing on the DataGridView,
        /// unlike Infragistics.
        /// </summary>
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public ColumnSizingArea ColumnSizingArea { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }

        public DefaultableBoolean RowSelectors
        {
            get { return m_Grid.RowHeadersVisible ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { m_Grid.RowHeadersVisible = value != DefaultableBoolean.False; }
        }

        /// <summary>False makes the grid read-only.</summary>
        public DefaultableBoolean AllowUpdate
        {
            get { return m_Grid.ReadOnly ? DefaultableBoolean.False : DefaultableBoolean.True; }
            set { m_Grid.ReadOnly = value == DefaultableBoolean.False; }
        }
    }

    public class EmptyRowSettings
    {
        private readonly UltraGrid m_Grid;

        internal EmptyRowSettings(UltraGrid grid) { m_Grid = grid; }

        /// <summary>True shows the empty part of the grid as empty rows (in the window colour).</summary>
        public bool ShowEmptyRows
        {
            get { return m_Grid.BackgroundColor == SystemColors.Window; }
            set { m_Grid.BackgroundColor = value ? SystemColors.Window : SystemColors.AppWorkspace; }
        }

        public EmptyRowStyle Style { get; set; }
    }

    public class UltraGridColumn
    {
        private readonly DataGridViewColumn m_Column;

        internal UltraGridColumn(DataGridViewColumn column) { m_Column = column; }

        public string Key { get { return m_Column.Name; } }
        public bool Hidden { get { return !m_Column.Visible; } set { m_Column.Visible = !value; } }
        public int Width { get { return m_Column.Width; } set { m_Column.Width = Math.Max(value, m_Column.MinimumWidth); } }
        /// <summary>
        /// Style and DefaultCellValue are only stored: check boxes come from bool columns of the
        /// bound table, and no default value goes into new rows, unlike Infragistics.
        /// </summary>
        public ColumnStyle Style { get; set; }
        public object DefaultCellValue { get; set; }
        public bool LockedWidth { get { return m_Column.Resizable == DataGridViewTriState.False; } set { m_Column.Resizable = value ? DataGridViewTriState.False : DataGridViewTriState.True; } }

        /// <summary>RowSelect: a click selects the row and does not edit the cell.</summary>
        public CellClickAction CellClickAction { get { return (CellClickAction)m_Column.Tag; } set { m_Column.Tag = value; } }

        public Appearance CellAppearance { get { return UltraGrid.Bind(new Appearance(), m_Column.DefaultCellStyle); } }
    }

    public class UltraGridBand
    {
        private readonly UltraGridOverride m_Override;
        internal UltraGrid m_Grid;

        /// <summary>
        /// The key and parent index are ignored, and the band's Override gets no grid, so its
        /// RowSelectors and AllowUpdate throw NullReferenceException instead of setting the band as
        /// in Infragistics; only the Override of DisplayLayout reaches the grid.
        /// </summary>
        public UltraGridBand(string key, int parentIndex) { m_Override = new UltraGridOverride(null); }

        public UltraGridOverride Override { get { return m_Override; } }

        public List<UltraGridColumn> Columns
        {
            get
            {
                List<UltraGridColumn> columns = new List<UltraGridColumn>();
                foreach (DataGridViewColumn column in m_Grid.Columns)
                    columns.Add(new UltraGridColumn(column));
                return columns;
            }
        }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid m_Grid;
        private readonly List<UltraGridBand> m_Bands = new List<UltraGridBand>();
        private readonly UltraGridOverride m_Override;
        private readonly EmptyRowSettings m_EmptyRowSettings;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_Grid = grid;
            m_Override = new UltraGridOverride(grid);
            m_EmptyRowSettings = new EmptyRowSettings(grid);
        }

        /// <summary>
        /// These layout settings are only stored and change nothing on the DataGridView, unlike
        /// Infragistics.
        /// </summary>
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public DefaultableBoolean ColumnChooserEnabled { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public EmptyRowSettings EmptyRowSettings { get { return m_EmptyRowSettings; } }
        public UltraGridOverride Override { get { return m_Override; } }

        /// <summary>The bands the designer adds; the first shows the bound table.</summary>
        public List<UltraGridBand> BandsSerializer { get { return m_Bands; } }

        public List<UltraGridBand> Bands
        {
            get
            {
                foreach (UltraGridBand band in m_Bands)
                    band.m_Grid = m_Grid;
                return m_Bands;
            }
        }
    }

    public class UltraGridCell
    {
        private readonly UltraGrid m_Grid;
        private readonly DataGridViewCell m_Cell;

        internal UltraGridCell(UltraGrid grid, DataGridViewCell cell)
        {
            m_Grid = grid;
            m_Cell = cell;
        }

        public object Value { get { return m_Cell.Value; } }
        public string Text { get { return Convert.ToString(m_Cell.Value); } }
        public UltraGridColumn Column { get { return new UltraGridColumn(m_Cell.OwningColumn); } }
        public UltraGridRow Row { get { return new UltraGridRow(m_Grid, m_Cell.OwningRow); } }
        public Appearance Appearance { get { return UltraGrid.Bind(new Appearance(), m_Cell.Style); } }

        /// <summary>Drops the edit of the cell.</summary>
        public void CancelUpdate()
        {
            m_Grid.CancelEdit();
        }
    }

    public class UltraGridRow
    {
        private readonly UltraGrid m_Grid;
        private readonly DataGridViewRow m_Row;

        internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
        {
            m_Grid = grid;
            m_Row = row;
        }

        public bool Selected { get { return m_Row.Selected; } set { m_Row.Selected = value; } }
        public Appearance Appearance { get { return UltraGrid.Bind(new Appearance(), m_Row.DefaultCellStyle); } }

        public List<UltraGridCell> Cells
        {
            get
            {
                List<UltraGridCell> cells = new List<UltraGridCell>();
                foreach (DataGridViewCell cell in m_Row.Cells)
                    cells.Add(new UltraGridCell(m_Grid, cell));
                return cells;
            }
        }
    }

    public class SelectedRows
    {
        private readonly List<UltraGridRow> m_Rows;

        internal SelectedRows(List<UltraGridRow> rows) { m_Rows = rows; }

        public List<UltraGridRow> Rows { get { return m_Rows; } }
    }

    public class UltraGrid : DataGridView, ISupportInitialize
    {
        private readonly UltraGridLayout m_Layout;

        public UltraGrid()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Layout = new UltraGridLayout(this);
        }

        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event CellEventHandler CellChange;

        public UltraGridLayout DisplayLayout { get { return m_Layout; } }
        public UpdateMode UpdateMode { get; set; }

        /// <summary>Binds a DataTable: a check box column for bool, a text column otherwise.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                Columns.Clear();
                // Only a DataTable binds here: any other source throws InvalidCastException and
                // null throws NullReferenceException, where Infragistics takes any list source and
                // null to unbind.
                foreach (DataColumn dataColumn in ((DataTable)value).Columns)
                {
                    DataGridViewColumn column = dataColumn.DataType == typeof(bool)
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    column.Name = dataColumn.ColumnName;
                    column.DataPropertyName = dataColumn.ColumnName;
                    column.HeaderText = dataColumn.Caption;
                    Columns.Add(column);
                }
                base.DataSource = value;
            }
        }

        public new List<UltraGridRow> Rows
        {
            get
            {
                List<UltraGridRow> rows = new List<UltraGridRow>();
                foreach (DataGridViewRow row in base.Rows)
                    rows.Add(new UltraGridRow(this, row));
                return rows;
            }
        }

        public SelectedRows Selected
        {
            get
            {
                return new SelectedRows(Rows.FindAll(r => r.Selected));
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Writes the edited cell to the bound table.</summary>
        public void UpdateData()
        {
            CommitEdit(DataGridViewDataErrorContexts.Commit);
            EndEdit();
            BindingContext[base.DataSource].EndCurrentEdit();
        }

        internal static Appearance Bind(Appearance appearance, DataGridViewCellStyle style)
        {
            appearance.m_Changed = delegate(Appearance a, string property)
            {
                if (property == "BackColor")
                    style.BackColor = a.BackColor;
                else if (property == "ForeColor")
                    style.ForeColor = a.ForeColor;
                else if (property == "TextHAlign")
                    style.Alignment = a.TextHAlign == HAlign.Left ? DataGridViewContentAlignment.MiddleLeft
                                    : a.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter
                                    : DataGridViewContentAlignment.NotSet;
            };
            return appearance;
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Editing is refused in any column whose CellClickAction was set, whatever its value.
            e.Cancel = base.Columns[e.ColumnIndex].Tag is CellClickAction;
            base.OnCellBeginEdit(e);
        }

        /// <summary>A click on a check box changes its cell (Mono raises no CurrentCellDirtyStateChanged).</summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            // CellChange comes only from content clicks on a cell in edit mode; typing in a cell
            // raises none, unlike Infragistics.
            if (IsCurrentCellInEditMode && CellChange != null)
                CellChange(this, new CellEventArgs(new UltraGridCell(this, CurrentCell)));
        }

        protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            // DisplayPromptMsg is never read, so no confirmation prompt appears as it does in
            // Infragistics; and DataGridView calls this once per deleted row, so BeforeRowsDeleted
            // fires per row, not once for the whole deletion.
            BeforeRowsDeletedEventArgs args = new BeforeRowsDeletedEventArgs();
            if (BeforeRowsDeleted != null)
                BeforeRowsDeleted(this, args);
            e.Cancel = args.Cancel;
            base.OnUserDeletingRow(e);
        }

        protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
        {
            base.OnUserDeletedRow(e);
            if (AfterRowsDeleted != null)
                AfterRowsDeleted(this, EventArgs.Empty);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (AfterSelectChange != null)
                AfterSelectChange(this, new AfterSelectChangeEventArgs());
        }
    }
}
