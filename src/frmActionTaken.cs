/*
 * Modal text-entry dialog that shows a reference number and lets the user enter or view an action,
 * a holding comment or a chairperson comment. A caller sets ReferenceNumber, Action and Purpose
 * before showing it. Load copies those values into the label and text box and picks the title and
 * read-only state from Purpose. OK checks the text against Purpose; if it accepts the text, it
 * stores the trimmed text in Action and returns DialogResult.OK, which is when the caller should
 * read Action back.
 */
namespace MOM
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Shared;
    using WMsg;

    public partial class frmActionTaken : Form
    {
        #region Public Properties

        public string ReferenceNumber
        {
            get
            {
                return this.V_RefNo;
            }
            set
            {
                this.V_RefNo = value;
            }
        }

        /// <summary>
        /// Holds the starting text on entry and the trimmed user text after OK. An accepted empty
        /// entry leaves it as an empty string.
        /// </summary>
        public string Action
        {
            get
            {
                return this.sAction;
            }
            set
            {
                this.sAction = value;
            }
        }

        public Boolean Ok
        {
            get
            {
                return this.bOk;
            }
            set
            {
                this.bOk = value;
            }
        }

        /// <summary>
        /// Purpose is compared as an exact, case-sensitive string in Load and OK. Any other value
        /// keeps the designer title and skips the empty-text check.
        /// </summary>
        public string Purpose
        {
            get
            {
                return this.sPurpose;
            }
            set
            {
                this.sPurpose = value;
            }
        }

        #endregion Public Properties

        #region Private & Protected Methods

        Boolean bOk = true;
        private Tools oTools = null;
        private String V_RefNo;
        String sAction = String.Empty, sPurpose = String.Empty;

        public frmActionTaken()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Keeps the Tools reference that Load and OK call for localisation, message text and the
        /// caption used in message boxes.
        /// </summary>
        public frmActionTaken(ref Tools roTools)
        {
            this.InitializeComponent();
            oTools = roTools;
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Setting DialogResult on a modal form closes it and makes ShowDialog return
                // Cancel.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch
            {
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            string sRems = string.Empty, sAct = string.Empty;

            try
            {
                // Text made only of spaces or line breaks counts as empty. For the three checked
                // purposes this shows a warning, and the return keeps the dialog open.
                if (rtxAction.Text.Trim() == "")
                {
                    if (sPurpose == "Hold Action")
                    {
                        System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_13"), 1200000, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (sPurpose == "Update Action")
                    {
                        System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_946"), 1200000, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    else if (sPurpose == "Add Chairperson Comment")
                    {
                        System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_911"), 1200000, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    // Example: the text "  done\n" becomes "done". If the text is empty and
                    // Purpose matches none of the checked values, sAct stays empty and the dialog
                    // still closes with OK.
                    sAct = rtxAction.Text.Trim();
                }

                this.Action = sAct;
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
            }
        }

        private void frmActionTaken_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception in Load is swallowed by the empty catch, so the steps after the
                // failing call do not run and the user is not told.
                this.oTools.Localize(this, Shared.Enumerators.FormID.frmActionTaken);

                lblRefValue.Text = ReferenceNumber;
                rtxAction.Text = sAction;

                if (sPurpose == "Update Action")
                    this.Text = "Action Taken";

                if (sPurpose == "Hold Action")
                    this.Text = "Holding Comments";

                if (sPurpose == "Add Chairperson Comment")
                    this.Text = "Add/Edit Chairperson's Comment";

                // View mode makes the text read-only and hides both buttons, so the user can close
                // the form only from the window frame.
                if (sPurpose == "View Chairperson Comment")
                {
                    this.Text = "Chairperson's Comment";
                    rtxAction.ReadOnly = true;
                    btnOk.Enabled = false;
                    btnOk.Visible = false;
                    button2.Enabled = false;
                    button2.Visible = false;
                }

                this.Localise();

                CWEIManager WeiManager = null;
                object oCallerForm = null;
                WeiManager = new CWEIManager(ref this.oTools);
                oCallerForm = this;
                string sItem = string.Empty;

                if (WeiManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oCallerForm, ref sItem) !=
                    (short)CGuiApi.CallResult.SUCCESS)
                {
                }
            }
            catch
            {
            }
        }

        private void Localise()
        {
            CGuiApi objGuiApi = new CGuiApi();
            Form form = null;
            string sItem = string.Empty;

            try
            {
                form = this;

                // CustomiseUI gets the assembly's simple name, while Initialise in Load gets the
                // manifest module's file name. The return code is compared but not acted on.
                if (objGuiApi.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref form, ref sItem) ==
                    (short)CGuiApi.CallResult.SUCCESS)
                {
                    // all ok
                }
            }
            catch
            {
            }
        }

        #endregion Private & Protected Methods
    }
}
