namespace MOM
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;

    partial class frmAddComments
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddComments));
            this.panel1 = new System.Windows.Forms.Panel();
            this.brnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.xtlMOMCircuComm = new DevExpress.XtraTreeList.TreeList();
            this.tlcMOM_ID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcComments = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOMCircuComm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiComments)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.brnClose);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.xtlMOMCircuComm);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // brnClose
            // 
            resources.ApplyResources(this.brnClose, "brnClose");
            this.brnClose.Name = "brnClose";
            this.brnClose.UseVisualStyleBackColor = true;
            this.brnClose.Click += new System.EventHandler(this.brnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // xtlMOMCircuComm
            // 
            this.xtlMOMCircuComm.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcMOM_ID,
            this.tlcLoginName,
            this.tlcComments});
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
            // tlcLoginName
            // 
            resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
            this.tlcLoginName.FieldName = "LOGIN_NAME";
            this.tlcLoginName.Name = "tlcLoginName";
            this.tlcLoginName.OptionsColumn.AllowEdit = false;
            this.tlcLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcComments
            // 
            resources.ApplyResources(this.tlcComments, "tlcComments");
            this.tlcComments.ColumnEdit = this.rpiComments;
            this.tlcComments.FieldName = "COMMENTS";
            this.tlcComments.Name = "tlcComments";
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
            this.rpiComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.rpiComments.ShowIcon = false;
            // 
            // frmAddComments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddComments";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmAddComments_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOMCircuComm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiComments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DataSet oDsDetails = new DataSet();
        private Panel panel1;
        private TreeList xtlMOMCircuComm;
        private int iMOM_ID = -1;
        private string sPurpose = string.Empty;
        private TreeListColumn tlcMOM_ID;
        private TreeListColumn tlcLoginName;
        private TreeListColumn tlcComments;
        private Button brnClose;
        private Button btnSave;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rpiComments;
    }
}
