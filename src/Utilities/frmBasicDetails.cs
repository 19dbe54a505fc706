// Stands in for the Utilities module of the larger system: its read-only user details dialog.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>Shows the user's name, login and e-mail address from USER_MSTR.</summary>
	public class frmBasicDetails : Form
	{
		private Shared.Tools oTools;
		private TextBox txtUserName;
		private TextBox txtLoginName;
		private TextBox txtEmail;

		public frmBasicDetails(ref Shared.Tools roTools, string vsLoginName)
		{
			DataTable oDt = null;
			string sErr = "";
			oTools = roTools;
			// InitializeComponent must run first, because it creates the text boxes that the next
			// lines fill.
			InitializeComponent();
			txtLoginName.Text = vsLoginName;
			try
			{
				// A failed query becomes an exception so the catch logs it; the dialog still
				// opens, showing only the login.
				if (oTools.GetDataParam("SELECT USER_NAME, EMAIL_ID FROM USER_MSTR WHERE LOGIN_NAME = @p0",
					new object[] { vsLoginName }, ref oDt, ref sErr) != 1)
					throw new Exception(sErr);
				// With no matching USER_MSTR row, name and e-mail stay blank.
				if (oDt.Rows.Count > 0)
				{
					txtUserName.Text = oDt.Rows[0]["USER_NAME"].ToString();
					txtEmail.Text = oDt.Rows[0]["EMAIL_ID"].ToString();
				}
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "frmBasicDetails", this.Name, "MOM");
			}
		}

		private void InitializeComponent()
		{
			this.txtUserName = AddRow("Name", "txtUserName", 12);
			this.txtLoginName = AddRow("Login", "txtLoginName", 40);
			this.txtEmail = AddRow("E-mail", "txtEmail", 68);
			Button btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.Name = "btnClose";
			btnClose.Location = new Point(232, 100);
			btnClose.DialogResult = DialogResult.Cancel;
			this.Controls.Add(btnClose);
			this.AcceptButton = btnClose;
			this.CancelButton = btnClose;
			this.ClientSize = new Size(320, 135);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmBasicDetails";
			this.Text = "User Details";
		}

		/// <summary>
		/// Adds a caption label and a read-only text box, 228 pixels wide, at row top iTop; the
		/// label sits 3 pixels lower to line up with the box, and callers space rows 28 pixels
		/// apart (12, 40, 68).
		/// </summary>
		private TextBox AddRow(string sCaption, string sName, int iTop)
		{
			Label lbl = new Label();
			lbl.Text = sCaption;
			lbl.Location = new Point(12, iTop + 3);
			lbl.AutoSize = true;
			TextBox txt = new TextBox();
			txt.Name = sName;
			txt.ReadOnly = true;
			txt.Location = new Point(80, iTop);
			txt.Width = 228;
			this.Controls.Add(lbl);
			this.Controls.Add(txt);
			return txt;
		}
	}
}
