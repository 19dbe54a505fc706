/*
 * Handles three user actions on the form, each resolving the MOM record from the reference typed
 * in txtMOMRefNo and then running a chain of checks before acting. mnuEscal_Click and
 * mnuEdit_Click look up MOM_ID and the stored BOARD_CODE, test the caller's rights and the value
 * from MOMTools.CheckStatus, read the first selected grid row into iPassItemId, and then call
 * ShowEscallation or ShowItemsAddForEdit. btnCloseMOM_Click requires the board's convener to be
 * the logged-in user, checks status and open actionee rows, asks for confirmation, runs the
 * workflow close when needed and updates MOM_MASTER. Each handler leaves through an ExitPath label
 * that shows whatever text is left in sMsg.
 */
using System;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Data;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraEditors.Drawing;
using WSecurity;
using System.Globalization;
using System.Linq;

namespace MOM
{
    public partial class frmMOM : Form
   
    {
        /// <summary>
        /// Checks that an item of the current MOM may be escalated and then calls ShowEscallation.
        /// The checks run in this order: reference present, on-screen board matches the stored
        /// board, status is not 2, caller is convener or chairman of the stored board, and a row
        /// that is not INFORMATION is selected. A failed check jumps to ExitPath. In most blocks an
        /// exception is logged and its text kept in sMsg while execution carries on.
        /// </summary>
        private void mnuEscal_Click(object sender, EventArgs e)
        {
            GridView tempGridView;
            DataRow drw;
            DataSet datDsMOM = null;
            DataSet dsBoardCode = null;
            DataSet dsStatus = null;

            int iNFound = -1;
            int iMOMid = 0;
            int iDefectitemid = 0;
            string sMsg = "";
            string sBoarcCode = "";
            string sBoardCodeOld = "";
            string sMOM_REF_NO = "";
            
            string[] sSql = new string[1];
            string[] sSql1 = new string[1];
            // MOMTools supplies CheckStatus, CheckConvener and CheckChairman below. Both helpers
            // are built on the form's shared oTools instance.
            MOMTools oMOMTools = new MOMTools(ref oTools);
            WSecurity.Tools oSecurityTools = new WSecurity.Tools(ref oTools);
            


            // An empty reference stops the escalation with a message. Otherwise the trimmed text
            // goes through CompileSQL before it is placed inside the N'...' literal of the lookup
            // query.
            if (txtMOMRefNo.Text.Trim() != "")
            {

                sMOM_REF_NO = oTools.CompileSQL(txtMOMRefNo.Text.Trim());


            }
            else
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7669"),1200439,true), oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtRef.Focus();
                // sMsg is still empty here, so ExitPath shows nothing more.
                goto ExitPath;
            }

            string[] sSql2 = new string[1];

            // Works out the board code the user has on screen, for comparison with the stored code
            // later. A non-empty Tag is taken as the code itself. With a null Tag, the code is
            // read from MOM_MASTER for the form's iMOM_ID and accepted only when the BOARD_MSTR
            // lookup by description gives the same code. When Tag is an empty string, neither
            // branch runs and sBoarcCode stays empty.
            if (txtBoard.Text.Trim() != "")
            {
                if (txtBoard.Tag != null && txtBoard.Tag.ToString() != string.Empty)
                    sBoarcCode = oTools.CompileSQL(txtBoard.Tag.ToString());
                else if (txtBoard.Text != null && txtBoard.Tag == null)
                {

                    int iCount;
                    DataSet dset = new DataSet();
                    DataSet dsbd = new DataSet(); string sErrmsg = string.Empty;
                    string[] sSQLs = new string[2];
                    // iMOM_ID here is the form field, not the MOM_ID resolved from the reference
                    // further down.
                    sSQLs[0] = "*,select BOARD_CODE from MOM_MASTER where MOM_ID=" + iMOM_ID + "";
                    iCount = oTools.GetData(oTools.Native, sSQLs, ref dset, ref sErrmsg);
                    // The description lookup runs only when GetData reports exactly one result for
                    // the MOM_MASTER query.
                    if (iCount == 1)
                    {
                        sSQLs[1] = "*,select BOARD_CODE from BOARD_MSTR where DESCRIPTION=" + oTools.CompileSQL(txtBoard.Text) + "                    " + oTools.CompileSQL(dset.Tables[0].Rows[0]["BOARD_CODE"].ToString()) + "";

                        iCount = oTools.GetData(oTools.Native, sSQLs, ref dsbd, ref sErrmsg);
                    }

                    // The code from MOM_MASTER is kept only if both lookups agree. Otherwise
                    // sBoarcCode remains empty, and the comparison against a non-empty stored code
                    // fails later.
                    if (dset.Tables[0].Rows[0]["BOARD_CODE"].ToString() == dsbd.Tables[0].Rows[0]["BOARD_CODE"].ToString())
                    {
                        sBoarcCode = dset.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }


                }
            }
            // Resolves MOM_ID from the reference. A GetData result other than 1, or a null or
            // empty MOM_ID, ends the handler with no message of its own; only text GetData left in
            // sMsg is shown.
            sSql2[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO = " +@" N'" + sMOM_REF_NO + "'";
            try
            {
                iNFound = oTools.GetData(oTools.Native, sSql2, ref datDsMOM, ref sMsg);
                if (iNFound != 1)
                {
                    goto ExitPath;
                }
                if (datDsMOM == null)
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0] == null)
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || datDsMOM.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0].Rows.Count > 0)
                {
                    try
                    {
                        // The resolved id is also copied into the form field iTagMOMId.
                        iMOMid = Convert.ToInt32(datDsMOM.Tables[0].Rows[0]["MOM_ID"]); iTagMOMId = iMOMid;

                    }
                    catch (Exception exp)
                    {
                        try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                        catch { }
                        sMsg = exp.Message;
                        goto ExitPath;
                    }

                }


            }
            catch (Exception exp)
            {
                // This outer catch does not jump to ExitPath, so the handler carries on with
                // iMOMid still 0 and the board query below uses MOM_ID = 0.
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
            }

            // Reads the board code stored for the MOM. sBoardCodeOld stays empty when no row comes
            // back, and an empty value turns off both the board comparison and the
            // convener/chairman check below.
            sSql1[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOMid + "";

            try
            {
                iNFound = oTools.GetData(oTools.Native, sSql1, ref dsBoardCode, ref sMsg);
                if (iNFound == 1)
                {
                    if (dsBoardCode != null && dsBoardCode.Tables.Count > 0 && dsBoardCode.Tables[0].Rows.Count>0)
                    {
                        sBoardCodeOld = dsBoardCode.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }

            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
            }

            // The comparison ignores case, so a stored BRD01 matches an on-screen brd01. An empty
            // sBoarcCode never matches a non-empty stored code, so the warning is shown.
            if (sBoardCodeOld != string.Empty)
            {
                if (sBoarcCode.ToUpper() != sBoardCodeOld.ToUpper())
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3770"), 1200441, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    goto ExitPath;

                }

            }
            try
            {

                // A CheckStatus result of -1 ends quietly, and any message it set is shown at
                // ExitPath. A result of 2 blocks escalation with a message. Any other value lets
                // escalation continue.
                iNFound = oMOMTools.CheckStatus(iMOMid, ref sMsg);
                if (iNFound == -1)
                {
                    goto ExitPath;
                }
                else if (iNFound == 2)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3434"),1200442,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    goto ExitPath;
                }
            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;

            }

            // Only when a stored board exists must the user be its convener or its chairman;
            // either role is enough.
            if (sBoardCodeOld != string.Empty)
            {
                int iIsConvener = 0;
                int iIsChairman = 0;
                DataSet dsChairMan = null;
                try
                {
                    // A CheckConvener result of 1 marks the user as convener; any other result
                    // leaves the flag at 0.
                    iNFound = oMOMTools.CheckConvener(sBoardCodeOld, ref dsStatus, ref sMsg);
                    if (iNFound == 1)
                    {
                        iIsConvener = 1;
                    }

                    else
                    {
                        iIsConvener = 0;
                    }
                    iNFound = -1;
                    // The chairman check runs independently of the convener result, so a convener
                    // who is not chairman still passes.
                    iNFound = oMOMTools.CheckChairman(sBoardCodeOld, ref dsChairMan, ref sMsg);

                    if (iNFound == 1)

                    {
                        iIsChairman = 1;
                    }
                    else
                        iNFound = 0;
                }

                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;

                }
                // If an exception above fired before either flag was set, both flags remain 0 and
                // this refusal is shown, followed by the exception text at ExitPath.
                if (iIsChairman != 1 && iIsConvener != 1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2268"), 1200443, true), oTools.ApplicationName, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                    goto ExitPath;
                }
            }

            oTools.Msg("Initilising...");
            Cursor.Current = Cursors.WaitCursor;

            try
            {

                // The cast requires the focused view to be a GridView. A view of another type
                // throws here, and the catch below logs the error.
                tempGridView = (GridView)gridMOM.FocusedView;

                if (tempGridView.SelectedRowsCount <= 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3268"),1200456,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    goto ExitPath;
                }

                // Only the first selected row is used, even when several rows are selected.
                drw = tempGridView.GetDataRow(tempGridView.GetSelectedRows()[0]);

                // Convert.ToInt32 throws on an empty or DBNull ITEM_ID. The catch below logs the
                // error and keeps its text for ExitPath.
                iDefectitemid = Convert.ToInt32(drw["ITEM_ID"]);

                // Items whose ITEM_TYPE is INFORMATION, in any letter case, cannot be escalated.
                if (drw["ITEM_TYPE"].ToString().ToUpper() == "INFORMATION")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1086"),1200456,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    goto ExitPath;
                }

                // The chosen item id is kept in the form field iPassItemId before ShowEscallation
                // is called.
                iPassItemId = iDefectitemid;
            }

            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;

            }


            // Reached whenever no check above jumped to ExitPath.
            ShowEscallation();

        // Common exit. Any text left in sMsg, from a caught exception or from a GetData or
        // CheckStatus call, is shown once here.
        ExitPath:

            if (sMsg != "")
            {
                MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Checks that the selected item of the current MOM may be edited and then calls
        /// ShowItemsAddForEdit. Compared with escalation, the differences are these. Messages for a
        /// missing reference and lookup failures are stored in sMsg. The MOM is looked up a second
        /// time with sSql3 to get the id actually kept. Rights depend on bIsCon_ChairMan or on
        /// MOMMODIFY Update permission. CheckStatus values 1, 2 and 3 all block.
        /// </summary>
        private void mnuEdit_Click(object sender, EventArgs e)
        {
            int iNFound = -1;
            int iItemId = 0;
            int iMOMId = 0;


            string sMsg = "";
            string sMOM_REF_NO = "";
            string sBoardCodeOld = "";
            string[] sSql = new string[1];
            string[] sSql1 = new string[1];
            string[] sSql2 = new string[1];

            DataRow drw;
            GridView tempGridView;
            DataSet datDsMOM = null;
            DataSet dsBoardCode = null;

            DataSet datPONo = null;
            DataTable datTblMOM;

            MOMTools oMOMTools = new MOMTools(ref oTools);
            CSecurity oSecurity = new WSecurity.CSecurity(ref oTools); 

            string[] sSql3 = new string[1];


            if (txtMOMRefNo.Text.Trim() != "")
            {
                // Here CompileSQL receives the untrimmed text, and its result is trimmed
                // afterwards.
                sMOM_REF_NO = oTools.CompileSQL(txtMOMRefNo.Text).Trim();
            }
            else
            {
                // The missing-reference message is stored in sMsg and shown at ExitPath, not in a
                // separate message box.
                sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3319"),1200445,true);
                txtRef.Focus();
                goto ExitPath;
            }


            // The first lookup mirrors the escalation handler. Its failures end with no message of
            // its own; only text GetData leaves in sMsg is shown.
            sSql2[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO = " +@" N'" + sMOM_REF_NO + "'";
            
            try
            {
                iNFound = oTools.GetData(oTools.Native, sSql2, ref datDsMOM, ref sMsg);
                if (iNFound != 1)
                {
                    goto ExitPath;
                }
                if (datDsMOM == null)
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0] == null)
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || datDsMOM.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {
                    goto ExitPath;
                }
                if (datDsMOM.Tables[0].Rows.Count > 0)
                {
                    try
                    {
                        iMOMId = Convert.ToInt32(datDsMOM.Tables[0].Rows[0]["MOM_ID"]);
                    }
                    catch (Exception exp)
                    {
                        try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                        catch { }
                        sMsg = exp.Message;
                        goto ExitPath;
                    }
                }

            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
            }

            // The stored board code decides which permission rule applies further down.
            sSql1[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOMId + "";
            

            try
            {
                iNFound = oTools.GetData(oTools.Native, sSql1, ref dsBoardCode, ref sMsg);
                if (iNFound == 1)
                {
                    if (dsBoardCode != null && dsBoardCode.Tables.Count > 0 && dsBoardCode.Tables[0].Rows.Count>0)
                    {
                        sBoardCodeOld = dsBoardCode.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }

            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
            }


            // When board text is present, its Tag is saved into the form field sCurrentBoard.
            if (txtBoard.Text.Trim() != "")
            {
                sCurrentBoard = (string)txtBoard.Tag;

            }

            // Runs the same query as sSql2. The MOM_ID from this result is the one kept in iMOMId
            // and iTagMOMId. Unlike the first lookup, every failure here sets a message before
            // exiting.
            sSql3[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO = " +@" N'" + sMOM_REF_NO + "'";

            try
            {
                iNFound = oTools.GetData(oTools.Native, sSql3, ref datPONo, ref sMsg);
                if (iNFound != 1)
                {
                    sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5784"), 1200447, true);
                    goto ExitPath;
                }

                if (datPONo.Tables[0].Rows.Count > 0)
                {
                    if (datPONo.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || datPONo.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6507"),1200448,true);
                        goto ExitPath;
                    }
                }

                else
                {
                    sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6507"),1200449,true);
                    goto ExitPath;

                }
            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
                goto ExitPath;
            }

            // datPONo is not null here, because every path where the second lookup failed has
            // already jumped to ExitPath.
            datTblMOM = datPONo.Tables[0];

            if (datTblMOM.Rows.Count > 0)
            {
                iMOMId = Convert.ToInt32(datTblMOM.Rows[0]["MOM_ID"]);

                iTagMOMId = iMOMId;
            }

            else
            {
                goto ExitPath;
            }

            // Permission rule. With a stored board and board text on screen, the form flag
            // bIsCon_ChairMan must be true. With a stored board but no board text, or with no
            // stored board at all, SM_CheckSecurity must grant Update access on MOMMODIFY.
            if (sBoardCodeOld != string.Empty)
            {

                try
                {
                    if (txtBoard.Text.Trim().Length > 0)
                    {

                        if (!bIsCon_ChairMan)
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2282"),1200451,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            goto ExitPath;
                        }

                    }
                    else
                    {
                        try
                        {
                            bool bHasPermission = true;
                            // The initial true is replaced by the SM_CheckSecurity result. An
                            // exception there is logged and ends the edit with its text.
                            bHasPermission = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOMMODIFY, -1, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sMsg);
                            if (!bHasPermission)
                            {
                                // The refusal text is the base message followed by whatever
                                // SM_CheckSecurity returned in sMsg. sMsg is then cleared so
                                // ExitPath does not show the same text a second time.
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1271") + sMsg,1200452,true), oTools.ApplicationName, MessageBoxButtons.OK,
                               MessageBoxIcon.Asterisk);
                                sMsg = string.Empty;
                                goto ExitPath;
                            }
                        }
                        catch (Exception exp)
                        {
                            try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                            catch { }
                            sMsg = exp.Message;
                            goto ExitPath;
                        }
                    }
                }
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                    goto ExitPath;

                }

            }
            else
            {
                try
                {
                    bool bHasPermission = true;
                    bHasPermission = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOMMODIFY, -1, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sMsg);
                    if (!bHasPermission)
                    {
                        // Same refusal handling as the branch above: the returned text is
                        // appended, then sMsg is cleared.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1271") + sMsg,1200452,true), oTools.ApplicationName, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                        sMsg = string.Empty;
                        goto ExitPath;

                    }
                }
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                    goto ExitPath;

                }
            }


            try
            {
                // A CheckStatus result of -1 ends without a specific message. Results 1, 2 and 3
                // each block editing with their own message. Any other value, such as 0, lets
                // editing continue.
                iNFound = oMOMTools.CheckStatus(iMOMId, ref sMsg);
                if (iNFound == -1)
                {
                    goto ExitPath;
                }
                else if (iNFound == 1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7775"),1200453,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    goto ExitPath;
                }
                else if (iNFound == 2)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7784"),1200454,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    goto ExitPath;
                }
                else if (iNFound == 3)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7776"),1200455,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    goto ExitPath;
                }
            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
            }

            try
            {
                tempGridView = (GridView)gridMOM.FocusedView;
                // At least one row must be selected, and only the first is used. A row with an
                // empty ITEM_ID ends the edit with no message, because sMsg is cleared first.
                if (tempGridView.SelectedRowsCount != 0)
                {
                    drw = tempGridView.GetDataRow(tempGridView.GetSelectedRows()[0]);
                    if (drw["ITEM_ID"].ToString().Length > 0)
                    {
                        iItemId = Convert.ToInt32(drw["ITEM_ID"]);
                        iPassItemId = iItemId;
                    }
                    else
                    {
                        sMsg = "";
                        goto ExitPath;
                    }
                }
                else
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3267"),1200456,true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    goto ExitPath;
                }

            }
            catch (Exception exp)
            {
                try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                catch { }
                sMsg = exp.Message;
                goto ExitPath;
            }

            // Called only after iTagMOMId and iPassItemId have both been set from this MOM and
            // row.
            ShowItemsAddForEdit();

        ExitPath:

            if (sMsg != "")
            {
                MessageBox.Show(sMsg, oTools.ApplicationName,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

        }

        /// <summary>
        /// Closes the MOM identified by txtMOMRefNo, in this order: resolve MOM_ID and read the
        /// current date; read the stored board code; require the board's convener to be the
        /// logged-in user with MOMMODIFY Insert permission; check status; read actionee rows still
        /// at STATUS 0; ask for confirmation. On Yes, the workflow close runs first when such rows
        /// exist, then MOM_MASTER gets STATUS 2 and the closing time, and the navigation items are
        /// switched for a closed MOM.
        /// </summary>
        private void btnCloseMOM_Click(object sender, EventArgs e)
        {
            int iNFound = -1;
            int iMOMId = 0;
            string sMsg = "";
            string sMOM_REF = "";
            string sBoardcode = "";
            string sUpdates = "";
            string[] sSqls = new string[1];
            string[] sSql = new string[1];
            string[] sSql2 = new string[1];
            string[] sSql3 = new string[1];
            string[] sSql4 = new string[1];

            DataSet datMOM = null;
            DataSet datBoardCode = null;
            DataSet datDs = null;
            DataSet datMOMDs = null;
            

            // cWorkFlow is used only for CloseMOM, and only when open actionee rows remain.
            Workflow.cWorkFlow twfw = new Workflow.cWorkFlow(ref oTools);
            CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);

            MOMTools oMOMTools = new MOMTools(ref oTools);
           
            if (txtMOMRefNo.Text.Trim() == "")
            {
                sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6835"),1200458,true);
                txtMOMRefNo.Focus();
                goto ExitPath;
            }
            else
            {
                sMOM_REF = oTools.CompileSQL(txtMOMRefNo.Text.Trim());


                // Unlike the other handlers, a GetData result other than 1 produces a message
                // here, and an empty table gets its own message.
                sSqls[0] = "*,Select MOM_ID From MOM_MASTER Where  MOM_REF_NO = " +@" N'" + sMOM_REF + "'";
                try
                {
                    iNFound = oTools.GetData(oTools.Native, sSqls, ref datMOM, ref sMsg);
                    if (iNFound != 1)
                    {
                        sMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5761"),1200459,true);
                        goto ExitPath;
                    }
                    if (datMOM == null)
                    {
                        goto ExitPath;
                    }
                    if (datMOM.Tables[0] == null)
                    {
                        goto ExitPath;
                    }
                    if (datMOM.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2138"),1200460,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                        goto ExitPath;
                    }
                    try
                    {
                        iMOMId = Convert.ToInt32(datMOM.Tables[0].Rows[0]["MOM_ID"]);
                        // The timestamp comes back from oTools.GetDate as text and is parsed. Text
                        // that Convert.ToDateTime cannot parse throws and ends the close with the
                        // exception text.
                        iNFound = oTools.GetDate(ref sUpdates, ref sMsg);
                        sUpdates = Convert.ToDateTime(sUpdates).ToString("yyyy/MM/dd HH:mm",
                                                                 CultureInfo.CreateSpecificCulture("en-US"));
                    }
                    catch (Exception exp)
                    {
                        try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                        catch { }
                        sMsg = exp.Message;
                        goto ExitPath;

                    }
                }
                catch (Exception exp)
                {
                    // This outer catch shows the error at once and does not leave. The board
                    // lookup then runs with iMOMId possibly still 0.
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                    if (sMsg != "")
                    {
                        MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                // Every failure in this lookup, including a null or empty BOARD_CODE, ends the
                // close with no message of its own, because the convener check needs a board code.
                sSql[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOMId + "";


                try
                {
                    iNFound = oTools.GetData(oTools.Native, sSql, ref datBoardCode, ref sMsg);
                    if (iNFound != 1)
                    {
                        goto ExitPath;
                    }
                    if (datBoardCode == null)
                    {
                        goto ExitPath;
                    }
                    if (datBoardCode.Tables[0] == null)
                    {
                        goto ExitPath;
                    }
                    if (datBoardCode.Tables[0].Rows[0]["BOARD_CODE"] == DBNull.Value || datBoardCode.Tables[0].Rows[0]["BOARD_CODE"].ToString() == "")
                    {
                        goto ExitPath;
                    }
                    if (datBoardCode.Tables[0].Rows.Count > 0)
                    {
                        try
                        {
                            sBoardcode = datBoardCode.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                        }
                        catch (Exception exp)
                        {
                            try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                            catch { }
                            sMsg = exp.Message;
                            goto ExitPath;
                        }
                    }

                    
                }
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;

                }

                //for convener permission the mom should be closed


                try
                {
                    // Only a GetConvener result of 1 continues. The CONVENOR value in the first
                    // row must equal LoginName, ignoring case, so only the board's convener can
                    // close the MOM.
                    iNFound = GetConvener(oTools.CompileSQL(sBoardcode), ref datDs, ref sMsg);

                    if (iNFound != 1)
                    {
                        goto ExitPath;
                    }
                    if (datDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper())
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2265"),1200462,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                        goto ExitPath;
                    }
                    else
                    {
                        try
                        {
                            // Closing checks Insert access on MOMMODIFY, whereas editing checks
                            // Update access on the same object. On refusal, the returned text is
                            // appended to the message and sMsg is cleared so it is not shown
                            // twice.
                            bool bHasPermission = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOMMODIFY, -1,
                                                                              oTools.LoginName, CSecurity.SecurityAccess.Insert, ref sMsg);
                            if (!bHasPermission)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sMsg,1200464,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                sMsg = string.Empty;
                                goto ExitPath;
                            }
                        }
                        catch (Exception exp)
                        {
                            try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                            catch { }
                            sMsg = exp.Message;
                            goto ExitPath;

                        }

                    }
                }
               
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                    goto ExitPath;
                }

                try
                {
                    // A CheckStatus result of -1 ends quietly. Results 2 and 0 each block closing
                    // with their own message. Other values, such as 1 or 3, allow the close.
                    iNFound = oMOMTools.CheckStatus(iMOMId, ref sMsg);
                    if (iNFound == -1)
                    {
                        goto ExitPath;
                    }
                    else if (iNFound == 2)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3430"),1200465,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        goto ExitPath;
                    }
                    else if (iNFound == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7790"),1200466,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        goto ExitPath;
                    }

                }
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                }

                // Selects actionee rows still at STATUS 0 for this MOM; the inner join limits them
                // to items present in MOM_DETAILS. Their count decides whether the workflow close
                // runs before the update.
                sSql2[0] = "*,SELECT MOM_AI_ACTIONEE.MOM_ID, MOM_AI_ACTIONEE.ITEM_ID " +
@",MOM_AI_ACTIONEE.ACTIONEE, MOM_AI_ACTIONEE.STATUS " +
@" FROM MOM_AI_ACTIONEE INNER JOIN MOM_DETAILS ON MOM_AI_ACTIONEE.MOM_ID = MOM_DETAILS.MOM_ID AND " +
@"MOM_AI_ACTIONEE.ITEM_ID = MOM_DETAILS.ITEM_ID WHERE (MOM_AI_ACTIONEE.STATUS = 0) AND (MOM_AI_ACTIONEE.MOM_ID = " + iMOMId + ")";

                
                try
                {
                    iNFound = oTools.GetData(oTools.Native, sSql2, ref datMOMDs, ref sMsg);
                    // Only a GetData result of 1 continues, so the confirmation is never offered
                    // when this query reports anything else.
                    if (iNFound != 1)
                    {
                        goto ExitPath;
                    }
                }
                catch (Exception exp)
                {
                    try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                    catch { }
                    sMsg = exp.Message;
                }
                // The update stores the closing time as a text literal in "yyyy/MM/dd HH:mm" form
                // under the en-US culture, so the value does not depend on the workstation's
                // regional settings.
                sSql3[0] = "Update MOM_MASTER Set STATUS = 2," +
                           "CLOSED_ON =  " + @" N'" + sUpdates + @"' " +
                           @"Where MOM_ID = " + iMOMId + "";

                // Nothing is written unless the user answers Yes. On No, the handler goes straight
                // to ExitPath.
                if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_199"),1200467,true), oTools.ApplicationName, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {

                    try
                    {
                        // When open actionee rows exist, CloseMOM must return 1 for the update to
                        // go ahead. A failure that leaves sMsg empty does not stop the update.
                        if (datMOMDs.Tables[0].Rows.Count > 0)
                        {

                            iNFound = twfw.CloseMOM(iMOMId, "MOM", "Closing", ref sMsg);

                            if (iNFound != 1)
                            {
                                if (sMsg != "")
                                {
                                    MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    goto ExitPath;
                                }
                            }
                        }



                        try
                        {
                            // sSql4 is passed by reference alongside the update. Any result other
                            // than 1 is reported as a failure, and the navigation items are left
                            // unchanged.
                            iNFound = oTools.ExecuteSQL(oTools.Native, sSql3, ref sSql4, ref sMsg);
                            if (!(iNFound == 1))
                            {
                               
                                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1074"),1200469,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                                  MessageBoxIcon.Asterisk);
                                    goto ExitPath;
                            }

                        }

                        catch (Exception exp)
                        {
                            try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                            catch { }
                            sMsg = exp.Message;
                            goto ExitPath;
                        }
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2003"),1200471,true), oTools.ApplicationName, MessageBoxButtons.OK,
                                                 MessageBoxIcon.Asterisk);

                        // After a successful close, adding comments stays possible, while
                        // circulation and release are turned off in both the nav bar and the menu.
                        nbiAddComments.Enabled = true;

                        nbiCirculateMOM.Enabled = false;
                        nbiRelease.Enabled = false;
                        releaseMOMToolStripMenuItem.Enabled = false;
                    }
                    catch (Exception exp)
                    {
                        try { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM"); }
                        catch { }
                        sMsg = exp.Message;
                    }


                }
            }
        // Shared exit for the close handler. It sits outside the else block, so an empty reference
        // also reaches it and shows the message set at the top.
        ExitPath:
            if (sMsg != "")
            {
                MessageBox.Show(sMsg, oTools.ApplicationName,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


        }

       
    }
}
