// Stands in for the Utilities module of the larger system: its "save workspace view" dialog (layout file to the vault, WS_VIEWS row).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>
	/// Asks a name (and whether the view is public) and saves the grid layout file as a
	/// workspace view: the file goes to the vault (FILE_INDEX) and WS_VIEWS gets FILE_ID,
	/// VIEW_NAME, TYPE, VIEW_TYPE, IS_PUBLIC, LOGIN_NAME. IViewFileID is the new FILE_ID, 0 when
	/// cancelled.
	/// </summary>
	public class frmSaveView : Form
	{
		private Shared.Tools oTools;
		private int iActiveView;
		private int iViewType;
		private int iType;
		private string sLayoutFile;
		private int iViewFileId = 0;

		private Label lblName;
		private TextBox txtViewName;
		private CheckBox chkPublic;
		private Button btnOK;
		private Button btnCancel;

		/// <param name="viActiveView">the workspace's active view (not used: a new view is always saved)</param>
		/// <param name="viViewType">WS_VIEWS.VIEW_TYPE of the view (1 = normal)</param>
		/// <param name="viType">WS_VIEWS.TYPE, the workspace (5 = MOM)</param>
		public frmSaveView(ref Shared.Tools roTools, int viActiveView, int viViewType, int viType, string vsLayoutFile)
		{
			InitializeComponent();
			oTools = roTools;
			iActiveView = viActiveView;
			iViewType = viViewType;
			iType = viType;
			sLayoutFile = vsLayoutFile;
		}

		public int IViewFileID
		{
			get { return iViewFileId; }
		}

		private void InitializeComponent()
		{
			this.lblName = new Label();
			this.txtViewName = new TextBox();
			this.chkPublic = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lblName.Text = "View name:";
			this.lblName.Name = "lblName";
			this.lblName.Location = new Point(12, 15);
			this.lblName.Size = new Size(75, 20);

			this.txtViewName.Name = "txtViewName";
			this.txtViewName.Location = new Point(90, 12);
			this.txtViewName.Size = new Size(220, 20);
			this.txtViewName.MaxLength = 100;

			this.chkPublic.Text = "Public view (visible to all users)";
			this.chkPublic.Name = "chkPublic";
			this.chkPublic.Location = new Point(90, 40);
			this.chkPublic.Size = new Size(220, 20);

			this.btnOK.Text = "OK";
			this.btnOK.Name = "btnOK";
			this.btnOK.Location = new Point(154, 72);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.Text = "Cancel";
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Location = new Point(235, 72);
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtViewName);
			this.Controls.Add(this.chkPublic);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(324, 106);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "frmSaveView";
			this.Text = "Save View";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string sErr = string.Empty;
			try
			{
				if (txtViewName.Text.Trim() == "")
				{
					MessageBox.Show("Enter a name for the view.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					txtViewName.Focus();
					return;
				}
				Cursor.Current = Cursors.WaitCursor;
				if (SaveView(txtViewName.Text.Trim(), chkPublic.Checked, ref sErr) != 1)
					throw new Exception(sErr);
				Cursor.Current = Cursors.Default;
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnOK_Click", this.Name, "MOM"); }
				catch { }
			}
		}

		/// <summary>Stores the layout file in the vault and records the WS_VIEWS row.</summary>
		private int SaveView(string vsName, bool vbPublic, ref string rsErr)
		{
			int iFileId = 0;
			int iRows = 0;
			string sErr = string.Empty;
			DocumentTools oDocTools = new DocumentTools(ref oTools);

			if (vsName == "")
			{
				rsErr = "The view has no name.";
				return -1;
			}
			if (oDocTools.Add_File(ref iFileId, sLayoutFile, ref rsErr) != 1)
				return -1;
			if (oTools.ExecuteParam("INSERT INTO WS_VIEWS (FILE_ID, VIEW_NAME, TYPE, VIEW_TYPE, IS_PUBLIC, LOGIN_NAME) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
				new object[] { iFileId, vsName, iType, iViewType, vbPublic ? 1 : 0, oTools.LoginName }, ref iRows, ref rsErr) != 1)
			{
				oDocTools.Remove_File(iFileId, ref sErr);
				return -1;
			}
			iViewFileId = iFileId;
			return 1;
		}
	}
}
