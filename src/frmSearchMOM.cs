/*
 * Searches minutes-of-meeting records in MOM_MASTER, joined to BOARD_MSTR, and shows the hits in a
 * DevExpress tree list. When the user picks a row, the form raises FireEvent with that row's
 * MOM_REF_NO and closes. The form has two modes. Quick search uses the toolbar: a criterion combo
 * plus a look-for combo. Advanced search uses a panel of filter fields and picker buttons. The
 * pickers put a display value in each read-only text box's Text and the key that SearchMOM filters
 * on in its Tag. iIsFormLoaded holds off every query until the Load handler has finished its
 * setup. The shared Tools instance supplies data access, messages, SQL escaping and error logging.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using Shared;
using WMsg;

namespace MOM
{
	// ===============
	// Form Decleration
	// ================
	public class frmSearchMOM : System.Windows.Forms.Form
	{

		/// <summary>
		/// Constructor
		/// </summary>
		public frmSearchMOM()
		{
			InitializeComponent();
		}



		
		/// <summary>
		/// Constructor
		/// </summary>
		public frmSearchMOM(ref Shared.Tools roTools)
		{
			// Stored before InitializeComponent so that the Load handler and every search and
			// picker method can reach the shared Tools instance.
			oTools=roTools;
			InitializeComponent();
		}



		/// <summary>
		/// To clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; both ToolTip components were created
			// with this container, so they are released along with it.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Wizard Generated Code
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMOMRefNo;
		/// <summary>
		/// Shared Tools instance from the caller. It supplies GetData and Native for queries,
		/// CompileSQL for values placed in LIKE literals, message lookup, error logging and the
		/// local date format.
		/// </summary>
		private Shared.Tools oTools=null;
		private System.Windows.Forms.ToolStrip btnSelect;
		private System.Windows.Forms.ToolStripButton tsbtnSearch;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton tsbtnClear;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Panel pnlAdvanced;
		private System.Windows.Forms.Panel pnlMOMDetails;
		private System.Windows.Forms.ToolStripButton tsbtnAdvanced;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripLabel tslLookFor;
		private System.Windows.Forms.ToolStripComboBox tsbCmblookFor;
		private System.Windows.Forms.ToolStripComboBox tsSearchCryteria;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private DevExpress.XtraTreeList.TreeList xtlSearchMom;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmRefNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmHeldOn;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmStatus;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required designer variable.
		/// </summary>		
		#endregion
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmObjectType;
		private System.Windows.Forms.Label lblapprovedby;
		private System.Windows.Forms.Label lblcreatedonto;
		private System.Windows.Forms.Label lblcreatedonfrom;
		private System.Windows.Forms.Label lblcreatedby;
		private System.Windows.Forms.Label lblojectref;
		private System.Windows.Forms.Label lblstatus;
		private System.Windows.Forms.Label lblsubject;
		private System.Windows.Forms.Label lblboard;
		private System.Windows.Forms.Label lblMeetingFor;
		private System.Windows.Forms.Label lblapprovedfrom;
		private System.Windows.Forms.Label lblApprovedto;
		private System.Windows.Forms.DateTimePicker dtpapprovedonto;
		private System.Windows.Forms.DateTimePicker dtpapprovedon;
		private System.Windows.Forms.DateTimePicker dtpcreatedonto;
		private System.Windows.Forms.DateTimePicker dtpcreatedon;
		private System.Windows.Forms.ComboBox cmbstatus;
		private System.Windows.Forms.ComboBox cmbmeetingfor;
		private System.Windows.Forms.TextBox txtapprovedby;
		private System.Windows.Forms.TextBox txtobjref;
		private System.Windows.Forms.TextBox txtcreatedby;
		private System.Windows.Forms.TextBox txtsubject;
		private System.Windows.Forms.TextBox txtboard;
		/// <summary>
		/// Set by ReturnBoard from the board search's event data; SearchMOM builds its board filter
		/// from txtboard.Text and txtboard.Tag, not from this field.
		/// </summary>
		private string sBoardCode=string.Empty;
		/// <summary>
		/// Filled by SelectOrder with the chosen order's ORDER_NO; the object filter in SearchMOM
		/// uses txtobjref.Tag, which holds ORDER_ID.
		/// </summary>
		private string sOrderNo=string.Empty;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnbrowse;
		private System.Windows.Forms.Button btnBoard;
		private System.Windows.Forms.Button btnApprooved;
		private System.Windows.Forms.Button btnvcreated;
		private System.Windows.Forms.ToolTip toolTipBoard;
		private System.Windows.Forms.Button btnRemoveBoard;
		private System.Windows.Forms.ToolTip tooltipBoards;
		/// <summary>
		/// A new controller is created on each mouse entry into txtboard, and txtboard_MouseLeave
		/// hides its hint.
		/// </summary>
		private DevExpress.Utils.ToolTipController oToolTipBoard=null;
		private System.Windows.Forms.ToolStripButton tsbHelp;
        /// <summary>
        /// Stays 0 until the Load handler has set up the controls. While it is 0, SearchMOM returns
        /// 1 without running a query, so change events raised during setup do not query the
        /// database, such as those that follow when FillSearchCriteria sets SelectedIndex.
        /// </summary>
        private Int32 iIsFormLoaded = 0;

		/// <summary>
		/// Lays out the form from resources. pnlAdvanced holds groupBox1 with the advanced filter
		/// fields, pnlMOMDetails holds the xtlSearchMom tree list, and the btnSelect tool strip
		/// carries the quick-search controls and the action buttons. A column shows values only
		/// when its FieldName matches a column name in the table set as the tree list's DataSource.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchMOM));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnRemoveBoard = new System.Windows.Forms.Button();
			this.btnApprooved = new System.Windows.Forms.Button();
			this.btnvcreated = new System.Windows.Forms.Button();
			this.btnBoard = new System.Windows.Forms.Button();
			this.btnbrowse = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.dtpapprovedonto = new System.Windows.Forms.DateTimePicker();
			this.lblApprovedto = new System.Windows.Forms.Label();
			this.dtpapprovedon = new System.Windows.Forms.DateTimePicker();
			this.dtpcreatedonto = new System.Windows.Forms.DateTimePicker();
			this.dtpcreatedon = new System.Windows.Forms.DateTimePicker();
			this.cmbstatus = new System.Windows.Forms.ComboBox();
			this.cmbmeetingfor = new System.Windows.Forms.ComboBox();
			this.txtapprovedby = new System.Windows.Forms.TextBox();
			this.txtobjref = new System.Windows.Forms.TextBox();
			this.txtcreatedby = new System.Windows.Forms.TextBox();
			this.txtsubject = new System.Windows.Forms.TextBox();
			this.txtboard = new System.Windows.Forms.TextBox();
			this.lblapprovedfrom = new System.Windows.Forms.Label();
			this.lblapprovedby = new System.Windows.Forms.Label();
			this.lblcreatedonto = new System.Windows.Forms.Label();
			this.lblcreatedonfrom = new System.Windows.Forms.Label();
			this.lblcreatedby = new System.Windows.Forms.Label();
			this.lblojectref = new System.Windows.Forms.Label();
			this.lblstatus = new System.Windows.Forms.Label();
			this.lblsubject = new System.Windows.Forms.Label();
			this.lblboard = new System.Windows.Forms.Label();
			this.lblMeetingFor = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMOMRefNo = new System.Windows.Forms.TextBox();
			this.btnSelect = new System.Windows.Forms.ToolStrip();
			this.tslLookFor = new System.Windows.Forms.ToolStripLabel();
			this.tsbCmblookFor = new System.Windows.Forms.ToolStripComboBox();
			this.tsSearchCryteria = new System.Windows.Forms.ToolStripComboBox();
			this.tsbtnSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnAdvanced = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.pnlAdvanced = new System.Windows.Forms.Panel();
			this.pnlMOMDetails = new System.Windows.Forms.Panel();
			this.xtlSearchMom = new DevExpress.XtraTreeList.TreeList();
			this.clmRefNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmHeldOn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmObjectType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.toolTipBoard = new System.Windows.Forms.ToolTip(this.components);
			this.tooltipBoards = new System.Windows.Forms.ToolTip(this.components);
			this.tcMeetingDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.groupBox1.SuspendLayout();
			this.btnSelect.SuspendLayout();
			this.pnlAdvanced.SuspendLayout();
			this.pnlMOMDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlSearchMom)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnRemoveBoard);
			this.groupBox1.Controls.Add(this.btnApprooved);
			this.groupBox1.Controls.Add(this.btnvcreated);
			this.groupBox1.Controls.Add(this.btnBoard);
			this.groupBox1.Controls.Add(this.btnbrowse);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.splitter1);
			this.groupBox1.Controls.Add(this.dtpapprovedonto);
			this.groupBox1.Controls.Add(this.lblApprovedto);
			this.groupBox1.Controls.Add(this.dtpapprovedon);
			this.groupBox1.Controls.Add(this.dtpcreatedonto);
			this.groupBox1.Controls.Add(this.dtpcreatedon);
			this.groupBox1.Controls.Add(this.cmbstatus);
			this.groupBox1.Controls.Add(this.cmbmeetingfor);
			this.groupBox1.Controls.Add(this.txtapprovedby);
			this.groupBox1.Controls.Add(this.txtobjref);
			this.groupBox1.Controls.Add(this.txtcreatedby);
			this.groupBox1.Controls.Add(this.txtsubject);
			this.groupBox1.Controls.Add(this.txtboard);
			this.groupBox1.Controls.Add(this.lblapprovedfrom);
			this.groupBox1.Controls.Add(this.lblapprovedby);
			this.groupBox1.Controls.Add(this.lblcreatedonto);
			this.groupBox1.Controls.Add(this.lblcreatedonfrom);
			this.groupBox1.Controls.Add(this.lblcreatedby);
			this.groupBox1.Controls.Add(this.lblojectref);
			this.groupBox1.Controls.Add(this.lblstatus);
			this.groupBox1.Controls.Add(this.lblsubject);
			this.groupBox1.Controls.Add(this.lblboard);
			this.groupBox1.Controls.Add(this.lblMeetingFor);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtMOMRefNo);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// btnRemoveBoard
			// 
			resources.ApplyResources(this.btnRemoveBoard, "btnRemoveBoard");
			this.btnRemoveBoard.Name = "btnRemoveBoard";
			this.btnRemoveBoard.UseVisualStyleBackColor = true;
			this.btnRemoveBoard.Click += new System.EventHandler(this.btnRemoveBoard_Click);
			// 
			// btnApprooved
			// 
			resources.ApplyResources(this.btnApprooved, "btnApprooved");
			this.btnApprooved.Name = "btnApprooved";
			this.btnApprooved.UseVisualStyleBackColor = true;
			this.btnApprooved.Click += new System.EventHandler(this.btnApprooved_Click);
			// 
			// btnvcreated
			// 
			resources.ApplyResources(this.btnvcreated, "btnvcreated");
			this.btnvcreated.Name = "btnvcreated";
			this.btnvcreated.UseVisualStyleBackColor = true;
			this.btnvcreated.Click += new System.EventHandler(this.btnvcreated_Click);
			// 
			// btnBoard
			// 
			resources.ApplyResources(this.btnBoard, "btnBoard");
			this.btnBoard.Name = "btnBoard";
			this.btnBoard.Click += new System.EventHandler(this.btnBoard_Click);
			// 
			// btnbrowse
			// 
			resources.ApplyResources(this.btnbrowse, "btnbrowse");
			this.btnbrowse.Name = "btnbrowse";
			this.btnbrowse.UseVisualStyleBackColor = true;
			this.btnbrowse.Click += new System.EventHandler(this.btnbrowse_Click);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// dtpapprovedonto
			// 
			resources.ApplyResources(this.dtpapprovedonto, "dtpapprovedonto");
			this.dtpapprovedonto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpapprovedonto.Name = "dtpapprovedonto";
			this.dtpapprovedonto.ShowCheckBox = true;
			// 
			// lblApprovedto
			// 
			resources.ApplyResources(this.lblApprovedto, "lblApprovedto");
			this.lblApprovedto.Name = "lblApprovedto";
			// 
			// dtpapprovedon
			// 
			resources.ApplyResources(this.dtpapprovedon, "dtpapprovedon");
			this.dtpapprovedon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpapprovedon.Name = "dtpapprovedon";
			this.dtpapprovedon.ShowCheckBox = true;
			// 
			// dtpcreatedonto
			// 
			resources.ApplyResources(this.dtpcreatedonto, "dtpcreatedonto");
			this.dtpcreatedonto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpcreatedonto.Name = "dtpcreatedonto";
			this.dtpcreatedonto.ShowCheckBox = true;
			// 
			// dtpcreatedon
			// 
			resources.ApplyResources(this.dtpcreatedon, "dtpcreatedon");
			this.dtpcreatedon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpcreatedon.Name = "dtpcreatedon";
			this.dtpcreatedon.ShowCheckBox = true;
			// 
			// cmbstatus
			// 
			this.cmbstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbstatus.FormattingEnabled = true;
			resources.ApplyResources(this.cmbstatus, "cmbstatus");
			this.cmbstatus.Name = "cmbstatus";
			// 
			// cmbmeetingfor
			// 
			this.cmbmeetingfor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbmeetingfor.FormattingEnabled = true;
			resources.ApplyResources(this.cmbmeetingfor, "cmbmeetingfor");
			this.cmbmeetingfor.Name = "cmbmeetingfor";
			this.cmbmeetingfor.SelectedIndexChanged += new System.EventHandler(this.cmbmeetingfor_SelectedIndexChanged);
			// 
			// txtapprovedby
			// 
			resources.ApplyResources(this.txtapprovedby, "txtapprovedby");
			this.txtapprovedby.Name = "txtapprovedby";
			this.txtapprovedby.ReadOnly = true;
			// 
			// txtobjref
			// 
			resources.ApplyResources(this.txtobjref, "txtobjref");
			this.txtobjref.Name = "txtobjref";
			this.txtobjref.ReadOnly = true;
			this.txtobjref.TextChanged += new System.EventHandler(this.txtobjref_TextChanged);
			// 
			// txtcreatedby
			// 
			resources.ApplyResources(this.txtcreatedby, "txtcreatedby");
			this.txtcreatedby.Name = "txtcreatedby";
			this.txtcreatedby.ReadOnly = true;
			// 
			// txtsubject
			// 
			resources.ApplyResources(this.txtsubject, "txtsubject");
			this.txtsubject.Name = "txtsubject";
			// 
			// txtboard
			// 
			resources.ApplyResources(this.txtboard, "txtboard");
			this.txtboard.Name = "txtboard";
			this.txtboard.MouseEnter += new System.EventHandler(this.txtboard_MouseEnter);
			this.txtboard.MouseLeave += new System.EventHandler(this.txtboard_MouseLeave);
			// 
			// lblapprovedfrom
			// 
			resources.ApplyResources(this.lblapprovedfrom, "lblapprovedfrom");
			this.lblapprovedfrom.Name = "lblapprovedfrom";
			// 
			// lblapprovedby
			// 
			resources.ApplyResources(this.lblapprovedby, "lblapprovedby");
			this.lblapprovedby.Name = "lblapprovedby";
			// 
			// lblcreatedonto
			// 
			resources.ApplyResources(this.lblcreatedonto, "lblcreatedonto");
			this.lblcreatedonto.Name = "lblcreatedonto";
			// 
			// lblcreatedonfrom
			// 
			resources.ApplyResources(this.lblcreatedonfrom, "lblcreatedonfrom");
			this.lblcreatedonfrom.Name = "lblcreatedonfrom";
			// 
			// lblcreatedby
			// 
			resources.ApplyResources(this.lblcreatedby, "lblcreatedby");
			this.lblcreatedby.Name = "lblcreatedby";
			// 
			// lblojectref
			// 
			resources.ApplyResources(this.lblojectref, "lblojectref");
			this.lblojectref.Name = "lblojectref";
			// 
			// lblstatus
			// 
			resources.ApplyResources(this.lblstatus, "lblstatus");
			this.lblstatus.Name = "lblstatus";
			// 
			// lblsubject
			// 
			resources.ApplyResources(this.lblsubject, "lblsubject");
			this.lblsubject.Name = "lblsubject";
			// 
			// lblboard
			// 
			resources.ApplyResources(this.lblboard, "lblboard");
			this.lblboard.Name = "lblboard";
			// 
			// lblMeetingFor
			// 
			resources.ApplyResources(this.lblMeetingFor, "lblMeetingFor");
			this.lblMeetingFor.Name = "lblMeetingFor";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Name = "label1";
			// 
			// txtMOMRefNo
			// 
			resources.ApplyResources(this.txtMOMRefNo, "txtMOMRefNo");
			this.txtMOMRefNo.Name = "txtMOMRefNo";
			this.txtMOMRefNo.ReadOnly = true;
			this.txtMOMRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMOMRefNo_KeyDown);
			// 
			// btnSelect
			// 
			this.btnSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslLookFor,
            this.tsbCmblookFor,
            this.tsSearchCryteria,
            this.tsbtnSearch,
            this.toolStripSeparator2,
            this.tsbtnClear,
            this.toolStripSeparator3,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.tsbtnAdvanced,
            this.toolStripButton3,
            this.toolStripButton2,
            this.tsbHelp});
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			// 
			// tslLookFor
			// 
			this.tslLookFor.Name = "tslLookFor";
			resources.ApplyResources(this.tslLookFor, "tslLookFor");
			// 
			// tsbCmblookFor
			// 
			resources.ApplyResources(this.tsbCmblookFor, "tsbCmblookFor");
			this.tsbCmblookFor.Name = "tsbCmblookFor";
			this.tsbCmblookFor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsbCmblookFor_KeyDown);
			this.tsbCmblookFor.TextChanged += new System.EventHandler(this.tsbCmblookFor_TextChanged);
			// 
			// tsSearchCryteria
			// 
			this.tsSearchCryteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsSearchCryteria.Name = "tsSearchCryteria";
			resources.ApplyResources(this.tsSearchCryteria, "tsSearchCryteria");
			this.tsSearchCryteria.SelectedIndexChanged += new System.EventHandler(this.tsSearchCryteria_SelectedIndexChanged);
			this.tsSearchCryteria.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsSearchCryteria_KeyDown);
			// 
			// tsbtnSearch
			// 
			resources.ApplyResources(this.tsbtnSearch, "tsbtnSearch");
			this.tsbtnSearch.Name = "tsbtnSearch";
			this.tsbtnSearch.Click += new System.EventHandler(this.tsbtnSearch_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tsbtnClear
			// 
			resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
			this.tsbtnClear.Name = "tsbtnClear";
			this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbtnAdvanced
			// 
			resources.ApplyResources(this.tsbtnAdvanced, "tsbtnAdvanced");
			this.tsbtnAdvanced.Name = "tsbtnAdvanced";
			this.tsbtnAdvanced.Click += new System.EventHandler(this.tsbtnAdvanced_Click);
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			// 
			// toolStripButton2
			// 
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// tsbHelp
			// 
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// pnlAdvanced
			// 
			this.pnlAdvanced.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.pnlAdvanced, "pnlAdvanced");
			this.pnlAdvanced.Name = "pnlAdvanced";
			// 
			// pnlMOMDetails
			// 
			this.pnlMOMDetails.Controls.Add(this.xtlSearchMom);
			resources.ApplyResources(this.pnlMOMDetails, "pnlMOMDetails");
			this.pnlMOMDetails.Name = "pnlMOMDetails";
			// 
			// xtlSearchMom
			// 
			this.xtlSearchMom.Appearance.FocusedRow.BackColor = System.Drawing.Color.Silver;
			this.xtlSearchMom.Appearance.FocusedRow.Options.UseBackColor = true;
			this.xtlSearchMom.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.xtlSearchMom.Appearance.SelectedRow.Options.UseBackColor = true;
			this.xtlSearchMom.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmRefNo,
            this.tcMeetingDate,
            this.clmHeldOn,
            this.clmStatus,
            this.clmObjectType});
			resources.ApplyResources(this.xtlSearchMom, "xtlSearchMom");
			this.xtlSearchMom.Name = "xtlSearchMom";
			this.xtlSearchMom.OptionsBehavior.Editable = false;
			this.xtlSearchMom.OptionsMenu.EnableColumnMenu = false;
			this.xtlSearchMom.OptionsMenu.EnableFooterMenu = false;
			this.xtlSearchMom.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlSearchMom.OptionsSelection.MultiSelect = true;
			this.xtlSearchMom.OptionsView.ShowRoot = false;
			this.xtlSearchMom.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlSearchMom_MouseDoubleClick);
			this.xtlSearchMom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlSearchMom_MouseDown);
			this.xtlSearchMom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xtlSearchMom_MouseUp);
			// 
			// clmRefNo
			// 
			resources.ApplyResources(this.clmRefNo, "clmRefNo");
			this.clmRefNo.FieldName = "MOM_REF_NO";
			this.clmRefNo.Name = "clmRefNo";
			this.clmRefNo.OptionsColumn.AllowEdit = false;
			this.clmRefNo.OptionsColumn.AllowFocus = false;
			this.clmRefNo.OptionsColumn.AllowMove = false;
			this.clmRefNo.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// tcMeetingDate
			// 
			resources.ApplyResources(this.tcMeetingDate, "tcMeetingDate");
			this.tcMeetingDate.FieldName = "MEETING_DATE";
			this.tcMeetingDate.Name = "tcMeetingDate";
			this.tcMeetingDate.OptionsColumn.AllowEdit = false;
			this.tcMeetingDate.OptionsColumn.AllowMove = false;
			// 
			// clmHeldOn
			// 
			resources.ApplyResources(this.clmHeldOn, "clmHeldOn");
			this.clmHeldOn.FieldName = "CREATED_ON";
			this.clmHeldOn.Format.FormatString = "dd-MMM-yyyy hh:mm tt";
			this.clmHeldOn.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.clmHeldOn.Name = "clmHeldOn";
			this.clmHeldOn.OptionsColumn.AllowEdit = false;
			this.clmHeldOn.OptionsColumn.AllowMove = false;
			// 
			// clmStatus
			// 
			resources.ApplyResources(this.clmStatus, "clmStatus");
			this.clmStatus.FieldName = "STATUS";
			this.clmStatus.Name = "clmStatus";
			// 
			// clmObjectType
			// 
			resources.ApplyResources(this.clmObjectType, "clmObjectType");
			this.clmObjectType.FieldName = "OBJECT_TYPE";
			this.clmObjectType.Name = "clmObjectType";
			// 
			// toolTipBoard
			// 
			this.toolTipBoard.Tag = "";
			// 
			// frmSearchMOM
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlMOMDetails);
			this.Controls.Add(this.pnlAdvanced);
			this.Controls.Add(this.btnSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSearchMOM";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.frmSearchMOM_Activated);
			this.Load += new System.EventHandler(this.frmSearchMOM_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.btnSelect.ResumeLayout(false);
			this.btnSelect.PerformLayout();
			this.pnlAdvanced.ResumeLayout(false);
			this.pnlMOMDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlSearchMom)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// On Form Load Initialize everything
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmSearchMOM_Load(object sender, System.EventArgs e)
		{
			// The four pickers take the local date format from Tools. Their check boxes, enabled
			// in the designer, are what switch each date filter on or off in SearchMOM.
			dtpapprovedon.Format = DateTimePickerFormat.Custom;
			dtpapprovedon.CustomFormat = oTools.sLocalDateFormat;
			dtpapprovedonto.Format = DateTimePickerFormat.Custom;
			dtpapprovedonto.CustomFormat = oTools.sLocalDateFormat;
			dtpcreatedon.Format = DateTimePickerFormat.Custom;
			dtpcreatedon.CustomFormat = oTools.sLocalDateFormat;
			dtpcreatedonto.Format = DateTimePickerFormat.Custom;
			dtpcreatedonto.CustomFormat = oTools.sLocalDateFormat;
			string sFunctionName="";
			int iSearchPermission=-1;
			DataSet dsMOMList=null;
			// Status words; SearchMOM maps Created, Approved, Circulated and All to conditions on
			// STATUS and IS_CIRCULATED.
			string[] sSearchCrtia={"Created","Approved","Circulated","All"};
			// Object types for cmbmeetingfor. Index 5, OTHERS, is the one
			// cmbmeetingfor_SelectedIndexChanged tests to disable the browse button, so the order
			// of this array matters.
			string[] sMeetingFor={"Document","Project","Task","CR","CN","OTHERS"};
			
			try
			{
                oTools.Localize(this, Shared.Enumerators.FormID.MOM_SEARCH);
				// The form opens in quick-search mode, with the advanced panel hidden and the
				// look-for combo shown.
				pnlAdvanced.Visible=false;
				tsbCmblookFor.Visible=true;

				// Unchecked pickers add no date condition in SearchMOM.
				dtpcreatedon.Checked=false;
				dtpcreatedonto.Checked=false;
				dtpapprovedon.Checked=false;
				dtpapprovedonto.Checked=false;
				xtlSearchMom.OptionsView.ShowRoot=false;
                xtlSearchMom.OptionsBehavior.Editable = false;
				xtlSearchMom.OptionsSelection.MultiSelect=true;
				xtlSearchMom.OptionsSelection.EnableAppearanceFocusedRow=true;
				
				Search.CommomSearch oCommonSearch=new Search.CommomSearch(ref oTools);
				// Loads the saved MOM search history into the look-for combo. A few steps later,
				// these items are cleared and the combo is filled with the status words instead.
				oCommonSearch.FillSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);

				tsbCmblookFor.Focus();
				//Function to fill initial grid
				iSearchPermission=LoadInitalMOMList(ref dsMOMList);

				// Rows are keyed by the MOM reference number.
				xtlSearchMom.KeyFieldName="MOM_REF_No";
				tsbCmblookFor.Items.Clear();
				tsbCmblookFor.Items.AddRange(sSearchCrtia);
				cmbstatus.Items.Clear();
				cmbstatus.Items.AddRange(sSearchCrtia);
				cmbmeetingfor.Items.Clear();
				cmbmeetingfor.Items.AddRange(sMeetingFor);
				btnBoard.Enabled=true;

				// Binds the full MOM_MASTER list first. When the later SearchMOM call returns
				// rows, it replaces this DataSource with its own result table.
				if(dsMOMList!=null&&dsMOMList.Tables[0]!=null)
				{
					xtlSearchMom.DataSource=dsMOMList.Tables[0].DefaultView;
				}

			
				// Must run while iIsFormLoaded is still 0. Selecting the first criterion raises
				// tsSearchCryteria_SelectedIndexChanged, and the gate stops the query that would
				// otherwise follow.
				FillSearchCriteria();

                iIsFormLoaded = 1;
                // Searches are allowed from here on. In quick mode with an empty look-for text, no
                // filter is added, so every MOM row is listed.
                SearchMOM();
                Localise();

				CWEIManager oCWEIManager=null;
				object oParent;
				string sExprience;
				
				oCWEIManager=new CWEIManager(ref oTools);
				oParent=this;
				sExprience=string.Empty;
				// Initialises CWEIManager with this assembly's module name and the form name,
				// passing the form as parent; a result other than 1 triggers no further step here.
				if(oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name,this.Name, ref oParent,ref sExprience)!=1)
				{
				}
			}

			catch(Exception exp)
			{
				// A failure anywhere in Load is logged with an empty function name, and any
				// failure of the logging is swallowed, so the form still opens with whatever setup
				// had completed.
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}


		/// <summary>
		/// Applies UI customisation through CGuiApi, keyed on the assembly name. A result other
		/// than 1, or an exception, leaves the form as it is.
		/// </summary>
		private void Localise()
		{
			CGuiApi oGuiAPi = new CGuiApi();
			Form oForm = null;

			string sErrormsg = string.Empty;

			try
			{
				oForm = this;
				if (oGuiAPi.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sErrormsg) != 1) return;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fill search criteria combo.
		/// </summary>
		private void FillSearchCriteria()
		{
			string sFunctionName=string.Empty;
			// SearchMOM and tsSearchCryteria_SelectedIndexChanged both compare this item text
			// upper-cased, so changing a caption changes which column is searched. The trailing
			// space in "Approved By " matters. SelectedIndexChanged compares the untrimmed text
			// with "APPROVED BY ", while SearchMOM trims it before matching "APPROVED BY".
			tsSearchCryteria.Items.Add("Reference Number");
			tsSearchCryteria.Items.Add("Meeting For");
			tsSearchCryteria.Items.Add("Board");
			tsSearchCryteria.Items.Add("Subject");
			tsSearchCryteria.Items.Add("Created By");
			tsSearchCryteria.Items.Add("Approved By ");
			tsSearchCryteria.Items.Add("Status");
			// Selecting index 0 raises SelectedIndexChanged, which reloads the look-for combo for
			// Reference Number.
			tsSearchCryteria.SelectedIndex = tsSearchCryteria.Items.Count>0?0:-1;
			// Clears any look-for text left over from the status words loaded in Load.
			if(tsbCmblookFor.SelectedText.Trim()!=string.Empty)

			{
				tsbCmblookFor.SelectedText="";
				tsbCmblookFor.Text="";
			}
			tsbCmblookFor.Enabled=true;

		}


		/// <summary>
		/// Search MOM
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsbtnSearch_Click(object sender, System.EventArgs e)
		{
			string sFunctionName="";
			int iRetval=-1;
			try
			{
				oTools.Msg("Searching....");
				Cursor.Current=Cursors .WaitCursor;
				// When both ends of a range are ticked, a start later than its end shows message
				// M_1784 and stops before any query runs. For example, from day 10 to day 5 is
				// refused, while from day 5 to day 10 goes ahead. A single ticked end is not
				// checked here; SearchMOM turns it into a one-day range.
				if((dtpcreatedonto.Checked&&dtpcreatedon.Checked)==true)
				{
					if(dtpcreatedon.Value>dtpcreatedonto.Value)
					{
						MessageBox.Show(MsgManager.GetMessage("M_1784"),oTools.ApplicationName,MessageBoxButtons.OK,
							MessageBoxIcon .Asterisk );
						return;
					}
				}
				if((dtpapprovedonto.Checked&& dtpapprovedon.Checked)==true)
				{
					if(dtpapprovedon.Value>dtpapprovedonto.Value)
					{
						MessageBox.Show(MsgManager.GetMessage("M_1784"),oTools.ApplicationName,MessageBoxButtons.OK,
							MessageBoxIcon .Asterisk );
						return;
					}
				}
				// Runs the query, then stores the look-for text in the MOM search history through
				// SaveSearchCombo.
				iRetval=SearchMOM();
				Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
				
				oCommand.SaveSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);

				Cursor.Current=Cursors .Default ;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Parses the text of the status value as an int. Values 0 to 3 map to the enum member with
		/// the same number. Any other number, a non-numeric text (for example DBNull, whose text is
		/// empty) or a null value lands in the catch or falls past the switch, and the method
		/// returns UNKNOWN.
		/// </summary>
		public frmSearchMOM.EDCR_STATUS GetDCRstatus(Object voStatus)
		{
			try
			{
				switch(int.Parse(voStatus.ToString()))
				{
					case 0:
						return EDCR_STATUS.ACTION_PENDING;
					case 1:
						return EDCR_STATUS .WORK_IN_PROGRESS ;
					case 2:
						return EDCR_STATUS.APPROVED  ;
					case 3:
						return EDCR_STATUS.REJECTED  ;
				}
			}
			catch
			{
			}
			return EDCR_STATUS.UNKNOWN ;
		}

		/// <summary>
		/// Uses the same mapping as GetDCRstatus, applied to the DCN enum: 0 to 3 map to the
		/// matching member, and anything else, or unparsable input, gives UNKNOWN.
		/// </summary>
		public frmSearchMOM.EDCN_STATUS GetDCNstatus(Object voStatus)
		{
			try
			{
				switch(int.Parse(voStatus.ToString()))
				{
					case 0:
						return EDCN_STATUS.ACTION_PENDING;
					case 1:
						return EDCN_STATUS .WORK_IN_PROGRESS ;
					case 2:
						return EDCN_STATUS.APPROVED  ;
					case 3:
						return EDCN_STATUS.REJECTED ;
				}
			}
			catch
			{
			}
			return EDCN_STATUS .UNKNOWN ;
		}

		/// <summary>
		/// Handler for the board search's event. The description becomes the display text, and the
		/// board code goes into Tag, where SearchMOM turns it into a prefix LIKE on
		/// MOM_MASTER.BOARD_CODE.
		/// </summary>
		public void ReturnBoard(object sender,frmBoardSearch.FireEventArgs e)
		{
			string sFunctionName="";
			try
			{
				
				txtboard.Text=e.svDesc.ToString();
				txtboard.Tag=e .sVBoardCode .ToString();
				sBoardCode=e.svRefTag.ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}


		/// <summary>
		/// Lets the user pick a document, then checks the document's status before accepting it.
		/// Status 1, 3 or 4 shows a message and leaves txtobjref unchanged. Any other status stores
		/// the first column of the first row in Tag and DOC_NO in Text. An early return skips the
		/// message box at the end of the method; that box appears only after the try block
		/// completes or throws.
		/// </summary>
		public void SelectDocument()
		{
			int iRetval=-1;
			int iDocstatus=0;
			string sFunctionName="";
			DataSet dsDocDetails=null;
			try
			{
				Document.DocumentTools oDocTools=new Document.DocumentTools(ref oTools);
				Utilities.DocumentTools oUtilDocTools= new Utilities.DocumentTools(ref oTools);

				// A result other than 1 shows the error text that Get_Documents put in
				// sFunctionName.
				iRetval=oDocTools.Get_Documents(ref dsDocDetails,ref sFunctionName,true);
				if(iRetval!=1)
				{
					MessageBox.Show(sFunctionName,oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Warning );
					return;
				}
				if(dsDocDetails==null)
				{
					return;
				}
				if(dsDocDetails .Tables.Count==0)
				{
					return;
				}
				if(dsDocDetails .Tables[0].Rows.Count==0)
				{
					return;
				}
				// The first column's text is converted to an int. A non-numeric value throws and
				// is logged, and its message is shown by the final check.
				iRetval=oUtilDocTools.Get_Document_Status(Convert.ToInt32(dsDocDetails.Tables[0].Rows[0][0].ToString()),ref iDocstatus,ref sFunctionName );
				if(iRetval!=1)
				{
					return;
				}
				if(iDocstatus==1)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7856"),1200175,true),oTools.ApplicationName,MessageBoxButtons.
						OK,MessageBoxIcon .Asterisk );
					return;
				}
				if(iDocstatus==3)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7855"),1200177,true),oTools.ApplicationName,MessageBoxButtons.
						OK,MessageBoxIcon .Asterisk );
					return;
				}
				if(iDocstatus==4)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7858"),1200178,true),oTools.ApplicationName,MessageBoxButtons.
						OK,MessageBoxIcon .Asterisk );
					return;
				}
				txtobjref.Tag=dsDocDetails.Tables[0].Rows[0][0].ToString();
				txtobjref .Text =dsDocDetails.Tables[0].Rows[0]["DOC_NO"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
			if(sFunctionName!="")
			{
				MessageBox.Show(sFunctionName,oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon .Asterisk );
			}

		}
		/// <summary>
		/// Result set shared between methods. SelectUser and btnBoard_Click write it;
		/// btnvcreated_Click and btnApprooved_Click read its first row right after calling
		/// SelectUser.
		/// </summary>
		private DataSet oDsSearch=new DataSet();
		public void SelectUser()
		{
			int iRetval=-1;
			string sFunctionName="";
			DataTable dtUser = new DataTable("Users");
			// Reset before each pick. If Get_GroupUsers fails or is cancelled without filling it,
			// the calling handler's row access throws into that handler's catch, and the text
			// boxes stay unchanged.
			oDsSearch=null;
			try
			{
				Search.CommomSearch oSearch=new Search.CommomSearch(ref oTools);
				// Failure and empty results return silently here. Only an exception shows a
				// warning, and it is logged under "Workflow" rather than "MOM".
				iRetval=oSearch.Get_GroupUsers(ref oDsSearch,ref sFunctionName);
				if(iRetval!=1)
				{
					return;
				}
				if(oDsSearch==null)
				{
					return;
				}
				if(oDsSearch.Tables.Count==0)
				{
					return;
				}
				if(oDsSearch.Tables[0].Rows.Count==0)
				{
					return;
				}
			
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp .Message ,oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon .Warning );
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, sFunctionName,this.Name, "Workflow" );
				}
				catch
				{
				}
			}
		}


		/// <summary>
		/// Lets the user pick an order. ORDER_ID goes into txtobjref.Tag, which SearchMOM matches
		/// against OBJECT_ID; ORDER_DESCRIPTION becomes the display text; ORDER_NO is kept in
		/// sOrderNo.
		/// </summary>
		public void SelectOrder()
		{
			int iRetval=-1;
			string sFunctionName="";
			DataSet dsOrderDetails=null;
			try
			{
				Search.CommomSearch oOrder=new Search.CommomSearch(ref oTools);
				iRetval=oOrder.Get_Order(ref dsOrderDetails,false,ref sFunctionName,"",false);
				if(iRetval!=1)
				{
					MessageBox.Show(sFunctionName ,oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Warning );
					return;
				}
				if(dsOrderDetails==null)
				{
					return;
				}
				if(dsOrderDetails.Tables.Count==0)
				{
					return;
				}
				if(dsOrderDetails .Tables[0].Rows.Count==0)
				{
					return;
				}
			
				txtobjref.Tag=dsOrderDetails.Tables[0].Rows[0]["ORDER_ID"].ToString();
				txtobjref .Text =dsOrderDetails.Tables[0].Rows[0]["ORDER_DESCRIPTION"].ToString();
				sOrderNo=dsOrderDetails.Tables[0].Rows[0]["ORDER_NO"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
			if(sFunctionName!="")
			{
				MessageBox.Show(sFunctionName,oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon .Asterisk );
			}
		}

		/// <summary>
		/// Lets the user pick a change request and accepts it only while its status is 0 or 1. For
		/// example, STATUS 2 maps to APPROVED and shows M_7853, while STATUS 3 shows M_7854; in
		/// both cases nothing is stored. UNKNOWN returns without any message.
		/// </summary>
		public void SelectDCR()
		{
			int iRetval=-1;
			string sFunctionName="";
			DataSet dsDCRDetails=null;
			try
			{
				Search.CommomSearch oCR = new Search.CommomSearch(ref oTools);
				iRetval=oCR.Get_DCR(ref dsDCRDetails,0,ref sFunctionName);
				if(iRetval!=1)
				{
					MessageBox.Show(sFunctionName ,oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Warning );
					return;
				}
				if(dsDCRDetails==null)
				{
					return;
				}
				if(dsDCRDetails.Tables.Count==0)
				{
					return;
				}
				if(dsDCRDetails .Tables[0].Rows.Count==0)
				{
					return;
				}
				EDCR_STATUS eDCRStatus;
				eDCRStatus=GetDCRstatus(dsDCRDetails.Tables[0].Rows[0]["STATUS"]);
				if(eDCRStatus==EDCR_STATUS.UNKNOWN)
				{
					return;
				}
				if(eDCRStatus==EDCR_STATUS.APPROVED)
				{
					MessageBox.Show(oTools .GetMessage (MsgManager .GetMessage ("M_7853"),1200179,true),oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Asterisk );
					return;
				}
				if(eDCRStatus==EDCR_STATUS.REJECTED)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager .GetMessage ("M_7854"),1200180,true),oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Asterisk );
					return;
				}
				txtobjref.Tag=dsDCRDetails.Tables[0].Rows[0]["CR_ID"].ToString();
				txtobjref .Text =dsDCRDetails.Tables[0].Rows[0]["CR_REF_NO"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				// Exceptions here are logged, and their message is kept in sFunctionName but not
				// shown.
				sFunctionName=exp.Message;
			}
		}


		/// <summary>
		/// Follows the same steps as SelectDCR, for change notices: status 2 and 3 are refused with
		/// a message, UNKNOWN returns silently, and otherwise DCN_ID goes to Tag and DCN_REF_NO to
		/// Text.
		/// </summary>
		public void SelectDCN()
		{
			int iRetval=-1;
			string sFunctionName="";
			DataSet dsDCNDetails=null;
			try
			{
				Search.CommomSearch oCN = new Search.CommomSearch(ref oTools);
				iRetval=oCN.Get_DCN(ref dsDCNDetails,false,ref sFunctionName);
				if(iRetval!=1)
				{
					MessageBox.Show(sFunctionName ,oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Warning );
					return;
				}
				if(dsDCNDetails==null)
				{
					return;
				}
				if(dsDCNDetails.Tables.Count==0)
				{
					return;
				}
				if(dsDCNDetails .Tables[0].Rows.Count==0)
				{
					return;
				}
				EDCN_STATUS eDCNStatus;
				eDCNStatus=GetDCNstatus(dsDCNDetails.Tables[0].Rows[0]["STATUS"]);
				if(eDCNStatus==EDCN_STATUS.UNKNOWN)
				{
					return ;
				}
				if(eDCNStatus==EDCN_STATUS.APPROVED)
				{
					MessageBox.Show(oTools .GetMessage (MsgManager .GetMessage ("M_3893"),1200181,true),oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Asterisk );
					return;
				}
				if(eDCNStatus==EDCN_STATUS.REJECTED)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager .GetMessage ("M_3894"),1200182,true),oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Asterisk );
					return;
				}
				txtobjref.Tag=dsDCNDetails.Tables[0].Rows[0]["DCN_ID"].ToString();
				txtobjref .Text =dsDCNDetails.Tables[0].Rows[0]["DCN_REF_NO"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}


		/// <summary>
		/// Lets the user pick a WBS task. TASK_ID goes into txtobjref.Tag for the OBJECT_ID filter,
		/// and TASK_NAME becomes the display text.
		/// </summary>
		public void SelectTask()
		{
			int iRetval=-1;
			string sFunctionName="";
			DataSet dsTaskDetails=null;
			try
			{
				Search.CommomSearch oCommonSearch = new Search.CommomSearch(ref oTools);
				
				iRetval = oCommonSearch.Get_WBSTask(ref dsTaskDetails, ref sFunctionName);

				if(iRetval!=1)
				{
					MessageBox.Show(sFunctionName ,oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon .Warning );
					return;
				}
				if(dsTaskDetails==null)
				{
					return;
				}
				if(dsTaskDetails.Tables.Count==0)
				{
					return;
				}
				if(dsTaskDetails .Tables[0].Rows.Count==0)
				{
					sFunctionName=oTools.GetMessage(MsgManager .GetMessage ("M_6495"),1200183,true);
					return;
				}
				txtobjref.Tag=dsTaskDetails.Tables[0].Rows[0]["TASK_ID"].ToString();
				txtobjref .Text =dsTaskDetails.Tables[0].Rows[0]["TASK_NAME"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
			if(sFunctionName!="")
			{
				MessageBox.Show(sFunctionName,oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon .Asterisk );
			}
		}

		/// <summary>
		/// Search procedure
		/// </summary>
		/// <returns></returns>
		private int SearchMOM()
		{
			int iRetval=-1;
			string sErrMsg="";
			string sColumnName=string.Empty;
			string sSearchText=string.Empty;
			string[] sSQL=new string[1];
			DataSet dsSearch=null;
			try
			{
				if(iIsFormLoaded==0) return 1;
				// The fixed first WHERE term lets each later filter start with "And". The left
				// outer join keeps MOM rows that have no matching board and makes
				// BOARD_MSTR.DESCRIPTION available to the board filters.
				sSQL[0]="*,Select MOM_REF_NO,MEETING_DATE,CREATED_ON,OBJECT_TYPE From MOM_MASTER  Left Outer join BOARD_MSTR on MOM_MASTER.BOARD_CODE=BOARD_MSTR.BOARD_CODE Where MOM_REF_NO <> '!@#$%^' ";
				// The criterion text is trimmed and upper-cased; any value other than ALL,
				// including the empty text left in advanced mode, goes on to add filters.
				if(tsSearchCryteria.Text.Trim().ToUpper()!="ALL")
				{
					// In advanced mode, each non-empty field adds its own condition, and all of
					// them are joined with And.
					if(pnlAdvanced.Visible)
					{
						if(txtMOMRefNo.Text!="")
						{
							sSQL[0]+=LikeCondition("MOM_REF_NO",txtMOMRefNo.Text);
						}
						if(cmbmeetingfor.Text!="")
						{
							sSQL[0]+=LikeCondition("OBJECT_TYPE",cmbmeetingfor.Text);
						}
						if(txtboard.Text!="")
						{
							// The board field has three meanings. The word none, in any case,
							// matches rows whose BOARD_CODE is empty. A Tag set by the board
							// picker gives a prefix match on the code. Text typed without a Tag
							// gives a prefix match on BOARD_MSTR.DESCRIPTION; typing Fin, for
							// example, matches descriptions that start with Fin.
							if(txtboard.Text.ToLower()=="none")
							{
								sSQL[0]+="And MOM_MASTER.BOARD_CODE  = '' ";
							}
							else if(txtboard.Tag!=null&&txtboard.Tag.ToString()!=string.Empty)
							{
								sSQL[0]+=LikeCondition("MOM_MASTER.BOARD_CODE",txtboard.Tag.ToString());
							}
							else
							{
								sSQL[0]+=LikeCondition("BOARD_MSTR.DESCRIPTION",txtboard.Text);
							}
						}
						if(txtsubject.Text!="")
						{
							sSQL[0]+=LikeCondition("REMARKS",txtsubject.Text);
						}
						if(cmbstatus.Text!="")
						{
							// Created means STATUS 0 and not circulated. Approved means STATUS 1.
							// Circulated means STATUS 0 with IS_CIRCULATED 1. All accepts STATUS 0
							// or 1.
							switch(cmbstatus.Text.ToUpper().Trim())
							{
								case "CREATED":
									sSQL[0]+=" And  STATUS  = 0 And IS_CIRCULATED=0 ";
									break;
								case "APPROVED":
									sSQL[0]+=" And  STATUS  = 1";
									break;
								case "CIRCULATED":
									sSQL[0]+=" And ( STATUS  = 0   And IS_CIRCULATED=1)";
									break;
								case "ALL":
									sSQL[0]+=" And (  STATUS  =0 or  STATUS =1 )";
									break;
							}
						}
						// These three boxes are read-only and filled by pickers. The filter uses
						// the key stored in Tag, while the Text is only tested for emptiness, so
						// clearing Text is enough to drop the filter.
						if(txtobjref.Text!="")
						{
							sSQL[0]+=LikeCondition("OBJECT_ID",txtobjref.Tag.ToString());
						}
						if(txtcreatedby.Text!="")
						{
							sSQL[0]+=LikeCondition("CREATED_BY",txtcreatedby.Tag.ToString());
						}
						if(txtapprovedby.Text!="")
						{
							sSQL[0]+=LikeCondition("APPROVED_BY",txtapprovedby.Tag.ToString());
						}
						// Both ends ticked gives a from-to range. One end ticked gives that single
						// day. For example, with only created-from ticked on day D, the condition
						// covers D from 00:00:00 to 23:59:59.
						if(dtpcreatedonto.Checked&&dtpcreatedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("CREATED_ON",dtpcreatedon.Value,dtpcreatedonto.Value);
						}
						if(dtpapprovedonto.Checked&&dtpapprovedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("APPROVED_ON",dtpapprovedon.Value,dtpapprovedonto.Value);
						}
						if(dtpcreatedonto.Checked&&!dtpcreatedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("CREATED_ON",dtpcreatedonto.Value,dtpcreatedonto.Value);
						}
						if(!dtpcreatedonto.Checked&&dtpcreatedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("CREATED_ON",dtpcreatedon.Value,dtpcreatedon.Value);
						}
						if(dtpapprovedonto.Checked&&!dtpapprovedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("APPROVED_ON",dtpapprovedonto.Value,dtpapprovedonto.Value);
						}
						if(!dtpapprovedonto.Checked&&dtpapprovedon.Checked)
						{
							sSQL[0]+=DateRangeCondition("APPROVED_ON",dtpapprovedon.Value,dtpapprovedon.Value);
						}
					}
					else if(tsbCmblookFor.Text!="")
					{
						tsbCmblookFor.Visible=true;
						// For Status, the criterion text itself serves as the column name. For
						// example, criterion "Status" with look-for "Approved" appends " And
						// Status = 1".
						if(tsSearchCryteria.Text.ToUpper()=="STATUS")
						{
							sColumnName=tsSearchCryteria.Text;
						}
						else
						{
							// Maps each upper-cased criterion caption to the column it searches;
							// Board searches the joined description, not the code.
							switch(tsSearchCryteria.Text.Trim().ToUpper())
							{
								case "MEETING FOR":
									sColumnName="OBJECT_TYPE";
									break;
								case "REFERENCE NUMBER":
									sColumnName="MOM_REF_NO";
									break;
								case "OBJECT REFERENCE":
									sColumnName="OBJECT_ID";
									break;
								case "SUBJECT":
									sColumnName="REMARKS";
									break;
								case "BOARD":
									sColumnName="BOARD_MSTR.DESCRIPTION";
									break;
								case "CREATED BY":
									sColumnName="CREATED_BY";
									break;
								case "APPROVED BY":
									sColumnName="APPROVED_BY";
									break;
								default:
									sColumnName=tsSearchCryteria.Text.Substring(850,tsSearchCryteria.Text.Length-850).Trim();
									break;
							}
						}
						// The search text is trimmed and upper-cased before it is placed in the
						// LIKE literal.
						sSearchText=tsbCmblookFor.Text.Trim().ToUpper();
						if(sSearchText!="")
						{
							// Approved By also requires STATUS=1. For example, look-for "jo"
							// appends a prefix LIKE on APPROVED_BY with the upper-cased text and "
							// AND STATUS=1 ".
							if(tsSearchCryteria.Text.ToUpper().Trim()=="APPROVED BY")
							{
								if(sColumnName!="")
								{
									sSQL[0]+=" And "+sColumnName+" like  N'"+oTools.CompileSQL(sSearchText)+"%' AND STATUS=1 ";
								}
							}
							else if(tsSearchCryteria.Text.ToUpper()!="STATUS")
							{
								if(sColumnName!="")
								{
									sSQL[0]+=" And "+sColumnName+" like  N'"+oTools.CompileSQL(sSearchText)+"%' ";
								}
							}
							else
							{
								// A look-for word that is not one of the four status words adds no
								// condition.
								switch(tsbCmblookFor.Text.ToUpper().Trim())
								{
									case "CREATED":
										sSQL[0]+=" And "+sColumnName+" = 0 And IS_CIRCULATED=0";
										break;
									case "APPROVED":
										sSQL[0]+=" And "+sColumnName+" = 1";
										break;
									case "CIRCULATED":
										sSQL[0]+=" And ("+sColumnName+" = 0   And IS_CIRCULATED=1)";
										break;
									case "ALL":
										sSQL[0]+=" And ( "+sColumnName+" =0 or "+sColumnName+" =1 )";
										break;
								}
							}
						}
					}
				}
				iRetval=oTools.GetData(oTools.Native,sSQL,ref dsSearch,ref sErrMsg);
				if(iRetval==1)
				{
					// With rows, the tree is rebound to the new table. With none, ClearNodes
					// empties it and the method falls through to return -1.
					xtlSearchMom.Refresh();
					if(dsSearch.Tables[0].Rows.Count>0)
					{
						xtlSearchMom.KeyFieldName="MOM_REF_No";
						xtlSearchMom.DataSource=dsSearch.Tables[0];
						if(xtlSearchMom.Nodes.Count>0)
						{
							return 1;
						}
					}
					else
					{
						xtlSearchMom.ClearNodes();
					}
				}
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, "",this.Name, "MOM" );
				}
				catch
				{
				}
				sErrMsg=exp.Message;
			}
			// A message is shown only when GetData reported error text or an exception was caught.
			if(sErrMsg!="")
			{
				MessageBox.Show(sErrMsg,oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon .Asterisk );
			}
			return -1;
		}

		/// <summary>
		/// Builds a prefix match: the value passes through oTools.CompileSQL, is trimmed and is
		/// followed by % inside an N'' literal. For example, column MOM_REF_NO with value MOM1
		/// gives "And MOM_REF_NO like  N'MOM1%' ", provided CompileSQL leaves the value unchanged.
		/// </summary>
		private string LikeCondition(string sColumnName,string sValue)
		{
			return "And "+sColumnName+" like  N'"+oTools.CompileSQL(sValue).Trim()+"%' ";
		}

		/// <summary>
		/// The en-US culture keeps the date separator a slash whatever the user's locale. The range
		/// spans whole days: the start date is written with 00:00:00 and the end date with
		/// 23:59:59, so from equal to to covers one day.
		/// </summary>
		private string DateRangeCondition(string sColumnName,DateTime dtFrom,DateTime dtTo)
		{
			CultureInfo oCulture=CultureInfo.CreateSpecificCulture("en-US");
			return "And "+sColumnName+" between  N'"+dtFrom.ToString("yyyy/MM/dd",oCulture)+" 00:00:00' And  N'"+dtTo.ToString("yyyy/MM/dd",oCulture)+" 23:59:59' ";
		}

		/// <summary>
		/// Reads MOM_REF_NO from the first selected node only, even though multi-select is enabled.
		/// An empty reference shows M_3318 and keeps the form open. Otherwise FireEvent is raised
		/// when it has subscribers, and the form closes either way.
		/// </summary>
		private void SelectMOM()
		{
			string sFunctionName="";
			string sMomRefno="";
			try
			{
				sMomRefno=xtlSearchMom .Selection[0].GetValue("MOM_REF_NO").ToString();
				if(sMomRefno=="")
				{

					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3318"),1200152,true),oTools.ApplicationName,MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return;
				}
				if (FireEvent != null)
				{
					FireEventArgs fe=new FireEventArgs(sMomRefno);
					FireEvent.Invoke(this, fe);
				}
				this.Close();

			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}
		
		/// <summary>
		/// Loads every MOM_MASTER row into the caller's data set. Success returns 1; any failure
		/// returns -1 and shows no message.
		/// </summary>
		private int LoadInitalMOMList(ref DataSet oDsInitial)
		{
			int iRetval=-1;
			string sErrMsg=string.Empty;
			string[] sSQL={"*,select * from MOM_MASTER"};
			
			try
			{
				iRetval=oTools.GetData(oTools.Native,sSQL,ref oDsInitial,ref sErrMsg );
				if(iRetval!=1)
				{
                    string sMsg = "Error while collecting MOM details";
					throw new Exception(oTools.GetMessage(sMsg,1200153,true));
				}
				return 1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// The select button acts only when the tree has nodes and at least one selected row.
		/// </summary>
		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(xtlSearchMom.Nodes.Count>0)
				{
					if(xtlSearchMom.Selection.Count>0)
					{
						SelectMOM();
					}
				}
			}
			catch
			{
			}


		}

		/// <summary>
		/// Resets every filter field and unticks all four dates before searching again. Setting
		/// tsbCmblookFor.Text raises its TextChanged handler, which also runs SearchMOM before the
		/// explicit call below. Tags on the object, creator and approver boxes are kept, but with
		/// their Text empty SearchMOM ignores them.
		/// </summary>
		private void tsbtnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtMOMRefNo.Text="";
				txtMOMRefNo.Enabled=true;
				btnBoard.Enabled=true;
				tsbCmblookFor.Text="";
				cmbmeetingfor.Text="";
				txtboard.Text="";
				txtboard.Enabled=true;
				txtboard.Tag="";
				txtsubject.Text="";
				txtcreatedby.Text="";
				txtapprovedby.Text="";
				cmbstatus.Text="";
				dtpcreatedon.Checked=false;
				dtpcreatedonto.Checked=false;
				dtpapprovedon.Checked=false;
				dtpapprovedonto.Checked=false;
				txtobjref.Text="";
				SearchMOM();
				// In advanced mode the criterion is left empty; in quick mode the first criterion
				// is selected again, which raises SelectedIndexChanged and reloads the look-for
				// combo.
				if(pnlAdvanced.Visible .Equals(true))
				{
					tsSearchCryteria.Text=string.Empty;
				}
				else
				{
					tsSearchCryteria.SelectedIndex=tsSearchCryteria.Items.Count>0?0:-1;
				}
			}
			catch
			{
			}
		}

		private void toolStripButton2_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closes without raising FireEvent, so the caller receives no reference.
				Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Toggles between quick and advanced mode. Clearing the look-for text and setting
		/// cmbmeetingfor to index 0 raise their change handlers: the first runs a search, and the
		/// second clears the object reference. Leaving advanced mode re-enables the quick controls
		/// and disables btnBoard.
		/// </summary>
		private void tsbtnAdvanced_Click(object sender, System.EventArgs e)
		{
			try
			{

				tsbCmblookFor.Text="";
				tsSearchCryteria.SelectedIndex=-1;
				tsSearchCryteria.Enabled=false;
				tsbCmblookFor.Enabled=false;
				cmbmeetingfor.SelectedIndex=0;
				btnBoard.Enabled=true;
				ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSearchMOM));
				// The image is picked from the visibility before the flip. Opening the panel sets
				// toolStripButton3's image on the button, and closing it restores tsbtnAdvanced's
				// own image.
				tsbtnAdvanced.Image = pnlAdvanced.Visible ? ((System.Drawing.Image)(resources.GetObject("tsbtnAdvanced.Image"))) : ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
				pnlAdvanced.Visible=!pnlAdvanced.Visible;
				if(!pnlAdvanced.Visible .Equals(true))
				{
					tslLookFor.Enabled=true;
					txtMOMRefNo.Text="";
					tsSearchCryteria.Enabled=true;
					tsbCmblookFor.Enabled=true;
					tsbCmblookFor.Text="";
					btnBoard.Enabled=false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Refills the look-for combo to suit the chosen criterion. Meeting For lists the object
		/// types and selects Document, and Status lists the status words and selects Created. In
		/// both cases the text change raises TextChanged, which runs a search straight away. Text
		/// criteria reload the saved history with the text cleared; any other criterion leaves the
		/// list empty.
		/// </summary>
		private void tsSearchCryteria_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string[] sSearchCrtia={"Created","Approved","Circulated","All"};
			string[] sMeetingFor={"Document","Project","Task","CR","CN","Others"};
			try
			{
				if(tsSearchCryteria.Text.ToUpper()=="MEETING FOR" )
				{
					tsbCmblookFor.Enabled=true;
					tsbCmblookFor.BeginUpdate();
					tsbCmblookFor.Items.Clear();
					tsbCmblookFor.Items.AddRange(sMeetingFor);
					tsbCmblookFor.SelectedText=tsbCmblookFor.Items[0].ToString();
					tsbCmblookFor.SelectedIndex=0;
					tsbCmblookFor.EndUpdate();

				}
				else if(tsSearchCryteria.Text.ToUpper()=="STATUS")
				{
					tsbCmblookFor.Enabled=true;
					tsbCmblookFor.Items.Clear();
					tsbCmblookFor.Items.AddRange(sSearchCrtia);
					tsbCmblookFor.SelectedText=tsbCmblookFor.Items[0].ToString();
					tsbCmblookFor.SelectedIndex=0;

				}
				else if(tsSearchCryteria.Text.ToUpper()=="REFERENCE NUMBER" || tsSearchCryteria.Text.ToUpper()=="BOARD" ||
					tsSearchCryteria.Text.ToUpper()=="OBJECT REFERENCE" || tsSearchCryteria.Text.ToUpper()=="SUBJECT"
					||tsSearchCryteria.Text.ToUpper()=="CREATED BY" || tsSearchCryteria.Text.ToUpper()=="APPROVED BY "
					|| tsSearchCryteria.Text.ToUpper()=="CLOSED BY " || tsSearchCryteria.Text.ToUpper()=="CREATED ON" ||tsSearchCryteria.Text.ToUpper()=="APPROVED ON"|| tsSearchCryteria.Text.ToUpper()=="CLOSED ON")
				{
					tsbCmblookFor.Items.Clear();
					Search.CommomSearch oCommonSearch =new Search.CommomSearch(ref oTools);
					oCommonSearch.FillSearchCombo(tsbCmblookFor, Search.CommomSearch.SearhModule.MOM);

					if(tsbCmblookFor.SelectedText.Trim()!=string.Empty)
					{
						tsbCmblookFor.SelectedText="";
						tsbCmblookFor.Text="";
					}
					tsbCmblookFor.Enabled=true;
				}
				else
				{
					tsbCmblookFor.Items.Clear();
					if(tsbCmblookFor.SelectedText.Trim()!=string.Empty)
					{
						tsbCmblookFor.SelectedText="";
						tsbCmblookFor.Text="";
					}
					tsbCmblookFor.Enabled=true;
				}

				if(tsbCmblookFor.Text!="" && tsSearchCryteria.Text!="STATUS" && tsSearchCryteria.Text!="MEETING FOR" )
				{
					Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
					oCommand.SaveSearchCombo(tsbCmblookFor, Search.CommomSearch.SearhModule.MOM);
				}

			}
			catch(Exception exp)
			{
				MessageBox.Show(MsgManager.GetMessage("M_967"),oTools.ApplicationName,MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, "",this.Name, "MOM" );
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Each time the form is activated, focus returns to the look-for combo so the user can
		/// type at once.
		/// </summary>
		private void frmSearchMOM_Activated(object sender, System.EventArgs e)
		{
			try
			{
				tsbCmblookFor.Focus();
				tsbCmblookFor.Select();			
			}
			catch
			{
			}
		}
		/// <summary>
		/// Mouse data from the last MouseDown on the tree; MouseUp reads its position and click
		/// count.
		/// </summary>
		private MouseEventArgs oMEA;
		private void xtlSearchMom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				oMEA=e;
			}
			catch(Exception exp)
			{
				try
				{					
					oTools.ErrorLog (exp.ToString(), exp.Message, "xtlSearchMom_MouseDown",this.Name, "MOM" );
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Hit-tests the MouseDown position. A second click that lands on a cell selects the MOM,
		/// which is the same path as the select button.
		/// </summary>
		private void xtlSearchMom_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				System.Drawing.Point p=new Point(oMEA .X,oMEA .Y);
				DevExpress.XtraTreeList.TreeListHitInfo hInfo=xtlSearchMom.CalcHitInfo(p);
				if(hInfo.HitInfoType==DevExpress.XtraTreeList.HitInfoType.Cell && oMEA.Clicks==2)
				{
					if(xtlSearchMom.Selection.Count>0)
					{
						SelectMOM();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enter runs the search and saves the look-for history; unlike tsbtnSearch_Click, no
		/// date-order check runs first.
		/// </summary>
		private void txtMOMRefNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode==Keys.Enter)
				{
					int iRetval=-1;
					oTools.Msg("Searching....");
					Cursor.Current=Cursors .WaitCursor;
					iRetval=SearchMOM();
					Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
					oCommand.SaveSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);
					Cursor.Current=Cursors .Default ;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enter in the look-for combo takes the same search-and-save path as in the reference box.
		/// </summary>
		private void tsbCmblookFor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode==Keys.Enter)
				{
					int iRetval=-1;
					oTools.Msg("Searching....");
					Cursor.Current=Cursors .WaitCursor;
					iRetval=SearchMOM();
					Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
					oCommand.SaveSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);
					Cursor.Current=Cursors .Default ;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enter in the criterion combo takes the same search-and-save path.
		/// </summary>
		private void tsSearchCryteria_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode==Keys.Enter)
				{
					int iRetval=-1;
					oTools.Msg("Searching....");
					Cursor.Current=Cursors .WaitCursor;
					iRetval=SearchMOM();
					Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
					oCommand.SaveSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);
					Cursor.Current=Cursors .Default ;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Every text change queries the database, so typing MO runs two searches, one for M and
		/// one for MO.
		/// </summary>
		private void tsbCmblookFor_TextChanged(object sender, System.EventArgs e)
		{
			int iRetVal=-1;
			try
			{
				iRetVal=SearchMOM();
				if(tsbCmblookFor.Text !="" && tsSearchCryteria.Text.ToUpper().ToString().ToUpper().ToString() !="STATUS" && tsSearchCryteria.Text.ToUpper().ToString() !="MEETING FOR" )
				{
					Search.CommomSearch oCommand=new Search.CommomSearch(ref oTools);
					oCommand.SaveSearchCombo(tsbCmblookFor,Search.CommomSearch.SearhModule.MOM);
				}
			}
			catch
			{
			}
		}		

		/// <summary>
		/// A negative result from the board picker is thrown so that it lands in the logging catch.
		/// A chosen board fills the text and code and locks the field and the picker until
		/// btnRemoveBoard_Click unlocks them.
		/// </summary>
		private void btnBoard_Click(object sender, System.EventArgs e)
		{
			string sFunctionName=string.Empty;
			Utilities.WBSPublicTools oWBSTools=new Utilities.WBSPublicTools(ref oTools);
			try
			{
				Search.CommomSearch oCommonSearch=new Search.CommomSearch(ref oTools);
				if(oCommonSearch.Get_BoardCode(ref oDsSearch,ref sFunctionName)<0)throw new Exception(sFunctionName);
				if(oDsSearch!=null&&oDsSearch.Tables.Count>0&&oDsSearch.Tables[0].Rows.Count>0)
				{
					txtboard.Text=oDsSearch.Tables[0].Rows[0]["DESCRIPTION"].ToString();
					txtboard.Tag=oDsSearch.Tables[0].Rows[0]["BOARD_CODE"].ToString();

					btnBoard.Enabled=false;
					btnRemoveBoard.Enabled=true;
					txtboard.Enabled=false;
				}
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, "",this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}
		/// <summary>
		/// Any change to the object reference, including clearing it, enables the board picker
		/// again.
		/// </summary>
		private void txtobjref_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnBoard.Enabled=true;
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "txtobjref_TextChanged", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Dispatches on the meeting-for text to the matching picker. After each pick, the board
		/// text is cleared, which drops the board filter even though the Tag stays set. OTHERS has
		/// no picker; it disables browse and clears the object reference.
		/// </summary>
		private void btnbrowse_Click(object sender, System.EventArgs e)
		{
			string sFunctionName="";
			try
			{
				switch(cmbmeetingfor.Text.ToUpper()) 
				{
					case "DOCUMENT":
						SelectDocument();
						txtboard.Text="";
						break;
					case "PROJECT":
						SelectOrder();
						txtboard.Text="";
						break;
					case "CR":
						SelectDCR();
						txtboard.Text="";
						break;
					case "CN":
						SelectDCN();
						txtboard.Text="";
						break;
					case "TASK":
						SelectTask();
						txtboard.Text="";
						break;
					case "OTHERS":
						btnbrowse .Enabled =false ;
						txtobjref .Text ="";
						break;
				}
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog (exp.ToString(), exp.Message, sFunctionName,this.Name, "MOM" );
				}
				catch
				{
				}
				sFunctionName=exp.Message;
			}
		}

		/// <summary>
		/// Runs the user picker and leaves its result in oDsSearch.
		/// </summary>
		private void btnClosed_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectUser();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Shows the picked user's USER_NAME, and keeps LOGIN_NAME in Tag for SearchMOM's
		/// CREATED_BY filter.
		/// </summary>
		private void btnvcreated_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectUser();
				txtcreatedby.Text=oDsSearch.Tables[0].Rows[0]["USER_NAME"].ToString();
				txtcreatedby.Tag=oDsSearch.Tables[0].Rows[0]["LOGIN_NAME"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Shows the picked user's USER_NAME, and keeps LOGIN_NAME in Tag for SearchMOM's
		/// APPROVED_BY filter.
		/// </summary>
		private void btnApprooved_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectUser();
				txtapprovedby.Text=oDsSearch.Tables[0].Rows[0]["USER_NAME"].ToString();
				txtapprovedby.Tag=oDsSearch.Tables[0].Rows[0]["LOGIN_NAME"].ToString();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// A double-click reuses the select button's handler, passing null sender and arguments,
		/// which that handler does not read.
		/// </summary>
		private void xtlSearchMom_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(xtlSearchMom.Nodes.Count>0)
				{
					toolStripButton1_Click(null,null);
				}
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Changing the meeting type clears the object reference, because a key from one picker
		/// does not apply to another. Index 5 is OTHERS in the list set at load, and it has nothing
		/// to browse.
		/// </summary>
		private void cmbmeetingfor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				txtobjref .Tag =null;
				txtobjref .Text =string.Empty ;
				if(cmbmeetingfor.SelectedIndex==5)
				{
					btnbrowse .Enabled =false ;
				}
				else
				{
					btnbrowse .Enabled =true ;
				}

			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Clears the board and its code and unlocks the field and the picker.
		/// </summary>
		private void btnRemoveBoard_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtboard.Text="";
				txtboard.Tag="";
				btnBoard.Enabled=true;
				txtboard.Enabled=true;
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "btnRemoveBoard_Click", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}
		private void txtboard_MouseEnter(object sender, System.EventArgs e)
		{
			try
			{
				oToolTipBoard=new DevExpress.Utils.ToolTipController();
				// The hint mentions none, which SearchMOM matches in any case to find meetings
				// with no board.
				oToolTipBoard.ShowHint("Enter the board code to search based on boards. You can enter 'none' for searching Minutes of meetings without board.");
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "txtboard_MouseEnter", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}

		private void txtboard_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				// Hides the hint shown by the controller that txtboard_MouseEnter created.
				oToolTipBoard.HideHint();
			}
			catch(Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "txtboard_MouseLeave", this.Name, "MOM");
				}
				catch
				{
				}
			}
		}

        private void tsbHelp_Click(System.Object sender, System.EventArgs e)
        {
            this.oTools.ShowHelp_Event();
        }
		#region Event Generation
    	/// <summary>
    	/// Carries the chosen MOM reference number to FireEvent subscribers.
    	/// </summary>
    	public class  FireEventArgs : System.EventArgs 
		{
		
			public string  sVMomRefNo ;

			public FireEventArgs(string  sMomRefNo)  
			{
				this.sVMomRefNo = sMomRefNo;

			}
		}
		

		public delegate void FireEventHandler(object sender, FireEventArgs fe);

		/// <summary>
		/// Raised by SelectMOM just before the form closes.
		/// </summary>
		public event FireEventHandler FireEvent;

		#endregion
		#region Enam
		

		/// <summary>
		/// Member values equal the numeric STATUS codes that GetDCRstatus parses; a stored 4, like
		/// any other unmatched value, also yields UNKNOWN.
		/// </summary>
		public enum EDCR_STATUS
		{
			ACTION_PENDING=0,
			WORK_IN_PROGRESS=1,
			APPROVED=2,
			REJECTED=3,
			UNKNOWN=4
		}
		
		/// <summary>
		/// Uses the same numbering as EDCR_STATUS, read by GetDCNstatus for change notices.
		/// </summary>
		public enum EDCN_STATUS
		{
			ACTION_PENDING=0,
			WORK_IN_PROGRESS=1,
			APPROVED=2,
			REJECTED=3,
			UNKNOWN=4
		}
		#endregion

        /// <summary>
        /// Second tree column, bound to MEETING_DATE.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcMeetingDate;
	}
}
