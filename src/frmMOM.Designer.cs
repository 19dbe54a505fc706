using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;


using Utilities;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using DevExpress.ExpressApp.HtmlPropertyEditor.Win;
using System.Reflection.Emit;
using DevExpress.XtraGrid.Blending;
using MOM.Properties;

namespace MOM
{
    public partial class frmMOM : Form
    {
        /// <summary>
        /// Designer-built layout: every BeginInit and SuspendLayout must be matched below.
        /// gridView1 groups by its first sorted column, ITEM_TYPE, then orders by ITEM_ID; restored
        /// layouts neither add nor drop columns. Note gcTargetDate binds COMP_DATE, while
        /// gcCOMP_DATE binds COMPLETED_ON.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMOM));
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtMOMRefNo = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.norDiffer = new System.Windows.Forms.TextBox();
            this.txtCirculatedOn = new System.Windows.Forms.TextBox();
            this.lblCirculatedOn = new System.Windows.Forms.Label();
            this.txtCirculatedBy = new System.Windows.Forms.TextBox();
            this.lblCirculatedBy = new System.Windows.Forms.Label();
            this.lblMeeetingFor = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtVenue = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.cmbMeetingFor = new System.Windows.Forms.ComboBox();
            this.txtApprovedOn = new System.Windows.Forms.TextBox();
            this.txtApprovedBy = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.norStartDateTime = new System.Windows.Forms.DateTimePicker();
            this.lblDuration = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.norEndTime = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.btnRemoveChairman = new System.Windows.Forms.Button();
            this.lbl_Ref = new System.Windows.Forms.Label();
            this.txtRef = new System.Windows.Forms.TextBox();
            this.txtCreatedOn = new System.Windows.Forms.TextBox();
            this.txtCreatedBy = new System.Windows.Forms.TextBox();
            this.btnRemoveConvener = new System.Windows.Forms.Button();
            this.btnMOMRef = new System.Windows.Forms.Button();
            this.lblCreatedOn = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpMeetingDate = new System.Windows.Forms.DateTimePicker();
            this.lblCreatedBy = new System.Windows.Forms.Label();
            this.btnChairman = new System.Windows.Forms.Button();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.btnRemoveBoard = new System.Windows.Forms.Button();
            this.btnBoard = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtChairman = new System.Windows.Forms.TextBox();
            this.txtConvener = new System.Windows.Forms.TextBox();
            this.btnConvener = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.gridMOM = new DevExpress.XtraGrid.GridControl();
            this.cmuActItem = new System.Windows.Forms.ContextMenuStrip();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EscalationtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateActionItemtoolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.attachmentsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.HoldtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ClosetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcITEM_TYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcItem_Type_desc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcITEM_DESCRIPTION = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiItemDescription = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.gcActionee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gcACT_REQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiActionRequired = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.gcACTION_TAKEN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcITEM_HEADER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSTATUS_DESC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTargetDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gcSTATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDONE_BY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCOMP_DATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMOM_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcITEM_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHeldBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHeldOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcHoldingComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcClosedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcClosedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcAttachment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riiAttechment = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.gcCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiRemarks = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.gcImportedFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpImportFrom = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.grdActioItems = new DevExpress.XtraGrid.GridControl();
            this.grdActionItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rpoMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.hyperLinkHideHeader = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkMyOwnMOMPoints = new System.Windows.Forms.CheckBox();
            this.chkMyOwn = new System.Windows.Forms.CheckBox();
            this.mnuItem = new System.Windows.Forms.ContextMenuStrip();
            this.itemDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAttach = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDetails = new System.Windows.Forms.ContextMenuStrip();
            this.mnuDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEscal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCloseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.attendeesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attachmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseMOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.importOpenPointsFromPreviousMOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.escallationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addActionItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmView = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCustomViews = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChooseColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClear = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiCirculateMOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiRelease = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiSendForApproval = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiAddActionItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiEditActionItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiEscallations = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCloseActionItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiimportActionItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiUpdateActionItem = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiActionItemAttachment = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiHold = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiGenerateTemplate = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiBulkImport = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiAddComments = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiViewComm = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAddChairComment = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiChairComment = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAttendees = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAttachments = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiExportToExcel = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroup5 = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiMOMReport = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiPreviousMOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiImportFromExcel = new DevExpress.XtraNavBar.NavBarItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel6 = new System.Windows.Forms.Panel();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiApporveMOM = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiCloseMOM = new DevExpress.XtraNavBar.NavBarItem();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMOM)).BeginInit();
            this.cmuActItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiActionRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riiAttechment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpImportFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdActioItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdActionItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkHideHeader.Properties)).BeginInit();
            this.mnuItem.SuspendLayout();
            this.mnuDetails.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRefNo
            // 
            this.lblRefNo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRefNo, "lblRefNo");
            this.lblRefNo.Name = "lblRefNo";
            // 
            // txtMOMRefNo
            // 
            resources.ApplyResources(this.txtMOMRefNo, "txtMOMRefNo");
            this.txtMOMRefNo.Name = "txtMOMRefNo";
            this.txtMOMRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMOMRefNo_KeyDown);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.norDiffer);
            this.panel4.Controls.Add(this.txtCirculatedOn);
            this.panel4.Controls.Add(this.lblCirculatedOn);
            this.panel4.Controls.Add(this.txtCirculatedBy);
            this.panel4.Controls.Add(this.lblCirculatedBy);
            this.panel4.Controls.Add(this.lblMeeetingFor);
            this.panel4.Controls.Add(this.txtStatus);
            this.panel4.Controls.Add(this.txtVenue);
            this.panel4.Controls.Add(this.lblStatus);
            this.panel4.Controls.Add(this.txtDetails);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.lblDetails);
            this.panel4.Controls.Add(this.cmbMeetingFor);
            this.panel4.Controls.Add(this.txtApprovedOn);
            this.panel4.Controls.Add(this.txtApprovedBy);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.norStartDateTime);
            this.panel4.Controls.Add(this.lblDuration);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.norEndTime);
            this.panel4.Controls.Add(this.lblEnd);
            this.panel4.Controls.Add(this.lblStart);
            this.panel4.Controls.Add(this.btnRemoveChairman);
            this.panel4.Controls.Add(this.lbl_Ref);
            this.panel4.Controls.Add(this.txtRef);
            this.panel4.Controls.Add(this.txtCreatedOn);
            this.panel4.Controls.Add(this.txtCreatedBy);
            this.panel4.Controls.Add(this.btnRemoveConvener);
            this.panel4.Controls.Add(this.btnMOMRef);
            this.panel4.Controls.Add(this.lblCreatedOn);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.dtpMeetingDate);
            this.panel4.Controls.Add(this.lblCreatedBy);
            this.panel4.Controls.Add(this.btnChairman);
            this.panel4.Controls.Add(this.lblDate);
            this.panel4.Controls.Add(this.txtBoard);
            this.panel4.Controls.Add(this.btnRemoveBoard);
            this.panel4.Controls.Add(this.btnBoard);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.txtChairman);
            this.panel4.Controls.Add(this.txtConvener);
            this.panel4.Controls.Add(this.btnConvener);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.lblSubject);
            this.panel4.Controls.Add(this.txtSubject);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // norDiffer
            // 
            resources.ApplyResources(this.norDiffer, "norDiffer");
            this.norDiffer.Name = "norDiffer";
            this.norDiffer.ReadOnly = true;
            // 
            // txtCirculatedOn
            // 
            resources.ApplyResources(this.txtCirculatedOn, "txtCirculatedOn");
            this.txtCirculatedOn.Name = "txtCirculatedOn";
            this.txtCirculatedOn.ReadOnly = true;
            // 
            // lblCirculatedOn
            // 
            resources.ApplyResources(this.lblCirculatedOn, "lblCirculatedOn");
            this.lblCirculatedOn.Name = "lblCirculatedOn";
            // 
            // txtCirculatedBy
            // 
            resources.ApplyResources(this.txtCirculatedBy, "txtCirculatedBy");
            this.txtCirculatedBy.Name = "txtCirculatedBy";
            this.txtCirculatedBy.ReadOnly = true;
            // 
            // lblCirculatedBy
            // 
            resources.ApplyResources(this.lblCirculatedBy, "lblCirculatedBy");
            this.lblCirculatedBy.Name = "lblCirculatedBy";
            // 
            // lblMeeetingFor
            // 
            resources.ApplyResources(this.lblMeeetingFor, "lblMeeetingFor");
            this.lblMeeetingFor.Name = "lblMeeetingFor";
            // 
            // txtStatus
            // 
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            // 
            // txtVenue
            // 
            resources.ApplyResources(this.txtVenue, "txtVenue");
            this.txtVenue.Name = "txtVenue";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // txtDetails
            // 
            resources.ApplyResources(this.txtDetails, "txtDetails");
            this.txtDetails.Name = "txtDetails";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblDetails
            // 
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.Name = "lblDetails";
            // 
            // cmbMeetingFor
            // 
            this.cmbMeetingFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeetingFor.FormattingEnabled = true;
            resources.ApplyResources(this.cmbMeetingFor, "cmbMeetingFor");
            this.cmbMeetingFor.Name = "cmbMeetingFor";
            this.cmbMeetingFor.SelectedIndexChanged += new System.EventHandler(this.cmbMeetingFor_SelectedIndexChanged_1);
            this.cmbMeetingFor.SelectedValueChanged += new System.EventHandler(this.cmbMeetingFor_SelectedValueChanged);
            // 
            // txtApprovedOn
            // 
            resources.ApplyResources(this.txtApprovedOn, "txtApprovedOn");
            this.txtApprovedOn.Name = "txtApprovedOn";
            this.txtApprovedOn.ReadOnly = true;
            // 
            // txtApprovedBy
            // 
            resources.ApplyResources(this.txtApprovedBy, "txtApprovedBy");
            this.txtApprovedBy.Name = "txtApprovedBy";
            this.txtApprovedBy.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // norStartDateTime
            // 
            this.norStartDateTime.Checked = false;
            resources.ApplyResources(this.norStartDateTime, "norStartDateTime");
            this.norStartDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.norStartDateTime.Name = "norStartDateTime";
            this.norStartDateTime.ShowCheckBox = true;
            this.norStartDateTime.ShowUpDown = true;
            this.norStartDateTime.TabStop = false;
            this.norStartDateTime.Value = new System.DateTime(2008, 2, 12, 9, 0, 0, 0);
            this.norStartDateTime.ValueChanged += new System.EventHandler(this.norStartDateTime_ValueChanged);
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.Name = "lblDuration";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // norEndTime
            // 
            this.norEndTime.Checked = false;
            resources.ApplyResources(this.norEndTime, "norEndTime");
            this.norEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.norEndTime.Name = "norEndTime";
            this.norEndTime.ShowCheckBox = true;
            this.norEndTime.ShowUpDown = true;
            this.norEndTime.Value = new System.DateTime(2008, 2, 19, 21, 34, 0, 0);
            this.norEndTime.ValueChanged += new System.EventHandler(this.norEndTime_ValueChanged);
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // btnRemoveChairman
            // 
            resources.ApplyResources(this.btnRemoveChairman, "btnRemoveChairman");
            this.btnRemoveChairman.Name = "btnRemoveChairman";
            this.btnRemoveChairman.UseVisualStyleBackColor = true;
            this.btnRemoveChairman.Click += new System.EventHandler(this.btnRemoveChairman_Click);
            // 
            // lbl_Ref
            // 
            resources.ApplyResources(this.lbl_Ref, "lbl_Ref");
            this.lbl_Ref.Name = "lbl_Ref";
            // 
            // txtRef
            // 
            resources.ApplyResources(this.txtRef, "txtRef");
            this.txtRef.Name = "txtRef";
            this.txtRef.ReadOnly = true;
            // 
            // txtCreatedOn
            // 
            resources.ApplyResources(this.txtCreatedOn, "txtCreatedOn");
            this.txtCreatedOn.Name = "txtCreatedOn";
            this.txtCreatedOn.ReadOnly = true;
            // 
            // txtCreatedBy
            // 
            resources.ApplyResources(this.txtCreatedBy, "txtCreatedBy");
            this.txtCreatedBy.Name = "txtCreatedBy";
            this.txtCreatedBy.ReadOnly = true;
            // 
            // btnRemoveConvener
            // 
            resources.ApplyResources(this.btnRemoveConvener, "btnRemoveConvener");
            this.btnRemoveConvener.Name = "btnRemoveConvener";
            this.btnRemoveConvener.UseVisualStyleBackColor = true;
            this.btnRemoveConvener.Click += new System.EventHandler(this.btnRemoveConvener_Click);
            // 
            // btnMOMRef
            // 
            resources.ApplyResources(this.btnMOMRef, "btnMOMRef");
            this.btnMOMRef.Name = "btnMOMRef";
            this.btnMOMRef.Click += new System.EventHandler(this.btnMOMRef_Click_1);
            // 
            // lblCreatedOn
            // 
            resources.ApplyResources(this.lblCreatedOn, "lblCreatedOn");
            this.lblCreatedOn.Name = "lblCreatedOn";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dtpMeetingDate
            // 
            resources.ApplyResources(this.dtpMeetingDate, "dtpMeetingDate");
            this.dtpMeetingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMeetingDate.Name = "dtpMeetingDate";
            // 
            // lblCreatedBy
            // 
            resources.ApplyResources(this.lblCreatedBy, "lblCreatedBy");
            this.lblCreatedBy.Name = "lblCreatedBy";
            // 
            // btnChairman
            // 
            resources.ApplyResources(this.btnChairman, "btnChairman");
            this.btnChairman.Name = "btnChairman";
            this.btnChairman.Click += new System.EventHandler(this.btnChairman_Click);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // txtBoard
            // 
            resources.ApplyResources(this.txtBoard, "txtBoard");
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.ReadOnly = true;
            // 
            // btnRemoveBoard
            // 
            resources.ApplyResources(this.btnRemoveBoard, "btnRemoveBoard");
            this.btnRemoveBoard.Name = "btnRemoveBoard";
            this.btnRemoveBoard.UseVisualStyleBackColor = true;
            this.btnRemoveBoard.Click += new System.EventHandler(this.btnRemoveBoard_Click);
            // 
            // btnBoard
            // 
            resources.ApplyResources(this.btnBoard, "btnBoard");
            this.btnBoard.Name = "btnBoard";
            this.btnBoard.Click += new System.EventHandler(this.btnBoard_Click_1);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtChairman
            // 
            resources.ApplyResources(this.txtChairman, "txtChairman");
            this.txtChairman.Name = "txtChairman";
            this.txtChairman.ReadOnly = true;
            // 
            // txtConvener
            // 
            resources.ApplyResources(this.txtConvener, "txtConvener");
            this.txtConvener.Name = "txtConvener";
            this.txtConvener.ReadOnly = true;
            // 
            // btnConvener
            // 
            resources.ApplyResources(this.btnConvener, "btnConvener");
            this.btnConvener.Name = "btnConvener";
            this.btnConvener.Click += new System.EventHandler(this.btnConvener_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblSubject
            // 
            resources.ApplyResources(this.lblSubject, "lblSubject");
            this.lblSubject.Name = "lblSubject";
            // 
            // txtSubject
            // 
            resources.ApplyResources(this.txtSubject, "txtSubject");
            this.txtSubject.Name = "txtSubject";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.gridMOM);
            this.panel5.Controls.Add(this.grdActioItems);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // gridMOM
            // 
            this.gridMOM.ContextMenuStrip = this.cmuActItem;
            resources.ApplyResources(this.gridMOM, "gridMOM");
            this.gridMOM.MainView = this.gridView1;
            this.gridMOM.Name = "gridMOM";
            this.gridMOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoExEdit1,
            this.riiAttechment,
            this.rpImportFrom,
            this.rpiItemDescription,
            this.rpiActionRequired,
            this.rpiDate,
            this.rpiRemarks});
            this.gridMOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridMOM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.oGV_MouseUp);
            // 
            // cmuActItem
            // 
            this.cmuActItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.EscalationtoolStripMenuItem,
            this.UpdateActionItemtoolStripMenu,
            this.attachmentsToolStripMenuItem1,
            this.HoldtoolStripMenuItem,
            this.toolStripSeparator8,
            this.ClosetoolStripMenuItem,
            this.ViewToolStripItem});
            this.cmuActItem.Name = "mnuDetails";
            resources.ApplyResources(this.cmuActItem, "cmuActItem");
            this.cmuActItem.Opening += new System.ComponentModel.CancelEventHandler(this.cmuActItem_Opening);
            // 
            // addToolStripMenuItem
            // 
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // modifyToolStripMenuItem
            // 
            resources.ApplyResources(this.modifyToolStripMenuItem, "modifyToolStripMenuItem");
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // EscalationtoolStripMenuItem
            // 
            this.EscalationtoolStripMenuItem.Name = "EscalationtoolStripMenuItem";
            resources.ApplyResources(this.EscalationtoolStripMenuItem, "EscalationtoolStripMenuItem");
            this.EscalationtoolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // UpdateActionItemtoolStripMenu
            // 
            this.UpdateActionItemtoolStripMenu.Name = "UpdateActionItemtoolStripMenu";
            resources.ApplyResources(this.UpdateActionItemtoolStripMenu, "UpdateActionItemtoolStripMenu");
            this.UpdateActionItemtoolStripMenu.Click += new System.EventHandler(this.UpdateActionItemtoolStripMenu_Click);
            // 
            // attachmentsToolStripMenuItem1
            // 
            this.attachmentsToolStripMenuItem1.Name = "attachmentsToolStripMenuItem1";
            resources.ApplyResources(this.attachmentsToolStripMenuItem1, "attachmentsToolStripMenuItem1");
            this.attachmentsToolStripMenuItem1.Click += new System.EventHandler(this.attachmentsToolStripMenuItem1_Click);
            // 
            // HoldtoolStripMenuItem
            // 
            this.HoldtoolStripMenuItem.Name = "HoldtoolStripMenuItem";
            resources.ApplyResources(this.HoldtoolStripMenuItem, "HoldtoolStripMenuItem");
            this.HoldtoolStripMenuItem.Click += new System.EventHandler(this.HoldtoolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // ClosetoolStripMenuItem
            // 
            resources.ApplyResources(this.ClosetoolStripMenuItem, "ClosetoolStripMenuItem");
            this.ClosetoolStripMenuItem.Name = "ClosetoolStripMenuItem";
            this.ClosetoolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // ViewToolStripItem
            // 
            this.ViewToolStripItem.Name = "ViewToolStripItem";
            resources.ApplyResources(this.ViewToolStripItem, "ViewToolStripItem");
            this.ViewToolStripItem.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcITEM_TYPE,
            this.gcItem_Type_desc,
            this.gcITEM_DESCRIPTION,
            this.gcActionee,
            this.gcACT_REQ,
            this.gcACTION_TAKEN,
            this.gcITEM_HEADER,
            this.gcSTATUS_DESC,
            this.gcTargetDate,
            this.gcSTATUS,
            this.gcDONE_BY,
            this.gcCOMP_DATE,
            this.gcMOM_ID,
            this.gcITEM_ID,
            this.gcHeldBy,
            this.gcHeldOn,
            this.gcHoldingComments,
            this.gcClosedOn,
            this.gcClosedBy,
            this.gcAttachment,
            this.gcCreatedOn,
            this.gcRemarks,
            this.gcImportedFrom});
            this.gridView1.GridControl = this.gridMOM;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcITEM_TYPE, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcITEM_ID, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // gcITEM_TYPE
            // 
            resources.ApplyResources(this.gcITEM_TYPE, "gcITEM_TYPE");
            this.gcITEM_TYPE.FieldName = "ITEM_TYPE";
            this.gcITEM_TYPE.MinWidth = 75;
            this.gcITEM_TYPE.Name = "gcITEM_TYPE";
            this.gcITEM_TYPE.OptionsColumn.AllowEdit = false;
            this.gcITEM_TYPE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcItem_Type_desc
            // 
            resources.ApplyResources(this.gcItem_Type_desc, "gcItem_Type_desc");
            this.gcItem_Type_desc.FieldName = "ITEM_TYPE_DESC";
            this.gcItem_Type_desc.Name = "gcItem_Type_desc";
            this.gcItem_Type_desc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcItem_Type_desc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcItem_Type_desc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcITEM_DESCRIPTION
            // 
            resources.ApplyResources(this.gcITEM_DESCRIPTION, "gcITEM_DESCRIPTION");
            this.gcITEM_DESCRIPTION.ColumnEdit = this.rpiItemDescription;
            this.gcITEM_DESCRIPTION.FieldName = "ITEM_DESCRIPTION";
            this.gcITEM_DESCRIPTION.Name = "gcITEM_DESCRIPTION";
            this.gcITEM_DESCRIPTION.OptionsColumn.AllowEdit = false;
            this.gcITEM_DESCRIPTION.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcITEM_DESCRIPTION.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // rpiItemDescription
            // 
            this.rpiItemDescription.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiItemDescription.Name = "rpiItemDescription";
            // 
            // gcActionee
            // 
            resources.ApplyResources(this.gcActionee, "gcActionee");
            this.gcActionee.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.gcActionee.FieldName = "Actionee";
            this.gcActionee.Name = "gcActionee";
            this.gcActionee.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcActionee.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit1
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            this.repositoryItemMemoExEdit1.ReadOnly = true;
            this.repositoryItemMemoExEdit1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.repositoryItemMemoExEdit1.ShowIcon = false;
            // 
            // gcACT_REQ
            // 
            resources.ApplyResources(this.gcACT_REQ, "gcACT_REQ");
            this.gcACT_REQ.ColumnEdit = this.rpiActionRequired;
            this.gcACT_REQ.FieldName = "ACT_REQ";
            this.gcACT_REQ.MinWidth = 10;
            this.gcACT_REQ.Name = "gcACT_REQ";
            this.gcACT_REQ.OptionsColumn.AllowEdit = false;
            this.gcACT_REQ.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcACT_REQ.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // rpiActionRequired
            // 
            this.rpiActionRequired.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiActionRequired.Name = "rpiActionRequired";
            // 
            // gcACTION_TAKEN
            // 
            resources.ApplyResources(this.gcACTION_TAKEN, "gcACTION_TAKEN");
            this.gcACTION_TAKEN.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.gcACTION_TAKEN.FieldName = "ACTION_TAKEN";
            this.gcACTION_TAKEN.Name = "gcACTION_TAKEN";
            this.gcACTION_TAKEN.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcACTION_TAKEN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcITEM_HEADER
            // 
            resources.ApplyResources(this.gcITEM_HEADER, "gcITEM_HEADER");
            this.gcITEM_HEADER.FieldName = "ITEM_HEADER";
            this.gcITEM_HEADER.Name = "gcITEM_HEADER";
            this.gcITEM_HEADER.OptionsColumn.AllowEdit = false;
            this.gcITEM_HEADER.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcITEM_HEADER.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcITEM_HEADER.OptionsColumn.ReadOnly = true;
            // 
            // gcSTATUS_DESC
            // 
            resources.ApplyResources(this.gcSTATUS_DESC, "gcSTATUS_DESC");
            this.gcSTATUS_DESC.FieldName = "STATUS_DESC";
            this.gcSTATUS_DESC.Name = "gcSTATUS_DESC";
            this.gcSTATUS_DESC.OptionsColumn.AllowEdit = false;
            this.gcSTATUS_DESC.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcSTATUS_DESC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcTargetDate
            // 
            resources.ApplyResources(this.gcTargetDate, "gcTargetDate");
            this.gcTargetDate.ColumnEdit = this.rpiDate;
            this.gcTargetDate.FieldName = "COMP_DATE";
            this.gcTargetDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.gcTargetDate.Name = "gcTargetDate";
            this.gcTargetDate.OptionsColumn.AllowEdit = false;
            this.gcTargetDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcTargetDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // rpiDate
            // 
            resources.ApplyResources(this.rpiDate, "rpiDate");
            this.rpiDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpiDate.Buttons"))))});
            this.rpiDate.Name = "rpiDate";
            this.rpiDate.ReadOnly = true;
            this.rpiDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gcSTATUS
            // 
            resources.ApplyResources(this.gcSTATUS, "gcSTATUS");
            this.gcSTATUS.FieldName = "STATUS";
            this.gcSTATUS.Name = "gcSTATUS";
            this.gcSTATUS.OptionsColumn.AllowEdit = false;
            this.gcSTATUS.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcSTATUS.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcSTATUS.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcDONE_BY
            // 
            resources.ApplyResources(this.gcDONE_BY, "gcDONE_BY");
            this.gcDONE_BY.FieldName = "DONE_BY";
            this.gcDONE_BY.MinWidth = 10;
            this.gcDONE_BY.Name = "gcDONE_BY";
            this.gcDONE_BY.OptionsColumn.AllowEdit = false;
            this.gcDONE_BY.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcDONE_BY.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcCOMP_DATE
            // 
            resources.ApplyResources(this.gcCOMP_DATE, "gcCOMP_DATE");
            this.gcCOMP_DATE.ColumnEdit = this.rpiDate;
            this.gcCOMP_DATE.FieldName = "COMPLETED_ON";
            this.gcCOMP_DATE.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.gcCOMP_DATE.Name = "gcCOMP_DATE";
            this.gcCOMP_DATE.OptionsColumn.AllowEdit = false;
            this.gcCOMP_DATE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcCOMP_DATE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcMOM_ID
            // 
            resources.ApplyResources(this.gcMOM_ID, "gcMOM_ID");
            this.gcMOM_ID.FieldName = "MOM_ID";
            this.gcMOM_ID.Name = "gcMOM_ID";
            this.gcMOM_ID.OptionsColumn.AllowEdit = false;
            this.gcMOM_ID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcMOM_ID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcITEM_ID
            // 
            resources.ApplyResources(this.gcITEM_ID, "gcITEM_ID");
            this.gcITEM_ID.FieldName = "ITEM_ID";
            this.gcITEM_ID.Name = "gcITEM_ID";
            this.gcITEM_ID.OptionsColumn.AllowEdit = false;
            this.gcITEM_ID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcITEM_ID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gcHeldBy
            // 
            resources.ApplyResources(this.gcHeldBy, "gcHeldBy");
            this.gcHeldBy.FieldName = "HELD_BY";
            this.gcHeldBy.Name = "gcHeldBy";
            this.gcHeldBy.OptionsColumn.AllowEdit = false;
            this.gcHeldBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcHeldBy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcHeldOn
            // 
            resources.ApplyResources(this.gcHeldOn, "gcHeldOn");
            this.gcHeldOn.ColumnEdit = this.rpiDate;
            this.gcHeldOn.FieldName = "HELD_ON";
            this.gcHeldOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.gcHeldOn.Name = "gcHeldOn";
            this.gcHeldOn.OptionsColumn.AllowEdit = false;
            this.gcHeldOn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcHeldOn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcHoldingComments
            // 
            resources.ApplyResources(this.gcHoldingComments, "gcHoldingComments");
            this.gcHoldingComments.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.gcHoldingComments.FieldName = "HOLD_COMMENTS";
            this.gcHoldingComments.Name = "gcHoldingComments";
            this.gcHoldingComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcHoldingComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcClosedOn
            // 
            resources.ApplyResources(this.gcClosedOn, "gcClosedOn");
            this.gcClosedOn.ColumnEdit = this.rpiDate;
            this.gcClosedOn.FieldName = "CLOSED_ON";
            this.gcClosedOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.gcClosedOn.Name = "gcClosedOn";
            this.gcClosedOn.OptionsColumn.AllowEdit = false;
            this.gcClosedOn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcClosedOn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcClosedBy
            // 
            resources.ApplyResources(this.gcClosedBy, "gcClosedBy");
            this.gcClosedBy.ColumnEdit = this.repositoryItemMemoExEdit1;
            this.gcClosedBy.FieldName = "CLOSED_BY";
            this.gcClosedBy.Name = "gcClosedBy";
            this.gcClosedBy.OptionsColumn.AllowEdit = false;
            this.gcClosedBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcClosedBy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcAttachment
            // 
            resources.ApplyResources(this.gcAttachment, "gcAttachment");
            this.gcAttachment.ColumnEdit = this.riiAttechment;
            this.gcAttachment.FieldName = "HAS_ATTACH";
            this.gcAttachment.Name = "gcAttachment";
            this.gcAttachment.OptionsColumn.AllowEdit = false;
            this.gcAttachment.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcAttachment.OptionsColumn.AllowMove = false;
            this.gcAttachment.OptionsColumn.AllowSize = false;
            this.gcAttachment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcAttachment.OptionsColumn.ShowCaption = false;
            // 
            // riiAttechment
            // 
            resources.ApplyResources(this.riiAttechment, "riiAttechment");
            this.riiAttechment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riiAttechment.Buttons"))))});
            this.riiAttechment.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("riiAttechment.Items"), resources.GetObject("riiAttechment.Items1"), ((int)(resources.GetObject("riiAttechment.Items2"))))});
            this.riiAttechment.Name = "riiAttechment";
            this.riiAttechment.SmallImages = this.imageList1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "check out.ico");
            this.imageList1.Images.SetKeyName(1, "folder.ico");
            this.imageList1.Images.SetKeyName(2, "tsmOptions.Image.png");
            this.imageList1.Images.SetKeyName(3, "attachment.png");
            this.imageList1.Images.SetKeyName(4, "mail-next.png");
            this.imageList1.Images.SetKeyName(5, "reference file16x16.png");
            // 
            // gcCreatedOn
            // 
            resources.ApplyResources(this.gcCreatedOn, "gcCreatedOn");
            this.gcCreatedOn.ColumnEdit = this.rpiDate;
            this.gcCreatedOn.FieldName = "CREATED_ON";
            this.gcCreatedOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.gcCreatedOn.MinWidth = 75;
            this.gcCreatedOn.Name = "gcCreatedOn";
            this.gcCreatedOn.OptionsColumn.AllowEdit = false;
            this.gcCreatedOn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gcRemarks
            // 
            resources.ApplyResources(this.gcRemarks, "gcRemarks");
            this.gcRemarks.ColumnEdit = this.rpiRemarks;
            this.gcRemarks.FieldName = "REMARKS";
            this.gcRemarks.Name = "gcRemarks";
            this.gcRemarks.OptionsColumn.AllowEdit = false;
            this.gcRemarks.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcRemarks.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // rpiRemarks
            // 
            this.rpiRemarks.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.rpiRemarks.Name = "rpiRemarks";
            // 
            // gcImportedFrom
            // 
            resources.ApplyResources(this.gcImportedFrom, "gcImportedFrom");
            this.gcImportedFrom.ColumnEdit = this.rpImportFrom;
            this.gcImportedFrom.FieldName = "IMPORTED_FROM";
            this.gcImportedFrom.Name = "gcImportedFrom";
            this.gcImportedFrom.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcImportedFrom.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // rpImportFrom
            // 
            resources.ApplyResources(this.rpImportFrom, "rpImportFrom");
            this.rpImportFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpImportFrom.Buttons"))))});
            this.rpImportFrom.Name = "rpImportFrom";
            this.rpImportFrom.ReadOnly = true;
            this.rpImportFrom.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.rpImportFrom.ShowIcon = false;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            // 
            // grdActioItems
            // 
            resources.ApplyResources(this.grdActioItems, "grdActioItems");
            this.grdActioItems.MainView = this.grdActionItems;
            this.grdActioItems.Name = "grdActioItems";
            this.grdActioItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpoMemo});
            this.grdActioItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdActionItems});
            this.grdActioItems.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.grdActioItems_ViewRegistered);
            this.grdActioItems.ViewRemoved += new DevExpress.XtraGrid.ViewOperationEventHandler(this.grdActioItems_ViewRemoved);
            this.grdActioItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.oGV_MouseUp);
            // 
            // grdActionItems
            // 
            this.grdActionItems.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.grdActionItems.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.grdActionItems.GridControl = this.grdActioItems;
            this.grdActionItems.HorzScrollStep = 1;
            this.grdActionItems.Name = "grdActionItems";
            this.grdActionItems.OptionsBehavior.Editable = false;
            this.grdActionItems.OptionsCustomization.AllowColumnMoving = false;
            this.grdActionItems.OptionsCustomization.AllowFilter = false;
            this.grdActionItems.OptionsCustomization.AllowSort = false;
            this.grdActionItems.OptionsMenu.EnableColumnMenu = false;
            this.grdActionItems.OptionsMenu.EnableFooterMenu = false;
            this.grdActionItems.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdActionItems.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.grdActionItems.OptionsView.ShowColumnHeaders = false;
            this.grdActionItems.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.grdActionItems.OptionsView.ShowGroupedColumns = true;
            this.grdActionItems.OptionsView.ShowGroupPanel = false;
            this.grdActionItems.OptionsView.ShowHorzLines = false;
            this.grdActionItems.OptionsView.ShowVertLines = false;
            // 
            // rpoMemo
            // 
            this.rpoMemo.Appearance.BackColor = System.Drawing.Color.White;
            this.rpoMemo.Appearance.BackColor2 = System.Drawing.Color.White;
            this.rpoMemo.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.rpoMemo, "rpoMemo");
            this.rpoMemo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rpoMemo.Buttons"))))});
            this.rpoMemo.Name = "rpoMemo";
            this.rpoMemo.ReadOnly = true;
            this.rpoMemo.ShowIcon = false;
            this.rpoMemo.Click += new System.EventHandler(this.oGV_Click);
            this.rpoMemo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rpoMemo_MouseDown);
            // 
            // hyperLinkHideHeader
            // 
            resources.ApplyResources(this.hyperLinkHideHeader, "hyperLinkHideHeader");
            this.hyperLinkHideHeader.Name = "hyperLinkHideHeader";
            this.hyperLinkHideHeader.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkHideHeader.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hyperLinkHideHeader.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkHideHeader.Properties.Appearance.Options.UseFont = true;
            this.hyperLinkHideHeader.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkHideHeader.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkHideHeader_OpenLink);
            // 
            // chkMyOwnMOMPoints
            // 
            resources.ApplyResources(this.chkMyOwnMOMPoints, "chkMyOwnMOMPoints");
            this.chkMyOwnMOMPoints.Name = "chkMyOwnMOMPoints";
            // 
            // chkMyOwn
            // 
            resources.ApplyResources(this.chkMyOwn, "chkMyOwn");
            this.chkMyOwn.Name = "chkMyOwn";
            // 
            // mnuItem
            // 
            this.mnuItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemDetailsToolStripMenuItem,
            this.mnuPrevious,
            this.mnuExcel,
            this.toolStripSeparator3,
            this.mnuAttach});
            this.mnuItem.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mnuItem, "mnuItem");
            // 
            // itemDetailsToolStripMenuItem
            // 
            this.itemDetailsToolStripMenuItem.Name = "itemDetailsToolStripMenuItem";
            resources.ApplyResources(this.itemDetailsToolStripMenuItem, "itemDetailsToolStripMenuItem");
            this.itemDetailsToolStripMenuItem.Click += new System.EventHandler(this.itemDetailsToolStripMenuItem_Click);
            // 
            // mnuPrevious
            // 
            this.mnuPrevious.Name = "mnuPrevious";
            resources.ApplyResources(this.mnuPrevious, "mnuPrevious");
            this.mnuPrevious.Click += new System.EventHandler(this.mnuPrevious_Click);
            // 
            // mnuExcel
            // 
            this.mnuExcel.Name = "mnuExcel";
            resources.ApplyResources(this.mnuExcel, "mnuExcel");
            this.mnuExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuAttach
            // 
            this.mnuAttach.Name = "mnuAttach";
            resources.ApplyResources(this.mnuAttach, "mnuAttach");
            this.mnuAttach.Click += new System.EventHandler(this.mnuAttach_Click);
            // 
            // mnuDetails
            // 
            this.mnuDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteItem,
            this.mnuEscal,
            this.mnuEdit,
            this.toolStripSeparator4,
            this.mnuCloseItem,
            this.viewToolStripMenuItem});
            this.mnuDetails.Name = "mnuDetails";
            resources.ApplyResources(this.mnuDetails, "mnuDetails");
            this.mnuDetails.Opened += new System.EventHandler(this.mnuDetails_Opened);
            // 
            // mnuDeleteItem
            // 
            this.mnuDeleteItem.Name = "mnuDeleteItem";
            resources.ApplyResources(this.mnuDeleteItem, "mnuDeleteItem");
            this.mnuDeleteItem.Click += new System.EventHandler(this.mnuDeleteItem_Click);
            // 
            // mnuEscal
            // 
            this.mnuEscal.Name = "mnuEscal";
            resources.ApplyResources(this.mnuEscal, "mnuEscal");
            this.mnuEscal.Click += new System.EventHandler(this.mnuEscal_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuCloseItem
            // 
            resources.ApplyResources(this.mnuCloseItem, "mnuCloseItem");
            this.mnuCloseItem.Name = "mnuCloseItem";
            this.mnuCloseItem.Click += new System.EventHandler(this.mnuCloseItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.toolStripSeparator1,
            this.btnSave,
            this.toolStripSeparator6,
            this.btnEdit,
            this.btnOptions,
            this.btnRemove,
            this.toolStripSeparator2,
            this.tsmView,
            this.btnClear,
            this.btnClose,
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ButtonClick += new System.EventHandler(this.btnOPen_ButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.attendeesToolStripMenuItem,
            this.attachmentsToolStripMenuItem,
            this.releaseMOMToolStripMenuItem,
            this.toolStripSeparator5,
            this.importOpenPointsFromPreviousMOMToolStripMenuItem,
            this.importFromExcelToolStripMenuItem,
            this.toolStripMenuItem1,
            this.escallationsToolStripMenuItem,
            this.addActionItemsToolStripMenuItem,
            this.editToolStripMenuItem,
            this.closeToolStripMenuItem1,
            this.importToolStripMenuItem,
            this.toolStripSeparator7,
            this.exportToExcelToolStripMenuItem});
            resources.ApplyResources(this.btnOptions, "btnOptions");
            this.btnOptions.Name = "btnOptions";
            // 
            // attendeesToolStripMenuItem
            // 
            this.attendeesToolStripMenuItem.Name = "attendeesToolStripMenuItem";
            resources.ApplyResources(this.attendeesToolStripMenuItem, "attendeesToolStripMenuItem");
            this.attendeesToolStripMenuItem.Click += new System.EventHandler(this.attendeesToolStripMenuItem_Click);
            // 
            // attachmentsToolStripMenuItem
            // 
            this.attachmentsToolStripMenuItem.Name = "attachmentsToolStripMenuItem";
            resources.ApplyResources(this.attachmentsToolStripMenuItem, "attachmentsToolStripMenuItem");
            this.attachmentsToolStripMenuItem.Click += new System.EventHandler(this.attachmentsToolStripMenuItem_Click);
            // 
            // releaseMOMToolStripMenuItem
            // 
            this.releaseMOMToolStripMenuItem.Name = "releaseMOMToolStripMenuItem";
            resources.ApplyResources(this.releaseMOMToolStripMenuItem, "releaseMOMToolStripMenuItem");
            this.releaseMOMToolStripMenuItem.Click += new System.EventHandler(this.releaseMOMToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // importOpenPointsFromPreviousMOMToolStripMenuItem
            // 
            resources.ApplyResources(this.importOpenPointsFromPreviousMOMToolStripMenuItem, "importOpenPointsFromPreviousMOMToolStripMenuItem");
            this.importOpenPointsFromPreviousMOMToolStripMenuItem.Name = "importOpenPointsFromPreviousMOMToolStripMenuItem";
            this.importOpenPointsFromPreviousMOMToolStripMenuItem.Click += new System.EventHandler(this.importOpenPointsFromPreviousMOMToolStripMenuItem_Click);
            // 
            // importFromExcelToolStripMenuItem
            // 
            resources.ApplyResources(this.importFromExcelToolStripMenuItem, "importFromExcelToolStripMenuItem");
            this.importFromExcelToolStripMenuItem.Name = "importFromExcelToolStripMenuItem";
            this.importFromExcelToolStripMenuItem.Click += new System.EventHandler(this.importFromExcelToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // escallationsToolStripMenuItem
            // 
            resources.ApplyResources(this.escallationsToolStripMenuItem, "escallationsToolStripMenuItem");
            this.escallationsToolStripMenuItem.Name = "escallationsToolStripMenuItem";
            this.escallationsToolStripMenuItem.Click += new System.EventHandler(this.escallationsToolStripMenuItem_Click);
            // 
            // addActionItemsToolStripMenuItem
            // 
            resources.ApplyResources(this.addActionItemsToolStripMenuItem, "addActionItemsToolStripMenuItem");
            this.addActionItemsToolStripMenuItem.Name = "addActionItemsToolStripMenuItem";
            this.addActionItemsToolStripMenuItem.Click += new System.EventHandler(this.addActionItemsToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem1
            // 
            this.closeToolStripMenuItem1.Name = "closeToolStripMenuItem1";
            resources.ApplyResources(this.closeToolStripMenuItem1, "closeToolStripMenuItem1");
            this.closeToolStripMenuItem1.Click += new System.EventHandler(this.closeToolStripMenuItem1_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            resources.ApplyResources(this.exportToExcelToolStripMenuItem, "exportToExcelToolStripMenuItem");
            this.exportToExcelToolStripMenuItem.Click += new System.EventHandler(this.exportToExcelToolStripMenuItem_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCustomViews,
            this.tsmNormal,
            this.tsmChooseColumns});
            resources.ApplyResources(this.tsmView, "tsmView");
            this.tsmView.Name = "tsmView";
            // 
            // tsmCustomViews
            // 
            this.tsmCustomViews.Name = "tsmCustomViews";
            resources.ApplyResources(this.tsmCustomViews, "tsmCustomViews");
            this.tsmCustomViews.Click += new System.EventHandler(this.tsmCustomViews_Click);
            // 
            // tsmNormal
            // 
            resources.ApplyResources(this.tsmNormal, "tsmNormal");
            this.tsmNormal.Name = "tsmNormal";
            this.tsmNormal.Click += new System.EventHandler(this.tsmNormal_Click);
            // 
            // tsmChooseColumns
            // 
            this.tsmChooseColumns.Name = "tsmChooseColumns";
            resources.ApplyResources(this.tsmChooseColumns, "tsmChooseColumns");
            this.tsmChooseColumns.Click += new System.EventHandler(this.tsmChooseColumns_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = global::MOM.Properties.Resources.help;
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.chkMyOwnMOMPoints);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.navBarControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.panel6);
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.ContentButtonHint = null;
            resources.ApplyResources(this.navBarControl1, "navBarControl1");
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2,
            this.navBarGroup3,
            this.navBarGroup4,
            this.navBarGroup5});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nbiRelease,
            this.nbiAddActionItem,
            this.nbiAttendees,
            this.nbiPreviousMOM,
            this.nbiImportFromExcel,
            this.nbiAttachments,
            this.nbiEscallations,
            this.nbiEditActionItem,
            this.nbiCloseActionItem,
            this.nbiCirculateMOM,
            this.nbiAddComments,
            this.nbiViewComm,
            this.nbiExportToExcel,
            this.nbiimportActionItem,
            this.nbiMOMReport,
            this.nbiUpdateActionItem,
            this.nbiHold,
            this.nbiActionItemAttachment,
            this.nbiSendForApproval,
            this.nbiAddChairComment,
            this.nbiChairComment,
            this.nbiGenerateTemplate,
            this.nbiBulkImport,
            this.nbiApporveMOM,
            this.nbiCloseMOM});
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // navBarGroup1
            // 
            resources.ApplyResources(this.navBarGroup1, "navBarGroup1");
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCirculateMOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiRelease),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiSendForApproval),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiApporveMOM),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCloseMOM)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // nbiCirculateMOM
            // 
            resources.ApplyResources(this.nbiCirculateMOM, "nbiCirculateMOM");
            this.nbiCirculateMOM.Name = "nbiCirculateMOM";
            this.nbiCirculateMOM.SmallImage = global::MOM.Properties.Resources.MOM_16x16;
            this.nbiCirculateMOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCirculateMOM_LinkClicked);
            // 
            // nbiRelease
            // 
            resources.ApplyResources(this.nbiRelease, "nbiRelease");
            this.nbiRelease.Name = "nbiRelease";
            this.nbiRelease.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiRelease_LinkClicked);
            // 
            // nbiSendForApproval
            // 
            resources.ApplyResources(this.nbiSendForApproval, "nbiSendForApproval");
            this.nbiSendForApproval.Name = "nbiSendForApproval";
            this.nbiSendForApproval.SmallImage = global::MOM.Properties.Resources.continue_icon16x16;
            this.nbiSendForApproval.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiSendForApproval_LinkClicked);
            // 
            // nbiApporveMOM
            // 
            resources.ApplyResources(this.nbiApporveMOM, "nbiApporveMOM");
            this.nbiApporveMOM.Name = "nbiApporveMOM";
            this.nbiApporveMOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiApporveMOM_LinkClicked);
            // 
            // nbiCloseMOM
            // 
            resources.ApplyResources(this.nbiCloseMOM, "nbiCloseMOM");
            this.nbiCloseMOM.Name = "nbiCloseMOM";
            this.nbiCloseMOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCloseMOM_LinkClicked);
            // 
            // navBarGroup2
            // 
            resources.ApplyResources(this.navBarGroup2, "navBarGroup2");
            this.navBarGroup2.Expanded = true;
            this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup2.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAddActionItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiEditActionItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiEscallations),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiCloseActionItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiimportActionItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiUpdateActionItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiActionItemAttachment),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHold),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiGenerateTemplate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiBulkImport)});
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // nbiAddActionItem
            // 
            resources.ApplyResources(this.nbiAddActionItem, "nbiAddActionItem");
            this.nbiAddActionItem.Enabled = false;
            this.nbiAddActionItem.Name = "nbiAddActionItem";
            this.nbiAddActionItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAddActionItem_LinkClicked);
            // 
            // nbiEditActionItem
            // 
            resources.ApplyResources(this.nbiEditActionItem, "nbiEditActionItem");
            this.nbiEditActionItem.Enabled = false;
            this.nbiEditActionItem.Name = "nbiEditActionItem";
            this.nbiEditActionItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiEditActionItem_LinkClicked);
            // 
            // nbiEscallations
            // 
            resources.ApplyResources(this.nbiEscallations, "nbiEscallations");
            this.nbiEscallations.Name = "nbiEscallations";
            this.nbiEscallations.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiEscallations_LinkClicked);
            // 
            // nbiCloseActionItem
            // 
            resources.ApplyResources(this.nbiCloseActionItem, "nbiCloseActionItem");
            this.nbiCloseActionItem.Name = "nbiCloseActionItem";
            this.nbiCloseActionItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiCloseActionItem_LinkClicked);
            // 
            // nbiimportActionItem
            // 
            resources.ApplyResources(this.nbiimportActionItem, "nbiimportActionItem");
            this.nbiimportActionItem.Name = "nbiimportActionItem";
            this.nbiimportActionItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiActionItem_LinkClicked);
            // 
            // nbiUpdateActionItem
            // 
            resources.ApplyResources(this.nbiUpdateActionItem, "nbiUpdateActionItem");
            this.nbiUpdateActionItem.Name = "nbiUpdateActionItem";
            this.nbiUpdateActionItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiUpdateActionItem_LinkClicked);
            // 
            // nbiActionItemAttachment
            // 
            resources.ApplyResources(this.nbiActionItemAttachment, "nbiActionItemAttachment");
            this.nbiActionItemAttachment.Name = "nbiActionItemAttachment";
            this.nbiActionItemAttachment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiActionItemAttachment_LinkClicked);
            // 
            // nbiHold
            // 
            resources.ApplyResources(this.nbiHold, "nbiHold");
            this.nbiHold.Name = "nbiHold";
            this.nbiHold.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHold_LinkClicked);
            // 
            // nbiGenerateTemplate
            // 
            resources.ApplyResources(this.nbiGenerateTemplate, "nbiGenerateTemplate");
            this.nbiGenerateTemplate.Name = "nbiGenerateTemplate";
            this.nbiGenerateTemplate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiGenerateTemplate_LinkClicked);
            // 
            // nbiBulkImport
            // 
            resources.ApplyResources(this.nbiBulkImport, "nbiBulkImport");
            this.nbiBulkImport.Enabled = false;
            this.nbiBulkImport.Name = "nbiBulkImport";
            this.nbiBulkImport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBulkImport_LinkClicked);
            // 
            // navBarGroup3
            // 
            resources.ApplyResources(this.navBarGroup3, "navBarGroup3");
            this.navBarGroup3.Expanded = true;
            this.navBarGroup3.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup3.Name = "navBarGroup3";
            this.navBarGroup3.Visible = false;
            // 
            // navBarGroup4
            // 
            resources.ApplyResources(this.navBarGroup4, "navBarGroup4");
            this.navBarGroup4.Expanded = true;
            this.navBarGroup4.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup4.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAddComments),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiViewComm),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAddChairComment),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiChairComment),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAttendees),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAttachments),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiExportToExcel)});
            this.navBarGroup4.Name = "navBarGroup4";
            // 
            // nbiAddComments
            // 
            resources.ApplyResources(this.nbiAddComments, "nbiAddComments");
            this.nbiAddComments.Name = "nbiAddComments";
            this.nbiAddComments.SmallImage = global::MOM.Properties.Resources.Add_comment;
            this.nbiAddComments.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAddComments_LinkClicked);
            // 
            // nbiViewComm
            // 
            resources.ApplyResources(this.nbiViewComm, "nbiViewComm");
            this.nbiViewComm.Name = "nbiViewComm";
            this.nbiViewComm.SmallImage = global::MOM.Properties.Resources.view_comment;
            this.nbiViewComm.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiViewComm_LinkClicked);
            // 
            // nbiAddChairComment
            // 
            resources.ApplyResources(this.nbiAddChairComment, "nbiAddChairComment");
            this.nbiAddChairComment.Name = "nbiAddChairComment";
            this.nbiAddChairComment.SmallImage = global::MOM.Properties.Resources.Add_comment;
            this.nbiAddChairComment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAddChairComment_LinkClicked);
            // 
            // nbiChairComment
            // 
            resources.ApplyResources(this.nbiChairComment, "nbiChairComment");
            this.nbiChairComment.Name = "nbiChairComment";
            this.nbiChairComment.SmallImage = global::MOM.Properties.Resources.view_comment;
            this.nbiChairComment.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiChairComment_LinkClicked);
            // 
            // nbiAttendees
            // 
            resources.ApplyResources(this.nbiAttendees, "nbiAttendees");
            this.nbiAttendees.Name = "nbiAttendees";
            this.nbiAttendees.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAttendees_LinkClicked);
            // 
            // nbiAttachments
            // 
            resources.ApplyResources(this.nbiAttachments, "nbiAttachments");
            this.nbiAttachments.Name = "nbiAttachments";
            this.nbiAttachments.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAttachments_LinkClicked);
            // 
            // nbiExportToExcel
            // 
            resources.ApplyResources(this.nbiExportToExcel, "nbiExportToExcel");
            this.nbiExportToExcel.Name = "nbiExportToExcel";
            this.nbiExportToExcel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiExportToExcel_LinkClicked);
            // 
            // navBarGroup5
            // 
            resources.ApplyResources(this.navBarGroup5, "navBarGroup5");
            this.navBarGroup5.Expanded = true;
            this.navBarGroup5.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarGroup5.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiMOMReport)});
            this.navBarGroup5.Name = "navBarGroup5";
            this.navBarGroup5.Visible = false;
            // 
            // nbiMOMReport
            // 
            resources.ApplyResources(this.nbiMOMReport, "nbiMOMReport");
            this.nbiMOMReport.Name = "nbiMOMReport";
            this.nbiMOMReport.SmallImage = global::MOM.Properties.Resources.Add_comment;
            this.nbiMOMReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiMOMReport_LinkClicked);
            // 
            // nbiPreviousMOM
            // 
            resources.ApplyResources(this.nbiPreviousMOM, "nbiPreviousMOM");
            this.nbiPreviousMOM.Name = "nbiPreviousMOM";
            this.nbiPreviousMOM.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiPreviousMOM_LinkClicked);
            // 
            // nbiImportFromExcel
            // 
            resources.ApplyResources(this.nbiImportFromExcel, "nbiImportFromExcel");
            this.nbiImportFromExcel.Name = "nbiImportFromExcel";
            this.nbiImportFromExcel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiImportFromExcel_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel4);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel5);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.hyperLinkHideHeader);
            this.panel6.Controls.Add(this.lblRefNo);
            this.panel6.Controls.Add(this.chkMyOwn);
            this.panel6.Controls.Add(this.txtMOMRefNo);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // navBarItem1
            // 
            resources.ApplyResources(this.navBarItem1, "navBarItem1");
            this.navBarItem1.Name = "navBarItem1";
            // 
            // frmMOM
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMOM";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmMOM_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMOM_FormClosing);
            this.Load += new System.EventHandler(this.frmMOM_Load);
            this.VisibleChanged += new System.EventHandler(this.frmMOM_VisibleChanged);
            this.Resize += new System.EventHandler(this.frmMOM_Resize);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMOM)).EndInit();
            this.cmuActItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiActionRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riiAttechment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpImportFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdActioItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdActionItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpoMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkHideHeader.Properties)).EndInit();
            this.mnuItem.ResumeLayout(false);
            this.mnuDetails.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
