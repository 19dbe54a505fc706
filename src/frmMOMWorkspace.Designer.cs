namespace MOM
{
    partial class frmMOMWorkspace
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMOMWorkspace));
            this.imlTasks = new System.Windows.Forms.ImageList();
            this.imlPriority = new System.Windows.Forms.ImageList();
            this.imlTrans = new System.Windows.Forms.ImageList();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grdMOM = new DevExpress.XtraGrid.GridControl();
            this.cmnuMOM = new System.Windows.Forms.ContextMenuStrip();
            this.tsmShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewMom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseActionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateActionTakenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.holdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmuMarkAsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.cmuMarkAsUnread = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tlcItemHeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.glcItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiItemDescription = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.glcActionRequired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiActionRequired = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiRemarks = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMeetingFor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn52 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHeldOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn87 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRoutingID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRoutingSubid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIS_Read = new DevExpress.XtraGrid.Columns.GridColumn();
            this.glcMom_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcApprovedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcItemAvailableWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcReadUnread = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ripSubject = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.tsFindTask = new System.Windows.Forms.ToolStrip();
            this.tsmView = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCustomViews = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsmOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmMarkAsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMarkAsUnRead = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMOM)).BeginInit();
            this.cmnuMOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiActionRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripSubject)).BeginInit();
            this.tsFindTask.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlTasks
            // 
            this.imlTasks.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imlTasks, "imlTasks");
            this.imlTasks.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imlPriority
            // 
            this.imlPriority.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imlPriority, "imlPriority");
            this.imlPriority.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imlTrans
            // 
            this.imlTrans.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imlTrans, "imlTrans");
            this.imlTrans.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdMOM);
            this.panel1.Controls.Add(this.tsFindTask);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grdMOM
            // 
            this.grdMOM.ContextMenuStrip = this.cmnuMOM;
            resources.ApplyResources(this.grdMOM, "grdMOM");
            this.grdMOM.MainView = this.gridView1;
            this.grdMOM.Name = "grdMOM";
            this.grdMOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.ripSubject,
            this.rpiItemDescription,
            this.rpiActionRequired,
            this.rpiRemarks});
            this.grdMOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.grdMOM.Click += new System.EventHandler(this.grdMOM_Click);
            // 
            // cmnuMOM
            // 
            this.cmnuMOM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShowDetails,
            this.tsmViewMom,
            this.tsmCloseActionItem,
            this.updateActionTakenToolStripMenuItem,
            this.holdToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cmuMarkAsRead,
            this.cmuMarkAsUnread});
            this.cmnuMOM.Name = "cmnuDocuments";
            resources.ApplyResources(this.cmnuMOM, "cmnuMOM");
            this.cmnuMOM.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuMOM_Opening);
            // 
            // tsmShowDetails
            // 
            this.tsmShowDetails.Name = "tsmShowDetails";
            resources.ApplyResources(this.tsmShowDetails, "tsmShowDetails");
            this.tsmShowDetails.Click += new System.EventHandler(this.tsmShowDetails_Click);
            // 
            // tsmViewMom
            // 
            this.tsmViewMom.Name = "tsmViewMom";
            resources.ApplyResources(this.tsmViewMom, "tsmViewMom");
            this.tsmViewMom.Click += new System.EventHandler(this.tsmViewMom_Click);
            // 
            // tsmCloseActionItem
            // 
            this.tsmCloseActionItem.Name = "tsmCloseActionItem";
            resources.ApplyResources(this.tsmCloseActionItem, "tsmCloseActionItem");
            this.tsmCloseActionItem.Click += new System.EventHandler(this.tsmCloseActionItem_Click);
            // 
            // updateActionTakenToolStripMenuItem
            // 
            this.updateActionTakenToolStripMenuItem.Name = "updateActionTakenToolStripMenuItem";
            resources.ApplyResources(this.updateActionTakenToolStripMenuItem, "updateActionTakenToolStripMenuItem");
            this.updateActionTakenToolStripMenuItem.Click += new System.EventHandler(this.updateActionTakenToolStripMenuItem_Click);
            // 
            // holdToolStripMenuItem
            // 
            this.holdToolStripMenuItem.Name = "holdToolStripMenuItem";
            resources.ApplyResources(this.holdToolStripMenuItem, "holdToolStripMenuItem");
            this.holdToolStripMenuItem.Click += new System.EventHandler(this.holdToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // cmuMarkAsRead
            // 
            this.cmuMarkAsRead.Name = "cmuMarkAsRead";
            resources.ApplyResources(this.cmuMarkAsRead, "cmuMarkAsRead");
            this.cmuMarkAsRead.Click += new System.EventHandler(this.cmuMarkAsRead_Click);
            // 
            // cmuMarkAsUnread
            // 
            this.cmuMarkAsUnread.Name = "cmuMarkAsUnread";
            resources.ApplyResources(this.cmuMarkAsUnread, "cmuMarkAsUnread");
            this.cmuMarkAsUnread.Click += new System.EventHandler(this.cmuMarkAsUnread_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.tlcItemHeader,
            this.glcItemDesc,
            this.glcActionRequired,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn48,
            this.gridColumn42,
            this.gcMeetingFor,
            this.gridColumn52,
            this.gridColumn53,
            this.gcHeldOn,
            this.gridColumn54,
            this.gridColumn55,
            this.gridColumn43,
            this.gridColumn31,
            this.gridColumn87,
            this.gridColumn1,
            this.gcRoutingID,
            this.gcRoutingSubid,
            this.gcIS_Read,
            this.glcMom_id,
            this.gcApprovedOn,
            this.gcItemAvailableWith,
            this.gcReadUnread});
            this.gridView1.DetailHeight = 600;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.grdMOM;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridView1.GroupSummary"))), resources.GetString("gridView1.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gridView1.GroupSummary2"))), resources.GetString("gridView1.GroupSummary3"))});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcApprovedOn, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // tlcItemHeader
            // 
            resources.ApplyResources(this.tlcItemHeader, "tlcItemHeader");
            this.tlcItemHeader.FieldName = "ITEM_HEADER";
            this.tlcItemHeader.Name = "tlcItemHeader";
            this.tlcItemHeader.OptionsColumn.AllowEdit = false;
            this.tlcItemHeader.OptionsColumn.ReadOnly = true;
            // 
            // glcItemDesc
            // 
            resources.ApplyResources(this.glcItemDesc, "glcItemDesc");
            this.glcItemDesc.ColumnEdit = this.rpiItemDescription;
            this.glcItemDesc.FieldName = "ITEM_DESCRIPTION";
            this.glcItemDesc.Name = "glcItemDesc";
            this.glcItemDesc.OptionsColumn.AllowEdit = false;
            this.glcItemDesc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.glcItemDesc.OptionsColumn.ReadOnly = true;
            this.glcItemDesc.OptionsFilter.AllowAutoFilter = false;
            this.glcItemDesc.OptionsFilter.AllowFilter = false;
            // 
            // rpiItemDescription
            // 
            this.rpiItemDescription.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiItemDescription.Name = "rpiItemDescription";
            // 
            // glcActionRequired
            // 
            resources.ApplyResources(this.glcActionRequired, "glcActionRequired");
            this.glcActionRequired.ColumnEdit = this.rpiActionRequired;
            this.glcActionRequired.FieldName = "ACT_REQ";
            this.glcActionRequired.Name = "glcActionRequired";
            this.glcActionRequired.OptionsColumn.AllowEdit = false;
            this.glcActionRequired.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.glcActionRequired.OptionsColumn.ReadOnly = true;
            this.glcActionRequired.OptionsFilter.AllowAutoFilter = false;
            this.glcActionRequired.OptionsFilter.AllowFilter = false;
            // 
            // rpiActionRequired
            // 
            this.rpiActionRequired.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiActionRequired.Name = "rpiActionRequired";
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "ACTIONEE";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "COMP_DATE";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            // 
            // gridColumn48
            // 
            this.gridColumn48.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn48.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn48, "gridColumn48");
            this.gridColumn48.ColumnEdit = this.rpiRemarks;
            this.gridColumn48.FieldName = "ITEM_REMARKS";
            this.gridColumn48.Name = "gridColumn48";
            this.gridColumn48.OptionsColumn.AllowEdit = false;
            this.gridColumn48.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn48.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn48.OptionsColumn.ReadOnly = true;
            this.gridColumn48.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn48.OptionsFilter.AllowFilter = false;
            // 
            // rpiRemarks
            // 
            this.rpiRemarks.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiRemarks.Name = "rpiRemarks";
            // 
            // gridColumn42
            // 
            this.gridColumn42.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn42.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn42, "gridColumn42");
            this.gridColumn42.FieldName = "MOM_REF_NO";
            this.gridColumn42.Name = "gridColumn42";
            this.gridColumn42.OptionsColumn.AllowEdit = false;
            this.gridColumn42.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn42.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn42.OptionsColumn.ReadOnly = true;
            this.gridColumn42.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcMeetingFor
            // 
            resources.ApplyResources(this.gcMeetingFor, "gcMeetingFor");
            this.gcMeetingFor.FieldName = "MEETING_FOR";
            this.gcMeetingFor.Name = "gcMeetingFor";
            this.gcMeetingFor.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn52
            // 
            resources.ApplyResources(this.gridColumn52, "gridColumn52");
            this.gridColumn52.ColumnEdit = this.repositoryItemDateEdit1;
            this.gridColumn52.DisplayFormat.FormatString = "dd-MMM-yyyy  ";
            this.gridColumn52.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn52.FieldName = "MOM_REL_ON_STR";
            this.gridColumn52.Name = "gridColumn52";
            this.gridColumn52.OptionsColumn.AllowEdit = false;
            this.gridColumn52.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn52.OptionsColumn.ReadOnly = true;
            this.gridColumn52.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.DisplayFormat.FormatString = "d";
            this.repositoryItemDateEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repositoryItemDateEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridColumn53
            // 
            resources.ApplyResources(this.gridColumn53, "gridColumn53");
            this.gridColumn53.FieldName = "TOTAL_AI";
            this.gridColumn53.Name = "gridColumn53";
            this.gridColumn53.OptionsColumn.AllowEdit = false;
            this.gridColumn53.OptionsColumn.AllowFocus = false;
            this.gridColumn53.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn53.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcHeldOn
            // 
            resources.ApplyResources(this.gcHeldOn, "gcHeldOn");
            this.gcHeldOn.FieldName = "MEETING_DATE_STR";
            this.gcHeldOn.Name = "gcHeldOn";
            this.gcHeldOn.OptionsColumn.AllowEdit = false;
            this.gcHeldOn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn54
            // 
            resources.ApplyResources(this.gridColumn54, "gridColumn54");
            this.gridColumn54.FieldName = "DELAYED";
            this.gridColumn54.Name = "gridColumn54";
            this.gridColumn54.OptionsColumn.AllowEdit = false;
            this.gridColumn54.OptionsColumn.AllowFocus = false;
            this.gridColumn54.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn54.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn55
            // 
            resources.ApplyResources(this.gridColumn55, "gridColumn55");
            this.gridColumn55.FieldName = "DELAY_PER";
            this.gridColumn55.Name = "gridColumn55";
            this.gridColumn55.OptionsColumn.AllowEdit = false;
            this.gridColumn55.OptionsColumn.AllowFocus = false;
            this.gridColumn55.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn55.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn43
            // 
            resources.ApplyResources(this.gridColumn43, "gridColumn43");
            this.gridColumn43.FieldName = "OBJECT_TYPE";
            this.gridColumn43.Name = "gridColumn43";
            this.gridColumn43.OptionsColumn.AllowEdit = false;
            this.gridColumn43.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn43.OptionsColumn.ReadOnly = true;
            this.gridColumn43.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn31
            // 
            this.gridColumn31.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn31.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn31, "gridColumn31");
            this.gridColumn31.FieldName = "SL_NO";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.OptionsColumn.AllowEdit = false;
            this.gridColumn31.OptionsColumn.AllowMove = false;
            this.gridColumn31.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn31.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn87
            // 
            resources.ApplyResources(this.gridColumn87, "gridColumn87");
            this.gridColumn87.FieldName = "RUN_ID";
            this.gridColumn87.Name = "gridColumn87";
            this.gridColumn87.OptionsColumn.AllowEdit = false;
            this.gridColumn87.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "OBJECT_ID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcRoutingID
            // 
            resources.ApplyResources(this.gcRoutingID, "gcRoutingID");
            this.gcRoutingID.FieldName = "ROUTING_ID";
            this.gcRoutingID.Name = "gcRoutingID";
            this.gcRoutingID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcRoutingSubid
            // 
            resources.ApplyResources(this.gcRoutingSubid, "gcRoutingSubid");
            this.gcRoutingSubid.FieldName = "ROUTING_SUB_ID";
            this.gcRoutingSubid.Name = "gcRoutingSubid";
            this.gcRoutingSubid.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcIS_Read
            // 
            this.gcIS_Read.FieldName = "IS_READ";
            this.gcIS_Read.Name = "gcIS_Read";
            this.gcIS_Read.OptionsColumn.AllowMove = false;
            this.gcIS_Read.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // glcMom_id
            // 
            resources.ApplyResources(this.glcMom_id, "glcMom_id");
            this.glcMom_id.FieldName = "MOM_ID";
            this.glcMom_id.Name = "glcMom_id";
            this.glcMom_id.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcApprovedOn
            // 
            resources.ApplyResources(this.gcApprovedOn, "gcApprovedOn");
            this.gcApprovedOn.FieldName = "APPROVED_ON";
            this.gcApprovedOn.Name = "gcApprovedOn";
            // 
            // gcItemAvailableWith
            // 
            resources.ApplyResources(this.gcItemAvailableWith, "gcItemAvailableWith");
            this.gcItemAvailableWith.FieldName = "ITEM_AVAILABLE_WITH";
            this.gcItemAvailableWith.Name = "gcItemAvailableWith";
            this.gcItemAvailableWith.OptionsColumn.AllowEdit = false;
            // 
            // gcReadUnread
            // 
            resources.ApplyResources(this.gcReadUnread, "gcReadUnread");
            this.gcReadUnread.FieldName = "READ_UNREAD";
            this.gcReadUnread.Name = "gcReadUnread";
            this.gcReadUnread.OptionsColumn.AllowEdit = false;
            // 
            // ripSubject
            // 
            resources.ApplyResources(this.ripSubject, "ripSubject");
            this.ripSubject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ripSubject.Buttons"))))});
            this.ripSubject.Name = "ripSubject";
            this.ripSubject.ReadOnly = true;
            this.ripSubject.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.ripSubject.ShowIcon = false;
            // 
            // tsFindTask
            // 
            this.tsFindTask.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmView,
            this.tsbRefresh,
            this.tsmOptions,
            this.tsbClose,
            this.tsbHelp});
            resources.ApplyResources(this.tsFindTask, "tsFindTask");
            this.tsFindTask.Name = "tsFindTask";
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCustomViews,
            this.tsmChooseColumns,
            this.tsmNormal});
            resources.ApplyResources(this.tsmView, "tsmView");
            this.tsmView.Name = "tsmView";
            this.tsmView.DropDownOpening += new System.EventHandler(this.tsmView_DropDownOpening);
            // 
            // tsmCustomViews
            // 
            this.tsmCustomViews.Name = "tsmCustomViews";
            resources.ApplyResources(this.tsmCustomViews, "tsmCustomViews");
            this.tsmCustomViews.Click += new System.EventHandler(this.tsmCustomViews_Click);
            // 
            // tsmChooseColumns
            // 
            this.tsmChooseColumns.Name = "tsmChooseColumns";
            resources.ApplyResources(this.tsmChooseColumns, "tsmChooseColumns");
            this.tsmChooseColumns.Click += new System.EventHandler(this.tsmChooseColumns_Click);
            // 
            // tsmNormal
            // 
            resources.ApplyResources(this.tsmNormal, "tsmNormal");
            this.tsmNormal.Name = "tsmNormal";
            this.tsmNormal.Click += new System.EventHandler(this.tsmNormal_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.Image = global::MOM.Properties.Resources.Refresh;
            resources.ApplyResources(this.tsbRefresh, "tsbRefresh");
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // tsmOptions
            // 
            this.tsmOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmMarkAsRead,
            this.tsmMarkAsUnRead});
            resources.ApplyResources(this.tsmOptions, "tsmOptions");
            this.tsmOptions.Name = "tsmOptions";
            this.tsmOptions.DropDownOpening += new System.EventHandler(this.tsmOptions_DropDownOpening);
            // 
            // tsmMarkAsRead
            // 
            this.tsmMarkAsRead.Name = "tsmMarkAsRead";
            resources.ApplyResources(this.tsmMarkAsRead, "tsmMarkAsRead");
            this.tsmMarkAsRead.Click += new System.EventHandler(this.tsmMarkAsRead_Click);
            // 
            // tsmMarkAsUnRead
            // 
            this.tsmMarkAsUnRead.Name = "tsmMarkAsUnRead";
            resources.ApplyResources(this.tsmMarkAsUnRead, "tsmMarkAsUnRead");
            this.tsmMarkAsUnRead.Click += new System.EventHandler(this.tsmMarkAsUnRead_Click);
            // 
            // tsbClose
            // 
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // frmMOMWorkspace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "frmMOMWorkspace";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMOMWorkspace_FormClosing);
            this.Load += new System.EventHandler(this.frmMOMWorkspace_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMOM)).EndInit();
            this.cmnuMOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiActionRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ripSubject)).EndInit();
            this.tsFindTask.ResumeLayout(false);
            this.tsFindTask.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grdMOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn43;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn48;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn52;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn53;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn55;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn87;
        private System.Windows.Forms.ToolStrip tsFindTask;
        private System.Windows.Forms.ToolStripDropDownButton tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmCustomViews;
        private System.Windows.Forms.ToolStripMenuItem tsmChooseColumns;
        private System.Windows.Forms.ToolStripMenuItem tsmNormal;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.ContextMenuStrip cmnuMOM;
        private System.Windows.Forms.ToolStripMenuItem tsmShowDetails;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit ripSubject;
        private DevExpress.XtraGrid.Columns.GridColumn gcHeldOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcMeetingFor;
        private DevExpress.XtraGrid.Columns.GridColumn gcRoutingID;
        private DevExpress.XtraGrid.Columns.GridColumn gcRoutingSubid;
        private System.Windows.Forms.ToolStripDropDownButton tsmOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmMarkAsRead;
        private System.Windows.Forms.ToolStripMenuItem tsmMarkAsUnRead;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmuMarkAsRead;
        private System.Windows.Forms.ToolStripMenuItem cmuMarkAsUnread;
        private DevExpress.XtraGrid.Columns.GridColumn gcIS_Read;
        private DevExpress.XtraGrid.Columns.GridColumn tlcItemHeader;
        private DevExpress.XtraGrid.Columns.GridColumn glcItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn glcActionRequired;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private System.Windows.Forms.ToolStripMenuItem tsmCloseActionItem;
        private DevExpress.XtraGrid.Columns.GridColumn glcMom_id;
        private System.Windows.Forms.ToolStripMenuItem tsmViewMom;
        private System.Windows.Forms.ToolStripMenuItem updateActionTakenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem holdToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gcApprovedOn;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private DevExpress.XtraGrid.Columns.GridColumn gcItemAvailableWith;
        private DevExpress.XtraGrid.Columns.GridColumn gcReadUnread;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiItemDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiActionRequired;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiRemarks;
    }
}
