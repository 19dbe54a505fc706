/*
 * Exercises the data layer the forms call, Shared.Tools and the static CAccessGateway, on the live
 * database. GetData takes "name,select" strings and gives back one DataTable per statement.
 * ExecuteSQL runs a batch and reports each statement's affected rows as text. DBTransaction opens
 * with "B" and ends with "C" or "R", and the gateway's calls join that open transaction. InsertMOM
 * and Count write and find MOM_MASTER rows by reference number, and ids come from UI.NextMOMId so
 * a new row never reuses an id still held by a live or removed MOM.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using WBizLogics;
using Xunit;

namespace MOM.Tests
{
    /// <summary>Shared.Tools and CAccessGateway as the forms call them: "*,select" arrays, statement batches, B/C/R.</summary>
    public class ToolsTests
    {
        /// <summary>An INSERT as frmMOM.CreateAndApprove.cs builds it.</summary>
        private static string InsertMOM(int iId, string sRefNo)
        {
            // Only the id and the reference number vary, so each test finds its own rows again by
            // the reference it passed.
            return "Insert into MOM_MASTER( MOM_ID,MOM_REF_NO,OBJECT_ID,OBJECT_TYPE,BOARD_CODE,REMARKS,CREATED_BY,STATUS)  Values(" + iId + ", N'" + sRefNo + "',0, N'OTHERS', N'', N'x', N'JSMITH', 0)";
        }

        private static int Count(Shared.Tools oTools, string sRefNo)
        {
            // Gives 0 when no row carries the reference, which is how the rollback case shows its
            // insert was undone.
            return Convert.ToInt32(oTools.GetScalarParam("SELECT COUNT(*) FROM MOM_MASTER WHERE MOM_REF_NO = @p0", new object[] { sRefNo }));
        }

        [Fact]
        public void GetDataGivesOneTablePerStatementInOrderWithUpperCaseColumns()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            DataSet oDs = null;
            string sErr = "";
            // The text before the first comma names the table ("*": by position); null entries are skipped.
            string[] asSql = { "*, select login_name, user_name from USER_MSTR where LOGIN_NAME = N'JSMITH'", null,
                "*,select board_code from BOARD_MSTR where 1 = 0", "USERS,select count(*) as n, max(login_name) from USER_MSTR" };
            // Four entries give three tables: the null entry adds none, so the last text lands at
            // index 2.
            Assert.Equal(1, oTools.GetData(oTools.Native, asSql, ref oDs, ref sErr));
            Assert.Equal(3, oDs.Tables.Count);
            // The select wrote its columns in lower case; they come back upper-cased.
            Assert.Equal(new[] { "LOGIN_NAME", "USER_NAME" }, oDs.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("John Smith", oDs.Tables[0].Rows[0]["USER_NAME"]);
            Assert.Equal(0, oDs.Tables[1].Rows.Count);
            Assert.Equal("BOARD_CODE", oDs.Tables[1].Columns[0].ColumnName);
            // The USERS prefix names the table, so the same table is reached both by position and
            // by that name.
            Assert.Same(oDs.Tables[2], oDs.Tables["USERS"]);
            // The alias n comes back as N, and the unnamed max() column takes the function's name,
            // upper-cased to MAX.
            Assert.Equal(new[] { "N", "MAX" }, oDs.Tables[2].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void ExecuteSQLCountsRowsPerStatementAndRunsTheFormsTSql()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iId = UI.NextMOMId(oTools);
            string sErr = "";
            string[] asResults = new string[1];
            string[] asSql = { InsertMOM(iId, "T-TOOLS-1"), null, InsertMOM(iId + 1, "T-TOOLS-2"),
                "update MOM_MASTER set MOM_MASTER.REMARKS = N'7union' where MOM_ID >= " + iId, "delete from MOM_MASTER where MOM_ID = -5" };
            // asResults goes in with one slot and comes back with one entry per batch entry, the
            // null one included.
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, asSql, ref asResults, ref sErr));
            // Each insert reports 1 and the null entry 0; the update reports 2 because both new
            // ids are at least iId; the delete of id -5 finds nothing and reports 0.
            Assert.Equal(new[] { "1", "0", "1", "2", "0" }, asResults);

            // A number glued to the next keyword (frmMOM.Open.cs:58); the literal keeps its text.
            DataSet oDs = null;
            string[] asSel = { "*,select distinct MOM_ID, REMARKS from MOM_MASTER where MOM_ID =  " + iId + "union select distinct MOM_ID, REMARKS from MOM_MASTER where MOM_ID = " + (iId + 1) + " order by MOM_ID desc" };
            Assert.Equal(1, oTools.GetData(oTools.Native, asSel, ref oDs, ref sErr));
            // Getting both ids back, larger first, shows the "union" glued to the number was still
            // read as the keyword.
            Assert.Equal(new[] { iId + 1, iId }, oDs.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["MOM_ID"])));
            Assert.All(oDs.Tables[0].Rows.Cast<DataRow>(), r => Assert.Equal("7union", r["REMARKS"]));
        }

        [Fact]
        public void AnSqlErrorGivesMinusOneWithTheMessageAndRollbackUndoesTheBatch()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            DataSet oDs = null;
            string sErr = "";
            // An SQL error makes the call return -1, with the database message in sErr naming the
            // column in lower case.
            Assert.Equal(-1, oTools.GetData(oTools.Native, new[] { "*,select NO_SUCH_COLUMN from MOM_MASTER" }, ref oDs, ref sErr));
            Assert.Contains("no_such_column", sErr);

            // frmMOM.ReleaseAndAttendees.cs: B, the batch, R when it fails.
            int iId = UI.NextMOMId(oTools);
            string[] asResults = new string[2];
            sErr = "";
            Assert.Equal(1, oTools.DBTransaction("B", ref sErr));
            // The first insert succeeds before the second fails, so asResults[0] reads 1 even
            // though the batch as a whole returns -1.
            Assert.Equal(-1, oTools.ExecuteSQL(oTools.Native, new[] { InsertMOM(iId, "T-TOOLS-3"), "insert into NO_SUCH_TABLE values (1)" }, ref asResults, ref sErr));
            Assert.Contains("no_such_table", sErr);
            Assert.Equal("1", asResults[0]);
            Assert.Equal(1, oTools.DBTransaction("R", ref sErr));
            // After R the row the first insert wrote is gone.
            Assert.Equal(0, Count(oTools, "T-TOOLS-3"));

            // The same id is reused, since the rollback left it unused; this time C commits and
            // the row stays.
            Assert.Equal(1, oTools.DBTransaction("B", ref sErr));
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new[] { InsertMOM(iId, "T-TOOLS-4") }, ref asResults, ref sErr));
            Assert.Equal(1, oTools.DBTransaction("C", ref sErr));
            Assert.Equal(1, Count(oTools, "T-TOOLS-4"));
        }

        [Fact]
        public void TheGatewayRunsOnTheSessionsConnectionAndTransaction()
        {
            Shared.Tools oTools = UI.Session("LCHEN");
            int iId = UI.NextMOMId(oTools);
            string sErr = "", sValue = "";
            string[] asResults = new string[1];
            Assert.Equal(1, oTools.DBTransaction("B", ref sErr));
            // The gateway takes no Tools argument, yet its insert runs inside the transaction this
            // session opened, as the rollback below shows.
            Assert.Equal(CEnum.ReturnCodes.SUCCESS, CAccessGateway.ExecuteSQL(new[] { InsertMOM(iId, "T-TOOLS-5") }, ref asResults, ref sErr));
            Assert.Equal("1", asResults[0]);
            // The uncommitted row is visible here because the read runs inside the same open
            // transaction.
            CAccessGateway.GetFieldValue("select MOM_REF_NO from MOM_MASTER where MOM_ID = " + iId, ref sValue, ref sErr);
            Assert.Equal("T-TOOLS-5", sValue);
            Assert.Equal(1, oTools.DBTransaction("R", ref sErr));
            CAccessGateway.GetFieldValue("select MOM_REF_NO from MOM_MASTER where MOM_ID = " + iId, ref sValue, ref sErr);
            // After R the select finds no row and sValue comes back empty.
            Assert.Equal("", sValue);

            // A failed statement gives FAILURE, with the database message in sErr.
            Assert.Equal(CEnum.ReturnCodes.FAILURE, CAccessGateway.ExecuteSQL(new[] { "delete from NO_SUCH_TABLE" }, ref asResults, ref sErr));
            Assert.Contains("no_such_table", sErr);

            // The search text is kept per login and module; the last one saved comes back.
            CAccessGateway.Save_SearchValueToCache("T-TOOLS a", CAccessGateway.SearhModule.ImportActionItems);
            CAccessGateway.Save_SearchValueToCache("T-TOOLS b", CAccessGateway.SearhModule.ImportActionItems);
            // Two saves for the same module leave a single entry, the later text, not both.
            Assert.Equal(new ArrayList { "T-TOOLS b" }, CAccessGateway.Get_SearchValueFromCache(CAccessGateway.SearhModule.ImportActionItems));
        }
    }
}
