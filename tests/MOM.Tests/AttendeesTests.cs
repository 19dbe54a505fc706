/*
 * Each test seeds a fresh MOM of board BRD1, with convener JSMITH and chairman MBROWN, straight
 * into the database through NewMom. It then opens frmMOM on that MOM as one login through OpenMom
 * and drives the form's event handlers in the order a user would. After that it reads the stored
 * rows back and compares them, flattened into one string, with the expected values. SelectPoint
 * picks the point that point-level handlers act on, and Click makes one attendee row the focused
 * and only selected row. Each dialog's steps appear just ahead of the frmMOM handler that opens
 * that dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace MOM.Tests
{
    /// <summary>
    /// Attendees, circulation comments, chairperson comment, escalations, hold and action taken,
    /// each through frmMOM's handlers on a MOM of board BRD1 (convener JSMITH, chairman MBROWN).
    /// </summary>
    public class AttendeesTests
    {
        /// <summary>
        /// Shared by all tests in the class; each Ref call increments it, so two references built
        /// in the same run never share their serial part.
        /// </summary>
        private static int iSerial;

        /// <summary>
        /// A MOM of BRD1 with the board's default attendees (absent) and one point of the given
        /// type (1 action item, 0 information) for the actionees; returns MOM_ID, sets riItemId.
        /// </summary>
        private static int NewMom(Shared.Tools oTools, string sRef, int iItemType, out int riItemId, params string[] asActionees)
        {
            int iRows = 0;
            string sErr = "";
            int iMomId = UI.NextMOMId(oTools);
            // The new point's ITEM_ID is one above the largest in MOM_DETAILS, and 1 when the
            // table is empty. For example, a table whose largest ITEM_ID is 41 gives 42.
            riItemId = Convert.ToInt32(oTools.GetScalarParam("SELECT COALESCE(MAX(ITEM_ID), 0) + 1 FROM MOM_DETAILS", new object[0]));
            // The MOM starts uncirculated (IS_CIRCULATED 0) with status 0. The convener and
            // chairman stored here decide which logins the refusal tests expect to be let through.
            UI.Exec(oTools, "INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_ID, OBJECT_REVNO, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, MEETING_DATE, STATUS, VENUE, CONVENER, CHAIRMAN, START_TIME, END_TIME, DURATION, IS_CIRCULATED) " +
                "VALUES (@p0, @p1, 0, 0, 'OTHERS', 'BRD1', now(), 'Subject', 'JSMITH', current_date, 0, 'Room 1', 'JSMITH', 'MBROWN', '', '', '', 0)", iMomId, sRef);
            // Copies BRD1's default users into the muster with STATUS 0, that is, absent. The
            // first test's expected string shows these to be AKUMAR, JSMITH, LCHEN and MBROWN, all
            // with USER_TYPE 0.
            UI.Exec(oTools, "INSERT INTO MOM_MUSTER (MOM_ID, LOGIN_NAME, USER_TYPE, STATUS, IS_ADDED_FROM_BOARD, COMMENTS) SELECT @p0, LOGIN_NAME, USER_TYPE, 0, 1, '' FROM BOARD_DEFAULT_USERS WHERE BOARD_CODE = 'BRD1'", iMomId);
            // The item's type comes from iItemType: 1 makes an action item, 0 an information item.
            // Its STATUS starts at 0, which the hold and refusal tests later check against.
            UI.Exec(oTools, "INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, STATUS, ITEM_HEADER, ACT_REQ, ACTION_RULE, CREATED_ON, CREATED_BY) " +
                "VALUES (@p0, @p1, @p2, 'Point', '2024-04-01', 0, '1', 'Do it', 0, '2024-03-01', 'JSMITH')", iMomId, riItemId, iItemType);
            // One actionee row per name with STATUS 0. With no names given, the point has no
            // actionees.
            foreach (string sActionee in asActionees)
                UI.Exec(oTools, "INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, @p2, 0)", iMomId, riItemId, sActionee);
            return iMomId;
        }

        /// <summary>frmMOM as the shell opens it, with the MOM typed in the reference box and Enter.</summary>
        private static frmMOM OpenMom(Shared.Tools oTools, string sRef)
        {
            frmMOM oMom = new frmMOM(ref oTools);
            // Show raises the form's Load before the reference is typed. The key handler then
            // finds the form already set up.
            oMom.Show();
            UI.Get<TextBox>(oMom, "txtMOMRefNo").Text = sRef;
            // The Enter key on the reference box is what loads the MOM into the form. Without it
            // the form stays empty.
            UI.Call(oMom, "txtMOMRefNo_KeyDown", null, new KeyEventArgs(Keys.Return));
            return oMom;
        }

        /// <summary>Selects the point in the points grid's innermost level, as a click on it does.</summary>
        private static void SelectPoint(frmMOM oMom, int iItemId)
        {
            DevExpress.XtraGrid.GridControl oGrid = UI.Get<DevExpress.XtraGrid.GridControl>(oMom, "gridMOM");
            GridView oView = (GridView)oGrid.MainView;
            GridView oDetail;
            // Steps from the main view into each nested DetailView in turn, so the point is looked
            // up in the deepest level shown.
            while ((oDetail = UI.Get<GridView>(oView, "DetailView")) != null)
                oView = oDetail;
            // First throws InvalidOperationException when no row of that view has the item, so a
            // point that was not loaded fails the test here.
            int iRow = Enumerable.Range(0, oView.RowCount).First(i => Convert.ToInt32(oView.GetDataRow(i)["ITEM_ID"]) == iItemId);
            // The selection is cleared first, so the handlers see this point alone and no point
            // left selected from an earlier step.
            oView.ClearSelection();
            oView.SelectRow(iRow);
            UI.Call(oGrid, "ViewFocused", oView);
        }

        /// <summary>Focuses and selects the row of the login alone, as a click on it does.</summary>
        private static void Click(TreeList oTree, string sLogin)
        {
            // Every row is deselected first. With multi-select on, an earlier Click would
            // otherwise leave its row selected beside the new one.
            foreach (TreeListNode oNode in oTree.Nodes)
                oNode.Selected = false;
            // Trim lets a LOGIN_NAME stored with trailing blanks still match. First throws when
            // the login is not in the list.
            TreeListNode oRow = oTree.Nodes.First(n => n["LOGIN_NAME"].ToString().Trim() == sLogin);
            oTree.FocusedNode = oRow;
            oRow.Selected = true;
        }

        private static string Ref(string sArea)
        {
            // Joins the area, the serial and the last five digits of the clock ticks. For example,
            // the third call in a run at Ticks ending 12345 gives "T-ATT-J15-3-12345", so reruns
            // against the same database seldom reuse a reference.
            return "T-ATT-" + sArea + "-" + (++iSerial) + "-" + DateTime.Now.Ticks % 100000;
        }

        [Fact]
        public void AttendeesAddedThroughThePickerAndMarkedPresentAreSaved()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId;
            string sRef = Ref("J15");
            int iMomId = NewMom(oTools, sRef, 1, out iItemId, "AKUMAR");
            // Stays null unless the second attendees dialog runs, so the final comparison fails if
            // that dialog never opened.
            string sShown = null;
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                UI.On<frmAttendees>(f =>
                {
                    // Two invitees through the picker; the picker's rows come in as present.
                    UI.Pick(r => "PNOVAK,TNOMAIL".Contains(r["LOGIN_NAME"].ToString()));
                    UI.Call(f, "btnInvitees_Click", null, EventArgs.Empty);
                    // TNOMAIL was absent after all; AKUMAR, a permanent member, was present.
                    TreeList oInvitees = UI.Get<TreeList>(f, "xtlInvitees");
                    Click(oInvitees, "TNOMAIL");
                    // Called with a null sender, so the handler has to work from the focused and
                    // selected row Click has just set. The same holds for the permanent list's
                    // handler below.
                    UI.Call(f, "ricInvitees_CheckStateChanged", null, EventArgs.Empty);
                    TreeList oPermanent = UI.Get<TreeList>(f, "xtlPermanent");
                    Click(oPermanent, "AKUMAR");
                    UI.Call(f, "ricPermanant_CheckStateChanged", null, EventArgs.Empty);
                    UI.Call(f, "btnUpdate_Click", null, EventArgs.Empty);
                });
                // The first open adds and marks the attendees and saves them. The second open only
                // reads the lists back and closes.
                UI.Call(oMom, "nbiAttendees_LinkClicked", null, null);
                // Reopened, each list shows every login once with its stored status.
                UI.On<frmAttendees>(f =>
                {
                    // Both lists are flattened to LOGIN:USER_TYPE:STATUS and sorted. Every entry
                    // begins with the login, so the order matches the query's ORDER BY LOGIN_NAME,
                    // and a login shown twice would break the equality with sStored.
                    sShown = string.Join(" ", new[] { "xtlPermanent", "xtlInvitees" }.SelectMany(s => UI.Get<TreeList>(f, s).Nodes)
                        .Select(n => n["LOGIN_NAME"].ToString().Trim() + ":" + n["USER_TYPE"] + ":" + n["STATUS"]).OrderBy(s => s));
                    f.Close();
                });
                UI.Call(oMom, "nbiAttendees_LinkClicked", null, null);
            }
            DataTable oDt = UI.Rows(oTools, "SELECT LOGIN_NAME, USER_TYPE, STATUS FROM MOM_MUSTER WHERE MOM_ID = @p0 ORDER BY LOGIN_NAME", iMomId);
            string sStored = string.Join(" ", oDt.Rows.Cast<DataRow>().Select(r => r["LOGIN_NAME"] + ":" + r["USER_TYPE"] + ":" + r["STATUS"]));
            // AKUMAR:0:1 is the permanent member marked present. JSMITH, LCHEN and MBROWN keep the
            // default 0. PNOVAK:1:1 is the invitee kept present, and TNOMAIL:1:0 is the invitee
            // switched back to absent.
            Assert.Equal("AKUMAR:0:1 JSMITH:0:0 LCHEN:0:0 MBROWN:0:0 PNOVAK:1:1 TNOMAIL:1:0", sStored);
            Assert.Equal(sStored, sShown);
        }

        [Fact]
        public void EachAttendeeCommentsOnTheirOwnRowAndTheViewIsReadOnly()
        {
            Shared.Tools oTools = UI.Session("AKUMAR");
            int iItemId;
            string sRef = Ref("J17");
            int iMomId = NewMom(oTools, sRef, 0, out iItemId);
            // MBROWN's comment is stored in advance, so the test can check that another attendee's
            // row stays read-only and that the save leaves it untouched.
            UI.Exec(oTools, "UPDATE MOM_MUSTER SET COMMENTS = 'Noted' WHERE MOM_ID = @p0 AND LOGIN_NAME = 'MBROWN'", iMomId);
            // Marking the MOM circulated is what enables the add-comments and view-comments items
            // asserted just below.
            UI.Exec(oTools, "UPDATE MOM_MASTER SET IS_CIRCULATED = 1, CIRCULATED_BY = 'JSMITH', CIRCULATED_ON = now() WHERE MOM_ID = @p0", iMomId);
            // Each flag starts at the opposite of the value the final assertion needs. If a dialog
            // body never runs, the assertion fails instead of passing on the defaults.
            bool bOtherReadOnly = false, bOwnReadOnly = true, bViewSave = true, bViewReadOnly = false;
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                Assert.True(UI.Get<DevExpress.XtraNavBar.NavBarItem>(oMom, "nbiAddComments").Enabled && UI.Get<DevExpress.XtraNavBar.NavBarItem>(oMom, "nbiViewComm").Enabled);
                UI.On<frmAddComments>(f =>
                {
                    TreeList oList = UI.Get<TreeList>(f, "xtlMOMCircuComm");
                    DevExpress.XtraTreeList.Columns.TreeListColumn oComments = UI.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "tlcComments");
                    Click(oList, "MBROWN");
                    bOtherReadOnly = oComments.OptionsColumn.ReadOnly;
                    Click(oList, "AKUMAR");
                    bOwnReadOnly = oComments.OptionsColumn.ReadOnly;
                    // Writes the comment straight into the focused row's COMMENTS field, as an
                    // edit in the cell would. btnSave_Click then has to carry it to MOM_MUSTER.
                    oList.FocusedNode["COMMENTS"] = "Agreed";
                    UI.Call(f, "btnSave_Click", null, EventArgs.Empty);
                });
                UI.Call(oMom, "nbiAddComments_LinkClicked", null, null);
                UI.On<frmAddComments>(f =>
                {
                    Click(UI.Get<TreeList>(f, "xtlMOMCircuComm"), "AKUMAR");
                    bViewSave = UI.Get<Button>(f, "btnSave").Enabled;
                    bViewReadOnly = UI.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(f, "tlcComments").OptionsColumn.ReadOnly;
                    f.Close();
                });
                UI.Call(oMom, "nbiViewComm_LinkClicked", null, null);
            }
            Assert.True(bOtherReadOnly && !bOwnReadOnly && !bViewSave && bViewReadOnly);
            // COMMENTS <> '' leaves out the attendees who wrote nothing, so only AKUMAR's new
            // comment and MBROWN's seeded one remain, in login order.
            DataTable oDt = UI.Rows(oTools, "SELECT LOGIN_NAME, COMMENTS FROM MOM_MUSTER WHERE MOM_ID = @p0 AND COMMENTS <> '' ORDER BY LOGIN_NAME", iMomId);
            Assert.Equal("AKUMAR:Agreed MBROWN:Noted", string.Join(" ", oDt.Rows.Cast<DataRow>().Select(r => r["LOGIN_NAME"] + ":" + r["COMMENTS"])));
        }

        [Fact]
        public void TheChairpersonCommentIsKeptInTheChairsMusterRowAndShownReadOnly()
        {
            Shared.Tools oTools = UI.Session("MBROWN");
            int iItemId;
            string sRef = Ref("J19");
            int iMomId = NewMom(oTools, sRef, 0, out iItemId);
            bool bViewReadOnly = false;
            string sShown = null;
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                // frmActionTaken serves here as the chairperson-comment dialog: the add item
                // writes the text, and the view item shows it again.
                UI.On<frmActionTaken>(f =>
                {
                    UI.Get<RichTextBox>(f, "rtxAction").Text = "Approved with changes";
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                UI.Call(oMom, "nbiAddChairComment_LinkClicked", null, null);
                UI.On<frmActionTaken>(f =>
                {
                    sShown = UI.Get<RichTextBox>(f, "rtxAction").Text;
                    bViewReadOnly = UI.Get<RichTextBox>(f, "rtxAction").ReadOnly;
                    f.Close();
                });
                UI.Call(oMom, "nbiChairComment_LinkClicked", null, null);
            }
            // The chairperson's comment lives in MBROWN's own muster row, not in MOM_MASTER.
            Assert.Equal("Approved with changes", Convert.ToString(oTools.GetScalarParam("SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID = @p0 AND LOGIN_NAME = 'MBROWN'", new object[] { iMomId })));
            Assert.Equal("Approved with changes", sShown);
            Assert.True(bViewReadOnly);
        }

        [Fact]
        public void TheConvenerAddsAnEscalationToAnActionItemAndRemovesIt()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId;
            string sRef = Ref("J25");
            // JSMITH is both the convener and the point's actionee, so escalation is allowed for
            // this action item.
            int iMomId = NewMom(oTools, sRef, 1, out iItemId, "JSMITH");
            // Remains -1 if the escalation dialog never runs, which fails the first assertion.
            int iAfterAdd = -1;
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                SelectPoint(oMom, iItemId);
                UI.On<frmMOMEscalation>(f =>
                {
                    // btnNew_Click comes before the permanent-member pick so that LCHEN goes into
                    // a new escalation entry. The interval of 3 and the count of 2 are what the
                    // query below matches.
                    UI.Call(f, "btnNew_Click", null, EventArgs.Empty);
                    UI.Pick(r => r["LOGIN_NAME"].ToString() == "LCHEN");
                    UI.Call(f, "btnPermanent_Click", null, EventArgs.Empty);
                    UI.Get<NumericUpDown>(f, "nbrInterval").Value = 3;
                    UI.Get<NumericUpDown>(f, "nbrNumberOfAlerts").Value = 2;
                    UI.Call(f, "btnSave_Click", null, EventArgs.Empty);
                    // Counted inside the dialog, between save and remove, because after
                    // btnRemove_Click the row is gone. The later query then checks that nothing of
                    // this MOM remains.
                    iAfterAdd = UI.Rows(oTools, "SELECT 1 FROM MOM_ESCAL WHERE MOM_ID = @p0 AND ITEM_ID = @p1 AND LOGIN_NAME = 'LCHEN' AND ALERT_INTERVAL = 3 AND NO_OF_ALERTS = 2", iMomId, iItemId).Rows.Count;
                    Click(UI.Get<TreeList>(f, "xtlEscallation"), "LCHEN");
                    UI.Call(f, "btnRemove_Click", null, EventArgs.Empty);
                    f.Close();
                });
                UI.Call(oMom, "nbiEscallations_LinkClicked", null, null);
            }
            Assert.Equal(1, iAfterAdd);
            Assert.Empty(UI.Rows(oTools, "SELECT 1 FROM MOM_ESCAL WHERE MOM_ID = @p0", iMomId).Rows);
        }

        [Fact]
        public void HoldingAPointStoresTheHoldingComment()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId;
            string sRef = Ref("J28");
            int iMomId = NewMom(oTools, sRef, 1, out iItemId, "JSMITH");
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                SelectPoint(oMom, iItemId);
                UI.On<frmActionTaken>(f =>
                {
                    UI.Get<RichTextBox>(f, "rtxAction").Text = "Waiting for the supplier";
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                UI.Call(oMom, "nbiHold_LinkClicked", null, null);
            }
            DataRow oRow = UI.Rows(oTools, "SELECT STATUS, HELD_BY, HOLD_COMMENTS FROM MOM_DETAILS WHERE ITEM_ID = @p0", iItemId).Rows[0];
            // STATUS 2 is the held state this test expects. HELD_BY is the logged-in convener, and
            // HOLD_COMMENTS is the text given in the dialog.
            Assert.Equal("2 JSMITH Waiting for the supplier", oRow["STATUS"] + " " + oRow["HELD_BY"] + " " + oRow["HOLD_COMMENTS"]);
        }

        [Fact]
        public void TheActioneeRecordsTheActionTaken()
        {
            Shared.Tools oTools = UI.Session("AKUMAR");
            int iItemId;
            string sRef = Ref("J27");
            // Two actionees, so the dialog lists a row that belongs to someone else (LCHEN) beside
            // the user's own (AKUMAR).
            int iMomId = NewMom(oTools, sRef, 1, out iItemId, "AKUMAR", "LCHEN");
            bool bOtherReadOnly = false;
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                SelectPoint(oMom, iItemId);
                UI.On<frmUpdateActionItem>(f =>
                {
                    TextBox oText = UI.Get<TextBox>(f, "txtComments");
                    Click(UI.Get<TreeList>(f, "xtlMOMCircuComm"), "LCHEN");
                    bOtherReadOnly = oText.ReadOnly;
                    Click(UI.Get<TreeList>(f, "xtlMOMCircuComm"), "AKUMAR");
                    oText.Text = "Drawing sent";
                    // The key-up handler is called after the text is set, as if the last letter
                    // had been typed; the handler gets Keys.T as the key.
                    UI.Call(f, "txtComments_KeyUp", null, new KeyEventArgs(Keys.T));
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                UI.Call(oMom, "nbiUpdateActionItem_LinkClicked", null, null);
            }
            // The join pairs each update row with its actionee row on MOM, item and actionee, so
            // one line shows both statuses.
            DataTable oDt = UI.Rows(oTools, "SELECT u.ACTIONEE, u.ROLE, u.ACTION_TAKEN, u.STATUS, a.STATUS AS A_STATUS FROM MOM_AI_UPDATE_ACTION_ITEM u JOIN MOM_AI_ACTIONEE a ON a.MOM_ID = u.MOM_ID AND a.ITEM_ID = u.ITEM_ID AND a.ACTIONEE = u.ACTIONEE WHERE u.ITEM_ID = @p0 ORDER BY u.ACTIONEE", iItemId);
            Assert.True(bOtherReadOnly);
            // AKUMAR's update and actionee rows both reach STATUS 3 and carry the text. LCHEN
            // keeps an empty action and status 0 in both, and the ROLE is A for both.
            Assert.Equal("AKUMAR:A:Drawing sent:3:3 LCHEN:A::0:0", string.Join(" ", oDt.Rows.Cast<DataRow>().Select(r => r["ACTIONEE"] + ":" + r["ROLE"] + ":" + r["ACTION_TAKEN"] + ":" + r["STATUS"] + ":" + r["A_STATUS"])));
        }

        [Fact]
        public void EscalationCloseAndHoldAreRefusedForAnInformationItemAndEscalationForAMemberWhoIsNotConvenerOrChair()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iInfoId, iItemId;
            string sInfoRef = Ref("J25I"), sRef = Ref("J25M");
            // Only the item ids are needed, so the MOM ids returned here are dropped.
            NewMom(oTools, sInfoRef, 0, out iInfoId);
            NewMom(oTools, sRef, 1, out iItemId, "AKUMAR");
            bool bOpened = false;
            // Both dialog bodies set bOpened. Any of the refused actions that opened its dialog
            // would make the last assertion fail.
            UI.On<frmMOMEscalation>(f => { bOpened = true; f.Close(); });
            UI.On<frmActionTaken>(f => { bOpened = true; f.Close(); });
            using (frmMOM oMom = OpenMom(oTools, sInfoRef))
            {
                SelectPoint(oMom, iInfoId);
                UI.Call(oMom, "nbiEscallations_LinkClicked", null, null);
                UI.Call(oMom, "mnuCloseItem_Click", null, EventArgs.Empty);
                UI.Call(oMom, "nbiHold_LinkClicked", null, null);
            }
            // One refusal per handler on the information item, in the order the handlers were
            // called: escalation, close, hold.
            Assert.Equal(new[] { "Information items cannot be escalated.", "Information items cannot be closed.", "Information items cannot be put on hold." }, UI.Messages);
            // The refused close and hold leave the information item at its seeded STATUS 0.
            Assert.Equal(0, UI.Rows(oTools, "SELECT STATUS FROM MOM_DETAILS WHERE ITEM_ID = @p0", iInfoId).Rows[0][0]);

            // AKUMAR is an actionee but neither the convener (JSMITH) nor the chairman (MBROWN),
            // so the escalation must be refused.
            oTools = UI.Session("AKUMAR");
            UI.On<frmMOMEscalation>(f => { bOpened = true; f.Close(); });
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                SelectPoint(oMom, iItemId);
                UI.Call(oMom, "nbiEscallations_LinkClicked", null, null);
            }
            // Contains rather than Equal, since the messages from the information-item part come
            // before this one.
            Assert.Contains("Only the convener or the chairperson of the board can escalate action items.", UI.Messages);
            Assert.False(bOpened);
        }

        [Fact]
        public void AttendeesAndTheChairpersonCommentAreRefusedToOtherMembers()
        {
            Shared.Tools oTools = UI.Session("LCHEN");
            int iItemId;
            string sRef = Ref("R");
            // LCHEN is a board member but neither the convener nor the chairman, so both the
            // attendees and the chairperson-comment handlers must refuse.
            int iMomId = NewMom(oTools, sRef, 0, out iItemId);
            bool bOpened = false;
            UI.On<frmAttendees>(f => { bOpened = true; f.Close(); });
            UI.On<frmActionTaken>(f => { bOpened = true; f.Close(); });
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                UI.Call(oMom, "nbiAttendees_LinkClicked", null, null);
                UI.Call(oMom, "nbiAddChairComment_LinkClicked", null, null);
            }
            Assert.False(bOpened);
            Assert.Equal(new[] { "Only the convener or the chairperson can add attendees.", "Only the chairperson of the meeting can add the chairperson's comment." }, UI.Messages);
        }

        [Fact]
        public void AnEmptyHoldingOrChairpersonCommentIsRefused()
        {
            Shared.Tools oTools = UI.Session("MBROWN");
            int iItemId;
            string sRef = Ref("E");
            int iMomId = NewMom(oTools, sRef, 1, out iItemId, "MBROWN");
            UI.On<frmActionTaken>(f =>
            {
                // Pressed with the text box left empty. The dialog stays open after the refusal,
                // so it is closed here when still visible, for the next action to proceed.
                UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                if (f.Visible) f.Close();
            });
            using (frmMOM oMom = OpenMom(oTools, sRef))
            {
                // The chairperson comment needs no point, so the point is selected only before the
                // hold.
                UI.Call(oMom, "nbiAddChairComment_LinkClicked", null, null);
                SelectPoint(oMom, iItemId);
                UI.Call(oMom, "nbiHold_LinkClicked", null, null);
            }
            Assert.Equal(new[] { "Please enter the chairperson comment.", "Please enter the reason for holding the action." }, UI.Messages);
            // The refused hold leaves the point at STATUS 0. MBROWN's comment stays the empty text
            // it was seeded with.
            Assert.Equal("0", Convert.ToString(oTools.GetScalarParam("SELECT STATUS FROM MOM_DETAILS WHERE ITEM_ID = @p0", new object[] { iItemId })));
            Assert.Equal("", Convert.ToString(oTools.GetScalarParam("SELECT COMMENTS FROM MOM_MUSTER WHERE MOM_ID = @p0 AND LOGIN_NAME = 'MBROWN'", new object[] { iMomId })));
        }
    }
}
