/*
 * Runs two actions on the MOM form: releasing a MOM, and opening the attendee dialog to add,
 * circulate or view attendees. Both first check the reference number, convener and chairman. They
 * then check permission, using the form flag bIsCon_ChairMan when a board is set and a security
 * check on MomWithOutBoard when it is not. Next they look up MOM_ID from MOM_MASTER and test it
 * with MOMTools.CheckStatus. ReleaseMOM updates the master row, assigns action items through the
 * workflow inside a database transaction, locks the form's edit controls and mails actionees and
 * attendees. AddAttendees opens frmAttendees and afterwards reloads the circulation state into the
 * form. Every early exit jumps to the label L0, where any text left in sErrMsg is shown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics; 
using Shared;
using static Shared.NucleusEnumerators;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using WBizLogics;
using WMsg;

namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        #region "  Buttons  "

        /// <summary>
        /// Returns iApprovalID. It is 0 when the user declines the release prompt. It is 1 only
        /// when the action-item path reaches its end and the commit does not fail. Every other exit
        /// leaves the starting -1, and so does the attendees-only release that jumps to L0. An
        /// exception makes the catch return -1 directly, so the code after L0 is skipped.
        /// </summary>
        private int ReleaseMOM()
        {
            int iRetVal = -1;
            int iStatus;
            int iMOMID = 0;
            int iPriorityLevel = 0;
            // The finally block commits only when trans is 1 and rolls back only when it is 0.
            // Each failure after the transaction begins sets it to 0; before that it stays -1 and
            // the finally does nothing.
            int trans = -1;
            int iApprovalID = -1;
            string sCurDate = "";
            string sMOMRefNo = "";
            string sLoginName = "", sErrMsg = "";
            string[] saSQL = new string[1];
            string[] saFields = new string[1];
            string[] saValues = new string[1];
            string[] saNames = new string[1];
            string[] saValue = new string[1];
            string[] saInputs = new string[1];
            string[] saInputs2 = new string[2];
            string[] strIds = new string[1];
            DataSet oDs = new DataSet();
            DataSet oDsTemp = null;
            DataSet oDsTnD = null;
            DataSet oDsAssActionees = null;
            DataTable otbl = null;
            DataSet oDsStatus = null;
            int iVoteCount = 0;
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
            MOMTools oMomTools = new MOMTools(ref oTools);
            Utilities.MailTools oMailTools = new Utilities.MailTools(ref oTools);
            string strLogMessage = string.Empty;
            // Set to 1 only after the master update succeeds inside the transaction. The finally
            // shows strLogMessage only if the value is still 1 after the commit.
            int valueFromDBTransaction = -1;
            try
            {
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    MessageBox.Show(oTools.GetMessage( " MOM not selected, Please select MOM to Approve ", 1200219, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtMOMRefNo.Focus();
                    // A goto out of the try still runs the finally, which does nothing here
                    // because trans is -1.
                    goto L0;
                }

                // The trimmed reference number goes through CompileSQL once, and every later query
                // embeds this result.
                sMOMRefNo = oTools.CompileSQL(txtMOMRefNo.Text.Trim());

                #region "Convener and chairman – Mandatory fields"
                if (txtConvener.Text == string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3226"), 1200175, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                if (txtChairman.Text == string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3217"), 1200175, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                #endregion

                // sCurrentBoard changes only for a non-blank board. The next test uses the
                // untrimmed text, so whitespace-only text takes the board branch with the previous
                // sCurrentBoard value, and that value picks between the two messages.
                if (txtBoard.Text.Trim() != "")
                {
                    sCurrentBoard = txtBoard.Text.Trim();
                }
                if (txtBoard.Text != "")
                {
                    // When a board is set, only this form-level flag decides whether the user may
                    // approve.
                    if (bIsCon_ChairMan == false)
                    {
                        if (sCurrentBoard.Length > 0)
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2259"), 1200211, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2258"), 1200211, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        iRetVal = -1;
                        goto L0;
                    }
                }
                else
                {
                    // Without a board, the user needs Approve rights on MomWithOutBoard. A thrown
                    // exception is logged and treated like a denial.
                    try
                    {
                        bool bRetVal = true;
                        bRetVal = oSecurity.SM_CheckSecurity(Nucleus_Objects.MomWithOutBoard, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Approve, ref sErrMsg);
                        if (bRetVal == false)
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1158") + sErrMsg, 1200212, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            iRetVal = -1;
                            // Cleared because the denial was already shown; otherwise the code at
                            // L0 would show sErrMsg again.
                            sErrMsg = string.Empty;
                            goto L0;
                        }
                    }
                    catch (Exception Ex)
                    {
                        try
                        {
                            // Logging is wrapped so that a failure while writing the error log
                            // cannot escape this handler.
                            oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                        }
                        catch
                        { }
                        iRetVal = -1;
                        goto L0;
                    }
                }
                sLoginName = oTools.LoginName;

                // Both queries go to one GetData call. Tables[0] holds the master row, read here
                // for MOM_ID and IS_CIRCULATED.
                saInputs2[0] = "*,Select MOM_ID,IS_CIRCULATED From MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNo + "'";

                saInputs2[1] = @"*,Select count(*)  CNT From MOM_MUSTER Where MOM_ID = (Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNo + "') and (COMMENTS is null or COMMENTS='')";

                // GetData signals success with 1. Any other value leaves without a dialog here;
                // only sErrMsg is shown at L0.
                iRetVal = oTools.GetData(oTools.Native, saInputs2, ref oDsStatus, ref sErrMsg);
                if (iRetVal != 1)
                {
                    goto L0;
                }
                if (oDsStatus == null)
                {
                    goto L0;
                }
                if (oDsStatus.Tables[0] == null)
                {
                    goto L0;
                }
                if (oDsStatus.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2006"), 1200221, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                // The zero-row case already left at the previous test, so Rows[0] exists here and
                // the Count check below always passes.
                if (oDsStatus.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || oDsStatus.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {
                    goto L0;
                }
                if (oDsStatus.Tables[0].Rows.Count > 0)
                {
                    iMOMID = Convert.ToInt32(oDsStatus.Tables[0].Rows[0]["MOM_ID"]);
                    // Convert.ToInt32 throws on a null IS_CIRCULATED, which sends control to the
                    // outer catch and a return of -1.
                    iVoteCount = Convert.ToInt32(oDsStatus.Tables[0].Rows[0]["IS_CIRCULATED"]);
                }

                // sCurDate is the date string used later for MOM_REL_ON and APPROVED_ON, and it is
                // shown through Convert.ToDateTime in sLocalDateFormat.
                iRetVal = oTools.GetDate(ref sCurDate, ref sErrMsg);

                if (iRetVal != 1)
                {
                    goto L0;
                }
                // Reads MOM_ID a second time only to set the form field iCurMOMID. A missing row
                // stops the release with a message.
                saFields[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNo + "'";

                iRetVal = oTools.GetData(oTools.Native, saFields, ref oDsTemp, ref sErrMsg);
                if (iRetVal != 1)
                {
                    MessageBox.Show(oTools.GetMessage("Error while retrieving  MOM information , process terminated", 1200226, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }

                otbl = oDsTemp.Tables[0];

                if (otbl.Rows.Count > 0)
                {
                    iCurMOMID = Convert.ToInt32(otbl.Rows[0]["MOM_ID"]);
                }
                else
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7673"), 1200228, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }


                // CheckStatus returns -1 on error. Results 1 and 2 each block the release with
                // their own message; any other value lets it go on.
                iRetVal = oMomTools.CheckStatus(iMOMID, ref sErrMsg);

                if (iRetVal == -1)
                {
                    goto L0;
                }

                if (iRetVal == 1)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3423"), 1200230, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }

                if (iRetVal == 2)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7783"), 1200231, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                // Counts muster rows for this MOM with Status = 1. A count of zero leads to the
                // attendee dialog instead of the release.
                saInputs[0] = "*,Select Count(*) Count  from MOM_MUSTER Where MOM_ID = " + iMOMID + " And Status = 1 ";

                iRetVal = oTools.GetData(oTools.Native, saInputs, ref oDsTemp, ref sErrMsg);

                if (iRetVal != 1)
                {
                    goto L0;
                }

                // Count(*) always yields one row when the query succeeds, so Rows[0] is present.
                iStatus = Convert.ToInt32(oDsTemp.Tables[0].Rows[0]["Count"]);


                //For getting list of attendees
                if (iStatus <= 0)
                {
                    // Opening the dialog does not release the MOM. The method then runs to the end
                    // of the try and returns -1.
                    if (MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7659"), 1200233, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frmAttendees oFrmAtt = new frmAttendees(iMOMID, ref oTools);
                        oFrmAtt.ShowDialog();
                    }
                }
                else // MOM need to be released 
                {
                    // One GetData call fills four tables. Table 0 has one row per item and
                    // actionee. Table 1 has distinct muster login names. Table 2 has the distinct
                    // item IDs that drive the assignment loop. Table 3 has distinct actionees.
                    string[] sSQL = new string[4];

                    // The constant SEQUENCE, APPROVE_TYPE and ROW_STATUS columns stay in the
                    // per-item copies handed to oAssign.Assign.
                    sSQL[0] = "*,Select ITEM_ID,ACTIONEE,USER_NAME,'' SEQUENCE, '0' AS APPROVE_TYPE,'A' AS ROW_STATUS From MOM_AI_ACTIONEE  INNER JOIN USER_MSTR ON LOGIN_NAME=ACTIONEE  where MOM_ID = " + iMOMID;

                    sSQL[1] = "*,Select Distinct LOGIN_NAME From MOM_MUSTER where MOM_ID = " + iMOMID;

                    sSQL[2] = "*,SELECT DISTINCT MAA.MOM_ID,MAA.ITEM_ID FROM MOM_AI_ACTIONEE MAA  INNER JOIN USER_MSTR ON LOGIN_NAME=ACTIONEE  WHERE MOM_ID =" + iMOMID;

                    sSQL[3] = "*,Select Distinct ACTIONEE AS LOGIN_NAME,USER_NAME,'' SEQUENCE, '0' AS APPROVE_TYPE,'A' AS ROW_STATUS From MOM_AI_ACTIONEE  INNER JOIN USER_MSTR ON LOGIN_NAME=ACTIONEE  where MOM_ID = " + iMOMID;

                    iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDsAssActionees, ref sErrMsg);


                    //To collet List of attendees

                    string[] sSQL2 = new string[1];
                    // Attendee login names from the muster. This table later gets SUBJECT and
                    // MESSAGE columns and becomes the attendee mail list.
                    sSQL2[0] = "*,Select LOGIN_NAME from MOM_MUSTER Where MOM_ID = (Select MOM_ID From MOM_MASTER Where MOM_REF_NO = N'" + sMOMRefNo + "')";

                    iRetVal = oTools.GetData(oTools.Native, sSQL2, ref oDsTnD, ref sErrMsg);

                    if (iRetVal != 1)
                    {
                        goto L0;
                    }

                    if (iRetVal == 1)
                    {
                        // Table 1's column is renamed to ACTIONEE and made its key. Merge then
                        // copies tables 0 and 1 into the form-level sets oDsAssignedActionees and
                        // oDsAssignedAttendees, which are replaced on each release.
                        oDsAssActionees.Tables[1].Columns["LOGIN_NAME"].ColumnName = "ACTIONEE";
                        oDsAssActionees.Tables[1].PrimaryKey = new DataColumn[] { oDsAssActionees.Tables[1].Columns["ACTIONEE"] };
                        oDsAssActionees.AcceptChanges();
                        oDsAssignedActionees = new DataSet();
                        oDsAssignedActionees.Merge(oDsAssActionees.Tables[0]);
                        oDsAssignedAttendees = new DataSet();
                        oDsAssignedAttendees.Merge(oDsAssActionees.Tables[1]);
                    }

                    DataSet oDsTnA = new DataSet();

                    if (iRetVal != 1)
                    {
                        MessageBox.Show(oTools.GetMessage("Error while collecting actioness, Process terminated", 1200234, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        goto L0;
                    }

                    // Nothing is written unless the user confirms; a No answer sets iApprovalID to
                    // 0.
                    if (MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_194"), 1200236, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The update is only built here. It runs right away in the attendees-only
                        // branch, or after the action items are assigned inside the transaction.
                        saSQL[0] = "Update MOM_MASTER set MOM_REL_ON =  N'" + sCurDate + "', STATUS = " + 1 + ", APPROVED_ON =  N'" + sCurDate + "', APPROVED_BY =  N'" + oTools.LoginName + "'  Where MOM_ID = " + iMOMID;

                        // oDsAssignedActionees was merged from this same table, so the test below
                        // sees the same row count. When there are no action items, attendees are
                        // mailed before the master row is updated.
                        if (oDsAssActionees.Tables[0].Rows.Count == 0)
                        {
                            //To send to mail attendees 
                            if (oDsTnD.Tables[0].Rows.Count != 0)
                            {
                                // SUBJECT and MESSAGE get the same text for each attendee. The
                                // SendMail result is overwritten by the update below without being
                                // checked.
                                oDsTnD.Tables[0].Columns.Add("SUBJECT");
                                oDsTnD.Tables[0].Columns.Add("MESSAGE");

                                foreach (DataRow dr in oDsTnD.Tables[0].Rows)
                                {
                                    dr["MESSAGE"] = "The MOM with reference number, '" + sMOMRefNo + "' has been approved and released";
                                    dr["SUBJECT"] = "The MOM with reference number, '" + sMOMRefNo + "' has been approved and released";
                                }
                                oDsTnD.AcceptChanges();
                                iRetVal = oMailTools.SendMail(oDsTnD, oTools.CompileSQL(oTools.LoginName), "MOM", iMOMID, 1, Shared.Enumerators.Mail.ExternalMailList.MomNotification, false, 0, 0, ref sErrMsg);
                            }
                        }

                        //When only attendees and no action items assigned
                        if (oDsAssignedActionees.Tables[0].Rows.Count == 0)
                        {
                            // This branch runs without a transaction, so the update takes effect
                            // on its own.
                            iRetVal = oTools.ExecuteSQL(oTools.Native, saSQL, ref saValue, ref sErrMsg);

                            if (iRetVal != 1)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1037"), 1200237, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                goto L0;
                            }

                            oTools.WriteLog(Shared.Enumerators.LogOperations.Approve, Shared.Enumerators.Objects.Mom, iMOMID, 0, 0, "MOM Approved", ref sErrMsg);

                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_6415"), 1200239, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // Tag 1 goes with the APPROVED text. AddAttendees reads the Tag with
                            // Convert.ToInt32 to pass the status on and decide circulation.
                            txtStatus.Tag = 1;
                            txtStatus.Text = "APPROVED";
                            txtApprovedBy.Text = oTools.LoginName;
                            txtApprovedOn.Text = Convert.ToDateTime(sCurDate).ToString(oTools.sLocalDateFormat);

                            nbiAddComments.Enabled = false;
                            btnMOMRef.Enabled = false;

                            btnBoard.Enabled = false;
                            btnRemoveBoard.Enabled = false;
                            btnConvener.Enabled = false;
                            btnRemoveConvener.Enabled = false;
                            btnChairman.Enabled = false;
                            btnRemoveChairman.Enabled = false;
                            addToolStripMenuItem.Enabled = false;
                            nbiAddActionItem.Enabled = false;
                            nbiBulkImport.Enabled = false;
                            modifyToolStripMenuItem.Enabled = false;
                            nbiEditActionItem.Enabled = false;
                            deleteToolStripMenuItem.Enabled = false;
                            // The text was set to APPROVED just above, so this test always takes
                            // the else branch and turns off circulate and release.
                            if (txtStatus.Text != "APPROVED")
                            {
                                nbiCirculateMOM.Enabled = true;
                                nbiRelease.Enabled = true;
                            }
                            else
                            {
                                nbiCirculateMOM.Enabled = false;
                                nbiRelease.Enabled = false;
                            }
                            releaseMOMToolStripMenuItem.Enabled = false;

                            // Leaves with trans at -1 and iApprovalID at -1; the finally does
                            // nothing.
                            goto L0;

                        }

                        //When both attendees and action item assigned
                        Workflow.cWorkFlow oAssign = new Workflow.cWorkFlow(ref oTools);
                        // Table 0's ACTIONEE column goes back to LOGIN_NAME before copies are
                        // made. The per-item sets passed to Assign and the actionee mail list then
                        // carry login names under that name.
                        oDsAssActionees.Tables[0].Columns["ACTIONEE"].ColumnName = "LOGIN_NAME";
                        // "B" begins the transaction. A result of -1 throws, and the outer catch
                        // returns -1 with nothing to roll back.
                        trans = oTools.DBTransaction("B", ref sErrMsg);
                        if (trans == -1)
                            throw new Exception(oTools.GetMessage("Server transaction failed.", 2100148, true) + "\n\n" + sErrMsg);

                        // For each distinct item, the filter "ITEM_ID=7" on table 0's view picks
                        // that item's actionees. If item 7 has actionees A and B, ToTable yields
                        // two rows, ITEM_ID is dropped, and that set is assigned to item 7.
                        foreach (DataRow dr in oDsAssActionees.Tables[2].Rows)
                        {

                            oDsAssActionees.Tables[0].DefaultView.RowFilter = ("ITEM_ID=" + dr["ITEM_ID"]);

                            // Replaced on each pass, so after the loop the form field holds only
                            // the last item's actionees.
                            oDsAssignedActionees = new DataSet();
                            oDsAssignedActionees.Merge(oDsAssActionees.Tables[0].DefaultView.ToTable());
                            if (oDsAssignedActionees.Tables.Count > 0 && oDsAssignedActionees.Tables[0].Rows.Count > 0)
                            {
                                if (oDsAssignedActionees.Tables[0].Columns.Contains("ITEM_ID")) oDsAssignedActionees.Tables[0].Columns.Remove("ITEM_ID");
                                oDsAssignedActionees.AcceptChanges();

                                // iPriorityLevel is still 0 here. On failure the message is
                                // prefixed, trans becomes 0 so the finally rolls back, and the
                                // text is shown at L0.
                                iRetVal = oAssign.Assign(Convert.ToInt32(dr["ITEM_ID"].ToString().Trim()), "MOM", 1, -2, 0, 0, 0, 0, 0, oDsAssignedActionees, "Do your work", iPriorityLevel, ref sErrMsg, false);
                                if (iRetVal != 1)
                                {
                                    sErrMsg = MsgManager.GetMessage("M_5752") + sErrMsg;
                                    trans = 0;
                                    goto L0;
                                }
                            }
                        }

                        // The log entry is written inside the transaction, before the master
                        // update.
                        oTools.WriteLog(Shared.Enumerators.LogOperations.Approve, Shared.Enumerators.Objects.Mom, iMOMID, 0, 0, "MOM Approved", ref sErrMsg);

                        // This is the same update as in the attendees-only branch, but here it is
                        // inside the transaction. A failure sets trans to 0 so the assignments are
                        // rolled back too.
                        iRetVal = oTools.ExecuteSQL(oTools.Native, saSQL, ref saValue, ref sErrMsg);

                        if (iRetVal != 1)
                        {
                            trans = 0;
                            goto L0;
                        }

                        // The success message waits for the commit in the finally and appears only
                        // if the commit returns 1.
                        valueFromDBTransaction = 1;
                        strLogMessage = "MOM Approved successfully";
                        // The fields are updated before the commit. If the commit fails they still
                        // show APPROVED while the method returns -1.
                        txtStatus.Text = "APPROVED";
                        txtStatus.Tag = 1;


                        txtApprovedBy.Text = oTools.LoginName;
                        txtApprovedOn.Text = Convert.ToDateTime(sCurDate).ToString(oTools.sLocalDateFormat);


                        nbiAddComments.Enabled = false;
                        btnMOMRef.Enabled = false;
                        btnBoard.Enabled = false;
                        btnRemoveBoard.Enabled = false;
                        btnConvener.Enabled = false;
                        btnRemoveConvener.Enabled = false;
                        btnChairman.Enabled = false;
                        btnRemoveChairman.Enabled = false;
                        addToolStripMenuItem.Enabled = false;
                        nbiAddActionItem.Enabled = false;

                        nbiBulkImport.Enabled = false;
                        modifyToolStripMenuItem.Enabled = false;
                        nbiEditActionItem.Enabled = false;
                        deleteToolStripMenuItem.Enabled = false;
                        // This test also always takes the else branch, because the text was just
                        // set to APPROVED.
                        if (txtStatus.Text != "APPROVED")
                        {
                            nbiCirculateMOM.Enabled = true;
                            nbiRelease.Enabled = true;
                        }
                        else
                        {
                            nbiCirculateMOM.Enabled = false;
                            nbiRelease.Enabled = false;
                        }
                        releaseMOMToolStripMenuItem.Enabled = false;

                        // The actionee mail goes to every row of table 0, one row per item and
                        // actionee. The mails are sent before the finally commits.
                        oDsAssActionees.Tables[0].Columns.Add("SUBJECT");
                        oDsAssActionees.Tables[0].Columns.Add("MESSAGE");

                        foreach (DataRow dr in oDsAssActionees.Tables[0].Rows)
                        {
                            dr["MESSAGE"] = "The MOM with reference number, '" + sMOMRefNo + "' is approved And some action items are assigned to you. For more details " +
                                                          " take the Action Item  from your Workspace.  ";
                            dr["SUBJECT"] = " Action item to you.";
                        }
                        oDsAssActionees.AcceptChanges();

                        iRetVal = oMailTools.SendMail(oDsAssActionees, oTools.CompileSQL(oTools.LoginName), "MOM", iMOMID, 1, Shared.Enumerators.Mail.ExternalMailList.MomNotification, false, 0, 0, ref sErrMsg);
                        //To send to mail attendees
                        oDsTnD.Tables[0].Columns.Add("SUBJECT");
                        // This point is reached only when the attendee block above was skipped, so
                        // these columns are not yet present; adding an existing column name would
                        // throw.
                        oDsTnD.Tables[0].Columns.Add("MESSAGE");

                        foreach (DataRow dr in oDsTnD.Tables[0].Rows)
                        {
                            dr["MESSAGE"] = "The MOM with reference number, '" + sMOMRefNo + "' has been approved and released";
                            dr["SUBJECT"] = "The MOM with reference number, '" + sMOMRefNo + "' has been approved and released";
                        }
                        oDsTnD.AcceptChanges();
                        iRetVal = oMailTools.SendMail(oDsTnD, oTools.CompileSQL(oTools.LoginName), "MOM", iMOMID, 1, Shared.Enumerators.Mail.ExternalMailList.MomNotification, false, 0, 0, ref sErrMsg);

                        // Set before the commit; the finally resets it to -1 if the commit fails.
                        iApprovalID = 1;

                    }
                    else
                        iApprovalID = 0;

                }

            }
            catch (Exception Ex)
            {
                // Logging is guarded against its own failure. A begun transaction is marked for
                // rollback, and the return skips L0, so sErrMsg is not shown.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
                if (trans == 1)
                    trans = 0;
                return -1;
            }
            finally
            {
                try
                {
                    // For transaction commit rollback
                    if (trans == 1)
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // "C" commits. A non-1 result cancels both the return value and the
                        // success message.
                        iRetVal = oTools.DBTransaction("C", ref sErrMsg);
                        if (iRetVal != 1)
                        {
                            iApprovalID = -1;
                            valueFromDBTransaction = -1;
                        }

                        if (valueFromDBTransaction == 1)
                        {
                            MessageBox.Show(oTools.GetMessage(strLogMessage, 1200243, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (trans == 0)
                    {
                        // "R" rolls back. Only a result of -1 is reported, together with sErrMsg.
                        iRetVal = oTools.DBTransaction("R", ref sErrMsg);
                        if (iRetVal == -1)
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3490"), 2100148, true) + "\n\n" + sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch
                { }
            }
        // Reached by every goto and by the normal end of the try. The message shown here comes
        // from calls that filled sErrMsg and not from the branches that cleared it.
        L0:
            oTools.Msg();

            if (sErrMsg != "")
            {
                MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iApprovalID;

        }

        #endregion

        #region " Region Functions "

        /// <summary>
        /// sPurpose is "ADD", "CIRCULATE" or an empty string for viewing. It selects the permission
        /// message, whether status warnings stop the method, and which frmAttendees constructor is
        /// used. Nothing is returned, and every early exit goes to L0.
        /// </summary>
        private void AddAttendees(string sPurpose)
        {
            int iRetVal = -1;
            int iMOMID = 0;
            string sErrMsg = "";
            string[] saFields = new string[1];
            string[] saInputs = new string[1];
            string[] sSQL = new string[1];
            string sMOMRefNo = "";
            string boardcode = "";
            DataSet oDsTemp = null;
            DataSet oDsGetBrd = null;
            DataSet oDsGetStatus = null;
            MOMTools oMomTools = new MOMTools(ref oTools);
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
            int iIsValidOperation = 0;
            try
            {
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7668"), 1200244, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                sMOMRefNo = oTools.CompileSQL(txtMOMRefNo.Text.Trim());

                // For any selection except index 5, txtRef must be filled.
                if (cmbMeetingFor.SelectedIndex != 5)
                {
                    if (txtRef.Text == "")
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7675"), 1200245, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        goto L0;
                    }
                }

                #region "Convener and chairman – Mandatory fields"
                if (txtConvener.Text == string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3226"), 1200175, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                if (txtChairman.Text == string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3217"), 1200175, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    goto L0;
                }
                #endregion

                // If no row matches, the Rows[0] read below throws, and the bare catch at the end
                // drops to L0 without a message.
                saFields[0] = "*,Select MOM_ID,IS_CIRCULATED From MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNo + "'";

                iRetVal = oTools.GetData(oTools.Native, saFields, ref oDsTemp, ref sErrMsg);

                if (iRetVal != 1)
                {
                    goto L0;
                }
                if (oDsTemp == null)
                {
                    goto L0;
                }
                if (oDsTemp.Tables[0] == null)
                {
                    goto L0;
                }
                if (oDsTemp.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || oDsTemp.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {
                    goto L0;
                }
                if (oDsTemp.Tables[0].Rows.Count > 0)
                {
                    iMOMID = Convert.ToInt32(oDsTemp.Tables[0].Rows[0]["MOM_ID"]);
                }

                // If the board lookup fails or returns no row, boardcode stays empty and the
                // method goes on.
                sSQL[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOMID;

                iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDsGetBrd, ref sErrMsg);
                if (iRetVal == 1)
                {
                    if (oDsGetBrd != null && oDsGetBrd.Tables.Count > 0 && oDsGetBrd.Tables[0].Rows.Count > 0)
                    {
                        boardcode = oDsGetBrd.Tables[0].Rows[0]["BOARD_CODE"].ToString();

                    }

                }
                string sConvener = string.Empty;
                string sChairman = string.Empty;
                // GetConvener fills the form-level oDs. A non-1 result leaves at once.
                iRetVal = GetConvener(boardcode, ref oDs, ref sErrMsg);

                if (iRetVal != 1)
                {
                    goto L0;
                }
                sConvener = oDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper();

                // ADD or CIRCULATE with a board relies on bIsCon_ChairMan. Every other case runs
                // the Modify security check, including a board set with an empty purpose. For
                // example, sPurpose "" with board "X" lands in the else branch.
                if (sPurpose == "ADD" && txtBoard.Text != "")
                {
                    if (bIsCon_ChairMan == false)
                    {
                        // The text goes into sErrMsg instead of a dialog, so it is shown once at
                        // L0.
                        sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6594"), 1200250, true);
                        goto L0;
                    }
                }
                else if (sPurpose == "CIRCULATE" && txtBoard.Text != "")
                {
                    if (bIsCon_ChairMan == false)
                    {
                        sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6587"), 1200250, true);
                        goto L0;
                    }
                }
                else
                {
                    // Modify rights on MomWithOutBoard are required. The denial message depends on
                    // whether the purpose is ADD.
                    try
                    {
                        bool bRetVal = true;
                        bRetVal = oSecurity.SM_CheckSecurity(Nucleus_Objects.MomWithOutBoard, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Modify, ref sErrMsg);
                        if (bRetVal == false)
                        {
                            if (sPurpose == "ADD")
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1127") + sErrMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                sErrMsg = string.Empty;
                                goto L0;
                            }
                            else
                            {

                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1184") + sErrMsg, 1200251, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                sErrMsg = string.Empty;
                                goto L0;
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        try
                        {
                            oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                        }
                        catch
                        { }
                        goto L0;
                    }
                }

                //To Check Approval Status

                iRetVal = oMomTools.CheckStatus(iMOMID, ref sErrMsg);

                if (iRetVal == -1)
                {
                    goto L0;
                }

                if (iRetVal == 1)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3427"), 1200248, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iIsValidOperation = 1;
                }

                if (iRetVal == 2)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7781"), 1200249, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iIsValidOperation = 1;
                }

                if (sPurpose == "CIRCULATE")
                {
                    if (iRetVal == 1 || iRetVal == 2)
                    {
                        goto L0;
                    }
                }
                if (iIsValidOperation != 1)
                {
                    // Runs only when CheckStatus returned neither 1 nor 2. A null IS_CIRCULATED
                    // gives "" here, which Convert.ToInt32 rejects, and the catch ends the method.
                    if (Convert.ToInt32(oDsTemp.Tables[0].Rows[0]["IS_CIRCULATED"].ToString()) > 0)
                    {
                        if (sPurpose == "CIRCULATE")
                        {
                            // For a MOM already circulated, CIRCULATE goes on only if the user
                            // answers Yes.
                            if (MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3429"), 1200249, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) // Knows This MOM is already circulated
                                goto L0;
                        }
                        else
                        {
                            // For other purposes the warning shown depends on the values. Status 3
                            // with IS_CIRCULATED 2 shows M_3435, status 3 otherwise shows M_3425,
                            // and any other status shows M_3437.
                            if (iRetVal == 3)
                                if (Convert.ToInt32(oDsTemp.Tables[0].Rows[0]["IS_CIRCULATED"].ToString()) == 2)
                                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3435"), 1200249, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                else
                                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3425"), 1200249, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning); // Knows This MOM is already circulated and released
                            else
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3437"), 1200249, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                    }
                }
                if (sPurpose == "")
                {
                    // Viewing uses the two-argument constructor. The board code is set before
                    // ShowDialog in both branches.
                    frmAttendees oAttView = new frmAttendees(iMOMID, ref oTools);
                    oAttView.Board = boardcode;
                    oAttView.ShowDialog();
                }
                else
                {
                    // txtStatus.Tag must convert to an int. ReleaseMOM sets it to 1 after
                    // approval.
                    frmAttendees oAttView = new frmAttendees(iMOMID, ref oTools, sPurpose, Convert.ToInt32(txtStatus.Tag));
                    oAttView.Board = boardcode;
                    oAttView.ShowDialog();

                    string sIs_Circulated = string.Empty;
                    // After the dialog closes, the circulation state is reloaded because the
                    // dialog may have changed it. The flag is read as text, and the circulation
                    // columns are read in a second query.
                    CAccessGateway.GetFieldValue(" select IS_CIRCULATED FROM MOM_MASTER where MOM_ID=" + iMOMID, ref sIs_Circulated, ref sErrMsg);
                    saInputs[0] = "*,select IS_CIRCULATED,CIRCULATED_BY,CIRCULATED_ON FROM MOM_MASTER where MOM_ID=" + iMOMID;

                    iRetVal = oTools.GetData(oTools.Native, saInputs, ref oDsGetStatus, ref sErrMsg);

                    // For example, a flag of "1" with Tag 0 shows CIRCULATED, fills the circulator
                    // fields and enables nbiRelease. A flag of "2" with Tag 0 skips this block.
                    if (sIs_Circulated != "" && Convert.ToInt32(sIs_Circulated) == 1 && Convert.ToInt32(txtStatus.Tag) == 0)
                    {
                        txtStatus.Text = "CIRCULATED";
                        if (oDsGetStatus != null && oDsGetStatus.Tables.Count > 0 && oDsGetStatus.Tables[0].Rows.Count > 0)
                        {
                            txtCirculatedBy.Text = oDsGetStatus.Tables[0].Rows[0]["CIRCULATED_BY"].ToString();
                            // A null CIRCULATED_ON converts from an empty string, which throws and
                            // ends the method through the catch.
                            txtCirculatedOn.Text = Convert.ToDateTime(oDsGetStatus.Tables[0].Rows[0]["CIRCULATED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
                        }
                        nbiRelease.Enabled = true;
                        releaseMOMToolStripMenuItem.Enabled = false;
                    }
                    // The empty-string test comes first so that Convert.ToInt32 never sees "". Any
                    // positive flag enables comments, while an empty or zero flag disables adding
                    // them.
                    if (sIs_Circulated != "" && Convert.ToInt32(sIs_Circulated) > 0)
                    {
                        nbiAddComments.Enabled = true;
                        nbiViewComm.Enabled = true;
                    }
                    else
                    {
                        nbiAddComments.Enabled = false;
                    }
                }

                // The form field changes only when the try runs to its end; the gotos and a thrown
                // exception leave it unchanged.
                iMOM_ID = iMOMID;

            }
            catch
            { }
        L0:
            if (sErrMsg != "")
            {
                MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion
    }
}
