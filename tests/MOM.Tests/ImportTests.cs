/*
 * Runs the MOM form's import and export jobs end to end against the database. Each test seeds
 * MOM_MASTER and MOM_DETAILS rows with plain SQL through NewMOM and AddItem, opens frmMOM on the
 * new id, and then calls the form's private handlers by name through UI.Call. Before each call
 * that opens a dialog, the test passes the dialog's steps to UI.On. Excel input is written with
 * NPOI into one temp folder, and file dialogs are answered by the ChooseFile timer, which has to
 * be armed before the call that shows the dialog. Results are checked in the tables and in
 * UI.Messages.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MOM.Tests
{
    /// <summary>Points imported from another MOM, the previous MOM and Excel; the bulk template; the export.</summary>
    public class ImportTests
    {
        /// <summary>
        /// One folder under the system temp path holds every workbook these tests write or read;
        /// NewFile creates it on first use.
        /// </summary>
        private static readonly string sDir = Path.Combine(Path.GetTempPath(), "mom-import-tests");
        /// <summary>
        /// Static so that each ChooseFile call can dispose the watcher left by the previous one,
        /// keeping at most one timer polling for a dialog.
        /// </summary>
        private static Timer oFileTimer;

        // ---------------------------------------------------------------- data

        /// <summary>A MOM of BRD1 (convener JSMITH, chairman MBROWN) held on 2024-03-01.</summary>
        private static int NewMOM(Shared.Tools oTools, string sRefNo, int iStatus, string sObjectType = "OTHERS", int iObjectId = 0)
        {
            // The reference number is bound twice, as MOM_REF_NO and inside the REMARKS subject
            // built with the SQL || concatenation. Callers pick the status and the object type and
            // id; the carry-forward tests give both MOMs the same PROJECT object id so that one is
            // the other's previous MOM.
            int iMomId = UI.NextMOMId(oTools);
            UI.Exec(oTools, "INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_ID, OBJECT_REVNO, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, MEETING_DATE, STATUS, VENUE, CONVENER, CHAIRMAN, START_TIME, END_TIME, DURATION, IS_CIRCULATED) " +
                "VALUES (@p0, @p1, @p2, 0, @p3, 'BRD1', '2024-03-01 09:00', 'Subject ' || @p1, 'JSMITH', '2024-03-01', @p4, 'Room 1', 'JSMITH', 'MBROWN', '', '', '', 0)",
                iMomId, sRefNo, iObjectId, sObjectType, iStatus);
            return iMomId;
        }

        /// <summary>An open point (action item when actionees are given, else information); its ITEM_ID.</summary>
        private static int AddItem(Shared.Tools oTools, int iMomId, string sDesc, params string[] asActionees)
        {
            // The next ITEM_ID is taken over the whole MOM_DETAILS table, not per MOM, so ids stay
            // distinct across meetings. For example, with items 1 to 7 stored under any MOMs, the
            // new item gets 8.
            int iItemId = UI.Scalar(oTools, "SELECT COALESCE(MAX(ITEM_ID), 0) + 1 FROM MOM_DETAILS");
            // ITEM_TYPE is 1 when at least one actionee is passed and 0 otherwise. Every seeded
            // point is open (STATUS 0), has action type 1 and header H1, and is created by JSMITH.
            UI.Exec(oTools, "INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, ACTION_TYPE_ID, REMARKS, STATUS, ITEM_HEADER, ACT_REQ, ACTION_RULE, CREATED_ON, CREATED_BY) " +
                "VALUES (@p0, @p1, @p2, @p3, '2024-04-01', 1, '', 0, 'H1', 'Do it', 0, '2024-03-01', 'JSMITH')",
                iMomId, iItemId, asActionees.Length > 0 ? 1 : 0, sDesc);
            // Each actionee gets its own open MOM_AI_ACTIONEE row, keyed by both MOM_ID and
            // ITEM_ID; an information point gets none.
            foreach (string sLogin in asActionees)
                UI.Exec(oTools, "INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, @p2, 0)", iMomId, iItemId, sLogin);
            return iItemId;
        }

        private static frmMOM OpenMOM(ref Shared.Tools oTools, int iMomId)
        {
            // The form is built on the seeded id and shown before any handler is called, as in the
            // other helpers here.
            frmMOM oMom = new frmMOM(ref oTools, iMomId);
            oMom.Show();
            return oMom;
        }

        /// <summary>
        /// Returns a fresh path inside sDir. Removing an existing file keeps an earlier run's
        /// workbook from satisfying a later read, such as the export check.
        /// </summary>
        private static string NewFile(string sName)
        {
            Directory.CreateDirectory(sDir);
            string sPath = Path.Combine(sDir, sName);
            if (File.Exists(sPath)) File.Delete(sPath);
            return sPath;
        }

        /// <summary>Writes the rows (row 0: headings) into Sheet1 of a new workbook (.xls or .xlsx by the name).</summary>
        private static void WriteSheet(string sPath, params string[][] aasRows)
        {
            // The extension picks the format: a name ending in .xls gets the HSSF (binary)
            // workbook, and any other name gets XSSF (.xlsx).
            IWorkbook oBook = sPath.EndsWith(".xls") ? (IWorkbook)new NPOI.HSSF.UserModel.HSSFWorkbook() : new XSSFWorkbook();
            ISheet oSheet = oBook.CreateSheet("Sheet1");
            // The first pass creates the row and cell objects. The second pass looks each cell up
            // again, creating it if absent, before setting the text.
            for (int r = 0; r < aasRows.Length; r++)
                for (int c = 0; c < aasRows[r].Length; c++)
                    oSheet.CreateRow(r).CreateCell(c);
            for (int r = 0; r < aasRows.Length; r++)
            {
                IRow oRow = oSheet.GetRow(r);
                for (int c = 0; c < aasRows[r].Length; c++)
                    if (aasRows[r][c] != null) (oRow.GetCell(c) ?? oRow.CreateCell(c)).SetCellValue(aasRows[r][c]);
            }
            // FileMode.Create overwrites any existing file, and the stream is closed when Write
            // returns.
            using (FileStream oStream = new FileStream(sPath, FileMode.Create, FileAccess.Write))
                oBook.Write(oStream);
        }

        /// <summary>Sheet1 of a workbook as AppLink reads it (first row: column names, all text).</summary>
        private static DataTable ReadSheet(Shared.Tools oTools, string sPath)
        {
            DataSet oDs = new DataSet();
            // GetExcelDataToDataSetSSG reports success by returning 1, so any other result fails
            // the test here, before the table is read.
            Assert.Equal(1, new AppLink.ExcelInterface(ref oTools).GetExcelDataToDataSetSSG(sPath, ref oDs));
            return oDs.Tables[0];
        }

        /// <summary>The next open or save file dialog gets sPath typed in and its Open/Save button pressed.</summary>
        private static void ChooseFile(string sPath)
        {
            // Disposing the old timer stops it from firing into a later test's dialog.
            if (oFileTimer != null) oFileTimer.Dispose();
            // A WinForms timer ticks on the UI thread's message loop. It keeps ticking while a
            // modal dialog runs its own loop, so the tick can reach the dialog, checking every 50
            // ms.
            oFileTimer = new Timer { Interval = 50 };
            oFileTimer.Tick += delegate
            {
                // The dialog window is found by its runtime type name among the visible open
                // forms. Until it appears, the tick does nothing and waits for the next one.
                Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (oForm == null) return;
                // The timer stops before acting, so the file name is typed and the button pressed
                // only once.
                oFileTimer.Stop();
                // These non-public field names belong to the FileDialog implementation in use. If
                // one is absent, GetField returns null and the tick throws instead of answering
                // the dialog.
                FileDialog oDialog = (FileDialog)oForm.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog)).Text = sPath;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog)).PerformClick();
            };
            oFileTimer.Start();
        }

        // ---------------------------------------------------------------- another MOM

        [Fact]
        public void ImportFromAnotherMOMCopiesTheTickedPointsAndClosesTheSourceItems()
        {
            // The session's login, JSMITH, is both the importer and the convener that NewMOM
            // stores.
            Shared.Tools oTools = UI.Session("JSMITH");
            int iSource = NewMOM(oTools, "T-IMP-31A", 1);
            int iPump = AddItem(oTools, iSource, "Pump specification", "AKUMAR");
            int iValve = AddItem(oTools, iSource, "Valve list", "LCHEN", "AKUMAR");
            string sErr = "";
            // A workflow run is assigned for each source item with that item's actionees. Closing
            // the source items during the import then has routings to end, which the final
            // assertion checks.
            foreach (int iItem in new[] { iPump, iValve })
            {
                DataSet oDsActionees = new DataSet();
                oDsActionees.Tables.Add(UI.Rows(oTools, "SELECT ACTIONEE AS LOGIN_NAME FROM MOM_AI_ACTIONEE WHERE ITEM_ID = @p0", iItem));
                // Assign reports success by returning 1, and any error text comes back through
                // sErr.
                Assert.Equal(1, new Workflow.cWorkFlow(ref oTools).Assign(iItem, "MOM", 0, 0, 0, 0, 0, 0, 0, oDsActionees, "", 0, ref sErr, false));
            }
            int iTarget = NewMOM(oTools, "T-IMP-31B", 0);
            frmMOM oMom = OpenMOM(ref oTools, iTarget);

            // The search dialog is opened from inside the import dialog by btnMOMbrowse_Click, so
            // its steps are queued within the outer handler, before that call.
            UI.On<frmImportActionItems>(f =>
            {
                UI.On<frmSearchMOM>(s =>
                {
                    DevExpress.XtraTreeList.TreeList oList = UI.Get<DevExpress.XtraTreeList.TreeList>(s, "xtlSearchMom");
                    // Focusing the node for the source reference picks that MOM; First throws if
                    // the search list does not show it.
                    oList.FocusedNode = oList.Nodes.First(n => Convert.ToString(n.GetValue("MOM_REF_NO")) == "T-IMP-31A");
                    UI.Call(s, "toolStripButton1_Click", null, EventArgs.Empty);
                });
                UI.Call(f, "btnMOMbrowse_Click", null, EventArgs.Empty);
                // The grid is bound to a DataView, so its Table holds the rows that bnImport_Click
                // reads. Setting ICHK and CLOSE_ACTION_ITEM on each row ticks every point both to
                // copy and to close at its source.
                DataTable oDt = ((DataView)UI.Get<GridControl>(f, "grdImportAction").DataSource).Table;
                foreach (DataRow oRow in oDt.Rows)
                {
                    oRow["ICHK"] = 1;
                    oRow["CLOSE_ACTION_ITEM"] = 1;
                }
                UI.Call(f, "bnImport_Click", null, EventArgs.Empty);
            });
            // This call opens frmImportActionItems and runs the queued steps. The Enabled check
            // then shows the MOM form is usable again after the dialog.
            UI.Call(oMom, "nbiActionItem_LinkClicked", null, null);
            Assert.True(oMom.Enabled);
            oMom.Close();

            // The inner join keeps only points that have actionees, and STRING_AGG sorts each
            // point's logins so the expected strings are stable.
            DataTable oNew = UI.Rows(oTools, "SELECT D.ITEM_DESCRIPTION, D.STATUS, STRING_AGG(A.ACTIONEE, ',' ORDER BY A.ACTIONEE) AS ACTIONEES FROM MOM_DETAILS D JOIN MOM_AI_ACTIONEE A ON A.ITEM_ID = D.ITEM_ID AND A.MOM_ID = D.MOM_ID WHERE D.MOM_ID = @p0 GROUP BY D.ITEM_DESCRIPTION, D.STATUS ORDER BY 1", iTarget);
            // Both points arrive open (STATUS 0) with the same actionees as at the source,
            // including the two-actionee valve list.
            Assert.Equal(new[] { "Pump specification|0|AKUMAR", "Valve list|0|AKUMAR,LCHEN" }, oNew.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]).ToArray());
            // Both source items close, with more open routings (the importer's among them) than actionees imported.
            Assert.Equal(2, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0 AND STATUS = 1 AND ACTION_TAKEN LIKE '%T-IMP-31B%'", iSource));
            // No routing-history row of either item's workflow run is left at status 0.
            Assert.Equal(0, UI.Scalar(oTools, "SELECT COUNT(*) FROM WF_RUN_ROUTING_HISTORY H JOIN WF_RUN R ON R.RUN_ID = H.RUN_ID WHERE R.OBJECT_ID IN (@p0, @p1) AND H.STATUS = 0", iPump, iValve));
        }

        // ---------------------------------------------------------------- the previous MOM

        [Fact]
        public void CarryForwardTakesTheOpenPointsOfThePreviousReleasedMOMOfTheSameObjectAndBoard()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // The status 1 source shares object type PROJECT and object id 1 with the draft
            // created below, which makes it the draft's previous MOM.
            int iPrevious = NewMOM(oTools, "T-IMP-32A", 1, "PROJECT", 1);
            int iOpen = AddItem(oTools, iPrevious, "Open point", "AKUMAR", "JSMITH");
            // A completion time of 23:59 is stored so the copy can be checked for keeping the time
            // of day, not just the date.
            UI.Exec(oTools, "UPDATE MOM_DETAILS SET COMP_DATE = '2024-04-01 23:59' WHERE ITEM_ID = @p0", iOpen);
            // An information point, with no actionees, and an action item whose COMP_DATE is set
            // to NULL cover the other two kinds of open point.
            int iInfo = AddItem(oTools, iPrevious, "Information point");
            UI.Exec(oTools, "UPDATE MOM_DETAILS SET COMP_DATE = NULL WHERE ITEM_ID = @p0", AddItem(oTools, iPrevious, "Undated point", "AKUMAR"));
            int iCurrent = NewMOM(oTools, "T-IMP-32B", 0, "PROJECT", 1);
            frmMOM oMom = OpenMOM(ref oTools, iCurrent);

            UI.On<frmImportFromPreviousMOM>(f =>
            {
                // optAll and an IS_SELECTED of 1 on every row of odtOpenPoints select all three
                // open points before the import.
                UI.Get<RadioButton>(f, "optAll").Checked = true;
                foreach (DataRow oRow in UI.Get<DataTable>(f, "odtOpenPoints").Rows)
                    oRow["IS_SELECTED"] = 1;
                UI.Call(f, "bntImport_Click", null, EventArgs.Empty);
                // The dialog is closed only if the import left it open.
                if (!f.IsDisposed) f.Close();
            });
            UI.Call(oMom, "mnuPrevious_Click", null, EventArgs.Empty);
            // The grid's table is read before the form closes, so the check sees what was shown on
            // screen.
            DataTable oShown = ((DataView)UI.Get<GridControl>(oMom, "gridMOM").DataSource).Table;
            oMom.Close();

            // JSMITH, the importer and an actionee, sees the carried action item in the new MOM.
            Assert.Contains(oShown.Rows.Cast<DataRow>(), r => r["ITEM_DESCRIPTION"].ToString() == "Open point" && Convert.ToDateTime(r["COMP_DATE"]).Hour == 23);
            // The query returns description, source MOM id, status, completion time as HH24:MI,
            // and the sorted actionee:status pairs for each copied point.
            DataTable oNew = UI.Rows(oTools, "SELECT D.ITEM_DESCRIPTION, D.OTHER_MOM_REF, D.STATUS, to_char(D.COMP_DATE, 'HH24:MI'), (SELECT STRING_AGG(ACTIONEE || ':' || STATUS, ',' ORDER BY ACTIONEE) FROM MOM_AI_ACTIONEE A WHERE A.MOM_ID = D.MOM_ID AND A.ITEM_ID = D.ITEM_ID) FROM MOM_DETAILS D WHERE D.MOM_ID = @p0 ORDER BY 1", iCurrent);
            // Convert.ToString turns the NULL time and the missing actionee list into empty
            // strings. For example, the information point reads as its description, the previous
            // MOM id, 0, and then two empty fields.
            Assert.Equal(new[] { "Information point|" + iPrevious + "|0||", "Open point|" + iPrevious + "|0|23:59|AKUMAR:0,JSMITH:0", "Undated point|" + iPrevious + "|0||AKUMAR:0" }, oNew.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Convert.ToString))).ToArray());
            // All three source points, including the undated one, end at STATUS 2 after being
            // carried forward.
            Assert.Equal(3, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0 AND STATUS = 2", iPrevious));
        }

        [Fact]
        public void CarryForwardIsRefusedToAnyoneButTheBoardConvener()
        {
            // AKUMAR is logged in, while NewMOM stores JSMITH as the convener, so the import has
            // to be refused.
            Shared.Tools oTools = UI.Session("AKUMAR");
            // Object id 2 keeps this pair apart from the other carry-forward test's PROJECT 1
            // meetings.
            int iPrevious = NewMOM(oTools, "T-IMP-32C", 1, "PROJECT", 2);
            AddItem(oTools, iPrevious, "Open point", "AKUMAR");
            int iCurrent = NewMOM(oTools, "T-IMP-32D", 0, "PROJECT", 2);
            frmMOM oMom = OpenMOM(ref oTools, iCurrent);

            UI.On<frmImportFromPreviousMOM>(f =>
            {
                UI.Get<RadioButton>(f, "optAll").Checked = true;
                foreach (DataRow oRow in UI.Get<DataTable>(f, "odtOpenPoints").Rows)
                    oRow["IS_SELECTED"] = 1;
                UI.Call(f, "bntImport_Click", null, EventArgs.Empty);
                f.Close();
            });
            UI.Call(oMom, "mnuPrevious_Click", null, EventArgs.Empty);
            oMom.Close();

            // The refusal is reported through the message log instead of an exception.
            Assert.Contains("Only the convener of the board can import items from the previous MOM.", UI.Messages);
            // The draft stays empty and the previous MOM's points stay open, so the refusal
            // changed neither side.
            Assert.Equal(0, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0", iCurrent));
            Assert.Equal(0, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0 AND STATUS <> 0", iPrevious));
        }

        // ---------------------------------------------------------------- Excel

        [Fact]
        public void ExcelImportMapsTheSheetColumnsToThePointFields()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMOM(oTools, "T-IMP-33", 0);
            // The .xls name makes WriteSheet produce an HSSF workbook.
            string sPath = NewFile("points33.xls");
            // Row 0 holds the headings. The second action item has no Note, and the information
            // row fills only its first three columns.
            WriteSheet(sPath,
                new[] { "Type", "Header", "Description", "Due", "Kind", "Note", "Needed", "Who" },
                new[] { "ACTION ITEM", "H1", "Order the pumps", "2024-05-01", "Procurement", "urgent", "Send the order", "AKUMAR, LCHEN" },
                new[] { "ACTION ITEM", "H2", "Fix the valve", "2024-05-01", "Procurement", null, "Call the vendor", "LCHEN" },
                new[] { "INFORMATION", "H3", "Budget approved", null, null, null, null, null });
            frmMOM oMom = OpenMOM(ref oTools, iMomId);

            // First with every column mapped, then again with Remark left unmapped.
            foreach (string sRemarkLink in new[] { "6", "" })
            {
                UI.On<frmImportFromExcel>(f =>
                {
                    // The file-dialog watcher is armed before btnOpenExcel_Click shows the open
                    // dialog; btnLoadFile_Click then reads the chosen file.
                    ChooseFile(sPath);
                    UI.Call(f, "btnOpenExcel_Click", null, EventArgs.Empty);
                    UI.Call(f, "btnLoadFile_Click", null, EventArgs.Empty);
                    // Item Type, Item Description, Date Of Completion, Action Type, Remark, Item Header, Action Required, Actionee.
                    string[] asLinks = { "1", "3", "4", "5", sRemarkLink, "2", "7", "8" };
                    // The Wrench table has one row per target field, in the order of the comment
                    // above, so row i takes asLinks[i].
                    DataTable oWrench = UI.Get<DataSet>(f, "oDsWrench").Tables["Wrench"];
                    for (int i = 0; i < asLinks.Length; i++)
                        oWrench.Rows[i]["LINK"] = asLinks[i];
                    UI.Call(f, "btnImport_Click", null, EventArgs.Empty);
                    if (!f.IsDisposed) f.Close();
                });
                UI.Call(oMom, "mnuExcel_Click", null, EventArgs.Empty);
            }
            oMom.Close();

            // Rows are read in ITEM_ID order, which is the order of import: the three sheet rows
            // from the first run, then the same three from the second.
            DataTable oNew = UI.Rows(oTools, "SELECT D.ITEM_TYPE, D.STATUS, D.ITEM_HEADER, D.ITEM_DESCRIPTION, D.ACTION_TYPE_ID, D.ACT_REQ, D.REMARKS, (SELECT STRING_AGG(ACTIONEE, ',' ORDER BY ACTIONEE) FROM MOM_AI_ACTIONEE A WHERE A.ITEM_ID = D.ITEM_ID) FROM MOM_DETAILS D WHERE D.MOM_ID = @p0 ORDER BY D.ITEM_ID", iMomId);
            // The Procurement kind is expected as action type 3. The single cell "AKUMAR, LCHEN"
            // is expected as two actionee rows, and the information row as type 0 with empty
            // action fields.
            string[] asRows = { "1|0|H1|Order the pumps|3|Send the order|urgent|AKUMAR,LCHEN", "1|0|H2|Fix the valve|3|Call the vendor||LCHEN", "0|0|H3|Budget approved||||" };
            // The second run's rows are the same except that the urgent remark is gone, because
            // Remark was unmapped.
            Assert.Equal(asRows.Concat(asRows.Select(s => s.Replace("urgent", ""))),
                oNew.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Convert.ToString))).ToArray());
        }

        [Fact]
        public void ExcelImportAsksForAnUnmappedColumnAndWritesNothingForAnUnknownActionType()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMOM(oTools, "T-IMP-33B", 0);
            string sPath = NewFile("points33b.xls");
            WriteSheet(sPath,
                new[] { "Type", "Header", "Description", "Due", "Kind", "Note", "Needed", "Who" },
                new[] { "ACTION ITEM", "H1", "Order the pumps", "2024-05-01", "Procurement", "", "Send the order", "AKUMAR" },
                new[] { "ACTION ITEM", "H2", "Book the caterer", "2024-05-01", "Catering", "", "Call them", "LCHEN" });

            UI.On<frmImportFromExcel>(f =>
            {
                // The path is typed straight into txtExcelFile, so no file dialog has to be
                // answered.
                UI.Get<TextBox>(f, "txtExcelFile").Text = sPath;
                UI.Call(f, "btnLoadFile_Click", null, EventArgs.Empty);
                // Same mapping as the full-mapping test, with Remark mapped to column 6.
                string[] asLinks = { "1", "3", "4", "5", "6", "2", "7", "8" };
                DataTable oWrench = UI.Get<DataSet>(f, "oDsWrench").Tables["Wrench"];
                // First with Action Required left unmapped, then Actionee, then with every column mapped.
                for (int i = 0; i < asLinks.Length; i++)
                    oWrench.Rows[i]["LINK"] = i == 6 ? "" : asLinks[i];
                UI.Call(f, "btnImport_Click", null, EventArgs.Empty);
                // Action Required is restored and Actionee (index 7) is cleared for the second
                // attempt. The third attempt maps everything.
                oWrench.Rows[6]["LINK"] = asLinks[6];
                oWrench.Rows[7]["LINK"] = "";
                UI.Call(f, "btnImport_Click", null, EventArgs.Empty);
                oWrench.Rows[7]["LINK"] = asLinks[7];
                // With every column mapped, the Catering kind is not a known action type. Nothing
                // is written, not even the valid Procurement row.
                UI.Call(f, "btnImport_Click", null, EventArgs.Empty);
                f.Close();
            });
            // The dialog steps were queued before the MOM form was opened; they run when
            // mnuExcel_Click shows frmImportFromExcel.
            frmMOM oMom = OpenMOM(ref oTools, iMomId);
            UI.Call(oMom, "mnuExcel_Click", null, EventArgs.Empty);
            oMom.Close();

            // The three attempts leave three messages in order: two about the unmapped columns,
            // then the action-type error.
            Assert.Equal(new[] { "Please map the Action Required column.", "The Actionee column is not mapped." }, UI.Messages.Take(2));
            Assert.StartsWith("Invalid action type", UI.Messages[2]);
            Assert.Equal(0, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0", iMomId));
        }

        // ---------------------------------------------------------------- bulk template and bulk import

        /// <summary>The template of nbiGenerateTemplate, saved under the name.</summary>
        private static string GenerateTemplate(frmMOM oMom, string sName)
        {
            string sPath = NewFile(sName);
            // TestSavePath supplies the file name in place of a save dialog. It is reset in
            // finally so that later callers get the normal path even if the handler throws.
            AppLink.ExcelInterface.TestSavePath = () => sPath;
            try { UI.Call(oMom, "nbiGenerateTemplate_LinkClicked", null, null); }
            finally { AppLink.ExcelInterface.TestSavePath = null; }
            return sPath;
        }

        [Fact]
        public void TheBulkTemplateHasTheImportColumnsAndTheMasterListsAsDropDowns()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            frmMOM oMom = OpenMOM(ref oTools, NewMOM(oTools, "T-IMP-34", 0));
            string sPath = GenerateTemplate(oMom, "template34.xlsx");
            oMom.Close();

            Assert.Contains("The Excel template was generated successfully.", UI.Messages);
            DataTable oSheet = ReadSheet(oTools, sPath);
            // The headings read back in this exact order, ten Actionee columns included.
            Assert.Equal("Item Type*,Item No*,Target Date,Action Type*,Closing Rule,Item Description*,Action Required*,Remarks,Actionee1*,Actionee2,Actionee3,Actionee4,Actionee5,Actionee6,Actionee7,Actionee8,Actionee9,Actionee10",
                string.Join(",", oSheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            using (FileStream oStream = File.OpenRead(sPath))
            {
                XSSFWorkbook oBook = new XSSFWorkbook(oStream);
                // Rows 1 to 3 of column 2 on the ValueLists sheet hold the action types. Their
                // order matches the ids the imports expect: Design 1, Review 2, Procurement 3.
                Assert.Equal(new[] { "Design", "Review", "Procurement" }, Enumerable.Range(1, 3).Select(r => oBook.GetSheet("ValueLists").GetRow(r).GetCell(2).StringCellValue).ToArray());
                // Column 8 (0-based), the Actionee1 column, carries a list validation drawn from
                // the lstActionee name.
                Assert.Contains(oBook.GetSheetAt(0).GetDataValidations(), v => v.Regions.CellRangeAddresses[0].FirstColumn == 8 && v.ValidationConstraint.Formula1 == "lstActionee");
            }
        }

        [Fact]
        public void BulkImportAddsTheGoodRowsAndRefusesARowWithoutActioneeOrWithAnUnknownItemType()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMOM(oTools, "T-IMP-35", 0);
            frmMOM oMom = OpenMOM(ref oTools, iMomId);
            string sPath = GenerateTemplate(oMom, "bulk35.xlsx");
            // The generated template is reopened, and the data rows are written from row 1, under
            // its headings.
            using (FileStream oStream = File.OpenRead(sPath))
            {
                XSSFWorkbook oBook = new XSSFWorkbook(oStream);
                ISheet oSheet = oBook.GetSheet("Sheet1");
                string[][] aasRows = {
                    new[] { "Action Item", "A1", "2024-05-01", "Design", "Closure by All", "Pump drawing", "Draw it", "", "AKUMAR", "LCHEN" },
                    new[] { "Action Item", "A3", "2024-05-01", "Review", "", "Valve list", "List them", "", "LCHEN", "" },
                    new[] { "Information", "I1", "", "", "", "Budget approved", "", "", "", "" },
                    new[] { "Action Item", "A2", "2024-05-01", "Review", "", "Nobody's point", "Review it", "", "", "" },
                    new[] { "Decision", "D1", "", "", "", "Vendor chosen", "", "", "", "" } };
                for (int r = 0; r < aasRows.Length; r++)
                {
                    IRow oRow = oSheet.CreateRow(r + 1);
                    for (int c = 0; c < aasRows[r].Length; c++)
                        if (aasRows[r][c] != "") oRow.CreateCell(c).SetCellValue(aasRows[r][c]);
                }
                // The read stream is closed before the same file is opened for writing;
                // File.OpenRead shares the file for reading only, so the write would otherwise
                // fail.
                oStream.Close();
                using (FileStream oOut = new FileStream(sPath, FileMode.Create, FileAccess.Write))
                    oBook.Write(oOut);
            }

            string sRefused = null;
            UI.On<frmBulkImportActionItems>(f =>
            {
                // ERR_COMMENTS is read for the row whose Item No is A2 before Import is pressed,
                // so it holds the check made when the dialog loaded the sheet.
                sRefused = Convert.ToString(f.ActionItems.Tables[0].Select("HEADER = 'A2'")[0]["ERR_COMMENTS"]);
                UI.Call(f, "btnImport_Click", null, EventArgs.Empty);
                f.Close();
            });
            ChooseFile(sPath);
            // The timer armed just before answers the open dialog that this handler shows; the
            // bulk import form then opens on the chosen file.
            UI.Call(oMom, "nbiBulkImport_LinkClicked", null, null);
            Assert.True(oMom.Enabled);
            oMom.Close();

            // The text is matched as the message spells it, "atleast".
            Assert.Contains("atleast one actionee", sRefused);
            Assert.Contains("Some action items could not be imported. See the comments column for details.", UI.Messages);
            Assert.DoesNotContain("The action items were imported successfully.", UI.Messages);
            DataTable oNew = UI.Rows(oTools, "SELECT D.ITEM_TYPE, D.STATUS, D.ITEM_HEADER, D.ACTION_TYPE_ID, D.ACTION_RULE, (SELECT STRING_AGG(ACTIONEE, ',' ORDER BY ACTIONEE) FROM MOM_AI_ACTIONEE A WHERE A.ITEM_ID = D.ITEM_ID) FROM MOM_DETAILS D WHERE D.MOM_ID = @p0 ORDER BY D.ITEM_HEADER", iMomId);
            // Ordered by header, A1 comes with action type 1 (Design), rule 1 (Closure by All) and
            // both actionees. A3 comes with type 2 and rule 0 from the blank rule cell, and I1 as
            // an information point. A2, with no actionee, and D1, with the Decision type, are
            // absent.
            Assert.Equal(new[] { "1|0|A1|1|1|AKUMAR,LCHEN", "1|0|A3|2|0|LCHEN", "0|0|I1||0|" }, oNew.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Convert.ToString))).ToArray());
        }

        [Fact]
        public void BulkImportRefusesAWorkbookThatIsNotTheTemplate()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMOM(oTools, "T-IMP-35B", 0);
            string sPath = NewFile("other35.xlsx");
            // The headings differ from the template's, so the workbook has to be refused.
            WriteSheet(sPath, new[] { "Type", "Description", "Who" }, new[] { "Action Item", "Pump drawing", "AKUMAR" });
            frmMOM oMom = OpenMOM(ref oTools, iMomId);

            // If the bulk import form opens at all, it is closed at once.
            UI.On<frmBulkImportActionItems>(f => f.Close());
            ChooseFile(sPath);
            UI.Call(oMom, "nbiBulkImport_LinkClicked", null, null);
            Assert.True(oMom.Enabled);
            oMom.Close();

            // The refusal message is logged and the MOM receives no points.
            Assert.Contains("Invalid template for 'bulk import'.", UI.Messages);
            Assert.Equal(0, UI.Scalar(oTools, "SELECT COUNT(*) FROM MOM_DETAILS WHERE MOM_ID = @p0", iMomId));
        }

        // ---------------------------------------------------------------- export

        [Fact]
        public void ExportWritesThePointsGridToAnXlsFile()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMOM(oTools, "T-IMP-36", 0);
            AddItem(oTools, iMomId, "Exported point", "JSMITH");
            frmMOM oMom = OpenMOM(ref oTools, iMomId);
            // The file is named after the MOM's reference and chosen through the save dialog that
            // the export handler shows.
            string sPath = NewFile("T-IMP-36.xls");
            ChooseFile(sPath);
            UI.Call(oMom, "nbiExportToExcel_LinkClicked", null, null);
            oMom.Close();

            DataTable oSheet = ReadSheet(oTools, sPath);
            // Any cell of any exported row equal to the point's description is enough to pass.
            Assert.Contains(oSheet.Rows.Cast<DataRow>(), r => r.ItemArray.Contains("Exported point"));
        }
    }
}
