/*
 * Closes an approved MOM or deletes one that is not yet approved, working from the reference
 * number typed into txtMOMRefNo. CloseMOM and RemoveMOM follow the same path: look up MOM_ID and
 * BOARD_CODE, require the signed-in user to be the board's convenor, check Update or Delete
 * rights, then branch on the status code that MOMTools.CheckStatus returns. Error text collects in
 * a local sErr, and the TheEnd label shows it, so a step that shows its own message leaves sErr
 * empty. RemoveMOM copies the master row to MOM_MASTER_DEL through InsertDeleteDetails before it
 * deletes. RemoveDeleteDetails deletes that copy.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Shared;
using Workflow;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList;
using System.Globalization;

namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        //
        //To close the already approved MOM
        //
        private void CloseMOM()
        {
            // iRetVal is reused for each call, and its meaning changes with the call: GetData and
            // ExecuteSQL report success as 1, GetDate as anything but -1, and CheckStatus returns
            // a status code.
            int iRetVal = -1;
            int iMOM_ID = 0;
            string sErr = "";
            string sMOM_REF_NO = "";
            string sBOARD_CODE = "";
            string sCurDate = "";
            // One slot, reused for the MOM_ID lookup and then the BOARD_CODE lookup.
            string[] sSQL = new string[1];
            string[] sTmpSQLs = new string[2];
            string[] sSQLsAction = new string[1];
            string[] sSQLsActio1 = new string[1];
            string[] sSQLsActio2 = new string[1];
            // Two slots, so one ExecuteSQL call can carry both the master update and the
            // action-item update. The approved-status branch fills only slot 0.
            string[] sSQLsFinal = new string[2];
            DataSet oDS = null;
            DataSet otmpDS = null;
            DataSet otmpDS1 = null;
            DataSet oSetChm = null;
            DataSet oSetConv = null;

            Workflow.cWorkFlow oWork = new Workflow.cWorkFlow(ref oTools);
            WSecurity.CSecurity oSecure = new WSecurity.CSecurity(ref oTools);
            MOMTools objmomtool = new MOMTools(ref oTools);

            string sCoAuthorLogin = string.Empty;
            string sConvLogin = string.Empty;
            try
            {
                // Unlike the later checks, this one puts the message into sErr, so it is shown at
                // TheEnd.
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6835"), 1200252, true);
                    txtMOMRefNo.Focus();
                    goto TheEnd;
                }

                // The reference number goes through oTools.CompileSQL before it is joined into the
                // N'...' literal. The board code and the logins are handled the same way below.
                sMOM_REF_NO = oTools.CompileSQL(txtMOMRefNo.Text.Trim());
                sSQL[0] = "*,Select MOM_ID From MOM_MASTER Where  MOM_REF_NO =  N'" + sMOM_REF_NO + "'";
                iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDS, ref sErr);

                // Any text GetData left in sErr is replaced by the M_5761 message.
                if (iRetVal != 1)
                {
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5761"), 1200253, true);
                    goto TheEnd;
                }
                // A null result ends the method with no message unless GetData set sErr.
                if (oDS == null)
                {
                    goto TheEnd;
                }
                if (oDS.Tables[0] == null)
                {
                    goto TheEnd;
                }
                if (oDS.Tables[0].Rows.Count==0)
                {
                   MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2138"), 1200254, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                // Only the first row is used if several rows share the reference number.
                iMOM_ID = Convert.ToInt32(oDS.Tables[0].Rows[0]["MOM_ID"]);

                //Getserver date
                iRetVal = oTools.GetDate(ref sCurDate, ref sErr);
                // GetDate reports failure as -1, not as the 1-for-success that GetData uses.
                if (iRetVal != -1)
                {
                    // The server date is parsed with the current culture and rewritten as
                    // yyyy/MM/dd HH:mm with en-US formatting. A server time of 14:07:59 is stored
                    // as 14:07, with seconds dropped. This string becomes CLOSED_ON and
                    // COMPLETED_ON.
                    sCurDate = Convert.ToDateTime(sCurDate).ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                }
                else
                {
                    goto TheEnd;
                }

                sSQL[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOM_ID;
                iRetVal = oTools.GetData(oTools.Native, sSQL, ref otmpDS, ref sErr);

                // If this query fails or returns no row, sBOARD_CODE stays empty. The convenor
                // gate below then lets any user through, because its condition also requires a
                // non-empty board code.
                if (iRetVal == 1)
                {
                    if (otmpDS != null && otmpDS.Tables.Count > 0 && otmpDS.Tables[0].Rows.Count > 0)
                    {
                        sBOARD_CODE = otmpDS.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }

                //Fetch the current convenor
                iRetVal = GetConvener(oTools.CompileSQL(sBOARD_CODE), ref oSetConv, ref sErr);
                if (iRetVal != 1)
                {
                    goto TheEnd;
                }
                // sConvLogin is set only for a non-blank convenor, so CLOSED_CONVENOR is written
                // as an empty string otherwise.
                if (oSetConv.Tables[0].Rows.Count > 0 && oSetConv.Tables[0].Rows[0]["CONVENOR"].ToString().Trim() != "")
                {
                    sConvLogin = oSetConv.Tables[0].Rows[0]["CONVENOR"].ToString();
                }

                // The comparison ignores case because both sides are upper-cased. Only the
                // convenor of the MOM's board may close it.
                if (oSetConv.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper() && sBOARD_CODE != string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2265"), 1200256, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                // The security check has its own try, so an exception is logged and reported
                // through sErr without reaching the outer handler.
                try
                {
                    bool bRetVal = true;
                    bRetVal = oSecure.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Update, ref sErr);
                    if (!bRetVal)
                    {
                        // The denial is shown here with sErr appended, and sErr is then cleared so
                        // that TheEnd does not show the same text again.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sErr, 1200258, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        sErr = string.Empty;
                        goto TheEnd;
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }
                    sErr = ex.Message;
                    goto TheEnd;
                }

                //Fetch the Chairman
                iRetVal = GetChairman(oTools.CompileSQL(sBOARD_CODE), ref oSetChm, ref sErr);
                if (iRetVal != 1)
                {
                    goto TheEnd;
                }

                // sCoAuthorLogin stays empty when there is no chairman row or the name is blank,
                // and CLOSED_CHAIRMAN is then written as an empty string.
                if (oSetChm != null)
                {
                    if (oSetChm.Tables[0] != null)
                    {
                        if (oSetChm.Tables[0].Rows.Count > 0 && oSetChm.Tables[0].Rows[0]["CHAIRMAN"].ToString().Trim() != "")
                        {
                            sCoAuthorLogin = oSetChm.Tables[0].Rows[0]["CHAIRMAN"].ToString();
                        }
                    }

                }
                else
                {
                    goto TheEnd;
                }

                // -1 means the check failed, 2 and 0 each stop with a message, and 3 takes the
                // short update below. Any other value, such as 1, falls through to the action-item
                // path. RemoveMOM's messages treat 2 as closed and 1 and 3 as approved.
                iRetVal = objmomtool.CheckStatus(iMOM_ID, ref sErr);
                if (iRetVal == -1) { goto TheEnd; }

                if (iRetVal == 2)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3430"), 1200259, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }

                else if (iRetVal == 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7790"), 1200260, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                else if (iRetVal == 3)
                {
                    // On this branch only MOM_MASTER is updated to STATUS 2. The workflow call,
                    // the action-item query and the MOM_DETAILS update are all skipped.
                    sSQLsFinal[0] = "Update MOM_MASTER Set STATUS = 2,CLOSED_ON =   N'" + sCurDate + "', CLOSED_CHAIRMAN =  N'" + oTools.CompileSQL(sCoAuthorLogin) +
                            "', CLOSED_CONVENOR =  N'" + oTools.CompileSQL(sConvLogin) + "', CLOSED_BY =  N'" + oTools.CompileSQL(oTools.LoginName) + "' Where MOM_ID = " + iMOM_ID;


                    // Answering No leaves sErr empty, so the method ends without a message.
                    if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_199"), 1200261, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        iRetVal = oTools.ExecuteSQL(oTools.Native, sSQLsFinal, ref sTmpSQLs, ref sErr);
                        if (iRetVal == 1)
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2003"), 1200262, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Tag 2 matches the STATUS 2 just written. This branch does not reload
                            // details and disables fewer controls than the full path below.
                            txtStatus.Tag = 2;
                            txtStatus.Text = "CLOSED";
                            nbiAddComments.Enabled = true;
                            nbiCirculateMOM.Enabled = false;
                            nbiRelease.Enabled = false;
                            releaseMOMToolStripMenuItem.Enabled = false;
                            goto TheEnd;
                        }
                    }
                    // Reached after a failed update or a No answer. A failed update's sErr is
                    // shown at TheEnd.
                    goto TheEnd;
                }

                // Finds actionees still at STATUS 0 on this MOM. The join keeps only actionees
                // whose item still exists in MOM_DETAILS.
                sSQLsActio1[0] = "*,SELECT MOM_AI_ACTIONEE.MOM_ID, MOM_AI_ACTIONEE.ITEM_ID ,MOM_AI_ACTIONEE.ACTIONEE, MOM_AI_ACTIONEE.STATUS " +
                 " FROM MOM_AI_ACTIONEE INNER JOIN " +
                 "MOM_DETAILS ON MOM_AI_ACTIONEE.MOM_ID = MOM_DETAILS.MOM_ID AND MOM_AI_ACTIONEE.ITEM_ID = MOM_DETAILS.ITEM_ID " +
                 "WHERE (MOM_AI_ACTIONEE.STATUS = 0) AND (MOM_AI_ACTIONEE.MOM_ID = " + iMOM_ID + ")";
                iRetVal = oTools.GetData(oTools.Native, sSQLsActio1, ref otmpDS1, ref sErr);
                if (iRetVal != 1)
                {
                    goto TheEnd;
                }

                // The same master update as the short branch. Here it is sent together with the
                // MOM_DETAILS update built later.
                sSQLsFinal[0] = "Update MOM_MASTER Set STATUS = 2,CLOSED_ON =   N'" + sCurDate + "', CLOSED_CHAIRMAN =  N'" + oTools.CompileSQL(sCoAuthorLogin) +
                        "', CLOSED_CONVENOR =  N'" + oTools.CompileSQL(sConvLogin) + "', CLOSED_BY =  N'" + oTools.CompileSQL(oTools.LoginName) + "' Where MOM_ID = " + iMOM_ID;


                string sMsg = string.Empty;
                // The English warning is put in front of the M_199 text only when open action
                // items were found.
                if (otmpDS1 != null && otmpDS1.Tables.Count != 0 && otmpDS1.Tables[0].Rows.Count > 0)
                {
                    sMsg = "Some Action Items are not in closed status. ";
                }
                if (MessageBox.Show(oTools.GetMessage(sMsg + WMsg.MsgManager.GetMessage("M_199"), 1200263, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The workflow close runs only when open action items exist. If it fails and
                    // leaves sErr empty, the database updates still go ahead. A non-empty sErr
                    // stops the method before anything is written.
                    if (otmpDS1.Tables[0].Rows.Count > 0)
                    {
                        iRetVal = oWork.CloseMOM(iMOM_ID, "MOM", "Closing", ref sErr);
                        if (iRetVal != 1)
                        {
                            if (sErr != "")
                            {
                                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                goto TheEnd;
                            }
                        }
                    }

                    // Marks every pending (STATUS 0) detail row of ITEM_TYPE 1 on this MOM as done
                    // by the current user at the server time.
                    sSQLsFinal[1] = "update MOM_DETAILS set MOM_DETAILS.STATUS = 1,done_by =  N'" + oTools.CompileSQL(oTools.LoginName) + "',COMPLETED_ON =  N'" + sCurDate + "' WHERE MOM_ID = " + iMOM_ID + " AND ITEM_TYPE = 1 AND STATUS = 0 ";


                    // Both statements in sSQLsFinal go through this single ExecuteSQL call.
                    iRetVal = oTools.ExecuteSQL(oTools.Native, sSQLsFinal, ref sTmpSQLs, ref sErr);
                    if (iRetVal != 1)
                    {
                        // sErr is not cleared here, so any error text from ExecuteSQL is shown
                        // again at TheEnd after this message.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1074"), 1200265, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        goto TheEnd;
                    }
                    else
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2003"), 1200267, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //Get Action Items in Main Form
                        GetMOMDetailsWithRefNo();

                        txtStatus.Tag = 2;
                        txtStatus.Text = "CLOSED";
                        nbiAddComments.Enabled = true;
                        nbiCirculateMOM.Enabled = false;

                        nbiRelease.Enabled = false;
                        releaseMOMToolStripMenuItem.Enabled = false;

                        nbiCloseActionItem.Enabled = false;
                        nbiUpdateActionItem.Enabled = false;
                        UpdateActionItemtoolStripMenu.Enabled = false;
                        nbiHold.Enabled = false;
                        HoldtoolStripMenuItem.Enabled = false;
                        ClosetoolStripMenuItem.Enabled = false;
                        nbiAttachments.Enabled = false;
                        nbiAttendees.Enabled = false;
                        goto TheEnd;

                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
                sErr = ex.Message;
            }
        // Every path in CloseMOM, whether it jumps here or falls through, ends at this label. Only
        // a non-empty sErr produces a message.
        TheEnd:
            if (sErr != "")
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //To remove the MOM
        private void RemoveMOM()
        {
            int iRetVal = -1;
            int iMOM_ID = 0;
            string sErr = "";
            string sMOM_REF_NO = "";
            string sBOARD_CODE = "";
            string[] sSQL = new string[1];
            string[] sSQLs = new string[1];
            string[] sSQLsRemoveExcel = new string[1];
            string[] sSQLsRemoveUQ = new string[1];
            string[] sSQLsRelease = new string[1];
            DataSet oDS = null;
            DataSet otmpDS = null;
            DataSet oSetCnvr = null;


            WSecurity.CSecurity oSecure = new WSecurity.CSecurity(ref oTools);
            MOMTools objmomtool = new MOMTools(ref oTools);

            try
            {
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7667"), 1200269, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }

                // When cmbMeetingFor is at index 5, txtRef may be left empty. At any other index
                // it is required.
                if (cmbMeetingFor.SelectedIndex != 5)
                {
                    if (txtRef.Text.Trim() == "")
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7667"), 1200270, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        goto TheEnd;
                    }

                }

                sMOM_REF_NO = oTools.CompileSQL(txtMOMRefNo.Text.Trim());

                sSQL[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + sMOM_REF_NO + "'";

                iRetVal = oTools.GetData(oTools.Native, sSQL, ref oDS, ref sErr);

                if (iRetVal != 1)
                {
                    goto TheEnd;
                }
                if (oDS == null)
                {
                    goto TheEnd;
                }
                if (oDS.Tables[0] == null)
                {
                    goto TheEnd;
                }
                if (oDS.Tables[0].Rows.Count == 0)
                {
                    goto TheEnd;
                }
                // A DBNull or empty MOM_ID ends the method with no message unless sErr was set.
                if (oDS.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || oDS.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {
                    goto TheEnd;
                }

                if (oDS.Tables[0].Rows.Count > 0)
                {
                    iMOM_ID = Convert.ToInt32(oDS.Tables[0].Rows[0]["MOM_ID"]);
                }
                else
                {

                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7789"), 1200272, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                sSQL[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOM_ID;
                iRetVal = oTools.GetData(oTools.Native, sSQL, ref otmpDS, ref sErr);

                // As in CloseMOM, a failed lookup leaves sBOARD_CODE empty, and the convenor gate
                // below then passes.
                if (iRetVal == 1)
                {
                    if (otmpDS != null && otmpDS.Tables.Count > 0 && otmpDS.Tables[0].Rows.Count > 0)
                    {
                        sBOARD_CODE = otmpDS.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }

                // Unlike CloseMOM, the status is checked before the convenor. Statuses 1, 2 and 3
                // block deletion, and any other value goes on to the convenor and security checks.
                iRetVal = objmomtool.CheckStatus(iMOM_ID, ref sErr);
                if (iRetVal == -1) { goto TheEnd; }

                if (iRetVal == 3)
                {
                    // These messages are literal English strings passed to GetMessage rather than
                    // M_ keys from the message manager.
                    MessageBox.Show(oTools.GetMessage(" The MOM is already Approved, you cannot delete Approved MOM", 1200273, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                if (iRetVal == 1)
                {
                    MessageBox.Show(oTools.GetMessage(" The MOM is already Approved, you cannot delete Approved MOM", 1200274, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }
                if (iRetVal == 2)
                {
                    MessageBox.Show(oTools.GetMessage(" The MOM is already closed, you cannot delete closed MOM", 1200275, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto TheEnd;
                }

                // Both the null check and the zero-table check end the method with no message
                // unless GetConvener set sErr.
                iRetVal = GetConvener(oTools.CompileSQL(sBOARD_CODE), ref oSetCnvr, ref sErr);
                if (iRetVal != 1)
                {
                    goto TheEnd;
                }
                if (oSetCnvr == null)
                {
                    goto TheEnd;
                }
                if (oSetCnvr.Tables.Count == 0)
                {
                    goto TheEnd;
                }
                // Like CloseMOM, this reads Rows[0] without checking the row count. An empty
                // convenor table throws into the catch, which shows the error.
                if (oSetCnvr.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper() && sBOARD_CODE != string.Empty)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2267"), 1200276, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        goto TheEnd;
                    }
                try
                {
                    bool bRetVal = true;
                    // Requires Delete access on the MOM object, where CloseMOM requires Update
                    // access.
                    bRetVal = oSecure.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Delete, ref sErr);
                    if (!bRetVal)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1507") + sErr, 1200278, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        sErr = string.Empty;
                        goto TheEnd;
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }
                    sErr = ex.Message;
                    goto TheEnd;
                }

                if (MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_210"), 1200279, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The archive copy is made before the delete because the copy is an
                    // INSERT...SELECT from MOM_MASTER. Once the row is deleted, there would be
                    // nothing left to copy. If the copy fails, nothing is deleted and sErr is shown.
                    bool bRetVal = InsertDeleteDetails(iMOM_ID, ref sErr);
                    if (!bRetVal) goto TheEnd;

                    // This statement deletes only the MOM_MASTER row. If it fails, the copy made
                    // by InsertDeleteDetails stays in MOM_MASTER_DEL and the error text is
                    // replaced by M_5769.
                    sSQL[0] = "Delete from MOM_MASTER where MOM_ID = " + iMOM_ID;
                    iRetVal = oTools.ExecuteSQL(oTools.Native, sSQL, ref sSQLs, ref sErr);
                    if (iRetVal != 1)
                    {
                        sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5769"), 1200280, true);
                        goto TheEnd;
                    }
                    // A failure to mark the number as deleted is only logged, and the deletion is
                    // not undone. The out parameter overwrites sErr either way.
                    Nucleus_GateWay.cNumberGenerator objGetNumber = new Nucleus_GateWay.cNumberGenerator(ref oTools);
                    if (objGetNumber.MarkDeletedNumbers(
                           txtMOMRefNo.Text.Trim(),
                           (int)Shared.NucleusEnumerators.Nucleus_Objects.MOM,
                           out sErr)
                         !=
                           Shared.NucleusEnumerators.ReturnCode_Nucleus.Success
                       )
                    {
                        try
                        {
                            oTools.ErrorLog("Failed to update Deleted status in Number generation table.", sErr, "RemoveMOM", "frmMOM", " MOM");
                        }
                        catch
                        {
                        }
                    }
                    //Write log
                    oTools.WriteLog(Shared.Enumerators.LogOperations.DELETE,
                            Shared.Enumerators.Objects.MOM,
                            iMOM_ID, 0, 0,
                            "MOM Deleted", ref sErr);

                    // sErr is reused as the success notice, so TheEnd shows it. This also drops
                    // any error text left by MarkDeletedNumbers or WriteLog. The reference number
                    // is read before ClearMainMOM runs.
                    sErr = WMsg.MsgManager.GetMessage("M_6414") + txtMOMRefNo.Text.Trim() + " Deleted successfully.";
                    ClearMainMOM();
                    goto TheEnd;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                sErr = ex.Message;
            }
        TheEnd:
            if (sErr != "")
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //To move the details of MOM to Deleted Table
        public bool InsertDeleteDetails(int iMom_Id, ref string sErr)
        {
            // Copies one MOM_MASTER row into MOM_MASTER_DEL and returns true if ExecuteSQL reports
            // 1. Any failure is logged, put into sErr and returned as false, so RemoveMOM can skip
            // the delete.
            string[] sSQL = new string[1];
            string[] sOut = new string[1];
            int iRetVal = -1;
            try
            {


                // Eleven columns are copied by INSERT...SELECT. The CLOSED_* fields that CloseMOM
                // writes are not in this list.
                sSQL[0] = @" Insert into MOM_MASTER_DEL(  MOM_ID,MOM_REF_NO,OBJECT_ID,OBJECT_TYPE, BOARD_CODE,CREATED_ON,REMARKS,ADDL_DETAILS,CREATED_BY,CONCLUSION,STATUS) "
              + @" SELECT MOM_ID,MOM_REF_NO,OBJECT_ID,OBJECT_TYPE, BOARD_CODE,CREATED_ON,REMARKS,ADDL_DETAILS,CREATED_BY,CONCLUSION,STATUS FROM "
                + @" MOM_MASTER  WHERE MOM_ID=" + iMom_Id;


                iRetVal = oTools.ExecuteSQL(oTools.Native, sSQL, ref sOut, ref sErr);
                // Turning a non-1 result into an exception routes it through the same catch, which
                // writes the message to sErr and logs it.
                if (iRetVal != 1) throw new Exception(sErr);

                return true;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "Insert_DeleteDetails ", "DocumentTools", " Document");
                }
                catch
                {
                }
                return false;
            }
        }
        //To remove the details from Deleted Table
        public void RemoveDeleteDetails(int iMOM_Id, ref string sErr)
        {
            // Deletes the MOM_MASTER_DEL rows for one MOM_ID. It returns nothing, so a caller can
            // only see a failure through the text placed in sErr.
            string[] sSQL = new string[1];
            string[] sOut = new string[1];
            int iRetVal = -1;

            try
            {
                sSQL[0] = "DELETE FROM MOM_MASTER_DEL WHERE MOM_ID=" + iMOM_Id;
                iRetVal = oTools.ExecuteSQL(oTools.Native, sSQL, ref sOut, ref sErr);
                // As in InsertDeleteDetails, the ExecuteSQL error text becomes the exception
                // message and then ends up in sErr.
                if (iRetVal != 1) throw new Exception(sErr);

                return;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "Remove_DeleteDetails ", "DocumentTools", " Document");
                }
                catch
                {
                }
            }
        }

       
    }
}
