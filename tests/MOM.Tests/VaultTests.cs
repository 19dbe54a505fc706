/*
 * Drives the document vault through its forms: frmActionItemAttachments for files on an action
 * item, and frmMomAttachments for vault documents linked to a MOM. Each test seeds a MOM with one
 * open action item through NewMOM, then opens the form either directly or from frmMOM, the way a
 * user would. UI answers each modal dialog, while ChooseFile and UI.Pick take the user's part in
 * the file dialog and in the picker. Results are checked in ACTION_ITEM_ATTACHMENTS, FILE_INDEX
 * and DOC_INFO_ASSO, in the vault folder, and in the messages UI recorded.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MOM.Tests
{
    /// <summary>The document vault: files on an action item, documents on a MOM.</summary>
    public class VaultTests
    {
        /// <summary>
        /// A created MOM of board BRD1 (convener JSMITH) with one open action item of JSMITH. Its dates
        /// fall on days 1-12: frmMOM.Refresh writes them back as dd/MM text into DateTime columns,
        /// which only parses in any culture for such days.
        /// </summary>
        private static int NewMOM(Shared.Tools oTools, string sRefNo, ref int riItemId)
        {
            DataTable oDt = null;
            string sErr = string.Empty;
            int iRows = 0;
            // Item ids are taken from the highest ITEM_ID across every MOM, so they are unique
            // table-wide: with items up to 57 the new item gets 58, and COALESCE gives 1 on an
            // empty table.
            Assert.Equal(1, oTools.GetDataParam("SELECT COALESCE(MAX(ITEM_ID), 0) + 1 AS ITEM_ID FROM MOM_DETAILS", null, ref oDt, ref sErr));
            // Both ids are read before any insert, so neither query sees the rows this call is
            // about to add.
            int iMomId = UI.NextMOMId(oTools);
            riItemId = Convert.ToInt32(oDt.Rows[0]["ITEM_ID"]);
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, MEETING_DATE, STATUS, CONVENER, CHAIRMAN, START_TIME, END_TIME, IS_CIRCULATED) "
                + "VALUES (@p0, @p1, 'OTHERS', 'BRD1', '2030-01-05 10:00', 'Vault', 'JSMITH', '2030-01-05 10:00', 0, 'JSMITH', 'MBROWN', '', '', 0)", new object[] { iMomId, sRefNo }, ref iRows, ref sErr));
            // The item row stays open here; the closed case in the refusal test comes from the
            // form's second constructor argument, not from this row.
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, STATUS, ACT_REQ, CREATED_ON, CREATED_BY, ACTION_RULE) "
                + "VALUES (@p0, @p1, 1, 'Check the drawings', '2030-01-12', 0, 'Review', '2030-01-05 10:00', 'JSMITH', 0)", new object[] { iMomId, riItemId }, ref iRows, ref sErr));
            // The actionee is the same fixed login whatever login the session runs as.
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, 'JSMITH', 0)", new object[] { iMomId, riItemId }, ref iRows, ref sErr));
            return iMomId;
        }

        /// <summary>frmMOM as the Minutes of Meeting menu opens it, on the MOM whose reference is typed.</summary>
        private static frmMOM OpenMOM(Shared.Tools oTools, string sRefNo)
        {
            frmMOM oMOM = new frmMOM(ref oTools);
            oMOM.Show();
            UI.Get<TextBox>(oMOM, "txtMOMRefNo").Text = sRefNo;
            // The Return key handler is private, so it is called by reflection with a null sender,
            // as pressing Enter in the box would.
            UI.Call(oMOM, "txtMOMRefNo_KeyDown", null, new KeyEventArgs(Keys.Return));
            return oMOM;
        }

        /// <summary>Chooses the file in the next file dialog (Mono's dialog form) as the user would: types its path and clicks Open.</summary>
        private static void ChooseFile(string sPath)
        {
            // Must be armed before the call that opens the dialog: ShowDialog blocks in its modal
            // loop, and this timer ticks inside that loop to find it.
            Timer oTimer = new Timer { Interval = 50 };
            oTimer.Tick += delegate
            {
                Form oDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                // Ticks before the dialog is visible just return and try again 50 ms later.
                if (oDialog == null)
                    return;
                // Disposed at once, so it serves one dialog only; each file needs its own
                // ChooseFile call.
                oTimer.Dispose();
                // The dialog form keeps its FileDialog in the private owner field, whose file name
                // box gets the path before its Open button is clicked.
                object oOwner = oDialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog);
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oOwner)).Text = sPath;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oOwner)).PerformClick();
            };
            oTimer.Start();
        }

        private static string TempFile(string sName, long lSize)
        {
            // Every file lives in one folder under the temp path, which is created if missing.
            string sPath = Path.Combine(Path.GetTempPath(), "mom-vault-tests", sName);
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            // FileMode.Create overwrites a file left by an earlier run, and SetLength gives
            // exactly lSize bytes without writing content.
            using (FileStream oFile = new FileStream(sPath, FileMode.Create))
                oFile.SetLength(lSize);
            return sPath;
        }

        [Fact]
        public void TwoFilesAreAttachedToAnActionItemListedAndOneRemoved()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId = 0;
            int iMomId = NewMOM(oTools, "T-VAULT-1", ref iItemId);
            string sFirst = TempFile("first.txt", 10), sSecond = TempFile("second.txt", 20);
            int iListed = 0;
            // The handler runs once frmMOM opens the attachments dialog modally, so all of its
            // steps happen while that dialog is up; iListed carries the count out.
            UI.On<frmActionItemAttachments>(f =>
            {
                // ChooseFile is armed before btnAdd_Click opens the file dialog.
                ChooseFile(sFirst);
                UI.Call(f, "btnAdd_Click", null, EventArgs.Empty);
                ChooseFile(sSecond);
                UI.Call(f, "btnAdd_Click", null, EventArgs.Empty);
                DevExpress.XtraTreeList.TreeList oList = UI.Get<DevExpress.XtraTreeList.TreeList>(f, "xtlAttachedDocuments");
                iListed = oList.Nodes.Count;
                // Nodes are matched on the full temp path, since that is the text typed into the
                // dialog.
                oList.FocusedNode = oList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().First(n => n["ORIGINAL_FILE_NAME"].ToString() == sFirst);
                UI.Call(f, "btnRemove_Click", null, EventArgs.Empty);
                // Closing ends the modal loop, so the link handler returns and the asserts run.
                f.Close();
            });
            using (frmMOM oMOM = OpenMOM(oTools, "T-VAULT-1"))
                UI.Call(oMOM, "nbiActionItemAttachment_LinkClicked", null, null);

            Assert.Equal(2, iListed);
            DataTable oDt = UI.Rows(oTools, "SELECT A.ORIGINAL_FILE_NAME, F.STORED_NAME FROM ACTION_ITEM_ATTACHMENTS A JOIN FILE_INDEX F ON F.FILE_ID = A.FILE_ID WHERE A.MOM_ID = @p0 AND A.ITEM_ID = @p1", iMomId, iItemId);
            // Only the second file remains.
            Assert.Equal(sSecond, Assert.Single(oDt.Rows.Cast<DataRow>())["ORIGINAL_FILE_NAME"]);
            // Its stored copy in the vault folder is 20 bytes, the size TempFile gave it.
            Assert.Equal(20, new FileInfo(Path.Combine(Shared.Tools.GetFolder("VaultFolder"), oDt.Rows[0]["STORED_NAME"].ToString())).Length);
            Assert.Contains("The attachment was removed successfully.", UI.Messages);
        }

        [Fact]
        public void AClosedItemARestrictedTypeAFileOverTheSizeLimitAndNoSelectionAreRefused()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId = 0;
            int iMomId = NewMOM(oTools, "T-VAULT-2", ref iItemId);
            // FILE_INDEX is counted first, so the end can show that no refused file added a row
            // there.
            int iFiles = UI.Rows(oTools, "SELECT FILE_ID FROM FILE_INDEX").Rows.Count;
            // With 1 as the second argument the form treats the item as closed, and Add is refused
            // before any file dialog opens.
            using (frmActionItemAttachments oForm = new frmActionItemAttachments(ref oTools, 1) { MOM_ID = iMomId, ItemId = iItemId })
            {
                oForm.Show();
                UI.Call(oForm, "btnAdd_Click", null, EventArgs.Empty);
            }
            // With 0 the item is open; Remove with no node focused is refused first.
            using (frmActionItemAttachments oForm = new frmActionItemAttachments(ref oTools, 0) { MOM_ID = iMomId, ItemId = iItemId })
            {
                oForm.Show();
                UI.Call(oForm, "btnRemove_Click", null, EventArgs.Empty);
                // The .EXE file is only 10 bytes, so its refusal can come only from its extension.
                ChooseFile(TempFile("setup.EXE", 10));
                UI.Call(oForm, "btnAdd_Click", null, EventArgs.Empty);
                // One byte more than the MaxFileSize setting, the smallest size that must be
                // refused.
                ChooseFile(TempFile("scan.pdf", Convert.ToInt64(Shared.Tools.GetSetting("MaxFileSize")) + 1));
                UI.Call(oForm, "btnAdd_Click", null, EventArgs.Empty);
            }

            // The four refusals appear in the order they were tried, and since Session cleared
            // Messages no other message may appear.
            Assert.Equal(new[] { "This action item is closed. Its attachments cannot be changed.", "Please select an attachment to remove.", "Files of type .EXE may not be attached.", "The file is larger than the allowed 10240 KB." }, UI.Messages);
            Assert.Empty(UI.Rows(oTools, "SELECT FILE_ID FROM ACTION_ITEM_ATTACHMENTS WHERE ITEM_ID = @p0", iItemId).Rows);
            // No refused file left a FILE_INDEX row behind.
            Assert.Equal(iFiles, UI.Rows(oTools, "SELECT FILE_ID FROM FILE_INDEX").Rows.Count);
        }

        [Fact]
        public void TwoDocumentsAreAssociatedWithAMOMListedViewedAndOneRemoved()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iItemId = 0;
            int iMomId = NewMOM(oTools, "T-VAULT-3", ref iItemId);
            // The view is expected to leave a copy in the Cache folder under the user's local app
            // data; deleting it first means File.Exists later proves the view wrote it.
            string sViewed = Path.Combine(oTools.LocalUserAppDataPath, "Cache", "DOC-001.pdf");
            File.Delete(sViewed);
            int iListed = 0;
            UI.On<frmMomAttachments>(f =>
            {
                foreach (int iDoc in new[] { 1, 2 })
                {
                    // Each pass sets the picker to choose only the row with that IDOC_ID before
                    // Add opens it.
                    UI.Pick(r => Convert.ToInt32(r["IDOC_ID"]) == iDoc);
                    UI.Call(f, "mnuAdd_Click", null, EventArgs.Empty);
                }
                DevExpress.XtraTreeList.TreeList oList = UI.Get<DevExpress.XtraTreeList.TreeList>(f, "xtlAttachedDocuments");
                iListed = oList.Nodes.Count;
                // The MOM document list names its column ORIGINAL_F_NAME, not the name the action
                // item list uses.
                oList.FocusedNode = oList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().First(n => n["ORIGINAL_F_NAME"].ToString() == "DOC-001.pdf");
                UI.Call(f, "mnuView_Click", null, EventArgs.Empty);
                UI.Call(f, "mnuRemove_Click", null, EventArgs.Empty);
                f.Close();
            });
            using (frmMOM oMOM = OpenMOM(oTools, "T-VAULT-3"))
                UI.Call(oMOM, "mnuAttach_Click", null, EventArgs.Empty);

            Assert.Equal(2, iListed);
            Assert.True(File.Exists(sViewed));
            // Links are looked up by LINK_OBJECT_TYPE 4 and this MOM's id; only document 2 may
            // remain.
            DataTable oDt = UI.Rows(oTools, "SELECT IDOC_ID FROM DOC_INFO_ASSO WHERE LINK_OBJECT_TYPE = 4 AND LINK_OBJECT_ID = @p0", iMomId);
            Assert.Equal(2, Convert.ToInt32(Assert.Single(oDt.Rows.Cast<DataRow>())["IDOC_ID"]));
            Assert.Contains("The attachment was removed successfully.", UI.Messages);
        }

        [Fact]
        public void OnlyTheConvenerAddsDocumentsToAMOMWithOrWithoutABoard()
        {
            // The session login is not the convener NewMOM writes, so every add below must be
            // refused.
            Shared.Tools oTools = UI.Session("LCHEN");
            int iItemId = 0;
            int iMomId = NewMOM(oTools, "T-VAULT-4", ref iItemId);
            // iItemId is overwritten by the second call; only the MOM ids matter here.
            int iNoBoardId = NewMOM(oTools, "T-VAULT-4B", ref iItemId);
            // With BOARD_CODE cleared, the refusal must also hold for a MOM that has no board.
            UI.Exec(oTools, "UPDATE MOM_MASTER SET BOARD_CODE = '' WHERE MOM_ID = @p0", iNoBoardId);
            // The picker takes every row, so a refusal cannot come from an empty pick.
            UI.Pick(r => true);
            foreach (int iId in new[] { iMomId, iNoBoardId })
                using (frmMomAttachments oForm = new frmMomAttachments(ref oTools, iId))
                {
                    oForm.Show();
                    UI.Call(oForm, "mnuAdd_Click", null, EventArgs.Empty);
                }

            Assert.Equal(new[] { "Only the convener of the board can add attachments.", "Only the convener of the board can add attachments." }, UI.Messages);
            // Neither MOM gained a document link.
            Assert.Empty(UI.Rows(oTools, "SELECT IDOC_ID FROM DOC_INFO_ASSO WHERE LINK_OBJECT_ID IN (@p0, @p1)", iMomId, iNoBoardId).Rows);
        }
    }
}
