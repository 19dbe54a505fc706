namespace MOM
{
    partial class frmUpdateActionItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateActionItem));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xtlMOMCircuComm = new DevExpress.XtraTreeList.TreeList();
            this.tlcMOM_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcComments = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRefValue = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSaveandclose = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOMCircuComm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiComments)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.xtlMOMCircuComm);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.txtComments);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // xtlMOMCircuComm
            // 
            this.xtlMOMCircuComm.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcMOM_ID,
            this.tlcUserName,
            this.tlcComments,
            this.tlcLoginName});
            resources.ApplyResources(this.xtlMOMCircuComm, "xtlMOMCircuComm");
            this.xtlMOMCircuComm.Name = "xtlMOMCircuComm";
            this.xtlMOMCircuComm.OptionsMenu.EnableColumnMenu = false;
            this.xtlMOMCircuComm.OptionsMenu.EnableFooterMenu = false;
            this.xtlMOMCircuComm.OptionsView.ShowRoot = false;
            this.xtlMOMCircuComm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiComments});
            this.xtlMOMCircuComm.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlMOMCircuComm_FocusedNodeChanged);
            this.xtlMOMCircuComm.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlMOMCircuComm_CellValueChanged);
            this.xtlMOMCircuComm.Click += new System.EventHandler(this.xtlMOMCircuComm_Click);
            this.xtlMOMCircuComm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlMOMCircuComm_MouseDown);
            // 
            // tlcMOM_ID
            // 
            resources.ApplyResources(this.tlcMOM_ID, "tlcMOM_ID");
            this.tlcMOM_ID.FieldName = "MOM_ID";
            this.tlcMOM_ID.Name = "tlcMOM_ID";
            this.tlcMOM_ID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcMOM_ID.OptionsColumn.AllowSort = false;
            // 
            // tlcUserName
            // 
            resources.ApplyResources(this.tlcUserName, "tlcUserName");
            this.tlcUserName.FieldName = "USER_NAME";
            this.tlcUserName.Name = "tlcUserName";
            this.tlcUserName.OptionsColumn.AllowEdit = false;
            this.tlcUserName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcComments
            // 
            resources.ApplyResources(this.tlcComments, "tlcComments");
            this.tlcComments.ColumnEdit = this.rpiComments;
            this.tlcComments.FieldName = "COMMENTS";
            this.tlcComments.Name = "tlcComments";
            this.tlcComments.OptionsColumn.AllowEdit = false;
            this.tlcComments.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcComments.OptionsColumn.ReadOnly = true;
            // 
            // rpiComments
            // 
            resources.ApplyResources(this.rpiComments, "rpiComments");
            this.rpiComments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiComments.Buttons"))))});
            this.rpiComments.MaxLength = 1998;
            this.rpiComments.Name = "rpiComments";
            this.rpiComments.PopupFormSize = new System.Drawing.Size(385, 0);
            this.rpiComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.rpiComments.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.rpiComments.ShowIcon = false;
            // 
            // tlcLoginName
            // 
            resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
            this.tlcLoginName.FieldName = "LOGIN_NAME";
            this.tlcLoginName.Name = "tlcLoginName";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtComments
            // 
            resources.ApplyResources(this.txtComments, "txtComments");
            this.txtComments.Name = "txtComments";
            this.txtComments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtComments_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRefValue);
            this.panel1.Controls.Add(this.lblRefNo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblRefValue
            // 
            resources.ApplyResources(this.lblRefValue, "lblRefValue");
            this.lblRefValue.Name = "lblRefValue";
            // 
            // lblRefNo
            // 
            resources.ApplyResources(this.lblRefNo, "lblRefNo");
            this.lblRefNo.Name = "lblRefNo";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSaveandclose);
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnSaveandclose
            // 
            resources.ApplyResources(this.btnSaveandclose, "btnSaveandclose");
            this.btnSaveandclose.Name = "btnSaveandclose";
            this.btnSaveandclose.UseVisualStyleBackColor = true;
            this.btnSaveandclose.Click += new System.EventHandler(this.btnSaveandclose_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmUpdateActionItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateActionItem";
            this.Load += new System.EventHandler(this.frmUpdateActionItem_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOMCircuComm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiComments)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblRefValue;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTreeList.TreeList xtlMOMCircuComm;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcMOM_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUserName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rpiComments;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLoginName;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnSaveandclose;
    }
}
