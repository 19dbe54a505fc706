/*
 * Deletes one action item from a minutes-of-meeting record and drives the enabled state of the
 * form's buttons and menus through the New, Save, Open, Approve and Release steps. The delete
 * handler runs its checks in a fixed order: resolve the MOM_ID from the reference number, check
 * the board's convener or the user's delete right, confirm the record exists and is neither
 * approved nor released, then delete the focused grid row's item from two tables and reload the
 * items. The button handlers share form fields such as bisEdit, bCanCreateMOM, bIsCon_ChairMan,
 * iTagMOMId and the caller flags. After each action they switch controls on or off, and the order
 * of those assignments decides the final state. Most handlers catch exceptions, either logging
 * them through oTools.ErrorLog or ignoring them.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Shared;
using WSecurity;
using Mail;
using WMsg;

using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

using System.Globalization;


namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        #region Delete Action Item

        /// <summary>
        /// Removes the selected action item of the open MOM after several checks. Each failing
        /// check either returns at once or breaks out of the do-while. After the loop, any text
        /// left in strErrMsg is shown in one message box, so a check that has already shown its own
        /// message clears strErrMsg or leaves it empty to avoid a second box. The rows go only
        /// after the user answers Yes, and the item grid is then reloaded through FillMOMItems.
        /// </summary>
        private void mnuDeleteItem_Click(object sender, System.EventArgs e)
        {
            int iMOMID = 0;
            int iRetValue = -1;
            int iItemID = 0;
            String strSQL = "";
            // One-element query array, refilled before each GetData call so the same buffer
            // carries the MOM_ID, board, existence and status queries in turn.
            String[] strSQLArray = new String[1];
            String[] strReturnArray = new String[1];
            // Holds exactly two DELETE statements, one for the item row and one for its actionees,
            // sent together in one ExecuteSQL call.
            String[] strDeleteArray = new String[2];
            String strErrMsg = "";
            String sBoard = "";
            GridView gvMOM = null;
            DataRow drCurrent = null;
            DataSet dsTemp = null;
            DataSet dsTempMOM = null;
            DataTable dtbl = null;
            DataSet dsTemp1 = null;
            // Used only when the MOM has no board, to check the login's delete access instead of
            // the convener check.
            CSecurity oCSecurity = new CSecurity(ref oTools);

            // The do { } while (false) runs once, so each break jumps straight to the shared error
            // display after the loop. A return skips that display entirely.
            do
            {
                //Validation code for Convenor starts

                sBoard = this.txtBoard.Text.Trim();

                // An empty reference number stops the delete at once with an informational message
                // and focus moved to txtRef. The text is passed through oTools.CompileSQL before
                // it is placed in the query text.
                if (this.txtMOMRefNo.Text.Trim() != "")
                {
                    strSQL = oTools.CompileSQL(this.txtMOMRefNo.Text).Trim();
                }
                else
                {
                    strErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_3319"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true);
                    txtRef.Focus();
                    MessageBox.Show(strErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Looks up the record's MOM_ID by reference number. A GetData result other than 1
                // is treated as failure throughout this form.
                strSQLArray[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + strSQL + "'";
                #region Get MOM_ID
                try
                {
                    iRetValue = oTools.GetData(oTools.Native, strSQLArray, ref dsTemp1, ref strErrMsg);
                    if (iRetValue != 1)
                    {
                        break;
                    }
                    if (dsTemp1 == null)
                    {
                        break;
                    }
                    if (dsTemp1.Tables[0] == null)
                    {
                        break;
                    }
                    // Row 0 is read before the row count is tested, so an empty result throws
                    // here. The catch below logs it and keeps the message, and the flow goes on
                    // with iMOMID still 0.
                    if (dsTemp1.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || dsTemp1.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                    {
                        break;
                    }
                    if (dsTemp1.Tables[0].Rows.Count > 0)
                    {
                        iMOMID = Convert.ToInt32(dsTemp1.Tables[0].Rows[0]["MOM_ID"]);
                    }
                }
                catch (Exception Ex)
                {
                    // Logging is wrapped in its own try so a failure while logging cannot hide the
                    // original exception message kept in strErrMsg.
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    strErrMsg = Ex.Message;
                }
                #endregion

                #region for Board Code
                // The board code is read from MOM_MASTER. When a row comes back, it replaces the
                // board taken from txtBoard, so the stored value decides which check follows.
                strSQLArray[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMOMID;
                try
                {
                    iRetValue = oTools.GetData(oTools.Native, strSQLArray, ref dsTempMOM, ref strErrMsg);
                    if (iRetValue == 1)
                    {
                        if (dsTempMOM != null && dsTempMOM.Tables.Count > 0 && dsTempMOM.Tables[0].Rows.Count > 0)
                        {
                            sBoard = dsTempMOM.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                        }
                    }
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    strErrMsg = Ex.Message;
                }
                #endregion
                // MOMTools shares the same oTools instance, and its CheckConvener call uses that
                // instance for the board check.
                MOMTools oMOMTools = new MOMTools(ref oTools);
                #region Check M_9

                // Collects a stop from either branch of the permission check, because a break
                // inside the nested try blocks must wait until the region ends.
                bool bStop = false;
                try
                {
                    bool bResult = true;

                    // With a board, CheckConvener must return 1, or the delete is refused. Without
                    // a board, the generic delete right on the EMAIL security object for the login
                    // name is checked instead.
                    if (sBoard != string.Empty)
                    {
                        iRetValue = oMOMTools.CheckConvener(sBoard, ref dsTemp, ref strErrMsg);
                        if (iRetValue != 1)
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2261"), Nucleus.Base.Presentation.General.AlertClassification.REQUEST_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            bStop = true;
                        }
                    }
                    else
                    {
                        #region Check SYSTEM_ADMIN -- user
                        try
                        {
                            bResult = oCSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.EMAIL, -1, oTools.LoginName, CSecurity.SecurityAccess.Delete, ref strErrMsg);
                            if (!bResult)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1242") + strErrMsg, Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // strErrMsg was already added to the message shown above. It is
                                // cleared so the display after the loop does not show it again.
                                strErrMsg = string.Empty;
                                bStop = true;
                            }
                        }
                        catch (Exception Ex)
                        {
                            try
                            {
                                oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                            }
                            catch { }
                            strErrMsg = Ex.Message;
                            bStop = true;
                        }
                        #endregion
                    }
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }

                    strErrMsg = Ex.Message;
                }
                // Leaves the loop when either branch refused the user. Any exception text in
                // strErrMsg is then shown after the loop.
                if (bStop)
                {
                    break;
                }
                #endregion
                //Validation code for Convenor Ends

                // Check for the existence of MOM_REF_NO in the system.
                strSQLArray[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + strSQL + "'";
                #region Check M_6
                // Re-queries MOM_ID into dsTemp, replacing whatever CheckConvener put there. The
                // MOM record read after the status checks takes its table from this result.
                try
                {
                    iRetValue = oTools.GetData(oTools.Native, strSQLArray, ref dsTemp, ref strErrMsg);
                    if (iRetValue != 1)
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_5784"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }

                    // A missing row and a row with a null or empty MOM_ID both show the same
                    // not-found message and end the delete.
                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        if (dsTemp.Tables[0].Rows[0]["MOM_ID"] == DBNull.Value || dsTemp.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_6507"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_6507"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }
                #endregion

                // Now check the status of the MOM.
                String[] strSQLArrayTemp = new String[1];

                // Separate DataSet for the full MOM_MASTER row, so dsTemp keeps the existence
                // query result used further down.
                DataSet dsTemp2 = null;

                strSQLArrayTemp[0] = "*,Select * From  MOM_MASTER Where MOM_ID = " + iMOMID;
                #region Check M_10
                try
                {
                    iRetValue = oTools.GetData(oTools.Native, strSQLArrayTemp, ref dsTemp2, ref strErrMsg);
                    if (iRetValue != 1)
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1200"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                    if (dsTemp2 == null)
                    {
                        break;
                    }
                    if (dsTemp2.Tables[0] == null)
                    {
                        break;
                    }
                    if (dsTemp2.Tables[0].Rows.Count == 0)
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7651"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                    // A non-blank APPROVED_ON value means the MOM has been approved, and its items
                    // can no longer be deleted.
                    if (dsTemp2.Tables[0].Rows[0]["APPROVED_ON"].ToString().Trim() != "")
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7839"), Nucleus.Base.Presentation.General.AlertClassification.REQUEST_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        break;
                    }
                    // A non-blank MOM_REL_ON value means the MOM has been released, which also
                    // blocks the delete. Approval is tested first, so an approved and released
                    // record shows the approval message.
                    if (dsTemp2.Tables[0].Rows[0]["MOM_REL_ON"].ToString().Trim() != "")
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_7840"), Nucleus.Base.Presentation.General.AlertClassification.REQUEST_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        break;
                    }
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }

                    // An exception in the status checks is only logged and stored. The delete goes
                    // on, and the stored message is shown after the loop.
                    strErrMsg = Ex.Message;
                }
                #endregion

                //Get the MOM Record..
                dtbl = dsTemp.Tables[0];
                // Takes MOM_ID again from the existence query and stores it in iTagMOMId, a form
                // field outside this method, so later form code has the current MOM.
                if (dtbl.Rows.Count > 0)
                {
                    iMOMID = Convert.ToInt32(dtbl.Rows[0]["MOM_ID"]);
                    iTagMOMId = iMOMID;
                }
                else
                {
                    break;
                }

                // A status text and the wait cursor are set before the grid is read and the rows
                // are deleted.
                oTools.Msg("Initilising...");
                Cursor.Current = Cursors.WaitCursor;

                //Get the Action item ID
                try
                {
                    // The item is taken from the grid's focused view. When no row is selected, the
                    // method returns with a message and builds no delete statements.
                    gvMOM = (GridView)gridMOM.FocusedView;
                    if (!(gvMOM.SelectedRowsCount > 0))
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_3265"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Only the first selected row is used. With several rows selected, just that
                    // one item is deleted.
                    drCurrent = gvMOM.GetDataRow(gvMOM.GetSelectedRows()[0]);


                    iItemID = Convert.ToInt32(drCurrent["ITEM_ID"]);

                    // The chosen ITEM_ID is also kept in the form field iPassItemId.
                    iPassItemId = iItemID;
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }

                    strErrMsg = Ex.Message;
                }

                //Do the delete operation
                strDeleteArray[0] = "Delete From MOM_DETAILS Where MOM_ID = " + iMOMID + " And ITEM_ID = " + iItemID;
                // Both statements use the same key pair. For example, MOM_ID 12 and ITEM_ID 3 give
                // "Delete From MOM_DETAILS Where MOM_ID = 12 And ITEM_ID = 3" plus the matching
                // MOM_AI_ACTIONEE statement.
                strDeleteArray[1] = "Delete From MOM_AI_ACTIONEE Where MOM_ID = " + iMOMID + "  And ITEM_ID = " + iItemID;
                #region Check M_12
                try
                {
                    DialogResult dr;
                    // The user confirms before anything is deleted. Answering No breaks out of the
                    // loop with no message.
                    dr = MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_211"), Nucleus.Base.Presentation.General.AlertClassification.REQUEST_USER, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        // A return value other than 1 shows a failure message. Success is then
                        // judged further from the first entry of strReturnArray.
                        iRetValue = oTools.ExecuteSQL(oTools.Native, strDeleteArray, ref strReturnArray, ref strErrMsg);
                        if (iRetValue != 1)
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1051"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }
                        // A first return entry of 0 gives a warning and no grid reload. Any other
                        // number counts as success.
                        if (Convert.ToInt32(strReturnArray[0]) == 0)
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3417"), Nucleus.Base.Presentation.General.AlertClassification.REQUEST_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3413"), Nucleus.Base.Presentation.General.AlertClassification.INFORM_USER, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Reloads the items so the deleted row disappears from the grid.
                        FillMOMItems();
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception Ex)
                {
                    try
                    {
                        oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                    }
                    catch { }

                    strErrMsg = Ex.Message;
                }
                #endregion
            } while (false);

            // Shared exit for every break. Exception and query messages gathered in strErrMsg
            // reach the user here once.
            if (strErrMsg != "")
            {
                MessageBox.Show(strErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        #endregion

        #region Form Activation
        /// <summary>
        /// Runs on each activation, so the form is moved back to the top-left corner and the
        /// caller-based lockouts are applied again every time it regains focus.
        /// </summary>
        private void frmMOM_Activated(object sender, EventArgs e)
        {
            try
            {
                this.Top = 0;
                this.Left = 0;
                // The three caller flags are tested one after another, so more than one lockout
                // block can apply. Each block only disables controls, and none turns anything back
                // on.
                if (CalledFromWorkspace == 1)
                {
                    this.btnNew.Enabled = false;
                    this.btnOpen.Enabled = false;
                    this.btnClear.Enabled = false;
                    this.btnOptions.Enabled = false;
                    this.importFromExcelToolStripMenuItem.Enabled = false;
                    this.importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = false;
                    this.attachmentsToolStripMenuItem.Enabled = false;
                    this.editToolStripMenuItem.Enabled = false;

                }

                // Opened from sent items, the form is read-only. Action-item and import commands,
                // the header fields, item delete, escalation, edit, export and attendees are all
                // switched off.
                if (iCalledFromSentItems == 1)
                {
                    DisableActionItems();
                    DisableImport();

                    nbiCloseActionItem.Enabled = false;
                    nbiActionItemAttachment.Enabled = false;
                    attachmentsToolStripMenuItem1.Enabled = false;
                    nbiUpdateActionItem.Enabled = false;
                    UpdateActionItemtoolStripMenu.Enabled = false;
                    nbiHold.Enabled = false;
                    HoldtoolStripMenuItem.Enabled = false;
                    ClosetoolStripMenuItem.Enabled = false;
                    nbiAttachments.Enabled = false;
                    btnOptions.Enabled = false;
                    btnNew.Enabled = false;
                    btnOpen.Enabled = false;
                    btnClear.Enabled = false;
                    btnOptions.Enabled = false;
                    btnOpen.Enabled = false;
                    importFromExcelToolStripMenuItem.Enabled = false;
                    importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = false;
                    attachmentsToolStripMenuItem.Enabled = false;
                    editToolStripMenuItem.Enabled = false;
                    // "My own" is forced on and then locked, so the user cannot change that filter
                    // in this mode.
                    this.chkMyOwn.Checked = true;
                    this.chkMyOwn.Enabled = false;
                    this.txtMOMRefNo.Enabled = false;
                    this.cmbMeetingFor.Enabled = false;
                    this.dtpMeetingDate.Enabled = false;
                    this.txtSubject.Enabled = false;
                    this.txtVenue.Enabled = false;
                    this.txtDetails.Enabled = false;
                    this.mnuDeleteItem.Enabled = false;
                    this.mnuEscal.Enabled = false;
                    this.mnuEdit.Enabled = false;
                    nbiExportToExcel.Enabled = false;
                    nbiAttendees.Enabled = false;
                }
                // Opened by another object, only the main toolbar buttons for creating, opening,
                // clearing and options are blocked.
                if (CalledByObject == 1)
                {
                    btnNew.Enabled = false;
                    btnOpen.Enabled = false;
                    btnClear.Enabled = false;
                    btnOptions.Enabled = false;

                }

            }
            catch { }
        }
        #endregion

        #region Workflow Functions

        #region ContextMenuStrip
        /// <summary>
        /// Adjusts the item context menu each time it opens. Escalation is off for object or
        /// workspace callers, and the row commands are off when no grid row is selected. Nothing
        /// here turns these items back on.
        /// </summary>
        private void mnuDetails_Opened(object sender, EventArgs e)
        {
            try
            {
                if (this.CalledByObject == 1 || this.CalledFromWorkspace == 1)
                {
                    mnuEscal.Enabled = false;
                }

                // The selection count comes from the grid's focused view, the same view the delete
                // handler reads its row from.
                if (!(((GridView)gridMOM.FocusedView).SelectedRowsCount > 0))
                {
                    addToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    modifyToolStripMenuItem.Enabled = false;
                    ClosetoolStripMenuItem.Enabled = false;
                    ViewToolStripItem.Enabled = false;
                    ViewToolStripItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Choosing another meeting type clears the reference, board, convener and chairman, so
        /// entries picked for the previous type are not kept.
        /// </summary>
        private void cmbMeetingFor_SelectedValueChanged(object sender, EventArgs e)
        {
            txtRef.Text = "";
            txtBoard.Text = "";
            txtConvener.Text = "";
            txtChairman.Text = "";
        }
        #endregion

        #endregion

        /// <summary>
        /// Puts the toolbar into data-entry state. Save, Clear and Close are on, New, Open, Remove
        /// and Options are off, and the meeting-type combo can be changed.
        /// </summary>
        private void NewClick()
        {
            btnNew.Enabled = false;
            btnOpen.Enabled = false;
            btnRemove.Enabled = false;
            btnOptions.Enabled = false;
            btnSave.Enabled = true;
            btnClear.Enabled = true;
            btnClose.Enabled = true;
            cmbMeetingFor.Enabled = true;
        }

        /// <summary>
        /// Toolbar state after a save. Edit and Remove are on, Save is off, and the meeting date is
        /// locked.
        /// </summary>
        private void SaveClick()
        {
            try
            {
                btnSave.Enabled = false;
                btnEdit.Enabled = true;

                // New is re-enabled only when bCanCreateMOM is set.
                if (bCanCreateMOM)
                {
                    btnNew.Enabled = true;
                }
                else
                {
                    bCanCreateMOM = false;
                }
                btnRemove.Enabled = true;
                nbiAttendees.Enabled = false;
                releaseMOMToolStripMenuItem.Enabled = true;
                btnOptions.Enabled = true;
                dtpMeetingDate.Enabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Starts a new MOM. EnableEditables and NewClick run before ClearMainMOM, and the
        /// assignments after them override parts of the state those helpers set.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                btnSave.Enabled = true;

                btnMOMRef.Enabled = true;
                // These helper calls come first so the explicit settings that follow get the last
                // word.
                EnableEditables();
                NewClick();
                ClearMainMOM();
                btnNew.Enabled = false;
                btnEdit.Enabled = false;
                btnOpen.Enabled = false;
                nbiAttendees.Enabled = false;
                nbiAttachments.Enabled = false;
                nbiRelease.Enabled = false;
                releaseMOMToolStripMenuItem.Enabled = false;
                nbiViewComm.Enabled = false;
                nbiAddComments.Enabled = false;
                // This later assignment leaves the release menu item enabled, even though it was
                // switched off a few lines earlier.
                releaseMOMToolStripMenuItem.Enabled = true;
                addActionItemsToolStripMenuItem.Enabled = true;
                closeToolStripMenuItem1.Enabled = true;
                attendeesToolStripMenuItem.Enabled = true;
                editToolStripMenuItem.Enabled = true;
                escallationsToolStripMenuItem.Enabled = true;
                importFromExcelToolStripMenuItem.Enabled = true;
                importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = true;
                dtpMeetingDate.Select();
                // Selecting index 0 raises the meeting-type change handler, which clears the
                // reference, board, convener and chairman fields.
                cmbMeetingFor.SelectedIndex = 0;
                if (this.bisEdit == true)
                    this.bisEdit = false;
                btnMOMRef.Enabled = true;
                btnBoard.Enabled = true;
                btnConvener.Enabled = true;
                btnChairman.Enabled = true;
                this.norStartDateTime.Enabled = true;
                this.norStartDateTime.Checked = false;
                this.norEndTime.Enabled = true;
                this.norEndTime.Checked = false;
                string[] strSQLArray = new string[1];
                string strErrMsg = string.Empty;
                DataSet dsTemplate = new DataSet();
                // Reads the template rows for MODULE_ID 4 to decide whether the reference number
                // is typed in by hand.
                strSQLArray[0] = "*, SELECT * FROM NGEN_TEMPLATE_MASTER  WHERE MODULE_ID=4";
                oTools.GetData(oTools.Native, strSQLArray, ref dsTemplate, ref strErrMsg);
                // Exactly one template row locks txtMOMRefNo. Zero rows, several rows or a failed
                // query leave it editable.
                if (dsTemplate != null && dsTemplate.Tables.Count > 0 && dsTemplate.Tables[0].Rows.Count == 1)
                {
                    this.txtMOMRefNo.Enabled = false;
                }
                else
                 this.txtMOMRefNo.Enabled = true;

                // A result of -1 or 0 from CheckAutoRefNoGeneration shows the message it placed in
                // strErrMsg.
                int i = CheckAutoRefNoGeneration(ref strErrMsg);
                if (i == -1 || i == 0)
                {
                    MessageBox.Show(strErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch { }

                MessageBox.Show(Ex.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Validates the header, then either updates the existing MOM (bisEdit) or creates a new
        /// one, and afterwards locks the header controls. Every validation failure returns early,
        /// and the finally block still runs on those returns.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            String strStartDateTime = string.Empty;
            String strErrMsg = string.Empty;
            // The meeting date is formatted with the en-US culture in year/month/day order before
            // it is parsed back in the date check below.
            String convMeetingdate = this.dtpMeetingDate.Value.ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            DateTime result = default(DateTime);
            int iRetValue = -1;
            try
            {
                // The reference date comes from oTools.GetDate rather than the local clock. A
                // result other than 1 stops the save.
                iRetValue = oTools.GetDate(ref strStartDateTime, ref strErrMsg);
                if (iRetValue != 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1044"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                strStartDateTime = System.Convert.ToDateTime(strStartDateTime).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                convMeetingdate = System.Convert.ToDateTime(convMeetingdate).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                // Today is pushed to 23:59:59 and the meeting date to 00:00:00, so only whole days
                // are compared. For example, a meeting later today passes, while a meeting on the
                // next day starts after today's 23:59:59 and is rejected.
                strStartDateTime = strStartDateTime + " 23:59:59";
                convMeetingdate = convMeetingdate + " 00:00:00";

                // A meeting date after today is refused with a message.
                if (Convert.ToDateTime(convMeetingdate) > Convert.ToDateTime(strStartDateTime))


                {
                    MessageBox.Show(MsgManager.GetMessage("M_1992"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                result = System.Convert.ToDateTime(convMeetingdate);
               
                 

                frmMOMPointsAdd oMOM = new frmMOMPointsAdd(ref this.oTools, iTagMOMId, sCurrentBoard, iNewItem_ID);
                oMOM.MeetingDate = result;
                
                // A reference is required for every meeting type except "OTHERS". Convener,
                // chairman and subject are then required in that order, and the first one missing
                // stops the save.
                if (!cmbMeetingFor.Text.Equals("OTHERS") && txtRef.Text == string.Empty)
                {

                    MessageBox.Show(WMsg.MsgManager.GetMessage("M1_17172") + " " + cmbMeetingFor.SelectedItem.ToString() + " " + WMsg.MsgManager.GetMessage("M1_17173"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.txtConvener.Text == string.Empty)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3225"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.txtChairman.Text == string.Empty)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_3218"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (this.txtSubject.Text == string.Empty)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_944"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.bisEdit == true)
                {
                    // SaveClick runs before UpdateMOM. When the update returns -1, the lines below
                    // put Save and the date picker back and turn Edit off, so the user can retry.
                    SaveClick();
                    iRetValue = UpdateMOM();
                    if (iRetValue == -1)
                    {
                        btnEdit.Enabled = false;
                        dtpMeetingDate.Enabled = true;
                        btnSave.Enabled = true;
                        return;
                    }
                    txtSubject.Enabled = false;
                    txtVenue.Enabled = false;
                    txtDetails.Enabled = false;
                    btnBoard.Enabled = false;
                    btnRemoveChairman.Enabled = false;
                    btnRemoveConvener.Enabled = false;
                    btnChairman.Enabled = false;
                    btnConvener.Enabled = false;
                    btnOpen.Enabled = false;
                    btnRemoveBoard.Enabled = false;
                    btnMOMRef.Enabled = false;
                    if (nbiAttendees.Enabled == false)
                        nbiAttendees.Enabled = true;
                    // btnOpen was switched off a few lines earlier, so this re-enable always runs
                    // and leaves Open available after an update.
                    if (btnOpen.Enabled == false)
                        btnOpen.Enabled = true;
                    this.bisEdit = false;
                    this.itemDetailsToolStripMenuItem.Enabled = false;
                    this.nbiAddActionItem.Enabled = false;
                    this.nbiBulkImport.Enabled = false;
                    this.addToolStripMenuItem.Enabled = false;
                    this.importToolStripMenuItem.Enabled = false;
                    this.nbiimportActionItem.Enabled = false;
                    this.mnuItem.Enabled = false;
                    this.nbiEditActionItem.Enabled = false;
                    this.addActionItemsToolStripMenuItem.Enabled = false;
                    this.editToolStripMenuItem.Enabled = false;
                    this.modifyToolStripMenuItem.Enabled = false;
                    nbiExportToExcel.Enabled = true;
                    this.norEndTime.Enabled = false;
                    this.norStartDateTime.Enabled = false;
                    // bIsCon_ChairMan is set when the login name equals the Tag of the chairman or
                    // convener box, so convener and chairman rights are judged by the stored tags,
                    // not the displayed names.
                    if (this.txtChairman.Tag.Equals(oTools.LoginName) || this.txtConvener.Tag.Equals(oTools.LoginName))
                    {
                        this.bIsCon_ChairMan = true;
                    }
                    else
                    {
                        bIsCon_ChairMan = false;
                    }
                }
                else
                {
                    // The create path changes controls only when CreateNewMOM returns 1. Otherwise
                    // the entry controls keep their current state.
                    iRetValue = CreateNewMOM();
                    if (iRetValue == 1)
                    {
                        SaveClick();
                        EnableMOMItems();
                        EnableActionItems();
                        EnableImport();
                        nbiActionItemAttachment.Enabled = false;
                        attachmentsToolStripMenuItem1.Enabled = false;
                        nbiUpdateActionItem.Enabled = false;
                        UpdateActionItemtoolStripMenu.Enabled = false;
                        nbiHold.Enabled = false;
                        HoldtoolStripMenuItem.Enabled = false;
                        ClosetoolStripMenuItem.Enabled = false;
                        closeToolStripMenuItem1.Enabled = false;
                        nbiCloseActionItem.Enabled = false;
                        btnOpen.Enabled = true;
                        this.bisEdit = false;
                        txtSubject.Enabled = false;
                        txtVenue.Enabled = false;
                        txtDetails.Enabled = false;
                        btnBoard.Enabled = false;
                        btnRemoveChairman.Enabled = false;
                        btnRemoveConvener.Enabled = false;
                        btnConvener.Enabled = false;
                        btnChairman.Enabled = false;
                        btnRemoveBoard.Enabled = false;
                        this.mnuItem.Enabled = false;
                        dtpMeetingDate.Enabled = false;
                        btnOptions.Enabled = false;
                        btnRemove.Enabled = false;
                        DisableActionItems();
                        this.itemDetailsToolStripMenuItem.Enabled = false;
                        this.nbiAddActionItem.Enabled = false;
                        this.nbiBulkImport.Enabled = false;
                        this.addToolStripMenuItem.Enabled = false;
                        this.importToolStripMenuItem.Enabled = false;
                        this.nbiimportActionItem.Enabled = false;
                        this.norEndTime.Enabled = false;
                        this.norStartDateTime.Enabled = false;
                        DisableMOMItems();
                        nbiCirculateMOM.Enabled = false;
                        nbiRelease.Enabled = false;
                        if (this.txtChairman.Tag.Equals(oTools.LoginName) || this.txtConvener.Tag.Equals(oTools.LoginName))
                        {
                            this.bIsCon_ChairMan = true;
                        }
                        else
                        {
                            bIsCon_ChairMan = false;
                        }

                    }
                }
                // Runs after either branch once validation has passed, including when CreateNewMOM
                // did not return 1.
                SaveAndUpdate_RecentList(iMOM_ID);
            }
            catch { }
            finally
            {

                // Runs on every exit, early returns included, so import and item delete always end
                // up disabled after Save is pressed.
                importToolStripMenuItem.Enabled = false;
                nbiimportActionItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
            }


        }

        /// <summary>
        /// Loads a MOM through OpenMOM. EnableButtons then sets the controls only when a reference
        /// number is present after loading.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenMOM();
                if (this.txtMOMRefNo.Text.Trim() != "")
                {

                    // The reference number is passed through oTools.CompileSQL before
                    // EnableButtons uses it.
                    EnableButtons(this.oTools.CompileSQL(txtMOMRefNo.Text.Trim()));
                }
            }
            catch { }
        }


        /// <summary>
        /// Uses the item-details menu handler with null sender and arguments, so that handler must
        /// not rely on either.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                itemDetailsToolStripMenuItem_Click(null, null);
            }
            catch { }
        }
        /// <summary>
        /// Approval results -1 and 3 lock Edit, Save and Options. Any other result allows release
        /// and turns circulation off.
        /// </summary>
        private void btnApprove_Click(object sender, EventArgs e)
        {
            int iRetValue = -1;
            try
            {
                iRetValue = ApproveMOM();
                if (iRetValue == -1 || iRetValue == 3)
                {
                    btnEdit.Enabled = false;
                    btnSave.Enabled = false;
                    btnOptions.Enabled = false;
                }
                else
                {
                    nbiRelease.Enabled = true;
                    releaseMOMToolStripMenuItem.Enabled = true;
                    nbiCirculateMOM.Enabled = false;
                }

            }
            catch { }
        }

        /// <summary>
        /// Release is handled entirely by ReleaseMOM. Any exception it throws is ignored here.
        /// </summary>
        private void btnRelease_Click(object sender, EventArgs e)
        {
            try
            {
                ReleaseMOM();
            }
            catch { }
        }

        /// <summary>
        /// Opens attendee handling in "ADD" mode. Exceptions are ignored.
        /// </summary>
        private void btnAttendees_Click(object sender, EventArgs e)
        {
            try
            {
                AddAttendees("ADD");
            }
            catch
            {

            }
        }
    }
}
