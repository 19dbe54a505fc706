// Stands in for DevExpress WinForms controls: the DataGridView engine shared by the grid views and the tree list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress
{
    /// <summary>What the engine needs to know about a grid or tree list column.</summary>
    internal interface IDxColumn
    {
        string FieldName { get; }
        string HeaderText { get; }
        bool IsShown { get; }
        int OrderKey { get; }
        int Width { get; }
        void StoreWidth(int iWidth);
        RepositoryItem ColumnEdit { get; }
        bool CanEdit { get; }
        bool CanSort { get; }
        string FormatString { get; }
    }

    /// <summary>What grid and tree list columns share: the field, caption, width, visibility, order and editor.</summary>
    public abstract class DxColumn : Component, IDxColumn
    {
        private string sFieldName = "";
        private string sCaption = "";
        private bool bVisible = true;
        private int iVisibleIndex = -1;
        private int iWidth = 75;
        private RepositoryItem oColumnEdit;

        public string Name { get; set; }
        public string FieldName { get { return sFieldName; } set { sFieldName = value ?? ""; Changed(true); } }
        public string Caption { get { return sCaption; } set { sCaption = value ?? ""; Changed(false); } }
        public RepositoryItem ColumnEdit { get { return oColumnEdit; } set { oColumnEdit = value; Changed(true); } }
        public int Width { get { return iWidth; } set { iWidth = value; Changed(false); } }
        public bool Visible { get { return bVisible; } set { bVisible = value; Changed(false); } }
        public int VisibleIndex
        {
            // A shown column that was never given an index reports 0 here, so several columns can
            // share one index, and setting it does not shift the other columns. In DevExpress, the
            // visible indexes of shown columns run 0, 1, 2 and so on without gaps or repeats.
            get { return bVisible ? Math.Max(iVisibleIndex, 0) : -1; }
            set
            {
                bVisible = value >= 0;
                if (value >= 0) iVisibleIndex = value;
                Changed(false);
            }
        }

        protected abstract void Changed(bool bStructure);
        /// <summary>The column's index among its owner's columns (0 without an owner).</summary>
        protected abstract int Position { get; }
        protected abstract bool CanEdit { get; }
        protected abstract bool CanSort { get; }
        protected abstract string FormatString { get; }

        string IDxColumn.HeaderText { get { return sCaption.Length > 0 ? sCaption : sFieldName; } }
        bool IDxColumn.IsShown { get { return bVisible; } }
        int IDxColumn.OrderKey { get { return iVisibleIndex >= 0 ? iVisibleIndex : 10000 + Position; } }
        void IDxColumn.StoreWidth(int i) { iWidth = i; }
        bool IDxColumn.CanEdit { get { return CanEdit; } }
        bool IDxColumn.CanSort { get { return CanSort; } }
        string IDxColumn.FormatString { get { return FormatString; } }
    }

    /// <summary>A view's or tree list's columns, also found by FieldName.</summary>
    public abstract class DxColumnCollection<T> : DxCollection<T> where T : DxColumn
    {
        /// <summary>The column with this FieldName, or null.</summary>
        public T this[string fieldName]
        {
            get
            {
                foreach (T c in oItems) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                return null;
            }
        }
    }

    /// <summary>
    /// One DataGridView bound to a DataView (row handle = row index in the view): columns from IDxColumn,
    /// display text from the repository items, check/combo editing, focus and selection tracking,
    /// and mouse/key events forwarded in the coordinates of the outer control.
    /// </summary>
    internal sealed class DxGridCore
    {
        public readonly DataGridView Dgv = new DataGridView();
        private readonly Func<Control> fOuter;
        private DataView oView;
        private int iFocused = -1;
        private bool bSyncing;
        private bool bInTextEdit;
        private ComboBox oCombo;
        private int iComboRow = -1;
        private IDxColumn oComboCol;

        public Func<bool> ViewEditable = () => true;
        public event Action<int, int> FocusedRowChanged;
        public event Action SelectionChanged;
        public event Action<int, IDxColumn, object> CellValueChanging;
        public event Action<int, IDxColumn, object> CellValueChanged;
        public event Action<int, IDxColumn, object, DataGridViewCellFormattingEventArgs> FormatCell;
        public event Action<string, MouseEventArgs> Mouse;
        public event Action<string, EventArgs> Plain;
        public event Action GotFocus;

        public DxGridCore(Func<Control> fOuterControl)
        {
            fOuter = fOuterControl;
            Dgv.AutoGenerateColumns = false;
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.AllowUserToResizeRows = false;
            Dgv.RowHeadersVisible = false;
            Dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Dgv.MultiSelect = false;
            Dgv.BackgroundColor = SystemColors.Window;
            Dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
            Dgv.DataError += (s, e) => { e.ThrowException = false; };
            Dgv.CellFormatting += Dgv_CellFormatting;
            Dgv.CellPainting += Dgv_CellPainting;
            Dgv.CurrentCellChanged += (s, e) => TrackFocus();
            Dgv.SelectionChanged += (s, e) => { if (!bSyncing) { TrackFocus(); SelectionChanged?.Invoke(); } };
            Dgv.CellMouseDown += Dgv_CellMouseDown;
            Dgv.CellMouseClick += Dgv_CellMouseClick;
            Dgv.KeyDown += Dgv_KeyDown;
            Dgv.CellBeginEdit += (s, e) =>
            {
                IDxColumn c = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
                if (!CanEditCell(c) || c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnEdit is RepositoryItemComboBox) e.Cancel = true;
                else bInTextEdit = true;
            };
            Dgv.CellEndEdit += (s, e) => { bInTextEdit = false; };
            Dgv.CellValueChanged += Dgv_CellValueChanged;
            Dgv.ColumnWidthChanged += (s, e) => { IDxColumn c = e.Column.Tag as IDxColumn; if (!bSyncing && c != null) c.StoreWidth(e.Column.Width); };
            Dgv.Enter += (s, e) => GotFocus?.Invoke();
            Dgv.MouseDown += (s, e) => RaiseMouse("MouseDown", e);
            Dgv.MouseUp += (s, e) => RaiseMouse("MouseUp", e);
            Dgv.MouseMove += (s, e) => RaiseMouse("MouseMove", e);
            Dgv.MouseClick += (s, e) => RaiseMouse("MouseClick", e);
            Dgv.MouseDoubleClick += (s, e) => RaiseMouse("MouseDoubleClick", e);
            Dgv.Click += (s, e) => Plain?.Invoke("Click", e);
            Dgv.DoubleClick += (s, e) => Plain?.Invoke("DoubleClick", e);
            Dgv.KeyUp += (s, e) => Plain?.Invoke("KeyUp", e);
        }

        public DataView View { get { return oView; } }

        public int RowCount { get { return oView == null ? 0 : oView.Count; } }

        public DataRow GetRow(int iRow)
        {
            return (oView != null && iRow >= 0 && iRow < oView.Count) ? oView[iRow].Row : null;
        }

        public object GetValue(int iRow, string sField)
        {
            DataRow oRow = GetRow(iRow);
            if (oRow == null || sField == null || !oRow.Table.Columns.Contains(sField)) return null;
            return oRow.RowState == DataRowState.Deleted ? null : oRow[sField];
        }

        public void SetValue(int iRow, string sField, object oValue)
        {
            DataRow oRow = GetRow(iRow);
            if (oRow == null || sField == null || !oRow.Table.Columns.Contains(sField)) return;
            oRow[sField] = oValue ?? DBNull.Value;
            if (iRow < Dgv.Rows.Count) Dgv.InvalidateRow(iRow);
        }

        /// <summary>Binds a view (or nothing) and focuses the first row.</summary>
        public void Bind(DataView oNewView, IList<IDxColumn> oColumns)
        {
            HideCombo();
            int iPrev = iFocused;
            bSyncing = true;
            try
            {
                Dgv.DataSource = null;
                oView = oNewView;
                BuildColumns(oColumns);
                if (oView != null) Dgv.DataSource = oView;
                iFocused = RowCount > 0 ? 0 : -1;
                Dgv.ClearSelection();
                if (iFocused >= 0) MoveCurrentCell(iFocused);
            }
            finally { bSyncing = false; }
            if (iFocused >= 0 || iPrev != iFocused) FocusedRowChanged?.Invoke(iPrev, iFocused);
        }

        /// <summary>Rebuilds the DataGridView columns from the column objects: shown ones in display order, then hidden ones.</summary>
        public void BuildColumns(IList<IDxColumn> oColumns)
        {
            bool bOld = bSyncing;
            bSyncing = true;
            try
            {
                oAllColumns = new List<IDxColumn>(oColumns);
                HideCombo();
                Dgv.Columns.Clear();
                foreach (IDxColumn oCol in DisplayOrder())
                {
                    DataGridViewColumn oDgvCol;
                    DataGridViewTextBoxColumn oText = new DataGridViewTextBoxColumn();
                    RepositoryItemMemoExEdit oMemo = oCol.ColumnEdit as RepositoryItemMemoExEdit;
                    if (oMemo != null && oMemo.MaxLength > 0) oText.MaxInputLength = oMemo.MaxLength;
                    if (!(oCol.ColumnEdit is RepositoryItemCheckEdit) && oView != null && oCol.FieldName != null && oView.Table.Columns.Contains(oCol.FieldName))
                        oText.DataPropertyName = oCol.FieldName;
                    oDgvCol = oText;
                    oDgvCol.Tag = oCol;
                    oDgvCol.Name = "dx" + Dgv.Columns.Count;
                    Dgv.Columns.Add(oDgvCol);
                }
                if (iFocused >= 0 && iFocused < Dgv.Rows.Count) MoveCurrentCell(iFocused);
            }
            finally { bSyncing = bOld; }
            SyncColumns();
        }

        private List<IDxColumn> oAllColumns = new List<IDxColumn>();

        /// <summary>Shown columns by their order key (then collection order), then the hidden ones.</summary>
        private List<IDxColumn> DisplayOrder()
        {
            List<IDxColumn> oShown = oAllColumns.FindAll(c => c.IsShown);
            List<IDxColumn> oHidden = oAllColumns.FindAll(c => !c.IsShown);
            oShown.Sort((a, b) =>
            {
                int i = a.OrderKey.CompareTo(b.OrderKey);
                return i != 0 ? i : oAllColumns.IndexOf(a).CompareTo(oAllColumns.IndexOf(b));
            });
            oShown.AddRange(oHidden);
            return oShown;
        }

        /// <summary>Copies caption, visibility, width and editability to the DataGridView columns; rebuilds them when the order changed.</summary>
        public void SyncColumns()
        {
            List<IDxColumn> oWanted = DisplayOrder().FindAll(c => c.IsShown);
            List<IDxColumn> oHave = new List<IDxColumn>();
            foreach (DataGridViewColumn c in Dgv.Columns) if (((IDxColumn)c.Tag).IsShown) oHave.Add((IDxColumn)c.Tag);
            bool bOrdered = oWanted.Count == oHave.Count;
            for (int i = 0; bOrdered && i < oWanted.Count; i++) bOrdered = oWanted[i] == oHave[i];
            if (!bOrdered && Dgv.Columns.Count == oAllColumns.Count) { BuildColumns(oAllColumns); return; }
            bool bOld = bSyncing;
            bSyncing = true;
            try
            {
                foreach (DataGridViewColumn oDgvCol in Dgv.Columns)
                {
                    IDxColumn oCol = (IDxColumn)oDgvCol.Tag;
                    oDgvCol.HeaderText = oCol.HeaderText;
                    if (Dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill && oDgvCol.Width != oCol.Width && oCol.Width > 0) oDgvCol.Width = oCol.Width;
                    oDgvCol.ReadOnly = !(oCol.CanEdit && ViewEditable()) || oCol.ColumnEdit is RepositoryItemCheckEdit || oCol.ColumnEdit is RepositoryItemComboBox || (oCol.ColumnEdit != null && oCol.ColumnEdit.ReadOnly);
                    oDgvCol.SortMode = (oCol.CanSort && oDgvCol.DataPropertyName.Length > 0) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    if (oDgvCol.Visible != oCol.IsShown)
                    {
                        if (!oCol.IsShown && Dgv.CurrentCell != null && Dgv.CurrentCell.ColumnIndex == oDgvCol.Index) MoveCurrentCellOff(oDgvCol.Index);
                        oDgvCol.Visible = oCol.IsShown;
                    }
                }
            }
            finally { bSyncing = bOld; }
        }

        private void MoveCurrentCellOff(int iHiddenCol)
        {
            int iRow = Dgv.CurrentCell.RowIndex;
            foreach (DataGridViewColumn c in Dgv.Columns)
                if (c.Index != iHiddenCol && c.Visible) { try { Dgv.CurrentCell = Dgv[c.Index, iRow]; } catch (Exception) { } return; }
            try { Dgv.CurrentCell = null; } catch (Exception) { }
        }

        public DataGridViewColumn DgvColumnOf(IDxColumn oCol)
        {
            foreach (DataGridViewColumn c in Dgv.Columns) if (c.Tag == oCol) return c;
            return null;
        }

        /// <summary>The shown columns in display order.</summary>
        public List<IDxColumn> ShownColumns()
        {
            List<IDxColumn> oShown = new List<IDxColumn>();
            foreach (DataGridViewColumn c in Dgv.Columns) if (c.Visible) oShown.Add((IDxColumn)c.Tag);
            return oShown;
        }

        /// <summary>The text a cell shows.</summary>
        public string GetDisplayText(int iRow, IDxColumn oCol)
        {
            object oValue = GetValue(iRow, oCol.FieldName);
            if (oCol.ColumnEdit is RepositoryItemCheckEdit) return ((RepositoryItemCheckEdit)oCol.ColumnEdit).IsChecked(oValue) ? "Checked" : "Unchecked";
            return oCol.ColumnEdit != null ? oCol.ColumnEdit.GetDisplayText(oValue, oCol.FormatString) : DxUtil.Format(oValue, oCol.FormatString);
        }

        private void Dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            IDxColumn oCol = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
            if (oCol == null) return;
            object oValue = GetValue(e.RowIndex, oCol.FieldName);
            RepositoryItemCheckEdit oCheck = oCol.ColumnEdit as RepositoryItemCheckEdit;
            if (oCheck != null)
                e.Value = "";
            else
                e.Value = GetDisplayText(e.RowIndex, oCol);
            e.FormattingApplied = true;
            FormatCell?.Invoke(e.RowIndex, oCol, oValue, e);
        }

        /// <summary>Check cells are drawn as a check box showing whether the value is ValueChecked.</summary>
        private void Dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            IDxColumn oCol = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
            RepositoryItemCheckEdit oCheck = oCol == null ? null : oCol.ColumnEdit as RepositoryItemCheckEdit;
            if (oCheck == null) return;
            bool bSelected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (SolidBrush oBack = new SolidBrush(bSelected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(oBack, e.CellBounds);
            using (Pen oGrid = new Pen(Dgv.GridColor))
            {
                e.Graphics.DrawLine(oGrid, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(oGrid, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            }
            int iSize = Math.Min(13, Math.Min(e.CellBounds.Width, e.CellBounds.Height) - 2);
            Rectangle oBox = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - iSize) / 2, e.CellBounds.Y + (e.CellBounds.Height - iSize) / 2, iSize, iSize);
            bool bChecked = oCheck.IsChecked(GetValue(e.RowIndex, oCol.FieldName));
            ControlPaint.DrawCheckBox(e.Graphics, oBox, (bChecked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
            e.Handled = true;
        }

        // ---- focus and selection ----

        public int FocusedRow
        {
            get
            {
                if (iFocused >= RowCount) iFocused = RowCount - 1;
                return iFocused;
            }
            set { SetFocusedRow(value, true); }
        }

        public void SetFocusedRow(int iRow, bool bRaise)
        {
            if (iRow < 0 || iRow >= RowCount) return;
            int iPrev = iFocused;
            iFocused = iRow;
            bSyncing = true;
            try
            {
                if (!Dgv.MultiSelect) Dgv.ClearSelection();
                MoveCurrentCell(iRow);
            }
            finally { bSyncing = false; }
            if (bRaise && iPrev != iRow) FocusedRowChanged?.Invoke(iPrev, iRow);
            if (bRaise) SelectionChanged?.Invoke();
        }

        private void MoveCurrentCell(int iRow)
        {
            if (iRow >= Dgv.Rows.Count) return;
            try
            {
                int iCol = Dgv.CurrentCell != null && Dgv.Columns[Dgv.CurrentCell.ColumnIndex].Visible ? Dgv.CurrentCell.ColumnIndex : -1;
                if (iCol < 0) foreach (DataGridViewColumn c in Dgv.Columns) if (c.Visible) { iCol = c.Index; break; }
                if (iCol >= 0) Dgv.CurrentCell = Dgv[iCol, iRow];
                Dgv.Rows[iRow].Selected = true;
            }
            catch (Exception) { }
        }

        public void SetFocusedColumn(IDxColumn oCol)
        {
            DataGridViewColumn c = DgvColumnOf(oCol);
            int iRow = FocusedRow;
            if (c == null || !c.Visible || iRow < 0 || iRow >= Dgv.Rows.Count) return;
            bSyncing = true;
            try { Dgv.CurrentCell = Dgv[c.Index, iRow]; } catch (Exception) { }
            finally { bSyncing = false; }
        }

        private void TrackFocus()
        {
            if (bSyncing) return;
            int iRow = Dgv.CurrentCellAddress.Y;
            if (iRow < 0 || iRow == iFocused) return;
            int iPrev = iFocused;
            iFocused = iRow;
            FocusedRowChanged?.Invoke(iPrev, iRow);
        }

        /// <summary>Selected rows: the focused row first, then the others in list order.</summary>
        public List<int> SelectedRows()
        {
            List<int> oRows = new List<int>();
            int iFoc = FocusedRow;
            if (!Dgv.MultiSelect)
            {
                if (iFoc >= 0) oRows.Add(iFoc);
                return oRows;
            }
            foreach (DataGridViewRow r in Dgv.SelectedRows) if (r.Index < RowCount) oRows.Add(r.Index);
            oRows.Sort();
            if (iFoc >= 0)
            {
                if (oRows.Count == 0) oRows.Add(iFoc);
                else if (oRows.Remove(iFoc)) oRows.Insert(0, iFoc);
            }
            return oRows;
        }

        public void SelectRow(int iRow, bool bSelected)
        {
            if (iRow < 0 || iRow >= RowCount) return;
            if (!Dgv.MultiSelect)
            {
                if (bSelected) SetFocusedRow(iRow, true);
                return;
            }
            if (iRow < Dgv.Rows.Count) Dgv.Rows[iRow].Selected = bSelected;
            if (bSelected && FocusedRow < 0) SetFocusedRow(iRow, true);
        }

        public void ClearSelection()
        {
            if (Dgv.MultiSelect) Dgv.ClearSelection();
        }

        public void MakeRowVisible(int iRow)
        {
            if (iRow < 0 || iRow >= Dgv.Rows.Count) return;
            try
            {
                if (!Dgv.Rows[iRow].Displayed) Dgv.FirstDisplayedScrollingRowIndex = iRow;
            }
            catch (Exception) { }
        }

        /// <summary>Commits a pending in-cell edit into the DataRow.</summary>
        public void EndEdit()
        {
            HideCombo();
            try
            {
                Dgv.EndEdit();
                DataRowView oDrv = Dgv.CurrentRow == null ? null : Dgv.CurrentRow.DataBoundItem as DataRowView;
                if (oDrv != null && oDrv.IsEdit) oDrv.EndEdit();
            }
            catch (Exception) { }
        }

        /// <summary>Row under a point in DataGridView coordinates, or -1.</summary>
        public DataGridView.HitTestInfo HitTest(Point oPt)
        {
            return Dgv.HitTest(oPt.X, oPt.Y);
        }

        /// <summary>The control whose events and coordinates the grid reports in (the GridControl or TreeList).</summary>
        private Control Outer { get { return fOuter() ?? Dgv; } }

        public Point ToOuter(Point oPt)
        {
            Control oOuter = Outer;
            if (oOuter == Dgv) return oPt;
            if (Dgv.IsHandleCreated && oOuter.IsHandleCreated) return oOuter.PointToClient(Dgv.PointToScreen(oPt));
            return new Point(oPt.X + Dgv.Left, oPt.Y + Dgv.Top);
        }

        public Point FromOuter(Point oPt)
        {
            Control oOuter = Outer;
            if (oOuter == Dgv) return oPt;
            if (Dgv.IsHandleCreated && oOuter.IsHandleCreated) return Dgv.PointToClient(oOuter.PointToScreen(oPt));
            return new Point(oPt.X - Dgv.Left, oPt.Y - Dgv.Top);
        }

        private void RaiseMouse(string sKind, MouseEventArgs e)
        {
            Point oPt = ToOuter(e.Location);
            Mouse?.Invoke(sKind, new DevExpress.Utils.DXMouseEventArgs(e.Button, e.Clicks, oPt.X, oPt.Y, e.Delta));
        }

        // ---- editing ----

        private bool CanEditCell(IDxColumn oCol)
        {
            return oCol != null && oCol.CanEdit && ViewEditable() && (oCol.ColumnEdit == null || !oCol.ColumnEdit.ReadOnly);
        }

        private void Dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Right && !(Dgv.MultiSelect && Dgv.Rows[e.RowIndex].Selected))
            {
                bSyncing = true;
                try { Dgv.ClearSelection(); } finally { bSyncing = false; }
                SetFocusedRow(e.RowIndex, true);
            }
            if (e.ColumnIndex >= 0)
            {
                IDxColumn oCol = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
                if (oCol != null && oCol.ColumnEdit != null) oCol.ColumnEdit.RaiseMouseDown(Outer, e);
            }
        }

        private void Dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            IDxColumn oCol = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
            if (oCol == null) return;
            if (oCol.ColumnEdit != null) oCol.ColumnEdit.RaiseClick(Outer);
            ActivateCell(e.RowIndex, oCol);
        }

        private void Dgv_KeyDown(object sender, KeyEventArgs e)
        {
            Plain?.Invoke("KeyDown", e);
            if (e.Handled || Dgv.CurrentCell == null) return;
            IDxColumn oCol = Dgv.Columns[Dgv.CurrentCell.ColumnIndex].Tag as IDxColumn;
            if (e.KeyCode == Keys.Space && oCol != null && oCol.ColumnEdit is RepositoryItemCheckEdit)
            {
                ActivateCell(Dgv.CurrentCell.RowIndex, oCol);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2 && oCol != null)
                ActivateCell(Dgv.CurrentCell.RowIndex, oCol);
        }

        /// <summary>What a click on a cell does: toggle a check, open the combo, or start text editing.</summary>
        public void ActivateCell(int iRow, IDxColumn oCol)
        {
            if (!CanEditCell(oCol)) return;
            if (oCol.ColumnEdit is RepositoryItemCheckEdit) ToggleCheck(iRow, oCol);
            else if (oCol.ColumnEdit is RepositoryItemComboBox) ShowCombo(iRow, oCol);
            else
            {
                DataGridViewColumn c = DgvColumnOf(oCol);
                if (c == null || c.ReadOnly || iRow >= Dgv.Rows.Count) return;
                try
                {
                    Dgv.CurrentCell = Dgv[c.Index, iRow];
                    Dgv.BeginEdit(true);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Toggles a check cell: CellValueChanging and the editor's CheckStateChanged are raised while the
        /// row still holds the old value; the new value is written unless a handler already changed it.
        /// </summary>
        public void ToggleCheck(int iRow, IDxColumn oCol)
        {
            RepositoryItemCheckEdit oCheck = (RepositoryItemCheckEdit)oCol.ColumnEdit;
            DataRow oRow = GetRow(iRow);
            if (oRow == null || !oRow.Table.Columns.Contains(oCol.FieldName)) return;
            object oOld = oRow[oCol.FieldName];
            object oNew = oCheck.IsChecked(oOld) ? oCheck.ValueUnchecked : oCheck.ValueChecked;
            CellValueChanging?.Invoke(iRow, oCol, oNew);
            oCheck.RaiseCheckStateChanged(Outer);
            if (oRow.RowState != DataRowState.Deleted && oRow.RowState != DataRowState.Detached && DxUtil.SameValue(oRow[oCol.FieldName], oOld))
                oRow[oCol.FieldName] = oNew ?? DBNull.Value;
            CellValueChanged?.Invoke(iRow, oCol, oNew);
            Dgv.Invalidate();
        }

        private void ShowCombo(int iRow, IDxColumn oCol)
        {
            DataGridViewColumn c = DgvColumnOf(oCol);
            if (c == null || iRow >= Dgv.Rows.Count) return;
            if (oCombo == null)
            {
                oCombo = new ComboBox();
                // DropDownList only lets the user pick a listed item. A DevExpress
                // RepositoryItemComboBox with its default TextEditStyle of Standard also accepts
                // typed text.
                oCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                oCombo.SelectionChangeCommitted += (s, e) => CommitCombo();
                oCombo.Leave += (s, e) => HideCombo();
                Dgv.Controls.Add(oCombo);
            }
            iComboRow = iRow;
            oComboCol = oCol;
            oCombo.Items.Clear();
            object oCur = GetValue(iRow, oCol.FieldName);
            foreach (object oItem in ((RepositoryItemComboBox)oCol.ColumnEdit).Items)
            {
                oCombo.Items.Add(oItem);
                if (DxUtil.SameValue(oItem, oCur)) oCombo.SelectedIndex = oCombo.Items.Count - 1;
            }
            oCombo.Bounds = Dgv.GetCellDisplayRectangle(c.Index, iRow, false);
            oCombo.Visible = true;
            oCombo.Focus();
        }

        /// <summary>Writes the chosen combo item: CellValueChanging (new value, row not yet written), then the row, then CellValueChanged.</summary>
        public void CommitCombo()
        {
            if (oCombo == null || oComboCol == null || oCombo.SelectedItem == null) return;
            CommitValue(iComboRow, oComboCol, oCombo.SelectedItem);
            HideCombo();
        }

        public void CommitValue(int iRow, IDxColumn oCol, object oNew)
        {
            CellValueChanging?.Invoke(iRow, oCol, oNew);
            SetValue(iRow, oCol.FieldName, oNew);
            CellValueChanged?.Invoke(iRow, oCol, oNew);
        }

        internal ComboBox ComboEditor { get { return oCombo; } }

        private void HideCombo()
        {
            if (oCombo != null && oCombo.Visible) oCombo.Visible = false;
            oComboCol = null;
        }

        private void Dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Not while the code moves the current cell: that commits the edit again (a CellValueChanged
            // handler setting FocusedColumn would recurse until the stack overflows).
            if (bSyncing || !bInTextEdit || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            IDxColumn oCol = Dgv.Columns[e.ColumnIndex].Tag as IDxColumn;
            // A text edit raises only CellValueChanged, after the value is already in the row.
            // DevExpress also raises CellValueChanging while the editor's value changes, before it
            // is posted.
            if (oCol != null) CellValueChanged?.Invoke(e.RowIndex, oCol, GetValue(e.RowIndex, oCol.FieldName));
        }
    }
}
