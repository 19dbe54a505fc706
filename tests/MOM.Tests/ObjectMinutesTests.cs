/*
 * Checks which minutes are listed for an object. AddMOM writes MOM_MASTER rows keyed by the stored
 * type text, object id and revision. ListFromShell drives the shell's menu through the
 * object-selection dialog into frmShowMOM and reads the reference numbers from its tree. Handlers
 * for both dialogs are registered before the menu click. The tests show ORDER finds rows stored as
 * "PROJECT", DCR finds "CR" and DCN finds "CN". A revision of -1 finds rows stored with revision
 * 0, while revision 1 lists only revision 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;

namespace MOM.Tests
{
    /// <summary>The minutes held for an object, as another module lists them (ManageMOM.Show → frmShowMOM).</summary>
    public class ObjectMinutesTests
    {
        /// <summary>A MOM as frmMOM's CreateNewMOM stores it (OBJECT_TYPE is the "meeting for" text); its MOM_ID.</summary>
        private static int AddMOM(Shared.Tools oTools, string sRefNo, string sType, int iObjectId, int iRevNo)
        {
            DataTable oDt = null;
            string sErr = string.Empty;
            int iRows = 0;
            // Removes any earlier row with this reference, so reruns do not stack duplicates.
            oTools.ExecuteParam("DELETE FROM MOM_MASTER WHERE MOM_REF_NO = @p0", new object[] { sRefNo }, ref iRows, ref sErr);
            // RETURNING brings the new MOM_ID back as a one-row table. The insert must return
            // exactly one row, and sErr is shown if it does not.
            Assert.True(1 == oTools.GetDataParam("INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_ID, OBJECT_REVNO, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, "
                + "MEETING_DATE, STATUS, CONVENER, CHAIRMAN, IS_CIRCULATED) SELECT @p4, @p0, @p1, @p2, @p3, 'BRD1', localtimestamp, 'Subject ' || @p0, "
                + "'JSMITH', localtimestamp, 0, 'JSMITH', 'MBROWN', 0 RETURNING MOM_ID",
                new object[] { sRefNo, iObjectId, iRevNo, sType, UI.NextMOMId(oTools) }, ref oDt, ref sErr), sErr);
            return Convert.ToInt32(oDt.Rows[0][0]);
        }

        /// <summary>The reference numbers frmShowMOM lists for the object (through the shell's entry, as the user asks).</summary>
        private static List<string> ListFromShell(frmShell oShell, ManageMOM.MOMObject eType, int iId, int iRev, Action<frmShowMOM> oThen = null)
        {
            // Stays null if frmShowMOM never opens, which the NotNull assert below reports.
            List<string> asRefs = null;
            UI.On<frmObjectSelect>(f =>
            {
                // Chooses the object type, id and revision in the dialog, then presses OK.
                f.cboType.SelectedItem = eType;
                f.nudId.Value = iId;
                f.nudRev.Value = iRev;
                f.btnOk.PerformClick();
            });
            UI.On<frmShowMOM>(f =>
            {
                // Reads the tree's root nodes before oThen runs, so the list is the one first
                // shown.
                asRefs = UI.Get<TreeList>(f, "xtlMOM").Nodes.Select(n => Convert.ToString(n["MOM_REF_NO"])).ToList();
                if (oThen != null) oThen(f);
                f.Close();
            });
            // This single click sets off the chain: the selection dialog, then frmShowMOM, both
            // answered by the handlers above.
            oShell.mnuForObject.PerformClick();
            Assert.NotNull(asRefs);
            return asRefs;
        }

        [Fact]
        public void TheMinutesOfAnOrderAreListedAndViewOpensTheChosenOne()
        {
            Shared.Tools oTools = UI.Session("AKUMAR");
            AddMOM(oTools, "T-OBJ-1", "PROJECT", 2, 0);
            // Two MOMs for object 2 and one for object 1. Only the second one's id is kept, for
            // the View check.
            int iSecond = AddMOM(oTools, "T-OBJ-2", "PROJECT", 2, 0);
            AddMOM(oTools, "T-OBJ-3", "PROJECT", 1, 0);
            string sOpened = null, sTitle = null;
            UI.On<frmMOM>(f => { sOpened = UI.Get<TextBox>(f, "txtMOMRefNo").Text; f.Close(); });
            using (frmShell oShell = new frmShell(ref oTools))
            {
                List<string> asRefs = ListFromShell(oShell, ManageMOM.MOMObject.ORDER, 2, -1, f =>
                {
                    sTitle = f.Text;
                    TreeList oList = UI.Get<TreeList>(f, "xtlMOM");
                    // Selects the node whose MOM_ID is the second MOM, so View should open that
                    // one.
                    oList.Nodes.First(n => Convert.ToInt32(n["MOM_ID"]) == iSecond).Selected = true;
                    UI.Call(f, "btnView_Click", null, EventArgs.Empty);
                });
                // Filtered to this test's references, since other rows may also point at object 2.
                Assert.Equal(new[] { "T-OBJ-1", "T-OBJ-2" }, asRefs.Where(s => s.StartsWith("T-OBJ-")).OrderBy(s => s));
                Assert.Equal("Minutes Of Meetings For ORDER 2", sTitle);
                Assert.Equal("T-OBJ-2", sOpened);
                Assert.Empty(UI.Messages);
            }
        }

        [Fact]
        public void EachObjectTypeFindsTheMinutesStoredUnderFrmMOMsNameAndAnIdWithoutMinutesListsNone()
        {
            Shared.Tools oTools = UI.Session("PNOVAK");
            // frmMOM stores the "meeting for" choice: CR, CN, DOCUMENT, TASK (PROJECT: see the test above).
            AddMOM(oTools, "T-OBJ-CR", "CR", 1, 0);
            AddMOM(oTools, "T-OBJ-CN", "CN", 1, 0);
            AddMOM(oTools, "T-OBJ-DOC", "DOCUMENT", 1, 0);
            AddMOM(oTools, "T-OBJ-T0", "TASK", 1, 0);
            AddMOM(oTools, "T-OBJ-T1", "TASK", 1, 1);
            using (frmShell oShell = new frmShell(ref oTools))
            {
                Assert.Contains("T-OBJ-CR", ListFromShell(oShell, ManageMOM.MOMObject.DCR, 1, -1));
                Assert.Contains("T-OBJ-CN", ListFromShell(oShell, ManageMOM.MOMObject.DCN, 1, -1));
                Assert.Contains("T-OBJ-DOC", ListFromShell(oShell, ManageMOM.MOMObject.DOCUMENT, 1, -1));
                // A revision lists that revision's minutes only.
                List<string> asTask = ListFromShell(oShell, ManageMOM.MOMObject.TASK, 1, 1);
                Assert.Contains("T-OBJ-T1", asTask);
                Assert.DoesNotContain("T-OBJ-T0", asTask);
                // No minutes: an empty list, and View says there is nothing to open.
                Assert.Empty(ListFromShell(oShell, ManageMOM.MOMObject.ORDER, 99999, -1, f => UI.Call(f, "btnView_Click", null, EventArgs.Empty)));
                // Exactly one message was shown, and it is the one for nothing to open.
                Assert.Equal(new[] { WMsg.MsgManager.GetMessage("M_2137") }, UI.Messages);
            }
        }
    }
}
