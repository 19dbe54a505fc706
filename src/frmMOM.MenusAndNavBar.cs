/*
 * Handles the MOM form's buttons, tool-strip menu items and nav bar links, and turns the MOM's
 * workflow state into the Enabled state of the controls. Most handlers pass straight on to a form
 * method such as CloseMOM, OpenMOM, AddAttendees or an mnu*_Click handler, and discard any
 * exception. Menu items and nav bar links often chain into each other, so several entry points
 * reach the same action: releaseMOMToolStripMenuItem calls nbiRelease_LinkClicked, and
 * addActionItemsToolStripMenuItem goes through nbiAddActionItem_LinkClicked to
 * itemDetailsToolStripMenuItem_Click. The larger handlers read a status code together with the
 * text of txtStatus and txtBoard, then set dozens of Enabled flags in sequence, so the last
 * assignment to a control wins. They share form fields with the rest of the class, among them
 * oTools, bisEdit, iMOM_ID, iTagMOMId, iPassItemId and sCurrentBoard.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WSecurity;
using WMsg;
using Shared;
using WBizLogics;
using Mail;
using MOM.Properties;
using DevExpress.XtraTreeList;
using System.Linq;
using Utilities;
using Nucleus_GateWay;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace MOM
{
    public partial class frmMOM : Form
    {
        /// <summary>
        /// Puts the loaded MOM into edit mode after several gates. The MOM must have a convener
        /// row. If a board is set, bIsCon_ChairMan must be true; if no board is set, the user needs
        /// FullAccess on the MOM object. Finally, CheckStatus must not return -1, 1, 2 or 3. A
        /// refusal either returns quietly or throws an exception whose message the outer catch
        /// shows and logs. Once past the gates, the header fields are unlocked and the workflow
        /// links are set from the status and from txtStatus.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int iStatus = -1;
            string sErrorMsg = string.Empty;
            MOMTools oMomTools = new MOMTools(ref oTools);

            CSecurity oSecurity = new CSecurity(ref oTools);
            DataSet oConvenerSet = new DataSet();
            try
            {
                string sBoardCode = string.Empty;
                // The MOM id comes from the reference text after CompileSQL, and GetMOMBoard fills
                // sBoardCode for the convener lookup. GetConvener then overwrites iStatus, so only
                // the convener call's status is tested at the next check.
                int iMomID = GetMOMID(oTools.CompileSQL(txtMOMRefNo.Text), ref sErrorMsg);
                iStatus = GetMOMBoard(iMomID, ref sBoardCode, ref sErrorMsg);
                iStatus = GetConvener(sBoardCode, ref oConvenerSet, ref sErrorMsg);
                if (iStatus != 1)
                {
                    // Throws a parameterless exception; the outer catch shows its message in a box
                    // and logs it under btnEdit_click.
                    throw new Exception();
                }
                // Only the else branch does anything. When the convener query returns no table or
                // no rows, the reference box is cleared and the method returns without a message
                // and without entering edit mode.
                if (oConvenerSet != null && oConvenerSet.Tables.Count >= 1 && oConvenerSet.Tables[0].Rows.Count >= 1)
                {
                }
                else
                {
                    txtMOMRefNo.Text = string.Empty;
                    return;
                }

                // A non-empty board text makes the bIsCon_ChairMan flag the only permission test.
                // The SM_CheckSecurity call in the else branch runs only when no board is set.
                if (!(txtBoard.Text == ""))
                {
                    if (!bIsCon_ChairMan)
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_2283"), 1200286, true),
                            oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // An exception from the security check is logged and stops the edit, as does
                    // a false result from the check.
                    try
                    {
                        bool bCheck = true;
                        // Asks for FullAccess on the MOM object for the current login, with -1 as
                        // the second argument. A false result shows M_1273 followed by whatever
                        // the check wrote into sErrorMsg.
                        bCheck = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM,
                            -1,
                            oTools.LoginName,
                            CSecurity.SecurityAccess.FullAccess, ref sErrorMsg);
                        if (!bCheck)
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1273") + sErrorMsg, 1200288, true),
                                oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // insert into error log
                        try
                        {
                            oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                        }
                        catch
                        {
                        }

                        sErrorMsg = ex.Message;
                        sErrorMsg = "";
                        // Rethrows to the outer catch, which shows ex.Message and logs the
                        // exception a second time, under btnEdit_click.
                        throw;
                    }
                }

                // Looks the MOM id up again from the reference text and asks MOMTools for its
                // status. The result is kept in iMomStatus for the second status switch further
                // down. Each of -1, 1, 2 and 3 disables mnuItem and throws, so only 0 or a value
                // outside -1..3 reaches the edit setup below.
                iStatus = oMomTools.CheckStatus(GetMOMID(oTools.CompileSQL(txtMOMRefNo.Text), ref sErrorMsg), ref sErrorMsg);
                int iMomStatus = iStatus;

                if (iStatus == -1)
                {
                    mnuItem.Enabled = false;
                    throw new Exception(oTools.GetMessage("Error While collecting MOM status",1200500, true));
                }
                else if (iStatus == 1)
                {
                    mnuItem.Enabled = false;
                    throw new Exception(oTools.GetMessage("The MOM with reference number " + txtMOMRefNo.Text + " is already Approved  ", 1200501, true));
                }
                else if (iStatus == 3)
                {
                    // For status 3, the release, circulate, chair comment and send-for-approval
                    // links are enabled when txtStatus is not APPROVED, before the throw. They
                    // stay enabled even though edit mode is refused.
                    mnuItem.Enabled = false;
                    nbiCirculateMOM.Enabled = false;
                    if (txtStatus.Text != "APPROVED")
                    {
                        nbiRelease.Enabled = true;
                        nbiCirculateMOM.Enabled = true;
                        nbiAddChairComment.Enabled = true;
                        nbiSendForApproval.Enabled = true;
                    }

                    throw new Exception(oTools.GetMessage("The MOM with reference number is already Approved " + txtMOMRefNo.Text, 1200503, true));
                }
                else if (iStatus == 2)
                {
                    mnuItem.Enabled = false;
                    throw new Exception(oTools.GetMessage("The MOM with reference number  is already closed  " + txtMOMRefNo.Text, 1200502, true));
                }
                else
                {
                    // Only status 0 changes controls here; any other value that falls into this
                    // else leaves them as they were.
                    if (iStatus == 0)
                    {
                        // With status 0, APPROVED text switches circulate and release off, and any
                        // other text switches them and the comment and approval links on. mnuItem
                        // and itemDetailsToolStripMenuItem are enabled either way.
                        if (txtStatus.Text != "APPROVED")
                        {
                            nbiCirculateMOM.Enabled = true;
                            nbiRelease.Enabled = true;
                            nbiAddChairComment.Enabled = true;
                            nbiSendForApproval.Enabled = true;
                        }
                        else
                        {
                            nbiCirculateMOM.Enabled = false;
                            nbiRelease.Enabled = false;
                        }

                        mnuItem.Enabled = true;
                        itemDetailsToolStripMenuItem.Enabled = true;
                    }
                }

                // With no board, the board, chairman and convener pickers and their remove buttons
                // are opened, except remove-board. With a board, board selection and removal stay
                // available, but chairman and convener can no longer be removed.
                if (txtBoard.Text == "")
                {
                    btnConvener.Enabled = true;
                    btnChairman.Enabled = true;
                    btnBoard.Enabled = true;
                    btnRemoveBoard.Enabled = false;
                    btnRemoveChairman.Enabled =true;
                    btnRemoveConvener.Enabled = true;
                    btnMOMRef.Enabled = true;
                }
                else
                {
                    btnBoard.Enabled = true;
                    btnRemoveBoard.Enabled = true;
                    btnRemoveChairman.Enabled = false;
                    btnRemoveConvener.Enabled = false;
                }

                if((object)txtMOMRefNo.Text != null)
                btnOpen.Enabled = false;
                // From here the header fields and time pickers are unlocked, Save is enabled, and
                // the reference box becomes read-only, so the MOM being edited cannot be swapped
                // by typing another reference.
                bisEdit = true;
                btnSave.Enabled = true;
                txtSubject.Enabled = true;
                txtVenue.Enabled = true;
                txtDetails.Enabled = true;
                btnEdit.Enabled = false;
                txtMOMRefNo.ReadOnly = true;
                dtpMeetingDate.Enabled = true;
                norStartDateTime.Enabled = true;
                norEndTime.Enabled = true;

                // Check actionitem(s) status enable disable menu item..
                EnableMOMItems();
                // EnableMOMItems and EnableActionItems run before the explicit assignments that
                // follow. Those assignments, such as nbiCloseActionItem and the update, hold and
                // close entries below, override whatever the two methods set.
                EnableActionItems();
                nbiCloseActionItem.Enabled = false;

                // APPROVED text blocks action-item attachments, chair comments and
                // send-for-approval while editing; any other text opens both attachment entries.
                if (txtStatus.Text == "APPROVED")
                {
                    nbiActionItemAttachment.Enabled = false;
                    attachmentsToolStripMenuItem1.Enabled = false;
                    nbiAddChairComment.Enabled = false;
                    nbiSendForApproval.Enabled = false;
                }
                else
                {
                    nbiActionItemAttachment.Enabled = true;
                    attachmentsToolStripMenuItem1.Enabled = true;
                }

                // While editing, the update, hold and close entries for action items are always
                // disabled, whatever the status.
                nbiUpdateActionItem.Enabled = false;
                UpdateActionItemtoolStripMenu.Enabled = false;
                nbiHold.Enabled = false;
                HoldtoolStripMenuItem.Enabled = false;
                ClosetoolStripMenuItem.Enabled = false;

                ////Line Items..
                btnOptions.Enabled = true;
                btnRemove.Enabled = true;
                btnClear.Enabled = true;
                // Second pass keyed on the saved status. For 0 with text other than APPROVED,
                // comment, approval, circulate and release links are enabled, and CIRCULATED text
                // also enables viewing and adding comments. APPROVED text disables circulate and
                // release but keeps chair comments.
                if (iMomStatus == 0)
                {
                    if (txtStatus.Text != "APPROVED")
                    {
                        nbiAddChairComment.Enabled = true;
                        nbiSendForApproval.Enabled = true;
                        nbiChairComment.Enabled = true;
                        nbiCirculateMOM.Enabled = true;
                        nbiRelease.Enabled = true;
                        if (txtStatus.Text == "CIRCULATED")
                        {
                            nbiViewComm.Enabled = true;
                            nbiAddComments.Enabled = true;
                            nbiChairComment.Enabled = true;
                        }
                    }
                    else
                    {
                        nbiCirculateMOM.Enabled = false;
                        nbiRelease.Enabled = false;
                        nbiChairComment.Enabled = true;
                    }


                    releaseMOMToolStripMenuItem.Enabled = false;
                    // The tool-strip entries copy the Enabled state of nbiAddActionItem and
                    // nbiEditActionItem, so the menu matches the nav bar at this point.
                    addActionItemsToolStripMenuItem.Enabled = nbiAddActionItem.Enabled;
                    editToolStripMenuItem.Enabled = nbiEditActionItem.Enabled;
                }
                else if (iMomStatus == 1)
                {
                    nbiCirculateMOM.Enabled = false;
                    if (txtStatus.Text != "APPROVED")
                    {
                        nbiAddChairComment.Enabled = true;
                        nbiSendForApproval.Enabled = true;
                        nbiRelease.Enabled = true;
                    }
                    else
                        nbiRelease.Enabled = false;

                    releaseMOMToolStripMenuItem.Enabled = false;
                    nbiChairComment.Enabled = true;
                    nbiAddComments.Enabled = true;
                }
                else if (iMomStatus == 2)
                {
                    nbiCirculateMOM.Enabled = false;
                    if (txtStatus.Text == "CIRCULATED")
                    {
                        nbiRelease.Enabled = true;
                    }
                    else
                        nbiRelease.Enabled = false;

                    releaseMOMToolStripMenuItem.Enabled = false;
                    nbiAddComments.Enabled = false;
                }
                else if (iMomStatus == 3)
                {
                    nbiCirculateMOM.Enabled = false;
                    if (txtStatus.Text == "CIRCULATED")
                    {
                        nbiRelease.Enabled = true;
                    }
                    else nbiRelease.Enabled = false;

                    releaseMOMToolStripMenuItem.Enabled = false;
                    nbiAddComments.Enabled = true;
                    nbiViewComm.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Every exception thrown above lands here, including the status refusals. Its
                // message is shown with an exclamation icon and then logged; a failing logger is
                // ignored.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "btnEdit_click", "MOM");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Closes the form; any exception raised while closing, including from the FormClosing
        /// handler, is discarded.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch

            {
            }
        }
        /// <summary>
        /// Same action as nbiCloseMOM_LinkClicked and closeMOMToolStripMenuItem_Click: CloseMOM
        /// with errors discarded.
        /// </summary>
        private void btnComplete_Click(object sender, EventArgs e)
        {
            try
            {
                CloseMOM();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes on to mnuPrevious_Click with a null sender and null arguments, the same target as
        /// nbiPreviousMOM_LinkClicked.
        /// </summary>
        private void importOpenPointsFromPreviousMOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mnuPrevious_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes on to mnuExcel_Click, as nbiImportFromExcel_LinkClicked does.
        /// </summary>
        private void importFromExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mnuExcel_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes on to mnuAttach_Click, as nbiAttachments_LinkClicked does.
        /// </summary>
        private void attachmentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mnuAttach_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Requires at least one selected row in the focused grid view before calling
        /// mnuEscal_Click. Unlike nbiEscallations_LinkClicked, this path does not look at
        /// ITEM_TYPE. An exception, for example from casting a focused view that is not a GridView,
        /// is discarded.
        /// </summary>
        private void escallationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView lclgrView;
                lclgrView = (DevExpress.XtraGrid.Views.Grid.GridView)gridMOM.FocusedView;

                // No selection shows M_3268 and stops; nothing is escalated.
                if ((lclgrView.SelectedRowsCount <= 0))
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3268"), 1200456, true),
                                     oTools.ApplicationName,
                                     MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                    return;
                }


                System.Data.DataRow r;
                r = lclgrView.GetDataRow(lclgrView.GetSelectedRows()[0]);
                mnuEscal_Click(null, null);
            }
            catch
            {
            }
        }
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                mnuEdit_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern as the escalation menu item, using message M_3264: a selected row is
        /// required, then mnuCloseItem_Click is called with null arguments.
        /// </summary>
        private void closeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView lclgrView;
                lclgrView = (DevExpress.XtraGrid.Views.Grid.GridView)gridMOM.FocusedView;

                if ((lclgrView.SelectedRowsCount <= 0))
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3264"), 1200456, true),
                                     oTools.ApplicationName,
                                     MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                    return;
                }


                System.Data.DataRow r;
                r = lclgrView.GetDataRow(lclgrView.GetSelectedRows()[0]);
                mnuCloseItem_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clears the MOM through ClearMainMOM, then disables the header inputs, every action-item
        /// entry, the workflow links and the board, chairman and convener pickers, and resets
        /// iMOM_ID to 0. Each guarded "if Enabled then disable" line leaves the control disabled
        /// whatever its previous state.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                ClearMainMOM();
                txtSubject.Enabled = false;
                txtVenue.Enabled = false;
                txtDetails.Enabled = false;

                if (cmbMeetingFor.Enabled == true) cmbMeetingFor.Enabled = false;
                if (dtpMeetingDate.Enabled == true) dtpMeetingDate.Enabled = false;
                if (btnEdit.Enabled == true) btnEdit.Enabled = false;
                if (btnOptions.Enabled == true) btnOptions.Enabled = false;
                if (btnRemove.Enabled == true) btnRemove.Enabled = false;
                if (btnSave.Enabled == true) btnSave.Enabled = false;
                iMOM_ID = 0;
                mnuItem.Enabled = false;
                btnOptions.Enabled = false;
                nbiCloseActionItem.Enabled = false;
                nbiActionItemAttachment.Enabled = false;
                attachmentsToolStripMenuItem1.Enabled = false;
                nbiUpdateActionItem.Enabled = false;
                nbiHold.Enabled = false;
                HoldtoolStripMenuItem.Enabled = false;
                ClosetoolStripMenuItem.Enabled = false;
                nbiAddActionItem.Enabled = false;
                nbiBulkImport.Enabled = false;
                addToolStripMenuItem.Enabled = false;
                importToolStripMenuItem.Enabled = false;
                nbiimportActionItem.Enabled = false;
                nbiAttendees.Enabled = false;
                btnRemoveBoard.Enabled = false;
                nbiEditActionItem.Enabled = false;
                modifyToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                nbiAttachments.Enabled = false;
                nbiRelease.Enabled = false;
                // Unchecks norStartDateTime and norEndTime before disabling them, so both pickers
                // come back unchecked when they are next enabled.
                norStartDateTime.Checked = false;
                norEndTime.Checked = false;
                norStartDateTime.Enabled = false;
                norEndTime.Enabled = false;
                releaseMOMToolStripMenuItem.Enabled = false;
                btnMOMRef.Enabled = false;
                ViewToolStripItem.Enabled = false;
                btnBoard.Enabled = false;
                btnChairman.Enabled = false;
                btnConvener.Enabled = false;
                nbiViewComm.Enabled = false;
                nbiAddComments.Enabled = false;
                nbiCirculateMOM.Enabled = false;
                nbiExportToExcel.Enabled = false;
                // The reference box is reopened for typing only if ClearMainMOM left it empty;
                // otherwise its ReadOnly and Enabled states are left as they were.
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    txtMOMRefNo.ReadOnly = false;
                    txtMOMRefNo.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Removes the MOM through RemoveMOM; exceptions are discarded.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveMOM();
            }
            catch
            {
            }
        }

        private void grdActioItems_ViewRemoved(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            // The cast to GridView sits outside the try, so only the LevelName comparison is
            // covered by the catch.
            GridView level1_View = (GridView)e.View;

            try
            {
                if (level1_View.LevelName == "MOM_LEVEL_2")
                {

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens a MOM through OpenMOM. If a reference number was loaded, the controls are set for
        /// a searched MOM and the reference box becomes read-only. If no reference was loaded, the
        /// box is enabled for typing. Exceptions from OpenMOM or the control updates are discarded.
        /// </summary>
        private void btnOPen_ButtonClick(object sender, EventArgs e)
        {
            MOMTools oMomTools = new MOMTools(ref oTools);
            string[] sSql = new string[1];
            DataSet oConEmailSet = new DataSet();
            try
            {
                OpenMOM();
                if (txtMOMRefNo.Text.Trim() != "")
                {
                    EnablingDisablingOnSearch();
                }
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    txtMOMRefNo.Enabled = true;
                }
                else
                {
                    txtMOMRefNo.ReadOnly = true;
                }
                
            }
            catch
            {
            }

        }
        /// <summary>
        /// Every change in visibility re-evaluates the buttons for the loaded reference, which is
        /// passed through CompileSQL and trimmed. It is skipped when the box is empty or
        /// iCalledFromSentItems is not 0.
        /// </summary>
        private void frmMOM_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtMOMRefNo.Text.Trim() != "")
                {
                    if (iCalledFromSentItems == 0)
                        EnableButtons(oTools.CompileSQL(txtMOMRefNo.Text.Trim()));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Approves the MOM through ApproveMOM and, only when it returns 1, switches the form to
        /// the approved layout. Action-item authoring (add, edit, delete, import, previous MOM) is
        /// locked. Header editing, Save, Open and Edit are disabled. Escalation, close, update,
        /// hold, attachments, release and circulate are opened. Any other result throws into the
        /// empty catch, so a failed approval shows nothing here and leaves every control unchanged.
        /// </summary>
        private void nbiApporveMOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iStatus = -1;
            try
            {
                iStatus = ApproveMOM();
                if (iStatus == 1)
                {
                    // Several controls are assigned more than once in this block with the same
                    // value; the final value is what the form shows.
                    nbiAttendees.Enabled = true;
                    nbiEditActionItem.Enabled = false;
                    modifyToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    nbiAddActionItem.Enabled = false;
                    nbiBulkImport.Enabled = false;
                    addToolStripMenuItem.Enabled = false;
                    importToolStripMenuItem.Enabled = false;
                    nbiimportActionItem.Enabled = false;
                    nbiEditActionItem.Enabled = false;
                    modifyToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                    nbiEscallations.Enabled = true;
                    EscalationtoolStripMenuItem.Enabled = true;
                    nbiCloseActionItem.Enabled = true;
                    nbiActionItemAttachment.Enabled = true;
                    attachmentsToolStripMenuItem1.Enabled = true;
                    nbiUpdateActionItem.Enabled = true;
                    UpdateActionItemtoolStripMenu.Enabled = true;
                    nbiHold.Enabled = true;
                    HoldtoolStripMenuItem.Enabled = true;
                    // ClosetoolStripMenuItem is disabled, while nbiCloseActionItem and
                    // closeToolStripMenuItem1 are enabled in the same block.
                    ClosetoolStripMenuItem.Enabled = false;
                    nbiImportFromExcel.Enabled = false;
                    nbiPreviousMOM.Enabled = false;
                    nbiRelease.Enabled = true;
                    releaseMOMToolStripMenuItem.Enabled = true;
                    nbiAttachments.Enabled = true;
                    attachmentsToolStripMenuItem.Enabled = true;
                    nbiPreviousMOM.Enabled = false;
                    btnSave.Enabled = false;
                    btnOpen.Enabled = false;
                    btnEdit.Enabled = false;
                    txtSubject.Enabled = false;
                    txtVenue.Enabled = false;
                    txtDetails.Enabled = false;
                    btnMOMRef.Enabled = false;
                    btnBoard.Enabled = false;
                    releaseMOMToolStripMenuItem.Enabled = true;
                    addActionItemsToolStripMenuItem.Enabled = false;
                    closeToolStripMenuItem1.Enabled = true;
                    editToolStripMenuItem.Enabled = false;
                    nbiRelease.Enabled = true;
                    releaseMOMToolStripMenuItem.Enabled = true;
                    nbiCirculateMOM.Enabled = true;
                    nbiEscallations.Enabled = true;
                    EscalationtoolStripMenuItem.Enabled = true;
                    
                }
                else

                    throw new Exception("Failed to approve the MOM.");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens attendee handling in "ADD" mode; nbiCirculateMOM_LinkClicked calls the same method
        /// with "CIRCULATE".
        /// </summary>
        private void nbiAttendees_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                AddAttendees("ADD");
            }
            catch
            {
            }
        }

        private void nbiAttachments_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                mnuAttach_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Releases the MOM through ReleaseMOM. On a result of 1, EnableButtons runs first, and the
        /// explicit assignments after it override its choices. Action-item close, update, hold and
        /// attachment entries are disabled, escalation is enabled, and board, chairman and convener
        /// changes are locked. Other results change nothing and show no message; exceptions are
        /// logged but not shown.
        /// </summary>
        private void nbiRelease_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iStatus = -1;
            try
            {
                iStatus = ReleaseMOM();
                if (iStatus == 1)
                {
                    EnableButtons(txtMOMRefNo.Text);
                    nbiAttachments.Enabled = true;
                    attachmentsToolStripMenuItem.Enabled = true;
                    nbiAttendees.Enabled = true;
                    nbiCloseActionItem.Enabled = false;
                    nbiActionItemAttachment.Enabled = false;
                    attachmentsToolStripMenuItem1.Enabled = false;
                    nbiUpdateActionItem.Enabled = false;
                    UpdateActionItemtoolStripMenu.Enabled = false;
                    nbiHold.Enabled = false;
                    HoldtoolStripMenuItem.Enabled = false;
                    ClosetoolStripMenuItem.Enabled = false;
                    nbiEscallations.Enabled = true;
                    EscalationtoolStripMenuItem.Enabled = true;
                    escallationsToolStripMenuItem.Enabled = true;
                    btnBoard.Enabled = false;
                    btnChairman.Enabled = false;
                    btnConvener.Enabled = false;
                    btnRemoveChairman.Enabled = false;
                    btnRemoveConvener.Enabled = false;
                    nbiSendForApproval.Enabled = false;
                    nbiAddChairComment.Enabled = false;

                    // Compares the login, upper-cased, with the trimmed, upper-cased Tag of the
                    // chairman and convener boxes; matching either one is enough. Example: login
                    // "abc" with chairman Tag " ABC " matches. A null Tag reached in this
                    // comparison throws, and the catch logs it with the role-based entries left
                    // disabled.
                    if ((oTools.LoginName.ToUpper()) == (txtChairman.Tag.ToString().Trim().ToUpper())
                            || (oTools.LoginName.ToUpper()) == (txtConvener.Tag.ToString().Trim().ToUpper()))
                    {
                        // Only the chairman or convener of a MOM whose status text is APPROVED
                        // gets the close, update and hold entries back after release.
                        if ((txtStatus.Text) == "APPROVED")
                        {
                            ClosetoolStripMenuItem.Enabled = true;
                            nbiCloseActionItem.Enabled = true;
                            nbiUpdateActionItem.Enabled = true;
                            UpdateActionItemtoolStripMenu.Enabled = true;
                            nbiHold.Enabled = true;
                            HoldtoolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Logs the failure with a blank form name; the user sees no message.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", " ", "MOM");
                }
                catch
                {
                }
            }

        }
        /// <summary>
        /// Same action as btnComplete_Click and closeMOMToolStripMenuItem_Click.
        /// </summary>
        private void nbiCloseMOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {


            try
            {
                CloseMOM();
            }

            catch
            {
            }
        }
        /// <summary>
        /// Both this link and addActionItemsToolStripMenuItem end in
        /// itemDetailsToolStripMenuItem_Click with null arguments.
        /// </summary>
        private void nbiAddActionItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                itemDetailsToolStripMenuItem_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes on to mnuEdit_Click, as editToolStripMenuItem_Click does.
        /// </summary>
        private void nbiEditActionItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                mnuEdit_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Escalates the selected action item unless its ITEM_TYPE is INFORMATION, compared without
        /// regard to case. An empty or DBNull type leaves sType as "" and the item is escalated. A
        /// type of "Information" becomes "INFORMATION" and is refused with M_1087. The emptiness
        /// test trims, but sType keeps the raw value, so the comparison sees it untrimmed.
        /// </summary>
        private void nbiEscallations_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            string sType = string.Empty;
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView lclgrView;
                lclgrView = (DevExpress.XtraGrid.Views.Grid.GridView)gridMOM.FocusedView;

                if ((lclgrView.SelectedRowsCount <= 0))
                {
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3268"), 1200504, true),
                                     oTools.ApplicationName,
                                     MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                    return;
                }


                System.Data.DataRow r;
                r = lclgrView.GetDataRow(lclgrView.GetSelectedRows()[0]);

                if (r["ITEM_TYPE"].ToString().Trim() != "")
                {
                    sType = Convert.ToString(r["ITEM_TYPE"]);
                }
                if (sType.ToUpper() != "INFORMATION")
                {

                    mnuEscal_Click(null, null);

                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_1087"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Throws only to leave the handler; the catch below discards the exception
                    // after the message box has already been shown.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Passes on to mnuCloseItem_Click, as closeToolStripMenuItem1_Click does after its
        /// selection check.
        /// </summary>
        private void nbiCloseActionItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                mnuCloseItem_Click(null, null);
            }
            catch
            {
            }
        }
        private void nbiImportFromExcel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                mnuExcel_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes on to mnuPrevious_Click, as
        /// importOpenPointsFromPreviousMOMToolStripMenuItem_Click does.
        /// </summary>
        private void nbiPreviousMOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                mnuPrevious_Click(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs the full release handler with null arguments; nbiRelease_LinkClicked never reads
        /// its sender or event arguments.
        /// </summary>
        private void releaseMOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                nbiRelease_LinkClicked(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs the approve handler with null arguments; nbiApporveMOM_LinkClicked does not read
        /// them.
        /// </summary>
        private void approveMOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                nbiApporveMOM_LinkClicked(null, null);
            }
            catch
            {
            }
        }
        private void attendeesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                nbiAttendees_LinkClicked(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Chains through nbiAddActionItem_LinkClicked to itemDetailsToolStripMenuItem_Click.
        /// </summary>
        private void addActionItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                nbiAddActionItem_LinkClicked(null, null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// On closing, shows the explorer once if the load set iLoadEventStatus to 1 and oTools
        /// reports it is not loaded yet. The status then becomes 2, so a second closing pass does
        /// not show it again. Explorer errors are ignored, and UIOperations.Close then runs with
        /// the window text, the form and the close reason as text.
        /// </summary>
        private void frmMOM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string sOutMsg = string.Empty;
                try
                {
                    if (iLoadEventStatus == 1 && !(oTools.bExplorerLoded))
                    {
                        oTools.oIShowObj.ShowExplorer(ref sOutMsg);
                        iLoadEventStatus = 2;
                    }
                }
                catch (Exception)
                {
                }
                UIOperations.Close(Text, this, e.CloseReason.ToString());
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmMOM_FormClosing", this.Name, "MOM");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Shows the details of the selected action item for the loaded MOM. The do/while(false)
        /// block works as a breakable sequence: each failed step breaks out with sErrMsg set or
        /// left empty, and one message box after the block reports it. On success it has set
        /// sCurrentBoard when a board is shown, iTagMOMId from the MOM id and iPassItemId from the
        /// selected row, then calls ShowItemsDetails.
        /// </summary>
        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int iStatus = -1;
            int rowId = 0;
            int iRowid = 0;
            int iRow_Id;
            string sErrMsg = "";
            string sInputParam = "";
            string[] sSql = new string[1];
            string[] sSQL = new string[1];
            string[] sSqlMOMId = new string[1];
            string sBoardTag = "";

            DevExpress.XtraGrid.Views.Grid.GridView lclgrView;
            DataRow dr;
            DataSet oDs = null;
            DataSet oDsMOMId = null;
            DataSet oDsBoard = null;
            DataTable oMombody;
            MOMTools oTool = new MOMTools(ref oTools);
            WSecurity.Tools oTools1 = new WSecurity.Tools(ref oTools);
            string[] sSQL1 = new string[1];

            do
            {
                if (txtMOMRefNo.Text.Trim() != "")
                {
                    // The reference is passed through CompileSQL and trimmed before being placed
                    // inside the N'...' literals of the two MOM_ID queries below.
                    sInputParam = oTools.CompileSQL(txtMOMRefNo.Text).Trim();
                }
                else
                {
                    // An empty reference stops with M_3319 and moves focus to txtRef; the message
                    // itself is shown after the block.
                    sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_3319"), 1200445, true);
                    txtRef.Focus();
                    break;
                }
                sSql[0] = "*,Select MOM_ID From MOM_MASTER Where MOM_REF_NO =  N'" + sInputParam + "'";
                try
                {
                    iStatus = oTools.GetData(oTools.Native, sSql, ref oDs, ref sErrMsg);
                    // These breaks carry no message of their own, so only text that GetData wrote
                    // into sErrMsg is shown, if any.
                    if (iStatus != 1)
                    {
                        break;
                    }
                    if (oDs == null)
                    {
                        break;
                    }
                    if (oDs.Tables[0] == null)
                    {
                        break;
                    }
                    // Rows[0] is read before the row count is checked. A reference with no match
                    // makes this line throw, and the catch logs the exception and shows its
                    // message. Example: unknown reference "X1" gives zero rows, so the index
                    // exception's message is what the user sees.
                    if (oDs.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || oDs.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                    {
                        break;
                    }
                    if (oDs.Tables[0].Rows.Count > 0)
                    {
                        rowId = Convert.ToInt32(oDs.Tables[0].Rows[0]["MOM_ID"]);
                    }

                }
                catch (System.Exception ex)
                {
                    // insert into error log
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }
                    sErrMsg = ex.Message;
                    break;
                }

                // rowId is the MOM id found above, appended as a number. The board code is read
                // only when a row exists, and the GetData status is not tested, so a missing row
                // leaves sBoardTag empty.
                sSQL1[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + rowId;
                try
                {
                    iStatus = oTools.GetData(oTools.Native, sSQL1, ref oDsBoard, ref sErrMsg);
                    if (oDsBoard != null && oDsBoard.Tables.Count > 0 && oDsBoard.Tables[0].Rows.Count > 0)
                    {
                        sBoardTag = oDsBoard.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    // insert into error log
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }
                    sErrMsg = ex.Message;
                    break;
                }
                // sCurrentBoard is updated only when a board name is shown; otherwise it keeps its
                // previous value.
                if (txtBoard.Text.Trim() != "")
                {
                    sCurrentBoard = (string)(this.txtBoard.Tag);
                }

                // Runs the same MOM_ID lookup a second time, this time with distinct messages:
                // M_5784 when the query fails, and M_6507 when no row or an empty id comes back.
                sSqlMOMId[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + sInputParam + "'";
                try
                {
                    iStatus = oTools.GetData(oTools.Native, sSqlMOMId, ref oDsMOMId, ref sErrMsg);
                    if (iStatus != 1)
                    {
                        sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_5784"), 1200447, true);
                        break;
                    }
                    if (oDsMOMId.Tables[0].Rows.Count > 0)
                    {
                        if (oDsMOMId.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value || oDsMOMId.Tables[0].Rows[0]["MOM_ID"].ToString() == "")
                        {
                            sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6507"), 1200448, true);
                            break;
                        }
                    }
                    else
                    {
                        sErrMsg = oTools.GetMessage(MsgManager.GetMessage("M_6507"), 1200449, true);
                        break;
                    }
                }
                catch (System.Exception ex)
                {
                    // insert into error log
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }
                    sErrMsg = ex.Message;
                    break;
                }
                oMombody = oDsMOMId.Tables[0];
                if (oMombody.Rows.Count > 0)
                {
                    int iMomId = Convert.ToInt32(oMombody.Rows[0]["MOM_ID"]);
                    // The MOM id is stored in the iTagMOMId field before the grid selection is
                    // checked, so it stays set even if the method stops at the selection step.
                    this.iTagMOMId = iMomId;
                }
                else
                {
                    break;
                }

                try
                {
                    lclgrView = (DevExpress.XtraGrid.Views.Grid.GridView)gridMOM.FocusedView;

                    // With no selected row, the message is shown and the method returns, skipping
                    // the message box at the end.
                    if ((lclgrView.SelectedRowsCount <= 0))
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3272"), 1200504, true),
                                         oTools.ApplicationName,
                                         MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (lclgrView.SelectedRowsCount != 0)
                    {
                        dr = lclgrView.GetDataRow(lclgrView.GetSelectedRows()[0]);
                        // rowId is reused: it now holds the item id, replacing the MOM id read
                        // earlier. An empty ITEM_ID clears sErrMsg and breaks, so nothing is shown
                        // and ShowItemsDetails is skipped.
                        if (dr["ITEM_ID"].ToString().Length > 0)
                        {
                            rowId = Convert.ToInt32(dr["ITEM_ID"]);
                            iPassItemId = rowId;
                        }
                        else
                        {
                            sErrMsg = "";
                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3271"), 1200456, true),
                                         oTools.ApplicationName,
                                         MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
                        break;
                    }
                }
                catch (System.Exception ex)
                {
                    sErrMsg = ex.Message;
                    break;
                }
                // Reached only after every lookup succeeded and iTagMOMId and iPassItemId are set.
                ShowItemsDetails();
            } while (false);

            // Any message collected in the block is shown here with an asterisk icon; an empty
            // sErrMsg means a quiet exit.
            if (sErrMsg != "")
            {
                MessageBox.Show(sErrMsg, oTools.ApplicationName,
                    MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Same action as btnComplete_Click and nbiCloseMOM_LinkClicked.
        /// </summary>
        private void closeMOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CloseMOM();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Circulates the MOM through AddAttendees in "CIRCULATE" mode; exceptions are discarded.
        /// </summary>
        private void nbiCirculateMOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                AddAttendees("CIRCULATE");
            }
            catch
            {
            }
        }

    }
}
