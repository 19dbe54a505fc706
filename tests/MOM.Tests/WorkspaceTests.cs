/*
 * Tests the release of a MOM and the MOM workspace the actionees work from. Released seeds an
 * approved MOM with its muster and two action items, each for the same two actionees, then clicks
 * frmMOM's Release link as the chosen login with the confirmation answer queued. Workspace opens
 * the shell for a login and its workspace from the menu. The helpers read the workspace grid by
 * reflection and find rows by OBJECT_ID, which holds the item id, and Steps reads an item's
 * routing from WF_RUN and WF_RUN_ROUTING_HISTORY. Each test then acts as actionee, convener,
 * chairman or outsider and checks the database, the grid and the shell's texts.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace MOM.Tests
{
    /// <summary>The release that routes action items, and the MOM workspace the actionees work them from.</summary>
    public class WorkspaceTests
    {
        /// <summary>
        /// A MOM of BRD1 (convener JSMITH, chairman MBROWN), approved, with all four members
        /// attending and two action items for AKUMAR and LCHEN, released by JSMITH through
        /// frmMOM's Release link. aiItems gets the two ITEM_IDs.
        /// </summary>
        private static int Released(string sRef, out int[] aiItems, string sReleasedBy = "JSMITH", DialogResult eConfirm = DialogResult.Yes)
        {
            // Released opens its own session, which clears queued answers, handlers and messages,
            // so callers open a fresh session after it returns.
            Shared.Tools oTools = UI.Session(sReleasedBy);
            int iMomId = UI.NextMOMId(oTools);
            // Both item ids come from the highest ITEM_ID across the table, so the two items are
            // consecutive: 58 and 59 when the table tops out at 57.
            int iItem = Convert.ToInt32(oTools.GetScalarParam("select coalesce(max(ITEM_ID), 0) + 1 from MOM_DETAILS", null));
            aiItems = new[] { iItem, iItem + 1 };
            // The MOM starts at STATUS 3, the value the refusal tests expect to find unchanged; a
            // successful release leaves 1.
            UI.Exec(oTools, "insert into MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_TYPE, BOARD_CODE, CREATED_ON, CREATED_BY, REMARKS, MEETING_DATE, STATUS, CONVENER, CHAIRMAN, IS_CIRCULATED, START_TIME, END_TIME, OBJECT_ID, OBJECT_REVNO) "
                + "values (@p0, @p1, 'OTHERS', 'BRD1', localtimestamp, 'JSMITH', 'Workspace test', localtimestamp, 3, 'JSMITH', 'MBROWN', 1, '', '', 0, 0)", iMomId, sRef);
            // Copies every default member of BRD1 into this MOM's muster, with the same fixed
            // values for each.
            UI.Exec(oTools, "insert into MOM_MUSTER select @p0, LOGIN_NAME, 0, 1, 1, 'Agreed' from BOARD_DEFAULT_USERS where BOARD_CODE = 'BRD1'", iMomId);
            foreach (int i in aiItems)
            {
                // Each description is "Point " followed by the item id, for example "Point 58",
                // which the item details test reads back; the completion date is a week ahead.
                UI.Exec(oTools, "insert into MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, STATUS, ITEM_HEADER, ACT_REQ, CREATED_ON, CREATED_BY, ACTION_RULE) "
                    + "values (@p0, @p1, 1, 'Point ' || @p1, localtimestamp + interval '7 days', 0, 'H' || @p1, 'Do it', localtimestamp, 'JSMITH', 0)", iMomId, i);
                // Both actionees go on each item, so a release should give each item two routing
                // steps.
                UI.Exec(oTools, "insert into MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) values (@p0, @p1, 'AKUMAR', 0), (@p0, @p1, 'LCHEN', 0)", iMomId, i);
            }
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                // The answer is queued before the click because the confirmation box opens inside
                // the link handler; No stops the release at the question.
                UI.Answer(eConfirm);
                UI.Call(oMOM, "nbiRelease_LinkClicked", null, null);
            }
            return iMomId;
        }

        /// <summary>The workspace as the shell opens it (MOM menu, Workspace) for the login.</summary>
        private static frmMOMWorkspace Workspace(string sLogin, out frmShell oShell)
        {
            Shared.Tools oTools = UI.Session(sLogin);
            // The shell is handed back through out so that the caller disposes it with using.
            oShell = new frmShell(ref oTools);
            oShell.Show();
            // Clicking the Workspace menu item makes the shell build its workspace, which it keeps
            // in oWorkspace.
            oShell.mnuWorkspace.PerformClick();
            return oShell.oWorkspace;
        }

        private static GridView Grid(frmMOMWorkspace oWs)
        {
            // gridView1 is a private field of the form, so it is read by reflection.
            return UI.Get<GridView>(oWs, "gridView1");
        }

        /// <summary>Selects the workspace row of the item (as a click on it does).</summary>
        private static DataRow Select(frmMOMWorkspace oWs, int iItemId)
        {
            GridView oGv = Grid(oWs);
            // The selection is cleared first, so the row chosen here is the only selected one.
            oGv.ClearSelection();
            for (int i = 0; i < oGv.RowCount; i++)
                if (Convert.ToInt32(oGv.GetDataRow(i)["OBJECT_ID"]) == iItemId)
                {
                    oGv.FocusedRowHandle = i;
                    oGv.SelectRow(i);
                    return oGv.GetDataRow(i);
                }
            // Throws rather than returning null, so a missing item fails the test at once with its
            // id.
            throw new Exception("Item " + iItemId + " is not in the workspace.");
        }

        /// <summary>The workspace row of the item (the selection stays).</summary>
        private static DataRow Row(frmMOMWorkspace oWs, int iItemId)
        {
            GridView oGv = Grid(oWs);
            // Unlike Select this leaves focus and selection alone; First throws when the item has
            // no row.
            return Enumerable.Range(0, oGv.RowCount).Select(i => oGv.GetDataRow(i)).First(r => Convert.ToInt32(r["OBJECT_ID"]) == iItemId);
        }

        private static int[] Items(frmMOMWorkspace oWs, int iMomId)
        {
            GridView oGv = Grid(oWs);
            // Sorted item ids of one MOM, so comparisons with aiItems do not depend on the grid's
            // row order or on rows of other MOMs.
            return Enumerable.Range(0, oGv.RowCount).Select(i => oGv.GetDataRow(i))
                .Where(r => Convert.ToInt32(r["MOM_ID"]) == iMomId).Select(r => Convert.ToInt32(r["OBJECT_ID"])).OrderBy(i => i).ToArray();
        }

        private static DevExpress.XtraNavBar.NavBarItem Nav(frmShell oShell, string sName)
        {
            // First throws when no nav bar item has that name.
            return oShell.navBar.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().First(o => o.Name == sName);
        }

        /// <summary>"login:STATUS" of every routing step of the item, by login.</summary>
        private static string Steps(Shared.Tools oTools, int iItemId)
        {
            // Ordering by SENT_TO keeps the logins in the same order on every run; an item with no
            // run gives an empty string.
            return string.Join(" ", UI.Rows(oTools, "select h.SENT_TO, h.STATUS from WF_RUN r join WF_RUN_ROUTING_HISTORY h on h.RUN_ID = r.RUN_ID "
                + "where r.OBJECT_ID = @p0 and r.OBJECT_TYPE = 'MOM' order by 1", iItemId).Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
        }

        [Fact]
        public void ReleaseRoutesEachItemToBothActioneesWhoSeeThemInTheirWorkspace()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-1", out aiItems);
            // A new session reads as the convener after Released has finished.
            Shared.Tools oTools = UI.Session("JSMITH");
            // A successful release moves the MOM from 3 to 1 and gives each item one step per
            // actionee, both at status 0.
            Assert.Equal(1, UI.Scalar(oTools, "select STATUS from MOM_MASTER where MOM_ID = @p0", iMomId));
            Assert.Equal("AKUMAR:0 LCHEN:0", Steps(oTools, aiItems[0]));
            Assert.Equal("AKUMAR:0 LCHEN:0", Steps(oTools, aiItems[1]));

            // Each actionee opens their own session and shell, and both must see both items.
            foreach (string sLogin in new[] { "AKUMAR", "LCHEN" })
            {
                frmShell oShell;
                frmMOMWorkspace oWs = Workspace(sLogin, out oShell);
                using (oShell)
                {
                    Assert.Equal(aiItems, Items(oWs, iMomId));
                    // The ACTIONEE column joins the display names of all the item's actionees with
                    // a comma.
                    Assert.Equal("Anil Kumar,Li Chen", Row(oWs, aiItems[0])["ACTIONEE"]);
                    Assert.Equal("Unread", Row(oWs, aiItems[0])["READ_UNREAD"]);
                    // After a refresh the status text carries the grid's whole row count, items of
                    // other MOMs included.
                    UI.Call(oWs, "tsbRefresh_Click", null, EventArgs.Empty);
                    Assert.Equal("MOM workspace: " + Grid(oWs).RowCount + " pending", UI.Get<ToolStripStatusLabel>(oShell, "lblStatus").Text);
                }
            }
        }

        [Fact]
        public void ShowMOMOpensTheMeetingFromTheRowAndMarksItRead()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-2", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
            {
                string sShown = null;
                // The handler catches frmMOM as the workspace opens it modally, reads its
                // reference and closes it so the click can return.
                UI.On<frmMOM>(f => { sShown = UI.Get<TextBox>(f, "txtMOMRefNo").Text; f.Close(); });
                DataRow oRow = Select(oWs, aiItems[1]);
                Nav(oShell, "nbiMOMShowDetails").PerformClick();
                Assert.Equal("T-WS-2", sShown);
                // The grid row's RUN_ID and ROUTING_SUB_ID pick out this actionee's step; opening
                // the MOM sets its IS_READ to 1.
                Assert.Equal(1, UI.Scalar(oShell.oTools, "select IS_READ from WF_RUN_ROUTING_HISTORY where RUN_ID = @p0 and ROUTING_SUB_ID = @p1", oRow["RUN_ID"], oRow["ROUTING_SUB_ID"]));
                // The grid row now reads Read as well, without a refresh.
                Assert.Equal("Read", Row(oWs, aiItems[1])["READ_UNREAD"]);
            }
        }

        [Fact]
        public void ItemDetailsShowsThePointReadOnly()
        {
            int[] aiItems;
            Released("T-WS-3", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("LCHEN", out oShell);
            using (oShell)
            {
                string sShown = null;
                bool bReadOnly = false;
                // The handler reads both the text and its ReadOnly flag before closing, since
                // nothing can be read once the form is gone.
                UI.On<frmMOMPointsAdd>(f => { sShown = UI.Get<TextBox>(f, "txtDescription").Text; bReadOnly = UI.Get<TextBox>(f, "txtDescription").ReadOnly; f.Close(); });
                Select(oWs, aiItems[0]);
                Nav(oShell, "nbiAIShowDetails").PerformClick();
                // "Point " plus the item id is the description Released gave the item.
                Assert.Equal("Point " + aiItems[0], sShown);
                Assert.True(bReadOnly);
            }
        }

        [Fact]
        public void CloseClosesThePointAndEndsEveryActioneesStep()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-4", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
            {
                // Rows are counted before Close, so the status text can be checked against one
                // fewer.
                int iBefore = Grid(oWs).RowCount;
                Select(oWs, aiItems[0]);
                Nav(oShell, "nbiAIClose").PerformClick();
                // The closed item drops out of the grid while the other item of the MOM stays.
                Assert.Equal(new[] { aiItems[1] }, Items(oWs, iMomId));
                Assert.Equal("MOM workspace: " + (iBefore - 1) + " pending", UI.Get<ToolStripStatusLabel>(oShell, "lblStatus").Text);
                // Close sets the item's STATUS to 1.
                Assert.Equal(1, UI.Scalar(oShell.oTools, "select STATUS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]));
                // The closer's step ends with 1 and the other actionee's with 2.
                Assert.Equal("AKUMAR:1 LCHEN:2", Steps(oShell.oTools, aiItems[0]));
            }
            // A new session as the other actionee shows the closed item gone for them too.
            oWs = Workspace("LCHEN", out oShell);
            using (oShell)
                Assert.Equal(new[] { aiItems[1] }, Items(oWs, iMomId));
        }

        [Fact]
        public void ActionTakenRecordsTheActioneesComment()
        {
            int[] aiItems;
            Released("T-WS-5", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("LCHEN", out oShell);
            using (oShell)
            {
                UI.On<frmUpdateActionItem>(f =>
                {
                    UI.Get<TextBox>(f, "txtComments").Text = "Drawing sent";
                    // KeyUp is called by hand after the text is set, because setting Text raises
                    // no key events.
                    UI.Call(f, "txtComments_KeyUp", null, new KeyEventArgs(Keys.D));
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                Select(oWs, aiItems[1]);
                Nav(oShell, "nbiUpdateActionTakenWS").PerformClick();
                DataTable oDt = UI.Rows(oShell.oTools, "select STATUS, ACTION_TAKEN from MOM_AI_ACTIONEE where ITEM_ID = @p0 and ACTIONEE = 'LCHEN'", aiItems[1]);
                // Action taken sets this actionee's row to STATUS 3 and stores the comment.
                Assert.Equal("3 Drawing sent", oDt.Rows[0][0] + " " + oDt.Rows[0][1]);
                Assert.Contains("Successfully updated your comments.", UI.Messages);
            }
        }

        [Fact]
        public void HoldAsksTheCommentAndResumeReopens()
        {
            int[] aiItems;
            Released("T-WS-6", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
            {
                UI.On<frmActionTaken>(f =>
                {
                    UI.Get<RichTextBox>(f, "rtxAction").Text = "Waiting for the vendor";
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                });
                Select(oWs, aiItems[0]);
                Nav(oShell, "nbiHoldWS").PerformClick();
                DataTable oDt = UI.Rows(oShell.oTools, "select STATUS, HELD_BY, HOLD_COMMENTS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]);
                // Hold writes STATUS 2, the holder's login and the typed reason on the item.
                Assert.Equal("2 AKUMAR Waiting for the vendor", oDt.Rows[0][0] + " " + oDt.Rows[0][1] + " " + oDt.Rows[0][2]);
                // The same nav item now reads Resume; clicking it again puts STATUS back to 0 and
                // the caption back to Hold.
                Assert.Equal("Resume", Nav(oShell, "nbiHoldWS").Caption);

                Nav(oShell, "nbiHoldWS").PerformClick();
                Assert.Equal(0, UI.Scalar(oShell.oTools, "select STATUS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]));
                Assert.Equal("Hold", Nav(oShell, "nbiHoldWS").Caption);
            }
        }

        [Fact]
        public void MarkAsUnreadAndReadUpdateTheStepAndTheRow()
        {
            int[] aiItems;
            Released("T-WS-7", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("LCHEN", out oShell);
            using (oShell)
            {
                DataRow oRow = Select(oWs, aiItems[0]);
                string sSql = "select IS_READ from WF_RUN_ROUTING_HISTORY where RUN_ID = @p0 and ROUTING_SUB_ID = @p1";
                // Both menu handlers are called directly, and each changes IS_READ on the step and
                // the grid row in place.
                UI.Call(oWs, "tsmMarkAsRead_Click", null, EventArgs.Empty);
                Assert.Equal(1, UI.Scalar(oShell.oTools, sSql, oRow["RUN_ID"], oRow["ROUTING_SUB_ID"]));
                Assert.Equal("Read", Row(oWs, aiItems[0])["READ_UNREAD"]);
                // Only the selected row changes; the other item stays Unread.
                Assert.Equal("Unread", Row(oWs, aiItems[1])["READ_UNREAD"]);
                UI.Call(oWs, "cmuMarkAsUnread_Click", null, EventArgs.Empty);
                Assert.Equal(0, UI.Scalar(oShell.oTools, sSql, oRow["RUN_ID"], oRow["ROUTING_SUB_ID"]));
                Assert.Equal("Unread", Row(oWs, aiItems[0])["READ_UNREAD"]);
            }
        }

        [Fact]
        public void ASavedViewIsStoredAndRestored()
        {
            int[] aiItems;
            Released("T-WS-8", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
            {
                DevExpress.XtraGrid.Columns.GridColumn oRemarks = Grid(oWs).Columns["ITEM_REMARKS"];
                // ITEM_REMARKS starts out visible in the default view.
                Assert.True(oRemarks.Visible);
                oRemarks.Visible = false;
                // Saving opens frmSaveView modally; the handler names the view and clicks OK.
                UI.On<Utilities.frmSaveView>(f =>
                {
                    UI.Get<TextBox>(f, "txtViewName").Text = "T-WS no remarks";
                    UI.Call(f, "btnOK_Click", null, EventArgs.Empty);
                });
                UI.Call(oWs, "tsmCustomViews_Click", null, EventArgs.Empty);
                // The view is stored under this login with TYPE 5.
                Assert.Equal(1, UI.Scalar(oShell.oTools, "select count(*) from WS_VIEWS where VIEW_NAME = 'T-WS no remarks' and LOGIN_NAME = 'AKUMAR' and TYPE = 5"));

                // Normal brings the column back; choosing the saved view from the View drop-down
                // hides it again and names the view in the label.
                UI.Call(oWs, "tsmNormal_Click", null, EventArgs.Empty);
                Assert.True(oRemarks.Visible);
                ToolStripDropDownButton oView = UI.Get<ToolStripDropDownButton>(oWs, "tsmView");
                oView.DropDownItems.Cast<ToolStripItem>().First(o => o.Text == "T-WS no remarks").PerformClick();
                Assert.False(oRemarks.Visible);
                Assert.Equal("Workspace View: T-WS no remarks", UI.Get<Label>(oWs, "lblSelectedView").Text);
            }
        }

        [Fact]
        public void DroppingARowOnAShellFolderFilesItThereAndTheFolderListsIt()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-9", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
            {
                int iAll = Grid(oWs).RowCount;
                DataRow oRow = Select(oWs, aiItems[1]);
                object[] aoStep = { oRow["RUN_ID"], oRow["ROUTING_SUB_ID"] };
                // The drop point is the screen position of folder list item 1 moved 2 pixels
                // inside it, so the drop lands on that item.
                System.Drawing.Point oAt = oShell.lstFolders.PointToScreen(oShell.lstFolders.GetItemRectangle(1).Location);
                // The data object carries the workspace DataRow itself, as a drag from the grid
                // would.
                UI.Call(oShell, "lstFolders_DragDrop", oShell.lstFolders, new DragEventArgs(new DataObject(oRow), 0, oAt.X + 2, oAt.Y + 2, DragDropEffects.Move, DragDropEffects.Move));
                // The filed item leaves the default list of the grid.
                Assert.Equal(new[] { aiItems[0] }, Items(oWs, iMomId));
                // After a drop on list item 1 the step's FOLDER_ID reads 2.
                Assert.Equal(2, UI.Scalar(oShell.oTools, "select FOLDER_ID from WF_RUN_ROUTING_HISTORY where RUN_ID = @p0 and ROUTING_SUB_ID = @p1", aoStep));

                // Selecting that folder limits the grid to the one filed step; index 0 shows every
                // row again, the filed one included.
                oShell.lstFolders.SelectedIndex = 1;
                Assert.Equal(1, Grid(oWs).RowCount);
                Assert.Equal(new[] { aiItems[1] }, Items(oWs, iMomId));
                oShell.lstFolders.SelectedIndex = 0;
                Assert.Equal(iAll, Grid(oWs).RowCount);
                Assert.Equal(aiItems, Items(oWs, iMomId));
            }
        }

        [Fact]
        public void ClosingTheMOMEndsTheOpenItemsRoutings()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-22", out aiItems);
            Shared.Tools oTools = UI.Session("JSMITH");
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                // The convener closes the whole MOM through its link, with any confirmation
                // answered Yes by default.
                UI.Call(oMOM, "nbiCloseMOM_LinkClicked", null, null);
            }
            // The MOM reads STATUS 2, and every step of both open items ends with 2, so none stays
            // in a workspace.
            Assert.Equal(2, UI.Scalar(oTools, "select STATUS from MOM_MASTER where MOM_ID = @p0", iMomId));
            Assert.Equal("AKUMAR:2 LCHEN:2", Steps(oTools, aiItems[0]));
            Assert.Equal("AKUMAR:2 LCHEN:2", Steps(oTools, aiItems[1]));
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("AKUMAR", out oShell);
            using (oShell)
                Assert.Empty(Items(oWs, iMomId));
        }
    
        [Fact]
        public void ReleaseRoutesNothingWhenRefusedOrNotConfirmed()
        {
            int[] aiItems;
            // The release is run as an actionee who is neither convener nor chairman.
            int iRefused = Released("T-WS-R1", out aiItems, "AKUMAR");
            // Checked before the next Session call, which clears Messages.
            Assert.Contains("Only the convener or the chairperson of the board can approve this MOM.", UI.Messages);
            Shared.Tools oTools = UI.Session("JSMITH");
            // The MOM stays at 3 and no routing run was made, so Steps is empty.
            Assert.Equal(3, UI.Scalar(oTools, "select STATUS from MOM_MASTER where MOM_ID = @p0", iRefused));
            Assert.Equal("", Steps(oTools, aiItems[0]));

            int iNotConfirmed = Released("T-WS-R2", out aiItems, "JSMITH", DialogResult.No);
            // Answering No ends the release at the question.
            Assert.Contains("Do you want to approve and release this MOM?", UI.Messages);
            Assert.Equal(3, UI.Scalar(oTools, "select STATUS from MOM_MASTER where MOM_ID = @p0", iNotConfirmed));
            // Both items' steps are joined into one string, so any step at all makes it non-empty.
            Assert.Equal("", Steps(oTools, aiItems[0]) + Steps(oTools, aiItems[1]));
        }

        [Fact]
        public void AnEmptyWorkspaceOffersNoItemActions()
        {
            frmShell oShell;
            // The login has nothing routed to it.
            frmMOMWorkspace oWs = Workspace("PNOVAK", out oShell);
            using (oShell)
            {
                Assert.Equal(0, Grid(oWs).RowCount);
                Assert.Equal("Total MOM Pending: 0", UI.Get<Label>(oWs, "lblMOMCount").Text);
                // Every item action is disabled; the expand and collapse items are not checked.
                Assert.All(new[] { "nbiMOMShowDetails", "nbiAIShowDetails", "nbiAIClose", "nbiUpdateActionTakenWS", "nbiHoldWS" },
                    s => Assert.False(Nav(oShell, s).Enabled));
            }
        }

        [Fact]
        public void HoldNeedsAReasonAndCancelLeavesTheItemOpen()
        {
            int[] aiItems;
            Released("T-WS-H", out aiItems);
            frmShell oShell;
            frmMOMWorkspace oWs = Workspace("LCHEN", out oShell);
            using (oShell)
            {
                UI.On<frmActionTaken>(f =>
                {
                    // OK with no reason is refused with a message, then button2_Click cancels the
                    // dialog.
                    UI.Call(f, "btnOk_Click", null, EventArgs.Empty);
                    UI.Call(f, "button2_Click", null, EventArgs.Empty);
                });
                Select(oWs, aiItems[0]);
                Nav(oShell, "nbiHoldWS").PerformClick();
                Assert.Contains("Please enter the reason for holding the action.", UI.Messages);
                // The item stays at 0 and the caption stays Hold.
                Assert.Equal(0, UI.Scalar(oShell.oTools, "select STATUS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]));
                Assert.Equal("Hold", Nav(oShell, "nbiHoldWS").Caption);
            }
        }

        [Fact]
        public void TheConvenerClosingAPointFromTheMOMEndsTheActioneesStepsAndAFailedSaveClosesNothing()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-C", out aiItems);
            string sErr = string.Empty;
            Shared.Tools oTools = null;
            // The chairman tries first, then the convener; each gets a fresh session and handler,
            // since Session clears the handlers.
            foreach (string sLogin in new[] { "MBROWN", "JSMITH" })
            {
                oTools = UI.Session(sLogin);
                UI.On<frmUpdateActionItem>(f =>
                {
                    UI.Get<TextBox>(f, "txtComments").Text = "Done in the meeting";
                    UI.Call(f, "txtComments_KeyUp", null, new KeyEventArgs(Keys.D));
                    UI.Call(f, "btnSaveandclose_Click", null, EventArgs.Empty);
                    // The save may already have closed the form, so Close runs only when it is not
                    // disposed.
                    if (!f.IsDisposed) f.Close();
                });
                // UpdateActionItem returns 1 for both logins, so the outcome is judged by the
                // message and the item's status.
                Assert.Equal(1, new MOMTools(ref oTools).UpdateActionItem(aiItems[0], iMomId, "T-WS-C", ref sErr));
                if (sLogin == "MBROWN")
                    Assert.Equal("Failed to update your comments. 0", UI.Messages.Single() + " " + UI.Scalar(oTools, "select STATUS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]));
            }
            // After the convener the first item reads STATUS 1.
            Assert.Equal(1, UI.Scalar(oTools, "select STATUS from MOM_DETAILS where ITEM_ID = @p0", aiItems[0]));
            // Both steps of the closed item end with 2, while the second item's steps stay at 0.
            Assert.Equal("AKUMAR:2 LCHEN:2", Steps(oTools, aiItems[0]));
            Assert.Equal("AKUMAR:0 LCHEN:0", Steps(oTools, aiItems[1]));
        }

        [Fact]
        public void OnlyTheConvenerClosesTheMOM()
        {
            int[] aiItems;
            int iMomId = Released("T-WS-22R", out aiItems);
            Shared.Tools oTools = UI.Session("AKUMAR");
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                // The session login is an actionee, not the convener.
                UI.Call(oMOM, "nbiCloseMOM_LinkClicked", null, null);
            }
            Assert.Contains("Only the convener of the board can close the MOM.", UI.Messages);
            // The refusal leaves the MOM at 1 and the first item's steps open at 0.
            Assert.Equal(1, UI.Scalar(oTools, "select STATUS from MOM_MASTER where MOM_ID = @p0", iMomId));
            Assert.Equal("AKUMAR:0 LCHEN:0", Steps(oTools, aiItems[0]));
        }
    }
}
