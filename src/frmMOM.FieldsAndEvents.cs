/*
 * Runs the minutes-of-meeting form: it opens a meeting by its reference number, edits the meeting
 * header (meeting-for type, linked object, board, convener, chairman and times), and acts on the
 * meeting's points through grid menus and nav-bar links. The reference text in txtMOMRefNo is the
 * key to the open meeting. GetCurrentMOMId turns it into a MOM_ID on each call, and LoadMOM fills
 * the form and sets shared fields such as iTagMOMId, sCurrentBoard, sCreatedDate and
 * bIsCon_ChairMan. Control Tags carry the stored values behind the shown text: txtRef.Tag holds
 * the object id, txtBoard.Tag the board code, and txtConvener.Tag and txtChairman.Tag the logins.
 * Point actions take the row selected by a right click, hand it to MOMTools or a dialog, and then
 * call FillMOMItems to reload. Helpers return SUCCESS or FAIL and pass errors back through ref
 * strings.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace MOM
{
    /// <summary>
    /// The missing part of frmMOM: the designer fields, the form's own constants and fields, the
    /// handlers InitializeComponent wires and the helpers the other parts call.
    /// </summary>
    public partial class frmMOM : System.Windows.Forms.Form
    {
        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblRefNo;
        /// <summary>
        /// The reference number typed or shown here identifies the open meeting. GetCurrentMOMId
        /// looks it up again on every call, so changing this text changes which meeting every
        /// action works on.
        /// </summary>
        private System.Windows.Forms.TextBox txtMOMRefNo;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Shows the meeting's duration as hh:mm; norEndTime_ValueChanged and
        /// ValidateStartAndEndTime write it.
        /// </summary>
        private System.Windows.Forms.TextBox norDiffer;
        private System.Windows.Forms.TextBox txtCirculatedOn;
        private System.Windows.Forms.Label lblCirculatedOn;
        private System.Windows.Forms.TextBox txtCirculatedBy;
        private System.Windows.Forms.Label lblCirculatedBy;
        private System.Windows.Forms.Label lblMeeetingFor;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtVenue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDetails;
        /// <summary>
        /// Its items are added in frmMOM_Load. The chosen type decides which picker
        /// btnMOMRef_Click_1 opens and whether a reference object must be picked before a board.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMeetingFor;
        private System.Windows.Forms.TextBox txtApprovedOn;
        private System.Windows.Forms.TextBox txtApprovedBy;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Only its time of day is used. Its Checked box marks whether a start time is set, and
        /// LoadMOM sets that box from the stored START_TIME.
        /// </summary>
        private System.Windows.Forms.DateTimePicker norStartDateTime;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker norEndTime;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Button btnRemoveChairman;
        private System.Windows.Forms.Label lbl_Ref;
        /// <summary>
        /// Shows the linked object. Its Tag holds the object's id, which btnBoard_Click_1 and
        /// mnuPrevious_Click parse as an int, giving 0 when the Tag is not a number.
        /// </summary>
        private System.Windows.Forms.TextBox txtRef;
        private System.Windows.Forms.TextBox txtCreatedOn;
        private System.Windows.Forms.TextBox txtCreatedBy;
        private System.Windows.Forms.Button btnRemoveConvener;
        private System.Windows.Forms.Button btnMOMRef;
        private System.Windows.Forms.Label lblCreatedOn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpMeetingDate;
        private System.Windows.Forms.Label lblCreatedBy;
        private System.Windows.Forms.Button btnChairman;
        private System.Windows.Forms.Label lblDate;
        /// <summary>
        /// Its Tag holds the board code. An empty Tag after the board search means no board was
        /// picked.
        /// </summary>
        private System.Windows.Forms.TextBox txtBoard;
        private System.Windows.Forms.Button btnRemoveBoard;
        private System.Windows.Forms.Button btnBoard;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Its Tag holds the chairman's login. LoadMOM and the chairperson-comment handlers compare
        /// that Tag with the current login, ignoring case.
        /// </summary>
        private System.Windows.Forms.TextBox txtChairman;
        /// <summary>
        /// Its Tag holds the convener's login. LoadMOM compares it with the current login to set
        /// bIsCon_ChairMan.
        /// </summary>
        private System.Windows.Forms.TextBox txtConvener;
        private System.Windows.Forms.Button btnConvener;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Grid of the meeting's points. A right click on it shows cmuActItem, and GetSelectedItem
        /// reads its focused view.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridMOM;
        private System.Windows.Forms.ContextMenuStrip cmuActItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EscalationtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpdateActionItemtoolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem attachmentsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem HoldtoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem ClosetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewToolStripItem;
        /// <summary>
        /// Points-grid view whose layout frmMOM_Load and the View menu save to and restore from XML
        /// files in the Cache folder.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcITEM_TYPE;
        private DevExpress.XtraGrid.Columns.GridColumn gcItem_Type_desc;
        private DevExpress.XtraGrid.Columns.GridColumn gcITEM_DESCRIPTION;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiItemDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcActionee;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gcACT_REQ;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiActionRequired;
        private DevExpress.XtraGrid.Columns.GridColumn gcACTION_TAKEN;
        private DevExpress.XtraGrid.Columns.GridColumn gcITEM_HEADER;
        private DevExpress.XtraGrid.Columns.GridColumn gcSTATUS_DESC;
        private DevExpress.XtraGrid.Columns.GridColumn gcTargetDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit rpiDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcSTATUS;
        private DevExpress.XtraGrid.Columns.GridColumn gcDONE_BY;
        private DevExpress.XtraGrid.Columns.GridColumn gcCOMP_DATE;
        private DevExpress.XtraGrid.Columns.GridColumn gcMOM_ID;
        private DevExpress.XtraGrid.Columns.GridColumn gcITEM_ID;
        private DevExpress.XtraGrid.Columns.GridColumn gcHeldBy;
        private DevExpress.XtraGrid.Columns.GridColumn gcHeldOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcHoldingComments;
        private DevExpress.XtraGrid.Columns.GridColumn gcClosedOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcClosedBy;
        private DevExpress.XtraGrid.Columns.GridColumn gcAttachment;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riiAttechment;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn gcCreatedOn;
        private DevExpress.XtraGrid.Columns.GridColumn gcRemarks;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit rpiRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn gcImportedFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rpImportFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        /// <summary>
        /// Second grid. Its right-click menu is mnuDetails, and each detail view it registers gets
        /// the same right-click row selection as the main view.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdActioItems;
        private DevExpress.XtraGrid.Views.Grid.GridView grdActionItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit rpoMemo;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkHideHeader;
        private System.Windows.Forms.CheckBox chkMyOwnMOMPoints;
        private System.Windows.Forms.CheckBox chkMyOwn;
        private System.Windows.Forms.ContextMenuStrip mnuItem;
        private System.Windows.Forms.ToolStripMenuItem itemDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuPrevious;
        private System.Windows.Forms.ToolStripMenuItem mnuExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuAttach;
        private System.Windows.Forms.ContextMenuStrip mnuDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEscal;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripSplitButton btnOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripDropDownButton btnOptions;
        private System.Windows.Forms.ToolStripMenuItem attendeesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attachmentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseMOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem importOpenPointsFromPreviousMOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFromExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem escallationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addActionItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem exportToExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmCustomViews;
        private System.Windows.Forms.ToolStripMenuItem tsmNormal;
        private System.Windows.Forms.ToolStripMenuItem tsmChooseColumns;
        private System.Windows.Forms.ToolStripButton btnClear;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem nbiCirculateMOM;
        private DevExpress.XtraNavBar.NavBarItem nbiRelease;
        private DevExpress.XtraNavBar.NavBarItem nbiSendForApproval;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarItem nbiAddActionItem;
        private DevExpress.XtraNavBar.NavBarItem nbiEditActionItem;
        private DevExpress.XtraNavBar.NavBarItem nbiEscallations;
        private DevExpress.XtraNavBar.NavBarItem nbiCloseActionItem;
        private DevExpress.XtraNavBar.NavBarItem nbiimportActionItem;
        private DevExpress.XtraNavBar.NavBarItem nbiUpdateActionItem;
        private DevExpress.XtraNavBar.NavBarItem nbiActionItemAttachment;
        private DevExpress.XtraNavBar.NavBarItem nbiHold;
        private DevExpress.XtraNavBar.NavBarItem nbiGenerateTemplate;
        private DevExpress.XtraNavBar.NavBarItem nbiBulkImport;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarItem nbiAddComments;
        private DevExpress.XtraNavBar.NavBarItem nbiViewComm;
        private DevExpress.XtraNavBar.NavBarItem nbiAddChairComment;
        private DevExpress.XtraNavBar.NavBarItem nbiChairComment;
        private DevExpress.XtraNavBar.NavBarItem nbiAttendees;
        private DevExpress.XtraNavBar.NavBarItem nbiAttachments;
        private DevExpress.XtraNavBar.NavBarItem nbiExportToExcel;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
        private DevExpress.XtraNavBar.NavBarItem nbiMOMReport;
        private DevExpress.XtraNavBar.NavBarItem nbiPreviousMOM;
        private DevExpress.XtraNavBar.NavBarItem nbiImportFromExcel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem nbiApporveMOM;
        private DevExpress.XtraNavBar.NavBarItem nbiCloseMOM;
        #endregion

        #region Class level declarations
        /// <summary>
        /// Shared tools object passed by ref to every dialog and helper class the form creates. The
        /// database calls, messages, error log, dates and login name used here all come through it.
        /// </summary>
        private Shared.Tools oTools;
        // Return values of the form's own helpers; SUCCESS is also compared with GetData results.
        private const int SUCCESS = 1;
        /// <summary>
        /// GetMOMID(string) also returns FAIL when its query throws. Most callers test for a value
        /// below 1, which treats that failure the same as the 0 of a missing meeting.
        /// </summary>
        private const int FAIL = -1;
        // MOM_ID of the open meeting, handed to the point editor and the escalation form.
        private int iTagMOMId = 0;
        // ITEM_ID of the point chosen in the grid.
        private int iPassItemId = 0;
        #endregion

        #region Form events
        /// <summary>
        /// Localises the form, takes the create right, and opens the meeting the form was constructed
        /// with; otherwise the form starts empty. iLoadEventStatus 1 lets FormClosing restore the
        /// host's explorer.
        /// </summary>
        private void frmMOM_Load(object sender, EventArgs e)
        {
            // The security check writes its error text here; this handler never shows it.
            string sErr = string.Empty;
            try
            {
                oTools.Localize(this, Shared.Enumerators.FormID.MOM1);

                WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                // The Add right is checked for the MOM object with -1 as the object argument. The
                // result is kept in bCanCreateMOM and also decides whether btnNew is enabled.
                bCanCreateMOM = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Add, ref sErr);
                btnNew.Enabled = bCanCreateMOM;
                // The header handlers compare the upper-cased combo text against these six values,
                // so their spelling must match the cases in btnMOMRef_Click_1 and the OTHERS
                // tests.
                cmbMeetingFor.Items.AddRange(new object[] { "PROJECT", "TASK", "DOCUMENT", "CR", "CN", "OTHERS" });
                // Refresh writes the meeting date as text in this format.
                dtpMeetingDate.CustomFormat = oTools.sLocalDateFormat;

                // A positive iMOM_ID opens that meeting and locks its header. A value of 0 or
                // below clears the form through the Clear handler.
                if (iMOM_ID > 0)
                {
                    LoadMOM(iMOM_ID);
                    EnablingDisablingOnSearch();
                }
                else
                {
                    btnClear_Click(null, null);
                }
                iLoadEventStatus = 1;

                // The designed layout of the points grid is kept as the default view; a view the user
                // saved is applied on top of it.
                gridView1.SaveLayoutToXml(GetLayoutFile("NormalMOMView.xml"));
                // The saved view is applied only when the user has kept one. Otherwise the
                // designed layout, written to NormalMOMView.xml just above, stays in place.
                if (File.Exists(GetLayoutFile("CurrentMOMView.xml")))
                    gridView1.RestoreLayoutFromXml(GetLayoutFile("CurrentMOMView.xml"));
            }
            catch (Exception ex)
            {
                // Logging has its own try, so a failure while logging cannot escape the handler.
                // Most handlers below repeat this pattern.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmMOM_Load", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// The controls are docked by the designer, so a resize needs nothing more.
        /// </summary>
        private void frmMOM_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter opens the meeting with the typed reference number. It is ignored while a meeting is
        /// being created or edited (Save enabled).
        /// </summary>
        private void txtMOMRefNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // There are three early exits. The first is any key other than Enter. The second
                // is a meeting being created or edited (Save enabled), so typing in the box cannot
                // reload over unsaved input. The third is an empty box.
                if (e.KeyCode != Keys.Return || btnSave.Enabled || txtMOMRefNo.Text.Trim() == "")
                    return;

                // The header is locked only when the meeting was found. On FAIL, GetMomDetaisls
                // has already shown its message and the form keeps its state.
                if (GetMomDetaisls(oTools.CompileSQL(txtMOMRefNo.Text.Trim())) == SUCCESS)
                    EnablingDisablingOnSearch();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "txtMOMRefNo_KeyDown", this.Name, "MOM"); }
                catch { }
            }
        }
        #endregion

        #region Header: meeting for, reference, board, convener, chairman, times
        /// <summary>
        /// A new "meeting for" type clears the linked object and the people taken from the board, and
        /// names the reference label after the type. OTHERS needs no reference object.
        /// </summary>
        private void cmbMeetingFor_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The old type's linked object id is dropped to null, and Convert.ToString later
                // turns that into "". The board, convener and chairman codes are blanked with it,
                // but the texts of those boxes are left as they are.
                txtRef.Tag = null;
                txtBoard.Tag = "";
                txtConvener.Tag = "";
                txtChairman.Tag = "";
                // An empty selection leaves the label as it was.
                if (cmbMeetingFor.Text.Trim() != "")
                    lbl_Ref.Text = cmbMeetingFor.Text.Trim() + " :";
                // Example: with the combo enabled and "CN" chosen, the picker button is on. With
                // "OTHERS", no selection (index -1) or a disabled combo, it is off.
                btnMOMRef.Enabled = cmbMeetingFor.Enabled && cmbMeetingFor.SelectedIndex >= 0 && cmbMeetingFor.Text.Trim().ToUpper() != "OTHERS";
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "cmbMeetingFor_SelectedIndexChanged_1", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the picker of the chosen "meeting for" type; the picker fills txtRef and its Tag.
        /// </summary>
        private void btnMOMRef_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Upper-casing makes the match ignore the combo's case. OTHERS and an empty choice
                // match no case, so nothing opens.
                switch (cmbMeetingFor.Text.Trim().ToUpper())
                {
                    case "DOCUMENT":
                        SelectDocument();
                        break;
                    case "PROJECT":
                        SelectOrder();
                        break;
                    case "CR":
                        SelectDCR();
                        break;
                    case "CN":
                        SelectDCN();
                        break;
                    case "TASK":
                        SelectTask();
                        break;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnMOMRef_Click_1", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Picks the board of the meeting's object (ReturnBoard fills txtBoard), then takes the board's
        /// convener and chairman into their boxes. With a board they cannot be picked by hand.
        /// </summary>
        private void btnBoard_Click_1(object sender, EventArgs e)
        {
            int iObjectId = 0;
            string sErr = string.Empty;
            DataSet oDs = null;
            try
            {
                // A meeting-for type must be chosen first, because it is passed to the board
                // search.
                if (cmbMeetingFor.Text.Trim() == "")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3350"), 1200193, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Every type except OTHERS needs its object picked first. The message is built
                // from two messages around the type name, for example M1_17172, then " TASK ",
                // then M1_17173.
                if (cmbMeetingFor.Text.Trim().ToUpper() != "OTHERS" && txtRef.Text.Trim() == "")
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M1_17172") + " " + cmbMeetingFor.Text.Trim() + " " + WMsg.MsgManager.GetMessage("M1_17173"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // For OTHERS or an unset Tag the parse fails, and the board search gets object id
                // 0.
                int.TryParse(Convert.ToString(txtRef.Tag), out iObjectId);

                frmBoardSearch oBoardSearch = new frmBoardSearch(cmbMeetingFor.Text.Trim().ToUpper(), iObjectId, ref oTools);
                // The search reports the chosen board through FireEvent. ReturnBoard must fill
                // txtBoard and its Tag before ShowDialog returns, or the check below will not see
                // the board.
                oBoardSearch.FireEvent += new frmBoardSearch.FireEventHandler(ReturnBoard);
                oBoardSearch.ShowDialog();

                // An empty Tag after the dialog means no board was picked, so the convener and
                // chairman stay as they were.
                if (Convert.ToString(txtBoard.Tag) == "")
                    return;

                // Each lookup copies only the first row. When the board has no row or the lookup
                // fails, the box keeps its text, and any error text is shown at the end.
                if (GetConvener(txtBoard.Tag.ToString(), ref oDs, ref sErr) == SUCCESS && oDs.Tables[0].Rows.Count > 0)
                    txtConvener.Text = oDs.Tables[0].Rows[0]["CONVENOR"].ToString();
                oDs = null;
                if (GetChairman(txtBoard.Tag.ToString(), ref oDs, ref sErr) == SUCCESS && oDs.Tables[0].Rows.Count > 0)
                    txtChairman.Text = oDs.Tables[0].Rows[0]["CHAIRMAN"].ToString();

                // The Tags take the displayed logins, because LoadMOM and the chairperson-comment
                // handlers compare Tags with the current login, not texts.
                txtConvener.Tag = txtConvener.Text;
                txtChairman.Tag = txtChairman.Text;
                btnRemoveBoard.Enabled = true;
                // While a board supplies them, the convener and chairman can change only by
                // removing the board. Their pick and remove buttons therefore go off, and the
                // board's remove button comes on.
                btnConvener.Enabled = false;
                btnChairman.Enabled = false;
                btnRemoveConvener.Enabled = false;
                btnRemoveChairman.Enabled = false;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnBoard_Click_1", this.Name, "MOM"); }
                catch { }
                sErr = ex.Message;
            }
            // sErr holds either a lookup error or the exception message, and it is shown once
            // after logging.
            if (sErr != "")
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Removes the board; the convener and chairman it brought are removed too and can then be
        /// picked by hand.
        /// </summary>
        private void btnRemoveBoard_Click(object sender, EventArgs e)
        {
            // The board text, its code Tag and sBoardCode are cleared together, so no part of the
            // form keeps the old board.
            txtBoard.Text = "";
            txtBoard.Tag = "";
            sBoardCode = "";
            // The two remove handlers do not read their arguments; each only blanks the text and
            // Tag of its box.
            btnRemoveConvener_Click(sender, e);
            btnRemoveChairman_Click(sender, e);
            btnRemoveBoard.Enabled = false;
            // Turns back on the hand-pick and remove buttons that btnBoard_Click_1 turned off.
            btnConvener.Enabled = true;
            btnChairman.Enabled = true;
            btnRemoveConvener.Enabled = true;
            btnRemoveChairman.Enabled = true;
        }

        /// <summary>
        /// Both Text and Tag are cleared because the chair/convener checks read the Tag, not the
        /// text.
        /// </summary>
        private void btnRemoveConvener_Click(object sender, EventArgs e)
        {
            txtConvener.Text = "";
            txtConvener.Tag = "";
        }

        /// <summary>
        /// Same as btnRemoveConvener_Click, for the chairman box.
        /// </summary>
        private void btnRemoveChairman_Click(object sender, EventArgs e)
        {
            txtChairman.Text = "";
            txtChairman.Tag = "";
        }

        /// <summary>
        /// Picking by hand replaces whatever convener the box held; btnBoard_Click_1 disables this
        /// button while a board is set.
        /// </summary>
        private void btnConvener_Click(object sender, EventArgs e)
        {
            SelectUser(txtConvener);
        }

        private void btnChairman_Click(object sender, EventArgs e)
        {
            SelectUser(txtChairman);
        }

        /// <summary>
        /// One user from the host's user picker; the login goes into the box and its Tag.
        /// </summary>
        private void SelectUser(TextBox voTextBox)
        {
            DataSet oDs = null;
            string sErr = string.Empty;
            try
            {
                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                // A FAIL from the picker, a null dataset or a dataset with no table leaves the box
                // unchanged.
                if (oSearch.Get_SelectUsers(ref oDs, ref sErr, true, null) == FAIL || oDs == null || oDs.Tables.Count == 0)
                    return;

                // The first row not marked deleted wins. Example: with rows a (ROW_STATUS "D"), b
                // and c, b is taken. When every row is marked "D", the box keeps its old value.
                foreach (DataRow oRow in oDs.Tables[0].Rows)
                {
                    // The ROW_STATUS test applies only when that column exists, so a picker table
                    // without it gives its first row.
                    if (oDs.Tables[0].Columns.Contains("ROW_STATUS") && oRow["ROW_STATUS"].ToString() == "D")
                        continue;
                    voTextBox.Text = oRow["LOGIN_NAME"].ToString();
                    // The Tag gets the same login, since LoadMOM and the chairperson checks read
                    // the Tag.
                    voTextBox.Tag = voTextBox.Text;
                    break;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "SelectUser", this.Name, "MOM"); }
                catch { }
                sErr = ex.Message;
            }
            if (sErr != "")
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void norStartDateTime_ValueChanged(object sender, EventArgs e)
        {
            // A change to either picker recomputes the duration, so both go through the end-time
            // handler.
            norEndTime_ValueChanged(sender, e);
        }

        /// <summary>
        /// Shows the duration while both times are set and the end is after the start.
        /// </summary>
        private void norEndTime_ValueChanged(object sender, EventArgs e)
        {
            // Only times of day count, and the (int) casts drop seconds. Example: a start of
            // 09:15:40 gives 555, an end of 10:50 gives 650, so the duration is 95 minutes.
            int iMinutes = (int)norEndTime.Value.TimeOfDay.TotalMinutes - (int)norStartDateTime.Value.TimeOfDay.TotalMinutes;
            // 95 minutes becomes 95/60 = 1 and 95%60 = 35, shown as "01:35". An unticked picker,
            // equal times or a span past midnight leave the box empty.
            if (norStartDateTime.Checked && norEndTime.Checked && iMinutes > 0)
                norDiffer.Text = (iMinutes / 60).ToString("00") + ":" + (iMinutes % 60).ToString("00");
            else
                norDiffer.Text = "";
        }

        /// <summary>
        /// The end time must be after the start time (times of day, to the minute). Fills norDiffer
        /// with the duration "hh:mm"; returns FAIL after a message when the times are invalid.
        /// </summary>
        private int ValidateStartAndEndTime()
        {
            // Uses the same minute arithmetic as norEndTime_ValueChanged and ignores the pickers'
            // dates. So 23:00 to 01:00 gives 60 - 1380 = -1320 minutes and fails.
            int iMinutes = (int)norEndTime.Value.TimeOfDay.TotalMinutes - (int)norStartDateTime.Value.TimeOfDay.TotalMinutes;
            if (iMinutes <= 0)
            {
                norDiffer.Text = "";
                MessageBox.Show(oTools.GetMessage("The end time must be later than the start time.", 1200505, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Focus moves to the end picker, since that is the value to correct.
                norEndTime.Focus();
                return FAIL;
            }
            // Example: 14:00 to 15:30 is 90 minutes and is shown as "01:30".
            norDiffer.Text = (iMinutes / 60).ToString("00") + ":" + (iMinutes % 60).ToString("00");
            return SUCCESS;
        }

        /// <summary>
        /// Shows or hides the meeting header above the points.
        /// </summary>
        private void hyperLinkHideHeader_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            splitContainer2.Panel1Collapsed = !splitContainer2.Panel1Collapsed;
        }
        #endregion

        #region Loading a meeting
        /// <summary>
        /// Opens the meeting with the given reference number (already passed through CompileSQL).
        /// Returns SUCCESS, or FAIL after a message when no meeting has that reference.
        /// </summary>
        private int GetMomDetaisls(string vsMOMRefNo)
        {
            string sErr = string.Empty;
            // GetMOMID returns 0 for an unknown reference, and -1 with sErr set when its query
            // throws. Both cases fall into the branch below.
            int iMomId = GetMOMID(vsMOMRefNo, ref sErr);
            if (iMomId < 1)
            {
                // With no error text, the message names the reference. Replace("''", "'") turns
                // paired single quotes back into one, the same change GetMOMID makes before
                // querying.
                if (sErr == "")
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2139") + vsMOMRefNo.Replace("''", "'"), 1200214, true);
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return FAIL;
            }
            // LoadMOM fills the form and its shared fields; the caller decides whether to lock the
            // header.
            LoadMOM(iMomId);
            return SUCCESS;
        }

        /// <summary>
        /// Reloads the meeting named in txtMOMRefNo (after closing it).
        /// </summary>
        private void GetMOMDetailsWithRefNo()
        {
            // An empty box does nothing. The result is not checked because GetMomDetaisls shows
            // its own message on failure.
            if (txtMOMRefNo.Text.Trim() != "")
                GetMomDetaisls(oTools.CompileSQL(txtMOMRefNo.Text.Trim()));
        }

        /// <summary>
        /// Refresh plus the state the other parts read: the board code in txtBoard.Tag and
        /// sCurrentBoard, CREATED_ON in sCreatedDate, the chair/convener flag and the title.
        /// </summary>
        private void LoadMOM(int viMomId)
        {
            iTagMOMId = viMomId;
            // Refresh lists only the login's own action items unless this flag is 1. Opened on its
            // own (not from the workspace) and without "My Own Action Points", every point is listed.
            if (CalledFromWorkspace != 1 && !chkMyOwn.Checked)
                iFromMail_Item_Not_In_WorkSpace = 1;
            // LoadMOM only ever sets that flag to 1 and never clears it, so a later load in the
            // same form instance keeps it at 1.
            Refresh(viMomId);

            // Refresh fills txtBoard, so this copy of the board code into the Tag and
            // sCurrentBoard must come after it.
            txtBoard.Tag = txtBoard.Text.Trim();
            sCurrentBoard = txtBoard.Text.Trim();
            DataTable oDt = null;
            string sErr = string.Empty;
            // Reads CREATED_ON and both stored times of this meeting. When the query fails or
            // finds no row, sCreatedDate and the picker boxes keep their earlier state.
            if (oTools.GetDataParam("SELECT CREATED_ON, START_TIME, END_TIME FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { viMomId }, ref oDt, ref sErr) == SUCCESS && oDt.Rows.Count > 0)
            {
                // A null CREATED_ON leaves sCreatedDate as it was. The en-US culture fixes the "/"
                // separator and the digits, so the text is the same under any machine locale.
                if (oDt.Rows[0]["CREATED_ON"] != DBNull.Value)
                    sCreatedDate = Convert.ToDateTime(oDt.Rows[0]["CREATED_ON"]).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
                // Refresh sets the stored times; Mono's DateTimePicker, unlike Windows', does not tick
                // its box when given a value, and an unticked time is not saved again on Edit.
                norStartDateTime.Checked = oDt.Rows[0]["START_TIME"].ToString() != "";
                // A DBNull time becomes "" through ToString, so a meeting stored without that time
                // shows an unticked picker. The start picker follows the same rule.
                norEndTime.Checked = oDt.Rows[0]["END_TIME"].ToString() != "";
            }
            // Compares the Tags, which hold logins, and ignores case, so "ABC" matches "abc".
            // Either role sets the flag.
            bIsCon_ChairMan = string.Equals(Convert.ToString(txtChairman.Tag), oTools.LoginName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Convert.ToString(txtConvener.Tag), oTools.LoginName, StringComparison.OrdinalIgnoreCase);

            // The title carries the reference number, and the form's Tag gets the same text.
            this.Text = "Minutes Of Meeting - " + txtMOMRefNo.Text;
            Shared.UIOperations.Rename(this.Text, this);
            this.Tag = this.Text;
        }

        /// <summary>
        /// Reloads the points (and header) of the open meeting.
        /// </summary>
        private void FillMOMItems()
        {
            // The id is looked up again from the reference box without a message. When no meeting
            // is saved under that reference, nothing reloads.
            int iMomId = GetCurrentMOMId(false);
            if (iMomId > 0)
                LoadMOM(iMomId);
        }

        /// <summary>
        /// Control states for a meeting that was just opened: the header is read-only until Edit,
        /// and EnableButtons sets the actions by the meeting's status.
        /// </summary>
        private void EnablingDisablingOnSearch()
        {
            // bisEdit false and Save disabled mark the end of edit mode. txtMOMRefNo_KeyDown tests
            // Save before it allows another lookup.
            bisEdit = false;
            btnSave.Enabled = false;
            txtMOMRefNo.ReadOnly = true;
            // Every header input and every reference, board, convener and chairman button goes off
            // here, whatever their state was before.
            cmbMeetingFor.Enabled = false;
            dtpMeetingDate.Enabled = false;
            norStartDateTime.Enabled = false;
            norEndTime.Enabled = false;
            txtSubject.Enabled = false;
            txtVenue.Enabled = false;
            txtDetails.Enabled = false;
            btnMOMRef.Enabled = false;
            btnBoard.Enabled = false;
            btnChairman.Enabled = false;
            btnConvener.Enabled = false;
            btnRemoveBoard.Enabled = false;
            btnRemoveChairman.Enabled = false;
            btnRemoveConvener.Enabled = false;
            // Options, Clear, Close and the Excel export stay usable for any opened meeting.
            btnOptions.Enabled = true;
            btnClear.Enabled = true;
            btnClose.Enabled = true;
            nbiExportToExcel.Enabled = true;
            exportToExcelToolStripMenuItem.Enabled = true;
            // EnableButtons runs after the fixed settings above, so its status-based choices win
            // for the controls it touches. The CIRCULATED check follows it, so EnableButtons
            // cannot turn the comment links back off.
            EnableButtons(oTools.CompileSQL(txtMOMRefNo.Text.Trim()));
            // Attendees comment on circulated minutes; frmAddComments limits what each login writes.
            if (txtStatus.Text == "CIRCULATED")
                nbiAddComments.Enabled = nbiViewComm.Enabled = true;
        }

        /// <summary>
        /// Opens the header inputs of a new meeting.
        /// </summary>
        private void EnableEditables()
        {
            // Unlike EnablingDisablingOnSearch, this does not touch the time pickers or the
            // reference, board, convener and chairman buttons.
            txtMOMRefNo.ReadOnly = false;
            cmbMeetingFor.Enabled = true;
            dtpMeetingDate.Enabled = true;
            txtSubject.Enabled = true;
            txtVenue.Enabled = true;
            txtDetails.Enabled = true;
        }

        /// <summary>
        /// Nothing in the system reads a list of recently used meetings and no table holds one, so
        /// saving a meeting records nothing here.
        /// </summary>
        private void SaveAndUpdate_RecentList(int viMomId)
        {
        }
        #endregion

        #region Data helpers
        /// <summary>
        /// MOM_ID of the meeting with this reference number (given through CompileSQL). 0 when there
        /// is none, -1 on failure with rsErr set.
        /// </summary>
        private int GetMOMID(string vsMOMRefNo, ref string rsErr)
        {
            try
            {
                // Paired single quotes are turned back into one because the value is bound as
                // parameter @p0, which takes the plain text. A null reference is treated as "".
                object oId = oTools.GetScalarParam("SELECT MOM_ID FROM MOM_MASTER WHERE MOM_REF_NO = @p0", new object[] { (vsMOMRefNo ?? "").Replace("''", "'") });
                // No row gives null and returns 0; otherwise the scalar is converted to the id.
                return oId == null ? 0 : Convert.ToInt32(oId);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "GetMOMID", this.Name, "MOM"); }
                catch { }
                rsErr = ex.Message;
                // FAIL (-1) keeps a failure apart from "not found" (0). Callers that test for a
                // value below 1 treat both alike.
                return FAIL;
            }
        }

        /// <summary>
        /// The highest MOM_ID used so far, in roDs.Tables[0].Rows[0]["MOM_ID"] (empty when there is
        /// none). Deleted meetings count too: their points stay behind under their id.
        /// </summary>
        private int GetMOMID(ref DataSet roDs, ref string rsErr)
        {
            DataTable oDt = null;
            // UNION ALL joins the live and deleted masters. Example: with live ids up to 40 and a
            // deleted 42, MAX gives 42.
            if (oTools.GetDataParam("SELECT MAX(MOM_ID) AS MOM_ID FROM (SELECT MOM_ID FROM MOM_MASTER UNION ALL SELECT MOM_ID FROM MOM_MASTER_DEL) A", new object[0], ref oDt, ref rsErr) != SUCCESS)
                return FAIL;
            // roDs is replaced by a new DataSet holding only this one-row table. When both tables
            // are empty, MAX yields DBNull in that row.
            roDs = new DataSet();
            roDs.Tables.Add(oDt);
            return SUCCESS;
        }

        /// <summary>
        /// BOARD_CODE of a meeting ("" when it has none).
        /// </summary>
        private int GetMOMBoard(int viMomId, ref string rsBoardCode, ref string rsErr)
        {
            try
            {
                // Convert.ToString gives "" both for no row (null) and for a DBNull BOARD_CODE, so
                // a meeting without a board returns SUCCESS with an empty code.
                rsBoardCode = Convert.ToString(oTools.GetScalarParam("SELECT BOARD_CODE FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { viMomId }));
                return SUCCESS;
            }
            catch (Exception ex)
            {
                // The failure is not logged here; only rsErr carries it back.
                rsErr = ex.Message;
                return FAIL;
            }
        }

        /// <summary>
        /// The board's convener in roDs.Tables[0] column CONVENOR. Without a board, the convener
        /// stored on the open meeting. The code may come through CompileSQL.
        /// </summary>
        private int GetConvener(string vsBoard, ref DataSet roDs, ref string rsErr)
        {
            // The board table names the column CONVENOR and the meeting table CONVENER. The second
            // is aliased to the first, so callers always read CONVENOR.
            return GetBoardPerson("CONVENOR", "CONVENER", vsBoard, ref roDs, ref rsErr);
        }

        /// <summary>
        /// The board's chairman in roDs.Tables[0] column CHAIRMAN; as GetConvener.
        /// </summary>
        private int GetChairman(string vsBoard, ref DataSet roDs, ref string rsErr)
        {
            return GetBoardPerson("CHAIRMAN", "CHAIRMAN", vsBoard, ref roDs, ref rsErr);
        }

        private int GetBoardPerson(string vsBoardColumn, string vsMOMColumn, string vsBoard, ref DataSet roDs, ref string rsErr)
        {
            DataTable oDt = null;
            // Paired quotes are turned back into one for parameter binding, and a blank or
            // whitespace-only code counts as no board.
            string sBoard = (vsBoard ?? "").Replace("''", "'").Trim();
            int iRetVal;
            // Only column names are joined into the SQL, and they come from the two callers'
            // literals; the code and the meeting id are parameters. Without a board, the person
            // stored on the meeting whose id GetCurrentMOMId(false) gives is read instead.
            if (sBoard != "")
                iRetVal = oTools.GetDataParam("SELECT " + vsBoardColumn + " FROM BOARD_MSTR WHERE BOARD_CODE = @p0", new object[] { sBoard }, ref oDt, ref rsErr);
            else
                iRetVal = oTools.GetDataParam("SELECT " + vsMOMColumn + " AS " + vsBoardColumn + " FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { GetCurrentMOMId(false) }, ref oDt, ref rsErr);
            // On FAIL, roDs is left as the caller passed it.
            if (iRetVal != SUCCESS)
                return FAIL;
            // The table is wrapped in a new DataSet so callers read Tables[0] in both branches.
            roDs = new DataSet();
            roDs.Tables.Add(oDt);
            return SUCCESS;
        }

        /// <summary>
        /// The main document of a DCN/DCR: the same lookup as the board search's.
        /// </summary>
        private int GetMainDocumentFromChangeManagement(int viObjectId, ECHANGE_OBJECT_TYPE veObjectType)
        {
            // The enum passes through its int value, so both enum types must give each member the
            // same number. The using block disposes the temporary search form after the lookup.
            using (frmBoardSearch oBoardSearch = new frmBoardSearch(ref oTools))
                return oBoardSearch.GetMainDocumentFromChangeManagement(viObjectId, (frmBoardSearch.ECHANGE_OBJECT_TYPE)(int)veObjectType);
        }

        /// <summary>
        /// MOM_ID of the meeting in txtMOMRefNo; 0 when none is saved under it (with a message when
        /// vbShowMsg).
        /// </summary>
        private int GetCurrentMOMId(bool vbShowMsg)
        {
            string sErr = string.Empty;
            // An empty box gives 0 without a query.
            int iMomId = txtMOMRefNo.Text.Trim() == "" ? 0 : GetMOMID(oTools.CompileSQL(txtMOMRefNo.Text.Trim()), ref sErr);
            // The message is the lookup's error when there was one, otherwise message M_38.
            if (iMomId < 1 && vbShowMsg)
                MessageBox.Show(sErr != "" ? sErr : oTools.GetMessage(WMsg.MsgManager.GetMessage("M_38"), 1200209, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // -1 from a failed lookup becomes 0, so callers see only 0 or a real id.
            return iMomId < 1 ? 0 : iMomId;
        }

        /// <summary>
        /// The point selected in the points grid, or null after a message when none is.
        /// </summary>
        private DataRow GetSelectedItem()
        {
            // FocusedView can be a detail view when the grid has levels. The as-cast gives null
            // for a view that is not a GridView, and that case gets the message.
            GridView oView = gridMOM.FocusedView as GridView;
            if (oView == null || oView.SelectedRowsCount <= 0)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3266"), 1200456, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            // Only the first selected row is used. MainView_MouseDown leaves a single row selected
            // on right click, so this is the clicked row.
            return oView.GetDataRow(oView.GetSelectedRows()[0]);
        }

        /// <summary>
        /// An Information point has no action to close or hold: the message is shown and true returned.
        /// </summary>
        private bool IsInformation(DataRow voRow, string vsMsgKey)
        {
            // Case is ignored, so "Information" and "INFORMATION" both match. Any other type
            // returns false with no message.
            if (voRow["ITEM_TYPE"].ToString().ToUpper() != "INFORMATION")
                return false;
            // The caller picks the message key, for example M_1090 from the hold action and M_1089
            // from the close action.
            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage(vsMsgKey), 1200456, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        private string GetLayoutFile(string vsName)
        {
            // Layout files sit in a Cache folder under the user's local application data path.
            string sFolder = Path.Combine(oTools.LocalUserAppDataPath, "Cache");
            // CreateDirectory does nothing when the folder already exists, so calling it on every
            // lookup ensures the save and restore calls find the folder.
            Directory.CreateDirectory(sFolder);
            return Path.Combine(sFolder, vsName);
        }
        #endregion

        #region Meeting actions
        private void mnuAttach_Click(object sender, EventArgs e)
        {
            try
            {
                // GetCurrentMOMId(true) shows its own message when no meeting is saved under the
                // reference, so this handler only returns.
                int iMomId = GetCurrentMOMId(true);
                if (iMomId > 0)
                    new frmMomAttachments(ref oTools, iMomId).ShowDialog();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "mnuAttach_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// The link only triggers SendMailOnApprovalRequest.
        /// </summary>
        private void nbiSendForApproval_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SendMailOnApprovalRequest();
        }

        private void nbiAddComments_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowComments("ADD");
        }

        private void nbiViewComm_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            ShowComments("VIEW");
        }

        /// <summary>
        /// The attendees' circulation comments; "VIEW" is read-only.
        /// </summary>
        private void ShowComments(string vsPurpose)
        {
            try
            {
                // vsPurpose, "ADD" or "VIEW", passes straight to frmAddComments with the meeting
                // id.
                int iMomId = GetCurrentMOMId(true);
                if (iMomId > 0)
                    new frmAddComments(ref oTools, iMomId, vsPurpose).ShowDialog();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "ShowComments", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// The chairperson enters or edits the comment on the minutes. It is kept in the chairman's
        /// MOM_MUSTER.COMMENTS and mailed to the convener.
        /// </summary>
        private void nbiAddChairComment_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iRows = 0;
            string sErr = string.Empty;
            // The chairman is read from the Tag, which holds a login, before the try, so the
            // check, the read and the write all use the same value.
            string sChairman = Convert.ToString(txtChairman.Tag).Trim();
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;
                // Case is ignored. A meeting without a chairman has an empty Tag, which does not
                // match a non-empty login, so the user gets the refusal.
                if (!string.Equals(sChairman, oTools.LoginName, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(oTools.GetMessage("Only the chairperson of the meeting can add the chairperson's comment.", 1200506, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The stored comment is loaded so the dialog edits it; no row or a DBNull COMMENTS
                // gives "".
                sChairmaanComment = Convert.ToString(oTools.GetScalarParam("SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID = @p0 AND LOGIN_NAME = @p1", new object[] { iMomId, sChairman }));
                frmActionTaken oComment = new frmActionTaken(ref oTools);
                oComment.ReferenceNumber = txtMOMRefNo.Text.Trim();
                oComment.Action = sChairmaanComment;
                oComment.Purpose = "Add Chairperson Comment";
                // Cancelling the dialog saves nothing and sends no mail.
                if (oComment.ShowDialog() != DialogResult.OK)
                    return;
                sActionTaken = oComment.Action;

                // The update runs first; iRows then tells whether the chairman already had a
                // MOM_MUSTER row for this meeting.
                if (oTools.ExecuteParam("UPDATE MOM_MUSTER SET COMMENTS = @p0 WHERE MOM_ID = @p1 AND LOGIN_NAME = @p2", new object[] { sActionTaken, iMomId, sChairman }, ref iRows, ref sErr) != SUCCESS)
                    throw new Exception(sErr);
                // When no row was updated, one is inserted with the comment and the fixed values
                // 0, 1 and 0 for USER_TYPE, STATUS and IS_ADDED_FROM_BOARD.
                if (iRows == 0 && oTools.ExecuteParam("INSERT INTO MOM_MUSTER (MOM_ID, LOGIN_NAME, USER_TYPE, STATUS, IS_ADDED_FROM_BOARD, COMMENTS) VALUES (@p0, @p1, 0, 1, 0, @p2)", new object[] { iMomId, sChairman, sActionTaken }, ref iRows, ref sErr) != SUCCESS)
                    throw new Exception(sErr);

                // The mail goes out only after the comment was written. An error in either write
                // is thrown with sErr and shown by the catch below.
                SendMailOnChairmanComment(iMomId, txtMOMRefNo.Text.Trim());
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiAddChairComment_LinkClicked", this.Name, "MOM"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the chairperson's comment read-only.
        /// </summary>
        private void nbiChairComment_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;
                frmActionTaken oComment = new frmActionTaken(ref oTools);
                oComment.ReferenceNumber = txtMOMRefNo.Text.Trim();
                // Any user can view the comment once a meeting is saved. The chairman comes from
                // the Tag again, and a missing row shows an empty comment.
                oComment.Action = Convert.ToString(oTools.GetScalarParam("SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID = @p0 AND LOGIN_NAME = @p1", new object[] { iMomId, Convert.ToString(txtChairman.Tag).Trim() }));
                oComment.Purpose = "View Chairperson Comment";
                oComment.ShowDialog();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiChairComment_LinkClicked", this.Name, "MOM"); }
                catch { }
            }
        }

        private void exportToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Null sender and args are passed; the link handler does not read them.
            nbiExportToExcel_LinkClicked(null, null);
        }

        /// <summary>
        /// Exports the points grid to an .xls file named after the reference number.
        /// </summary>
        private void nbiExportToExcel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                // The file is named from the reference text. Any sErr that ExportToExcel returns
                // is not shown here.
                if (GetCurrentMOMId(true) > 0)
                    ExportToExcel(txtMOMRefNo.Text.Trim(), ref sErr);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiExportToExcel_LinkClicked", this.Name, "MOM"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The report of the minutes is their export (the report group is hidden).
        /// </summary>
        private void nbiMOMReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            nbiExportToExcel_LinkClicked(sender, e);
        }
        #endregion

        #region Points: add, import, item actions
        /// <summary>
        /// Adds a point to the open meeting in the point editor, under the next free ITEM_ID.
        /// </summary>
        private void itemDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;
                // GetNextItemId writes the new point's id into the iNewItem_ID field. A result
                // below 1 stops with its error text.
                if (new MOMTools(ref oTools).GetNextItemId(ref iNewItem_ID, ref sErr) < 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // iTagMOMId and sCurrentBoard are set before ShowItemsAdd for the new point. A
                // failed board lookup is ignored and leaves sCurrentBoard as it was.
                iTagMOMId = iMomId;
                GetMOMBoard(iMomId, ref sCurrentBoard, ref sErr);
                ShowItemsAdd();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "itemDetailsToolStripMenuItem_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            itemDetailsToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Carries the open points of the previous released meeting (same object and board) over.
        /// </summary>
        private void mnuPrevious_Click(object sender, EventArgs e)
        {
            int iObjectId = 0;
            string sBoard = string.Empty;
            string sErr = string.Empty;
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;
                // The board is read from the stored meeting, not from txtBoard. The object id
                // comes from txtRef.Tag and is 0 when the Tag is not a number.
                GetMOMBoard(iMomId, ref sBoard, ref sErr);
                int.TryParse(Convert.ToString(txtRef.Tag), out iObjectId);

                frmImportFromPreviousMOM oPrevious = new frmImportFromPreviousMOM(ref oTools, iObjectId, sBoard, iMomId);
                // The dialog's FillGrid event reloads this meeting through FillMOMItems.
                oPrevious.FillGrid += delegate { FillMOMItems(); };
                oPrevious.ShowDialog();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "mnuPrevious_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Imports points from an Excel sheet with column mapping.
        /// </summary>
        private void mnuExcel_Click(object sender, EventArgs e)
        {
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;
                frmImportFromExcel oExcel = new frmImportFromExcel(iMomId, ref oTools);
                // As in mnuPrevious_Click, the dialog's FillGrid event reloads this meeting.
                oExcel.FillGrid += delegate { FillMOMItems(); };
                oExcel.ShowDialog();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "mnuExcel_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nbiActionItem_LinkClicked(null, null);
        }

        /// <summary>
        /// Imports points of another meeting: the rows frmImportActionItems returns become new points
        /// of this meeting (new ITEM_IDs, open) with their actionees; the source items ticked for
        /// closing are then closed by CloseActionItems.
        /// </summary>
        private void nbiActionItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iItemId = 0;
            int iRows = 0;
            string sErr = string.Empty;
            string sNow = string.Empty;
            DataSet oDsDetails = new DataSet();
            DataSet oDsActionee = new DataSet();
            try
            {
                int iMomId = GetCurrentMOMId(true);
                if (iMomId < 1)
                    return;

                // After the dialog closes, its result is read from opDsActionDetails and
                // opDsActionee, replacing the empty sets passed in.
                frmImportActionItems oImport = new frmImportActionItems(ref oTools, ref oDsDetails, ref oDsActionee);
                oImport.ShowDialog();
                oDsDetails = oImport.opDsActionDetails;
                oDsActionee = oImport.opDsActionee;
                // A null set, no table or no rows means nothing was chosen, and the handler ends
                // without a message.
                if (oDsDetails == null || oDsDetails.Tables.Count == 0 || oDsDetails.Tables[0].Rows.Count == 0)
                    return;

                // The first free ITEM_ID and the time from GetDate are fetched once before the
                // transaction. A failure of either throws with sErr.
                if (new MOMTools(ref oTools).GetNextItemId(ref iItemId, ref sErr) < 1 || oTools.GetDate(ref sNow, ref sErr) != SUCCESS)
                    throw new Exception(sErr);

                // Clone copies the actionee table's columns but no rows. The copy collects only
                // actionees that were actually inserted.
                DataTable oDtActionees = oDsActionee.Tables[0].Clone();
                oDtActionees.TableName = "ACTIONEES";

                // All inserts run between DBTransaction "B" and "C". Any exception inside calls
                // "R" and is rethrown to the outer catch, which logs and shows it.
                if (oTools.DBTransaction("B", ref sErr) != SUCCESS)
                    throw new Exception(sErr);
                try
                {
                    foreach (DataRow oRow in oDsDetails.Tables[0].Rows)
                    {
                        // Each new point gets STATUS 0, the import time and the current login; its
                        // other fields come from the source row.
                        if (oTools.ExecuteParam("INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, ACTION_TYPE_ID, REMARKS, STATUS, ITEM_HEADER, ACT_REQ, ACTION_RULE, CREATED_ON, CREATED_BY) " +
                            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0, @p7, @p8, @p9, @p10, @p11)",
                            new object[] { iMomId, iItemId, oRow["ITEM_TYPE"], oRow["ITEM_DESCRIPTION"], oRow["COMP_DATE"], oRow["ACTION_TYPE_ID"], oRow["REMARKS"],
                                oRow["ITEM_HEADER"], oRow["ACT_REQ"], oRow["ACTION_RULE"], Convert.ToDateTime(sNow), oTools.LoginName }, ref iRows, ref sErr) != SUCCESS)
                            throw new Exception(sErr);

                        // Actionees are matched on the source row's ITEM_ID, not the new one.
                        // Example: source item 7 imported as 120 takes the actionees listed under
                        // 7.
                        foreach (DataRow oActionee in oDsActionee.Tables[0].Select("ITEM_ID = " + oRow["ITEM_ID"]))
                        {
                            // Blank logins are neither inserted nor carried into oDtActionees.
                            if (oActionee["LOGIN_NAME"].ToString().Trim() == "")
                                continue;
                            if (oTools.ExecuteParam("INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, @p2, 0)",
                                new object[] { iMomId, iItemId, oActionee["LOGIN_NAME"].ToString().Trim() }, ref iRows, ref sErr) != SUCCESS)
                                throw new Exception(sErr);
                            // The copied row keeps its source ITEM_ID, so the closing step sees
                            // source ids in both of its tables.
                            oDtActionees.ImportRow(oActionee);
                        }
                        // Ids are consecutive from the first free one: three rows starting at 120
                        // become 120, 121 and 122.
                        iItemId++;
                    }
                    oTools.DBTransaction("C", ref sErr);
                }
                catch
                {
                    oTools.DBTransaction("R", ref sErr);
                    throw;
                }

                DataSet oDsClose = new DataSet();
                // The details table is copied because a DataTable can belong to only one DataSet.
                // oDtActionees belongs to none yet, so it is added as it is.
                oDsClose.Tables.Add(oDsDetails.Tables[0].Copy());
                oDsClose.Tables.Add(oDtActionees);
                CloseActionItems(oDsClose);

                // The reload comes last, after closing, so the grid shows the final state.
                FillMOMItems();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiActionItem_LinkClicked", this.Name, "MOM"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void HoldtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            nbiHold_LinkClicked(null, null);
        }

        /// <summary>
        /// Puts the selected action item on hold, or resumes it when it is held (STATUS 2).
        /// </summary>
        private void nbiHold_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iStatus = 0;
            try
            {
                DataRow oRow = GetSelectedItem();
                if (oRow == null || IsInformation(oRow, "M_1090"))
                    return;
                // A STATUS that does not parse goes to Hold_link as 0. The current status is what
                // lets Hold_link choose between hold and resume.
                int.TryParse(oRow["STATUS"].ToString(), out iStatus);
                // The grid reloads only when Hold_link reports a positive result.
                if (new MOMTools(ref oTools).Hold_link(Convert.ToInt32(oRow["ITEM_ID"]), Convert.ToInt32(oRow["MOM_ID"]), iStatus, txtMOMRefNo.Text.Trim()) > 0)
                    FillMOMItems();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiHold_LinkClicked", this.Name, "MOM"); }
                catch { }
            }
        }

        private void UpdateActionItemtoolStripMenu_Click(object sender, EventArgs e)
        {
            nbiUpdateActionItem_LinkClicked(null, null);
        }

        /// <summary>
        /// Records the action taken on the selected item (as actionee, or as convener), through
        /// MOMTools as the workspace does.
        /// </summary>
        private void nbiUpdateActionItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                DataRow oRow = GetSelectedItem();
                if (oRow == null)
                    return;
                // The error text is shown on failure, and the grid reloads either way.
                if (new MOMTools(ref oTools).UpdateActionItem(Convert.ToInt32(oRow["ITEM_ID"]), Convert.ToInt32(oRow["MOM_ID"]), txtMOMRefNo.Text.Trim(), ref sErr) != SUCCESS)
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                FillMOMItems();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiUpdateActionItem_LinkClicked", this.Name, "MOM"); }
                catch { }
            }
        }

        private void attachmentsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            nbiActionItemAttachment_LinkClicked(null, null);
        }

        /// <summary>
        /// Files attached to the selected item; a closed item (STATUS 1) is read-only.
        /// </summary>
        private void nbiActionItemAttachment_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            int iStatus = 0;
            try
            {
                DataRow oRow = GetSelectedItem();
                if (oRow == null)
                    return;
                // The item's STATUS goes to the dialog's constructor. The reload afterwards brings
                // any attachment change into the grid.
                int.TryParse(oRow["STATUS"].ToString(), out iStatus);
                frmActionItemAttachments oAttachments = new frmActionItemAttachments(ref oTools, iStatus);
                oAttachments.MOM_ID = Convert.ToInt32(oRow["MOM_ID"]);
                oAttachments.ItemId = Convert.ToInt32(oRow["ITEM_ID"]);
                oAttachments.ShowDialog();
                FillMOMItems();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "nbiActionItemAttachment_LinkClicked", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Closes the selected action item with the user's pending workflow step (flag 1 when there is
        /// none), as frmUpdateActionItem does.
        /// </summary>
        private void mnuCloseItem_Click(object sender, EventArgs e)
        {
            int iRunId = 0;
            int iRoutingId = 0;
            int iRoutingSubId = 0;
            string sErr = string.Empty;
            try
            {
                DataRow oRow = GetSelectedItem();
                if (oRow == null || IsInformation(oRow, "M_1089"))
                    return;
                int iItemId = Convert.ToInt32(oRow["ITEM_ID"]);
                // Fills the run, routing and sub-routing ids for this item under "MOM".
                int iRetVal = new Workflow.cWorkFlow(ref oTools).GetRunId_RoutingId_RoutingsubId(iItemId, "MOM", ref iRoutingId, ref iRoutingSubId, ref iRunId, ref sErr);
                // The last argument is 1 when the lookup failed or found no routing (id below 1),
                // otherwise -1. Example: routing 0 gives 1, routing 5 with SUCCESS gives -1.
                new MOMTools(ref oTools).CloseActionItem(Convert.ToInt32(oRow["MOM_ID"]), iItemId, iRoutingId, iRoutingSubId, iRunId, (iRetVal != SUCCESS || iRoutingId < 1) ? 1 : -1);
                FillMOMItems();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "mnuCloseItem_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// These forward with their own sender and args, so each action has a single handler behind
        /// all its menu entries.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            mnuDeleteItem_Click(sender, e);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            mnuEscal_Click(sender, e);
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            mnuEdit_Click(sender, e);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            mnuCloseItem_Click(sender, e);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            viewToolStripMenuItem_Click(sender, e);
        }
        #endregion

        #region Grids and context menus
        /// <summary>
        /// Right click on a grid: the point under the mouse is selected and the grid's menu shown
        /// there (gridMOM shows cmuActItem itself through its ContextMenuStrip).
        /// </summary>
        private void oGV_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                    return;
                // The handler casts its sender to a GridControl, so it must be attached to grid
                // controls only; a failed cast ends in the log.
                DevExpress.XtraGrid.GridControl oGrid = (DevExpress.XtraGrid.GridControl)sender;
                // MainView_MouseDown is called directly, with the focused view as sender, so the
                // row under the mouse is focused and selected before the menu appears.
                MainView_MouseDown(oGrid.FocusedView, e);
                // gridMOM gets cmuActItem, and any other grid gets mnuDetails.
                ContextMenuStrip oMenu = oGrid == gridMOM ? cmuActItem : mnuDetails;
                // A grid whose ContextMenuStrip is already this menu shows it by itself, so
                // showing it here as well would open it twice.
                if (oGrid.ContextMenuStrip != oMenu)
                    oMenu.Show(oGrid, e.Location);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "oGV_MouseUp", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// A right click focuses the row under the mouse, so the menu acts on it.
        /// </summary>
        private void MainView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView oView = sender as GridView;
            if (oView == null || e.Button != MouseButtons.Right)
                return;
            // CalcHitInfo gives a negative or invalid handle for headers, group rows and empty
            // space, so only a data row (handle 0 or above) is focused.
            int iRowHandle = oView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y)).RowHandle;
            if (iRowHandle >= 0)
            {
                oView.FocusedRowHandle = iRowHandle;
                // Clearing first leaves exactly one selected row, the one GetSelectedItem reads at
                // index 0.
                oView.ClearSelection();
                oView.SelectRow(iRowHandle);
            }
        }

        /// <summary>
        /// Detail views of the item levels get the same right-click selection as the main view.
        /// </summary>
        private void grdActioItems_ViewRegistered(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            // Detail views are created as master rows expand, so the handler is attached each time
            // one registers. A view that is not a GridView is skipped.
            GridView oView = e.View as GridView;
            if (oView != null)
                oView.MouseDown += new MouseEventHandler(MainView_MouseDown);
        }

        /// <summary>
        /// A click on a point's text opens the point.
        /// </summary>
        private void oGV_Click(object sender, EventArgs e)
        {
            DisplayItemDetails();
        }

        private void rpoMemo_MouseDown(object sender, MouseEventArgs e)
        {
            // The memo editor sits inside a cell, so the menu opens at the screen cursor position
            // rather than at control coordinates.
            if (e.Button == MouseButtons.Right)
                mnuDetails.Show(Cursor.Position);
        }

        /// <summary>
        /// No meeting, no menu; without a selected point the point actions are off.
        /// </summary>
        private void cmuActItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no reference number the menu does not open at all.
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    e.Cancel = true;
                    return;
                }
                // Escalation is turned off when the form was opened by an object or from the
                // workspace.
                if (this.CalledByObject == 1 || this.CalledFromWorkspace == 1)
                    EscalationtoolStripMenuItem.Enabled = false;
                // The cast requires the focused view to be a GridView. If it fails, the exception
                // goes to the log and the menu opens with its items as they were.
                if (!(((GridView)gridMOM.FocusedView).SelectedRowsCount > 0))
                {
                    // With no selected point, every point action goes off. With a selected point,
                    // only View is switched on here; the other items keep their current state.
                    deleteToolStripMenuItem.Enabled = false;
                    modifyToolStripMenuItem.Enabled = false;
                    EscalationtoolStripMenuItem.Enabled = false;
                    UpdateActionItemtoolStripMenu.Enabled = false;
                    attachmentsToolStripMenuItem1.Enabled = false;
                    HoldtoolStripMenuItem.Enabled = false;
                    ClosetoolStripMenuItem.Enabled = false;
                    ViewToolStripItem.Enabled = false;
                }
                else
                    ViewToolStripItem.Enabled = true;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "cmuActItem_Opening", this.Name, "MOM"); }
                catch { }
            }
        }
        #endregion

        #region View and window buttons
        /// <summary>
        /// Keeps the current layout of the points grid as the user's view.
        /// </summary>
        private void tsmCustomViews_Click(object sender, EventArgs e)
        {
            try
            {
                // frmMOM_Load applies this file the next time the form opens.
                gridView1.SaveLayoutToXml(GetLayoutFile("CurrentMOMView.xml"));
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "tsmCustomViews_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Back to the designed layout; the user's view is dropped.
        /// </summary>
        private void tsmNormal_Click(object sender, EventArgs e)
        {
            try
            {
                // frmMOM_Load saved the designed layout. If that file is missing, the grid keeps
                // its current layout, but the saved view is still removed.
                if (File.Exists(GetLayoutFile("NormalMOMView.xml")))
                    gridView1.RestoreLayoutFromXml(GetLayoutFile("NormalMOMView.xml"));
                // File.Delete does not throw when the file is absent, so this also works when no
                // view was saved.
                File.Delete(GetLayoutFile("CurrentMOMView.xml"));
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "tsmNormal_Click", this.Name, "MOM"); }
                catch { }
            }
        }

        private void tsmChooseColumns_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the column chooser of the points grid; any exception is dropped without
                // logging.
                gridView1.ColumnsCustomization();
            }
            catch
            {
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            // Maximized goes to Normal; any other state, Minimized included, goes to Maximized.
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }
        #endregion
    }
}
