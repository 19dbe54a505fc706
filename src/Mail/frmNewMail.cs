// Stands in for the larger system's mail composer (Mail.frmNewMail): To, Subject and Body as the caller fills them; Send goes through Utilities.MailTools.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Mail
{
    /// <summary>
    /// Mail composer. The caller reads OperationStatus after the dialog closes to learn whether the
    /// mail went out.
    /// </summary>
    public class frmNewMail : Form
    {
        public int iFromMom;
        public int iMomId;
        /// <summary>1 once the mail is sent.</summary>
        public int OperationStatus;

        private Shared.Tools oTools;
        private TextBox txtTo = new TextBox();
        private TextBox txtSubject = new TextBox();
        private TextBox txtBody = new TextBox();
        private Button btnSend = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// Requires voRecipients with a LOGIN_NAME column in Tables[0]. Its rows become the To
        /// line, trimmed and joined by "; ", so rows "a" and "b" give "a; b".
        /// </summary>
        public frmNewMail(ref Shared.Tools roTools, string vsSubject, string vsBody, DataSet voRecipients)
        {
            oTools = roTools;
            Text = "New Mail";
            ClientSize = new Size(520, 360);
            string sTo = string.Empty;
            foreach (DataRow oRow in voRecipients.Tables[0].Rows)
                sTo += (sTo.Length > 0 ? "; " : "") + Convert.ToString(oRow["LOGIN_NAME"]).Trim();
            AddRow("To:", txtTo, 12, sTo);
            AddRow("Subject:", txtSubject, 42, vsSubject);
            txtBody.Multiline = true;
            txtBody.ScrollBars = ScrollBars.Vertical;
            txtBody.SetBounds(80, 72, 428, 240);
            txtBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtBody.Text = vsBody;
            Controls.Add(txtBody);
            btnSend.Text = "&Send";
            btnSend.SetBounds(352, 322, 75, 26);
            btnSend.Click += new EventHandler(btnSend_Click);
            btnCancel.Text = "&Cancel";
            btnCancel.SetBounds(433, 322, 75, 26);
            // Cancel closes the form through its DialogResult and leaves OperationStatus at 0.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnSend.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(btnSend);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Places a caption and its text box on one row at viTop. The box widens with the form.
        /// </summary>
        private void AddRow(string vsLabel, TextBox voBox, int viTop, string vsText)
        {
            Label oLabel = new Label();
            oLabel.Text = vsLabel;
            oLabel.SetBounds(12, viTop + 3, 64, 20);
            voBox.SetBounds(80, viTop, 428, 22);
            voBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            voBox.Text = vsText;
            Controls.Add(oLabel);
            Controls.Add(voBox);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                DataSet oDs = new DataSet();
                oDs.Tables.Add().Columns.Add("LOGIN_NAME", typeof(string));
                // The To line is split on ';' and ',' with empty parts dropped, so "a; b,,c"
                // yields the logins a, b and c.
                foreach (string sLogin in txtTo.Text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if (sLogin.Trim().Length > 0)
                        oDs.Tables[0].Rows.Add(sLogin.Trim());
                // An empty recipient list stops here with a warning, and nothing is sent.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2014"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Sent from the login with no attachments, tagged with module MOM and this
                // meeting's id. A failure shows sErr and keeps the form open for another try.
                if (new Utilities.MailTools(ref oTools).SendMail(oTools.LoginName, oDs, txtSubject.Text, txtBody.Text, null, 0, "MOM", iMomId, Shared.Enumerators.Mail.ExternalMailList.MOM, ref sErr) != 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Set only after SendMail succeeds.
                OperationStatus = 1;
                Close();
            }
            catch (Exception ex)
            {
                // Errors are logged under module Mail. If the logging itself fails, that is
                // ignored, so the click handler never throws.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnSend_Click", this.Name, "Mail"); }
                catch { }
            }
        }
    }
}
