// Stands in for DevExpress WinForms controls (XtraTreeList as a flat list: columns, nodes, selection, in-cell editors), built on plain WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        private bool bAllowEdit = true;
        private bool bReadOnly;
        internal Action Changed;
        public bool AllowEdit { get { return bAllowEdit; } set { bAllowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get { return bReadOnly; } set { bReadOnly = value; Changed?.Invoke(); } }
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A tree list column bound to FieldName. Without a Caption the header shows the FieldName; it is shown unless Visible=false or VisibleIndex=-1.</summary>
    public class TreeListColumn : DxColumn
    {
        internal TreeList TreeList;

        public TreeListColumn() { OptionsColumn.Changed = () => Changed(false); }

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public FormatInfo Format { get; } = new FormatInfo();
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }

        protected override void Changed(bool bStructure) { if (TreeList != null) TreeList.ColumnChanged(bStructure); }
        protected override int Position { get { return TreeList == null ? 0 : TreeList.Columns.IndexOf(this); } }
        protected override bool CanEdit { get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; } }
        /// <summary>
        /// Sorting is never allowed in this stub, whatever OptionsColumn.AllowSort says. A
        /// DevExpress TreeList column can be sorted by default.
        /// </summary>
        protected override bool CanSort { get { return false; } }
        protected override string FormatString { get { return Format.FormatString; } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of the list. Id is the row's index in the bound list; node["FIELD"] reads and writes the DataRow.</summary>
    public class TreeListNode
    {
        private readonly TreeList oTree;
        private readonly DataRow oRow;

        internal TreeListNode(TreeList tree, int id, DataRow row)
        {
            oTree = tree;
            Id = id;
            oRow = row;
        }

        public int Id { get; }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        public object GetValue(object columnID)
        {
            string sField = FieldOf(columnID);
            if (oRow == null || sField == null || !oRow.Table.Columns.Contains(sField) || oRow.RowState == DataRowState.Deleted || oRow.RowState == DataRowState.Detached) return null;
            return oRow[sField];
        }

        public void SetValue(object columnID, object value)
        {
            string sField = FieldOf(columnID);
            if (oRow == null || sField == null || !oRow.Table.Columns.Contains(sField)) return;
            oRow[sField] = value ?? DBNull.Value;
            oTree.Core.Dgv.Invalidate();
        }

        public bool Selected
        {
            get { return oTree.Core.SelectedRows().Contains(Id); }
            set { oTree.Core.SelectRow(Id, value); }
        }

        internal DataRow Row { get { return oRow; } }

        private static string FieldOf(object columnID)
        {
            TreeListColumn oCol = columnID as TreeListColumn;
            return oCol != null ? oCol.FieldName : (columnID == null ? null : columnID.ToString());
        }

        /// <summary>
        /// NodeAt builds a new node object on every call, unlike DevExpress, which keeps one object
        /// per node. Equality here therefore compares the owning tree and the row index, so a node
        /// taken from Nodes equals the one from FocusedNode for the same row.
        /// </summary>
        public override bool Equals(object obj)
        {
            TreeListNode n = obj as TreeListNode;
            return n != null && n.oTree == oTree && n.Id == Id;
        }

        public override int GetHashCode() { return Id; }
    }

    /// <summary>The rows of the list, in list order.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly TreeList oTree;
        internal TreeListNodes(TreeList tree) { oTree = tree; }
        public int Count { get { return oTree.Core.RowCount; } }
        public TreeListNode this[int index] { get { return oTree.NodeAt(index); } }
        public TreeListNode FirstNode { get { return Count > 0 ? this[0] : null; } }
        public TreeListNode LastNode { get { return Count > 0 ? this[Count - 1] : null; } }
        /// <summary>Empties the list: a bound list is unbound (the next DataSource refills it), an unbound list loses its rows.</summary>
        public void Clear() { oTree.ClearNodes(); }
        public IEnumerator<TreeListNode> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Column, Row, RowIndicator, HScrollBar, VScrollBar }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value)
        {
            Column = column;
            Node = node;
            Value = value;
        }
        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType type, TreeListColumn column)
        {
            HitInfoType = type;
            Column = column;
        }
        public HitInfoType HitInfoType { get; }
        public TreeListColumn Column { get; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior
    {
        private bool bEditable = true;
        internal Action Changed;
        public bool Editable { get { return bEditable; } set { bEditable = value; Changed?.Invoke(); } }
        public bool ResizeNodes { get; set; } = true;
    }

    /// <summary>
    /// These settings are only stored; nothing in this stub reads them, whereas DevExpress uses
    /// them to show or hide the column and footer menus.
    /// </summary>
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        private bool bMultiSelect;
        internal Action Changed;
        public bool MultiSelect { get { return bMultiSelect; } set { bMultiSelect = value; Changed?.Invoke(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    /// <summary>
    /// ShowRoot and ShowFocusedFrame change nothing in this stub, which draws neither root lines
    /// nor a focus frame.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowRoot { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
    }

    public class TreeListColumnCollection : DxColumnCollection<TreeListColumn>
    {
        private readonly TreeList oTree;
        internal TreeListColumnCollection(TreeList tree) { oTree = tree; }
        internal override void OnAdded(TreeListColumn item) { item.TreeList = oTree; }
    }

    /// <summary>The selected nodes; the focused node comes first.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> oNodes;
        internal TreeListMultiSelection(List<TreeListNode> nodes) { oNodes = nodes; }
        public int Count { get { return oNodes.Count; } }
        /// <summary>Null when there is no such node (the forms test Selection[0] for null).</summary>
        public TreeListNode this[int index] { get { return index >= 0 && index < oNodes.Count ? oNodes[index] : null; } }
        public IEnumerator<TreeListNode> GetEnumerator() { return oNodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oNodes.GetEnumerator(); }
    }

    /// <summary>
    /// The tree list as a flat list on a DataGridView: every row of the bound DataView/DataTable is a node
    /// (Id = row index); without a DataSource, AppendNode fills an own table.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        internal readonly DxGridCore Core;
        private object oDataSource;
        private DataTable oUnbound;
        private bool bInit;
        private TreeListColumn oFocusedColumn;

        public TreeList()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Columns = new TreeListColumnCollection(this);
            Columns.Changed += (s, e) => ColumnChanged(true);
            Nodes = new TreeListNodes(this);
            Core = new DxGridCore(() => this);
            Core.Dgv.Dock = DockStyle.Fill;
            Core.ViewEditable = () => OptionsBehavior.Editable;
            OptionsBehavior.Changed = () => Core.SyncColumns();
            OptionsSelection.Changed = () => { Core.Dgv.MultiSelect = OptionsSelection.MultiSelect; };
            Core.FocusedRowChanged += (p, n) => FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(NodeAt(p), NodeAt(n)));
            Core.CellValueChanging += (r, c, v) => CellValueChanging?.Invoke(this, new CellValueChangedEventArgs((TreeListColumn)c, NodeAt(r), v));
            Core.CellValueChanged += (r, c, v) => CellValueChanged?.Invoke(this, new CellValueChangedEventArgs((TreeListColumn)c, NodeAt(r), v));
            Core.Mouse += (sKind, e) => RaiseControlEvent(sKind, e);
            Core.Plain += (sKind, e) => RaiseControlEvent(sKind, e);
            Controls.Add(Core.Dgv);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        /// <summary>
        /// KeyFieldName and RootValue are only stored here. This stub never builds a hierarchy and
        /// shows every row at the top level, whereas DevExpress links bound rows through their key
        /// and parent fields.
        /// </summary>
        public string KeyFieldName { get; set; } = "ID";
        public object RootValue { get; set; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>A DataView or DataTable (also a DataSet or list source); setting it shows its rows.</summary>
        public object DataSource
        {
            get { return oDataSource; }
            set
            {
                oDataSource = value;
                oUnbound = null;
                Bind();
            }
        }

        public TreeListMultiSelection Selection
        {
            get { return new TreeListMultiSelection(Core.SelectedRows().ConvertAll(NodeAt)); }
        }

        public TreeListNode FocusedNode
        {
            get { return NodeAt(Core.FocusedRow); }
            set { if (value != null) Core.FocusedRow = value.Id; }
        }

        public TreeListColumn FocusedColumn
        {
            get { return oFocusedColumn; }
            set { oFocusedColumn = value; if (value != null) Core.SetFocusedColumn(value); }
        }

        void ISupportInitialize.BeginInit() { bInit = true; }
        void ISupportInitialize.EndInit() { bInit = false; Bind(); }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Core.Dgv.ContextMenuStrip = ContextMenuStrip;
        }

        private void Bind()
        {
            if (bInit) return;
            DataView oView = oUnbound != null ? oUnbound.DefaultView : DevExpress.XtraGrid.GridControl.ToDataView(oDataSource);
            if (oView != null && Columns.Count == 0)
            {
                List<TreeListColumn> oAuto = new List<TreeListColumn>();
                foreach (DataColumn dc in oView.Table.Columns) oAuto.Add(new TreeListColumn { FieldName = dc.ColumnName, Name = "col" + dc.ColumnName });
                Columns.oItems.AddRange(oAuto);
                foreach (TreeListColumn c in oAuto) c.TreeList = this;
            }
            Core.Dgv.MultiSelect = OptionsSelection.MultiSelect;
            Core.Bind(oView, ColumnList());
        }

        internal void ColumnChanged(bool bStructure)
        {
            if (bInit) return;
            if (bStructure) Core.BuildColumns(ColumnList()); else Core.SyncColumns();
        }

        private List<IDxColumn> ColumnList()
        {
            List<IDxColumn> oList = new List<IDxColumn>();
            foreach (TreeListColumn c in Columns) oList.Add(c);
            return oList;
        }

        internal TreeListNode NodeAt(int iIndex)
        {
            DataRow oRow = Core.GetRow(iIndex);
            return oRow == null ? null : new TreeListNode(this, iIndex, oRow);
        }

        /// <summary>Adds a row in unbound mode; the values fill the columns in order.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            // parentNode is ignored in this stub: every appended node becomes a new top-level row,
            // unlike DevExpress, which adds it as a child of the given parent.
            if (oUnbound == null)
            {
                oUnbound = new DataTable("Nodes");
                foreach (TreeListColumn c in Columns)
                {
                    string sField = string.IsNullOrEmpty(c.FieldName) ? c.Name : c.FieldName;
                    if (!oUnbound.Columns.Contains(sField)) oUnbound.Columns.Add(sField, typeof(object));
                }
                oDataSource = null;
                Bind();
            }
            DataRow oRow = oUnbound.NewRow();
            object[] oValues = nodeData as object[];
            if (oValues != null)
                for (int i = 0; i < oValues.Length && i < oUnbound.Columns.Count; i++) oRow[i] = oValues[i] ?? DBNull.Value;
            oUnbound.Rows.Add(oRow);
            if (Core.FocusedRow < 0) Core.FocusedRow = 0;
            return NodeAt(oUnbound.Rows.Count - 1);
        }

        public void ClearNodes()
        {
            if (oUnbound != null) oUnbound.Rows.Clear();
            else if (oDataSource != null) { oDataSource = null; Bind(); }
        }

        /// <summary>Deletes the node's DataRow.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node != null && node.Row != null && node.Row.RowState != DataRowState.Deleted && node.Row.RowState != DataRowState.Detached) node.Row.Delete();
        }

        public void MakeNodeVisible(TreeListNode node) { if (node != null) Core.MakeRowVisible(node.Id); }
        /// <summary>
        /// In this stub RefreshDataSource only repaints the grid, whereas DevExpress reloads the
        /// nodes from the data source.
        /// </summary>
        public void RefreshDataSource() { Core.Dgv.Invalidate(); }
        public void EndCurrentEdit() { Core.EndEdit(); }
        public void PostEditor() { Core.EndEdit(); }

        /// <summary>What is under a point given in TreeList client coordinates.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo oHit = Core.HitTest(Core.FromOuter(pt));
            TreeListColumn oCol = oHit.ColumnIndex >= 0 ? Core.Dgv.Columns[oHit.ColumnIndex].Tag as TreeListColumn : null;
            // This stub reports only Cell, Column and Empty, whereas DevExpress also reports rows,
            // the row indicator and the scroll bars.
            HitInfoType eType = HitInfoType.Empty;
            if (oHit.Type == DataGridViewHitTestType.Cell) eType = HitInfoType.Cell;
            else if (oHit.Type == DataGridViewHitTestType.ColumnHeader) eType = HitInfoType.Column;
            return new TreeListHitInfo(eType, oCol);
        }

        private void RaiseControlEvent(string sKind, EventArgs e)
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
    }
}
