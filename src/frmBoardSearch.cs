/*
 * Shows a list of boards in a tree list and lets the user pick one, or tick several when the
 * object type is DCR. The constructor stores the shared Tools object, an object type string and an
 * object id. The Load handler uses the type to reach a work order, either directly, through a
 * document, a task, or a change request or notice's main document, and binds that order's boards
 * to the list with an integer CHK column added. Boards placed in oDtSelctedBrd before the form
 * loads come up ticked. On Select, DCR mode copies the ticked rows into oDtSel and hides the form.
 * Other modes look up the next serial number for the order and board, build a reference from order
 * number, board code and serial, raise FireEvent and close.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Shared;
using WMsg;
using Utilities;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Data; 
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace MOM
{
	/// <summary>
	/// Board picker dialog. The caller sets oDtSelctedBrd before showing the form, subscribes to
	/// FireEvent, and afterwards reads oDtSel, BOARD_CODE, BOARD_DESC or the string DialogResult.
	/// </summary>
	public class frmBoardSearch : System.Windows.Forms.Form
    {
        #region Variable Declaration
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBoardCode;
		private System.Windows.Forms.TextBox txtDescription;
        private DevExpress.XtraTreeList.TreeList xtlBoard;
        /// <summary>
        /// Shared tools object supplied by the caller. Load, Select and every error handler use it
        /// for data access, messages, SQL escaping and error logging.
        /// </summary>
        Shared.Tools oTools ;
        /// <summary>
        /// Chooses the Load branch: DOCUMENT, TASK, PROJECT, CR, DCR, CN or OTHERS, matched after
        /// ToUpper. Any other value loads nothing into the list.
        /// </summary>
        private string sObject=""; 
        /// <summary>
        /// Meaning depends on sObject. It is a document id for DOCUMENT, a task id for TASK, the
        /// order id itself for PROJECT, and a change request or change notice id for CR and CN.
        /// Only the three-argument constructor sets it; otherwise it stays 0.
        /// </summary>
        private int iObjectId=0;
        private string sMOMRefNo="";
        /// <summary>
        /// Filled in Load from the ORDER_NO of the order details and used as the first part of
        /// sMOMRefNo. If the lookup is skipped or fails, it stays empty.
        /// </summary>
        private string sOrderNumber="";
        private string sBoardCode="";
        private int iOrderId = 0;
        /// <summary>
        /// Next serial number for the order and board, returned by Get_NextSerialNo. It becomes the
        /// last part of sMOMRefNo.
        /// </summary>
        private int iNextSl=0;
        private string sTag="";
        /// <summary>
        /// Board table bound to xtlBoard. Load fills it and btnSelect_Click reads its CHK column
        /// and clones its schema, so Select depends on Load having filled it.
        /// </summary>
        private DataSet oDsBoardAssigned = null;
        /// <summary>
        /// Output for DCR mode. btnSelect_Click recreates it with the bound table's columns and
        /// imports every row whose CHK is 1.
        /// </summary>
        public DataTable oDtSel = new DataTable();
        public int iCanDoubleClick = 0;

        private DevExpress.XtraTreeList.Columns.TreeListColumn clmBoardCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmDescriptoin;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiSelect;
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Picks which change object table GetMainDocumentFromChangeManagement queries. DCN uses
        /// DCN_OBJECTS and DCR uses CR_OBJECTS.
        /// </summary>
        public enum ECHANGE_OBJECT_TYPE
        {
            DCN = 0, DCR = 1
        }

        #region Properties

        /// <summary>
        /// Backed by sBrdCode. btnClose_Click resets it to empty, so a cancelled dialog reports no
        /// board.
        /// </summary>
        public string BOARD_CODE
        {
            get { return sBrdCode; }
            set { sBrdCode = value; }
        }

        public string BOARD_DESC
        {
            get { return sBrdDesc; }
            set { sBrdDesc = value; }
        }

        /// <summary>
        /// This string property hides the inherited Form.DialogResult. Code holding a
        /// frmBoardSearch reference reads sResult ("Yes" after a selection, "Cancel" after Close),
        /// while code holding a plain Form reference sees the WinForms enum value.
        /// </summary>
        public string DialogResult
        {
            get { return sResult; }
            set { sResult = value; }
        }
        #endregion

        #region Variable Declaration
        
        private string sBrdCode = string.Empty;
        private string sBrdDesc = string.Empty;
        private string sResult = string.Empty;
        /// <summary>
        /// Input set by the caller before Load. Each BOARD_CODE in it is ticked in the list when
        /// the form loads, if the loaded table has BOARD_CODE and CHK columns.
        /// </summary>
        public DataTable oDtSelctedBrd = new DataTable();
        #endregion

        #region FireEventArgs
        /// <summary>
        /// Carries the chosen board to FireEvent subscribers: code, description, the generated
        /// reference and a tag that btnSelect_Click sets to the board code.
        /// </summary>
        public class FireEventArgs : System.EventArgs
        {
            //---------------------------------
            // Procedure:    FireEventArgs
            // Date:        11 Oct 2008
            // Description:  This class will be used for firing events
            // Returns:         
            //---------------------------------
            public string sVBoardCode = "";
            public string svDesc = "";
            public string svMomRef = "";
            public string svRefTag = "";

            /// <summary>
            /// Stores the four values in the order given; the field names mirror the parameters.
            /// </summary>
            public FireEventArgs(string sBOardCode, string sDesc, string sMomRef, string sRefTag)
            {
                sVBoardCode = sBOardCode;
                svDesc = sDesc;
                svMomRef = sMomRef;
                svRefTag = sRefTag;
            }
        }
        #endregion
        /// <summary>
        /// Handler signature for FireEvent, receiving this form as sender.
        /// </summary>
        public delegate void FireEventHandler(object sender, FireEventArgs fe);
        /// <summary>
        /// Raised once by btnSelect_Click for non-DCR selections, and only when the serial number
        /// lookup succeeds and a handler is attached.
        /// </summary>
        public event FireEventHandler FireEvent;

        #region constructor

        public frmBoardSearch()
		{
			InitializeComponent();
		}


        /// <summary>
        /// The only constructor that records an object id, so DOCUMENT, TASK, CR and CN lookups
        /// need it. The Tools object is taken by ref but only the reference is kept.
        /// </summary>
        public frmBoardSearch(string vsoBjectType, int viObjectId, ref Shared.Tools roTools)
        {
            InitializeComponent();

            oTools = roTools;

            sObject=vsoBjectType;
            iObjectId=viObjectId;
        }

        /// <summary>
        /// Stores the object type without an id, leaving iObjectId at 0. With DOCUMENT this skips
        /// the work order lookup.
        /// </summary>
        public frmBoardSearch(ref Shared.Tools roTools, string vsoBjectType)
        {
           
            oTools = roTools;

            sObject = vsoBjectType;

            InitializeComponent();

        }

        /// <summary>
        /// Leaves sObject empty, so the Load switch matches no case and the list stays unbound.
        /// </summary>
        public frmBoardSearch(ref Shared.Tools roTools)
        {

            oTools = roTools;



            InitializeComponent();

        }
        #endregion

        /// <summary>
        /// Releases the designer component container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. The CHK column uses a check editor that writes 1 when ticked and 0
		/// when cleared, matching the integer CHK column Load adds, so Select("CHK=1") finds ticked
		/// rows. The list starts read-only with multi-select on.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBoardSearch));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtBoardCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.xtlBoard = new DevExpress.XtraTreeList.TreeList();
            this.tcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rpiSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.clmBoardCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmDescriptoin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBoard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.txtBoardCode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            // 
            // txtBoardCode
            // 
            resources.ApplyResources(this.txtBoardCode, "txtBoardCode");
            this.txtBoardCode.Name = "txtBoardCode";
            this.txtBoardCode.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            // 
            // btnSelect
            // 
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // xtlBoard
            // 
            this.xtlBoard.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcSelect,
            this.clmBoardCode,
            this.clmDescriptoin});
            resources.ApplyResources(this.xtlBoard, "xtlBoard");
            this.xtlBoard.Name = "xtlBoard";
            this.xtlBoard.OptionsBehavior.Editable = false;
            this.xtlBoard.OptionsBehavior.ResizeNodes = false;
            this.xtlBoard.OptionsMenu.EnableColumnMenu = false;
            this.xtlBoard.OptionsMenu.EnableFooterMenu = false;
            this.xtlBoard.OptionsSelection.MultiSelect = true;
            this.xtlBoard.OptionsView.ShowRoot = false;
            this.xtlBoard.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiSelect});
            this.xtlBoard.Click += new System.EventHandler(this.xtlBoard_Click);
            this.xtlBoard.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtlBoard_MouseDoubleClick);
            // 
            // tcSelect
            // 
            resources.ApplyResources(this.tcSelect, "tcSelect");
            this.tcSelect.ColumnEdit = this.rpiSelect;
            this.tcSelect.FieldName = "CHK";
            this.tcSelect.Name = "tcSelect";
            this.tcSelect.OptionsColumn.AllowMove = false;
            this.tcSelect.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // rpiSelect
            // 
            resources.ApplyResources(this.rpiSelect, "rpiSelect");
            this.rpiSelect.Name = "rpiSelect";
            this.rpiSelect.ValueChecked = ((object)(1));
            this.rpiSelect.ValueUnchecked = ((object)(0));
            // 
            // clmBoardCode
            // 
            resources.ApplyResources(this.clmBoardCode, "clmBoardCode");
            this.clmBoardCode.FieldName = "BOARD_CODE";
            this.clmBoardCode.Name = "clmBoardCode";
            this.clmBoardCode.OptionsColumn.AllowMove = false;
            // 
            // clmDescriptoin
            // 
            resources.ApplyResources(this.clmDescriptoin, "clmDescriptoin");
            this.clmDescriptoin.FieldName = "DESCRIPTION";
            this.clmDescriptoin.Name = "clmDescriptoin";
            this.clmDescriptoin.OptionsColumn.AllowMove = false;
            // 
            // frmBoardSearch
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.xtlBoard);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBoardSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmBoardSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlBoard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).EndInit();
            this.ResumeLayout(false);

        }

        #region Change Mangement
        //-------------------------------------------------------------------------------------------------
        // Procedure:   GetMainDocumentFromChangeManagement
        // Date:        05.Feb.09 
        // Description: To get the main diagram from the DCR/DCN details
        // Parameters:  viObjectID - ID of the DCR/DCN or CHANGE object.
        //              veObjectType - The type of the change management item.
        // Returns:     Main diagram or document id.
        //-------------------------------------------------------------------------------------------------

        public int GetMainDocumentFromChangeManagement(int viObjectId, ECHANGE_OBJECT_TYPE veObjectType)
        {
            // Returns the id in the first column of the first row for the change object's entry
            // with OBJECT_TYPE 0, or -1 on any failure, an empty result or an exception.
            int iRet = -1;
            string sMsg = "";
            string[] saSql;
            DataSet oDs = null;
            saSql = new string[1];
            if (veObjectType == ECHANGE_OBJECT_TYPE.DCN)
            {
                // For example, a DCN id of 42 yields a query on DCN_OBJECTS filtered by
                // OBJECT_TYPE = 0 and DCN_ID=42. The id is an int, so it is concatenated as
                // digits.
                saSql[0] = "*,SELECT  OBJECT_ID  AS IDOC_ID FROM  DCN_OBJECTS WHERE (OBJECT_TYPE = 0) AND (DCN_ID=" + viObjectId + ")";
            }
            else//CHANGE_REQUEST
            {
                saSql[0] = "*, SELECT   OBJECT_ID  AS IDOC_ID FROM  CR_OBJECTS WHERE (OBJECT_TYPE = 0) AND (CR_ID =" + viObjectId + ")";
            }
            try
            {

                // GetData signals failure with -1. Any other return value is treated as success,
                // and the data set is then read.
                iRet = oTools.GetData(oTools.Native, saSql, ref oDs, ref sMsg);
                if (iRet != -1)
                {
                    if (oDs.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row counts when several objects match. A value that does
                        // not parse as an int throws, and the catch turns that into -1.
                        return int.Parse(oDs.Tables[0].Rows[0][0].ToString());
                    }
                    else
                        return -1;
                }
                else
                    return -1;
            }
            catch
            {
                return -1;
            }
        }
        #endregion


        /// <summary>
        /// Every failing step jumps to l2. That skips the pre-ticking of oDtSelctedBrd boards and
        /// Localise, but the CWEI setup after the label still runs.
        /// </summary>
        private void frmBoardSearch_Load(object sender, System.EventArgs e)
        {

            // Runs outside any try, before the switch, so oTools must be set by then.
            oTools.Localize(this, Shared.Enumerators.FormID.F146);



            int iRet = -1;
            string sMsg="";
            oDsBoardAssigned=null;
            DataSet oDsTemp = null;
            DataSet oDsSel = null;
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
            Utilities.OrderTools oOrderTools = new Utilities.OrderTools(ref oTools);
            Utilities.WBSPublicTools ows = new Utilities.WBSPublicTools(ref oTools);


            // Starts from an empty data set. When no Get_Board call replaces it, it has no tables.
            oDsBoardAssigned = new DataSet();
            // Each case finds an order id, binds its boards with a CHK column, copies the first
            // selected board into the text boxes, and reads the order number used later to build
            // the reference.
            switch(sObject.ToUpper())
            {
                    #region Document

                case "DOCUMENT":
                
                    #region To Get the WO Id

                     try
                     {
                        // With no document id, iOrderId keeps its current value (0 unless set
                        // before) and the board query below is skipped.
                        if (iObjectId > 0)
                        {
                            iRet = oDocTools.Get_Documets_WorkOrderID(iObjectId, ref iOrderId, ref sMsg);
                            if (iRet!=1)
                                goto l2;
                        }
                        
                    }
                    catch(Exception ex)
                    {
                        sMsg=ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                        }
                        catch{}
                        goto l2;
                    }

                    #endregion

                    #region To get The Board List

                    try
                    {
                        // Only a positive order id or the value -2 triggers the board query. -2 is
                        // passed through unchanged.
                        if (iOrderId > 0)
                        {
                            iRet = oOrderTools.Get_Board(iOrderId,ref oDsBoardAssigned, ref sMsg);
                            if (iRet != 1)
                                goto l2;
                        }
                        else if (iOrderId == -2)
                        {

                            iRet = oOrderTools.Get_Board(iOrderId, ref oDsBoardAssigned, ref sMsg);
                            if (iRet != 1)
                                goto l2;
                        }

                        // Adds CHK only when it is missing, so a table that already has it keeps
                        // its values. Without it, the pre-ticking block and Select("CHK=1") would
                        // find nothing to use.
                        if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                        {
                            oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                        }
                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        // Binding builds the nodes, so Nodes and Selection are read only after
                        // this line.
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                        // Copies the first selected node into the read-only text boxes so the
                        // current pick is visible before any click.
                        if (this.xtlBoard.Nodes.Count > 0)
                        {
                            this.txtBoardCode.Text = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                            this.txtDescription.Text = this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                        }
                    }
                    catch(Exception ex)
                    {
                        sMsg=ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                        }
                        catch{}
                        goto l2;
                    }

                    #endregion

                    #region To Get Order No

                    try
                    {
                        iRet=oOrderTools.Get_Order_Details(iOrderId,ref oDsTemp,ref sMsg);

                        if (iRet!=1)
                            goto l2;

                        if (oDsTemp==null)
                            goto l2;

                        if (oDsTemp.Tables[0]==null)
                            goto l2;

                        if (oDsTemp.Tables[0].Rows.Count==0)
                            goto l2;

                        // A blank ORDER_NO leaves sOrderNumber as it was. sBoardCode here only
                        // records the initial selection; btnSelect_Click reads it again from the
                        // list.
                        if (oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim()!="")
                            sOrderNumber=oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString();

                        if (xtlBoard.Nodes.Count>0)
                            sBoardCode=xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                    }
                    catch(Exception ex)
                    {
                        sMsg=ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                        }
                        catch{}
                        goto l2;
                    }

                    #endregion

                    

                    break;

                    #endregion

                    #region Task

                // The task's details give the work order. A missing or empty ORDER_ID shows a
                // message and closes the form instead of loading boards.
                case "TASK":
                    #region To get the WO ID and Board List
                    try
                    {
                        iRet = ows.Get_TASK_DETAILS(iObjectId, ref oDsSel, ref sMsg);
                        if (iRet != 1)
                            goto l2;
                        if (oDsSel == null)
                            goto l2;
                        if (oDsSel.Tables[0] == null)
                            goto l2;
                        // Reads only the first row of the task details.
                        if (oDsSel.Tables[0].Rows[0]["ORDER_ID"] == System.DBNull.Value || oDsSel.Tables[0].Rows[0]["ORDER_ID"].ToString() == "")
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7863"), 1200010, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Close();
                            goto l2;
                        }
                        // Convert.ToInt32 accepts the value as stored, for example a decimal or
                        // string "15" becomes 15.
                        iOrderId = Convert.ToInt32(oDsSel.Tables[0].Rows[0]["ORDER_ID"]);

                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }
                    try
                    { 
                        

                    // Unlike DOCUMENT, the board query here runs for any order id.
                    iRet = oOrderTools.Get_Board(iOrderId, ref oDsBoardAssigned, ref sMsg);
                    if (iRet != 1)
                        goto l2;

                    if (oDsBoardAssigned == null)
                        goto l2;

                    if (oDsBoardAssigned.Tables[0] == null)
                        goto l2;

                    // An order with no boards shows a message and leaves the list unbound.
                    if (oDsBoardAssigned.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2063"), 1200011, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        goto l2;
                    }
                    if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                    {
                        oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                    }
                    this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                    if (this.xtlBoard.Nodes.Count > 0)
                    {
                        this.txtBoardCode.Text = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                        this.txtDescription.Text = this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    sMsg = ex.Message;
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    goto l2;
                }

                #endregion
                #region To Get Order No

                try
                {
                    iRet = oOrderTools.Get_Order_Details(iOrderId, ref oDsTemp, ref sMsg);

                    if (iRet != 1)
                        goto l2;

                    if (oDsTemp == null)
                        goto l2;

                    if (oDsTemp.Tables[0] == null)
                        goto l2;

                    if (oDsTemp.Tables[0].Rows.Count == 0)
                        goto l2;

                    if (oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim() != "")
                        sOrderNumber = oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString();

                    if (xtlBoard.Nodes.Count > 0)
                        sBoardCode = xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                }
                catch (Exception ex)
                {
                    sMsg = ex.Message;
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    goto l2;
                }

                #endregion
                
                break;

                    #endregion
                    #region Project

                case "PROJECT":

                    try
                    {
                        // For PROJECT the object id is the order id, so it is reused for the board
                        // query, the order details and later the serial number lookup.
                        iOrderId = iObjectId;

                        iRet = oOrderTools.Get_Board(iObjectId, ref oDsBoardAssigned, ref sMsg);
                        if (iRet != 1)
                            goto l2;
                        if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                        {
                            oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                        }
                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                        if (xtlBoard.Nodes.Count > 0)
                        {
                            this.txtBoardCode.Text = xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                            this.txtDescription.Text = xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                        }
                        else if (xtlBoard.Nodes.Count == 0)
                        {
                            // Disables Select when the order has no boards, since btnSelect_Click
                            // would otherwise only show the no-board message.
                            btnSelect.Enabled = false;
                        }
                    }
                    catch(Exception ex)
                    {
                        sMsg=ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                        }
                        catch{}
                        goto l2;
                    }

                    #region To Get the Order Number

                    try
                        {
                            iRet=oOrderTools.Get_Order_Details (iObjectId,ref oDsTemp,ref sMsg);

                            if (iRet!=1)
                                goto l2;

                            if (oDsTemp==null)
                                goto l2;

                            if (oDsTemp.Tables[0]==null)
                                goto l2;

                            if (oDsTemp.Tables[0].Rows.Count==0)
                                goto l2;

                            if (oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim()!="")
                                sOrderNumber=oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString();

                            if (xtlBoard.Nodes.Count>0)
                                sBoardCode=xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                        }
                        catch(Exception ex)
                        {
                            sMsg=ex.Message;
                            try
                            {
                                oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                            }
                            catch{}
                            goto l2;
                        }


                        #endregion
                    


                    break;

                    #endregion
                    #region CR
                case "CR":

                    #region To get the WO Id and Board List
                    try
                    {
                        // Path: CR id to its main document (OBJECT_TYPE 0 in CR_OBJECTS), then
                        // document to work order, then the order's boards. Only a -1 from the
                        // first step stops here.
                        iRet = GetMainDocumentFromChangeManagement(iObjectId, ECHANGE_OBJECT_TYPE.DCR);//CR Document from CR Id
                        if (iRet != -1)
                        {
                            // The return value of the work order lookup is not checked. The board
                            // query runs with whatever iOrderId holds afterwards.
                            iRet = oDocTools.Get_Documets_WorkOrderID(iRet, ref iOrderId, ref sMsg);//WO from Document Id
                        }
                        else
                            goto l2;

                        iRet = oOrderTools.Get_Board(iOrderId, ref oDsBoardAssigned, ref sMsg);
                        if (iRet != 1)
                            goto l2;
                        if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                        {
                            oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                        }
                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                        if (this.xtlBoard.Nodes.Count > 0)
                        {
                            this.txtBoardCode.Text = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                            this.txtDescription.Text = this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                        }
                        if (xtlBoard.Nodes.Count > 0)
                        {
                            // Marks the first node selected after the text boxes were filled from
                            // Selection[0].
                            xtlBoard.Nodes[0].Selected = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }

                   #endregion

                    #region To Get Order No

                    try
                    {
                        iRet = oOrderTools.Get_Order_Details(iOrderId, ref oDsTemp, ref sMsg);

                        if (iRet != 1)
                            goto l2;

                        if (oDsTemp == null)
                            goto l2;

                        if (oDsTemp.Tables[0] == null)
                            goto l2;

                        if (oDsTemp.Tables[0].Rows.Count == 0)
                            goto l2;

                        if (oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim() != "")
                            this.sOrderNumber = oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString();

                        if (xtlBoard.Nodes.Count > 0)
                            this.sBoardCode = xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }

                    #endregion
                    break;

                    #endregion

                    #region DCR

                case "DCR":

                    #region To get the Board List
                    try
                    {
                        // DCR shows the tick column and makes the list editable so several boards
                        // can be ticked. The list comes from all boards, not from one order.
                        tcSelect.Visible = true;
                        iRet = oOrderTools.Get_AllBoardList(ref oDsBoardAssigned, ref sMsg);
                        if (iRet != 1)
                            goto l2;

                        // No CHK column is added in this case, so pre-ticking and
                        // btnSelect_Click's CHK=1 filter depend on Get_AllBoardList returning a
                        // CHK column.
                        this.xtlBoard.OptionsBehavior.Editable = true;
                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                        if (this.xtlBoard.Nodes.Count > 0)
                        {
                            this.txtBoardCode.Text = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                            this.txtDescription.Text = this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                        }
                        if (xtlBoard.Nodes.Count > 0)
                        {
                            xtlBoard.Nodes[0].Selected = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }
                    #endregion

                    break;

                    #endregion

                    #region CN
                case "CN":


                    #region To get the WO Id and Board List
                    try
                    {
                        iRet = GetMainDocumentFromChangeManagement(iObjectId, ECHANGE_OBJECT_TYPE.DCN);//CN Document from CN Id
                        if (iRet != -1)
                        {
                            // Here a failure resolving the work order is logged and loading goes
                            // on with the current iOrderId, unlike CR, where an exception jumps to
                            // l2.
                            try
                            {
                                iRet = oDocTools.Get_Documets_WorkOrderID(iRet, ref iOrderId, ref sMsg);//WO from Document Id
                            }
                            catch (Exception ex)
                            {
                                sMsg = ex.Message;
                                try
                                {
                                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                                }
                                catch { }
                            }
                        }
                        else
                            goto l2;

                        

                        iRet = oOrderTools.Get_Board(iOrderId, ref oDsBoardAssigned, ref sMsg);
                        if (iRet != 1)
                            goto l2;

                        if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                        {
                            oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                        }
                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];

                        if (this.xtlBoard.Nodes.Count > 0)
                        {
                            this.txtBoardCode.Text = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                            this.txtDescription.Text = this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }

                    #endregion
                    #region To Get Order No

                    try
                    {
                        iRet = oOrderTools.Get_Order_Details(iOrderId, ref oDsTemp, ref sMsg);

                        if (iRet != 1)
                            goto l2;

                        if (oDsTemp == null)
                            goto l2;

                        if (oDsTemp.Tables[0] == null)
                            goto l2;

                        if (oDsTemp.Tables[0].Rows.Count == 0)
                            goto l2;

                        if (oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString().Trim() != "")
                            sOrderNumber = oDsTemp.Tables[0].Rows[0]["ORDER_NO"].ToString();

                        if (xtlBoard.Nodes.Count > 0)
                            sBoardCode = xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }

                    #endregion

                    break;
                #endregion

                #region Others
                case "OTHERS":
                    try
                    {
                        // Passes -3 in place of an order id. iOrderId and sOrderNumber stay unset,
                        // so with a board B1 and serial 7 the reference later becomes "-B1-7".
                        iRet = oOrderTools.Get_Board(-3, ref oDsBoardAssigned, ref sMsg);
                        if (iRet != 1)
                            goto l2;
                        if (oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && !oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                        {
                            oDsBoardAssigned.Tables[0].Columns.Add("CHK", typeof(int));
                        }

                        this.xtlBoard.KeyFieldName = "BOARD_CODe";
                        this.xtlBoard.DataSource = oDsBoardAssigned.Tables[0];
                    }
                    catch (Exception ex)
                    {
                        sMsg = ex.Message;
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch { }
                        goto l2;
                    }
                    break;
                #endregion

            }



            // Runs only on the success path and only when both tables have BOARD_CODE and the
            // loaded table also has CHK.
            if (this.oDtSelctedBrd != null && this.oDtSelctedBrd.Rows.Count > 0 && this.oDtSelctedBrd.Columns.Contains("BOARD_CODE") &&
                oDsBoardAssigned != null && oDsBoardAssigned.Tables.Count > 0 && oDsBoardAssigned.Tables[0].Rows.Count > 0 && oDsBoardAssigned.Tables[0].Columns.Contains("BOARD_CODE")
                && oDsBoardAssigned.Tables[0].Columns.Contains("CHK"))
                {
                    DataRow[] drSel = null;
                    for (int i = 0; i < this.oDtSelctedBrd.Rows.Count; i++)
                    {
                        // CompileSQL escapes the code for the filter expression. Only the first
                        // matching row is ticked, and ticking a duplicate code again has no
                        // further effect.
                        drSel = oDsBoardAssigned.Tables[0].Select("BOARD_CODE='" + oTools.CompileSQL(oDtSelctedBrd.Rows[i]["BOARD_CODE"].ToString()) + "'");
                         if (drSel.Length > 0)
                             drSel[0]["CHK"] = 1;
                    }
                    // Commits the ticks as the rows' original values, so they do not show up as
                    // pending changes.
                    oDsBoardAssigned.Tables[0].AcceptChanges();
                }
                // Applies the UI customisation after data binding.
                Localise();
                // Reached by normal completion and by every goto. Initialises the CWEI manager for
                // this form with the executing module's name. Its result is ignored, so a failure
                // leaves the form as loaded.
                l2:
            #region Set CWEI
                    CWEIManager oCOSSCMgr = null;
                    object frmObj = null;
                    string SError = string.Empty;
                    oCOSSCMgr = new CWEIManager(ref oTools);
                    frmObj = (this);
                    if (oCOSSCMgr.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref frmObj, ref SError) != 1)
                    {
                    }
            #endregion


        }


        //-------------------------------------------------------------------------------------------------
        // Procedure:   Localise
        // Date:        09.Dec.08
        // Description: This procedure will localise this form        
        //-------------------------------------------------------------------------------------------------
        private void Localise()
        {
            // Asks CGuiApi to customise this form for the executing assembly. A non-1 result or
            // any exception is ignored, leaving the form as it is.
            CGuiApi sUiMsg = new CGuiApi();
            System.Windows.Forms.Form oUIForm = null;
            string SMsg = string.Empty;

            try
            {
                oUIForm = this;
                if (sUiMsg.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref oUIForm, ref SMsg) != 1) return;
            }
            catch
            {
            }


        }

        /// <summary>
        /// DCR mode returns the ticked rows in oDtSel. Other modes build sMOMRefNo as order number,
        /// board code and next serial, for example "WO100" with board "B1" and serial 7 gives
        /// "WO100-B1-7", then raise FireEvent and close.
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            int iRet=-1;
            string sMsg="";
            string sBOardCode="";
            string sBoardDesc = "";
            OrderTools oOrderTools = new Utilities.OrderTools(ref oTools);
            DataRow[] drTemp = null;
            try
            {
                this.oDtSel = new DataTable();
                // Clone copies only the columns, so oDtSel starts empty with the same schema as
                // the bound table.
                this.oDtSel = this.oDsBoardAssigned.Tables[0].Clone();
                 // An empty list shows message M_2064 and keeps the form open.
                 if (this.xtlBoard.Nodes.Count>0)
                {
                    sBOardCode=this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                    sBoardDesc=this.xtlBoard.Selection[0]["DESCRIPTION"].ToString();
                    // Refreshes the field from the current selection, since Load may have stored
                    // an earlier board.
                    sBoardCode = this.xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2064"),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return;
                }

                // This comparison is case-sensitive, unlike the ToUpper switch in Load.
                if (this.sObject.Equals("DCR") )
                {
                    if (this.oDsBoardAssigned != null && this.oDsBoardAssigned.Tables.Count > 0)
                    {
                        // Only rows with CHK exactly 1 count; cleared boxes store 0.
                        drTemp = oDsBoardAssigned.Tables[0].Select("CHK=1");


                        if (drTemp.Length > 0)
                        {
                            for (int i = 0; i < drTemp.Length; i++)
                            {
                                this.oDtSel.ImportRow(drTemp[i]);
                                
                            }
                            this.oDtSel.AcceptChanges();
                        }
                        else
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_2064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }


                    }
                    // DCR mode hides rather than closes the form, and raises no event. The caller
                    // reads oDtSel and the DialogResult string afterwards.
                    this.DialogResult = "Yes";
                    this.Hide();
                    return;
                }


                if (this.sObject != "DCR")
                {
                    // Asks for the next serial number for this order and the escaped board code. A
                    // failure jumps to l2, so no event is raised, the form stays open and sResult
                    // keeps its value.
                    iRet = oOrderTools.Get_NextSerialNo(iOrderId, oTools.CompileSQL(sBoardCode), ref iNextSl, ref sMsg);
                    if (iRet != 1)
                    {
                        goto l2;
                    }
                    // The serial is appended as a plain integer, with no padding.
                    sMOMRefNo = this.sOrderNumber + "-" + sBoardCode + "-" + iNextSl;
                    sTag=sBoardCode.ToString();
                }
                else
                {
                    sBrdCode = sBOardCode;
                    sBrdDesc = sBoardDesc;
                    this.Hide();
                    return;
                }
            }
            catch (Exception ex)
            {
                sMsg = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch { }
            }

           
            
            try
            {
                // The event is raised only when someone subscribes; the form then closes either
                // way.
                if (FireEvent!=null)
                {
                    FireEventArgs fe =new FireEventArgs(sBOardCode,sBoardDesc,sMOMRefNo,sTag);
                    FireEvent(this,fe);
                }
                // An exception in the block above is logged and execution still reaches here, so
                // the event can carry empty strings.
                this.Close();                
            }
            catch(Exception ex)
            {
                sMsg=ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                }
                catch{}
            }
            // Set after Close, so it holds "Yes" when the caller reads DialogResult on this form.
            this.sResult = "Yes";
           
            // Target for a failed serial lookup. The handler ends with no event, no close and no
            // change to sResult.
            l2:
            ;
        }


        /// <summary>
        /// Mirrors the first selected node into the read-only text boxes. With no selection, the
        /// exception is logged and the boxes keep their text.
        /// </summary>
        private void xtlBoard_Click(object sender, System.EventArgs e)
        {
            string sMsg="";
            try
            {
                txtBoardCode.Text=xtlBoard.Selection[0]["BOARD_CODE"].ToString();
                txtDescription.Text=xtlBoard.Selection[0]["DESCRIPTION"].ToString();
            }
            catch(Exception ex)
            {
                sMsg=ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                }
                catch{}
            }
        }

       

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string sMsg="";
            
            // Clears the properties first, so a caller reading BOARD_CODE or BOARD_DESC after
            // Close gets empty strings.
            this.sBrdCode = "";
            this.sBrdDesc = "";
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                sMsg=ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"MOM");
                }
                catch{}
            }
            // Marks the dialog as cancelled through the string DialogResult.
            this.sResult = "Cancel";
        }




        #region xtlBoard_MouseDoubleClick
        //-------------------------------------------------------------------------------------------------
        // Procedure:   xtlBoard_MouseDoubleClick
        // Date:        31.July.2009 
        // Description: To Double Click to Select Board and Close
        //-------------------------------------------------------------------------------------------------
        private void xtlBoard_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Double-click selects and closes only when there are boards and the mode is not
                // DCR, where the list is editable and several boards can be ticked. Any exception
                // is swallowed.
                if (xtlBoard.Nodes.Count > 0 && !sObject.Equals("DCR") )
                    this.btnSelect_Click(null, null);
            }
            catch
            {
            }
        }
        #endregion
    }
}
