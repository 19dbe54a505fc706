/*
 * Lets the user pick a MOM record by its reference number, loads that record's detail items and
 * actionees from the database, and shows them in a grid filtered by two check boxes. Browsing
 * opens a search dialog whose event writes the chosen reference into the read-only text box.
 * fillActionItem then resolves the id, loads the items, merges actionee names into a comma-joined
 * column and adds the ICHK and CLOSE_ACTION_ITEM flag columns. Import copies the ticked rows,
 * stamped with the source reference, into opDsActionDetails, exposes the actionee set through
 * opDsActionee, and closes. The two check box states are read from a search-value cache on load
 * and written back on closing as a four-character token.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Shared;
using System.Reflection;
using WMsg;

namespace MOM
{
    public class frmImportActionItems : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies data access (GetData, CompileSQL), error logging and the application name. Only
        /// the three-argument constructor sets it, so callers that need loading or importing must
        /// use that constructor.
        /// </summary>
        private Tools oTools; 
        private System.Windows.Forms.Label lblMOMNumber;
        private System.Windows.Forms.TextBox txtmomrefno;
        private System.Windows.Forms.Button btnMOMbrowse;        

        private string sMOMRefNumber = string.Empty;
        /// <summary>
        /// Receives error text from the data helpers; fillActionItem passes this same field to each
        /// loader in turn.
        /// </summary>
        private string sErr = string.Empty;
        /// <summary>
        /// Id resolved from the reference number by GetMOMID; -1 until a lookup succeeds, and
        /// reused for both the item and actionee queries.
        /// </summary>
        private int iMOMid = -1;
        private System.Windows.Forms.CheckBox chkOpenActionItems;
        private System.Windows.Forms.CheckBox chkInformationItem;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grdImportAction;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewAction;
        private DevExpress.XtraGrid.Columns.GridColumn gcItemdes;
        private DevExpress.XtraGrid.Columns.GridColumn gcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee;
        private DevExpress.XtraGrid.Columns.GridColumn gcRemarks;
        private System.Windows.Forms.GroupBox grpBDetails;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button bnImport;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gcItemType;
        /// <summary>
        /// Public results read by the caller after the dialog closes. bnImport_Click replaces
        /// opDsActionDetails with a new set holding only the imported rows, and points opDsActionee
        /// at oDsActioneeDetails.
        /// </summary>
        public DataSet opDsActionDetails = new DataSet();
        public DataSet opDsActionee = new DataSet();
        private DataSet oDsITems = new DataSet();
        /// <summary>
        /// Working set behind the grid; the grid binds to the DefaultView of its first table, so
        /// RowFilter changes show at once. The constructor swaps in the caller's set, and
        /// GetItemDetails reloads it.
        /// </summary>
        private DataSet oDsItemDetails = new DataSet();
        private DataSet oDsActioneeDetails = new DataSet();

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn gcCloseActionItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiChkCloseActionItems;

        public frmImportActionItems()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The caller's action-detail set becomes the working set, so the filter and the flag
        /// columns this form adds land on that same object unless a later load replaces the
        /// reference.
        /// </summary>
        public frmImportActionItems(ref Tools orTools, ref DataSet roDsActionDetails, ref DataSet roDsActionee)
        {
            InitializeComponent();
            oTools = orTools;
            oDsItemDetails = roDsActionDetails;
        }

        /// <summary>
        /// Sets the grid's RowFilter from the two check boxes. Both ticked: open (STATUS 0) items
        /// of either type. Neither ticked: action items of any status. Only the open box ticked:
        /// open action items. Only the information box ticked: both types, whatever their status.
        /// For example, a closed action item stays visible with only the information box ticked but
        /// disappears once the open box is ticked as well. Nothing changes when the table has no
        /// rows.
        /// </summary>
        private void CheckFillData()
        {
            if (oDsItemDetails != null)
            {
                if (oDsItemDetails.Tables[0] != null && oDsItemDetails.Tables[0].Rows != null && oDsItemDetails.Tables[0].Rows.Count != 0)
                {
                    if (chkOpenActionItems.Checked && chkInformationItem.Checked)
                        oDsItemDetails.Tables[0].DefaultView.RowFilter = "STATUS =0 AND (ITEM_TYPE_DESC ='Action Item' OR  ITEM_TYPE_DESC ='Information')";
                    else if (!chkOpenActionItems.Checked && !chkInformationItem.Checked)
                        oDsItemDetails.Tables[0].DefaultView.RowFilter = "ITEM_TYPE_DESC ='Action Item'";
                    else if (chkOpenActionItems.Checked && !chkInformationItem.Checked)
                        oDsItemDetails.Tables[0].DefaultView.RowFilter = "STATUS =0 AND ITEM_TYPE_DESC ='Action Item' ";
                    else if (!chkOpenActionItems.Checked && chkInformationItem.Checked)
                        oDsItemDetails.Tables[0].DefaultView.RowFilter = "ITEM_TYPE_DESC ='Action Item' OR  ITEM_TYPE_DESC ='Information'";
                    else
                        oDsItemDetails.Tables[0].DefaultView.RowFilter = "ITEM_id<>-999";
                }
            }
        }
        #region Local Functions
        //Get the Actionee Details
        private int GetActioneeDetails(int iMomID, ref DataSet oDsActioneeDetails, ref string sErr)
        {
            // Returns GetData's code, where 1 means success, and callers stop on -1 or 0. If
            // GetData throws, the error is logged and shown, sErr holds the message, and -1 is
            // returned.
            int iRetVal = -1; string[] sSql = new string[1];
            try
            {
                // The query is the single element of a string array, the form GetData takes.
                // ACTIONEE joins the user name with the login in parentheses. The left join keeps
                // actionee rows whose login has no user record.
                sSql[0] = "*," +
                    "SELECT MA.ITEM_ID, UM.USER_NAME + ' ( '+ UM.LOGIN_NAME + ' ) '  AS ACTIONEE " +
                    ",UM.LOGIN_NAME, UM.USER_NAME " +
                    "FROM MOM_AI_ACTIONEE AS MA " +
                    "LEFT OUTER JOIN USER_MSTR AS UM " +
                    "ON UM.LOGIN_NAME=MA.ACTIONEE  " +
                    "WHERE MOM_ID  =  N'" + iMomID + " ' ";
                iRetVal = oTools.GetData(oTools.Native, sSql, ref oDsActioneeDetails, ref sErr);
                if (iRetVal != 1) { return iRetVal; }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                sErr = ex.Message;
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }
        #region GetItemDetails
        //Get the Item Details
        private int GetItemDetails(int iMomID, ref DataSet oDsItems, ref string sErr)
        {
            int iRetVal = -1; string[] sSql = new string[1];
            try
            {
                // The CASE expressions turn ITEM_TYPE 1/0 into 'Action Item'/'Information' and
                // status 1/0 into 'Closed'/'Open', and ISNULL turns a null ACTION_RULE into 0.
                // These literal texts must match the filter strings in CheckFillData and
                // bnImport_Click.
                sSql[0] = "*," +
                "Select ITEM_TYPE,"
                 + "Case ITEM_TYPE When 1 then 'Action Item' When 0 then 'Information' End As ITEM_TYPE_DESC"
                 + ", OTHER_MOM_REF,ITEM_DESCRIPTION,COMP_DATE"
                 + ",CREATED_ON,ACTION_TYPE_ID,REMARKS,STATUS"
                 + ",Case status When 1 then 'Closed' When 0 then 'Open' End     as STATUS_DESC,ITEM_HEADER,ACT_REQ,"
                 + "MOM_ID, ITEM_ID, ACTION_TAKEN, DONE_BY,ISNULL(ACTION_RULE,0) AS  ACTION_RULE "
                + " From MOM_DETAILS "
                + " Where MOM_ID =  N'" + iMomID + " ' ";
                iRetVal = oTools.GetData(oTools.Native, sSql, ref oDsItems, ref sErr);
                if (iRetVal != 1) { return iRetVal; }

                // Information items get an empty status label. The value is trimmed and uppercased
                // before comparing, so case and padding differences from the CASE text still
                // match.
                foreach (DataRow itm in oDsItems.Tables[0].Rows)
                {
                    if (itm["ITEM_TYPE_DESC"].ToString().Trim().ToUpper() == "INFORMATION")
                        itm["STATUS_DESC"] = "";
                }
                // Commits the label edits so they don't leave rows in the Modified state.
                oDsItems.AcceptChanges();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                sErr = ex.Message;
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }
        //getmomid
        #endregion GetItemDetails
        public int GetMOMID(string sRefNo, ref string rsErr)
        {
            int iRetVal = -1;
            DataSet dsMOMID = null; string[] sSQLSel = new string[1];
            // The reference is placed inside N'...' quotes; fillActionItem runs it through
            // oTools.CompileSQL before calling.
            sSQLSel[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + sRefNo + "'";
            try
            {
                iRetVal = oTools.GetData(oTools.Native, sSQLSel, ref dsMOMID, ref rsErr);
                if (iRetVal != 1) { return iRetVal; }
                if (dsMOMID != null && dsMOMID.Tables[0] != null && dsMOMID.Tables[0].Rows != null)
                {
                    if (dsMOMID.Tables[0].Rows.Count == 0)
                    {
                        iRetVal = 0;
                        return iRetVal;
                    }
                    else
                    {
                        // A null or empty id is reported as -1, the same as a failed query, so
                        // fillActionItem stops.
                        if (dsMOMID.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || dsMOMID.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                            return iRetVal;
                        if (dsMOMID.Tables[0].Rows.Count > 0)
                        {
                            int iRetValu = Convert.ToInt32(dsMOMID.Tables[0].Rows[0]["MOM_ID"]);
                            return iRetValu;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                rsErr = ex.Message;
            }
            return iRetVal;
        }
        #endregion
 
        #region Events
        //Delegate Event

        public void ExtinguishFire(object sender, frmSearchMOM.FireEventArgs e)
        {
            // Code to execution when the event occurs
            MOMTools oMOMTools = new MOMTools(ref oTools);
            try
            {
                // Runs while the search dialog is still open; the reference it stores is what
                // fillActionItem reads once ShowDialog returns. Errors are only logged.
                txtmomrefno.Text = e.sVMomRefNo.ToString();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }
        #endregion
        #region UserDefined functions
        /// <summary>
        /// Steps run in order: resolve the id, load the items, make sure ACTIONEE exists, load the
        /// actionees, merge them, add the flag columns, bind, then filter. Any loader returning -1
        /// or 0 returns before binding, so the grid keeps what it showed before.
        /// </summary>
        private void fillActionItem()
        {
            int iRetVal = -1;
            string[] sSql = new string[1];
            try
            {
                // 0 means no record has this reference and -1 means the lookup failed; both leave
                // the form as it was.
                iMOMid = GetMOMID(oTools.CompileSQL(txtmomrefno.Text.Trim()), ref sErr);
                if (iMOMid == -1 || iMOMid == 0)
                {
                    return;
                }
                iRetVal = GetItemDetails(iMOMid, ref oDsItemDetails, ref sErr);
                if (iRetVal == -1 || iRetVal == 0)
                {
                    return;
                }

                // Added only when missing, because adding a second column with the same name
                // throws, and browsing can run this method many times.
                if (!oDsItemDetails.Tables[0].Columns.Contains("ACTIONEE"))
                {
                    DataColumn newColActioneeInAction = new DataColumn("ACTIONEE", typeof(string));
                    oDsItemDetails.Tables[0].Columns.Add(newColActioneeInAction);
                    oDsItemDetails.AcceptChanges();
                }

                iRetVal = GetActioneeDetails(iMOMid, ref oDsActioneeDetails, ref sErr);
                if (iRetVal == -1 || iRetVal == 0)
                {
                    return;
                }
                DataRow[] r = null;
                // For each item, selects the actionee rows with the same ITEM_ID and joins their
                // trimmed ACTIONEE texts with commas. For example, two matches "A ( a ) " and "B (
                // b ) " become "A ( a ),B ( b ),", and the trailing comma is cut below.
                foreach (DataRow rowITem in oDsItemDetails.Tables[0].Rows)
                {
                    int iItemId = 0;
                    string sActioneeName = string.Empty;

                    // Only ids that parse and are positive trigger a lookup.
                    if (Int32.TryParse(rowITem["ITEM_ID"].ToString(), out iItemId))
                        if (iItemId > 0)
                            r = oDsActioneeDetails.Tables[0].Select("ITEM_ID = " + iItemId);

                    if (r.Length != 0)
                    {
                        foreach (DataRow rowActionee in r)
                        {
                            sActioneeName = sActioneeName + rowActionee["ACTIONEE"].ToString().Trim() + ",";
                        }
                    }

                    // DataTable column lookup ignores case when one name matches, so "Actionee"
                    // finds the ACTIONEE column. Items with no actionees keep DBNull.
                    if (sActioneeName.Length > 0)
                        rowITem["Actionee"] = sActioneeName.Substring(0, sActioneeName.Length - 1);
                    oDsItemDetails.Tables[0].AcceptChanges();
                }

                // ICHK is the selection flag bound to the first grid column, whose check editor
                // stores 1 when ticked and 0 when not. Every row starts unticked, and import and
                // select-all both read and write this flag.
                if (!oDsItemDetails.Tables[0].Columns.Contains("ICHK"))
                    oDsItemDetails.Tables[0].Columns.Add("ICHK", typeof(int));
                foreach (DataRow dr in oDsItemDetails.Tables[0].Rows)
                    dr["ICHK"] = 0;




                // Bound to the gcCloseActionItem check editor with the same 1/0 values. It travels
                // to the caller because bnImport_Click clones this table's schema.
                if (!oDsItemDetails.Tables[0].Columns.Contains("CLOSE_ACTION_ITEM"))
                    oDsItemDetails.Tables[0].Columns.Add("CLOSE_ACTION_ITEM", typeof(int));
                foreach (DataRow dr in oDsItemDetails.Tables[0].Rows)
                    dr["CLOSE_ACTION_ITEM"] = 0;

                oDsItemDetails.AcceptChanges();

                // When the table has rows, CheckFillData below replaces both of these filters.
                // With an empty table they remain.
                if (chkInformationItem.Checked)
                {
                    oDsItemDetails.Tables[0].DefaultView.RowFilter = "ITEM_TYPE_DESC ='Information' ";
                    oDsItemDetails.AcceptChanges();
                }
                if (chkOpenActionItems.Checked)
                {
                    oDsItemDetails.Tables[0].DefaultView.RowFilter = "STATUS =0 ";
                    oDsItemDetails.AcceptChanges();
                }


                // Binding the view rather than the table lets later RowFilter changes from the
                // check boxes refresh the grid without rebinding.
                grdImportAction.DataSource = oDsItemDetails.Tables[0].DefaultView;
                CheckFillData();
            }
            catch (Exception ex)
            {
                // The user sees a fixed message; the exception detail goes only to the error log.
                MessageBox.Show(MsgManager.GetMessage("M_1068"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        private void frmImportActionItems_Load(object sender, System.EventArgs e)
        {
            // Clearing the box first means the CheckedChanged handlers raised by restoring the
            // check boxes below skip CheckFillData, since no data is loaded yet.
            txtmomrefno.Text = "";

            ArrayList oSearchModule = new ArrayList();

            try
            {
                oSearchModule = WBizLogics.CAccessGateway.Get_SearchValueFromCache(WBizLogics.CAccessGateway.SearhModule.ImportActionItems);
                if (oSearchModule.Count > 0)
                {
                    // The token's second character drives the information box and its third the
                    // open box. For example, "#FT#" unticks information and ticks open. An unknown
                    // or missing token leaves the layout defaults.
                    if (oSearchModule[0].ToString() == "#TT#")
                    {
                        chkInformationItem.Checked = true;
                        chkOpenActionItems.Checked = true;
                    }
                    else if (oSearchModule[0].ToString() == "#FF#")
                    {
                        chkInformationItem.Checked = false;
                        chkOpenActionItems.Checked = false;
                    }
                    else if (oSearchModule[0].ToString() == "#FT#")
                    {
                        chkInformationItem.Checked = false;
                        chkOpenActionItems.Checked = true;
                    }
                    else if (oSearchModule[0].ToString() == "#TF#")
                    {
                        chkInformationItem.Checked = true;
                        chkOpenActionItems.Checked = false;
                    }
                }
                #region Common

                #region EventWiring
                CWEIManager oCWEIManager = null;
                object currentForm = null;
                oCWEIManager = new CWEIManager(ref oTools);
                currentForm = this;
                string sRetVal = string.Empty;
                // Passes this form by reference with the module and form names; no further action
                // depends on the result.
                if (oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name,
                    this.Name, ref currentForm, ref sRetVal) == 1) { }
                #endregion EventWiring



                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1069"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }

            // Placed after the catch, so localisation runs even when restoring the settings
            // failed.
            Localise();
        }
        private void Localise()
        {
            CGuiApi oCGui = new CGuiApi();
            Form oFrm = null;
            string sRefMessage = string.Empty;
            try
            {
                oFrm = (Form)this;
                // An empty catch means a localisation error never stops the form from opening.
                if (oCGui.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref oFrm, ref sRefMessage) != 1) return;
            }
            catch { }
        }
        private void btnMOMbrowse_Click(object sender, System.EventArgs e)
        {
            try
            {

                // The handler is attached before ShowDialog so the chosen reference is in the text
                // box by the time the modal dialog returns. fillActionItem then reloads for
                // whatever the box holds, including an unchanged reference if no FireEvent was
                // raised.
                frmSearchMOM f = new frmSearchMOM(ref oTools);
                f.FireEvent += new frmSearchMOM.FireEventHandler(this.ExtinguishFire);
                f.ShowDialog();
                fillActionItem();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1062"), 1200249, true)
                     , oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Needs at least one ticked row. DataTable.Select searches the whole table, not the
        /// filtered view, so ticked rows hidden by the filter can also be imported.
        /// </summary>
        private void bnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (oDsItemDetails == null || oDsItemDetails.Tables.Count == 0)
                    return;
                if (oDsItemDetails.Tables[0].Select("ICHK=1").Length == 0)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_2814"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DataRow[] rowITemAction;

                if (!oDsItemDetails.Tables[0].Columns.Contains("IMPORTED_FROM"))
                {
                    DataColumn newColAction = new DataColumn("IMPORTED_FROM", typeof(string));
                    oDsItemDetails.Tables[0].Columns.Add(newColAction);
                    oDsItemDetails.AcceptChanges();
                }
                rowITemAction = null;
                // Clone copies the schema, including the just-added IMPORTED_FROM column, but no
                // rows, so ImportRow can copy matching rows across.
                opDsActionDetails = oDsItemDetails.Clone();

                // The three passes decide what is copied. Ticked information items are copied only
                // when the information box is ticked. Ticked action items are limited to open ones
                // when the open box is ticked, and copied whatever their status when it is
                // unticked. For example, with ticked rows for one information item, one open and
                // one closed action item: both boxes ticked gives the information item and the
                // open one; neither ticked gives both action items.
                if (chkInformationItem.CheckState == CheckState.Checked)
                {
                    rowITemAction = oDsItemDetails.Tables[0].Select("ICHK=1 AND ITEM_TYPE_DESC ='Information'");

                    if (rowITemAction.Length != 0)
                    {
                        foreach (DataRow rowAction in rowITemAction)
                        {
                            // Writes the source reference onto the source row before copying, so
                            // the copy carries it.
                            rowAction["IMPORTED_FROM"] = txtmomrefno.Text;
                            opDsActionDetails.Tables[0].ImportRow(rowAction);
                            opDsActionDetails.AcceptChanges();
                        }
                    }
                }
                if (chkOpenActionItems.CheckState == CheckState.Checked)
                {
                    rowITemAction = oDsItemDetails.Tables[0].Select("ICHK=1 AND STATUS =0 AND ITEM_TYPE_DESC ='Action Item'");

                    if (rowITemAction.Length != 0)
                    {
                        foreach (DataRow rowAction in rowITemAction)
                        {
                            rowAction["IMPORTED_FROM"] = txtmomrefno.Text;
                            opDsActionDetails.Tables[0].ImportRow(rowAction);
                            opDsActionDetails.AcceptChanges();
                        }
                    }
                }
                if (chkOpenActionItems.CheckState == CheckState.Unchecked)
                {
                    rowITemAction = oDsItemDetails.Tables[0].Select("ICHK=1 AND ITEM_TYPE_DESC ='Action Item'");

                    if (rowITemAction.Length != 0)
                    {
                        foreach (DataRow rowAction in rowITemAction)
                        {
                            rowAction["IMPORTED_FROM"] = txtmomrefno.Text;
                            opDsActionDetails.Tables[0].ImportRow(rowAction);
                            opDsActionDetails.AcceptChanges();
                        }
                    }
                }
                opDsActionDetails.AcceptChanges();

                // Hands over the reference to the full actionee set of this MOM, not just the
                // actionees of the imported items.
                opDsActionee = oDsActioneeDetails;

                // Closing raises FormClosing, which saves the check box states on this path too.
                this.Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Select-all: writes ICHK to every row, including rows hidden by the current filter, which
        /// import then also considers.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (oDsItemDetails != null && oDsItemDetails.Tables.Count > 0 && oDsItemDetails.Tables[0].Rows.Count > 0)
                {
                    if (checkBox1.Checked)
                        foreach (DataRow drw in oDsItemDetails.Tables[0].Rows)
                            drw["ICHK"] = 1;
                    else
                        foreach (DataRow drw in oDsItemDetails.Tables[0].Rows)
                            drw["ICHK"] = 0;
                    oDsItemDetails.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }
        #endregion

        private void chkOpenActionItems_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Refilters only once a reference has been chosen; on load the box is empty, so
                // restoring saved states doesn't filter.
                if (!txtmomrefno.Text.Equals(""))
                {
                    CheckFillData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1058"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        private void chkInformationItem_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the open-items handler: no refilter until a reference is present.
                if (!txtmomrefno.Text.Equals(""))
                {
                    CheckFillData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1058"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // btnClose is also the form's CancelButton, so pressing Esc reaches this handler
                // too.
                Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        private void frmImportActionItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The four conditions cover every combination, so one token is always chosen. It
                // uses the same "#", information, open, "#" layout that the Load handler decodes.
                string function = string.Empty;

                if (!chkInformationItem.Checked && !chkOpenActionItems.Checked)
                    function = "#FF#";
                if (chkInformationItem.Checked && chkOpenActionItems.Checked)
                    function = "#TT#";
                if (!chkInformationItem.Checked && chkOpenActionItems.Checked)
                    function = "#FT#";
                if (chkInformationItem.Checked && !chkOpenActionItems.Checked)
                    function = "#TF#";

                // Runs on every close path, so the next opening restores the last check box
                // states.
                WBizLogics.CAccessGateway.Save_SearchValueToCache(function, WBizLogics.CAccessGateway.SearhModule.ImportActionItems);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgManager.GetMessage("M_1072"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The reference text box is read-only, so a reference can only arrive through the search
        /// dialog. Each grid column binds by FieldName to a column name that the queries or
        /// fillActionItem produce, so renaming a column there needs the same change here. Only the
        /// ICHK and CLOSE_ACTION_ITEM check columns accept edits; the rest block editing and focus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportActionItems));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.lblMOMNumber = new System.Windows.Forms.Label();
            this.txtmomrefno = new System.Windows.Forms.TextBox();
            this.btnMOMbrowse = new System.Windows.Forms.Button();
            this.chkOpenActionItems = new System.Windows.Forms.CheckBox();
            this.chkInformationItem = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.bnImport = new System.Windows.Forms.Button();
            this.grdImportAction = new DevExpress.XtraGrid.GridControl();
            this.grdViewAction = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcItemdes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcActionee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCloseActionItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiChkCloseActionItems = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grpBDetails = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdImportAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiChkCloseActionItems)).BeginInit();
            this.grpBDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMOMNumber
            // 
            resources.ApplyResources(this.lblMOMNumber, "lblMOMNumber");
            this.lblMOMNumber.Name = "lblMOMNumber";
            // 
            // txtmomrefno
            // 
            resources.ApplyResources(this.txtmomrefno, "txtmomrefno");
            this.txtmomrefno.Name = "txtmomrefno";
            this.txtmomrefno.ReadOnly = true;
            // 
            // btnMOMbrowse
            // 
            resources.ApplyResources(this.btnMOMbrowse, "btnMOMbrowse");
            this.btnMOMbrowse.Name = "btnMOMbrowse";
            this.btnMOMbrowse.UseVisualStyleBackColor = true;
            this.btnMOMbrowse.Click += new System.EventHandler(this.btnMOMbrowse_Click);
            // 
            // chkOpenActionItems
            // 
            resources.ApplyResources(this.chkOpenActionItems, "chkOpenActionItems");
            this.chkOpenActionItems.Name = "chkOpenActionItems";
            this.chkOpenActionItems.UseVisualStyleBackColor = true;
            this.chkOpenActionItems.CheckedChanged += new System.EventHandler(this.chkOpenActionItems_CheckedChanged);
            // 
            // chkInformationItem
            // 
            resources.ApplyResources(this.chkInformationItem, "chkInformationItem");
            this.chkInformationItem.Name = "chkInformationItem";
            this.chkInformationItem.UseVisualStyleBackColor = true;
            this.chkInformationItem.CheckedChanged += new System.EventHandler(this.chkInformationItem_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.bnImport);
            this.panel1.Controls.Add(this.grdImportAction);
            this.panel1.Controls.Add(this.grpBDetails);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bnImport
            // 
            resources.ApplyResources(this.bnImport, "bnImport");
            this.bnImport.Name = "bnImport";
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // grdImportAction
            // 
            gridLevelNode1.RelationName = "Level1";
            this.grdImportAction.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            resources.ApplyResources(this.grdImportAction, "grdImportAction");
            this.grdImportAction.MainView = this.grdViewAction;
            this.grdImportAction.Name = "grdImportAction";
            this.grdImportAction.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.rpiChkCloseActionItems});
            this.grdImportAction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewAction});
            // 
            // grdViewAction
            // 
            this.grdViewAction.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gcItemdes,
            this.gcStatus,
            this.gcActionee,
            this.gcRemarks,
            this.gridColumn2,
            this.gridColumn3,
            this.gcItemType,
            this.gcCloseActionItem});
            this.grdViewAction.GridControl = this.grdImportAction;
            this.grdViewAction.Name = "grdViewAction";
            this.grdViewAction.OptionsMenu.EnableColumnMenu = false;
            this.grdViewAction.OptionsMenu.EnableFooterMenu = false;
            this.grdViewAction.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdViewAction.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "ICHK";
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // gcItemdes
            // 
            resources.ApplyResources(this.gcItemdes, "gcItemdes");
            this.gcItemdes.FieldName = "ITEM_DESCRIPTION";
            this.gcItemdes.Name = "gcItemdes";
            this.gcItemdes.OptionsColumn.AllowEdit = false;
            this.gcItemdes.OptionsColumn.AllowFocus = false;
            this.gcItemdes.OptionsColumn.ShowInCustomizationForm = false;
            this.gcItemdes.OptionsFilter.AllowAutoFilter = false;
            this.gcItemdes.OptionsFilter.AllowFilter = false;
            // 
            // gcStatus
            // 
            resources.ApplyResources(this.gcStatus, "gcStatus");
            this.gcStatus.FieldName = "STATUS_DESC";
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.OptionsColumn.AllowEdit = false;
            this.gcStatus.OptionsColumn.AllowFocus = false;
            this.gcStatus.OptionsColumn.ShowInCustomizationForm = false;
            this.gcStatus.OptionsFilter.AllowAutoFilter = false;
            this.gcStatus.OptionsFilter.AllowFilter = false;
            // 
            // gcActionee
            // 
            resources.ApplyResources(this.gcActionee, "gcActionee");
            this.gcActionee.FieldName = "ACTIONEE";
            this.gcActionee.Name = "gcActionee";
            this.gcActionee.OptionsColumn.AllowEdit = false;
            this.gcActionee.OptionsColumn.AllowFocus = false;
            this.gcActionee.OptionsColumn.ShowInCustomizationForm = false;
            this.gcActionee.OptionsFilter.AllowAutoFilter = false;
            this.gcActionee.OptionsFilter.AllowFilter = false;
            // 
            // gcRemarks
            // 
            resources.ApplyResources(this.gcRemarks, "gcRemarks");
            this.gcRemarks.FieldName = "REMARKS";
            this.gcRemarks.Name = "gcRemarks";
            this.gcRemarks.OptionsColumn.AllowEdit = false;
            this.gcRemarks.OptionsColumn.AllowFocus = false;
            this.gcRemarks.OptionsColumn.ShowInCustomizationForm = false;
            this.gcRemarks.OptionsFilter.AllowAutoFilter = false;
            this.gcRemarks.OptionsFilter.AllowFilter = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "ITEM_ID";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowFocus = false;
            this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "MOM_ID";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            // 
            // gcItemType
            // 
            resources.ApplyResources(this.gcItemType, "gcItemType");
            this.gcItemType.FieldName = "ITEM_TYPE_DESC";
            this.gcItemType.Name = "gcItemType";
            this.gcItemType.OptionsColumn.AllowEdit = false;
            this.gcItemType.OptionsColumn.AllowFocus = false;
            this.gcItemType.OptionsColumn.ShowInCustomizationForm = false;
            this.gcItemType.OptionsFilter.AllowAutoFilter = false;
            this.gcItemType.OptionsFilter.AllowFilter = false;
            // 
            // gcCloseActionItem
            // 
            resources.ApplyResources(this.gcCloseActionItem, "gcCloseActionItem");
            this.gcCloseActionItem.ColumnEdit = this.rpiChkCloseActionItems;
            this.gcCloseActionItem.FieldName = "CLOSE_ACTION_ITEM";
            this.gcCloseActionItem.Name = "gcCloseActionItem";
            // 
            // rpiChkCloseActionItems
            // 
            resources.ApplyResources(this.rpiChkCloseActionItems, "rpiChkCloseActionItems");
            this.rpiChkCloseActionItems.Name = "rpiChkCloseActionItems";
            this.rpiChkCloseActionItems.ValueChecked = 1;
            this.rpiChkCloseActionItems.ValueUnchecked = 0;
            // 
            // grpBDetails
            // 
            this.grpBDetails.Controls.Add(this.chkInformationItem);
            this.grpBDetails.Controls.Add(this.lblMOMNumber);
            this.grpBDetails.Controls.Add(this.chkOpenActionItems);
            this.grpBDetails.Controls.Add(this.btnMOMbrowse);
            this.grpBDetails.Controls.Add(this.txtmomrefno);
            resources.ApplyResources(this.grpBDetails, "grpBDetails");
            this.grpBDetails.Name = "grpBDetails";
            this.grpBDetails.TabStop = false;
            // 
            // frmImportActionItems
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportActionItems";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportActionItems_FormClosing);
            this.Load += new System.EventHandler(this.frmImportActionItems_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdImportAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiChkCloseActionItems)).EndInit();
            this.grpBDetails.ResumeLayout(false);
            this.grpBDetails.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
