// Stands in for the Search module of the larger system: the one list dialog its pickers share.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Search
{
	/// <summary>
	/// Shows the rows of a query in a grid with a filter box and OK/Cancel. In single mode the
	/// current row is chosen; in multiple mode the rows whose check box is ticked. The result is
	/// the chosen rows as a DataTable with the list's columns (null = cancelled).
	/// </summary>
	public class frmPickList : Form
	{
		/// <summary>When set (by tests), Choose calls it with the list instead of showing the dialog.</summary>
		public static Func<DataTable, DataTable> TestChooser;

		private const string CHECK_COLUMN = "PICK_CHK";
		protected DataTable oDtList = new DataTable();
		protected DataTable oDtResult = null;
		private bool bMulti = false;
		private DataGridView oGrid;
		private TextBox txtFilter;
		private Button btnOK;
		private Button btnCancel;

		public frmPickList()
		{
			InitializeComponent();
		}

		public frmPickList(string sTitle, DataTable oDtRows, bool bMultiple, string[] asChecked) : this()
		{
			SetList(sTitle, oDtRows, bMultiple, asChecked);
		}

		/// <summary>Returns the chosen rows, or null when the user cancels.</summary>
		public static DataTable Choose(string sTitle, DataTable oDtRows, bool bMultiple, string[] asChecked)
		{
			if (TestChooser != null)
				return TestChooser(oDtRows);
			using (frmPickList oFrm = new frmPickList(sTitle, oDtRows, bMultiple, asChecked))
			{
				if (oFrm.ShowDialog() != DialogResult.OK)
					return null;
				return oFrm.oDtResult;
			}
		}

		/// <summary>Loads the list; asChecked holds first-column values ticked at the start.</summary>
		protected void SetList(string sTitle, DataTable oDtRows, bool bMultiple, string[] asChecked)
		{
			this.Text = sTitle;
			this.bMulti = bMultiple;
			oDtList = oDtRows.Copy();
			oDtList.Columns.Add(CHECK_COLUMN, typeof(bool));
			foreach (DataRow oRow in oDtList.Rows)
				oRow[CHECK_COLUMN] = asChecked != null && Array.IndexOf(asChecked, oRow[0].ToString()) >= 0;
			oDtList.AcceptChanges();
			oGrid.DataSource = oDtList.DefaultView;
			SetColumns();
		}

		/// <summary>The check column shows only in multiple mode; the others are read-only.</summary>
		private void SetColumns()
		{
			if (!oGrid.Columns.Contains(CHECK_COLUMN))
				return;
			oGrid.Columns[CHECK_COLUMN].Visible = bMulti;
			oGrid.Columns[CHECK_COLUMN].DisplayIndex = 0;
			oGrid.Columns[CHECK_COLUMN].HeaderText = "";
			foreach (DataGridViewColumn oCol in oGrid.Columns)
				oCol.ReadOnly = oCol.Name != CHECK_COLUMN;
		}

		// Mono builds the columns again when the grid is shown.
		private void oGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			SetColumns();
		}

		private void InitializeComponent()
		{
			this.oGrid = new DataGridView();
			this.txtFilter = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			Panel pnlBottom = new Panel();

			this.txtFilter.Dock = DockStyle.Top;
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);

			this.oGrid.Dock = DockStyle.Fill;
			this.oGrid.Name = "oGrid";
			this.oGrid.AllowUserToAddRows = false;
			this.oGrid.AllowUserToDeleteRows = false;
			this.oGrid.MultiSelect = false;
			this.oGrid.RowHeadersVisible = false;
			this.oGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.oGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.oGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.oGrid_CellDoubleClick);
			this.oGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.oGrid_DataBindingComplete);
			this.oGrid.KeyDown += new KeyEventHandler(this.oGrid_KeyDown);

			this.btnOK.Text = "OK";
			this.btnOK.Name = "btnOK";
			this.btnOK.Location = new Point(240, 8);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Location = new Point(320, 8);
			this.btnCancel.DialogResult = DialogResult.Cancel;

			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Height = 40;
			pnlBottom.Controls.Add(this.btnOK);
			pnlBottom.Controls.Add(this.btnCancel);

			this.Controls.Add(this.oGrid);
			this.Controls.Add(this.txtFilter);
			this.Controls.Add(pnlBottom);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(410, 360);
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "frmPickList";
		}

		/// <summary>Shows only the rows where any column contains the typed text.</summary>
		private void txtFilter_TextChanged(object sender, EventArgs e)
		{
			string sText = txtFilter.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
			string sFilter = "";
			if (sText != "")
			{
				foreach (DataColumn oCol in oDtList.Columns)
				{
					if (oCol.ColumnName == CHECK_COLUMN) continue;
					sFilter += (sFilter == "" ? "" : " OR ") + "CONVERT([" + oCol.ColumnName + "], 'System.String') LIKE '%" + sText + "%'";
				}
			}
			oDtList.DefaultView.RowFilter = sFilter;
		}

		private void oGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (!bMulti && e.RowIndex >= 0)
				btnOK_Click(sender, e);
		}

		// Enter in the grid chooses, as OK (the grid would otherwise move to the next row).
		private void oGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter)
				return;
			e.Handled = true;
			btnOK_Click(sender, e);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			oGrid.EndEdit();
			oDtResult = oDtList.Clone();
			if (bMulti)
			{
				foreach (DataRow oRow in oDtList.Rows)
					if (oRow[CHECK_COLUMN] is bool && (bool)oRow[CHECK_COLUMN])
						oDtResult.ImportRow(oRow);
			}
			else if (oGrid.CurrentRow != null)
			{
				oDtResult.ImportRow(((DataRowView)oGrid.CurrentRow.DataBoundItem).Row);
			}
			oDtResult.Columns.Remove(CHECK_COLUMN);
			oDtResult.AcceptChanges();
			OnChosen(oDtResult);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>Lets a derived list take the chosen rows before the dialog closes.</summary>
		protected virtual void OnChosen(DataTable oDtChosen)
		{
		}
	}
}
