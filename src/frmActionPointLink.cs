/*
 * Collects the fields of an action point link: the action required, the actionee, a due date and
 * remarks. Two picker buttons open a search dialog and a user list, share the form's oDs with each
 * dialog by reference, and copy the first returned row into the matching text box. Clear and Load
 * empty the text boxes of whichever form OwnerForm refers to, and the due date starts at the
 * current time. The Tools object is the static Shared.Tools.oSession.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Search;


namespace MOM
{
    public class frmActionPointLink : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslClear;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label lblDuDate;
        private System.Windows.Forms.TextBox txtActionee;
        private System.Windows.Forms.Label lblActionee;
        private System.Windows.Forms.TextBox txtActionReq;
        private System.Windows.Forms.Label iblActionReq;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslClose;

        /// <summary>
        /// Form whose text boxes Clear and Load empty. It starts as a new, empty form, so until a
        /// caller assigns it, clearing reaches only that new form.
        /// </summary>
        public System.Windows.Forms.Form OwnerForm = new System.Windows.Forms.Form();
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Button btnSelectActione;
        private System.Windows.Forms.Button btnSelectActionReq;

        /// <summary>
        /// Session-wide Tools instance, taken when the form is created rather than passed in.
        /// </summary>
        private Shared.Tools oTools = Shared.Tools.oSession;
        /// <summary>
        /// Shared by both picker buttons. Each clears the tables before handing oDs to a dialog, so
        /// the dialog's result is the only table read afterwards.
        /// </summary>
        private System.Data.DataSet oDs = new System.Data.DataSet();
        private System.ComponentModel.IContainer components = null;

        public frmActionPointLink()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        #region Closing

        /// <summary>
        /// A failure to close is only logged.
        /// </summary>
        private void tslClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
           
        }

        #endregion

        #region Loading Functions

        private void tslClear_Click(object sender, System.EventArgs e)
        {
            ClearTextBox(OwnerForm);
        }

        /// <summary>
        /// Empties the TextBox controls held in frm.Controls, and those of each panel in it.
        /// </summary>
        public void ClearTextBox(Control frm)
        {
            // A TextBox is emptied directly. For any other control the method rescans frm.Controls
            // and recurses into each Panel, so the boxes inside panel1 are reached through that
            // recursion.
            foreach (Control ctl in frm.Controls)
            {
                if (ctl is System.Windows.Forms.TextBox)
                {
                    ctl.Text = "";    
                }
                else
                {
                    foreach (Control ct in frm.Controls)
                    {
                        if (ct is System.Windows.Forms.Panel)
                        {
                            ClearTextBox(ct);
                        }
                    }
                   
                }
            }
       
        }

        public void ClearPanal(Form frm)
        {
          
        }
        private void frmActionPointLink_Load(object sender, System.EventArgs e)
        {  
            try
            {         
             // Empties OwnerForm's text boxes before the due date is set.
             ClearTextBox(OwnerForm);
             // Formats the current time with the en-US culture as year/month/day and 24-hour time,
             // so hour 14, minute 5 gives "14:05". The result is applied through the picker's
             // Text.
             this.dtpDueDate.Text = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                Shared.CWEIManager oCwei = null;
                object ofm = null;

                oCwei = new Shared.CWEIManager(ref oTools);
                ofm = this;
                string sErr = string.Empty;

                // A result other than 1 from CWEIManager.Initialise only ends the handler.
                if (oCwei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name,
                        this.Name, ref ofm, ref sErr) != 1)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        #endregion

        #region Core Functions

        private void btnSelectActionReq_Click(object sender, System.EventArgs e)
        { 
            // Clearing first means a cancelled search leaves no tables from an earlier pick, so
            // the checks below find nothing to copy.
            oDs.Tables.Clear();
            frmActionPointsSearch oFrmActionPointsSearch = new frmActionPointsSearch(ref oTools, ref oDs);
            // ShowDialog blocks until the search closes, and the dialog works on oDs through the
            // reference passed in.
            oFrmActionPointsSearch.ShowDialog();

            
            try
            {
               
                // Cancel leaves the DataSet without tables.
                if (oDs != null)
                {
                    if (oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row's ACTION_POINT_DESC is copied, even if several
                            // rows come back.
                            txtActionReq.Text = oDs.Tables[0].Rows[0]["ACTION_POINT_DESC"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                // After the error is logged, the user sees message M_2127 as formatted by
                // oTools.GetMessage.
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2127"), 1200137, true));
            }
        }


        private void btnSelectActione_Click(object sender, System.EventArgs e)
        {            
            // Same flow as btnSelectActionReq_Click, but with the user list: the first row's
            // LOGIN_NAME fills the actionee box.
            oDs.Tables.Clear();
            frmUserList oFrmUserList = new frmUserList(ref oTools,ref oDs);
            oFrmUserList.ShowDialog();


            try
            {

                if (oDs != null)
                {
                    if (oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            txtActionee.Text = oDs.Tables[0].Rows[0]["LOGIN_NAME"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2127"), 1200137, true));
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActionPointLink));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.btnSelectActione = new System.Windows.Forms.Button();
            this.btnSelectActionReq = new System.Windows.Forms.Button();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.lblDuDate = new System.Windows.Forms.Label();
            this.txtActionee = new System.Windows.Forms.TextBox();
            this.lblActionee = new System.Windows.Forms.Label();
            this.txtActionReq = new System.Windows.Forms.TextBox();
            this.iblActionReq = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslAdd = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClear = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslClose = new System.Windows.Forms.ToolStripLabel();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.txtRemarks);
            this.panel1.Controls.Add(this.lblRemarks);
            this.panel1.Controls.Add(this.btnSelectActione);
            this.panel1.Controls.Add(this.btnSelectActionReq);
            this.panel1.Controls.Add(this.dtpDueDate);
            this.panel1.Controls.Add(this.lblDuDate);
            this.panel1.Controls.Add(this.txtActionee);
            this.panel1.Controls.Add(this.lblActionee);
            this.panel1.Controls.Add(this.txtActionReq);
            this.panel1.Controls.Add(this.iblActionReq);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // txtRemarks
            //
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            //
            // lblRemarks
            //
            resources.ApplyResources(this.lblRemarks, "lblRemarks");
            this.lblRemarks.Name = "lblRemarks";
            //
            // btnSelectActione
            //
            resources.ApplyResources(this.btnSelectActione, "btnSelectActione");
            this.btnSelectActione.Name = "btnSelectActione";
            this.btnSelectActione.UseVisualStyleBackColor = true;
            this.btnSelectActione.Click += new System.EventHandler(this.btnSelectActione_Click);
            //
            // btnSelectActionReq
            //
            resources.ApplyResources(this.btnSelectActionReq, "btnSelectActionReq");
            this.btnSelectActionReq.Name = "btnSelectActionReq";
            this.btnSelectActionReq.UseVisualStyleBackColor = true;
            this.btnSelectActionReq.Click += new System.EventHandler(this.btnSelectActionReq_Click);
            //
            // dtpDueDate
            //
            resources.ApplyResources(this.dtpDueDate, "dtpDueDate");
            this.dtpDueDate.Name = "dtpDueDate";
            //
            // lblDuDate
            //
            resources.ApplyResources(this.lblDuDate, "lblDuDate");
            this.lblDuDate.Name = "lblDuDate";
            //
            // txtActionee
            //
            resources.ApplyResources(this.txtActionee, "txtActionee");
            this.txtActionee.Name = "txtActionee";
            //
            // lblActionee
            //
            resources.ApplyResources(this.lblActionee, "lblActionee");
            this.lblActionee.Name = "lblActionee";
            //
            // txtActionReq
            //
            resources.ApplyResources(this.txtActionReq, "txtActionReq");
            this.txtActionReq.Name = "txtActionReq";
            //
            // iblActionReq
            //
            resources.ApplyResources(this.iblActionReq, "iblActionReq");
            this.iblActionReq.Name = "iblActionReq";
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslAdd,
            this.toolStripSeparator1,
            this.tslClear,
            this.toolStripSeparator2,
            this.tslClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            //
            // tslAdd
            //
            resources.ApplyResources(this.tslAdd, "tslAdd");
            this.tslAdd.Name = "tslAdd";
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // tslClear
            //
            resources.ApplyResources(this.tslClear, "tslClear");
            this.tslClear.Name = "tslClear";
            this.tslClear.Click += new System.EventHandler(this.tslClear_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // tslClose
            //
            resources.ApplyResources(this.tslClose, "tslClose");
            this.tslClose.Name = "tslClose";
            this.tslClose.Click += new System.EventHandler(this.tslClose_Click);
            //
            // frmActionPointLink
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "frmActionPointLink";
            this.Load += new System.EventHandler(this.frmActionPointLink_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
