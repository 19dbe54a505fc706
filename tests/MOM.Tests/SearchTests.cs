/*
 * UI tests that drive the MOM forms against the session's database. Each test opens a session with
 * UI.Session, seeds rows with SQL where needed, and then registers UI.On handlers and UI.Pick row
 * choices before the click that opens the matching form or picker. Private handlers are invoked by
 * name through UI.Call. Dialog texts are read back from UI.Messages, and results are checked in
 * the form's text boxes, their Tag values or the tables.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace MOM.Tests
{
    /// <summary>Finding a MOM, the board and reference-object and user pickers of a new MOM, the action-point link form.</summary>
    public class SearchTests
    {
        /// <summary>A created OTHERS meeting of the board; its reference is "T-SEARCH-&lt;id&gt;".</summary>
        private static string NewMom(Shared.Tools oTools, string sSubject, string sBoard)
        {
            // ExecuteParam takes the row count and error text by ref, so both must be initialised
            // variables.
            int iRows = 0;
            string sErr = string.Empty;
            // The reference is built from this id, so each call gives a distinct "T-SEARCH-"
            // reference that the tests can find in the lists.
            int iMomId = UI.NextMOMId(oTools);
            // The INSERT…SELECT copies the convener and chairman from the board's BOARD_MSTR row.
            // If the board code has no row, nothing is inserted and the assertion of one row
            // fails.
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_ID, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, MEETING_DATE, STATUS, CONVENER, CHAIRMAN, IS_CIRCULATED) "
                + "SELECT @p0, @p1, 0, 'OTHERS', BOARD_CODE, localtimestamp, @p2, 'JSMITH', localtimestamp, 0, CONVENOR, CHAIRMAN, 0 FROM BOARD_MSTR WHERE BOARD_CODE = @p3",
                new object[] { iMomId, "T-SEARCH-" + iMomId, sSubject, sBoard }, ref iRows, ref sErr));
            return "T-SEARCH-" + iMomId;
        }

        /// <summary>frmMOM as the shell opens it, after New, with the meeting-for type chosen.</summary>
        private static frmMOM NewMOMForm(ref Shared.Tools oTools, string sMeetingFor)
        {
            // The tools object is passed by ref because the form's constructor takes it that way.
            frmMOM oMOM = new frmMOM(ref oTools);
            oMOM.Show();
            UI.Call(oMOM, "btnNew_Click", null, EventArgs.Empty);
            // The meeting-for type is set after New, so the pickers opened afterwards see it.
            UI.Get<ComboBox>(oMOM, "cmbMeetingFor").Text = sMeetingFor;
            return oMOM;
        }

        /// <summary>
        /// Reads the field of each top-level node only, as strings. Convert.ToString turns a null
        /// cell into "".
        /// </summary>
        private static string[] Listed(TreeList oTree, string sField)
        {
            return oTree.Nodes.Select(n => Convert.ToString(n[sField])).ToArray();
        }

        /// <summary>
        /// Every top-level node is set, true only where the field equals the value. Any earlier
        /// selection is cleared, and all matching nodes end up selected.
        /// </summary>
        private static void SelectNode(TreeList oTree, string sField, string sValue)
        {
            foreach (TreeListNode oNode in oTree.Nodes)
                oNode.Selected = Convert.ToString(oNode[sField]) == sValue;
        }

        [Fact]
        public void SearchBySubjectAndByBoardThenSelectOpensTheMOM()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            string sRefNo = NewMom(oTools, "Zebra crossing survey", "BRD2");
            // Same subject on BRD1, so the subject search finds both meetings while the board
            // search should list only the BRD2 one.
            NewMom(oTools, "Zebra crossing survey", "BRD1");
            string[] asBySubject = null, asByBoard = null;
            UI.On<frmSearchMOM>(f =>
            {
                TreeList oList = UI.Get<TreeList>(f, "xtlSearchMom");
                // The list is read straight after the look-for text is set, with no button
                // pressed.
                UI.Get<ToolStripComboBox>(f, "tsSearchCryteria").SelectedItem = "Subject";
                UI.Get<ToolStripComboBox>(f, "tsbCmblookFor").Text = "zebra cross";
                asBySubject = Listed(oList, "MOM_REF_NO");
                // Advanced search: meeting for OTHERS, the board from the board picker.
                UI.Call(f, "tsbtnAdvanced_Click", null, EventArgs.Empty);
                UI.Get<ComboBox>(f, "cmbmeetingfor").Text = "OTHERS";
                // The row choice is registered before btnBoard_Click opens the board picker, which
                // then takes the BRD2 row.
                UI.Pick(r => r["BOARD_CODE"].ToString() == "BRD2");
                UI.Call(f, "btnBoard_Click", null, EventArgs.Empty);
                UI.Call(f, "tsbtnSearch_Click", null, EventArgs.Empty);
                asByBoard = Listed(oList, "MOM_REF_NO");
                // The meeting is selected before toolStripButton1_Click hands it back to frmMOM.
                SelectNode(oList, "MOM_REF_NO", sRefNo);
                UI.Call(f, "toolStripButton1_Click", null, EventArgs.Empty);
            });
            using (frmMOM oMOM = new frmMOM(ref oTools))
            {
                oMOM.Show();
                // Opening the search here runs the frmSearchMOM handler above, which fills both
                // arrays and selects the meeting.
                UI.Call(oMOM, "btnOPen_ButtonClick", null, EventArgs.Empty);

                Assert.Equal(2, asBySubject.Count(s => s.StartsWith("T-SEARCH-")));
                Assert.Contains(sRefNo, asByBoard);
                // The board search must list exactly the OTHERS meetings of BRD2 in the table. For
                // example, three such rows require three listed references.
                Assert.Equal(Convert.ToInt32(oTools.GetScalarParam("SELECT COUNT(*) FROM MOM_MASTER WHERE BOARD_CODE = 'BRD2' AND OBJECT_TYPE = 'OTHERS'", new object[0])), asByBoard.Length);
                Assert.Equal(sRefNo, UI.Get<TextBox>(oMOM, "txtMOMRefNo").Text);
                Assert.Equal("Zebra crossing survey", UI.Get<TextBox>(oMOM, "txtSubject").Text);
                // The board code is kept in Tag, while the text box shows the board.
                Assert.Equal("BRD2", Convert.ToString(UI.Get<TextBox>(oMOM, "txtBoard").Tag));
                // The convener was copied from BRD2's BOARD_MSTR row by NewMom.
                Assert.Equal("Li Chen", UI.Get<TextBox>(oMOM, "txtConvener").Text);
            }
        }

        [Fact]
        public void TheSearchReferencePickerRefusesAnApprovedCRAndTakesAnOpenCN()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // ON CONFLICT DO NOTHING lets the seed rows survive repeated runs with the same ids.
            // Status 2 is the approved state the test name refers to.
            UI.Exec(oTools, "INSERT INTO CR_MST (CR_ID, CR_REF_NO, DESCRIPTION, STATUS) VALUES (7001, 'T-SEARCH-APPROVED', 'Approved', 2) ON CONFLICT DO NOTHING");
            UI.Exec(oTools, "INSERT INTO DCN_MST (DCN_ID, DCN_REF_NO, DESCRIPTION, STATUS) VALUES (7002, 'T-SEARCH-OPEN', 'Open', 0) ON CONFLICT DO NOTHING");
            string[] asRefs = new string[2];
            UI.On<frmSearchMOM>(f =>
            {
                UI.Call(f, "tsbtnAdvanced_Click", null, EventArgs.Empty);
                // Each row holds the meeting-for type, the key column the picker matches on, and
                // the id to pick.
                string[,] asPicks = { { "CR", "CR_ID", "7001" }, { "CN", "DCN_ID", "7002" } };
                for (int i = 0; i < 2; i++)
                {
                    UI.Get<ComboBox>(f, "cmbmeetingfor").Text = asPicks[i, 0];
                    // The lambda reads i when the picker runs inside btnbrowse_Click, so the pick
                    // must be consumed in the same pass of the loop.
                    UI.Pick(r => r[asPicks[i, 1]].ToString() == asPicks[i, 2]);
                    UI.Call(f, "btnbrowse_Click", null, EventArgs.Empty);
                    // A refused pick leaves the reference box empty, which is why the first
                    // expected entry is "".
                    asRefs[i] = UI.Get<TextBox>(f, "txtobjref").Text;
                }
                // The form is closed without a selection, so frmMOM opens no meeting.
                f.Close();
            });
            using (frmMOM oMOM = new frmMOM(ref oTools))
            {
                oMOM.Show();
                UI.Call(oMOM, "btnOPen_ButtonClick", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { "", "T-SEARCH-OPEN" }, asRefs);
            // Only the approved change request produces a message. The open CN is accepted
            // silently.
            Assert.Equal(new[] { "The selected change request is already approved." }, UI.Messages);
        }

        [Fact]
        public void ASearchWithNoMatchListsNothingAndAnUnknownTypedReferenceIsReported()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // The -1 start value makes the test fail if the handler never runs.
            int iListed = -1;
            UI.On<frmSearchMOM>(f =>
            {
                UI.Get<ToolStripComboBox>(f, "tsSearchCryteria").SelectedItem = "Subject";
                UI.Get<ToolStripComboBox>(f, "tsbCmblookFor").Text = "no such subject";
                iListed = UI.Get<TreeList>(f, "xtlSearchMom").Nodes.Count;
                // Nothing is listed, so this hands no meeting back, and the reference box stays
                // empty.
                UI.Call(f, "toolStripButton1_Click", null, EventArgs.Empty);
                f.Close();
            });
            using (frmMOM oMOM = new frmMOM(ref oTools))
            {
                oMOM.Show();
                UI.Call(oMOM, "btnOPen_ButtonClick", null, EventArgs.Empty);
                TextBox txtMOMRefNo = UI.Get<TextBox>(oMOM, "txtMOMRefNo");
                Assert.Equal(0, iListed);
                Assert.Equal("", txtMOMRefNo.Text);

                txtMOMRefNo.Text = "T-SEARCH-NONE";
                // Return in the reference box looks up the typed reference, and an unknown one is
                // reported by message.
                UI.Call(oMOM, "txtMOMRefNo_KeyDown", txtMOMRefNo, new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "No MOM was found with the reference number T-SEARCH-NONE" }, UI.Messages);
            }
        }

        [Fact]
        public void PickingTheBoardOfAProjectFillsTheBoardItsPeopleAndTheNextReference()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            string sSerial = "SELECT NEXT_SERIAL_NO FROM ORDER_MOM_BOARD WHERE ORDER_ID = 2 AND BOARD_CODE = 'BRD1'";
            // The serial is read before the test so the expected reference and the increment can
            // be derived from it.
            int iNext = Convert.ToInt32(oTools.GetScalarParam(sSerial, new object[0]));
            string sNextRef = null;
            UI.On<frmBoardSearch>(f =>
            {
                // The board picker reports the next reference through FireEvent. With a serial of
                // 5, it must be "ORD-002-BRD1-5".
                f.FireEvent += (s, e) => sNextRef = e.svMomRef;
                // No node is selected here, yet the test expects BRD1 and the order's people to
                // come back.
                UI.Call(f, "btnSelect_Click", null, EventArgs.Empty);
            });
            using (frmMOM oMOM = NewMOMForm(ref oTools, "PROJECT"))
            {
                UI.Pick(r => r["ORDER_NO"].ToString() == "ORD-002");
                // The reference object is picked before the board, since the board picker refuses
                // to open without one.
                UI.Call(oMOM, "btnMOMRef_Click_1", null, EventArgs.Empty);
                UI.Call(oMOM, "btnBoard_Click_1", null, EventArgs.Empty);

                Assert.Equal("Control room", UI.Get<TextBox>(oMOM, "txtRef").Text);
                Assert.Equal("Engineering Review Board", UI.Get<TextBox>(oMOM, "txtBoard").Text);
                Assert.Equal("JSMITH", UI.Get<TextBox>(oMOM, "txtConvener").Text);
                Assert.Equal("MBROWN", UI.Get<TextBox>(oMOM, "txtChairman").Text);
                Assert.Equal("ORD-002-BRD1-" + iNext, sNextRef);

                // Saving the meeting takes the order's serial number for the board.
                UI.Get<TextBox>(oMOM, "txtSubject").Text = "Board pick";
                UI.Call(oMOM, "btnSave_Click", null, EventArgs.Empty);
                Assert.Equal("BRD1", Convert.ToString(oTools.GetScalarParam("SELECT BOARD_CODE FROM MOM_MASTER WHERE MOM_REF_NO = @p0", new object[] { UI.Get<TextBox>(oMOM, "txtMOMRefNo").Text })));
                // Saving consumes one serial number. For example, 5 becomes 6.
                Assert.Equal(iNext + 1, Convert.ToInt32(oTools.GetScalarParam(sSerial, new object[0])));
                Assert.Equal("CREATED", UI.Get<TextBox>(oMOM, "txtStatus").Text);
            }
        }

        [Fact]
        public void TheBoardNeedsTheReferenceObjectFirst_OthersOffersEveryBoardAndUsersArePickedWithoutOne()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            string[] asBoards = null;
            bool bOpened = false;
            // This handler only records that the board picker opened, so the assertion below can
            // prove it did not.
            UI.On<frmBoardSearch>(f => { bOpened = true; f.Close(); });
            using (frmMOM oMOM = NewMOMForm(ref oTools, "TASK"))
            {
                UI.Call(oMOM, "btnBoard_Click_1", null, EventArgs.Empty);
                Assert.False(bOpened);
                Assert.Equal(new[] { "Please select the TASK reference before adding items." }, UI.Messages);

                // A second handler is registered before the next click, which opens the picker
                // once OTHERS needs no reference.
                UI.On<frmBoardSearch>(f =>
                {
                    TreeList oTree = UI.Get<TreeList>(f, "xtlBoard");
                    asBoards = Listed(oTree, "BOARD_CODE");
                    SelectNode(oTree, "BOARD_CODE", "BRD2");
                    UI.Call(f, "btnSelect_Click", null, EventArgs.Empty);
                });
                UI.Get<ComboBox>(oMOM, "cmbMeetingFor").Text = "OTHERS";
                UI.Call(oMOM, "btnBoard_Click_1", null, EventArgs.Empty);
                // For OTHERS the picker lists both boards in this order, not just those of one
                // object.
                Assert.Equal(new[] { "BRD1", "BRD2" }, asBoards);
                Assert.Equal("Quality Board", UI.Get<TextBox>(oMOM, "txtBoard").Text);
                Assert.Equal("LCHEN", UI.Get<TextBox>(oMOM, "txtConvener").Text);
                Assert.Equal("AKUMAR", UI.Get<TextBox>(oMOM, "txtChairman").Text);

                // Without a board the convener and chairman are picked by hand.
                UI.Call(oMOM, "btnRemoveBoard_Click", null, EventArgs.Empty);
                // Users are matched on LOGIN_NAME, and the chosen login ends up in the text box's
                // Tag.
                UI.Pick(r => r["LOGIN_NAME"].ToString() == "AKUMAR");
                UI.Call(oMOM, "btnConvener_Click", null, EventArgs.Empty);
                UI.Pick(r => r["LOGIN_NAME"].ToString() == "MBROWN");
                UI.Call(oMOM, "btnChairman_Click", null, EventArgs.Empty);
                Assert.Equal("", UI.Get<TextBox>(oMOM, "txtBoard").Text);
                Assert.Equal("AKUMAR", Convert.ToString(UI.Get<TextBox>(oMOM, "txtConvener").Tag));
                Assert.Equal("MBROWN", Convert.ToString(UI.Get<TextBox>(oMOM, "txtChairman").Tag));
            }
        }

        [Fact]
        public void TheReferencePickersFillTheReferenceAndRefuseObjectsThatCannotHaveAMOM()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iRows = 0;
            string sErr = string.Empty;
            // Status 4 marks the document that the pickers must refuse.
            oTools.ExecuteParam("INSERT INTO DOC_MSTR (IDOC_ID, DOC_NO, DESCRIPTION, REVISION_NO, STATUS, ORDER_ID) VALUES (7001, 'T-SEARCH-OBSOLETE', 'Obsolete', 0, 4, 1) ON CONFLICT DO NOTHING", new object[0], ref iRows, ref sErr);
            oTools.ExecuteParam("INSERT INTO CR_MST (CR_ID, CR_REF_NO, DESCRIPTION, STATUS) VALUES (7001, 'T-SEARCH-APPROVED', 'Approved', 2) ON CONFLICT DO NOTHING", new object[0], ref iRows, ref sErr);
            // Each row holds the meeting-for type, key column, id and the reference text expected.
            // An empty text means the pick is refused.
            string[,] asCases = {
                { "DOCUMENT", "IDOC_ID", "2", "DOC-002" }, { "TASK", "TASK_ID", "1", "Detail design" },
                { "CR", "CR_ID", "1", "CR-001" }, { "CN", "DCN_ID", "1", "DCN-001" },
                { "DOCUMENT", "IDOC_ID", "7001", "" }, { "CR", "CR_ID", "7001", "" } };
            using (frmMOM oMOM = NewMOMForm(ref oTools, "PROJECT"))
            {
                TextBox txtRef = UI.Get<TextBox>(oMOM, "txtRef");
                for (int i = 0; i < asCases.GetLength(0); i++)
                {
                    // Copied into locals declared in the loop, so each pass's lambda sees its own
                    // field and id.
                    string sField = asCases[i, 1], sId = asCases[i, 2];
                    UI.Get<ComboBox>(oMOM, "cmbMeetingFor").Text = asCases[i, 0];
                    // Cleared first so a refused pick shows "" rather than the previous case's
                    // reference.
                    txtRef.Text = "";
                    UI.Pick(r => r[sField].ToString() == sId);
                    UI.Call(oMOM, "btnMOMRef_Click_1", null, EventArgs.Empty);
                    Assert.Equal(asCases[i, 3], txtRef.Text);
                    // The Tag check applies only to accepted picks, where the id is stored in Tag.
                    if (asCases[i, 3] != "")
                        Assert.Equal(sId, Convert.ToString(txtRef.Tag));
                }
                // Exactly two messages, one per refused case, in the order the cases ran.
                Assert.Equal(new[] { "The selected document is in a status that does not allow it to be linked.", "The selected change request is already approved." }, UI.Messages);
            }
        }

        [Fact]
        public void TheActionPointLinkPickersFillItsFields()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            UI.On<frmActionPointsSearch>(f =>
            {
                // Find searches nested controls too, so the filter box is found wherever it sits
                // on the form.
                f.Controls.Find("txtFilter", true)[0].Text = "review";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            UI.On<Search.frmUserList>(f =>
            {
                f.Controls.Find("txtFilter", true)[0].Text = "LCHEN";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            using (frmActionPointLink oLink = new frmActionPointLink())
            {
                oLink.Show();
                UI.Call(oLink, "btnSelectActionReq_Click", null, EventArgs.Empty);
                // Both pickers run in turn, each served by its handler registered above.
                UI.Call(oLink, "btnSelectActione_Click", null, EventArgs.Empty);
                Assert.Equal("Review the document", UI.Get<TextBox>(oLink, "txtActionReq").Text);
                Assert.Equal("LCHEN", UI.Get<TextBox>(oLink, "txtActionee").Text);
                Assert.Empty(UI.Messages);

                // Clear empties the text boxes of the owner form, those in its panels too.
                Panel oPanel = new Panel();
                TextBox oInPanel = new TextBox { Text = "x" };
                oPanel.Controls.Add(oInPanel);
                // A Label and a panel holding a text box are added to the owner form. Only the
                // nested text box is checked after Clear.
                oLink.OwnerForm.Controls.AddRange(new Control[] { new Label(), oPanel });
                UI.Call(oLink, "tslClear_Click", null, EventArgs.Empty);
                Assert.Equal("", oInPanel.Text);
            }
        }
    }
}
