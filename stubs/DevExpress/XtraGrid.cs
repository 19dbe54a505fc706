// Stands in for DevExpress WinForms controls (XtraGrid: GridControl, GridView, columns, layout, export), built on plain WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view) { View = view; }
        public BaseView View { get; }
    }

    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class ViewRepositoryCollection : DxCollection<BaseView> { }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// The showInGroupColumnFooter argument is ignored here and no property keeps it; in
        /// DevExpress it names the column under which the group summary is shown in the group
        /// footer.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    public class GridGroupSummaryItemCollection : DxCollection<GridSummaryItem> { }

    /// <summary>A detail level by relation name. Detail levels are built from the DataSet relations of the bound table.</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : DxCollection<GridLevelNode> { }

    public class GridLevelTree : GridLevelNode { }

    /// <summary>
    /// The grid: its MainView's DataGridView fills the control. When the bound table has child relations in its
    /// DataSet, one detail view per level (LevelName = relation name) is stacked below, showing the child rows of
    /// the focused row of the level above (master-detail as cascaded grids).
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        private BaseView oMainView;
        private object oDataSource;
        private bool bInit;
        private BaseView oFocusedView;
        private readonly List<GridView> oDetails = new List<GridView>();

        public GridControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public event ViewOperationEventHandler ViewRegistered;
        public event ViewOperationEventHandler ViewRemoved;

        public BaseView MainView
        {
            get { return oMainView; }
            set
            {
                if (oMainView is GridView && oMainView != value) Controls.Remove(((GridView)oMainView).Core.Dgv);
                oMainView = value;
                if (value != null) value.SetGridControl(this);
                oFocusedView = null;
                Rebind();
            }
        }

        public object DataSource
        {
            get { return oDataSource; }
            set { oDataSource = value; Rebind(); }
        }

        /// <summary>The view the user is in: the main view or a detail view.</summary>
        public BaseView FocusedView { get { return oFocusedView ?? oMainView; } }

        public void RefreshDataSource() { Rebind(); }

        void ISupportInitialize.BeginInit() { bInit = true; }
        void ISupportInitialize.EndInit() { bInit = false; Rebind(); }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            foreach (Control c in Controls) c.ContextMenuStrip = ContextMenuStrip;
        }

        internal static DataView ToDataView(object oSource)
        {
            if (oSource is DataView) return (DataView)oSource;
            if (oSource is DataTable) return ((DataTable)oSource).DefaultView;
            if (oSource is DataSet) return ((DataSet)oSource).Tables.Count > 0 ? ((DataSet)oSource).Tables[0].DefaultView : null;
            IListSource oList = oSource as IListSource;
            if (oList != null) return oList.GetList() as DataView;
            return null;
        }

        internal void Rebind()
        {
            GridView oMain = oMainView as GridView;
            if (bInit || oMain == null) return;
            RemoveDetails();
            AttachView(oMain);
            oMain.Bind(ToDataView(oDataSource));
            DataView oView = oMain.Core.View;
            if (oView != null) AddDetails(oMain, oView.Table);
            PerformLayout();
        }

        private void AttachView(GridView oView)
        {
            if (!Controls.Contains(oView.Core.Dgv))
            {
                oView.Core.Dgv.ContextMenuStrip = ContextMenuStrip;
                Controls.Add(oView.Core.Dgv);
            }
        }

        private void AddDetails(GridView oParent, DataTable oTable)
        {
            if (oTable == null || oTable.ChildRelations.Count == 0) return;
            // Only the first child relation of a table gets a detail view in this stub, so further
            // relations are never shown; DevExpress master-detail can show several relations of
            // one row, one tab per relation.
            DataRelation oRel = oTable.ChildRelations[0];
            GridView oDetail = new GridView();
            oDetail.Name = oRel.RelationName;
            oDetail.LevelNameValue = oRel.RelationName;
            // Detail views copy only Editable from the main view and get columns made from their
            // table; in DevExpress a detail view comes from the pattern view set in LevelTree,
            // with that view's columns and options.
            oDetail.OptionsBehavior.Editable = (oMainView as GridView).OptionsBehavior.Editable;
            oDetail.SetGridControl(this);
            oDetails.Add(oDetail);
            AttachView(oDetail);
            oParent.DetailView = oDetail;
            oParent.DetailRelation = oRel;
            oDetail.Bind(oParent.ChildViewOfFocusedRow());
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(oDetail));
            AddDetails(oDetail, oRel.ChildTable);
        }

        private void RemoveDetails()
        {
            GridView oMain = oMainView as GridView;
            if (oMain != null) { oMain.DetailView = null; oMain.DetailRelation = null; }
            foreach (GridView oDetail in oDetails)
            {
                Controls.Remove(oDetail.Core.Dgv);
                if (oFocusedView == oDetail) oFocusedView = null;
                ViewRemoved?.Invoke(this, new ViewOperationEventArgs(oDetail));
                oDetail.Core.Dgv.Dispose();
            }
            oDetails.Clear();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            GridView oMain = oMainView as GridView;
            if (oMain == null) return;
            List<Control> oGrids = new List<Control> { oMain.Core.Dgv };
            foreach (GridView oDetail in oDetails) oGrids.Add(oDetail.Core.Dgv);
            Rectangle oArea = ClientRectangle;
            int iHeight = oArea.Height / oGrids.Count;
            for (int i = 0; i < oGrids.Count; i++)
                oGrids[i].SetBounds(oArea.Left, oArea.Top + i * iHeight, oArea.Width, i == oGrids.Count - 1 ? oArea.Height - i * iHeight : iHeight);
        }

        internal void ViewFocused(BaseView oView) { oFocusedView = oView; }

        internal void RaiseControlEvent(string sKind, EventArgs e)
        {
            switch (sKind)
            {
                case "MouseDown": OnMouseDown((MouseEventArgs)e); break;
                case "MouseUp": OnMouseUp((MouseEventArgs)e); break;
                case "MouseMove": OnMouseMove((MouseEventArgs)e); break;
                case "MouseClick": OnMouseClick((MouseEventArgs)e); break;
                case "MouseDoubleClick": OnMouseDoubleClick((MouseEventArgs)e); break;
                case "Click": OnClick(e); break;
                case "DoubleClick": OnDoubleClick(e); break;
                case "KeyDown": OnKeyDown((KeyEventArgs)e); break;
                case "KeyUp": OnKeyUp((KeyEventArgs)e); break;
            }
        }

        /// <summary>Writes the main view's rows (shown columns, in view order, as shown) to an .xls workbook.</summary>
        public void ExportToXls(string filePath)
        {
            GridView oView = oMainView as GridView;
            NPOI.HSSF.UserModel.HSSFWorkbook oBook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet oSheet = oBook.CreateSheet("Sheet1");
            NPOI.SS.UserModel.IRow oHeader = oSheet.CreateRow(0);
            List<IDxColumn> oCols = oView == null ? new List<IDxColumn>() : oView.Core.ShownColumns();
            for (int c = 0; c < oCols.Count; c++) oHeader.CreateCell(c).SetCellValue(oCols[c].HeaderText);
            int iRows = oView == null ? 0 : oView.Core.RowCount;
            for (int r = 0; r < iRows; r++)
            {
                NPOI.SS.UserModel.IRow oRow = oSheet.CreateRow(r + 1);
                for (int c = 0; c < oCols.Count; c++)
                {
                    object oValue = oView.Core.GetValue(r, oCols[c].FieldName);
                    NPOI.SS.UserModel.ICell oCell = oRow.CreateCell(c);
                    if (oCols[c].ColumnEdit == null && (oValue is int || oValue is long || oValue is short || oValue is decimal || oValue is double || oValue is float))
                        oCell.SetCellValue(Convert.ToDouble(oValue));
                    else
                        oCell.SetCellValue(oView.Core.GetDisplayText(r, oCols[c]));
                }
            }
            // The file is written as an NPOI HSSF workbook with one sheet and a header row,
            // without cell styles. DevExpress export can also carry the grid's appearance and
            // grouping into the sheet.
            using (FileStream oFile = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                oBook.Write(oFile);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private bool bAllowEdit = true;
        private bool bReadOnly;
        internal Action Changed;
        public bool AllowEdit { get { return bAllowEdit; } set { bAllowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get { return bReadOnly; } set { bReadOnly = value; Changed?.Invoke(); } }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A grid column bound to FieldName. Without a Caption the header shows the FieldName; it is shown unless Visible=false or VisibleIndex=-1.</summary>
    public class GridColumn : DxColumn
    {
        internal ColumnView View;

        public GridColumn() { OptionsColumn.Changed = () => Changed(false); }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnGroupInterval GroupInterval { get; set; }
        public int MinWidth { get; set; }

        protected override void Changed(bool bStructure) { if (View != null) View.ColumnChanged(bStructure); }
        protected override int Position { get { return View == null ? 0 : View.Columns.IndexOf(this); } }
        protected override bool CanEdit { get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; } }
        protected override bool CanSort { get { return OptionsColumn.AllowSort != DefaultBoolean.False && (View == null || View.AllowSortByUser); } }
        protected override string FormatString { get { return DisplayFormat.FormatString; } }
    }

    public class GridColumnCollection : DxColumnCollection<GridColumn>
    {
        private readonly ColumnView oView;
        internal GridColumnCollection(ColumnView view) { oView = view; }
        internal override void OnAdded(GridColumn item) { item.View = oView; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : DxCollection<GridColumnSortInfo> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>Base of the grid views.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        internal string LevelNameValue = "";
        public string Name { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public GridControl GridControl { get; set; }
        /// <summary>The relation name of a detail view; "" for the main view.</summary>
        public string LevelName { get { return LevelNameValue; } }
        public abstract object DataSource { get; }
        public abstract int RowCount { get; }
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event EventHandler DoubleClick;
        public abstract void SaveLayoutToXml(string xmlFile);
        public abstract void RestoreLayoutFromXml(string xmlFile);
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal void SetGridControl(GridControl oGrid) { GridControl = oGrid; }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
    }

    /// <summary>A view with columns over a DataGridView; row handles are row indexes in the view's current order.</summary>
    public abstract class ColumnView : BaseView
    {
        internal readonly DxGridCore Core;
        private GridColumn oFocusedColumn;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            Columns.Changed += (s, e) => ColumnChanged(true);
            Core = new DxGridCore(() => GridControl);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public override object DataSource { get { return Core.View; } }
        public override int RowCount { get { return Core.RowCount; } }
        public int SelectedRowsCount { get { return Core.SelectedRows().Count; } }
        public int[] GetSelectedRows() { return Core.SelectedRows().ToArray(); }
        public DataRow GetDataRow(int rowHandle) { return Core.GetRow(rowHandle); }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : Core.GetValue(rowHandle, column.FieldName); }
        public void SelectRow(int rowHandle) { Core.SelectRow(rowHandle, true); }
        public void ClearSelection() { Core.ClearSelection(); }
        public void DeleteRow(int rowHandle)
        {
            DataView oView = Core.View;
            if (oView != null && rowHandle >= 0 && rowHandle < oView.Count) oView[rowHandle].Delete();
        }
        public void RefreshData() { Core.Dgv.Invalidate(); Core.Dgv.Refresh(); }

        public int FocusedRowHandle
        {
            get { int i = Core.FocusedRow; return i >= 0 ? i : GridControl.InvalidRowHandle; }
            set { Core.FocusedRow = value; }
        }

        public GridColumn FocusedColumn
        {
            get { return oFocusedColumn; }
            set { oFocusedColumn = value; if (value != null) Core.SetFocusedColumn(value); }
        }

        /// <summary>The first row from startRowHandle on whose text in the column equals text, or int.MinValue.</summary>
        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            if (column == null) return GridControl.InvalidRowHandle;
            for (int i = Math.Max(startRowHandle, 0); i < Core.RowCount; i++)
                if (Core.GetDisplayText(i, column) == text) return i;
            return GridControl.InvalidRowHandle;
        }

        internal bool AllowSortByUser { get { GridView oGv = this as GridView; return oGv == null || oGv.OptionsCustomization.AllowSort; } }

        internal virtual void ColumnChanged(bool bStructure)
        {
            if (Core.View == null && Core.Dgv.Columns.Count == 0) return;
            if (bStructure) Core.BuildColumns(ColumnList()); else Core.SyncColumns();
        }

        internal List<IDxColumn> ColumnList()
        {
            List<IDxColumn> oList = new List<IDxColumn>();
            foreach (GridColumn c in Columns) oList.Add(c);
            return oList;
        }

        internal void RaiseFocusedRowChanged(int iPrev, int iNew) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iPrev < 0 ? GridControl.InvalidRowHandle : iPrev, iNew < 0 ? GridControl.InvalidRowHandle : iNew)); }
        internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); }
        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { CustomDrawCell?.Invoke(this, e); }
        internal bool HasCustomDrawCell { get { return CustomDrawCell != null; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum GroupDrawMode { Default, Standard, Office2003, Office }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class GridViewAppearances { public AppearanceObject Row { get; } = new AppearanceObject(); }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class OptionsLayoutGrid { public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout(); }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>
    /// The grid view. Grouping (GroupCount) is shown as sorting by the group columns first; SortInfo gives
    /// the initial order. Layouts are saved as plain XML (columns, order, visibility, width, sort, group count).
    /// </summary>
    public class GridView : ColumnView
    {
        private int iGroupCount;
        private int iStyledRow = -1;
        private RowStyleEventArgs oRowStyle;
        private bool bSorting;
        internal GridView DetailView;
        internal DataRelation DetailRelation;

        public GridView()
        {
            Core.ViewEditable = () => OptionsBehavior.Editable;
            Core.FocusedRowChanged += (p, n) =>
            {
                RaiseFocusedRowChanged(p, n);
                if (DetailView != null) DetailView.Bind(ChildViewOfFocusedRow());
            };
            Core.SelectionChanged += RaiseSelectionChanged;
            Core.FormatCell += Core_FormatCell;
            Core.Dgv.RowPrePaint += (s, e) => { iStyledRow = -1; };
            Core.Dgv.Sorted += (s, e) => UserSorted();
            Core.GotFocus += () => { if (GridControl != null) GridControl.ViewFocused(this); };
            Core.Mouse += (sKind, e) =>
            {
                if (GridControl != null && sKind == "MouseDown") GridControl.ViewFocused(this);
                if (sKind == "MouseDown") RaiseMouseDown(e);
                if (sKind == "MouseMove") RaiseMouseMove(e);
                if (GridControl != null) GridControl.RaiseControlEvent(sKind, e);
            };
            Core.Plain += (sKind, e) =>
            {
                if (sKind == "DoubleClick") RaiseDoubleClick(e);
                if (GridControl != null) GridControl.RaiseControlEvent(sKind, e);
            };
        }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        /// <summary>
        /// FocusRectStyle and HorzScrollStep are only stored and never read in this stub; in
        /// DevExpress they set how the focus rectangle is drawn and how far one horizontal scroll
        /// step moves.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int HorzScrollStep { get; set; }
        /// <summary>
        /// DetailHeight is stored but never read here: OnLayout splits the client area evenly
        /// between the main grid and every detail grid. In DevExpress it limits the height of the
        /// detail area that opens under a master row.
        /// </summary>
        public int DetailHeight { get; set; } = 350;
        public event RowStyleEventHandler RowStyle;

        /// <summary>Number of SortInfo columns the rows are grouped by (shown as sorted by them first).</summary>
        public int GroupCount
        {
            get { return iGroupCount; }
            set { iGroupCount = Math.Max(0, value); ApplySort(); }
        }

        /// <summary>
        /// Both methods do nothing in this stub because it draws no group rows; in DevExpress they
        /// expand or collapse every group row of the view.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        public void BestFitColumns()
        {
            // Any exception from AutoResizeColumns is swallowed in this stub, so a failed best fit
            // leaves the widths unchanged and gives the caller no sign.
            try { Core.Dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); } catch (Exception) { }
        }

        /// <summary>
        /// The invalidate argument is ignored in this stub; in DevExpress it chooses whether the
        /// view is redrawn after scrolling the row into view.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) { Core.MakeRowVisible(rowHandle); }

        /// <summary>What is under a point given in GridControl client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo oHit = Core.HitTest(Core.FromOuter(pt));
            return new GridHitInfo(pt, oHit.RowIndex >= 0 ? oHit.RowIndex : GridControl.InvalidRowHandle);
        }

        internal void Bind(DataView oView)
        {
            if (oView != null && Columns.Count == 0)
            {
                List<GridColumn> oAuto = new List<GridColumn>();
                foreach (DataColumn dc in oView.Table.Columns) oAuto.Add(new GridColumn { FieldName = dc.ColumnName, Name = "col" + dc.ColumnName });
                Columns.AddRange(oAuto.ToArray());
            }
            DataGridView oDgv = Core.Dgv;
            oDgv.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            oDgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (OptionsView.RowAutoHeight)
            {
                oDgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                oDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
            if (!OptionsView.ShowHorzLines && !OptionsView.ShowVertLines) oDgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            ApplySort(oView);
            Core.Bind(oView, ColumnList());
        }

        internal DataView ChildViewOfFocusedRow()
        {
            int i = Core.FocusedRow;
            if (DetailRelation == null || Core.View == null || i < 0) return null;
            return Core.View[i].CreateChildView(DetailRelation);
        }

        private void ApplySort() { ApplySort(Core.View); }

        private void ApplySort(DataView oView)
        {
            if (oView == null || SortInfo.Count == 0) return;
            List<string> oParts = new List<string>();
            foreach (GridColumnSortInfo oInfo in SortInfo)
                if (oInfo.Column != null && oInfo.SortOrder != ColumnSortOrder.None && oView.Table.Columns.Contains(oInfo.Column.FieldName))
                    oParts.Add("[" + oInfo.Column.FieldName + "]" + (oInfo.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
            string sSort = string.Join(", ", oParts.ToArray());
            if (oView.Sort != sSort) oView.Sort = sSort;
        }

        /// <summary>A header click sorts within the groups: the group columns stay first.</summary>
        private void UserSorted()
        {
            if (bSorting) return;
            DataGridViewColumn oDgvCol = Core.Dgv.SortedColumn;
            GridColumn oCol = oDgvCol == null ? null : oDgvCol.Tag as GridColumn;
            if (oCol == null) return;
            List<GridColumnSortInfo> oKeep = new List<GridColumnSortInfo>();
            for (int i = 0; i < SortInfo.Count && i < iGroupCount; i++) oKeep.Add(SortInfo[i]);
            oKeep.RemoveAll(x => x.Column == oCol);
            oKeep.Add(new GridColumnSortInfo(oCol, Core.Dgv.SortOrder == SortOrder.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending));
            SortInfo.oItems.Clear();
            SortInfo.oItems.AddRange(oKeep);
            bSorting = true;
            try { ApplySort(); } finally { bSorting = false; }
        }

        private void Core_FormatCell(int iRow, IDxColumn oCol, object oValue, DataGridViewCellFormattingEventArgs e)
        {
            if (RowStyle != null)
            {
                if (iStyledRow != iRow)
                {
                    oRowStyle = new RowStyleEventArgs(iRow);
                    RowStyle(this, oRowStyle);
                    iStyledRow = iRow;
                }
                if (oRowStyle.Appearance.FontSet) e.CellStyle.Font = oRowStyle.Appearance.Font;
                if (!oRowStyle.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = oRowStyle.Appearance.BackColor;
            }
            if (HasCustomDrawCell)
            {
                RowCellCustomDrawEventArgs oArgs = new RowCellCustomDrawEventArgs(iRow, (GridColumn)oCol, oValue);
                RaiseCustomDrawCell(oArgs);
                if (oArgs.Appearance.FontSet) e.CellStyle.Font = oArgs.Appearance.Font;
                if (!oArgs.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = oArgs.Appearance.BackColor;
            }
        }

        /// <summary>Shows a small column chooser: ticking a column shows it, clearing hides it.</summary>
        public void ColumnsCustomization()
        {
            Form oForm = new Form();
            oForm.Text = "Customization";
            oForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            oForm.ShowInTaskbar = false;
            oForm.StartPosition = FormStartPosition.CenterParent;
            oForm.Size = new Size(220, 300);
            CheckedListBox oList = new CheckedListBox();
            oList.Dock = DockStyle.Fill;
            oList.CheckOnClick = true;
            List<GridColumn> oCols = new List<GridColumn>();
            foreach (GridColumn c in Columns)
                if (c.OptionsColumn.ShowInCustomizationForm)
                {
                    // The DevExpress customization form lists only hidden columns, and the user
                    // drags them to or from the headers. This stub lists every column that allows
                    // the form and shows or hides it through a check box.
                    oCols.Add(c);
                    oList.Items.Add(((IDxColumn)c).HeaderText, c.Visible);
                }
            oList.ItemCheck += (s, e) => { oCols[e.Index].Visible = e.NewValue == CheckState.Checked; };
            oForm.Controls.Add(oList);
            Form oOwner = GridControl == null ? null : GridControl.FindForm();
            if (oOwner != null) oForm.Show(oOwner); else oForm.Show();
        }

        /// <summary>Saves the column layout as plain XML.</summary>
        public override void SaveLayoutToXml(string xmlFile)
        {
            XmlDocument oDoc = new XmlDocument();
            XmlElement oRoot = oDoc.CreateElement("GridLayout");
            oRoot.SetAttribute("View", Name);
            oRoot.SetAttribute("GroupCount", iGroupCount.ToString());
            oDoc.AppendChild(oRoot);
            List<IDxColumn> oShown = Core.ShownColumns();
            foreach (GridColumn c in Columns)
            {
                XmlElement oCol = oDoc.CreateElement("Column");
                int iShown = oShown.IndexOf(c);
                oCol.SetAttribute("Name", c.Name ?? "");
                oCol.SetAttribute("FieldName", c.FieldName);
                oCol.SetAttribute("Visible", c.Visible ? "true" : "false");
                oCol.SetAttribute("VisibleIndex", (c.Visible ? (iShown >= 0 ? iShown : c.VisibleIndex) : -1).ToString());
                oCol.SetAttribute("Width", c.Width.ToString());
                oRoot.AppendChild(oCol);
            }
            foreach (GridColumnSortInfo oInfo in SortInfo)
            {
                if (oInfo.Column == null) continue;
                XmlElement oSort = oDoc.CreateElement("Sort");
                oSort.SetAttribute("Column", oInfo.Column.Name ?? "");
                oSort.SetAttribute("FieldName", oInfo.Column.FieldName);
                oSort.SetAttribute("Order", oInfo.SortOrder.ToString());
                oRoot.AppendChild(oSort);
            }
            string sDir = Path.GetDirectoryName(Path.GetFullPath(xmlFile));
            if (!Directory.Exists(sDir)) Directory.CreateDirectory(sDir);
            oDoc.Save(xmlFile);
        }

        /// <summary>Re-applies a layout saved by SaveLayoutToXml to the existing columns (none are added or removed).</summary>
        public override void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument oDoc = new XmlDocument();
            oDoc.Load(xmlFile);
            XmlElement oRoot = oDoc.DocumentElement;
            // Only files with a GridLayout root are accepted here, so a layout file saved by
            // DevExpress itself is rejected with InvalidDataException. DevExpress reads its own
            // layout XML format instead.
            if (oRoot == null || oRoot.Name != "GridLayout") throw new InvalidDataException("Not a grid layout file: " + xmlFile);
            foreach (XmlElement oCol in oRoot.GetElementsByTagName("Column"))
            {
                GridColumn c = FindColumn(oCol.GetAttribute("Name"), oCol.GetAttribute("FieldName"));
                if (c == null) continue;
                int iIndex, iWidth;
                if (int.TryParse(oCol.GetAttribute("Width"), out iWidth) && iWidth > 0) c.Width = iWidth;
                if (int.TryParse(oCol.GetAttribute("VisibleIndex"), out iIndex) && oCol.GetAttribute("Visible") != "false") c.VisibleIndex = iIndex;
                else c.Visible = false;
            }
            List<GridColumnSortInfo> oSorts = new List<GridColumnSortInfo>();
            foreach (XmlElement oSort in oRoot.GetElementsByTagName("Sort"))
            {
                GridColumn c = FindColumn(oSort.GetAttribute("Column"), oSort.GetAttribute("FieldName"));
                if (c != null) oSorts.Add(new GridColumnSortInfo(c, oSort.GetAttribute("Order") == "Descending" ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending));
            }
            SortInfo.oItems.Clear();
            SortInfo.oItems.AddRange(oSorts);
            int iGroups;
            iGroupCount = int.TryParse(oRoot.GetAttribute("GroupCount"), out iGroups) ? Math.Min(iGroups, oSorts.Count) : 0;
            ApplySort();
            Core.SyncColumns();
        }

        private GridColumn FindColumn(string sName, string sField)
        {
            foreach (GridColumn c in Columns) if (!string.IsNullOrEmpty(sName) && c.Name == sName) return c;
            return string.IsNullOrEmpty(sField) ? null : Columns[sField];
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// This stub's hit info carries only the point and the row handle (int.MinValue off the rows).
    /// The DevExpress GridHitInfo also tells the column, the hit kind and flags such as InRow or
    /// InColumn.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint, int rowHandle)
        {
            HitPoint = hitPoint;
            RowHandle = rowHandle;
        }
        public Point HitPoint { get; }
        public int RowHandle { get; }
    }
}
