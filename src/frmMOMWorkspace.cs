using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using WMsg;
using System.Text;
using System.Linq;
using Utilities;
using Workflow;
using Nucleus_GateWay;
using MOM.Properties;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using Search;


namespace MOM
{
    public partial class frmMOMWorkspace : System.Windows.Forms.Form
    {
        #region Variables

        public enum TransMode { Tasks = 0, Documents = 1, MoM = 2, CR = 3, CN = 4, MyDocuments = 5, Mail = 6 };
        private enum SearchType { Next = 0, Previous = 1 };
        private int iTotalMOM = 0;
        public int SelectedFolderId { get { return this.iSelectedFolderId; } set { iSelectedFolderId = value; } }
        public int NewFolderId { get { return this.iNewFolderId; } set { iNewFolderId = value; } }
        DataSet oDSMOMWorkspace = null;
        private Image oBullet;
        private Image oBlankImage = null;
        private int iCanShow, iType = 0;
        public int iNoraml;
        private int viActiveView = 0;
        private int iMOMId = -1;
        private int iItemId = -1;
        private int iViewFileId;
        private int iActiveView;
        Tools oTools = null;
        private System.Windows.Forms.MouseEventArgs oMEA;
        private DevExpress.XtraNavBar.NavBarControl monbCtrl;
        public DevExpress.XtraNavBar.NavBarGroup monbgDetail;
        private DevExpress.XtraNavBar.NavBarGroup monbgTW;
        private DevExpress.XtraNavBar.NavBarItem monbiShowAIDetails;
        private DevExpress.XtraNavBar.NavBarItem monbiShowMOMDetails;
        private DevExpress.XtraNavBar.NavBarItem monbiAIClose;
        private DevExpress.XtraNavBar.NavBarItem monbiUpdateActionTakenWS;
        private DevExpress.XtraNavBar.NavBarItem monbiHoldWS;
        private Label lblMOMCount = null;
        private Label lblSelectedView = null;
        private ImageList imlPriority;
        private ImageList imlTrans;
        private ImageList imlTasks;

        private string sPrevSearchWord = string.Empty;
        private string sPrevSearchKey = string.Empty;

        private DataSet oDsMOMSearch = new DataSet();

        private DevExpress.XtraNavBar.NavBarItem monbiExplandAll;
        private DevExpress.XtraNavBar.NavBarItem monbiCollapseAll;
        #endregion
        frmMOM oMOM = null;
        MOMTools oMomTools = null;

        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;
        private int iSelectedFolderId = -1;
        private int iNewFolderId = -1;
        private SearchType eSearchType = SearchType.Next;
        #region Constructor

        public frmMOMWorkspace(ref Tools roTools, ref DevExpress.XtraNavBar.NavBarControl rmonbCtrl)
        {
            InitializeComponent();
            oTools = roTools;
            monbCtrl = rmonbCtrl;
        }

        public frmMOMWorkspace(int viMOMId, ref Tools roTools, ref DevExpress.XtraNavBar.NavBarControl rmonbCtrl)
        {
            InitializeComponent();
            oTools = roTools;
            iMOMId = viMOMId;
            monbCtrl = rmonbCtrl;
        }

        public frmMOMWorkspace(int viMOMId, int viItemId, ref Tools roTools, ref DevExpress.XtraNavBar.NavBarControl rmonbCtrl)
        {
            InitializeComponent();
            oTools = roTools;
            iItemId = viItemId;
            iMOMId = viMOMId;
            monbCtrl = rmonbCtrl;
        }
        #endregion

        /// <summary>
        /// This function fills the MOM Workspace grid.
        /// </summary>
        public void DisplayMOMWorkspaceDetails()
        {
            string sErr = "";
            string sUsersName = string.Empty;
            int rc = 0;
            DataRow[] otherActionItemslist = null;
            Utilities.frmUtilitiesProcessing startfrm = new Utilities.frmUtilitiesProcessing();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                startfrm.Show(this);
                startfrm.BringToFront();
                startfrm.Refresh();

                oDSMOMWorkspace = new DataSet();
                string[] sSQL = new string[1];
                StringBuilder oQryString = new StringBuilder();
                MOMTools oMOMWSTools = new MOMTools(ref oTools);
                rc = oMOMWSTools.GetMOMWorkspaceData(ref oDSMOMWorkspace, ref sErr, iSelectedFolderId);
                if (oDSMOMWorkspace == null)
                {
                    Enable_MOM_MenuNavBarOptions(false, ref sErr);
                }
                else
                {
                    Enable_MOM_MenuNavBarOptions(true, ref sErr);
                    Toggle_MOM_Options(true, false, ref sErr);
                }

                if (oDSMOMWorkspace != null && oDSMOMWorkspace.Tables.Count > 0)
                {
                    iTotalMOM = oDSMOMWorkspace.Tables[0].Rows.Count;
                    if (lblMOMCount != null)
                        lblMOMCount.Text = "Total MOM Pending: " + iTotalMOM;

                    oDSMOMWorkspace.Tables[0].DefaultView.Sort = "SENT_DATE";
                    oDSMOMWorkspace.AcceptChanges();
                    foreach (DataRow row in oDSMOMWorkspace.Tables[0].Rows)
                    {
                        otherActionItemslist = oDSMOMWorkspace.Tables[1].Select("ITEM_ID=" + Convert.ToString(row["OBJECT_ID"]));
                        if (otherActionItemslist != null && otherActionItemslist.Length > 0)
                        {
                            sUsersName = string.Empty;
                            foreach (DataRow oRow in otherActionItemslist)
                            {
                                sUsersName += oRow["ACTIONEE"].ToString() + ",";
                            }
                            if (sUsersName != string.Empty)
                            {
                                sUsersName = sUsersName.Substring(0, sUsersName.Length - 1);
                                row["ACTIONEE"] = sUsersName.ToString();
                            }
                        }

                        if (oDSMOMWorkspace.Tables[0].Columns.Contains("MOM_REL_ON_STR") && row["MOM_REL_ON_STR"] != null && row["MOM_REL_ON_STR"].ToString() != string.Empty)
                            row["MOM_REL_ON_STR"] = Convert.ToDateTime(row["MOM_REL_ON_STR"].ToString()).ToString(oTools.sLocalDateFormat);
                        if (oDSMOMWorkspace.Tables[0].Columns.Contains("MEETING_DATE_STR") && row["MEETING_DATE_STR"] != null && row["MEETING_DATE_STR"].ToString() != string.Empty)
                            row["MEETING_DATE_STR"] = Convert.ToDateTime(row["MEETING_DATE_STR"].ToString()).ToString(oTools.sLocalDateFormat);
                        if (oDSMOMWorkspace.Tables[0].Columns.Contains("APPROVED_ON") && row["APPROVED_ON"] != null && row["APPROVED_ON"].ToString() != string.Empty)
                            row["APPROVED_ON"] = Convert.ToDateTime(row["APPROVED_ON"].ToString()).ToString(oTools.sLocalDateFormat + " " + oTools.sLocalTimeFormat);
                        if (oDSMOMWorkspace.Tables[0].Columns.Contains("COMP_DATE") && row["COMP_DATE"] != null && row["COMP_DATE"].ToString() != string.Empty)
                            row["COMP_DATE"] = Convert.ToDateTime(row["COMP_DATE"].ToString()).ToString(oTools.sLocalDateFormat);
                    }

                    oDSMOMWorkspace.AcceptChanges();
                    grdMOM.DataSource = oDSMOMWorkspace.Tables[0].DefaultView;


                    if (iMOMId > 0)
                    {
                        DevExpress.XtraGrid.Views.Base.ColumnView oColView = (DevExpress.XtraGrid.Views.Base.ColumnView)grdMOM.FocusedView;
                        oColView.ClearSelection();
                        if (iItemId > 0)
                        {
                            DevExpress.XtraGrid.Columns.GridColumn oColMOMId = oColView.Columns["OBJECT_ID"];
                            if (oColMOMId != null)
                            {
                                int iRowHandle = oColView.LocateByDisplayText(0, oColMOMId, iItemId.ToString());
                                if (iRowHandle != int.MinValue)
                                {
                                    oColView.FocusedRowHandle = iRowHandle;
                                    oColView.FocusedColumn = oColMOMId;
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)oColView).MakeRowVisible(iRowHandle, false);
                                    oColView.SelectRow(iRowHandle);
                                }
                            }
                        }
                        else
                        {
                            DevExpress.XtraGrid.Columns.GridColumn oColMOMId = oColView.Columns["MOM_ID"];
                            if (oColMOMId != null)
                            {
                                int iRowHandle = oColView.LocateByDisplayText(0, oColMOMId, iMOMId.ToString());
                                if (iRowHandle != int.MinValue)
                                {
                                    oColView.FocusedRowHandle = iRowHandle;
                                    oColView.FocusedColumn = oColMOMId;
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)oColView).MakeRowVisible(iRowHandle, false);
                                    oColView.SelectRow(iRowHandle);
                                }
                            }
                        }
                    }
                }
                if (oDSMOMWorkspace != null && oDSMOMWorkspace.Tables.Count > 0 && oDSMOMWorkspace.Tables[0].Rows.Count > 0)
                {
                    monbiAIClose.Enabled = true;
                    monbiUpdateActionTakenWS.Enabled = true;
                    monbiHoldWS.Enabled = true;
                    monbiShowAIDetails.Enabled = true;
                    monbiShowMOMDetails.Enabled = true;
                }
                if (!(oDSMOMWorkspace != null && oDSMOMWorkspace.Tables.Count >= 1) || oDSMOMWorkspace.Tables[0].Rows.Count < 1)
                {
                    iTotalMOM = oDSMOMWorkspace.Tables[0].Rows.Count;
                    if (lblMOMCount != null)
                        lblMOMCount.Text = "Total MOM Pending: " + iTotalMOM;
                    grdMOM.DataSource = oDSMOMWorkspace.Tables[0].DefaultView;
                    monbiAIClose.Enabled = false;
                    monbiUpdateActionTakenWS.Enabled = false;
                    if (holdToolStripMenuItem.Text == "Resume")
                    {
                        monbiHoldWS.Caption = "Hold";
                        holdToolStripMenuItem.Text = "Hold";
                    }
                    monbiHoldWS.Enabled = false;
                    monbiShowAIDetails.Enabled = false;
                    monbiShowMOMDetails.Enabled = false;
                    return;
                }

                int iMailCount = 0, iTaskCount = 0;
                string sCount = oDSMOMWorkspace.Tables[0].Compute("COUNT(ROUTE_SUB_TYPE)", "ROUTE_SUB_TYPE = 2").ToString();
                if (sCount.Length > 0)
                {
                    iMailCount = Convert.ToInt32(sCount);
                }
                sCount = oDSMOMWorkspace.Tables[0].Compute("COUNT(ROUTE_SUB_TYPE)", "ROUTE_SUB_TYPE <> 2").ToString();
                if (sCount.Length > 0)
                {
                    iTaskCount = Convert.ToInt32(sCount);
                }
                oTools.RefreshWorkspace_Event(Shared.Tools.RefreshWS.MOM, iMailCount, iTaskCount, 0, false);
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                startfrm.Close();
            }
        }

        /// <summary>
        /// This function handles the gridview on click events
        /// </summary>
        private void grdMOM_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdMOM.FocusedView.Name.ToString() == this.gridView1.Name.ToString())
                {
                    if (((ColumnView)grdMOM.FocusedView).SelectedRowsCount > 0)
                    {
                        monbiShowMOMDetails.Enabled = true;
                        monbiShowAIDetails.Enabled = true;
                        monbiAIClose.Enabled = true;
                        monbiUpdateActionTakenWS.Enabled = true;
                        monbiHoldWS.Enabled = true;
                    }
                }
                else
                {
                    monbiShowMOMDetails.Enabled = false;
                    monbiShowAIDetails.Enabled = false;
                    monbiAIClose.Enabled = false;
                    monbiUpdateActionTakenWS.Enabled = false;
                    monbiHoldWS.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " grdMOM_Click ", "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// This function adds the Quick-Access Bar icons in the left side of MOMWorkspace.
        /// </summary>
        public void AddMenuItem()
        {
            int iLeft, iTop;
            try
            {
                foreach (DevExpress.XtraNavBar.NavBarItem oItem in monbCtrl.Items)
                {
                    switch (oItem.Name)
                    {
                        case "nbiMOMShowDetails":
                            this.monbiShowMOMDetails = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiShowMOMDetails_LinkClicked);
                            break;
                        case "nbiAIShowDetails":
                            this.monbiShowAIDetails = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiShowAIDetails_LinkClicked);
                            break;
                        case "nbiAIClose":
                            this.monbiAIClose = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiAIClose_LinkClicked);
                            break;
                        case "nbiUpdateActionTakenWS":
                            this.monbiUpdateActionTakenWS = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiUpdateActionTakenWS_LinkClicked);
                            break;
                        case "nbiHoldWS":
                            this.monbiHoldWS = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiHoldWS_LinkClicked);
                            break;
                        case "nbiExpandallMom":
                            monbiExplandAll = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiExplandAll_LinkClicked);
                            break;
                        case "nbiCollapseMom":
                            monbiCollapseAll = oItem;
                            oItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.monbiCollapseAll_LinkClicked);
                            break;
                    }
                }
                this.monbgDetail = new DevExpress.XtraNavBar.NavBarGroup();
                monbCtrl.Groups.Add(this.monbgDetail);
                this.monbgDetail.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
                this.monbgDetail.Name = "nbgMOMWDetails";
                this.monbgDetail.Caption = "Details";
                this.monbgDetail.Expanded = true;
                this.monbgDetail.ControlContainer.Height = 60;

                iTop = 10;
                iLeft = 0;
                this.lblSelectedView = new Label();
                this.lblSelectedView.Text = "Workspace View: Default View";
                this.lblSelectedView.AutoSize = true;
                this.lblSelectedView.BackColor = Color.Transparent;
                this.lblSelectedView.Top = iTop;
                this.lblSelectedView.Left = 5;
                this.monbgDetail.ControlContainer.Controls.Add(this.lblSelectedView);
                iTop = this.lblSelectedView.Top + this.lblSelectedView.Height + 5;

                this.lblMOMCount = new Label();
                this.lblMOMCount.Text = "Total MOM Pending: " + iTotalMOM;
                this.lblMOMCount.AutoSize = true;
                this.lblMOMCount.BackColor = Color.Transparent;
                this.lblMOMCount.Top = iTop;
                this.lblMOMCount.Left = 5;
                this.monbgDetail.ControlContainer.Controls.Add(this.lblMOMCount);
                iTop = this.lblMOMCount.Top + this.lblMOMCount.Height + 5;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, "WorkSpace"); }
                catch { }
            }
            Localise();
        }


        private void Localise()
        {
            CGuiApi oGuiApi = new CGuiApi(); System.Windows.Forms.Form oForm = null; string sErr = string.Empty;
            try
            {
                oForm = (System.Windows.Forms.Form)this;
                if (oGuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sErr) == 1)
                {
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Handles the click event on btnShowAIDetails
        /// </summary>
        private void monbiShowMOMDetails_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowMOMDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiShowMOMDetails", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        private void monbiShowAIDetails_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowItemDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiShowAIDetails", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the click event on btnAIClose
        /// </summary>
        private void monbiAIClose_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CloseActionItem();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiShowDetails", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the click event on btnAIHold
        /// </summary>
        private void monbiHoldWS_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                HoldActionItem();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiShowDetails", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the click event on btnActionTaken
        /// </summary>
        private void monbiUpdateActionTakenWS_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                UpdateActionTaken();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiShowDetails", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the FormClosing event
        /// </summary>
        private void frmMOMWorkspace_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
				CommomSearch oCommomSearch = new CommomSearch(ref oTools);
                if (monbgTW != null)
                {
                    monbgTW.Dispose();
                    monbgTW = null;
                }
                if (monbgDetail != null)
                {
                    monbiShowMOMDetails.LinkClicked -= new DevExpress.XtraNavBar.NavBarLinkEventHandler(monbiShowMOMDetails_LinkClicked);
                    monbiShowAIDetails.LinkClicked -= new DevExpress.XtraNavBar.NavBarLinkEventHandler(monbiShowAIDetails_LinkClicked);
                    monbiAIClose.LinkClicked -= new DevExpress.XtraNavBar.NavBarLinkEventHandler(monbiAIClose_LinkClicked);
                    monbiUpdateActionTakenWS.LinkClicked -= new DevExpress.XtraNavBar.NavBarLinkEventHandler(monbiUpdateActionTakenWS_LinkClicked);
                    monbiHoldWS.LinkClicked -= new DevExpress.XtraNavBar.NavBarLinkEventHandler(monbiHoldWS_LinkClicked);

                    monbgDetail.Dispose();
                    monbgDetail = null;
                }
                oTools.RefreshWorkspace_Event(Shared.Tools.RefreshWS.Documents, 0, 0, 0, false);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " frmMOMWorkspace_FormClosing ", "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Handles the frmMOMWorkspace_Load event
        /// </summary>
        private void frmMOMWorkspace_Load(object sender, EventArgs e)
        {
            try
            {
                DisplayMOMWorkspaceDetails();
                InitailOperation();
                CWEIManager WEIMngr = null;
                object Sender = null;
                WEIMngr = new CWEIManager(ref oTools);
                Sender = (System.Windows.Forms.Form)this;
                string sErrMsg = string.Empty;
                if (WEIMngr.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref Sender, ref sErrMsg) == 1)
                { }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmMOMWorkspace_Load", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the click event on btnClose
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This function shows the details of the selected action item.
        /// </summary>
        private void ShowItemDetails()
        {

            oTools.Msg("Initialising...");
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int iMOMId = 0, iRoutingId = 0, iRoutingSubId = 0, iItemId = 0;

            try
            {
                GridView oGridView = (GridView)grdMOM.FocusedView;
                if (oGridView.RowCount == 0)
                    return;

                if (oGridView.Name.ToString() == "gridView1")
                {
                    DataRow oDataRow = null;
                    oDataRow = oGridView.GetDataRow(oGridView.GetSelectedRows()[0]);
                    if (oDataRow == null)
                        return;

                    iMOMId = Convert.ToInt32(oDataRow["MOM_ID"].ToString());
                    iItemId = Convert.ToInt32(oDataRow["OBJECT_ID"].ToString());
                    iRoutingId = Convert.ToInt32(oDataRow["ROUTING_ID"]);
                    iRoutingSubId = Convert.ToInt32(oDataRow["ROUTING_SUB_ID"]);

                    CheckAndUpdateReadStatus();
                    if (oMomTools == null)
                        oMomTools = new MOMTools(ref oTools);

                    oMomTools.ShowActionItemsDetails(iMOMId, iItemId, 3, "", oDataRow["CREATED_ON"].ToString());
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, WMsg.MsgManager.GetMessage("M_7943"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This function call the frmMOM from frmMOMWorkspace for fetching
        /// the selected MOM details.
        /// </summary>
        private void ShowMOMDetails()
        {
            oTools.Msg("Initialising...");
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int iMOMId = 0, iRoutingId = 0, iRoutingSubId = 0, iItemId = 0;

            try
            {
                GridView oGridView = (GridView)grdMOM.FocusedView;

                if (grdMOM.FocusedView.RowCount == 0)
                    return;

                if (oGridView.Name.ToString() == "gridView1")
                {
                    DataRow oDataRow = null;
                    oDataRow = oGridView.GetDataRow(oGridView.GetSelectedRows()[0]);

                    if (oDataRow == null)
                        return;

                    int.TryParse(oDataRow["MOM_ID"].ToString(), out iMOMId);

                    if (iMOMId <= 0)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1723"), oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    iRoutingId = Convert.ToInt32(oDataRow["ROUTING_ID"]);
                    iRoutingSubId = Convert.ToInt32(oDataRow["ROUTING_SUB_ID"]);
                    int.TryParse(oDataRow["OBJECT_ID"].ToString(), out iItemId);
                    CheckAndUpdateReadStatus();
                    if (oMOM == null)
                    {
                        oMOM = new frmMOM(ref oTools, iMOMId);
                    }
                    else if (oMOM.IsDisposed)
                    {
                        oMOM = new frmMOM(ref oTools, iMOMId);
                    }

                    if (oMOM != null)
                    {
                        oMOM.Refresh(iMOMId);
                    }

                    oMOM.MdiParent = this.MdiParent;
                    oMOM.WindowState = FormWindowState.Normal;
                    oMOM.CalledFromWorkspace = 1;
                    oMOM.MinimizeBox = false;
                    oMOM.MaximizeBox = false;
                    oMOM.ShowDialog();
                    oMOM.BringToFront();
                    DisplayMOMWorkspaceDetails();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, WMsg.MsgManager.GetMessage("M_7943"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This function saves the default layout and loads the workspace views.
        /// </summary>
        private void InitailOperation()
        {
            string sNormalWSView = "";
            try
            {
                tsmView.Enabled = true;
                sNormalWSView = oTools.LocalUserAppDataPath + "\\Cache\\NormalWorkspaceView.xml";
                gridView1.SaveLayoutToXml(sNormalWSView);
                oBullet = tsmNormal.Image;
                lblSelectedView.Text = "Workspace View: Default View";
                getView();
                GetDefaultView();

            }
            catch
            {
            }
        }

        private void GetDefaultView()
        {
            string[] sSQL = new string[2];
            string sErr = string.Empty;
            int rc = -1;
            DataSet oDS = new DataSet();
            Utilities.DocumentTools oDocTools;
            int iViewId = 0;
            string sLocalViewFile = string.Empty;
            try
            {
                oDocTools = new DocumentTools(ref oTools);
                tsmNormal.Image = oBlankImage;

                try
                {
                    sSQL[0] = "*,SELECT FILE_ID FROM WS_USER_DEFAULT_VIEWS WHERE LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + "' AND TYPE=" + 5;
                    rc = oTools.GetData(oTools.Native, sSQL, ref oDS, ref sErr);
                    if (rc != 1) throw new Exception(sErr);
                    iViewId = (int)oDS.Tables[0].Rows[0]["FILE_ID"];
                }
                catch (Exception)
                {
                    iViewId = -1;
                }
                if (iViewId == -1)
                {
                    tsmNormal.Image = oBullet;

                    lblSelectedView.Text = "Workspace View: Default View";

                    iNoraml = 1;
                    SetCurrentViewLayout();

                }
                else
                {
                    sLocalViewFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";
                    if (System.IO.File.Exists(sLocalViewFile))
                        System.IO.File.Delete(sLocalViewFile);
                    rc = oDocTools.Copy_File(iViewId, ref sLocalViewFile, ref sErr);
                    if (rc != 1) throw new Exception(sErr);
                    SetCurrentViewLayout();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }
        /// <summary>
        /// This function gets list of users accesible user defined views from database and displays it when dropdown arrow is pressed.
        /// </summary>
        private void getView()
        {
            int rc = -1;
            string sErr = "", sLocalViewFile = "";


            string[] sSQL = new string[3];
            string[] sSQLUDV = new string[2];
            string[] sSQLDefStatus = new string[1];
            string[] sCurrentViewSQL = new string[2];

            DataSet oDS = new DataSet();
            DataSet oDSUserViews = new DataSet();
            DataSet oDSDefView = new DataSet();
            Utilities.DocumentTools oDocTools;

            System.Windows.Forms.ToolStripItem oToolitem = null;
            try
            {
                iType = 5;
                oDocTools = new Utilities.DocumentTools(ref oTools);

                sLocalViewFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";
                if (System.IO.File.Exists(sLocalViewFile))
                    System.IO.File.Delete(sLocalViewFile);

                sSQL[0] = "*,SELECT USER_MSTR.WBS_VIEW_FILE_ID, WS_VIEWS.VIEW_TYPE,WS_VIEWS.TYPE "
                                        + " FROM USER_MSTR LEFT OUTER JOIN "
                                        + " WS_VIEWS ON USER_MSTR.WBS_VIEW_FILE_ID = WS_VIEWS.FILE_ID "
                                        + " WHERE USER_MSTR.LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + "'";

                sSQL[1] = "*,SELECT VIEW_NAME, FILE_ID,TYPE, VIEW_TYPE FROM WS_VIEWS WHERE  IS_PUBLIC=" + 1 + "  AND TYPE=" + iType;
                sSQL[2] = "*,SELECT VIEW_NAME, FILE_ID,TYPE, VIEW_TYPE FROM WS_VIEWS WHERE  IS_PUBLIC=" + 0 + " AND LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + " ' AND TYPE=" + iType;

                rc = oTools.GetData(oTools.Native, sSQL, ref oDS, ref sErr);
                if (rc != 1) throw new Exception(sErr);

                try
                {
                    sSQLDefStatus[0] = "*,SELECT FILE_ID FROM WS_USER_DEFAULT_VIEWS WHERE LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + "' AND TYPE=" + iType;
                    rc = oTools.GetData(oTools.Native, sSQLDefStatus, ref oDSDefView, ref sErr);
                    if (rc != 1) throw new Exception(sErr);
                    iViewFileId = (int)oDSDefView.Tables[0].Rows[0]["FILE_ID"];
                }
                catch (Exception)
                {
                    iViewFileId = -1;
                }

                if (!(oDS != null && oDS.Tables.Count != 0) || oDS.Tables[0].Rows.Count == 0)
                    return;

                for (int i = 0; i < tsmView.DropDownItems.Count; i++)
                {
                    oToolitem = tsmView.DropDownItems[i];
                    if (!(oToolitem.Name.StartsWith("tsmView") || oToolitem.Name.StartsWith("tsmNormal")
                        || oToolitem.Name.StartsWith("tsmChooseColumns") || oToolitem.Name.StartsWith("tsmCustomViews")))
                    {
                        tsmView.DropDownItems.Remove(oToolitem);
                        i--;
                    }
                }

                if (oDS.Tables[1].Rows.Count > 0)
                {
                    tsmView.DropDownItems.Add(new ToolStripSeparator());
                    foreach (DataRow dRow in oDS.Tables[1].Rows)
                    {
                        oToolitem = new ToolStripMenuItem();
                        oToolitem.Tag = dRow["FILE_ID"].ToString();
                        oToolitem.AccessibleName = dRow["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dRow["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBullet;
                            lblSelectedView.Text = "Workspace View: " + dRow["VIEW_NAME"].ToString();
                        }
                        else
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBlankImage;
                        }
                        oToolitem.Text = dRow["VIEW_NAME"].ToString();
                        oToolitem.Click += new EventHandler(Get_View);
                        tsmView.DropDownItems.Add(oToolitem);
                    }
                }

                if (oDS.Tables[2].Rows.Count > 0)
                {
                    tsmView.DropDownItems.Add(new ToolStripSeparator());
                    foreach (DataRow dRow in oDS.Tables[2].Rows)
                    {
                        oToolitem = new ToolStripMenuItem();
                        oToolitem.Tag = dRow["FILE_ID"].ToString();
                        oToolitem.AccessibleName = dRow["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dRow["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBullet;
                            lblSelectedView.Text = "Workspace View: " + dRow["VIEW_NAME"].ToString();
                        }
                        else
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBlankImage;
                        }
                        oToolitem.Text = dRow["VIEW_NAME"].ToString();
                        oToolitem.Click += new EventHandler(Get_View);
                        tsmView.DropDownItems.Add(oToolitem);
                    }
                }

                if (iViewFileId == -1)
                {
                    tsmNormal.Image = oBullet;

                    lblSelectedView.Text = "Workspace View: Default View";
                }
                else
                {
                    int iViewType = oDocTools.GetWorkspaceViewType(iViewFileId);
                    if (iViewType == 1)
                    {
                        iNoraml = 0;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// This function sets the selected view layout into Current view.
        /// </summary>
        private void Get_View(object sender, EventArgs e)
        {
            int rc = -1;
            string sErr = "", sLocalViewFile = "";
            string[] sSQL = new string[1], sSQLUpd = new string[2], sSQLDelete = new string[2];
            DataSet oDS = new DataSet();
            DataSet oDS1 = new DataSet();
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                iType = 5;
                Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
                iViewFileId = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
                iActiveView = Convert.ToInt32(((ToolStripMenuItem)sender).AccessibleName);

                sLocalViewFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";
                if (System.IO.File.Exists(sLocalViewFile))
                    System.IO.File.Delete(sLocalViewFile);
                rc = oDocTools.Copy_File(iViewFileId, ref sLocalViewFile, ref sErr);
                if (rc != 1)
                {
                    if (sErr.Contains(WMsg.MsgManager.GetMessage("M_17283")))
                    {
                        throw new Exception("Unable to load the selected view. Specified file does not exist in the vault.");
                    }
                }
                for (int i = 0; i < tsmView.DropDownItems.Count; i++)
                {
                    if (tsmView.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                        ((ToolStripMenuItem)tsmView.DropDownItems[i]).Image = oBlankImage;
                }

                ((ToolStripMenuItem)sender).Image = oBullet;
                lblSelectedView.Text = "Workspace View: " + ((ToolStripMenuItem)sender).Text;


                if (rc != 1)
                    throw new Exception(sErr);
                SetCurrentViewLayout();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch { }
            }
        }


        /// <summary>
        /// This function sets the current view layout
        /// </summary>
        private void SetCurrentViewLayout()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string sCurrLayoutFile = string.Empty;

                if (iNoraml == 1)
                {
                    sCurrLayoutFile = oTools.LocalUserAppDataPath + "\\Cache\\NormalWorkspaceView.xml";
                    iNoraml = 0;
                }
                else
                {
                    sCurrLayoutFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";
                }
                if (System.IO.File.Exists(sCurrLayoutFile))
                {
                    gridView1.RestoreLayoutFromXml(sCurrLayoutFile);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function sets workspace to default
        /// </summary>
        private void tsmNormal_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            string[] sSQL = new string[1];
            string[] sSQLDelete = new string[1];

            try
            {
                for (int i = 0; i < tsmView.DropDownItems.Count; i++)
                {
                    if (tsmView.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                        ((ToolStripMenuItem)tsmView.DropDownItems[i]).Image = oBlankImage;
                }
                tsmNormal.Image = oBullet;

                lblSelectedView.Text = "Workspace View: Default View";

                iNoraml = 1;
                DisplayMOMWorkspaceDetails();
                SetCurrentViewLayout();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function saves the current workspace view as a custom view
        /// </summary>
        private void tsmCustomViews_Click(object sender, EventArgs e)
        {
            saveView();
        }

        private void ClearBulletImageFromView()
        {
            try
            {
                for (int i = 0; i < tsmView.DropDownItems.Count; i++)
                {
                    if (tsmView.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                        ((ToolStripMenuItem)tsmView.DropDownItems[i]).Image = oBlankImage;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// This function opens the frmSaveView, to save the current view layout as new view or current view layout.
        /// </summary>
        private void saveView()
        {
            string sLocalLayoutFileName = "";
            try
            {
                iType = 5;
                sLocalLayoutFileName = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";

                gridView1.SaveLayoutToXml(sLocalLayoutFileName);
                Utilities.frmSaveView oCFS = new Utilities.frmSaveView(ref oTools, viActiveView, 1, iType, sLocalLayoutFileName);
                oCFS.ShowDialog();
                iViewFileId = oCFS.IViewFileID;

                if (oCFS.IViewFileID > 0)
                {
                    ClearBulletImageFromView();
                }
                UpdateViewToolStrip();

            }
            catch { }
        }

        private void UpdateViewToolStrip()
        {
            int rc = -1;
            string sErr = "", sLocalViewFile = "";
            string[] sSQL = new string[3];
            DataSet oDS = new DataSet();
            Utilities.DocumentTools oDocTools;
            System.Windows.Forms.ToolStripItem oToolitem = null;
            try
            {
                oDocTools = new Utilities.DocumentTools(ref oTools);

                sLocalViewFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentWorkspaceView.xml";
                if (System.IO.File.Exists(sLocalViewFile))
                    System.IO.File.Delete(sLocalViewFile);

                sSQL[0] = "*,SELECT USER_MSTR.WBS_VIEW_FILE_ID, WS_VIEWS.VIEW_TYPE,WS_VIEWS.TYPE "
                                        + " FROM USER_MSTR LEFT OUTER JOIN "
                                        + " WS_VIEWS ON USER_MSTR.WBS_VIEW_FILE_ID = WS_VIEWS.FILE_ID "
                                        + " WHERE USER_MSTR.LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + "'";

                sSQL[1] = "*,SELECT VIEW_NAME, FILE_ID,TYPE, VIEW_TYPE FROM WS_VIEWS WHERE  IS_PUBLIC=" + 1 + "  AND TYPE=" + 5;
                sSQL[2] = "*,SELECT VIEW_NAME, FILE_ID,TYPE, VIEW_TYPE FROM WS_VIEWS WHERE  IS_PUBLIC=" + 0 + " AND LOGIN_NAME= N'" + oTools.LoginName.Replace("'", "''") + " ' AND TYPE=" + 5;

                rc = oTools.GetData(oTools.Native, sSQL, ref oDS, ref sErr);
                if (rc != 1) throw new Exception(sErr);

                if (!(oDS != null && oDS.Tables.Count != 0) || oDS.Tables[0].Rows.Count == 0)
                    return;

                for (int i = 0; i < tsmView.DropDownItems.Count; i++)
                {
                    oToolitem = tsmView.DropDownItems[i];
                    if (!(oToolitem.Name.StartsWith("tsmView") || oToolitem.Name.StartsWith("tsmNormal")
                        || oToolitem.Name.StartsWith("tsmChooseColumns") || oToolitem.Name.StartsWith("tsmCustomViews") || oToolitem.Name.StartsWith("tsmAdvancedView")))
                    {
                        tsmView.DropDownItems.Remove(oToolitem);
                        i--;
                    }
                }

                if (oDS.Tables[1].Rows.Count > 0)
                {
                    tsmView.DropDownItems.Add(new ToolStripSeparator());
                    foreach (DataRow dRow in oDS.Tables[1].Rows)
                    {
                        oToolitem = new ToolStripMenuItem();
                        oToolitem.Tag = dRow["FILE_ID"].ToString();
                        oToolitem.AccessibleName = dRow["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dRow["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBullet;
                            lblSelectedView.Text = "Workspace View: " + dRow["VIEW_NAME"].ToString();
                        }
                        else
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBlankImage;
                        }
                        oToolitem.Text = dRow["VIEW_NAME"].ToString();
                        oToolitem.Click += new EventHandler(Get_View);
                        tsmView.DropDownItems.Add(oToolitem);
                    }
                }

                if (oDS.Tables[2].Rows.Count > 0)
                {
                    tsmView.DropDownItems.Add(new ToolStripSeparator());
                    foreach (DataRow dRow in oDS.Tables[2].Rows)
                    {
                        oToolitem = new ToolStripMenuItem();
                        oToolitem.Tag = dRow["FILE_ID"].ToString();
                        oToolitem.AccessibleName = dRow["VIEW_TYPE"].ToString();
                        if (iViewFileId == Convert.ToInt32(dRow["FILE_ID"].ToString()))
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBullet;
                            lblSelectedView.Text = "Workspace View: " + dRow["VIEW_NAME"].ToString();
                        }
                        else
                        {
                            ((ToolStripMenuItem)oToolitem).Image = oBlankImage;
                        }
                        oToolitem.Text = dRow["VIEW_NAME"].ToString();
                        oToolitem.Click += new EventHandler(Get_View);
                        tsmView.DropDownItems.Add(oToolitem);
                    }
                }


            }
            catch (Exception E)
            {
                try
                {
                    oTools.ErrorLog(E.ToString(), E.Message, " UpdateViewToolStrip", this.Name, " BOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// This function opens the columnchooser of the grid.
        /// </summary>
        private void tsmChooseColumns_Click(object sender, EventArgs e)
        {
            try
            {
                gridView1.ColumnsCustomization();
                iCanShow = 1;
            }
            catch
            {
            }
        }

        private void tsmView_DropDownOpening(object sender, EventArgs e)
        {
        }

        #region toolbar-refresh
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                int iUnread = 0;
                DataTable dt = new DataTable();
                if (grdMOM.DataSource != null)
                {
                    dt = ((DataView)grdMOM.DataSource).ToTable();
                    foreach (DataRow o in dt.Rows)
                    {
                        if (o != null)
                        {
                            if (Convert.ToInt32(o["IS_READ"].ToString()) == 0)
                            {
                                iUnread = iUnread + 1;
                            }
                        }
                    }
                    tsbRefresh.Enabled = false;
                    DisplayMOMWorkspaceDetails();
                }

                int iMailCount = 0, iTaskCount = 0;
                iMailCount = oDSMOMWorkspace.Tables[0].Rows.Count;

                oTools.RefreshWorkspace_Event(Shared.Tools.RefreshWS.MOM, iMailCount, iTaskCount, 0, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                tsbRefresh.Enabled = true;
            }

        }
        #endregion

        #region toolbar-close
        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region toolbar Options menu
        private void tsmMarkAsRead_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                MarkAsRead(oOrginalSelectedItemsDetails);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        private void tsmMarkAsUnRead_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                MarkAsUnRead(oOrginalSelectedItemsDetails);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }
        #endregion

        #region CR - Context menu

        private void cmuMarkAsRead_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                MarkAsRead(oOrginalSelectedItemsDetails);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        private void cmuMarkAsUnread_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                MarkAsUnRead(oOrginalSelectedItemsDetails);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        #endregion

        private void GetSelectedRows(ref DataSet oDsSelectedRows, ref int iSelectedRowsCount, ref int iReadStatusOfRows)
        {
            try
            {
                int[] selectedRows = (this.grdMOM.FocusedView as ColumnView).GetSelectedRows();
                DataTable dt = new DataTable();
                if (grdMOM.FocusedView.DataSource == null)
                    return;
                dt = ((DataView)this.grdMOM.FocusedView.DataSource).ToTable().Clone();
                dt.Rows.Clear();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    try
                    {
                        dt.ImportRow(((DevExpress.XtraGrid.Views.Grid.GridView)this.grdMOM.FocusedView).GetDataRow(selectedRows[i]));
                    }
                    catch { }
                }

                dt.AcceptChanges();
                if (dt.Rows.Count > 0)
                {
                    oDsSelectedRows = new DataSet();
                    oDsSelectedRows.Tables.Add(dt);
                    oDsSelectedRows.AcceptChanges();

                    iSelectedRowsCount = dt.Rows.Count;

                    DataRow[] dRow = oDsSelectedRows.Tables[0].Select(" IS_READ IS NULL OR IS_READ = 1");
                    DataRow[] dRowUnread = oDsSelectedRows.Tables[0].Select("IS_READ = 0");

                    int iSelectedReadRows = 0, iSelectedUnReadRows = 0;

                    if (dRow != null && dRow.Length > 0)
                    {
                        iSelectedReadRows = dRow.Length;
                    }
                    if (dRowUnread != null && dRowUnread.Length > 0)
                    {
                        iSelectedUnReadRows = dRowUnread.Length;
                    }
                    if (iSelectedReadRows > 0 && iSelectedUnReadRows > 0)
                    {
                        iReadStatusOfRows = (int)ReadStatus.Both;
                    }
                    else if (iSelectedReadRows > 0)
                    {
                        iReadStatusOfRows = (int)ReadStatus.Read;
                    }
                    else if (iSelectedUnReadRows > 0)
                    {
                        iReadStatusOfRows = (int)ReadStatus.Unread;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " GetSelectedRows ", this.Name, " Part"); }
                catch { }
            }
        }

        private void CheckAndUpdateReadStatus()
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                if (iReadStatusOfRows == (int)ReadStatus.Unread || iReadStatusOfRows == (int)ReadStatus.Both)
                {
                    DataSet ds = null;
                    DataRow[] dRowunread = oOrginalSelectedItemsDetails.Tables[0].Select("IS_READ=0");
                    if (dRowunread.Length > 0)
                    {
                        ds = new DataSet();
                        ds.Merge(dRowunread);
                        MarkAsRead(ds);
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        #region Mark Unread
        private void MarkAsUnRead(DataSet oDsUnread)
        {
            DocumentTools oDocument = new DocumentTools(ref oTools);
            int iReturnValue = -1;
            string sErrorMsg = string.Empty;
            int iUnreadReadCount = 0;

            try
            {
                iReturnValue = oDocument.UpdateReadStatusOfWSItems(ref oDsUnread, (int)ReadStatus.Unread, ref sErrorMsg, ref iUnreadReadCount);
                if (iReturnValue == -1)
                {
                    throw new Exception(sErrorMsg);
                }
                UpdateDataSource(oDsUnread, (int)iUnreadReadCount);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                               MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        private void MarkAsRead(DataSet oDsread)
        {
            DocumentTools oDocument = new DocumentTools(ref oTools);
            int iReturnValue = -1;
            string sErrorMsg = string.Empty;
            int iUnreadReadCount = 0;

            try
            {
                iReturnValue = oDocument.UpdateReadStatusOfWSItems(ref oDsread, (int)ReadStatus.Read, ref sErrorMsg, ref iUnreadReadCount);
                if (iReturnValue == -1)
                {
                    throw new Exception(sErrorMsg);
                }
                UpdateDataSource(oDsread, (int)iUnreadReadCount);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName,
                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        private void UpdateDataSource(DataSet oDsSelectedItems, int iUnreadReadCount)
        {
            try
            {
                if (oDsSelectedItems != null && oDsSelectedItems.Tables.Count > 0 && oDsSelectedItems.Tables[0].Rows.Count > 0)
                {
                    DataRow[] oFilteredRows = null;
                    foreach (DataRow dr in oDsSelectedItems.Tables[0].Rows)
                    {
                        oFilteredRows = oDSMOMWorkspace.Tables[0].Select("ROUTING_ID = " + dr["ROUTING_ID"] + " AND ROUTING_SUB_ID = " + dr["ROUTING_SUB_ID"]);
                        if (oFilteredRows.Length > 0)
                        {
                            oFilteredRows[0]["IS_READ"] = dr["IS_READ"];

                            if (dr["IS_READ"].ToString() == "1")
                                oFilteredRows[0]["READ_UNREAD"] = "Read";
                            else if (dr["IS_READ"].ToString() == "0")
                                oFilteredRows[0]["READ_UNREAD"] = "Unread";
                        }
                    }
                    this.gridView1.RefreshData();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        private void Enable_MOM_MenuNavBarOptions(bool IsEnableMenuNavBarItems, ref string sErr)
        {
            try
            {
                //Menu Actions
                tsmViewMom.Enabled = IsEnableMenuNavBarItems;
                tsmShowDetails.Enabled = IsEnableMenuNavBarItems;
                tsmCloseActionItem.Enabled = IsEnableMenuNavBarItems;
                updateActionTakenToolStripMenuItem.Enabled = IsEnableMenuNavBarItems;
                holdToolStripMenuItem.Enabled = IsEnableMenuNavBarItems;
                //Context menu
                cmuMarkAsRead.Enabled = IsEnableMenuNavBarItems;
                cmuMarkAsUnread.Enabled = IsEnableMenuNavBarItems;

                //NavBar Actions
                monbiShowAIDetails.Enabled = IsEnableMenuNavBarItems;
                monbiShowMOMDetails.Enabled = IsEnableMenuNavBarItems;
                monbiAIClose.Enabled = IsEnableMenuNavBarItems;
                monbiUpdateActionTakenWS.Enabled = IsEnableMenuNavBarItems;
                monbiHoldWS.Enabled = IsEnableMenuNavBarItems;
            }
            catch (Exception ex)
            {
                sErr = ex.ToString();
            }
        }

        private void Toggle_MOM_Options(bool IsMenuItem, bool IsNavBarItem, ref string sErr)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                if (iSelectedRowsCount > 0 && iReadStatusOfRows == (int)ReadStatus.Unread)
                {
                    if (IsMenuItem)
                    {
                        cmuMarkAsRead.Enabled = true;
                        cmuMarkAsUnread.Enabled = false;
                    }
                }
                if (iReadStatusOfRows == (int)ReadStatus.Read && iSelectedRowsCount > 0)
                {
                    if (IsMenuItem)
                    {
                        cmuMarkAsRead.Enabled = false;
                        cmuMarkAsUnread.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                sErr = ex.ToString();
            }
        }

        private void cmnuMOM_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;
                string sErr = string.Empty;
                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                if (iSelectedRowsCount < 1)
                {
                    Enable_MOM_MenuNavBarOptions(false, ref sErr);
                }
                else
                {
                    Enable_MOM_MenuNavBarOptions(true, ref sErr);
                    Toggle_MOM_Options(true, false, ref sErr);
                }
                ManageHoldMenu();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, " MOM"); }
                catch { }
            }
        }

        private void ManageHoldMenu()
        {
            int iHolded = -1;
            int iObject_id = 0;
            int iMom_id = 0;
            int iRC = -1;
            string[] sSQL = new string[1];
            string sErr = string.Empty;
            ColumnView gv = null;
            gv = (ColumnView)(grdMOM.FocusedView);
            DataSet oDSMOM = null;
            DataRow oDataRow = null;

            try
            {
                if (gv.GetSelectedRows().Length == 1)
                {
                    holdToolStripMenuItem.Enabled = true;
                    oDataRow = ((ColumnView)gv).GetDataRow(Convert.ToInt32(gv.FocusedRowHandle.ToString()));
                    if (oDataRow != null)
                    {
                        iObject_id = Convert.ToInt32(oDataRow["OBJECT_ID"]);
                        iMom_id = Convert.ToInt32(oDataRow["MOM_ID"]);
                    }

                    sSQL[0] = "*,SELECT * from MOM_DETAILS WHERE MOM_ID=" + iMom_id + " and ITEM_ID = " + iObject_id;
                    iRC = oTools.GetData(oTools.Native, sSQL, ref oDSMOM, ref sErr);
                    if (oDSMOM != null && oDSMOM.Tables.Count > 0 && oDSMOM.Tables[0].Rows.Count > 0)
                    {
                        int.TryParse(oDSMOM.Tables[0].Rows[0]["STATUS"].ToString(), out iHolded);
                    }

                    if (iHolded == 0)
                    {
                        holdToolStripMenuItem.Text = "Hold";
                        monbiHoldWS.Caption = "Hold";
                    }
                    else if (iHolded == 2)
                    {
                        holdToolStripMenuItem.Text = "Resume";
                        monbiHoldWS.Caption = "Resume";
                    }
                }
                else
                {
                    holdToolStripMenuItem.Enabled = false;
                    monbiHoldWS.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " ", " MOM "); }
                catch { }
            }
        }

        private void tsmOptions_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);
                switch (iReadStatusOfRows)
                {
                    case (int)ReadStatus.Unread:
                        {
                            tsmMarkAsRead.Enabled = true;
                            tsmMarkAsUnRead.Enabled = false;
                            break;
                        }
                    case (int)ReadStatus.Read:
                        {
                            tsmMarkAsRead.Enabled = false;
                            tsmMarkAsUnRead.Enabled = true;
                            break;
                        }
                    case (int)ReadStatus.Both:
                        {
                            tsmMarkAsRead.Enabled = true;
                            tsmMarkAsUnRead.Enabled = true;
                            break;
                        }
                    default:
                        {
                            tsmMarkAsRead.Enabled = false;
                            tsmMarkAsUnRead.Enabled = false;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }

        #endregion

        private void tsmShowDetails_Click(object sender, EventArgs e)
        {
            try
            {
                ShowItemDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        private void tsmViewMom_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMOMDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        private void tsmCloseActionItem_Click(object sender, EventArgs e)
        {
            try
            {
                CloseActionItem();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "monbiAIClose", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        private void CloseActionItem()
        {
            oTools.Msg("Initialising...");
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int iMOMId = 0;
            int iAINo = 0;
            int iRunId = 0;
            int iRoutingId = 0;
            int iroutingsubId = 0;
            try
            {
                GridView oGridView = (GridView)grdMOM.FocusedView;

                if (grdMOM.FocusedView.RowCount == 0)
                    return;

                if (oGridView.Name.ToString() == "gridView1")
                {
                    DataRow oDataRow = null;
                    oDataRow = oGridView.GetDataRow(oGridView.GetSelectedRows()[0]);
                    int.TryParse(oDataRow["MOM_ID"].ToString(), out iMOMId);
                    int.TryParse(oDataRow["OBJECT_ID"].ToString(), out iAINo);
                    int.TryParse(oDataRow["RUN_ID"].ToString(), out iRunId);
                    int.TryParse(oDataRow["ROUTING_ID"].ToString(), out iRoutingId);
                    int.TryParse(oDataRow["ROUTING_SUB_ID"].ToString(), out iroutingsubId);

                    if (oMomTools == null)
                        oMomTools = new MOMTools(ref oTools);
                    oMomTools.CloseActionItem(iMOMId, iAINo, iRoutingId, iroutingsubId, iRunId, -1);

                    DisplayMOMWorkspaceDetails();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "CloseActionItem", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        #region gridView1 events
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                GridView View = sender as GridView;
                if (e.RowHandle >= 0)
                {
                    string sReadUnread = ((GridView)sender).GetRowCellValue(e.RowHandle, View.Columns["IS_READ"]).ToString();
                    Font oFont = null;

                    if (sReadUnread == string.Empty || sReadUnread == "0")
                    {
                        oFont = new Font(gridView1.Appearance.Row.Font, FontStyle.Bold);
                        e.Appearance.Font = oFont;
                    }
                    else if (sReadUnread == "1")
                    {
                        oFont = new Font(gridView1.Appearance.Row.Font, FontStyle.Regular);
                        e.Appearance.Font = oFont;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            string sErr = string.Empty;
            Workflow.cWorkFlow oProcess = new Workflow.cWorkFlow(ref oTools);
            try
            {
                if (((ColumnView)grdMOM.FocusedView).SelectedRowsCount == 1)
                {
                    ManageHoldMenu();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " gridView1_FocusedRowChanged ", "MOM"); }
                catch { }
            }
            finally
            {
                oProcess = null;
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ShowItemDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                bool bItemMode = false, bMoMMode = false;

                DataSet oOrginalSelectedItemsDetails = null;
                int iSelectedRowsCount = -1, iReadStatusOfRows = -1;
                int iMomId = -2;

                GetSelectedRows(ref oOrginalSelectedItemsDetails, ref iSelectedRowsCount, ref iReadStatusOfRows);

                if (iSelectedRowsCount == 1)
                {
                    bItemMode = true;
                    if (oOrginalSelectedItemsDetails != null && oOrginalSelectedItemsDetails.Tables.Count > 0 && oOrginalSelectedItemsDetails.Tables[0].Rows.Count > 0)
                        int.TryParse(oOrginalSelectedItemsDetails.Tables[0].Rows[0]["MOM_ID"].ToString(), out iMomId);
                }
                else
                {
                    bItemMode = false;
                }
                monbiAIClose.Enabled = bItemMode;
                monbiUpdateActionTakenWS.Enabled = bItemMode;
                monbiHoldWS.Enabled = bItemMode;
                monbiShowAIDetails.Enabled = bItemMode;

                tsmCloseActionItem.Enabled = bItemMode;
                tsmShowDetails.Enabled = bItemMode;

                if (iMomId > 0)
                    bMoMMode = true;
                else
                    bMoMMode = false;

                monbiShowMOMDetails.Enabled = bMoMMode;
                tsmViewMom.Enabled = bMoMMode;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "gridView1_SelectionChanged", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        #endregion

        public void GetSeletedRows(ref DataTable oDtSelected)
        {
            try
            {

                int[] selectedRows = (this.grdMOM.FocusedView as ColumnView).GetSelectedRows();

                if (grdMOM.FocusedView.DataSource == null)
                    return;
                oDtSelected = ((DataView)this.grdMOM.FocusedView.DataSource).ToTable().Clone();

                oDtSelected.Rows.Clear();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    try
                    {
                        oDtSelected.ImportRow(((DevExpress.XtraGrid.Views.Grid.GridView)this.grdMOM.FocusedView).GetDataRow(selectedRows[i]));
                    }
                    catch { }
                }
                oDtSelected.AcceptChanges();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "GetSeletedRows", this.Name, " Document"); }
                catch (Exception) { }
            }

        }

        public void ShowRefreshedData()
        {
            try
            {
                GridView gv = null;
                gv = (GridView)(grdMOM.FocusedView);
                //Start of code for deleting the selected rows
                int[] selectedRows = (this.grdMOM.FocusedView as ColumnView).GetSelectedRows();
                if (selectedRows.Length != 0)
                {
                    for (int i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        gv.DeleteRow(selectedRows[i]);
                    }
                }
                //End of code for deleting the selected rows
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "ShowRefreshedData", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        #region Grid drag& drop

        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && downHitInfo != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    Rectangle dragBox = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                    if (!dragBox.Contains(new Point(e.X, e.Y)))
                    {
                        DataRow dtRow = gridView1.GetDataRow(downHitInfo.RowHandle);

                        this.grdMOM.DoDragDrop(dtRow, DragDropEffects.Move);
                        downHitInfo = null;
                        DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }
            }
            catch { } 
        }
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            try {
            oMEA = e;
            GridView gv = sender as GridView;
                
            downHitInfo = null;

            GridHitInfo hit = gridView1.CalcHitInfo(new Point(e.X, e.Y));

            if (ModifierKeys != Keys.None) return;
            if (e.Button == MouseButtons.Left && hit.RowHandle >= 0)
                downHitInfo = hit;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, " MOM"); }
                catch { }
            }
        }
        public void drag_drop_multi_Folder(ref int folderid, ref string sObject_type, ref DataTable oDtSelected)
        {
            try
            {
                int[] selectedRows = (this.grdMOM.FocusedView as ColumnView).GetSelectedRows();

                oDtSelected = ((DataView)this.grdMOM.FocusedView.DataSource).ToTable().Clone();
                oDtSelected.Rows.Clear();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    try
                    {
                        oDtSelected.ImportRow(((DevExpress.XtraGrid.Views.Grid.GridView)this.grdMOM.FocusedView).GetDataRow(selectedRows[i]));
                    }
                    catch { }
                }
                oDtSelected.AcceptChanges();

                ShowRefreshedData();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "drag_drop_multi_Folder", this.Name, "MOM"); }
                catch (Exception) { }
            }
        }

        #endregion

        private void updateActionTakenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateActionTaken();
        }

        private void UpdateActionTaken()
        {
            int iReturn = -1;
            int iRunId = 0, iMomId = 0;
            DataRow oDataRow = null;
            ColumnView gv = null;
            string sErr = string.Empty;
            try
            {
                gv = (ColumnView)(grdMOM.FocusedView);
                if (((ColumnView)gv).RowCount == 0)
                    return;

                oDataRow = ((ColumnView)gv).GetDataRow(((ColumnView)gv).GetSelectedRows()[0]);

                if (oDataRow != null)
                {
                    iMomId = Convert.ToInt32(oDataRow["MOM_ID"].ToString());
                    iRunId = Convert.ToInt32(oDataRow["OBJECT_ID"].ToString());
                }

                CheckAndUpdateReadStatus();

                MOMTools oMOM = new MOMTools(ref oTools);
                string sMoMRefNo = string.Empty;
                sMoMRefNo = Convert.ToString(oDataRow["MOM_REF_NO"]);

                iReturn = oMOM.UpdateActionItem(iRunId, iMomId, sMoMRefNo, ref sErr);
                DisplayMOMWorkspaceDetails();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " UpdateActionTaken ", "MOM"); }
                catch { }
            }
        }

        private void holdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HoldActionItem();
        }

        private void HoldActionItem()
        {
            int iRC = -1;
            int iRunId = 0, iMomId = 0;
            string[] sSQL = new string[1];
            string sErr = string.Empty;
            string sMoMRefNo = string.Empty;
            int iStatus = 0;
            DataSet oDsMOM = new DataSet();
            DataRow oDataRow = null;
            ColumnView gv = null;
            try
            {
                gv = (ColumnView)(grdMOM.FocusedView);
                oDataRow = ((ColumnView)gv).GetDataRow(((ColumnView)gv).GetSelectedRows()[0]);

                if (oDataRow != null)
                {
                    iMomId = Convert.ToInt32(oDataRow["MOM_ID"].ToString());
                    iRunId = Convert.ToInt32(oDataRow["OBJECT_ID"].ToString());
                }

                CheckAndUpdateReadStatus();

                sSQL[0] = "*,SELECT * from MOM_DETAILS WHERE MOM_ID=" + iMomId + " and ITEM_ID = " + iRunId;
                iRC = oTools.GetData(oTools.Native, sSQL, ref oDsMOM, ref sErr);
                if (iRC != 1) throw new Exception(sErr);

                MOMTools oMOM = new MOMTools(ref oTools);
                sMoMRefNo = Convert.ToString(oDataRow["MOM_REF_NO"]);
                if (oDsMOM != null && oDsMOM.Tables.Count > 0 && oDsMOM.Tables[0].Rows.Count > 0 && Int32.TryParse(oDsMOM.Tables[0].Rows[0]["STATUS"].ToString(), out iStatus) && iStatus != 2)
                {
                    iRC = oMOM.Hold_link(iRunId, iMomId, iStatus, sMoMRefNo);
                    if (iRC > 0)
                    {
                        holdToolStripMenuItem.Text = "Resume";
                        monbiHoldWS.Caption = "Resume";
                    }
                }
                else
                {
                    iRC = oMOM.Hold_link(iRunId, iMomId, iStatus, sMoMRefNo);
                    if (iRC > 0)
                    {
                        holdToolStripMenuItem.Text = "Hold";
                        monbiHoldWS.Caption = "Hold";
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " HoldActionItem ", "MOM"); }
                catch { }
            }
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        private void ExpandAllGroup()
        {
            gridView1.ExpandAllGroups();
        }

        private void CollapaseAllGroup()
        {
            gridView1.CollapseAllGroups();
        }

        private void monbiCollapseAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CollapaseAllGroup();
            }
            catch { }
        }

        private void monbiExplandAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ExpandAllGroup();
            }
            catch { }
        }
    }
}
