/*
 * Saves edits to an existing MOM_MASTER record, enables or disables the form's toolbar, navigation
 * and menu items from the record's status, and opens the detail view for a selected action item.
 * UpdateMOM runs its checks in a fixed order: reference number, times and meeting date, MOM_ID
 * lookup, board or security permission, grid completion dates, then CheckStatus; only after all of
 * them does it build the SQL batch and send it in a single ExecuteSQL call. UpdateMOM and
 * EnableButtons both rely on MOMTools.CheckStatus, and its return value decides whether an update
 * may go ahead and which controls are enabled. The form's methods share the oTools instance, the
 * oDs dataset that GetConvener fills, the bIsCon_ChairMan flag and the Tag values of the board,
 * convener, chairman and reference text boxes. UpdateMOM and DisplayItemDetails report errors by
 * setting a message string and jumping to a Done label, which shows that message once.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraEditors;
using Workflow;
using DevExpress.XtraBars;
using WMsg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Nucleus_GateWay;
using System.Globalization;
using System.ComponentModel.Design;
using System.Data.SqlClient;

namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {

        /// <summary>
        /// Returns SUCCESS only when every check passes and ExecuteSQL succeeds. It returns FAIL
        /// for validation failures, the value from GetConvener if that call fails, and the raw
        /// CheckStatus code (-1, 1, 2 or 3) when the status blocks the update. Messages placed in
        /// sErr are shown once at Done, and that includes the success message.
        /// </summary>
        private int UpdateMOM()
        {
            int iRetValue = FAIL;
            int iMOM_ID = 0;
            string sBoard = "";
            string sErrMsg = "";
            string sErr = "";
            string sref = "";
            string sConvener = "";
            string sChairman = "";
            // Slot 0 always holds the MOM_MASTER UPDATE. The board path fills slots 1–4. The
            // no-board path fills slots 1, 2, 4 and 5, plus slot 3 only when convener and chairman
            // differ. Any unfilled slot is left null.
            string[] sSqlString = new string[6];
            string[] sTableName = new string[1];
            string[] sUpdate2 = new string[1];
            String[] SSqlString1 = new String[1];

            DataSet dsMOMTemp = null;
            DataSet dsheldby = null;
            DateTime dtMOMUpdateTime = DateTime.Now;
            string MeetingDate = string.Empty;
            // Wraps the shared oTools. It is used further down only for the CheckStatus call.
            MOMTools moTools = new MOMTools(ref oTools);
            // Used only on the no-board path, to check that the logged-in user has Update access
            // to the MOM object.
            WSecurity.CSecurity oSec = new WSecurity.CSecurity(ref oTools);
            try
            {
                #region Validations to get Check in MOM_MASTER

                // An empty reference number stops the method before any database access. sErr
                // stays empty, so Done shows no second message after this one.
                if (txtMOMRefNo.Text.Length == 0)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2854"), 1200282, true), this.oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtMOMRefNo.Focus();
                    iRetValue = FAIL;
                    goto Done;

                }

                // The compiled reference text is embedded in the MOM_ID lookup query below.
                sref = oTools.CompileSQL(txtMOMRefNo.Text.Trim()).ToString();


                //Validation of Start Time on Save click
                string sDifference = string.Empty;
                string sStartTime = string.Empty;
                string sEndTime = string.Empty;
                // Times are validated only when both pickers are checked. Otherwise sStartTime,
                // sEndTime and sDifference stay empty, and empty strings are written to
                // START_TIME, END_TIME and DURATION.
                if (norStartDateTime.Checked == true && norEndTime.Checked == true)
                {
                    iRetValue = FAIL;
                    // A FAIL from ValidateStartAndEndTime returns at once and bypasses Done, so
                    // this method shows nothing more for that case.
                    iRetValue = ValidateStartAndEndTime();
                    if (iRetValue != FAIL)
                    {
                        sStartTime = norStartDateTime.Text;
                        sEndTime = norEndTime.Text;
                        // DURATION is taken from norDiffer only when it holds text, so a blank
                        // difference still saves the two times.
                        if (norDiffer.Text != string.Empty)
                        {
                            sDifference = norDiffer.Text;
                        }
                    }
                    else
                        return FAIL;
                } 
                // The 12-hour "hh" format has no AM/PM marker, so the parsed time may be off by
                // twelve hours. Only MOMDate.Date is compared below, so the check is unaffected.
                DateTime MOMDate = Convert.ToDateTime(dtpMeetingDate.Value.ToString("yyyy/MM/dd hh:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
                // The stored value uses the 24-hour "HH" format with the en-US culture, so a 3:30
                // PM meeting is written as 15:30 rather than 03:30.
                MeetingDate = dtpMeetingDate.Value.ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                // Only whole days are compared. A meeting later today is accepted, while any
                // meeting dated tomorrow or later is rejected with a message shown at Done.
                if (MOMDate.Date > System.DateTime.Now.Date)
                {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_5588"), 1200283, true);
                    iRetValue = FAIL;
                    goto Done;
                }

                // Resolves the typed reference number to its MOM_ID, which keys every later query
                // and statement in this method.
                sTableName[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" +
                    sref + "'";

                iRetValue = oTools.GetData(oTools.Native, sTableName, ref dsMOMTemp, ref sErr);

                if (iRetValue != SUCCESS)
                {
                    iRetValue = FAIL;
                    goto Done;
                }
                else
                {
                    if (dsMOMTemp == null)
                    {
                        iRetValue = FAIL;
                        goto Done;
                    }
                    if (dsMOMTemp.Tables[0] == null)
                    {
                        iRetValue = FAIL;
                        goto Done;
                    }
                    else if (dsMOMTemp.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7845"), 1200284, true), this.oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        iRetValue = FAIL;
                        goto Done;
                    }
                    else if (dsMOMTemp.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || dsMOMTemp.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                    {
                        iRetValue = FAIL;
                        goto Done;

                    }
                    // Zero rows already jumped to Done above, so this branch always runs when it
                    // is reached.
                    if (dsMOMTemp.Tables[0].Rows.Count > 0)
                    {
                        iMOM_ID = Convert.ToInt32(dsMOMTemp.Tables[0].Rows[0]["MOM_ID"].ToString());
                    }
                }
                #endregion

                #region Check board

                // The board code is read from the stored record, not from the form, so the
                // convener check uses the board the MOM was saved with.
                SSqlString1[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " +
                                                iMOM_ID;
                iRetValue = oTools.GetData(oTools.Native, SSqlString1, ref dsheldby, ref sErr);
                // If this lookup fails or returns no row, sBoard stays empty and GetConvener is
                // called with an empty board code.
                if (iRetValue == SUCCESS)
                {
                    if ((dsheldby != null) && (dsheldby.Tables.Count > 0) && (dsheldby.Tables[0].Rows.Count > 0))
                        sBoard = dsheldby.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                }


                // GetConvener fills the form-level oDs. Any non-SUCCESS result goes straight to
                // Done, and that value becomes the method's return value.
                iRetValue = GetConvener(sBoard, ref oDs, ref sErr);
                if (iRetValue == SUCCESS)
                {


                    // When a board is shown and the convener is not also the chairman, the login
                    // name must match the first row's Convenor, compared trimmed and
                    // case-insensitively. An empty oDs lets the check pass.
                    if (txtBoard.Text.Trim().Length > 0)
                    {
                        if (!bIsCon_ChairMan)
                        {
                            if ((oDs != null) && (oDs.Tables.Count > 0) && (oDs.Tables[0].Rows.Count > 0))
                            {

                                if (oDs.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.Trim().ToUpper())
                                {
                                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2286"), 1200286, true), this.oTools.ApplicationName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    iRetValue = FAIL;
                                    goto Done;

                                }
                            }
                        }
                    }
                    else
                    {
                        // With no board on the form, general MOM update permission replaces the
                        // convener match.
                        try
                        {
                            bool bUpdate = false;
                            bUpdate = oSec.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM,
                                -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Update, ref sErr);

                            if (!bUpdate)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1692") + sErr, 1200288, true),
                                    oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // sErr is cleared because the message box above already included
                                // it, so Done does not show it a second time.
                                sErr = string.Empty;
                                iRetValue = FAIL;
                                goto Done;
                            }
                        }
                        catch (Exception ex1)
                        {
                            try
                            {
                                oTools.ErrorLog(ex1.ToString(), ex1.Message, "", this.Name, "MOM");
                            }
                            catch { }
                            sErr = ex1.Message;
                            iRetValue = FAIL;
                            goto Done;
                        }
                    }
                }
                else
                {
                    goto Done;
                }
                #endregion

                #region Validations if data in grid is greater as compared to Document expiry date when save is called

                // Non-Information action items must not have a completion date earlier than the
                // meeting date. For example, one item due two days before the meeting blocks the
                // save, while items due on or after the meeting day pass.
                if (gridView1.DataSource != null)
                {
                    // The grid's DataSource is expected to be a DataView. Any other type throws
                    // here and is handled by the outer catch.
                    System.Data.DataTable _DataTable = ((DataView)gridView1.DataSource).ToTable();
                    if ((_DataTable != null) && (_DataTable.Rows.Count > 0))
                    {
                        DataRow[] res = _DataTable.Select("ITEM_TYPE<>'Information'");
                        DataSet ds = new DataSet();
                        if (res.Length > 0)
                        {
                            // Merge copies the selected rows into a table inside ds so that
                            // Compute can run on them.
                            ds.Merge(res);
                            DateTime dtDocExpiryDate;
                            dtDocExpiryDate = new DateTime();
                            // When every COMP_DATE is null, Compute returns DBNull, which converts
                            // to an empty string, and the date check is skipped.
                            string sexpirydate = ds.Tables[0].Compute("MIN(COMP_DATE)", "ITEM_TYPE<>'Information' and COMP_DATE is not null").ToString();
                            if (sexpirydate.Length > 0)
                            {
                                dtDocExpiryDate = Convert.ToDateTime(sexpirydate);
                                if(dtDocExpiryDate.Date < dtpMeetingDate.Value.Date)
                                {
                                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1991"), 1200289, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    iRetValue = FAIL;
                                    goto Done;
                                }
                            }

                        }
                    }
                }

                #endregion

                #region Checking status of MOM

                // CheckStatus codes are handled as follows: -1 ends without its own message (sErr
                // is shown if set), and 1, 2 and 3 each show a status message and return that
                // code. Any other value lets the update continue.
                iRetValue = moTools.CheckStatus(iMOM_ID, ref sErr);
                if (iRetValue == -1)
                {
                    goto Done;
                }
                if (iRetValue == 1)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7779"), 1200289, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto Done;
                }
                if (iRetValue == 2)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7787"), 1200290, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto Done;

                }
                if (iRetValue == 3)
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7780"), 1200291, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    goto Done;

                }
                #endregion

                #region Stored Procedue to update MOM_MASTER Table

                // With a board, sBoard is replaced by the form's board Tag, which selects the
                // default users inserted below. Without a board, both convener and chairman text
                // are required, and sBoard is not used again.
                if (txtBoard.Text.Trim() != "")
                {
                    sBoard = oTools.CompileSQL(txtBoard.Tag.ToString()).ToString();
                }
                else
                {
                    if (txtConvener.Text.Trim() != "")
                    {
                        sConvener = oTools.CompileSQL(txtConvener.Text);
                    }
                    else
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_3225"), this.oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        iRetValue = FAIL;
                        txtConvener.Focus();
                        goto Done;
                    }
                    if (txtChairman.Text.Trim() != "")
                    {
                        sChairman = oTools.CompileSQL(txtChairman.Text);
                    }
                    else
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_3218"), this.oTools.ApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        iRetValue = FAIL;
                        txtChairman.Focus();
                        goto Done;
                    }

                }

                #region Comments of convener and chairman
                // Existing comments of the convener and chairman are read before the batch runs.
                // The DELETE in the batch removes their rows, and the later UPDATE statements
                // write these comments back onto the re-inserted rows.
                string[] sSQLString = new string[2];
                DataSet dsget = new DataSet();
                string sConvenerComment = string.Empty;
                string sChairManComment = string.Empty;
                // The lookup matches on the Tag value rather than the displayed text.
                sSQLString[0] = "*, SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME = N'" + oTools.CompileSQL(txtConvener.Tag.ToString().Trim()) + "'";
                sSQLString[1] = "*, SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME = N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) + "'";
                iRetValue = oTools.GetData(oTools.Native, sSQLString, ref dsget, ref sErr);
                if (iRetValue == SUCCESS)
                {
                    if ((dsget != null) && (dsget.Tables.Count > 0) && (dsget.Tables[0].Rows.Count > 0))
                        sConvenerComment = dsget.Tables[0].Rows[0]["COMMENTS"].ToString();
                    // The second query's result is read from Tables[1], in the same order as
                    // sSQLString.
                    if ((dsget != null) && (dsget.Tables.Count > 0) && (dsget.Tables[1].Rows.Count > 0))
                        sChairManComment = dsget.Tables[1].Rows[0]["COMMENTS"].ToString();
                }
                else
                {
                    // A failed read that carries a message is raised as an exception, so the outer
                    // catch logs it and shows it.
                    if (sErr.Length > 0)
                        throw new Exception(sErr);
                }
                #endregion
                    // Every header column is rewritten on each save. txtBoard, txtConvener,
                    // txtChairman and txtRef must have a non-null Tag here, and txtRef.Tag must
                    // parse as an int. Otherwise an exception goes to the outer catch.
                    sSqlString[0] = "Update MOM_MASTER  Set MEETING_DATE  =  N'" + MeetingDate +
                              "',REMARKS =  N'" + oTools.CompileSQL(txtSubject.Text.Trim()) +
                               "',ADDL_DETAILS =  N'" + oTools.CompileSQL(txtDetails.Text.Trim()) +
                               "',BOARD_CODE =  N'" + oTools.CompileSQL(txtBoard.Tag.ToString().Trim()) +
                               "',VENUE =  N'" + oTools.CompileSQL(txtVenue.Text.Trim()) +
                               "',CONVENER =  N'" + oTools.CompileSQL(txtConvener.Tag.ToString().Trim()) +
                               "',CHAIRMAN =  N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) +
                               "', START_TIME =  N'" + oTools.CompileSQL(sStartTime) +
                               "', END_TIME =  N'" + oTools.CompileSQL(sEndTime) +
                               "', DURATION =  N'" + oTools.CompileSQL(sDifference) +
                               "', OBJECT_ID = " + Convert.ToInt32(oTools.CompileSQL(txtRef.Tag.ToString())) +
                               "  Where MOM_ID = " + iMOM_ID;
                    // If ExecuteSQL runs the array in order, the DELETE's subquery sees the
                    // CONVENER and CHAIRMAN just written by slot 0. So it removes rows for the new
                    // convener and chairman before they are inserted or updated.
                    if (txtBoard.Text.Trim() != "")
                    {
                        sSqlString[1] = "" +
                             "DELETE FROM MOM_MUSTER WHERE LOGIN_NAME IN (SELECT CONVENER FROM MOM_MASTER WHERE MOM_ID=" + iMOM_ID + " UNION  SELECT CHAIRMAN FROM MOM_MASTER WHERE MOM_ID=" + iMOM_ID + ")AND MOM_ID=" + iMOM_ID + "" + "";

                        // Copies the board's default users into the attendee rows with STATUS 1,
                        // IS_ADDED_FROM_BOARD 1 and empty comments. The NOT IN clause skips logins
                        // already present, so a re-save adds no duplicates.
                        sSqlString[2] = "" +
                             "INSERT INTO MOM_MUSTER (MOM_ID ,LOGIN_NAME ,USER_TYPE ,STATUS ,IS_ADDED_FROM_BOARD ,COMMENTS)  SELECT " + iMOM_ID + ",LOGIN_NAME,USER_TYPE," +
                             "1,1,'' FROM BOARD_DEFAULT_USERS  WHERE BOARD_CODE =  N'" + sBoard + "'AND LOGIN_NAME NOT IN(SELECT LOGIN_NAME FROM MOM_MUSTER WHERE MOM_ID=" + iMOM_ID + ")" + "";
                        // Slots 3 and 4 restore the saved comments for the convener and chairman
                        // rows, which may have been deleted and re-added by the board insert.
                        sSqlString[3] = "" +
                          "UPDATE MOM_MUSTER SET COMMENTS= N'" + oTools.CompileSQL(sConvenerComment) + "' WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME= N'" + oTools.CompileSQL(txtConvener.Tag.ToString().Trim()) + "'" + "";
                        sSqlString[4] = "" +
                         "UPDATE MOM_MUSTER SET COMMENTS= N'" + oTools.CompileSQL(sChairManComment) + "' WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME= N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) + "'" + "";
                    }
                    else
                    {
                        sSqlString[1] = "" +
                            "DELETE FROM MOM_MUSTER WHERE LOGIN_NAME IN (SELECT CONVENER FROM MOM_MASTER WHERE MOM_ID=" + iMOM_ID + " UNION  SELECT CHAIRMAN FROM MOM_MASTER WHERE MOM_ID=" + iMOM_ID + ")AND MOM_ID=" + iMOM_ID + "";
                        // The compiled text values are compared, not the Tags. If both boxes show
                        // the same login, only one row is inserted and slot 3 stays null, which
                        // avoids a duplicate attendee row.
                        if (sConvener != sChairman)
                        {
                            // Manually chosen attendees are inserted with USER_TYPE 0, STATUS 1
                            // and IS_ADDED_FROM_BOARD 0, which marks them as not coming from a
                            // board.
                            sSqlString[2] = "" +
                              "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) + "'," +
                              "0,1,0)" + "";
                            sSqlString[3] = "" +
                            "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(txtConvener.Tag.ToString().Trim()) + "'"
                            + ",0,1,0)" + "";
                        }
                        else
                        {
                            sSqlString[2] = "" +
                                 "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) + "'" +
                                ",0,1,0)" + "";
                        }
                        // Comments are restored in slots 4 and 5 of this path, after the one or
                        // two inserts.
                        sSqlString[4] = "" +
                          "UPDATE MOM_MUSTER SET COMMENTS= N'" + oTools.CompileSQL(sConvenerComment) + "' WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME= N'" + oTools.CompileSQL(txtConvener.Tag.ToString().Trim()) + "'" + "";
                        sSqlString[5] = "" +
                         "UPDATE MOM_MUSTER SET COMMENTS= N'" + oTools.CompileSQL(sChairManComment) + "' WHERE MOM_ID=" + iMOM_ID + " AND LOGIN_NAME= N'" + oTools.CompileSQL(txtChairman.Tag.ToString().Trim()) + "'" + "";
                    }
                    // The whole batch goes through one call, and sUpdate2 receives the
                    // per-statement results.
                    iRetValue = oTools.ExecuteSQL(oTools.Native, sSqlString, ref sUpdate2, ref sErr);

                    if (iRetValue != SUCCESS)
                    {
                        sErr = oTools.GetMessage(MsgManager.GetMessage("M_5791"), 1200292, true);
                        iRetValue = FAIL;
                        goto Done;

                    }

                    if (sUpdate2[0].Equals(0))
                    {
                        sErr = MsgManager.GetMessage("M_6208");
                        iRetValue = FAIL;
                        goto Done;
                    }
                    else
                    {
                        // On success, the message is shown at Done and the return value stays
                        // SUCCESS. Release and circulate are turned off and attendees turned on
                        // after the save.
                        sErr = oTools.GetMessage(MsgManager.GetMessage("M_6416"), 1200293, true);
                        nbiRelease.Enabled = false;
                        nbiCirculateMOM.Enabled = false;
                        nbiAttendees.Enabled = true;
                    }
                
                #endregion

            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = ex.Message;
            }

        // Every exit path except the early time-validation return reaches here, and any non-empty
        // sErr is shown exactly once.
        Done:

            if (sErr != "")
            {
                MessageBox.Show(sErr, this.oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            return iRetValue;
        }

        /// <summary>
        /// Looks up MOM_ID from the reference text box, then sets control states from CheckStatus.
        /// A MOM_ID lookup below 1, or a status outside 0–3, leaves every control unchanged.
        /// Exceptions are swallowed without a message.
        /// </summary>
        private void EnableButtons(string sMOMRef)
        {
            int iRetVal = FAIL;
            string sErrMsg = "";
            MOMTools oTools1 = new MOMTools(ref oTools);

            #region Disable/Enable the Add ActionItems button depending on Action Taken
            try
            {

                iRetVal = GetMOMID(oTools.CompileSQL(txtMOMRefNo.Text.Trim()), ref sErrMsg);

                if (iRetVal >= 1)
                {

                    iRetVal = oTools1.CheckStatus(iRetVal, ref sErrMsg);
                    switch (iRetVal)
                    {
                        // Status 0: remove and edit are on and save is off. Excel and previous-MOM
                        // import, escalations and action-item attachments are available, while
                        // adding and editing action items and release stay off.
                        case 0:
                            {

                                btnRemove.Enabled = true;
                                btnSave.Enabled = false;
                                btnEdit.Enabled = true;
                                nbiAttendees.Enabled = true;
                                nbiImportFromExcel.Enabled = true;
                                importFromExcelToolStripMenuItem.Enabled = true;
                                importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = true;
                                nbiEscallations.Enabled = true;
                                EscalationtoolStripMenuItem.Enabled = true;
                                nbiAddActionItem.Enabled = false;
                                nbiBulkImport.Enabled = false;
                                nbiActionItemAttachment.Enabled = true;
                                attachmentsToolStripMenuItem1.Enabled = true;
                                nbiEditActionItem.Enabled = false;
                                addActionItemsToolStripMenuItem.Enabled = false;
                                editToolStripMenuItem.Enabled = false;
                                if (btnEdit.Enabled == false)
                                {
                                    addToolStripMenuItem.Enabled = true;
                                    modifyToolStripMenuItem.Enabled = true;
                                    deleteToolStripMenuItem.Enabled = true;
                                    importToolStripMenuItem.Enabled = true;
                                    nbiimportActionItem.Enabled = true;
                                    addActionItemsToolStripMenuItem.Enabled = true;
                                    editToolStripMenuItem.Enabled = true;
                                }
                                nbiPreviousMOM.Enabled = true;
                                nbiCirculateMOM.Enabled = false;
                                nbiRelease.Enabled = false;
                                releaseMOMToolStripMenuItem.Enabled = false;
                                break;
                            }
                        // Status 1: remove, edit and save are off, and attendees, options,
                        // attachments and export are on. Circulate and release follow txtStatus:
                        // enabled unless the text is exactly "APPROVED".
                        case 1:
                            {
                                btnRemove.Enabled = false;
                                btnEdit.Enabled = false;
                                nbiAttendees.Enabled = true;
                                btnSave.Enabled = false;
                                btnOptions.Enabled = true;
                                importFromExcelToolStripMenuItem.Enabled = false;
                                importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = false;
                                attendeesToolStripMenuItem.Enabled = true;
                                attachmentsToolStripMenuItem.Enabled = true;
                                nbiExportToExcel.Enabled = true;
                                releaseMOMToolStripMenuItem.Enabled = false;
                                addActionItemsToolStripMenuItem.Enabled = false;
                                editToolStripMenuItem.Enabled = false;
                                closeToolStripMenuItem1.Enabled = false;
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
                                break;
                            }
                        // Status 2: the remove button is reached by name through toolStrip1. All
                        // action-item commands are switched off through DisableActionItems,
                        // leaving attendees, attachments and export.
                        case 2:
                            {
                                toolStrip1.Items["btnRemove"].Enabled = false;

                                btnEdit.Enabled = false;
                                btnOptions.Enabled = true;
                                nbiAttendees.Enabled = true;
                                nbiAttachments.Enabled = true;
                                btnSave.Enabled = false;
                                DisableActionItems();
                                exportToExcelToolStripMenuItem.Enabled = true;
                                nbiExportToExcel.Enabled = true;
                                nbiCirculateMOM.Enabled = false;
                                nbiRelease.Enabled = false;
                                releaseMOMToolStripMenuItem.Enabled = false;


                                break;
                            }
                        // Status 3: edit, save, imports and attachments are off, while circulate,
                        // release and the release menu item are all enabled.
                        case 3:
                            {
                                btnEdit.Enabled = false;
                                nbiAttendees.Enabled = true;
                                nbiAttachments.Enabled = false;
                                btnSave.Enabled = false;
                                importFromExcelToolStripMenuItem.Enabled = false;
                                importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = false;
                                nbiCirculateMOM.Enabled = true;
                                nbiRelease.Enabled = true;
                                releaseMOMToolStripMenuItem.Enabled = true;

                                break;
                            }
                    }

                }
            }
            catch { }

            #endregion Disable/Enable the Add ActionItems button depending on Action Taken
        }

        /// <summary>
        /// Opens the detail view for the action item selected in the second grid level. It requires
        /// a reference number, a stored MOM_ID and board code, and a board shown on the form. On
        /// the way it sets sCurrentBoard, iTagMOMId and iPassItemId, then calls
        /// ShowItemsAddForDislay.
        /// </summary>
        private void DisplayItemDetails()
        {
            #region Declaration

            int iRetValue = FAIL;
            int iItemId = 0;
            int iMOMId = 0;
            string sErrMsg = "";
            string sMOMRef = "";
            string[] ssql = new string[1];
            string[] ssql1 = new string[1];
            string[] sSql = new string[1];
            int iOBj_ID = 0;
            string sBoardCode = "";
            DevExpress.XtraGrid.Views.Grid.GridView gv = null;
            DataRow dr;
            DataSet dsMOMDtls = null;
            DataSet ds = null;
            DataSet dsActionItems;
            System.Data.DataTable dtActionItems;
            MOMTools oMOMTools = new MOMTools(ref oTools);
            WSecurity.Tools oSecTools = new WSecurity.Tools(ref oTools);
            string[] sTableList = new string[1];
            #endregion

            try
            {
                if (txtMOMRefNo.Text.Trim() != "")
                {

                    sMOMRef = oTools.CompileSQL(txtMOMRefNo.Text).ToString().Trim();
                }
                else
                {
                    // The message is shown at Done. Focus moves to txtRef even though the check
                    // was on txtMOMRefNo.
                    sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_3319"), 1200445, true);

                    txtRef.Focus();
                    goto Done;
                }
                //::query to get MOM_ID::
                ssql1[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRef + "'";

                iRetValue = oTools.GetData(oTools.Native, ssql1, ref dsMOMDtls, ref sErrMsg);
                if (iRetValue != SUCCESS)
                {
                    goto Done;
                }
                if (dsMOMDtls == null)
                {
                    goto Done;
                }
                if (dsMOMDtls.Tables[0] == null)
                {
                    goto Done;
                }
                if (dsMOMDtls.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || dsMOMDtls.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                {

                    goto Done;
                }
                if (dsMOMDtls.Tables[0].Rows.Count > 0)
                {
                    iMOMId = Convert.ToInt32(dsMOMDtls.Tables[0].Rows[0]["MOM_ID"]);
                }
                // ssql1 and dsMOMDtls are reused for the board lookup, replacing the MOM_ID
                // result.
                ssql1[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " +
                                                iMOMId;

                iRetValue = oTools.GetData(oTools.Native, ssql1, ref dsMOMDtls, ref sErrMsg);

                if (iRetValue != SUCCESS)
                {
                    goto Done;
                }
                if (dsMOMDtls == null)
                {
                    goto Done;
                }
                if (dsMOMDtls.Tables[0] == null)
                {
                    goto Done;
                }
                // A stored record with no board code ends the method silently, without a message.
                if (dsMOMDtls.Tables[0].Rows[0]["BOARD_CODE"] == System.DBNull.Value || dsMOMDtls.Tables[0].Rows[0]["BOARD_CODE"].ToString() == "")
                {

                    goto Done;
                }
                if (dsMOMDtls.Tables[0].Rows.Count > 0)
                {
                    sBoardCode = dsMOMDtls.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                }
                if (txtBoard.Text.Trim() != "")
                {

                    // The current board comes from the form's Tag, not from the sBoardCode read
                    // above.
                    sCurrentBoard = (string)txtBoard.Tag;

                }
                else
                {
                    sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6828"), 1200446, true);
                    txtBoard.Focus();
                    goto Done;
                }


                // MOM_ID is read again so that a missing row or empty value gets its own message,
                // unlike the silent exits above.
                ssql[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRef + "'";
                iRetValue = oTools.GetData(oTools.Native, ssql, ref ds, ref sErrMsg);
                if (iRetValue != SUCCESS)
                {
                    sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_5784"), 1200447, true);

                    goto Done;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || ds.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                    {

                        sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6507"), 1200448, true);
                        goto Done;
                    }
                }
                else
                {
                    sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6507"), 1200449, true);
                    goto Done;
                }
                dtActionItems = ds.Tables[0];

                if (dtActionItems.Rows.Count > 0)
                {
                    iMOMId = Convert.ToInt32(dtActionItems.Rows[0]["MOM_ID"]);
                    // iTagMOMId and iPassItemId are the form-level values set before
                    // ShowItemsAddForDislay is called.
                    iTagMOMId = iMOMId;
                }
                else
                {
                    goto Done;
                }

                // The focused view must be the grid's "MOM_LEVEL_2" level. A selection at any
                // other level shows the select-an-item message.
                gv = (DevExpress.XtraGrid.Views.Grid.GridView)grdActioItems.FocusedView;

                if (gv.LevelName.ToString() == "MOM_LEVEL_2")
                {
                    if (gv.SelectedRowsCount != 0)
                    {
                        // Only the first selected row is used when several are selected.
                        dr = gv.GetDataRow(gv.GetSelectedRows()[0]);
                        iItemId = Convert.ToInt32(dr["ITEM_ID"]);
                        iPassItemId = iItemId;
                    }
                    else
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3266"), 1200456, true),
                        this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        goto Done;
                    }
                }
                else
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3266"), 1200457, true),
                        this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    goto Done;
                }
                ShowItemsAddForDislay();

            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch { }
                sErrMsg = ex.Message;
            }

        Done:

            if (sErrMsg != "")
            {
                MessageBox.Show(sErrMsg, this.oTools.ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Turns off only the attendees and attachments navigation items and leaves every menu item
        /// as it was.
        /// </summary>
        private void DisableMOMItems()
        {
            nbiAttendees.Enabled = false;
            nbiAttachments.Enabled = false;
        }

        /// <summary>
        /// Switches off every add, import, edit, delete, close, update and hold command for action
        /// items, in both the navigation bar and the menus.
        /// </summary>
        private void DisableActionItems()
        {
            nbiAddActionItem.Enabled = false;
            nbiBulkImport.Enabled = false;
            addToolStripMenuItem.Enabled = false;
            importToolStripMenuItem.Enabled = false;
            nbiimportActionItem.Enabled = false;
            nbiEditActionItem.Enabled = false;
            modifyToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;
            nbiCloseActionItem.Enabled = false;
            nbiUpdateActionItem.Enabled = false;
            UpdateActionItemtoolStripMenu.Enabled = false;
            nbiHold.Enabled = false;
            ClosetoolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// DisableImport and EnableImport toggle the same two navigation items, Excel import and
        /// previous-MOM import.
        /// </summary>
        private void DisableImport()
        {
            nbiImportFromExcel.Enabled = false;
            nbiPreviousMOM.Enabled = false;
        }

        private void EnableImport()
        {
            nbiImportFromExcel.Enabled = true;

            nbiPreviousMOM.Enabled = true;
        }

        /// <summary>
        /// The block guarded by btnEdit adds the add, delete and import menu items.
        /// UpdateActionItemtoolStripMenu and modifyToolStripMenuItem end up enabled whatever the
        /// state of btnEdit.
        /// </summary>
        private void EnableActionItems()
        {
            nbiAddActionItem.Enabled = true;
            nbiBulkImport.Enabled = true;
            addActionItemsToolStripMenuItem.Enabled = true;
            nbiEditActionItem.Enabled = true;
            modifyToolStripMenuItem.Enabled = true;
            if (btnEdit.Enabled == false)
            {
                addToolStripMenuItem.Enabled = true;
                modifyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
                importToolStripMenuItem.Enabled = true;
                nbiimportActionItem.Enabled = true;
                UpdateActionItemtoolStripMenu.Enabled = true;
            }
            nbiEscallations.Enabled = true;
            EscalationtoolStripMenuItem.Enabled = true;
            nbiCloseActionItem.Enabled = true;
            nbiUpdateActionItem.Enabled = true;
            UpdateActionItemtoolStripMenu.Enabled = true;
            ClosetoolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Release and circulate navigation items are enabled only when txtStatus is not exactly
        /// "APPROVED". The release menu item is enabled in every case.
        /// </summary>
        private void EnableMOMItems()
        {
            nbiAttendees.Enabled = true;
            nbiChairComment.Enabled = true;
            nbiAttachments.Enabled = true;
            if (txtStatus.Text != "APPROVED")
            {
                nbiRelease.Enabled = true;
                nbiCirculateMOM.Enabled = true;
            }
            releaseMOMToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Set by the caller before the form is shown. The getter returns the stored flag
        /// unchanged.
        /// </summary>
        public int CalledFromWorkspace
        {
            set { iIsCalledFromWorkSpace = value; }
            get { return iIsCalledFromWorkSpace; }
        }

        public int CalledFromSentItems
        {
            set { iCalledFromSentItems = value; }
            get { return iCalledFromSentItems; }
        }

        public int CalledByObject
        {
            set { iIsCalledByObject = value; }
            get { return iIsCalledByObject; }
        }

        /// <summary>
        /// Write-only, so the form's own code reads bIsCalledFromDocUsageInfo directly.
        /// </summary>
        public bool CalledFromDocUsageInfo
        {
            set { bIsCalledFromDocUsageInfo = value; }
        }

        public int ShowButtons
        {
            get { return iShowButtons; }
            set { iShowButtons = value; }
        }

        public int FromMail_Item_Not_In_WorkSpace
        {
            set { iFromMail_Item_Not_In_WorkSpace = value; }
            get { return iFromMail_Item_Not_In_WorkSpace; }
        }


        public bool bisEdit = false;
        #region Private Variables & Constants
        private System.Drawing.Image oBlankImage = null;
        private int iObjectRevNo = -1;
        private int iIsForEdit = -1;
        private int iTemplateID = 0;

        private string sChairmaanComment = string.Empty;
        private string sActionTaken = string.Empty;
        private int iLoadedFor = 0;
        private int viActiveView = 0;
        private int iType = 0;
        private int iAdvancedView = 0;
        //flag  to check if chairman and convener are same
        private bool bIsCon_ChairMan = false;
        private int iLoadEventStatus = 0;
        /// <summary>
        /// Filled by GetConvener in UpdateMOM, and read there for the Convenor column of its first
        /// row.
        /// </summary>
        public DataSet oDs = null;
        private int iCurMOMID = 0;
        private int iCurItem_Id = 0;
        private int iNewItem_ID = 0;
        private int iFromMail_Item_Not_In_WorkSpace = 0;  //to know whether the data is in workspace or out
        private string sOrderNo = string.Empty;
        string sBoardCode = string.Empty;
        public string sCreatedDate = "";
        private int iShowButtons = 0;
        private DataSet oDsAssignedActionees = null;
        private DataSet oDsAssignedAttendees = null;
        bool bCanCreateMOM = false;
        private int iCurMomId = 0;
        private string sCurrentBoard = "";
        private DataSet oDsFillXtraGrid = new DataSet();
        private int iIsCalledFromWorkSpace = 0;
        private int iCalledFromSentItems = 0;
        private int iIsCalledByObject = 0;
        private int iMOM_ID = 0;
        #endregion

        #region Constructor
        private bool bIsCalledFromDocUsageInfo = false;
        /// <summary>
        /// This overload leaves iMOM_ID at 0. The overload below stores the id it is given.
        /// </summary>
        public frmMOM(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;

        }
        public frmMOM(ref Shared.Tools roTools, int iMOMId)
        {
            InitializeComponent();
            oTools = roTools;
            iMOM_ID = iMOMId;
        }
        #endregion

        #region Dispose Event
        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base form release its handle.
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
        #endregion

        /// <summary>
        /// Handles the search form's event: it copies the chosen reference number into txtMOMRefNo
        /// and runs the same path as pressing Return in that box. A MOM_ID of -1 or 0 returns
        /// early. Any exception is swallowed without a message.
        /// </summary>
        public void ExtinguishFire(object sender, frmSearchMOM.FireEventArgs e)
        {
            #region Declaration

            int iRetValue = FAIL;
            string sErrMsg = "";
            MOMTools oMOMTools = new MOMTools(ref oTools);
            #endregion

            try
            {
                txtMOMRefNo.Text = e.sVMomRefNo.ToString();
                object o = new object();
                // A Return KeyEventArgs is built so txtMOMRefNo_KeyDown behaves as if the user
                // pressed Enter, with a new plain object as the sender.
                KeyEventArgs ev = new KeyEventArgs(Keys.Return);
                txtMOMRefNo_KeyDown(o, ev);

                iRetValue = GetMOMID(oTools.CompileSQL(txtMOMRefNo.Text.Trim()), ref sErrMsg);
                if (iRetValue == -1 || iRetValue == 0)
                {
                    return;
                }

            }
            catch
            {
            }
        }

    }
}
