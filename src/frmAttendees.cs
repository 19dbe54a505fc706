/*
 * Lets a user view and edit the attendee list of one MOM and, when opened with the purpose
 * CIRCULATE, mail the MOM to the ticked attendees. MOM_MUSTER.USER_TYPE splits the list into
 * permanent members (0), invitees (1) and special invitees (2). On load, FillAttendees reads the
 * muster, the circulation flag and the linked documents into oDs; its first table, keyed by
 * LOGIN_NAME, is the one in-memory list that the add, tick and save code all work on. Three tree
 * lists show views or copies of it filtered by USER_TYPE. Each row carries a ROW_STATUS code: 'O'
 * as loaded, 'U' for a changed STATUS, 'A' for an added user, and a removed user's row is deleted
 * from the table. UpdateMuster turns these codes into UPDATE, INSERT and DELETE statements, and
 * the convenor, chairman and board taken from the loaded rows decide who may change the lists or
 * circulate.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Shared;

namespace MOM
{
	/// <summary>
	/// Summary description for frmAttendees.
	/// </summary>
	public class frmAttendees : System.Windows.Forms.Form
	{
		#region "Nucleus Generated Code"
		#region "Windows Forms Designer generated code"

        /// <summary>
        /// Leaves sPurpose empty and iMOMStat at -1, so the form works in update mode rather than
        /// CIRCULATE, and FillAttendees takes its union query because -1 is at most 2. iMOM_ID must
        /// name the MOM before the form loads, because every query run on load is built from it.
        /// The Tools instance passed in is kept and used for every query, message, localisation and
        /// log call the form makes.
        /// </summary>
        public frmAttendees(int iMomId, ref Shared.Tools roTools)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.iMOM_ID=iMomId;
            this.oTools = roTools;
        }

        //#2224 - To pass the purpose
        public frmAttendees(int iMomId, ref Shared.Tools roTools,string sPurps,int iStat)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.iMOM_ID = iMomId;
            this.oTools = roTools;
            // Only the exact string "CIRCULATE" switches the form into circulation mode; any other
            // value, including the same word in lower case, leaves it in update mode, with Update
            // available and Circulate hidden.
            this.sPurpose = sPurps;
            // iStat selects the query in FillAttendees: 2 or less loads through the three-part
            // union, and anything above loads through the DISTINCT query that takes convenor and
            // chairman from BOARD_MSTR alone.
            this.iMOMStat = iStat;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAttendees));
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSpecialInvitees = new System.Windows.Forms.Button();
            this.btnPermenent = new System.Windows.Forms.Button();
            this.btnInvitees = new System.Windows.Forms.Button();
            this.xtlPermanent = new DevExpress.XtraTreeList.TreeList();
            this.tlcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ricPermanant = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.xtlInvitees = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ricInvitees = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtlSPecialInvitees = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ricSplInvitees = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCirculate = new System.Windows.Forms.Button();
            this.chkSelectAllSInvitees = new System.Windows.Forms.CheckBox();
            this.chkSelectAllInvities = new System.Windows.Forms.CheckBox();
            this.chkSelectAllPM = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtlPermanent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricPermanant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInvitees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricInvitees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSPecialInvitees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricSplInvitees)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnSpecialInvitees
            // 
            this.btnSpecialInvitees.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnSpecialInvitees, "btnSpecialInvitees");
            this.btnSpecialInvitees.Name = "btnSpecialInvitees";
            this.btnSpecialInvitees.Click += new System.EventHandler(this.btnSpecialInvitees_Click);
            // 
            // btnPermenent
            // 
            this.btnPermenent.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnPermenent, "btnPermenent");
            this.btnPermenent.Name = "btnPermenent";
            this.btnPermenent.Click += new System.EventHandler(this.btnPermenent_Click);
            // 
            // btnInvitees
            // 
            this.btnInvitees.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.btnInvitees, "btnInvitees");
            this.btnInvitees.Name = "btnInvitees";
            this.btnInvitees.Click += new System.EventHandler(this.btnInvitees_Click);
            // 
            // xtlPermanent
            // 
            this.xtlPermanent.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcSelect,
            this.tlcLoginName,
            this.tlcUserName});
            resources.ApplyResources(this.xtlPermanent, "xtlPermanent");
            this.xtlPermanent.Name = "xtlPermanent";
            this.xtlPermanent.OptionsMenu.EnableColumnMenu = false;
            this.xtlPermanent.OptionsMenu.EnableFooterMenu = false;
            this.xtlPermanent.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlPermanent.OptionsSelection.MultiSelect = true;
            this.xtlPermanent.OptionsView.ShowFocusedFrame = false;
            this.xtlPermanent.OptionsView.ShowRoot = false;
            this.xtlPermanent.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricPermanant});
            this.xtlPermanent.DoubleClick += new System.EventHandler(this.xtlPermanent_DoubleClick);
            this.xtlPermanent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtlPermanent_KeyDown);
            this.xtlPermanent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.xtlPermanent_KeyUp);
            this.xtlPermanent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlPermanent_MouseDown);
            // 
            // tlcSelect
            // 
            resources.ApplyResources(this.tlcSelect, "tlcSelect");
            this.tlcSelect.ColumnEdit = this.ricPermanant;
            this.tlcSelect.FieldName = "STATUS";
            this.tlcSelect.Name = "tlcSelect";
            this.tlcSelect.OptionsColumn.AllowMove = false;
            this.tlcSelect.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // ricPermanant
            // 
            resources.ApplyResources(this.ricPermanant, "ricPermanant");
            this.ricPermanant.Name = "ricPermanant";
            this.ricPermanant.ValueChecked = 1;
            this.ricPermanant.ValueUnchecked = 0;
            this.ricPermanant.CheckStateChanged += new System.EventHandler(this.ricPermanant_CheckStateChanged);
            // 
            // tlcLoginName
            // 
            resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
            this.tlcLoginName.FieldName = "LOGIN_NAME";
            this.tlcLoginName.Name = "tlcLoginName";
            this.tlcLoginName.OptionsColumn.AllowEdit = false;
            this.tlcLoginName.OptionsColumn.AllowMove = false;
            this.tlcLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // tlcUserName
            // 
            resources.ApplyResources(this.tlcUserName, "tlcUserName");
            this.tlcUserName.FieldName = "USER_NAME";
            this.tlcUserName.Name = "tlcUserName";
            this.tlcUserName.OptionsColumn.AllowEdit = false;
            this.tlcUserName.OptionsColumn.AllowMove = false;
            this.tlcUserName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // xtlInvitees
            // 
            this.xtlInvitees.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            resources.ApplyResources(this.xtlInvitees, "xtlInvitees");
            this.xtlInvitees.Name = "xtlInvitees";
            this.xtlInvitees.OptionsMenu.EnableColumnMenu = false;
            this.xtlInvitees.OptionsMenu.EnableFooterMenu = false;
            this.xtlInvitees.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlInvitees.OptionsSelection.MultiSelect = true;
            this.xtlInvitees.OptionsView.ShowFocusedFrame = false;
            this.xtlInvitees.OptionsView.ShowRoot = false;
            this.xtlInvitees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricInvitees});
            this.xtlInvitees.DoubleClick += new System.EventHandler(this.xtlInvitees_DoubleClick);
            this.xtlInvitees.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtlInvitees_KeyDown);
            this.xtlInvitees.KeyUp += new System.Windows.Forms.KeyEventHandler(this.xtlInvitees_KeyUp);
            this.xtlInvitees.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlInvitees_MouseDown);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.ColumnEdit = this.ricInvitees;
            this.treeListColumn1.FieldName = "STATUS";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // ricInvitees
            // 
            resources.ApplyResources(this.ricInvitees, "ricInvitees");
            this.ricInvitees.Name = "ricInvitees";
            this.ricInvitees.ValueChecked = 1;
            this.ricInvitees.ValueUnchecked = 0;
            this.ricInvitees.CheckStateChanged += new System.EventHandler(this.ricInvitees_CheckStateChanged);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "LOGIN_NAME";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "USER_NAME";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsColumn.AllowMove = false;
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // xtlSPecialInvitees
            // 
            this.xtlSPecialInvitees.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6});
            resources.ApplyResources(this.xtlSPecialInvitees, "xtlSPecialInvitees");
            this.xtlSPecialInvitees.Name = "xtlSPecialInvitees";
            this.xtlSPecialInvitees.OptionsMenu.EnableColumnMenu = false;
            this.xtlSPecialInvitees.OptionsMenu.EnableFooterMenu = false;
            this.xtlSPecialInvitees.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSPecialInvitees.OptionsSelection.MultiSelect = true;
            this.xtlSPecialInvitees.OptionsView.ShowFocusedFrame = false;
            this.xtlSPecialInvitees.OptionsView.ShowRoot = false;
            this.xtlSPecialInvitees.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricSplInvitees});
            this.xtlSPecialInvitees.DoubleClick += new System.EventHandler(this.xtlSPecialInvitees_DoubleClick);
            this.xtlSPecialInvitees.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xtlSPecialInvitees_KeyDown);
            this.xtlSPecialInvitees.KeyUp += new System.Windows.Forms.KeyEventHandler(this.xtlSPecialInvitees_KeyUp);
            this.xtlSPecialInvitees.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtlSPecialInvitees_MouseDown);
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.ColumnEdit = this.ricSplInvitees;
            this.treeListColumn4.FieldName = "STATUS";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowMove = false;
            this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // ricSplInvitees
            // 
            resources.ApplyResources(this.ricSplInvitees, "ricSplInvitees");
            this.ricSplInvitees.Name = "ricSplInvitees";
            this.ricSplInvitees.ValueChecked = 1;
            this.ricSplInvitees.ValueUnchecked = 0;
            this.ricSplInvitees.CheckStateChanged += new System.EventHandler(this.ricSplInvitees_CheckStateChanged);
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "LOGIN_NAME";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMove = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "USER_NAME";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMove = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnCirculate
            // 
            resources.ApplyResources(this.btnCirculate, "btnCirculate");
            this.btnCirculate.Name = "btnCirculate";
            this.btnCirculate.UseVisualStyleBackColor = true;
            this.btnCirculate.Click += new System.EventHandler(this.btnCirculate_Click);
            // 
            // chkSelectAllSInvitees
            // 
            resources.ApplyResources(this.chkSelectAllSInvitees, "chkSelectAllSInvitees");
            this.chkSelectAllSInvitees.Checked = true;
            this.chkSelectAllSInvitees.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAllSInvitees.Name = "chkSelectAllSInvitees";
            this.chkSelectAllSInvitees.UseVisualStyleBackColor = true;
            this.chkSelectAllSInvitees.CheckedChanged += new System.EventHandler(this.chkSelectAllSInvitees_CheckedChanged);
            // 
            // chkSelectAllInvities
            // 
            resources.ApplyResources(this.chkSelectAllInvities, "chkSelectAllInvities");
            this.chkSelectAllInvities.Checked = true;
            this.chkSelectAllInvities.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAllInvities.Name = "chkSelectAllInvities";
            this.chkSelectAllInvities.UseVisualStyleBackColor = true;
            this.chkSelectAllInvities.CheckedChanged += new System.EventHandler(this.chkSelectAllInvities_CheckedChanged);
            // 
            // chkSelectAllPM
            // 
            resources.ApplyResources(this.chkSelectAllPM, "chkSelectAllPM");
            this.chkSelectAllPM.Checked = true;
            this.chkSelectAllPM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAllPM.Name = "chkSelectAllPM";
            this.chkSelectAllPM.UseVisualStyleBackColor = true;
            this.chkSelectAllPM.CheckedChanged += new System.EventHandler(this.chkSelectAllPM_CheckedChanged);
            // 
            // frmAttendees
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSelectAllSInvitees);
            this.Controls.Add(this.chkSelectAllInvities);
            this.Controls.Add(this.chkSelectAllPM);
            this.Controls.Add(this.btnCirculate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.xtlSPecialInvitees);
            this.Controls.Add(this.xtlInvitees);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSpecialInvitees);
            this.Controls.Add(this.btnPermenent);
            this.Controls.Add(this.btnInvitees);
            this.Controls.Add(this.xtlPermanent);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAttendees";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmAttendees_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlPermanent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricPermanant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlInvitees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricInvitees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSPecialInvitees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricSplInvitees)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion
        #region "Random"
        private System.Data.DataSet oDsPassPermanent = null;
        private string sMOMBoard = string.Empty;
        /// <summary>
        /// Kept apart from sBoard, which FillAttendees fills from the loaded rows; the permission
        /// checks in the add and circulate handlers read sBoard, not this property.
        /// </summary>
        public string Board
        {
            get
            {
                return this.sMOMBoard;
            }
            set
            {
                this.sMOMBoard = value;
            }
        }
        #region "Purpose"

        /// <summary>
        /// Passes oDsUsers to Get_SelectUsers and, if it returns 1 with at least one row in the
        /// first table, stamps each newly added row that has no MOM_ID yet as a ticked permanent
        /// member of this MOM. oDsUsers is a value parameter: if Get_SelectUsers hands back a
        /// different DataSet, the caller still holds the object it passed in, and only changes made
        /// to that object reach the caller.
        /// </summary>
        public void SelectPermanent(System.Data.DataSet oDsUsers)
        {
            int iRetVal = -1;
            string sErr = "";
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);
                iRetVal = oSearch.Get_SelectUsers(ref oDsUsers, ref sErr, false, null);

                // Any result other than 1 ends the method with nothing stamped; a message box
                // appears only when Get_SelectUsers put text into sErr.
                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    return;
                }

                if (oDsUsers == null)
                {
                    return;
                }

                if (oDsUsers.Tables.Count == 0)
                {
                    return;
                }

                if (oDsUsers.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in oDsUsers.Tables[0].Rows)
                {
                    // A row is stamped only if it is flagged 'A', compared trimmed and upper-cased
                    // so " a " also counts, and has a MOM_ID that is DBNull or blank. Rows already
                    // tied to a MOM keep the values they carry.
                    if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                    {
                        if (oRow["MOM_ID"] == System.DBNull.Value ||
                            oRow["MOM_ID"].ToString().Trim().Equals(""))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            // USER_TYPE 0 places the row in the permanent list and STATUS 1 shows
                            // it ticked there; IS_ADDED_FROM_BOARD 0 is written for every row
                            // picked by hand.
                            oRow["USER_TYPE"] = 0;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The logging call is wrapped in its own try so that a failure while logging
                // cannot escape the handler; the error text stays in a local variable.
                try{oTools.ErrorLog(e.ToString(),e.Message,"",this.Name,"MOM");}catch{}

                sErr = e.Message;
            }
        }

        /// <summary>
        /// Copies the permanent rows of roDsUsers into roDsPassPermanent when that DataSet has no
        /// table yet, runs Get_SelectUsers on it and stamps new 'A' rows as ticked permanent
        /// members. It then marks each 'A' row whose login already exists in roDsUsers as 'U' on
        /// both sides. A pass DataSet that already holds a table is used as it stands, and the
        /// fresh copy is discarded. Both arguments must be non-null and roDsUsers must have a first
        /// table; otherwise the exception is logged and the method returns.
        /// </summary>
        public void PassPermanent(ref System.Data.DataSet roDsUsers, ref System.Data.DataSet roDsPassPermanent)
        {
            int iRetVal = -1;
            string sErr = "";

            try
            {
                System.Data.DataTable dtPassPermanent = new DataTable();
                // The view keeps USER_TYPE 0 rows not flagged 'D', sorted by LOGIN_NAME. ToTable
                // gives a detached copy, so edits in the pass set reach roDsUsers only through the
                // login lookup in the final loop.
                System.Data.DataView dvPassPermanent = new DataView(roDsUsers.Tables[0], "USER_TYPE = 0 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                dtPassPermanent = dvPassPermanent.ToTable();

                if (roDsPassPermanent.Tables.Count == 0)
                {
                    roDsPassPermanent.Tables.Add(dtPassPermanent);
                    // Keying the new table on LOGIN_NAME lets it hold at most one row per login.
                    roDsPassPermanent.Tables[0].PrimaryKey = new DataColumn[] { roDsPassPermanent.Tables[0].Columns["LOGIN_NAME"] };
                }

                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);

                iRetVal = oSearch.Get_SelectUsers(ref roDsPassPermanent, ref sErr, false, null);

                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                    return;
                }

                if (roDsPassPermanent == null)
                {
                    return;
                }

                if (roDsPassPermanent.Tables.Count == 0)
                {
                    return;
                }

                if (roDsPassPermanent.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in roDsPassPermanent.Tables[0].Rows)
                {
                    if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                    {
                        if (oRow["MOM_ID"] == System.DBNull.Value ||
                            oRow["MOM_ID"].ToString().Trim().Equals(""))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            oRow["USER_TYPE"] = 0;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }

                // AcceptChanges commits the stamped values as the current row state; ROW_STATUS is
                // an ordinary data column, so the 'A' flags survive it and the Select below still
                // finds them.
                roDsPassPermanent.AcceptChanges();

                // Select returns an array snapshot, so setting ROW_STATUS to 'U' inside the loop
                // does not change which rows are visited. For example, if the pass set has 'A'
                // rows x and y and roDsUsers already holds x, then x becomes 'U' in both sets and
                // y stays 'A'.
                DataRow[] drroDsPassPermanent = roDsPassPermanent.Tables[0].Select("ROW_STATUS= 'A'");

                foreach (DataRow drPassPermanent in drroDsPassPermanent)
                {
                    DataRow[] dro = roDsUsers.Tables[0].Select("LOGIN_NAME = '" + drPassPermanent["LOGIN_NAME"].ToString() + "'");
                    if (dro.Length != 0)
                    {
                        dro[0]["ROW_STATUS"] = "U";
                        drPassPermanent["ROW_STATUS"] = "U";
                    }
                    roDsUsers.AcceptChanges();
                    roDsPassPermanent.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }

        /// <summary>
        /// Same first steps as PassPermanent for invitees (USER_TYPE 1). The non-deleted invitee
        /// rows of oDsUsers seed roDsPassInvitees when it has no table, Get_SelectUsers runs on it,
        /// and new 'A' rows without a MOM_ID are stamped as ticked invitees of this MOM.
        /// </summary>
        public void PassInvitees(ref System.Data.DataSet oDsUsers, ref System.Data.DataSet roDsPassInvitees)
        {
            int iRetVal = -1;
            string sErr = "";

            try
            {
                System.Data.DataTable dtPassInvitees = new DataTable();
                // The copy is sorted by login and is used only if the pass DataSet is still empty;
                // a pass set that already has a table keeps its own rows.
                System.Data.DataView dvAttendees = new DataView(oDsUsers.Tables[0], "USER_TYPE = 1 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                dtPassInvitees = dvAttendees.ToTable();

                if (roDsPassInvitees.Tables.Count == 0)
                {
                    roDsPassInvitees.Tables.Add(dtPassInvitees);
                    roDsPassInvitees.Tables[0].PrimaryKey = new DataColumn[] { roDsPassInvitees.Tables[0].Columns["LOGIN_NAME"] };
                }

                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);

                iRetVal = oSearch.Get_SelectUsers(ref roDsPassInvitees, ref sErr, false, null);

                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                if (roDsPassInvitees == null)
                {
                    return;
                }

                if (roDsPassInvitees.Tables.Count == 0)
                {
                    return;
                }

                if (roDsPassInvitees.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in roDsPassInvitees.Tables[0].Rows)
                {
                    if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                    {
                        if (oRow["MOM_ID"] == System.DBNull.Value ||
                            oRow["MOM_ID"].ToString().Trim().Equals(""))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            // USER_TYPE 1 routes the stamped row into the invitee list; STATUS 1
                            // makes it ticked.
                            oRow["USER_TYPE"] = 1;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }

                DataRow[] drroDsPassInvitees = roDsPassInvitees.Tables[0].Select("ROW_STATUS= 'A'");

                foreach (DataRow drPassPermanent in drroDsPassInvitees)
                {
                    DataRow[] dro = oDsUsers.Tables[0].Select("LOGIN_NAME = '" + drPassPermanent["LOGIN_NAME"].ToString() + "'");
                    if (dro.Length != 0)
                    {
                        if (drPassPermanent["ROW_STATUS"].ToString() != "A")
                        {
                            dro[0]["ROW_STATUS"] = "U";
                            drPassPermanent["ROW_STATUS"] = "U";
                        }
                    }
                    oDsUsers.AcceptChanges();
                    roDsPassInvitees.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }

        /// <summary>
        /// Same first steps for special invitees (USER_TYPE 2). The non-deleted special rows seed
        /// roDsPassSpecial when it has no table, Get_SelectUsers runs on it, and new 'A' rows
        /// without a MOM_ID are stamped as ticked special invitees of this MOM. The arguments must
        /// be non-null; an exception is logged and ends the method.
        /// </summary>
        public void PassSpecialInvitees(ref System.Data.DataSet roDsUsers, ref System.Data.DataSet roDsPassSpecial)
        {
            int iRetVal = -1;
            string sErr = "";

            try
            {
                System.Data.DataTable dtpassSpecial = new DataTable();
                System.Data.DataView dvSpecialInvitees = new DataView(roDsUsers.Tables[0], "USER_TYPE = 2 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                dtpassSpecial = dvSpecialInvitees.ToTable();

                if (roDsPassSpecial.Tables.Count == 0)
                {
                    roDsPassSpecial.Tables.Add(dtpassSpecial);
                    roDsPassSpecial.Tables[0].PrimaryKey = new DataColumn[] { roDsPassSpecial.Tables[0].Columns["LOGIN_NAME"] };
                }

                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);

                iRetVal = oSearch.Get_SelectUsers(ref roDsPassSpecial, ref sErr, false, null);

                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                if (roDsPassSpecial == null)
                {
                    return;
                }

                if (roDsPassSpecial.Tables.Count == 0)
                {
                    return;
                }

                if (roDsPassSpecial.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in roDsPassSpecial.Tables[0].Rows)
                {
                    if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                    {
                        if (oRow["MOM_ID"] == System.DBNull.Value ||
                            oRow["MOM_ID"].ToString().Trim().Equals(""))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            // USER_TYPE 2 routes the stamped row into the special-invitee list.
                            oRow["USER_TYPE"] = 2;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }

                DataRow[] drroDsPassSpecial = roDsPassSpecial.Tables[0].Select("ROW_STATUS= 'A'");

                foreach (DataRow drPassSpecial in drroDsPassSpecial)
                {
                    DataRow[] dro = roDsUsers.Tables[0].Select("LOGIN_NAME = '" + drPassSpecial["LOGIN_NAME"].ToString() + "'");
                    if (dro.Length != 0)
                    {
                        if (drPassSpecial["ROW_STATUS"] != "A")
                        {
                            dro[0]["ROW_STATUS"] = "U";
                            drPassSpecial["ROW_STATUS"] = "U";
                        }
                    }
                    roDsUsers.AcceptChanges();
                    roDsPassSpecial.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }

        #endregion
		#region "Select "
        /// <summary>
        /// Runs Get_SelectUsers on the given DataSet and stamps each row that has no MOM_ID and is
        /// flagged 'A' as a ticked invitee (USER_TYPE 1) of this MOM, then commits with
        /// AcceptChanges. The checks are made in the opposite order to SelectPermanent but pick the
        /// same rows. Like SelectPermanent, it takes the DataSet by value.
        /// </summary>
        public void SelectInvitees(System.Data.DataSet oDsUsers)
        {
            int iRetVal = -1;
            string sErr = "";
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);
                iRetVal = oSearch.Get_SelectUsers(ref oDsUsers, ref sErr, false, null);

                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                if (oDsUsers == null)
                {
                    return;
                }

                if (oDsUsers.Tables.Count == 0)
                {
                    return;
                }

                if (oDsUsers.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in oDsUsers.Tables[0].Rows)
                {
                    if (oRow["MOM_ID"] == System.DBNull.Value ||
                        oRow["MOM_ID"].ToString().Trim().Equals(""))
                    {
                        if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            oRow["USER_TYPE"] = 1;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }
                // AcceptChanges resets each row's DataRowState to Unchanged; the 'A' codes that
                // UpdateMuster reads live in the ROW_STATUS column and are not affected.
                oDsUsers.AcceptChanges();
            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }

        /// <summary>
        /// Same as SelectInvitees, except that stamped rows become special invitees (USER_TYPE 2).
        /// </summary>
        public void SelectSpecial(System.Data.DataSet oDsUsers)
        {
            int iRetVal = -1;
            string sErr = "";
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref this.oTools);
            iRetVal = oSearch.Get_SelectUsers(ref oDsUsers, ref sErr, false, null);

                if (iRetVal != 1)
                {
                    if (sErr != string.Empty && sErr.Length > 0)
                        MessageBox.Show(sErr, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                if (oDsUsers == null)
                {
                    return;
                }

                if (oDsUsers.Tables.Count == 0)
                {
                    return;
                }

                if (oDsUsers.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow oRow in oDsUsers.Tables[0].Rows)
                {
                    if (oRow["MOM_ID"] == System.DBNull.Value ||
                        oRow["MOM_ID"].ToString().Trim().Equals(""))
                    {
                        if (oRow["ROW_STATUS"].ToString().Trim().ToUpper().Equals("A"))
                        {
                            oRow["MOM_ID"] = this.iMOM_ID;
                            oRow["USER_TYPE"] = 2;
                            oRow["STATUS"] = 1;
                            oRow["IS_ADDED_FROM_BOARD"] = 0;
                        }
                    }
                }
                oDsUsers.AcceptChanges();
            }
            catch (Exception e)
            {
                try { this.oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }

		#endregion
        //Checking whether the application user is a convener
        #region "Convener"
        #region "Purpose"
        public int GetConvener(string vsBoard,ref System.Data.DataSet roDs,ref string rsErr)
        {
            // Returns 1 with roDs filled from BOARD_MSTR's convenor for the given board. It
            // returns GetData's own code when that is not 1, and -1 when GetData throws, in which
            // case rsErr holds the exception message and the error is logged.
            int iRetVal = -1;

            string[] ssStatement = new string[1];
            // A null board code is sent as an empty string. The code is passed through
            // oTools.CompileSQL before it is placed inside the N'...' literal.
            ssStatement[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + oTools.CompileSQL(vsBoard ?? string.Empty) + "'";
            
            try
            {
                iRetVal = oTools.GetData(this.oTools.Native, ssStatement, ref roDs, ref rsErr);

                if (iRetVal != 1)
                {
                    return iRetVal;
                }
            }
            catch (Exception e)
            {
                rsErr = e.Message;
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }
                return iRetVal;
            }

            iRetVal = 1;
            return iRetVal;

        }
        #endregion



        //#2224 check convenor
        public int CheckConvener(string vsBoard, ref System.Data.DataSet roDs, string sUser, ref string rsErr)
        {
            // Returns 0 when sUser is the board's convenor, compared trimmed and
            // case-insensitively. It returns -1 when the names differ, when the convenor is blank
            // or when no row came back, and returns GetData's code unchanged when that is not 1.
            // Success here is 0, not the 1 that GetConvener returns. Example: convenor " usr1 "
            // and sUser "USR1" give 0. There is no try block, so exceptions reach the caller.
            int iRetVal = -1;
            string[] ssStatement1 = new string[1];
            ssStatement1[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + oTools.CompileSQL(vsBoard ?? string.Empty) + "'";
            iRetVal = oTools.GetData(this.oTools.Native, ssStatement1, ref roDs, ref rsErr);
            if (iRetVal != 1)
            {
                return iRetVal;
            }
            else
            {
                if (roDs.Tables[0].Rows.Count > 0)
                {
                    if (roDs.Tables[0].Rows[0]["CONVENOR"].ToString().Trim() != "")
                    {
                        if (sUser.Trim().ToUpper() == roDs.Tables[0].Rows[0]["CONVENOR"].ToString().Trim().ToUpper())
                        {
                            return 0;
                        }

                    }
                    return -1;


                }
                else
                {
                    return -1;
                }
            }
        }


        /// <summary>
        /// Same contract as CheckConvener, applied to BOARD_MSTR.CHAIRMAN: 0 on a trimmed,
        /// case-insensitive match, -1 on a mismatch, a blank chairman or no row, and GetData's code
        /// when the query does not return 1. Exceptions are not caught here.
        /// </summary>
        public int CheckChairman(string vsBoard, ref System.Data.DataSet roDs, string sUser, ref string rsErr)
        {
            int iRetVal = -1;

            string[] ssStatement = new string[1];
            ssStatement[0] = "*, Select chairman From BOARD_MSTR Where BOARD_CODE =  N'" + oTools.CompileSQL(vsBoard ?? string.Empty) + "'";
            iRetVal = oTools.GetData(this.oTools.Native, ssStatement, ref roDs, ref rsErr);
            if (iRetVal != 1)
            {
                return iRetVal;
            }
            else
            {
                if (roDs.Tables[0].Rows.Count>0)
                {
                    if (roDs.Tables[0].Rows[0]["CHAIRMAN"].ToString().Trim() != "")
                    {
                        if (sUser.Trim().ToUpper() == roDs.Tables[0].Rows[0]["CHAIRMAN"].ToString().Trim().ToUpper())
                        {
                            return 0;
                        }

                    }
                    return -1;


                }
                else
                {
                    return -1;
                }
            }
        }
        #endregion
        #region "RefreshAttendees"
        /// <summary>
        /// Rebinds the three lists to live DataViews over the first table of oDsAttendees. The
        /// views split the rows by USER_TYPE 0, 1 and 2, hide rows flagged 'D' and sort by
        /// LOGIN_NAME. Because they are views rather than ToTable copies, ticks write straight into
        /// that table. oDs itself is not replaced, so the tick, select-all and save code still work
        /// on oDs whichever DataSet is shown.
        /// </summary>
        public void RefreshAttendees(System.Data.DataSet oDsAttendees)
        {
            string sErr = "";
            try
            {
                System.Data.DataView dvPermanent = new DataView(oDsAttendees.Tables[0], "USER_TYPE = 0 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                System.Data.DataView dvInvitees = new DataView(oDsAttendees.Tables[0], "USER_TYPE = 1 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                System.Data.DataView dvSpecialInvitees = new DataView(oDsAttendees.Tables[0], "USER_TYPE = 2 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                dvPermanent.AllowEdit = true;
                dvInvitees.AllowEdit = true;
                dvSpecialInvitees.AllowEdit = true;

                xtlPermanent.KeyFieldName = "LOGIN_NAMe";
                xtlPermanent.DataSource = dvPermanent;
                xtlInvitees.KeyFieldName = "LOGIN_NAMe";
                xtlInvitees.DataSource = dvInvitees;
                xtlSPecialInvitees.KeyFieldName = "LOGIN_NAMe";
                xtlSPecialInvitees.DataSource = dvSpecialInvitees;
            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
        }
        #endregion

		#endregion
        #region Member
        /// <summary>
        /// Shared by all three lists. KeyDown sets it while Shift alone is held, and it is cleared
        /// by any KeyUp or after a detail window closes; the double-click handlers open user
        /// details only while it is true.
        /// </summary>
        private bool bShift = false;
        private Shared.Tools oTools = null;
        /// <summary>
        /// Key of the MOM whose muster is shown; it goes into every query and into the MOM_ID of
        /// every row added in this form.
        /// </summary>
        private int iMOM_ID = 0;
        //#2224 - Purpose
        private string sPurpose = string.Empty;
        /// <summary>
        /// Stays -1 unless the four-argument constructor supplied a status.
        /// </summary>
        private int iMOMStat = -1;
        /// <summary>
        /// sConvenor, sChairman and sBoard are filled by FillAttendees from the first loaded row
        /// and gate the add and circulate handlers. They stay empty when the MOM has no muster
        /// rows. In that case the add buttons still work in update mode, because the board is
        /// blank, but in circulation mode they refuse.
        /// </summary>
        private string sConvenor = string.Empty;
        private string sChairman = string.Empty;
        private string sBoard = string.Empty;
        /// <summary>
        /// MOM_MASTER.MOM_REF_NO, used in the subject and body of the circulation mail.
        /// </summary>
        private string sMOMRefNo = string.Empty;
        #endregion
		#region "Nucleus Code"
		#region "Events"
		private void frmAttendees_Load(object sender, System.EventArgs e)
		{
			string sErr="";

			try
			{
				Shared.CWEIManager CWEIObj=null; 
				object objAnyObject=null;     

               CWEIObj=new Shared.CWEIManager(ref this.oTools);
               objAnyObject=this;

               string sInitialiseErr=string.Empty;

               // The result of Initialise is not checked, so loading goes on whatever it returns.
               if (CWEIObj.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref objAnyObject,ref sInitialiseErr) != 1)
               {
               }

				this.oTools.Localize(this, Shared.Enumerators.FormID.frmAttendees);
				this.FillAttendees();

				// This runs after FillAttendees and has the last word: in circulation mode Update
				// is off whatever the status, and in update mode Circulate is disabled as well as
				// hidden.
				if(this.sPurpose=="CIRCULATE")
					this.btnUpdate.Enabled=false;
				else
					this.btnCirculate.Enabled=false;

			}
			catch(Exception ex)
			{
				sErr=ex.Message;								
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
				sErr=oTools.GetMessage("",1200007,true);
			}

			// Localise sits outside the try block, so it runs even when loading failed.
			Localise();
		} 

		/// <summary>
		/// Lets the convenor or chairman edit the permanent members. The current permanent rows go
		/// to Get_SelectUsers, leaving out the convenor's and chairman's own; returned 'A' rows are
		/// added to oDs, 'D' rows are removed, and the list is rebound. Any exception, including
		/// the refusal thrown below, is logged and shown by the outer catch.
		/// </summary>
		private void btnPermenent_Click(object sender, System.EventArgs e)
		{
			int iRetVal=-1;
			string sMsg=string.Empty;

            WSecurity.CSecurity oSe = new WSecurity.CSecurity(ref oTools);
            Search.CommomSearch oSea = new Search.CommomSearch(ref oTools);
            System.Data.DataSet dsuser = new DataSet();
			try
			{

                // In circulation mode the user must be the convenor, compared case-insensitively,
                // or equal sChairman against the upper-cased login. In update mode the same test
                // applies only when the MOM has a board. Example: no board and the user is
                // neither, so the lists open; board "B1" and the user is neither, so message
                // M_6593 is thrown.
                if (this.sPurpose == "CIRCULATE")
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() &&  sChairman!=oTools.LoginName.ToUpper())
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6593"), 1200250, true);
                        throw new Exception(sMsg);
                    }

                }
                else
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6593"), 1200250, true);
                        throw new Exception(sMsg);
                    }
                }
		

                    try
                    {
                        bool bRetVal = false;
                        if (this.sPurpose == "CIRCULATE")
                        {
                            if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper())
                            {
                                bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                    WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                                if (!bRetVal)
                                {
                                    if (sMsg.Length > 0)
                                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127") + sMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    return;
                                }
                            }

                        }
                        else
                        {
                            if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                            {
                                bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                    WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                                if (!bRetVal)
                                {
                                    if (sMsg.Length > 0)
                                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127") + sMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                        catch { }

                        sMsg = ex.Message;
                    }
                // The filter stays on oDs' shared DefaultView until the next handler sets its own.
                // ToTable copies the visible rows, so dsuser shares no rows with oDs, and changes
                // Get_SelectUsers makes to it reach oDs only through the merge loop below.
                oDs.Tables[0].DefaultView.RowFilter = "USER_TYPE=0 AND LOGIN_NAME<>'" + this.sConvenor + "' AND LOGIN_NAME<>'" + this.sChairman + "'";
                dsuser.Tables.Add(this.oDs.Tables[0].DefaultView.ToTable());
                DataRow[] dro = null;
                iRetVal = oSea.Get_SelectUsers(ref dsuser, ref sMsg, false, null);
                // Only -1 counts as failure here; any other result, 0 included, goes on to merge
                // the returned rows.
                if (iRetVal!=-1)
                {
                    if (dsuser != null && dsuser.Tables.Count > 0)
                    {
                        foreach (DataRow row in dsuser.Tables[0].Rows)
                        {
                            // Every returned row is stamped as a ticked permanent member of this
                            // MOM, whatever its ROW_STATUS, before it is imported.
                            row["USER_TYPE"] = 0;
                            row["MOM_ID"] = iMOM_ID;
                            row["STATUS"] = 1;
                            row["IS_ADDED_FROM_BOARD"] = 0;

                            if (row["ROW_STATUS"].ToString() == "A")
                            {
                                // A row is imported only when no row with that login exists in oDs
                                // under any USER_TYPE, so a user who is already an invitee keeps
                                // that row and is not listed twice.
                                dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                                if (dro.Length == 0)
                                {
                                    // ImportRow copies the row with ROW_STATUS 'A', which later
                                    // makes UpdateMuster INSERT it.
                                    this.oDs.Tables[0].ImportRow(row);
                                    this.oDs.AcceptChanges();
                                }

                            }
                            else if (row["ROW_STATUS"].ToString() == "D")
                            {
                                // 'D' removes the user's row from oDs whatever its USER_TYPE;
                                // UpdateMuster then deletes the stored muster record because the
                                // login is no longer in oDs.
                                dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                                if (dro.Length > 0)
                                {
                                    this.oDs.Tables[0].Rows.Remove(dro[0]);
                                    this.oDs.AcceptChanges();
                                }
                            }
                        }
                        dro = null;
                        // The list is rebound to a copy of all permanent rows, so ticks made in it
                        // reach oDs only through ricPermanant_CheckStateChanged, which writes them
                        // by login.
                        this.oDs.Tables[0].DefaultView.RowFilter = "USER_TYPE=0";
                        System.Data.DataTable dtFillPermanent = this.oDs.Tables[0].DefaultView.ToTable();
                        if (dtFillPermanent!=null)
                        {
                            this.xtlPermanent.KeyFieldName = "LOGIN_NAMe";
                            this.xtlPermanent.DataSource = dtFillPermanent.DefaultView;
                        }

                    }
                }
			}
			catch(Exception ex)
			{
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
				
				if(ex.Message.Length>0)
					MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
                oSea = null;
                dsuser = null;
                oSe = null;
			}
		}
		/// <summary>
		/// Same permission test and merge as btnPermenent_Click, for USER_TYPE 1, with two
		/// differences. Nothing is filtered out of the table sent to Get_SelectUsers. After the
		/// merge, every invitee missing from the returned set is removed from oDs, so the selection
		/// result becomes the complete invitee list.
		/// </summary>
		private void btnInvitees_Click(object sender, System.EventArgs e)
		{
			string sMsg=string.Empty;
			int iRetVal=-1;
            WSecurity.CSecurity oSe = new WSecurity.CSecurity(ref this.oTools);
            Search.CommomSearch oSea = new Search.CommomSearch(ref this.oTools);
            System.Data.DataSet dsuser = new DataSet();
			try
			{
                if (this.sPurpose == "CIRCULATE")
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper())
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6593"), 1200250, true);
                        throw new Exception(sMsg);
                    }

                }
                else
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6593"), 1200250, true);
                        throw new Exception(sMsg);
                    }
                }
					bool bRetVal = false;
                    if (this.sPurpose == "CIRCULATE")
                    {
                        if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper())
                        {
                            bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                            if (!bRetVal)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127") + sMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return;
                            }
                        }
                    }
                    else
                    {
                        if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                        {
                            bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                            if (!bRetVal)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127")+sMsg,1200251,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return;
                            }
                        }
                    }
                // The USER_TYPE=1 filter set here stays on the DefaultView and is what the
                // difference step further down reads.
                oDs.Tables[0].DefaultView.RowFilter = "USER_TYPE=1";
                dsuser.Tables.Add(this.oDs.Tables[0].DefaultView.ToTable());
                iRetVal = oSea.Get_SelectUsers(ref dsuser, ref sMsg, false, null);


                // A result of -1 leaves oDs and the list unchanged.
                if (iRetVal==-1)
                    return;
                if (dsuser != null && dsuser.Tables.Count > 0)
                {
                    // ALREADY_EXIST lives only in dsuser. It is set for an 'A' row whose login is
                    // already in oDs, and the string "1" is converted to the int column.
                    dsuser.Tables[0].Columns.Add("ALREADY_EXIST", typeof(int));
                    dsuser.AcceptChanges();
                    DataRow[] dro = null;
                    foreach (DataRow row in dsuser.Tables[0].Rows)
                    {
                        row["USER_TYPE"] = 1;
                        row["MOM_ID"] = iMOM_ID;
                        row["STATUS"] = 1;
                        row["IS_ADDED_FROM_BOARD"] = 0;
                        if (row["ROW_STATUS"].ToString() == "A")
                        {
                            dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                            if (dro.Length == 0)
                            {
                                this.oDs.Tables[0].ImportRow(row);
                                this.oDs.AcceptChanges();
                            }
                            else
                            {
                                row["ALREADY_EXIST"] = "1";
                            }
                        }
                        else if (row["ROW_STATUS"].ToString() == "D")
                        {
                            dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                            if (dro.Length > 0)
                            {
                                this.oDs.Tables[0].Rows.Remove(dro[0]);
                                this.oDs.AcceptChanges();
                            }
                        }
                    }
                    try
                    {
                        // Logins in the current invitee view, which already includes the rows just
                        // imported, that appear nowhere in dsuser are collected. Example: oDs has
                        // invitees a, b and c, and dsuser returns a, c and d marked 'A'. d is
                        // imported, the view then shows a, b, c and d, the difference is b, and
                        // b's invitee row is deleted from oDs.
                        var diff =  oDs.Tables[0].DefaultView.ToTable().AsEnumerable().Select(a => new { LoginName = a["LOGIN_NAME"].ToString() }).Except(
                                dsuser.Tables[0].AsEnumerable().Select(b => new { LoginName = b["LOGIN_NAME"].ToString() }));
                        // Join turns the login difference back into DataRows. CopyToDataTable
                        // throws when the sequence is empty, and the empty catch absorbs that, so
                        // the case with nothing to remove ends here.
                        var table2 = oDs.Tables[0].DefaultView.ToTable().AsEnumerable().Join(diff, a => a["LOGIN_NAME"].ToString(), ab => ab.LoginName, (a, ab) => a).CopyToDataTable();
                        if (table2 != null && table2.Rows.Count > 0)
                        {
                            for (int i = 0; i < table2.Rows.Count; i++)
                            {
                                // Restricting the lookup to USER_TYPE 1 limits removal to invitee
                                // rows.
                                dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(table2.Rows[i]["LOGIN_NAME"].ToString()) + "' and USER_TYPE=1");
                                this.oDs.Tables[0].Rows.Remove(dro[0]);
                                this.oDs.AcceptChanges();
                            }
                        }
                    }
                    catch { }
                    dro = null;
                    // The list is rebound to a copy of the invitee rows; ticks reach oDs through
                    // ricInvitees_CheckStateChanged.
                    this.oDs.Tables[0].DefaultView.RowFilter = "USER_TYPE=1";
                    System.Data.DataTable dtFillInvitees = this.oDs.Tables[0].DefaultView.ToTable();
                    if (dtFillInvitees != null)
                    {
                        this.xtlInvitees.KeyFieldName = "LOGIN_NAMe";
                        this.xtlInvitees.DataSource = dtFillInvitees.DefaultView;
                    }

				}

			}
			catch(Exception ex)
			{
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
				
				if(ex.Message.Length>0)
					MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
                oSea = null;
                dsuser = null;
                oSe = null;
			}
		}
		/// <summary>
		/// Same flow as btnInvitees_Click for USER_TYPE 2, refusing with M_6594 and without the
		/// ALREADY_EXIST column. Special invitees missing from the selection result are removed
		/// from oDs, and the list is rebound to a copy of the remaining special rows.
		/// </summary>
		private void btnSpecialInvitees_Click(object sender, System.EventArgs e)
		{
			int iRetVal=-1;
			string sMsg=string.Empty;
            WSecurity.CSecurity oSe = new WSecurity.CSecurity(ref this.oTools);
            Search.CommomSearch oSea = new Search.CommomSearch(ref this.oTools);
            System.Data.DataSet dsuser = new DataSet();
			try
			{
                if (this.sPurpose == "CIRCULATE")
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper())
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6594"), 1200250, true);
                        throw new Exception(sMsg);
                    }
                }
                else
                {
                    if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6594"), 1200250, true);
                        throw new Exception(sMsg);
                    }
                }
					bool bRetVal = true;
                    if (this.sPurpose == "CIRCULATE")
                    {
                        if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper())
                        {
                            bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                            if (!bRetVal)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127") + sMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return;
                            }
                        }
                    }
                    else
                    {
                        if (this.sConvenor.ToUpper() != oTools.LoginName.ToUpper() && sChairman != oTools.LoginName.ToUpper() && this.sBoard!=string.Empty)
                        {
                            bRetVal = oSe.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                                WSecurity.CSecurity.SecurityAccess.DoFunction, ref sMsg);

                            if (!bRetVal)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1127") + sMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return;
                            }
                        }
                    }
                    oDs.Tables[0].DefaultView.RowFilter = "USER_TYPE=2";
                dsuser.Tables.Add(this.oDs.Tables[0].DefaultView.ToTable());
                iRetVal = oSea.Get_SelectUsers(ref dsuser, ref sMsg, false, null);
                // A result of -1 leaves oDs and the list unchanged.
                if (iRetVal == -1)
                    return;
                if (dsuser != null && dsuser.Tables.Count > 0)
                {
                    DataRow[] dro = null;
                    foreach (DataRow row in dsuser.Tables[0].Rows)
                    {

                        row["USER_TYPE"] = 2;
                        row["MOM_ID"] = iMOM_ID;
                        row["STATUS"] = 1;
                        row["IS_ADDED_FROM_BOARD"] = 0;
                        if (row["ROW_STATUS"].ToString() == "A")
                        {
                            dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                            if (dro.Length == 0)
                            {
                                this.oDs.Tables[0].ImportRow(row);
                                this.oDs.AcceptChanges();
                            }
                        }
                        else if (row["ROW_STATUS"].ToString() == "D")
                        {
                            dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(row["LOGIN_NAME"].ToString()) + "'");
                            if (dro.Length > 0)
                            {
                                this.oDs.Tables[0].Rows.Remove(dro[0]);
                                this.oDs.AcceptChanges();
                            }
                        }
                    }
                    try
                    {
                        // Same difference step as for invitees; the empty catch again covers the
                        // case with nothing to remove.
                        var diff = oDs.Tables[0].DefaultView.ToTable().AsEnumerable().Select(a => new { LoginName = a["LOGIN_NAME"].ToString() }).Except(
                                dsuser.Tables[0].AsEnumerable().Select(b => new { LoginName = b["LOGIN_NAME"].ToString() }));
                        var table2 = oDs.Tables[0].DefaultView.ToTable().AsEnumerable().Join(diff, a => a["LOGIN_NAME"].ToString(), ab => ab.LoginName, (a, ab) => a).CopyToDataTable();
                        if (table2 != null && table2.Rows.Count > 0)
                        {
                            for (int i = 0; i < table2.Rows.Count; i++)
                            {
                                dro = this.oDs.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(table2.Rows[i]["LOGIN_NAME"].ToString()) + "' and USER_TYPE=2");
                                this.oDs.Tables[0].Rows.Remove(dro[0]);
                                this.oDs.AcceptChanges();
                            }
                        }
                    }
                    catch { }
                    dro = null;
                    this.oDs.Tables[0].DefaultView.RowFilter="USER_TYPE=2";
                    System.Data.DataTable dtFillSpecial = this.oDs.Tables[0].DefaultView.ToTable();
                    if (dtFillSpecial != null)
                    {
                        this.xtlSPecialInvitees.KeyFieldName = "LOGIN_NAMe";
                        this.xtlSPecialInvitees.DataSource = dtFillSpecial.DefaultView;
                    }
				}

			}
			catch(Exception ex)
			{
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
				
				if(ex.Message.Length>0)
					MessageBox.Show(ex.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
                oSea = null;
                dsuser = null;
                oSe = null;
			}
		}
		/// <summary>
		/// Writes oDs' muster to MOM_MUSTER in two ExecuteSQL calls. The first updates STATUS for
		/// every row flagged 'U'. The second inserts every row flagged 'A' and then deletes this
		/// MOM's stored rows whose login no longer appears in oDs. If the first call fails, the
		/// second is not run. Exceptions are logged, not rethrown, and with bShowMsg true the
		/// finally block shows sErr.
		/// </summary>
		public void UpdateMuster(bool bShowMsg)
		{
            int iRetVal = -1;
            string sErr = "";

            string[] UpArray = null;
            string[] DaArray = null;
            string strQuery = string.Empty;
            System.Collections.ArrayList alQueryList = new System.Collections.ArrayList();
            System.Data.DataTable dt = null;
            System.Data.DataTable dt1 = null;
            string[] sbArray = null;
            string[] sbArray1 = null;

            try
            {
                // 'U' rows are those whose STATUS was changed by a tick or a select-all box. Rows
                // added in this session stay 'A' and are written by the INSERT instead.
                this.oDs.Tables[0].DefaultView.RowFilter = "ROW_STATUS='U'";
                dt1 = this.oDs.Tables[0].DefaultView.ToTable();
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    sbArray = new string[dt1.Rows.Count];
                    sbArray1 = new string[dt1.Rows.Count];
                    int iUp = 0;
                    foreach (System.Data.DataRow dr in dt1.Rows)
                    {
                        // Each UPDATE targets one login within one MOM, using the row's own MOM_ID
                        // and STATUS. Example: a row with STATUS 0 and MOM_ID 7 gives SET STATUS=0
                        // ... AND MOM_ID=7, with the login passed through CompileSQL.
                        sbArray[iUp] = "UPDATE MOM_MUSTER SET STATUS=" + dr["STATUS"] + " WHERE LOGIN_NAME= N'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString().Trim()) + "'" +
                            " AND  MOM_ID=" + dr["MOM_ID"] + " ";
                        iUp = iUp + 1;
                    }
                    iRetVal = this.oTools.ExecuteSQL(this.oTools.Native, sbArray, ref sbArray1
                    , ref sErr);
                    if (iRetVal != 1)
                    {
                        // A failed UPDATE batch replaces sErr with message M_5793 and returns
                        // before any INSERT or DELETE is attempted.
                        sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5793"), 1200001, true);
                        return;
                    }
                }

                this.oDs.Tables[0].DefaultView.RowFilter = "ROW_STATUS='A'";
                dt = this.oDs.Tables[0].DefaultView.ToTable();
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // Values are given by position (the form's iMOM_ID, login, USER_TYPE,
                        // STATUS, the literal 0 and an empty string), so the statement relies on
                        // MOM_MUSTER's columns being in this order.
                        strQuery = "INSERT INTO MOM_MUSTER VALUES (" + iMOM_ID + "," +
                        "  N'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString().Trim()) + "'," + dr["USER_TYPE"] + "," + dr["STATUS"] + "," + "" + "0" + "" + ",'')";

                        alQueryList.Add(strQuery);

                    }
                }

                string UsersWhere = string.Empty;
                this.oDs.Tables[0].DefaultView.RowFilter = "ROW_STATUS <>'AAA'";
                // The NOT IN list holds every row of the first table, including rows just queued
                // for INSERT. Example: the database holds u1, u2 and u3, while oDs holds u1, u3
                // and a new u4. u4 is inserted, then NOT IN ('u1','u3','u4') deletes u2, with each
                // login passed through CompileSQL.
                foreach (System.Data.DataRow dr in this.oDs.Tables[0].Rows)
                {
                    if (UsersWhere != "") UsersWhere += ",";
                    UsersWhere = UsersWhere + @"'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString().Trim()) + "'";
                }
                // The DELETE is queued after the INSERTs, so within the one batch new logins are
                // written first and are then covered by the NOT IN list.
                strQuery = "DELETE FROM MOM_MUSTER WHERE MOM_ID = " + iMOM_ID + " and LOGIN_NAME not in (" + UsersWhere + ")";
                alQueryList.Add(strQuery);
                UpArray = new string[alQueryList.Count];
                DaArray = new string[alQueryList.Count];
                alQueryList.CopyTo(UpArray);
                if (UpArray.Length > 0)
                {

                    iRetVal = this.oTools.ExecuteSQL(this.oTools.Native, UpArray, ref DaArray
                  , ref sErr);
                    if (iRetVal != 1)
                    {
                        sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5790"), 1200001, true);
                        return;
                    }
                    else if (iRetVal == 1)
                    {
                        // On success sErr holds the M_5401 text, which the finally block shows as
                        // the confirmation.
                        sErr = WMsg.MsgManager.GetMessage("M_5401");
                    }
                }



            }
            catch (Exception e)
            {
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = e.Message;
            }
            finally
            {
                if (bShowMsg)
                {
                    if (sErr != "")
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
		}

		/// <summary>
		/// UpdateMuster reports its own errors and returns normally, so the form closes after every
		/// save attempt.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
            string sErr = "";

            try
            {
                UpdateMuster(true);
                this.Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }

                sErr = ex.Message;
            }
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs three queries in one GetData call into oDs. Table 0 holds the muster rows joined
		/// with user, MOM and board data, each flagged 'O'; table 1 holds IS_CIRCULATED and
		/// MOM_REF_NO; table 2 holds the documents linked to this MOM. The method keys table 0 on
		/// LOGIN_NAME, sets buttons and check editors from the purpose and the MOM status, stores
		/// convenor, chairman and board, and binds the lists to live views. Errors are shown from
		/// the finally block.
		/// </summary>
		public void FillAttendees()
		{
			int iRetVal=-1;
			string sErr="";
			string []sSQL=new string[3];
			int iMOMStatus=-1;int iIsCir=-1;
			// The choice rests on iMOMStat from the constructor, not on the status read back from
			// MOM_MASTER. Above 2, the DISTINCT query takes convenor and chairman from BOARD_MSTR
			// alone and renames CONVENOR to CONVENER, so the later read finds the same column;
			// with no board both come back NULL.
			if(this.iMOMStat<=2)
			{
				// The first SELECT names the result columns, so the union exposes CONVENER, not
				// the CONVENOR alias of the third branch. Permanent rows take the board's convener
				// and chairman when those are set, and the MOM's own values otherwise. Invitee
				// rows do so only while MOMSTATUS is 0 and use the MOM's values after that. The
				// second branch takes the board chairman's own permanent muster row with the
				// board's values; UNION drops it as a duplicate of the first branch's row when
				// the board names its convener.
				sSQL[0]=@"*,select  MOM_MUSTER.MOM_ID, USER_MSTR.USER_NAME,USER_MSTR.LOGIN_NAME , MOM_MUSTER.USER_TYPE, 
                            MOM_MASTER.STATUS AS MOMSTATUS,MOM_MUSTER.IS_ADDED_FROM_BOARD,'O' AS ROW_STATUS, MOM_MASTER.BOARD_CODE,
                            --BOARD_MSTR.CONVENOR,
                            CASE ISNULL(BOARD_MSTR.CONVENOR, '') 
                                    WHEN '' THEN MOM_MASTER.CONVENER  
                                    ELSE BOARD_MSTR.CONVENOR
                            END AS CONVENER,
                            --BOARD_MSTR.CHAIRMAN,
                            CASE ISNULL(BOARD_MSTR.CHAIRMAN, '') 
                                    WHEN '' THEN MOM_MASTER.CHAIRMAN  
                                    ELSE BOARD_MSTR.CHAIRMAN
                            END AS CHAIRMAN,
                            MOM_MUSTER.STATUS FROM  MOM_MUSTER  INNER JOIN MOM_MASTER ON MOM_MUSTER.MOM_ID = MOM_MASTER.MOM_ID 
                            LEFT OUTER JOIN BOARD_MSTR ON MOM_MASTER.BOARD_CODE = BOARD_MSTR.BOARD_CODE  
                            INNER JOIN USER_MSTR ON MOM_MUSTER.LOGIN_NAME = USER_MSTR.LOGIN_NAME WHERE MOM_MUSTER.MOM_ID =" + iMOM_ID + @" and USER_TYPE =0
                            union 
                            select  MOM_MUSTER.MOM_ID, USER_MSTR.USER_NAME,USER_MSTR.LOGIN_NAME , MOM_MUSTER.USER_TYPE, MOM_MASTER.STATUS AS MOMSTATUS,
                            MOM_MUSTER.IS_ADDED_FROM_BOARD,'O' AS ROW_STATUS, MOM_MASTER.BOARD_CODE,BOARD_MSTR.CONVENOR,BOARD_MSTR.CHAIRMAN,MOM_MUSTER.STATUS FROM  MOM_MUSTER
                            INNER JOIN MOM_MASTER ON MOM_MUSTER.MOM_ID = MOM_MASTER.MOM_ID 
                            LEFT OUTER JOIN BOARD_MSTR ON MOM_MASTER.BOARD_CODE = BOARD_MSTR.BOARD_CODE  
                            INNER JOIN USER_MSTR ON BOARD_MSTR.CHAIRMAN = USER_MSTR.LOGIN_NAME WHERE MOM_MUSTER.MOM_ID =" + iMOM_ID + @" and USER_TYPE =0 and MOM_MUSTER.LOGIN_NAME = BOARD_MSTR.CHAIRMAN
                            union
                            SELECT MOM_MUSTER.MOM_ID, USER_MSTR.USER_NAME, MOM_MUSTER.LOGIN_NAME, MOM_MUSTER.USER_TYPE, MOM_MASTER.STATUS AS MOMSTATUS,
                            MOM_MUSTER.IS_ADDED_FROM_BOARD, 'O' AS ROW_STATUS, MOM_MASTER.BOARD_CODE,
                            CASE MOM_MASTER.STATUS WHEN 0 THEN  CASE ISNULL(BOARD_MSTR.CONVENOR,'') WHEN '' THEN MOM_MASTER.CONVENER ELSE BOARD_MSTR.CONVENOR END ELSE MOM_MASTER.CONVENER END AS  CONVENOR,
                            CASE MOM_MASTER.STATUS WHEN 0 THEN CASE ISNULL(BOARD_MSTR.CHAIRMAN,'') WHEN '' THEN MOM_MASTER.CHAIRMAN ELSE BOARD_MSTR.CHAIRMAN END ELSE MOM_MASTER.CHAIRMAN END AS  CHAIRMAN,
                            MOM_MUSTER.STATUS
                            FROM  MOM_MUSTER INNER JOIN
                            USER_MSTR ON MOM_MUSTER.LOGIN_NAME = USER_MSTR.LOGIN_NAME INNER JOIN
                            MOM_MASTER ON MOM_MUSTER.MOM_ID = MOM_MASTER.MOM_ID  LEFT OUTER JOIN
                            BOARD_MSTR ON MOM_MASTER.BOARD_CODE = BOARD_MSTR.BOARD_CODE
                            WHERE MOM_MUSTER.MOM_ID = " + iMOM_ID + " and USER_TYPE >0";
			}
			else
			{
				sSQL[0]= @"* ,select DISTINCT  MOM_MUSTER.MOM_ID, USER_MSTR.USER_NAME,USER_MSTR.LOGIN_NAME , MOM_MUSTER.USER_TYPE, MOM_MASTER.STATUS AS MOMSTATUS,
                MOM_MUSTER.IS_ADDED_FROM_BOARD,'O' AS ROW_STATUS, MOM_MASTER.BOARD_CODE,BOARD_MSTR.CONVENOR as CONVENER,BOARD_MSTR.CHAIRMAN,MOM_MUSTER.STATUS FROM  MOM_MUSTER  
                INNER JOIN MOM_MASTER ON MOM_MUSTER.MOM_ID = MOM_MASTER.MOM_ID LEFT OUTER JOIN BOARD_MSTR ON MOM_MASTER.BOARD_CODE = BOARD_MSTR.BOARD_CODE  
                INNER JOIN USER_MSTR ON MOM_MUSTER.LOGIN_NAME = USER_MSTR.LOGIN_NAME WHERE MOM_MUSTER.MOM_ID=  " + iMOM_ID;
			}

			// Table 1 supplies sMOMRefNo for the circulation mail.
			sSQL[1]="*,SELECT IS_CIRCULATED,MOM_REF_NO FROM MOM_MASTER WHERE MOM_ID = "+iMOM_ID ;
			// Table 2 lists documents linked to this MOM, with a NULL link type counted as 0.
			// btnCirculate_Click names their ORIGINAL_F_NAME values in the mail body.
			sSQL[2]="*,Select DOC_ID_ASSO as IDOC_ID,ASSO_INT_REV_NO as REVISION_NO,ORIGINAL_F_NAME From DOC_INFO_ASSO INNER JOIN FILE_INDEX "+
            " ON FILE_INDEX.FILE_ID = DOC_INFO_ASSO.FILE_ID where link_object_id="+this.iMOM_ID+" and ISNULL(link_object_type,0)="+(int)Shared.NucleusEnumerators.Nucleus_Objects.MOM+"" ;
			try
			{				
                oTools.Msg("Collecting Attendees list..");
				iRetVal=oTools.GetData(oTools.Native,sSQL,ref oDs,ref sErr);
				if(iRetVal!=1)
				{
					// On failure sErr is replaced by message M_5758, which the finally block
					// shows.
					sErr=oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5758"),1200006,true);
					return;
				}
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // LOGIN_NAME becomes the primary key only when rows came back, giving one row
                    // per login in the list that the add handlers merge into.
                    oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["LOGIN_NAME"] };
                    oDs.AcceptChanges();
                    // iMOMStatus stays -1 when no muster rows came back. That matches none of the
                    // locking statuses, so an empty MOM opens editable.
                    iMOMStatus=Convert.ToInt32(oDs.Tables[0].Rows[0]["MOMSTATUS"]);
                }
				if(oDs.Tables[1].Rows.Count>0)
				{
					iIsCir=Convert.ToInt32(oDs.Tables[1].Rows[0]["IS_CIRCULATED"].ToString());
					this.sMOMRefNo=oDs.Tables[1].Rows[0]["MOM_REF_NO"].ToString();
				}
               // #2224 - To check when purpose is circulate
                if (this.sPurpose == "CIRCULATE")
                {
                    // In circulation mode only Closed and Pending_Action lock the form;
                    // Closed_Single does not, unlike in update mode below.
                    if (iMOMStatus == (int)Shared.Enumerators.MOMGenStatus.Closed || iMOMStatus == (int)Shared.Enumerators.MOMGenStatus.Pending_Action)
                    {
                        this.btnPermenent.Enabled = false;
                        this.btnInvitees.Enabled = false;
                        this.btnSpecialInvitees.Enabled = false;
                        this.btnUpdate.Enabled = false;
                        this.ricPermanant.ReadOnly = true;
                        this.ricInvitees.ReadOnly = true;
                        this.ricSplInvitees.ReadOnly = true;
                        this.btnCirculate.Enabled = false;
                    }
                    else
                    {
                        this.btnPermenent.Enabled = true;
                        this.btnInvitees.Enabled = true;
                        this.btnSpecialInvitees.Enabled = true;
                        this.ricPermanant.ReadOnly = false;
                        this.ricInvitees.ReadOnly = false;
                        this.ricSplInvitees.ReadOnly = false;
                        this.btnCirculate.Visible = true;
                        this.btnCirculate.Enabled = true;
                    }
                    // Update stays off in circulation mode in both branches.
                    this.btnUpdate.Enabled = false;
                    this.btnCirculate.Visible = true;
                }
                else
                {
                    // In update mode Closed, Closed_Single and Pending_Action each make the lists
                    // read-only and disable the add and Update buttons.
                    if (iMOMStatus == (int)Shared.Enumerators.MOMGenStatus.Closed || iMOMStatus == (int)Shared.Enumerators.MOMGenStatus.Closed_Single || iMOMStatus == (int)Shared.Enumerators.MOMGenStatus.Pending_Action)
                    {
                        this.btnPermenent.Enabled = false;
                        this.btnInvitees.Enabled = false;
                        this.btnSpecialInvitees.Enabled = false;
                        this.btnUpdate.Enabled = false;
                        this.ricPermanant.ReadOnly = true;
                        this.ricInvitees.ReadOnly = true;
                        this.ricSplInvitees.ReadOnly = true;
                    }
                    else
                    {
                        this.btnPermenent.Enabled = true;
                        this.btnInvitees.Enabled = true;
                        this.btnSpecialInvitees.Enabled = true;
                        this.btnUpdate.Enabled = true;
                        this.ricPermanant.ReadOnly = false;
                        this.ricInvitees.ReadOnly = false;
                        this.ricSplInvitees.ReadOnly = false;
                    }
                    this.btnCirculate.Visible = false;
                }
				if(oDs!=null && oDs.Tables.Count>0 && oDs.Tables[0].Rows.Count>0)
				{
					// Only the first row is read, and a NULL value reads as an empty string. Under
					// the union query, permanent and invitee rows can compute CONVENER and
					// CHAIRMAN differently once MOMSTATUS is not 0, so the result depends on which
					// row comes first.
					this.sConvenor=oDs.Tables[0].Rows[0]["CONVENER"].ToString();
                    this.sChairman = oDs.Tables[0].Rows[0]["CHAIRMAN"].ToString();
					this.sBoard=oDs.Tables[0].Rows[0]["BOARD_CODE"].ToString();
				}
				
                // Live views, unlike the copies the add handlers bind later, so ticks made now
                // write straight into oDs.
                System.Data.DataView dvPermanent = new DataView(oDs.Tables[0], "USER_TYPE = 0 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                System.Data.DataView dvInvitees = new DataView(oDs.Tables[0], "USER_TYPE = 1 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
                System.Data.DataView dvSpecialInvitees = new DataView(oDs.Tables[0], "USER_TYPE = 2 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
				dvPermanent.AllowEdit=true;
				dvInvitees.AllowEdit=true;
				dvSpecialInvitees.AllowEdit=true;
				
				xtlPermanent.KeyFieldName ="LOGIN_NAMe";
				xtlPermanent.DataSource =dvPermanent;
				xtlInvitees.KeyFieldName ="LOGIN_NAMe";
				xtlInvitees.DataSource =dvInvitees;
				xtlSPecialInvitees.KeyFieldName ="LOGIN_NAMe";
				xtlSPecialInvitees.DataSource =dvSpecialInvitees;
			
			
			}

			catch (Exception e)
			{
                try { oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "MOM"); }
                catch { }

				sErr=e.Message;
			}
			finally
			{
				if(sErr!="")
				{
					MessageBox.Show(sErr,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
		}
		#region "Localisation"
        /// <summary>
        /// Hands the form to CGuiApi.CustomiseUI under the executing assembly's name. A result
        /// other than 1, or any exception, is ignored, so the form stays usable without the
        /// customisation.
        /// </summary>
        private void Localise()
        {
            Shared.CGuiApi GuiAPI = new Shared.CGuiApi();
            System.Windows.Forms.Form oFrm = null;
            string sMessage = string.Empty;

            try
            {
                oFrm = this;
                if (GuiAPI.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oFrm, ref sMessage
                ) != 1)
                    return;

            }

            catch
            {

            }
        }

		#endregion
		#endregion
		#endregion
		#endregion

/// <summary>
/// Handles a tick in the permanent list for the first selected node by inverting the STATUS it
/// holds when the event fires: 0 becomes 1 and 1 becomes 0. Unticking also clears the select-all
/// box. The new value goes into the bound node and into oDs' row for that login.
/// </summary>
private void ricPermanant_CheckStateChanged(object sender, EventArgs e)
{
    int intStatus = -1;
    string strLoginName = string.Empty;
    try
    {
        // With no node selected, the tick is not recorded in oDs.
        if (xtlPermanent.Selection.Count > 0)
        {
            if (Convert.ToInt32(xtlPermanent.Selection[0]["STATUS"]) == 0)
            {
                intStatus = 1;
            }
            else if (Convert.ToInt32(xtlPermanent.Selection[0]["STATUS"]) == 1)
            {
                intStatus = 0;
                try
                {
                    // The select-all handler is detached before the box is unticked, because its
                    // CheckedChanged would otherwise set STATUS 0 on every permanent member. The
                    // finally block reattaches it even if setting the state throws. Ticking a
                    // single row never re-ticks the box.
                    this.chkSelectAllPM.CheckedChanged -= new System.EventHandler(chkSelectAllPM_CheckedChanged);
                    this.chkSelectAllPM.CheckState = CheckState.Unchecked;
                }
                catch
                { }
                finally
                {
                    this.chkSelectAllPM.CheckedChanged += new System.EventHandler(chkSelectAllPM_CheckedChanged);
                }
            }
            xtlPermanent.Selection[0]["STATUS"] = intStatus;
            strLoginName = xtlPermanent.Selection[0]["LOGIN_NAME"].ToString();
            DataRow[] sRow;
            // The grid may be bound to a copy, so the change is also written into oDs by login.
            // 'U' makes UpdateMuster send an UPDATE for this login; an added row stays 'A' (INSERT).
            sRow = this.oDs.Tables[0].Select("LOGIN_NAME='" + strLoginName + "'");
            foreach (DataRow dr in sRow)
            {
                dr["STATUS"] = intStatus;
                if (dr["ROW_STATUS"].ToString() != "A") dr["ROW_STATUS"] = "U";
                this.oDs.AcceptChanges();
            }
        }

    }
    catch (Exception e1)
    {
        try { oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "MOM"); }
        catch { }

    }
}

//Checkbox edit event. Gets triggered after check has been changed
private void ricInvitees_CheckStateChanged(object sender, EventArgs e)
{
    // Same handling as ricPermanant_CheckStateChanged, for the invitee list and
    // chkSelectAllInvities. The oDs row for the login takes the new STATUS and becomes 'U' unless
    // it was added in this session ('A').
    int intStatus = -1;
    string strLoginName = string.Empty;
    try
    {
        if (xtlInvitees.Selection.Count > 0)
        {
            if (Convert.ToInt32(xtlInvitees.Selection[0]["STATUS"]) == 0)
            {
                intStatus = 1;
            }
            else if (Convert.ToInt32(xtlInvitees.Selection[0]["STATUS"]) == 1)
            {
                intStatus = 0;
                try
                {
                    this.chkSelectAllInvities.CheckedChanged -= new System.EventHandler(chkSelectAllInvities_CheckedChanged);
                    this.chkSelectAllInvities.CheckState = CheckState.Unchecked;
                }
                catch
                { }
                finally
                {
                    this.chkSelectAllInvities.CheckedChanged += new System.EventHandler(chkSelectAllInvities_CheckedChanged);
                }
            }
            xtlInvitees.Selection[0]["STATUS"] = intStatus;
            strLoginName = xtlInvitees.Selection[0]["LOGIN_NAME"].ToString();
            DataRow[] sRow;
            sRow = this.oDs.Tables[0].Select("LOGIN_NAME='" + strLoginName + "'");
            foreach (DataRow dr in sRow)
            {
                dr["STATUS"] = intStatus;
                if (dr["ROW_STATUS"].ToString() != "A") dr["ROW_STATUS"] = "U";
                this.oDs.AcceptChanges();
            }
        }

    }
    catch (Exception e1)
    {
        try { oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "MOM"); }
        catch { }

    }
}
private void ricSplInvitees_CheckStateChanged(object sender, EventArgs e)
{
    // Same handling for the special-invitee list and chkSelectAllSInvitees.
    int intStatus = -1;
    string strLoginName = string.Empty;
    try
    {
        if (xtlSPecialInvitees.Selection.Count > 0)
        {
            if (Convert.ToInt32(xtlSPecialInvitees.Selection[0]["STATUS"]) == 0)
            {
                intStatus = 1;
            }
            else if (Convert.ToInt32(xtlSPecialInvitees.Selection[0]["STATUS"]) == 1)
            {
                intStatus = 0;
                try
                {
                    this.chkSelectAllSInvitees.CheckedChanged -= new System.EventHandler(chkSelectAllSInvitees_CheckedChanged);
                    this.chkSelectAllSInvitees.CheckState = CheckState.Unchecked;
                }
                catch
                { }
                finally
                {
                    this.chkSelectAllSInvitees.CheckedChanged += new System.EventHandler(chkSelectAllSInvitees_CheckedChanged);
                }
            }
            xtlSPecialInvitees.Selection[0]["STATUS"] = intStatus;
            strLoginName = xtlSPecialInvitees.Selection[0]["LOGIN_NAME"].ToString();
            DataRow[] sRow;
            sRow = this.oDs.Tables[0].Select("LOGIN_NAME='" + strLoginName + "'");
            foreach (DataRow dr in sRow)
            {
                dr["STATUS"] = intStatus;
                if (dr["ROW_STATUS"].ToString() != "A") dr["ROW_STATUS"] = "U";
                this.oDs.AcceptChanges();
            }
        }

    }
    catch (Exception e1)
    {
        try { oTools.ErrorLog(e1.ToString(), e1.Message, "", this.Name, "MOM"); }
        catch { }

    }
}



/// <summary>
/// Filled by FillAttendees: table 0 is the muster that the add, tick, select-all, save and
/// circulate code work on, table 1 carries the circulation flag and reference, and table 2 the
/// linked documents. It is null until the form loads.
/// </summary>
System.Data.DataSet oDs = null;

System.Collections.ArrayList oArrLogin = new System.Collections.ArrayList();

//
// Required designer variable.
//
private System.Windows.Forms.Label label4;
private System.Windows.Forms.Label label2;
private System.Windows.Forms.Button btnSpecialInvitees;
private System.Windows.Forms.Button btnPermenent;
private System.Windows.Forms.Button btnInvitees;
private DevExpress.XtraTreeList.TreeList xtlPermanent;
private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelect;
private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLoginName;
private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUserName;
private System.Windows.Forms.Label label5;
private DevExpress.XtraTreeList.TreeList xtlInvitees;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
private DevExpress.XtraTreeList.TreeList xtlSPecialInvitees;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
private System.Windows.Forms.Button btnUpdate;
private System.Windows.Forms.Button btnClose;
private System.Windows.Forms.GroupBox groupBox1;
private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricPermanant;
private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricInvitees;
private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricSplInvitees;
private System.Windows.Forms.Button btnCirculate;
private System.Windows.Forms.CheckBox chkSelectAllSInvitees;
private System.Windows.Forms.CheckBox chkSelectAllInvities;
private System.Windows.Forms.CheckBox chkSelectAllPM;
private System.ComponentModel.IContainer components = null;

#region "xtlPermanent Handling"
/// <summary>
/// Opens the basic detail window for a user when the permanent list is Shift+double-clicked on a
/// login or user-name cell with exactly one node selected. Position, button and click count come
/// from oMEA, the last MouseDown seen on any of the three lists, because DoubleClick's EventArgs
/// carries no coordinates.
/// </summary>
private void xtlPermanent_DoubleClick(object sender, EventArgs e)
{

    try
    {
        // Nothing happens before the first mouse press on a list.
        if (this.oMEA == null) return;

        DevExpress.XtraTreeList.TreeListHitInfo hInfo;
        Point pt = new Point(oMEA.X, oMEA.Y);
        hInfo = xtlPermanent.CalcHitInfo(pt);
        // A click on a header, an empty area or any other part that is not a Cell opens nothing.
        if (hInfo == null) return; if (hInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell) return;

        if (xtlPermanent.Selection.Count != 1) return;


        // Clicks is 2 only when the stored MouseDown was the second press of a double-click, and
        // only the left button counts.
        if (oMEA.Clicks == 2 && oMEA.Button == System.Windows.Forms.MouseButtons.Left)
        {
            if (this.bShift == true)
            {
                if (hInfo.Column.FieldName == "LOGIN_NAME" || hInfo.Column.FieldName == "USER_NAME")
                {
                    string sLoginName = xtlPermanent.Selection[0]["LOGIN_NAME"].ToString();

                    Utilities.frmBasicDetails oFrmUserDetail = new Utilities.frmBasicDetails(ref oTools, sLoginName);
                    oFrmUserDetail.ShowDialog();

                    // bShift is cleared once the modal window closes, so a further detail window
                    // needs Shift pressed again.
                    bShift = false;
                }
            }
        }
    }
    catch { }
}

//#2224-Double clicking on the grid to display //Invitee details
private void xtlInvitees_DoubleClick(object sender, EventArgs e)
{
    // Same rules as xtlPermanent_DoubleClick, applied to the invitee list.
    try
    {
        if (this.oMEA == null) return;

        DevExpress.XtraTreeList.TreeListHitInfo hInfo;
        Point pt = new Point(oMEA.X, oMEA.Y);
        hInfo = xtlInvitees.CalcHitInfo(pt);
        if (hInfo == null) return; if (hInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell) return;

        if (xtlInvitees.Selection.Count != 1) return;


        if (oMEA.Clicks == 2 && oMEA.Button == System.Windows.Forms.MouseButtons.Left)
        {
            if (this.bShift == true)
            {
                if (hInfo.Column.FieldName == "LOGIN_NAME" || hInfo.Column.FieldName == "USER_NAME")
                {
                    string sLoginName = xtlInvitees.Selection[0]["LOGIN_NAME"].ToString();

                    Utilities.frmBasicDetails oFrmUserDetail = new Utilities.frmBasicDetails(ref oTools, sLoginName);
                    oFrmUserDetail.ShowDialog();

                    bShift = false;
                }
            }
        }
    }

    catch { }
}

private void xtlSPecialInvitees_DoubleClick(object sender, EventArgs e)
{
    // Same rules as xtlPermanent_DoubleClick, applied to the special-invitee list.
    try
    {
        if (this.oMEA == null) return;

        DevExpress.XtraTreeList.TreeListHitInfo hInfo;
        Point pt = new Point(oMEA.X, oMEA.Y);
        hInfo = xtlSPecialInvitees.CalcHitInfo(pt);
        if (hInfo == null) return; if (hInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell) return;

        if (xtlSPecialInvitees.Selection.Count != 1) return;


        if (oMEA.Clicks == 2 && oMEA.Button == System.Windows.Forms.MouseButtons.Left)
        {
            if (this.bShift == true)
            {
                if (hInfo.Column.FieldName == "LOGIN_NAME" || hInfo.Column.FieldName == "USER_NAME")
                {
                    string sLoginName = xtlSPecialInvitees.Selection[0]["LOGIN_NAME"].ToString();

                    Utilities.frmBasicDetails oFrmUserDetail = new Utilities.frmBasicDetails(ref oTools, sLoginName);
                    oFrmUserDetail.ShowDialog();

                    bShift = false;
                }
            }
        }
    }

    catch { }
}

private void xtlPermanent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        // Shift must be held without Alt or Ctrl: Ctrl+Shift or Alt+Shift, or any key without
        // Shift, sets bShift false.
        if (e.Alt == false && e.Control == false && e.Shift == true)
        {
            this.bShift = true;
        }
        else
        {
            this.bShift = false;
        }
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

private void xtlPermanent_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        // Any key release clears the flag, not only the release of Shift.
        this.bShift = false;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

#region "Shift key"

/// <summary>
/// Last MouseDown arguments from any of the three lists, kept for the DoubleClick handlers; null
/// until the first press.
/// </summary>
System.Windows.Forms.MouseEventArgs oMEA;

private void xtlPermanent_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
{
    try
    {
        oMEA = e;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }

}

#endregion
#region "Shift key" Invitees

private void xtlInvitees_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        // Same rule as xtlPermanent_KeyDown, setting the single bShift flag shared by the three
        // lists.
        if (e.Alt == false && e.Control == false && e.Shift == true)
        {
            bShift = true;
        }
        else
        {
            bShift = false;
        }
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

private void xtlSPecialInvitees_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        // Same rule again, for the special-invitee list.
        if (e.Alt == false && e.Control == false && e.Shift == true)
        {
            bShift = true;
        }
        else
        {
            bShift = false;

        }
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

//Releasing the Shift KeyXtlInvitees
private void xtlInvitees_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        bShift = false;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

//Releasing the Shift KeyXtlSPecialInvitees
private void xtlSPecialInvitees_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
{
    try
    {
        bShift = false;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }
}

private void xtlInvitees_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
{
    try
    {
        oMEA = e;
    }

    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }

}


private void xtlSPecialInvitees_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
{
    oMEA = e;
}
#endregion
#endregion
/// <summary>
/// Sets STATUS of every permanent member to the box's state and rebinds the grid to a live view of
/// oDs. Stored rows ('O') become 'U' so that UpdateMuster writes their STATUS. The
/// designer sets Checked before attaching this handler, so it does not run during construction,
/// when oDs is still null.
/// </summary>
private void chkSelectAllPM_CheckedChanged(object sender, EventArgs e)
{
    try
    {
        int iStatus = -1;
        if (chkSelectAllPM.Checked == true)
        {
            iStatus = 1;
        }
        else
        {
            iStatus = 0;
        }
        // Rows of other types are untouched, and rows already 'U' or 'A' keep their code while
        // taking the new STATUS. Example: the box is unticked with permanent rows u1 ('O', STATUS
        // 1) and u2 ('A', STATUS 1); both get STATUS 0, u1 becomes 'U' and u2 stays 'A', so u2's
        // INSERT carries 0.
        foreach (System.Data.DataRow oRowm in this.oDs.Tables[0].Rows)
        {
            if (Convert.ToInt32(oRowm["USER_TYPE"].ToString()) == 0)
            {
                oRowm["STATUS"] = iStatus;
                if (oRowm["ROW_STATUS"].ToString() == "O") oRowm["ROW_STATUS"] = "U";
            }
        }
        this.oDs.AcceptChanges();

        // A fresh live view replaces any copy an add handler bound, so the list shows oDs directly
        // again.
        System.Data.DataView dvPermanent = new DataView(oDs.Tables[0], "USER_TYPE = 0 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);
        xtlPermanent.KeyFieldName = "LOGIN_NAMe";
        xtlPermanent.DataSource = dvPermanent;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }

}
#region Attendee
/// <summary>
/// Applies the box state as STATUS to every invitee row (USER_TYPE 1) in oDs and flags loaded rows
/// 'U' so UpdateMuster writes them. It then rebinds xtlInvitees to a live view.
/// ricInvitees_CheckStateChanged detaches this handler before unticking the box, so clearing it
/// from a single row leaves the other invitees' ticks alone.
/// </summary>
private void chkSelectAllInvities_CheckedChanged(object sender, EventArgs e)
{
    try
    {
        int iStatus = -1;
        if (chkSelectAllInvities.Checked == true)
        {
            iStatus = 1;
        }
        else
        {
            iStatus = 0;
        }
        foreach (System.Data.DataRow oRowm in this.oDs.Tables[0].Rows)
        {
            if (Convert.ToInt32(oRowm["USER_TYPE"].ToString()) == 1)
            {
                oRowm["STATUS"] = iStatus;
                if (oRowm["ROW_STATUS"].ToString() == "O") oRowm["ROW_STATUS"] = "U";
            }
        }
        this.oDs.AcceptChanges();
        System.Data.DataView dvInvitees = new DataView(oDs.Tables[0], "USER_TYPE = 1 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);

        xtlInvitees.KeyFieldName = "LOGIN_NAMe";
        xtlInvitees.DataSource = dvInvitees;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }

}
#endregion
#region special
/// <summary>
/// Same as the invitee box for special invitees (USER_TYPE 2): every special row takes the box
/// state as STATUS, loaded rows become 'U', and xtlSPecialInvitees is rebound to a live view of
/// oDs.
/// </summary>
private void chkSelectAllSInvitees_CheckedChanged(object sender, EventArgs e)
{
    try
    {
        int iStatus = -1;
        if (chkSelectAllSInvitees.Checked == true)
        {
            iStatus = 1;
        }
        else
        {
            iStatus = 0;
        }
        foreach (System.Data.DataRow oRowm in this.oDs.Tables[0].Rows)
        {
            if (Convert.ToInt32(oRowm["USER_TYPE"].ToString()) == 2)
            {
                oRowm["STATUS"] = iStatus;
                if (oRowm["ROW_STATUS"].ToString() == "O") oRowm["ROW_STATUS"] = "U";
            }
        }
        this.oDs.AcceptChanges();
        System.Data.DataView dvSpecialInvitees = new DataView(oDs.Tables[0], "USER_TYPE = 2 and ROW_STATUS <>'D'", "LOGIN_NAME", DataViewRowState.CurrentRows);

        xtlSPecialInvitees.KeyFieldName = "LOGIN_NAMe";
        xtlSPecialInvitees.DataSource = dvSpecialInvitees;
    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }
    }

}
#endregion
//#2224-To Circulate the MOM
private void btnCirculate_Click(object sender, EventArgs e)
{
    // Mails the MOM to every attendee ticked in oDs (STATUS 1), with the documents linked to it,
    // after a permission check and a Yes/No confirmation. It then stamps MOM_MASTER as circulated
    // with the login user and the server date, and closes the form. Nothing happens unless the
    // form was opened for CIRCULATE. Exceptions, including a failed document lookup or server-date
    // read, are logged and shown as a warning.
    WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref this.oTools);
    string sErr = "";
    int iRetVal = -1;
    try
    {
        if (this.sPurpose != "CIRCULATE") return;

        // With a board set, a user who is neither chairman nor convenor is refused with M_2271,
        // and a convenor who is not the chairman passes without a security call. The chairman, or
        // anyone when there is no board, must pass SM_CheckSecurity. Example: board "B1" and a
        // user who is convenor only go straight to the confirmation.
        if (this.sChairman != oTools.LoginName.ToUpper() && sBoard!=string.Empty)
        {
            if (this.sConvenor != oTools.LoginName.ToUpper() && sBoard!=string.Empty)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_2271"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }
        else
        {
            try
            {
                bool bRetVal = true;

                bRetVal = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName,
                    WSecurity.CSecurity.SecurityAccess.DoFunction, ref sErr);

                if (!bRetVal)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1184") + sErr, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    sErr = string.Empty;
                    return;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnCirculate_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        System.Data.DataSet dsForEmail = new System.Data.DataSet();

        oDs.Tables[0].DefaultView.RowFilter = "STATUS=1";
        dsForEmail.Tables.Add(oDs.Tables[0].DefaultView.ToTable());

        // Answering No stops here, with nothing sent or stored.
        if (MessageBox.Show(WMsg.MsgManager.GetMessage("M_738"), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            return;


        System.Data.DataSet dsMsgToSend = new System.Data.DataSet();
        System.Data.DataSet dsMsgFilToSend = new System.Data.DataSet();
        System.Data.DataRow drMsgToSend = null;
        System.Data.DataTable dtMsgFilToSend = null;

        string sFileNames = string.Empty;

        // dsMsgFilToSend gets one row per recipient, keyed on LOGIN_NAME, holding that recipient's
        // body and subject.
        dsMsgFilToSend.Tables.Add();
        dsMsgFilToSend.AcceptChanges();
        dsMsgFilToSend.Tables[0].Columns.Add("LOGIN_NAME", typeof(string));
        dsMsgFilToSend.Tables[0].Columns.Add("MESSAGE", typeof(string));
        dsMsgFilToSend.Tables[0].Columns.Add("SUBJECT", typeof(string));
        dsMsgFilToSend.AcceptChanges();
        dsMsgFilToSend.Tables[0].PrimaryKey = new DataColumn[] { dsMsgFilToSend.Tables[0].Columns["LOGIN_NAME"] };

        // The filter picks ticked attendees of all three types at once.
        this.oDs.Tables[0].DefaultView.RowFilter = "STATUS=1 ";
        string sMsg = string.Empty;
        dsMsgToSend.Tables.Add(oDs.Tables[0].DefaultView.ToTable());

        // Table 2 from FillAttendees supplies the file names, each passed through CompileSQL and
        // joined by a comma and a line break. Example: reference R1 with files a.pdf and b.doc
        // gives the circulated-with-attachments line, a blank line, "a.pdf," and "b.doc" on their
        // own lines, a blank line, then the request for comments.
        if (this.oDs != null && this.oDs.Tables.Count > 2 && this.oDs.Tables[2].Rows.Count > 0)
        {
            foreach (System.Data.DataRow dr in oDs.Tables[2].Rows)
            {
                if (sFileNames != "") sFileNames += ",\n";
                sFileNames += oTools.CompileSQL(dr["ORIGINAL_F_NAME"].ToString());
            }
            sMsg = "MOM - " + this.sMOMRefNo + " is circulated with attachments:" +
             "\n\n" + sFileNames + "\n\n Please get back with your comments.";
        }
        else
        {
            sMsg = "MOM - " + this.sMOMRefNo + " is circulated. Please get back with your comments.";
        }
        foreach (System.Data.DataRow dr in dsMsgToSend.Tables[0].Rows)
        {

            if (dr["STATUS"] != System.DBNull.Value &&
                Convert.ToInt32(dr["STATUS"].ToString()) == 1)
            {
                // A login that already has a message row is skipped, so a user listed twice gets
                // one mail and the LOGIN_NAME key is never violated.
                if (dsMsgFilToSend != null && dsMsgFilToSend.Tables.Count > 0 &&
                    dsMsgFilToSend.Tables[0].Rows.Count > 0)
                {
                    dsMsgFilToSend.Tables[0].DefaultView.RowFilter = "LOGIN_NAME ='" + dr["LOGIN_NAME"] + "'";
                    dtMsgFilToSend = dsMsgFilToSend.Tables[0].DefaultView.ToTable();
                    if (dtMsgFilToSend != null && dtMsgFilToSend.Rows.Count > 0)
                    {
                        continue;
                    }
                }
                // Each recipient gets the same body and the subject "MOM - <reference> is
                // circulated."
                drMsgToSend = dsMsgFilToSend.Tables[0].NewRow();
                drMsgToSend["LOGIN_NAME"] = dr["LOGIN_NAME"];
                drMsgToSend["MESSAGE"] = sMsg;
                drMsgToSend["SUBJECT"] = "MOM - " + this.sMOMRefNo + " is circulated.";
                dsMsgFilToSend.Tables[0].Rows.Add(drMsgToSend);
                dsMsgFilToSend.AcceptChanges();
            }

        }
        if (dsMsgFilToSend != null && dsMsgFilToSend.Tables.Count > 0 && dsMsgFilToSend.Tables[0].Rows.Count > 0)
        {
            System.Data.DataSet dsFiles = new System.Data.DataSet();
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref this.oTools);
            // A negative result from Get_Associated aborts circulation with its error text before
            // any mail is sent.
            if (oDocTools.Get_Associated((int)Shared.Enumerators.DocumentTypes.MOM, (int)Shared.NucleusEnumerators.Nucleus_Objects.MOM, iMOM_ID, -1, -1, ref dsFiles, ref sErr) < 0)
                throw new Exception(sErr);

            if (dsFiles != null && dsFiles.Tables.Count > 0 && dsFiles.Tables[0].Rows.Count > 0)
            {
                // The columns are renamed to IDOC_ID and REVISION_NO, the names used by the
                // document query in FillAttendees, before the set is passed to SendMail.
                dsFiles.Tables[0].Columns["DOC_ID_ASSO"].ColumnName = "IDOC_ID";
                dsFiles.Tables[0].Columns["ASSO_INT_REV_NO"].ColumnName = "REVISION_NO";
                dsFiles.AcceptChanges();
            }
            Utilities.MailTools oMail = new Utilities.MailTools(ref this.oTools);
            WBizLogics.CUtilities_Mail oMailSend = new WBizLogics.CUtilities_Mail(ref oTools);
            string strSubject = string.Empty;
            strSubject = "MOM - " + this.sMOMRefNo + " is circulated.";

            DataSet dsMsgforExternalMail = new DataSet();
            DataRow drMsgforExternalMail = null;
            DataTable dtMsgforExternalMail = new System.Data.DataTable();
            dtMsgforExternalMail.Columns.Add("LOGIN_NAME", typeof(string));
            dtMsgforExternalMail.Columns.Add("CC", typeof(int));
            dtMsgforExternalMail.Columns.Add("EXT_MAIL_ID", typeof(int));
            dtMsgforExternalMail.AcceptChanges();
            dsMsgforExternalMail.Tables.Add(dtMsgforExternalMail);

            // Each recipient is listed by login, with CC and EXT_MAIL_ID both set to 0.
            foreach (System.Data.DataRow draa in dsMsgFilToSend.Tables[0].Rows)
            {
                drMsgforExternalMail = dsMsgforExternalMail.Tables[0].NewRow();
                drMsgforExternalMail["LOGIN_NAME"] = draa["LOGIN_NAME"].ToString();
                drMsgforExternalMail["CC"] = 0;
                drMsgforExternalMail["EXT_MAIL_ID"] = 0;
                dsMsgforExternalMail.Tables[0].Rows.Add(drMsgforExternalMail);
            }
            dsMsgforExternalMail.AcceptChanges();

            iRetVal = oMail.SendMail(this.oTools.LoginName, dsMsgforExternalMail, strSubject, sMsg, dsFiles, 0
                , Shared.NucleusEnumerators.Nucleus_Objects.MOM.ToString(), iMOM_ID, Shared.Enumerators.Mail.ExternalMailList.MOM, ref sErr);

            // Whether to go on is decided by sErr being empty after SendMail; if it holds any
            // text, MOM_MASTER is left unchanged.
            if (sErr == "")
            {
                string[] sUpdSQL = new string[1];
                string[] sArrOutput = new string[1];
                iRetVal = -1;
                int iIsCirc = (int)Shared.Enumerators.CirculateStatus.Circulated;
                string sCircDate = string.Empty;
                string sServDate = string.Empty;
                //Updating MOM master about circulation.
                if (this.iMOMStat == (int)Shared.Enumerators.MOMGenStatus.Open)
                {
                    iIsCirc = (int)Shared.Enumerators.CirculateStatus.Circulated;
                }
                // The circulation date comes from the server. A GetDate result of 0 or less throws
                // after the mails have gone out, and the outer catch reports it.
                iRetVal = this.oTools.GetDate(ref sServDate, ref sErr);
                if (iRetVal > 0)
                {
                    sCircDate = sServDate;
                }
                else
                {
                    throw new Exception("Failed to get server date.");
                }
                // IS_CIRCULATED is written as CirculateStatus.Circulated whatever iMOMStat holds,
                // CIRCULATED_BY as the login user and CIRCULATED_ON as the server date string, all
                // for this MOM_ID.
                sUpdSQL[0] = "Update MOM_MASTER set IS_CIRCULATED =  N'" + iIsCirc + "' " +
                    ", CIRCULATED_BY ='" + oTools.CompileSQL(oTools.LoginName) + "' , CIRCULATED_ON=  N'" + sCircDate + "' where MOM_ID=" + iMOM_ID + "";
                iRetVal = oTools.ExecuteSQL(oTools.Native, sUpdSQL, ref sArrOutput, ref sErr);
                if (iRetVal == 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2002"), oTools.ApplicationName,
             MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On a successful update the form closes itself. If the update fails, no
                    // message is shown.
                    Close();
                }
            }

        }

    }
    catch (Exception ex)
    {
        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
        catch { }

        MessageBox.Show(ex.Message, oTools.ApplicationName,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}


}
}
