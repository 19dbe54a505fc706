/*
 * Exercises frmMOM's header and point jobs the way a user drives them, by setting controls and
 * calling its private handlers by name through UI.Call. Dialogs such as the board search, the user
 * picker and the points form are answered by steps queued with UI.On or UI.Pick before the handler
 * that opens them. The internal helpers NewMOM, OpenMOM, SelectPoint and FillPoint are shared by
 * the tests here and can be used by other test classes. Results are checked against the tables and
 * against UI.Messages, and Dispose calls UI.Release after every test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MOM.Tests
{
    /// <summary>frmMOM's jobs as the shell opens it (MOM > Minutes of Meeting).</summary>
    public class MOMTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test and disposes it afterwards, so
        /// UI.Release runs after every test.
        /// </summary>
        public void Dispose()
        {
            UI.Release();
        }

        /// <summary>
        /// New, meeting for OTHERS, board BRD1 through the board picker (it brings the convener and
        /// chairman), subject, Save. An empty reference is generated from the NGEN template.
        /// </summary>
        internal static frmMOM NewMOM(Shared.Tools oTools, string sRefNo, string sSubject)
        {
            // The form is created without a MOM id and starts empty until New is pressed.
            frmMOM oForm = new frmMOM(ref oTools);
            oForm.Show();
            UI.Call(oForm, "btnNew_Click", null, EventArgs.Empty);
            UI.Get<ComboBox>(oForm, "cmbMeetingFor").SelectedItem = "OTHERS";
            // The board search steps are queued before btnBoard_Click_1 opens that dialog. Picking
            // BRD1 there also fills the convener and the chairman.
            UI.On<frmBoardSearch>(f =>
            {
                DevExpress.XtraTreeList.TreeList oTree = UI.Get<DevExpress.XtraTreeList.TreeList>(f, "xtlBoard");
                // First throws if BRD1 is not in the board tree.
                oTree.FocusedNode = oTree.Nodes.First(n => n["BOARD_CODE"].ToString() == "BRD1");
                UI.Call(f, "btnSelect_Click", null, EventArgs.Empty);
            });
            UI.Call(oForm, "btnBoard_Click_1", null, EventArgs.Empty);
            // The reference and subject are typed after the board is picked, so those later
            // entries are what Save reads.
            UI.Get<TextBox>(oForm, "txtMOMRefNo").Text = sRefNo;
            UI.Get<TextBox>(oForm, "txtSubject").Text = sSubject;
            // Success is not checked here; callers inspect UI.Messages and the tables, and the
            // empty-subject test relies on that.
            UI.Call(oForm, "btnSave_Click", null, EventArgs.Empty);
            return oForm;
        }

        [Fact]
        public void CreateMOMForBoardWithGeneratedConsecutiveNumbers()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // Both MOMs get an empty reference, so each number comes from the NGEN template.
            string sFirst, sSecond;
            using (frmMOM oForm = NewMOM(oTools, "", "J11 first"))
                sFirst = UI.Get<TextBox>(oForm, "txtMOMRefNo").Text;
            using (frmMOM oForm = NewMOM(oTools, "", "J11 second"))
                sSecond = UI.Get<TextBox>(oForm, "txtMOMRefNo").Text;

            Assert.Contains("The MOM was saved successfully.", UI.Messages);
            Assert.StartsWith("MOM-", sFirst);
            // The text after the four-character "MOM-" prefix is parsed as a number. For example,
            // MOM-0017 gives 17, so the second must be 18.
            Assert.Equal(int.Parse(sFirst.Substring(4)) + 1, int.Parse(sSecond.Substring(4)));
            DataTable oDt = UI.Rows(oTools, "SELECT MOM_ID, BOARD_CODE, OBJECT_TYPE, CONVENER, CHAIRMAN, REMARKS, STATUS FROM MOM_MASTER WHERE MOM_REF_NO = @p0", sFirst);
            Assert.Equal(new object[] { "BRD1", "OTHERS", "JSMITH", "MBROWN", "J11 first", 0 },
                new[] { oDt.Rows[0]["BOARD_CODE"], oDt.Rows[0]["OBJECT_TYPE"], oDt.Rows[0]["CONVENER"], oDt.Rows[0]["CHAIRMAN"], oDt.Rows[0]["REMARKS"], oDt.Rows[0]["STATUS"] });
            // Saving writes four MOM_MUSTER rows for the new meeting.
            Assert.Equal(4, UI.Rows(oTools, "SELECT * FROM MOM_MUSTER WHERE MOM_ID = @p0", oDt.Rows[0]["MOM_ID"]).Rows.Count);
            // The generated number is recorded with status 1 and linked to the MOM through
            // OBJECT_ID.
            Assert.Equal(1, UI.Rows(oTools, "SELECT * FROM NGEN_GENERATED_NUMBERS WHERE GENERATED_NO = @p0 AND STATUS = 1 AND OBJECT_ID = @p1", sFirst, oDt.Rows[0]["MOM_ID"]).Rows.Count);
        }

        /// <summary>A second frmMOM opens the meeting by typing its reference number and Enter.</summary>
        internal static frmMOM OpenMOM(Shared.Tools oTools, string sRefNo)
        {
            frmMOM oForm = new frmMOM(ref oTools);
            oForm.Show();
            UI.Get<TextBox>(oForm, "txtMOMRefNo").Text = sRefNo;
            // An Enter KeyDown in the reference box is what loads the typed meeting.
            UI.Call(oForm, "txtMOMRefNo_KeyDown", null, new KeyEventArgs(Keys.Return));
            return oForm;
        }

        [Fact]
        public void OpenMOMByTypedReferenceNumber()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // Disposing the form closes it once the MOM is saved.
            NewMOM(oTools, "T-MOM-12", "J12 subject").Dispose();
            // A draft shows the board's chairman, and keeps his login too, over the one stored.
            UI.Exec(oTools, "UPDATE MOM_MASTER SET CHAIRMAN = 'AKUMAR' WHERE MOM_REF_NO = 'T-MOM-12'");
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-12"))
            {
                // The Tag holds MBROWN, the board's chairman, even though the row now stores
                // AKUMAR.
                Assert.Equal("MBROWN", UI.Get<TextBox>(oForm, "txtChairman").Tag);
                // Convener and chairman show full names, not logins, and status 0 shows as
                // CREATED.
                Assert.Equal(new[] { "J12 subject", "BRD1", "John Smith", "Mary Brown", "CREATED", "OTHERS" },
                    new[] { "txtSubject", "txtBoard", "txtConvener", "txtChairman", "txtStatus" }.Select(s => UI.Get<TextBox>(oForm, s).Text)
                        .Concat(new[] { UI.Get<ComboBox>(oForm, "cmbMeetingFor").Text }));
                Assert.True(UI.Get<ToolStripButton>(oForm, "btnEdit").Enabled);
            }
        }

        [Fact]
        public void EditMOMHeader()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            NewMOM(oTools, "T-MOM-13", "J13 before").Dispose();
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-13"))
            {
                UI.Call(oForm, "btnEdit_Click", null, EventArgs.Empty);
                UI.Get<TextBox>(oForm, "txtSubject").Text = "J13 after";
                UI.Get<TextBox>(oForm, "txtVenue").Text = "Room 4";
                DateTimePicker oStart = UI.Get<DateTimePicker>(oForm, "norStartDateTime"), oEnd = UI.Get<DateTimePicker>(oForm, "norEndTime");
                // The pickers start unchecked, so both are checked for their values to count. A
                // start at 9:00 and an end at 10:30 should give a duration of 01:30.
                oStart.Checked = oEnd.Checked = true;
                oStart.Value = DateTime.Today.AddHours(9);
                oEnd.Value = DateTime.Today.AddHours(10.5);
                UI.Call(oForm, "btnSave_Click", null, EventArgs.Empty);
            }
            // A second edit keeps the stored times.
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-13"))
            {
                // Edit and Save with no time changes must leave the times stored by the first
                // edit.
                UI.Call(oForm, "btnEdit_Click", null, EventArgs.Empty);
                UI.Call(oForm, "btnSave_Click", null, EventArgs.Empty);
            }
            DataTable oDt = UI.Rows(oTools, "SELECT REMARKS, VENUE, START_TIME, END_TIME, DURATION FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-13'");
            // Times and duration are stored as HH:MM text.
            Assert.Equal(new object[] { "J13 after", "Room 4", "09:00", "10:30", "01:30" }, oDt.Rows[0].ItemArray);
        }

        [Fact]
        public void DeleteMOMArchivesItAndMarksItsNumberDeleted()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            string sRefNo;
            using (frmMOM oForm = NewMOM(oTools, "", "J14 subject"))
            {
                sRefNo = UI.Get<TextBox>(oForm, "txtMOMRefNo").Text;
                // The new MOM is removed from the same form that created it.
                UI.Call(oForm, "btnRemove_Click", null, EventArgs.Empty);
            }
            // After removal, the row is gone from MOM_MASTER and its subject survives in
            // MOM_MASTER_DEL.
            Assert.Empty(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = @p0", sRefNo).Rows);
            Assert.Equal("J14 subject", UI.Rows(oTools, "SELECT REMARKS FROM MOM_MASTER_DEL WHERE MOM_REF_NO = @p0", sRefNo).Rows[0][0]);
            // The generated number moves from status 1, seen at creation, to 2.
            Assert.Equal(2, UI.Rows(oTools, "SELECT STATUS FROM NGEN_GENERATED_NUMBERS WHERE GENERATED_NO = @p0", sRefNo).Rows[0][0]);

            // A MOM of a board no longer in the board list is kept, and the error is shown.
            NewMOM(oTools, "T-MOM-14B", "J14 other").Dispose();
            // BRD9 is stored as the board code, so this MOM's board is not in the board list.
            UI.Exec(oTools, "UPDATE MOM_MASTER SET BOARD_CODE = 'BRD9' WHERE MOM_REF_NO = 'T-MOM-14B'");
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-14B"))
            {
                // Messages are cleared so the assertion below sees only what this delete reports.
                UI.Messages.Clear();
                UI.Call(oForm, "btnRemove_Click", null, EventArgs.Empty);
            }
            Assert.NotEmpty(UI.Messages);
            Assert.Single(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-14B'").Rows);
        }

        /// <summary>Selects the point with the description in the points grid, as a click on its row.</summary>
        internal static void SelectPoint(frmMOM oForm, string sDescription)
        {
            // The focused view is cast to a GridView for row-handle access.
            DevExpress.XtraGrid.Views.Grid.GridView oView = (DevExpress.XtraGrid.Views.Grid.GridView)UI.Get<DevExpress.XtraGrid.GridControl>(oForm, "gridMOM").FocusedView;
            // Row handles 0 to RowCount-1 are searched for the description; First throws if it is
            // not shown.
            int iRow = Enumerable.Range(0, oView.RowCount).First(i => oView.GetDataRow(i)["ITEM_DESCRIPTION"].ToString() == sDescription);
            // Clearing the selection before focusing and selecting leaves only this row selected,
            // as a click would.
            oView.ClearSelection();
            oView.FocusedRowHandle = iRow;
            oView.SelectRow(iRow);
        }

        /// <summary>Fills the point form as an action item, ticks the actionees in the user picker and saves it.</summary>
        internal static void FillPoint(frmMOMPointsAdd f, string sDescription, params string[] asActionees)
        {
            UI.Get<TextBox>(f, "txtDescription").Text = sDescription;
            // The Action Required text is derived from the description, so every filled point has
            // one.
            UI.Get<TextBox>(f, "txtActionRequired").Text = "Act on " + sDescription;
            if (asActionees.Length > 0)
            {
                // The picker rows are chosen before btnAdd_Click opens the user picker. With no
                // actionees, the picker is skipped entirely.
                UI.Pick(r => asActionees.Contains(r["LOGIN_NAME"].ToString()));
                UI.Call(f, "btnAdd_Click", null, EventArgs.Empty);
            }
            UI.Call(f, "btnSave_Click", null, EventArgs.Empty);
            // The form is closed only if Save left it open, for example after a refused save.
            if (f.Visible)
                f.Close();
        }

        [Fact]
        public void AddEditAndDeletePoints()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            using (frmMOM oForm = NewMOM(oTools, "T-MOM-23", "J23 subject"))
            {
                int iMomId = Convert.ToInt32(UI.Rows(oTools, "SELECT MOM_ID FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-23'").Rows[0][0]);
                // Save leaves the points locked; Edit opens them.
                Assert.False(UI.Get<DevExpress.XtraNavBar.NavBarItem>(oForm, "nbiAddActionItem").Enabled);
                UI.Call(oForm, "btnEdit_Click", null, EventArgs.Empty);
                Assert.True(UI.Get<DevExpress.XtraNavBar.NavBarItem>(oForm, "nbiAddActionItem").Enabled);
                UI.On<frmMOMPointsAdd>(f => FillPoint(f, "J23 point one", "AKUMAR"));
                UI.Call(oForm, "nbiAddActionItem_LinkClicked", null, null);
                UI.On<frmMOMPointsAdd>(f => FillPoint(f, "J23 point two", "LCHEN"));
                UI.Call(oForm, "nbiAddActionItem_LinkClicked", null, null);
                Assert.Equal(new object[] { "J23 point one", "J23 point two" },
                    UI.Rows(oTools, "SELECT ITEM_DESCRIPTION FROM MOM_DETAILS WHERE MOM_ID = @p0 AND ITEM_TYPE = 1 ORDER BY ITEM_ID", iMomId).Rows.Cast<DataRow>().Select(r => r[0]));

                SelectPoint(oForm, "J23 point one");
                // Editing point one sets its actionees to both AKUMAR and LCHEN.
                UI.On<frmMOMPointsAdd>(f => FillPoint(f, "J23 point one edited", "AKUMAR", "LCHEN"));
                UI.Call(oForm, "nbiEditActionItem_LinkClicked", null, null);
                Assert.Equal(new object[] { "AKUMAR", "LCHEN" },
                    UI.Rows(oTools, "SELECT a.ACTIONEE FROM MOM_AI_ACTIONEE a JOIN MOM_DETAILS d ON d.ITEM_ID = a.ITEM_ID WHERE d.ITEM_DESCRIPTION = 'J23 point one edited' ORDER BY 1").Rows.Cast<DataRow>().Select(r => r[0]));

                // View, on the point's menu, opens it read-only.
                SelectPoint(oForm, "J23 point two");
                // The menu's Opening handler, run with point two selected, sets which menu items
                // are enabled.
                UI.Call(oForm, "cmuActItem_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.True(UI.Get<ToolStripMenuItem>(oForm, "ViewToolStripItem").Enabled);
                bool bReadOnly = false;
                UI.On<frmMOMPointsAdd>(f => { bReadOnly = UI.Get<TextBox>(f, "txtDescription").ReadOnly; f.Close(); });
                // This menu handler opens the points form for the selected point; the queued step
                // records whether the description is read-only.
                UI.Call(oForm, "toolStripMenuItem6_Click", null, EventArgs.Empty);
                Assert.True(bReadOnly);

                // The delete acts on point two, which is still selected.
                UI.Call(oForm, "mnuDeleteItem_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { "J23 point one edited" },
                    UI.Rows(oTools, "SELECT ITEM_DESCRIPTION FROM MOM_DETAILS WHERE MOM_ID = @p0", iMomId).Rows.Cast<DataRow>().Select(r => r[0]));
                // Point one's two actionees remain and point two's actionee row is gone with it.
                Assert.Equal(2, UI.Rows(oTools, "SELECT * FROM MOM_AI_ACTIONEE WHERE MOM_ID = @p0", iMomId).Rows.Count);
            }
        }

        [Fact]
        public void ApproveThenCloseMOM()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            using (frmMOM oForm = NewMOM(oTools, "T-MOM-20", "J20 subject"))
            {
                // Approval sets status 3 and records JSMITH as the approver.
                UI.Call(oForm, "nbiApporveMOM_LinkClicked", null, null);
                Assert.Equal(new object[] { 3, "JSMITH" }, UI.Rows(oTools, "SELECT STATUS, APPROVED_BY FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-20'").Rows[0].ItemArray);
                Assert.Equal("APPROVED", UI.Get<TextBox>(oForm, "txtStatus").Text);

                // No to the confirmation leaves it approved.
                UI.Answer(DialogResult.No);
                UI.Call(oForm, "nbiCloseMOM_LinkClicked", null, null);
                Assert.Equal(3, UI.Scalar(oTools, "SELECT STATUS FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-20'"));

                // The second close has no No queued and closes the MOM: status 2, with the closer
                // and the board's chairman stored.
                UI.Call(oForm, "nbiCloseMOM_LinkClicked", null, null);
                Assert.Equal(new object[] { 2, "JSMITH", "MBROWN" }, UI.Rows(oTools, "SELECT STATUS, CLOSED_BY, CLOSED_CHAIRMAN FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-20'").Rows[0].ItemArray);
                Assert.Equal("CLOSED", UI.Get<TextBox>(oForm, "txtStatus").Text);
            }
        }

        [Fact]
        public void TheImportOptionsFollowTheMOMShown()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            NewMOM(oTools, "T-MOM-O1", "Draft").Dispose();
            NewMOM(oTools, "T-MOM-O2", "Released").Dispose();
            // Status 1 makes T-MOM-O2 released, while T-MOM-O1 stays a draft.
            UI.Exec(oTools, "UPDATE MOM_MASTER SET STATUS = 1 WHERE MOM_REF_NO = 'T-MOM-O2'");
            string[] asItems = { "importFromExcelToolStripMenuItem", "importOpenPointsFromPreviousMOMToolStripMenuItem" };
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-O2"))
            {
                // With the released MOM loaded, neither import item is enabled.
                Assert.DoesNotContain(asItems, s => UI.Get<ToolStripMenuItem>(oForm, s).Enabled);
                UI.Call(oForm, "btnClear_Click", null, EventArgs.Empty);
                // Clear and then New starts an unsaved MOM, which enables both items.
                UI.Call(oForm, "btnNew_Click", null, EventArgs.Empty);
                Assert.All(asItems, s => Assert.True(UI.Get<ToolStripMenuItem>(oForm, s).Enabled));

                UI.Call(oForm, "btnClear_Click", null, EventArgs.Empty);
                UI.Get<TextBox>(oForm, "txtMOMRefNo").Text = "T-MOM-O1";
                // Loading the draft by reference keeps both items enabled, and the Excel item then
                // opens frmImportFromExcel.
                UI.Call(oForm, "txtMOMRefNo_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.All(asItems, s => Assert.True(UI.Get<ToolStripMenuItem>(oForm, s).Enabled));
                bool bOpened = false;
                UI.On<frmImportFromExcel>(f => { bOpened = true; f.Close(); });
                UI.Call(oForm, "importFromExcelToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.True(bOpened);
            }
        }

        [Fact]
        public void EmptySubjectIsRefusedWithItsMessage()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // NewMOM is given an empty subject, so Save has to be refused and no row stored.
            NewMOM(oTools, "T-MOM-S", "").Dispose();
            Assert.Contains("Please enter the subject.", UI.Messages);
            Assert.Empty(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-S'").Rows);
        }

        [Fact]
        public void UserWithoutRightsIsRefusedCreatingAndDeleting()
        {
            // A MOM without a board: the rights table alone decides.
            Shared.Tools oTools = UI.Session("JSMITH");
            using (frmMOM oForm = new frmMOM(ref oTools))
            {
                oForm.Show();
                UI.Call(oForm, "btnNew_Click", null, EventArgs.Empty);
                UI.Get<ComboBox>(oForm, "cmbMeetingFor").SelectedItem = "OTHERS";
                // Without a board, the convener and chairman are chosen in the user picker, each
                // pick queued before its button.
                UI.Pick(r => r["LOGIN_NAME"].ToString() == "JSMITH");
                UI.Call(oForm, "btnConvener_Click", null, EventArgs.Empty);
                UI.Pick(r => r["LOGIN_NAME"].ToString() == "MBROWN");
                UI.Call(oForm, "btnChairman_Click", null, EventArgs.Empty);
                UI.Get<TextBox>(oForm, "txtMOMRefNo").Text = "T-MOM-R";
                UI.Get<TextBox>(oForm, "txtSubject").Text = "No board";
                UI.Call(oForm, "btnSave_Click", null, EventArgs.Empty);
            }
            // The MOM is stored with an empty BOARD_CODE.
            Assert.Single(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-R' AND BOARD_CODE = ''").Rows);

            // PNOVAK lacks the rights, so the same MOM is reopened under that login.
            oTools = UI.Session("PNOVAK");
            using (frmMOM oForm = OpenMOM(oTools, "T-MOM-R"))
            {
                UI.Call(oForm, "btnRemove_Click", null, EventArgs.Empty);
                Assert.Contains(UI.Messages, m => m.StartsWith("You do not have rights to delete"));
                Assert.Single(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-R'").Rows);

                UI.Messages.Clear();
                // New is disabled for PNOVAK, yet its handler is called directly to check that
                // Save refuses on its own.
                Assert.False(UI.Get<ToolStripButton>(oForm, "btnNew").Enabled);
                UI.Call(oForm, "btnNew_Click", null, EventArgs.Empty);
                UI.Get<ComboBox>(oForm, "cmbMeetingFor").SelectedItem = "OTHERS";
                UI.Pick(r => r["LOGIN_NAME"].ToString() == "PNOVAK");
                UI.Call(oForm, "btnConvener_Click", null, EventArgs.Empty);
                UI.Call(oForm, "btnChairman_Click", null, EventArgs.Empty);
                UI.Get<TextBox>(oForm, "txtMOMRefNo").Text = "T-MOM-P";
                UI.Get<TextBox>(oForm, "txtSubject").Text = "Not allowed";
                UI.Call(oForm, "btnSave_Click", null, EventArgs.Empty);
                // The refusal is reported by a message that starts with this text, and no T-MOM-P
                // row is stored.
                Assert.Contains(UI.Messages, m => m.StartsWith("You do not have rights to create a MOM."));
                Assert.Empty(UI.Rows(oTools, "SELECT * FROM MOM_MASTER WHERE MOM_REF_NO = 'T-MOM-P'").Rows);
            }
        }

        [Fact]
        public void PointsFormRefusesActionItemWithoutActionee()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            using (frmMOM oForm = NewMOM(oTools, "T-MOM-A", "Actionee check"))
            {
                // FillPoint is given no actionees, so the user picker is skipped and Save is
                // pressed on an action item without actionees.
                UI.On<frmMOMPointsAdd>(f => FillPoint(f, "No actionee"));
                UI.Call(oForm, "nbiAddActionItem_LinkClicked", null, null);
            }
            // The refusal message is logged and no point with this description is stored.
            Assert.Contains("Add at least one actionee to the action item.", UI.Messages);
            Assert.Empty(UI.Rows(oTools, "SELECT * FROM MOM_DETAILS WHERE ITEM_DESCRIPTION = 'No actionee'").Rows);
        }
    }
}
