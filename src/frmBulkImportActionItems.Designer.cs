namespace MOM
{
    partial class frmBulkImportActionItems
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBulkImportActionItems));
            this.grdctrlImport = new DevExpress.XtraGrid.GridControl();
            this.gvImport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTargetDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcClosingRule = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionReqrd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.oSelectExcel = new System.Windows.Forms.OpenFileDialog();
            this.btnRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdctrlImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvImport)).BeginInit();
            this.SuspendLayout();
            // 
            // grdctrlImport
            // 
            resources.ApplyResources(this.grdctrlImport, "grdctrlImport");
            this.grdctrlImport.MainView = this.gvImport;
            this.grdctrlImport.Name = "grdctrlImport";
            this.grdctrlImport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvImport});
            // 
            // gvImport
            // 
            this.gvImport.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcComments,
            this.gcItemType,
            this.gcHeader,
            this.gcTargetDate,
            this.gcActionType,
            this.gcClosingRule,
            this.gcItemDesc,
            this.gcActionReqrd,
            this.gcRemarks,
            this.gcActionee1,
            this.gcActionee2,
            this.gcActionee3,
            this.gcActionee4,
            this.gcActionee5,
            this.gcActionee6,
            this.gcActionee7,
            this.gcActionee8,
            this.gcActionee9,
            this.gcActionee10});
            this.gvImport.GridControl = this.grdctrlImport;
            this.gvImport.Name = "gvImport";
            this.gvImport.OptionsCustomization.AllowGroup = false;
            this.gvImport.OptionsMenu.EnableColumnMenu = false;
            this.gvImport.OptionsView.ColumnAutoWidth = false;
            this.gvImport.OptionsView.ShowGroupPanel = false;
            // 
            // gcComments
            // 
            resources.ApplyResources(this.gcComments, "gcComments");
            this.gcComments.FieldName = "ERR_COMMENTS";
            this.gcComments.Name = "gcComments";
            this.gcComments.OptionsColumn.AllowEdit = false;
            // 
            // gcItemType
            // 
            resources.ApplyResources(this.gcItemType, "gcItemType");
            this.gcItemType.FieldName = "ITEM_TYPE";
            this.gcItemType.Name = "gcItemType";
            this.gcItemType.OptionsColumn.AllowEdit = false;
            // 
            // gcHeader
            // 
            resources.ApplyResources(this.gcHeader, "gcHeader");
            this.gcHeader.FieldName = "HEADER";
            this.gcHeader.Name = "gcHeader";
            this.gcHeader.OptionsColumn.AllowEdit = false;
            // 
            // gcTargetDate
            // 
            resources.ApplyResources(this.gcTargetDate, "gcTargetDate");
            this.gcTargetDate.FieldName = "TARGET_DATE";
            this.gcTargetDate.Name = "gcTargetDate";
            this.gcTargetDate.OptionsColumn.AllowEdit = false;
            // 
            // gcActionType
            // 
            resources.ApplyResources(this.gcActionType, "gcActionType");
            this.gcActionType.FieldName = "ACTION_TYPE";
            this.gcActionType.Name = "gcActionType";
            this.gcActionType.OptionsColumn.AllowEdit = false;
            // 
            // gcClosingRule
            // 
            resources.ApplyResources(this.gcClosingRule, "gcClosingRule");
            this.gcClosingRule.FieldName = "CLOSING_RULE";
            this.gcClosingRule.Name = "gcClosingRule";
            this.gcClosingRule.OptionsColumn.AllowEdit = false;
            // 
            // gcItemDesc
            // 
            resources.ApplyResources(this.gcItemDesc, "gcItemDesc");
            this.gcItemDesc.FieldName = "ITEM_DESCRIPTION";
            this.gcItemDesc.Name = "gcItemDesc";
            this.gcItemDesc.OptionsColumn.AllowEdit = false;
            // 
            // gcActionReqrd
            // 
            resources.ApplyResources(this.gcActionReqrd, "gcActionReqrd");
            this.gcActionReqrd.FieldName = "ACTION_REQUIRED";
            this.gcActionReqrd.Name = "gcActionReqrd";
            this.gcActionReqrd.OptionsColumn.AllowEdit = false;
            // 
            // gcRemarks
            // 
            resources.ApplyResources(this.gcRemarks, "gcRemarks");
            this.gcRemarks.FieldName = "REMARKS";
            this.gcRemarks.Name = "gcRemarks";
            this.gcRemarks.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee1
            // 
            resources.ApplyResources(this.gcActionee1, "gcActionee1");
            this.gcActionee1.FieldName = "ACTIONEE1";
            this.gcActionee1.Name = "gcActionee1";
            this.gcActionee1.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee2
            // 
            resources.ApplyResources(this.gcActionee2, "gcActionee2");
            this.gcActionee2.FieldName = "ACTIONEE2";
            this.gcActionee2.Name = "gcActionee2";
            this.gcActionee2.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee3
            // 
            resources.ApplyResources(this.gcActionee3, "gcActionee3");
            this.gcActionee3.FieldName = "ACTIONEE3";
            this.gcActionee3.Name = "gcActionee3";
            this.gcActionee3.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee4
            // 
            resources.ApplyResources(this.gcActionee4, "gcActionee4");
            this.gcActionee4.FieldName = "ACTIONEE4";
            this.gcActionee4.Name = "gcActionee4";
            this.gcActionee4.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee5
            // 
            resources.ApplyResources(this.gcActionee5, "gcActionee5");
            this.gcActionee5.FieldName = "ACTIONEE5";
            this.gcActionee5.Name = "gcActionee5";
            this.gcActionee5.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee6
            // 
            resources.ApplyResources(this.gcActionee6, "gcActionee6");
            this.gcActionee6.FieldName = "ACTIONEE6";
            this.gcActionee6.Name = "gcActionee6";
            this.gcActionee6.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee7
            // 
            resources.ApplyResources(this.gcActionee7, "gcActionee7");
            this.gcActionee7.FieldName = "ACTIONEE7";
            this.gcActionee7.Name = "gcActionee7";
            this.gcActionee7.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee8
            // 
            resources.ApplyResources(this.gcActionee8, "gcActionee8");
            this.gcActionee8.FieldName = "ACTIONEE8";
            this.gcActionee8.Name = "gcActionee8";
            this.gcActionee8.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee9
            // 
            resources.ApplyResources(this.gcActionee9, "gcActionee9");
            this.gcActionee9.FieldName = "ACTIONEE9";
            this.gcActionee9.Name = "gcActionee9";
            this.gcActionee9.OptionsColumn.AllowEdit = false;
            // 
            // gcActionee10
            // 
            resources.ApplyResources(this.gcActionee10, "gcActionee10");
            this.gcActionee10.FieldName = "ACTIONEE10";
            this.gcActionee10.Name = "gcActionee10";
            this.gcActionee10.OptionsColumn.AllowEdit = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // oSelectExcel
            // 
            resources.ApplyResources(this.oSelectExcel, "oSelectExcel");
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // frmBulkImportActionItems
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdctrlImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnRemove);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBulkImportActionItems";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBulkImportActionItems_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdctrlImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvImport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grdctrlImport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvImport;
        private DevExpress.XtraGrid.Columns.GridColumn gcComments;
        private DevExpress.XtraGrid.Columns.GridColumn gcItemType;
        private DevExpress.XtraGrid.Columns.GridColumn gcHeader;
        private DevExpress.XtraGrid.Columns.GridColumn gcTargetDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionType;
        private DevExpress.XtraGrid.Columns.GridColumn gcClosingRule;
        private DevExpress.XtraGrid.Columns.GridColumn gcItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionReqrd;
        private DevExpress.XtraGrid.Columns.GridColumn gcRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee1;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee2;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee3;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee4;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee5;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee6;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee7;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee8;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee9;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee10;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.OpenFileDialog oSelectExcel;
        private System.Windows.Forms.Button btnRemove;
    }
}
