/*
 * Carries out the MOM module's database and workflow work for meetings and their action items, all
 * through one shared Tools instance that supplies queries, the login name, the server clock and
 * error logging. Most lookups return 1 and fill a new DataSet or ref value, or return -1 with
 * rsErr set; the board-role checks return 1 or 0. The action-item operations change MOM_DETAILS
 * and related rows, then open forms or advance the workflow. UpdateActionItem seeds comment rows
 * before it opens its form, CloseActionItem commits the item status before it touches routing, and
 * Hold_link and CloseActionItem stamp times from GetServerDate.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Shared;

namespace MOM
{
    /// <summary>
    /// The MOM module's business helper: meeting status and board roles, item ids, the object-linked
    /// MOM list, the workspace rows and the workspace actions on an action item.
    /// </summary>
    public class MOMTools
    {
        /// <summary>
        /// The caller's Tools, shared with every form this class opens (they receive it by ref), so
        /// the forms use the same login, connection and transaction state.
        /// </summary>
        private Tools oTools = null;

        public MOMTools(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// MOM_MASTER.STATUS of the meeting: 0 created/circulated, 1 released, 2 closed,
        /// 3 approved; -1 on error or when the meeting does not exist.
        /// </summary>
        public int CheckStatus(int viMomId, ref string rsErr)
        {
            // Stays -1 unless the STATUS value is read, so an exception leaves the failure result
            // in place.
            int iRetVal = -1;
            DataTable oDt = null;
            try
            {
                // On a query failure, rsErr keeps the message that GetDataParam set.
                if (oTools.GetDataParam("SELECT STATUS FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { viMomId }, ref oDt, ref rsErr) != 1)
                    return -1;
                // A missing row and a NULL STATUS are both reported as not found, with -1 and a
                // message. Callers must read rsErr to tell this apart from a database error.
                if (oDt.Rows.Count == 0 || oDt.Rows[0]["STATUS"] == DBNull.Value)
                {
                    rsErr = "The minutes of meeting " + viMomId + " were not found.";
                    return -1;
                }
                iRetVal = Convert.ToInt32(oDt.Rows[0]["STATUS"]);
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "CheckStatus", "MOMTools", "MOM");
                rsErr = ex.Message;
                iRetVal = -1;
            }
            return iRetVal;
        }

        /// <summary>1 when the login is the board's convenor, 0 when not, -1 on error. roDs gets the BOARD_MSTR row.</summary>
        public int CheckConvener(string vsBoardCode, ref DataSet roDs, ref string rsErr)
        {
            return CheckBoardRole(vsBoardCode, "CONVENOR", ref roDs, ref rsErr);
        }

        /// <summary>1 when the login is the board's chairman, 0 when not, -1 on error. roDs gets the BOARD_MSTR row.</summary>
        public int CheckChairman(string vsBoardCode, ref DataSet roDs, ref string rsErr)
        {
            return CheckBoardRole(vsBoardCode, "CHAIRMAN", ref roDs, ref rsErr);
        }

        private int CheckBoardRole(string vsBoardCode, string vsColumn, ref DataSet roDs, ref string rsErr)
        {
            int iRetVal = -1;
            DataTable oDt = null;
            try
            {
                // A null board code is sent as an empty string, which matches no board, so the
                // method returns 0 with an empty table instead of failing.
                if (oTools.GetDataParam("SELECT * FROM BOARD_MSTR WHERE BOARD_CODE = @p0", new object[] { vsBoardCode ?? "" }, ref oDt, ref rsErr) != 1)
                    return -1;
                roDs = new DataSet();
                roDs.Tables.Add(oDt);
                iRetVal = 0;
                // The role column and the login are compared trimmed and upper-cased, so a stored
                // " abc " matches login "ABC". A null login compares as empty, and no board row
                // gives 0.
                if (oDt.Rows.Count > 0 && oDt.Rows[0][vsColumn].ToString().Trim().ToUpper() == (oTools.LoginName ?? "").Trim().ToUpper())
                    iRetVal = 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "CheckBoardRole", "MOMTools", "MOM");
                rsErr = ex.Message;
                iRetVal = -1;
            }
            return iRetVal;
        }

        /// <summary>The next free MOM_DETAILS.ITEM_ID (max + 1 over all meetings, 1 when empty).</summary>
        public int GetNextItemId(ref int riItemId, ref string rsErr)
        {
            DataTable oDt = null;
            try
            {
                // COALESCE makes an empty MOM_DETAILS yield 1. With a highest ITEM_ID of 41 the
                // result is 42. The id is computed, not reserved, so it only holds until another
                // insert takes it.
                if (oTools.GetDataParam("SELECT COALESCE(MAX(ITEM_ID), 0) + 1 AS ITEM_ID FROM MOM_DETAILS", null, ref oDt, ref rsErr) != 1)
                    return -1;
                riItemId = Convert.ToInt32(oDt.Rows[0]["ITEM_ID"]);
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "GetNextItemId", "MOMTools", "MOM");
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>The meetings held for an object at one revision (frmShowMOM).</summary>
        public int Get_MOM(int viObjectId, int viRevNo, string vsObjectType, ref DataSet roDs, ref string rsErr)
        {
            // Both overloads share GetMOMList. This one filters on the revision, and the other
            // passes -1 to drop that filter.
            return GetMOMList(viObjectId, viRevNo, vsObjectType, ref roDs, ref rsErr);
        }

        /// <summary>The meetings held for an object, every revision (frmShowMOM).</summary>
        public int Get_MOM(int viObjectId, string vsObjectType, ref DataSet roDs, ref string rsErr)
        {
            return GetMOMList(viObjectId, -1, vsObjectType, ref roDs, ref rsErr);
        }

        /// <summary>
        /// Returns the meetings for one object, newest first. Any negative viRevNo means every
        /// revision.
        /// </summary>
        private int GetMOMList(int viObjectId, int viRevNo, string vsObjectType, ref DataSet roDs, ref string rsErr)
        {
            DataTable oDt = null;
            string sType = (vsObjectType ?? "").Trim().ToUpper();
            // ManageMOM names the objects DCR/DCN/ORDER; frmMOM stores CR/CN/PROJECT in MOM_MASTER.OBJECT_TYPE.
            if (sType == "DCR") sType = "CR";
            else if (sType == "DCN") sType = "CN";
            else if (sType == "ORDER") sType = "PROJECT";
            string sSql = "SELECT MOM_ID, MOM_REF_NO, REMARKS, BOARD_CODE, CREATED_ON, MOM_REL_ON, ADDL_DETAILS, CREATED_BY, "
                + "APPROVED_ON, CONCLUSION, APPROVED_BY, CASE WHEN MOM_REL_ON IS NULL THEN NULL ELSE APPROVED_BY END AS RELEASED_BY "
                + "FROM MOM_MASTER WHERE OBJECT_ID = @p0 AND OBJECT_TYPE = @p1";
            try
            {
                // The parameter array always carries three values, but @p2 is only referenced when
                // a revision filter is added.
                if (viRevNo >= 0)
                    sSql += " AND OBJECT_REVNO = @p2";
                sSql += " ORDER BY CREATED_ON DESC";
                if (oTools.GetDataParam(sSql, new object[] { viObjectId, sType, viRevNo }, ref oDt, ref rsErr) != 1)
                    return -1;
                roDs = new DataSet();
                roDs.Tables.Add(oDt);
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "Get_MOM", "MOMTools", "MOM");
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// The workspace rows: the login's pending MOM routing steps with their item and meeting
        /// (Tables[0]), and the actionees of those items (Tables[1]). viFolderId &gt; 0 keeps
        /// the steps filed in that workspace folder; 0 or less is the inbox (all).
        /// roDs is null on failure.
        /// </summary>
        public int GetMOMWorkspaceData(ref DataSet roDs, ref string rsErr, int viFolderId)
        {
            DataTable oDtItems = null;
            DataTable oDtActionees = null;
            // One pending-step condition is shared by both queries, so the actionee list covers
            // exactly the steps of the item list. A folder id of 0 or less leaves @p1
            // unreferenced, so the inbox shows every pending step.
            string sPending = "h.STATUS = 0 AND r.OBJECT_TYPE = 'MOM' AND h.SENT_TO = @p0"
                + (viFolderId > 0 ? " AND h.FOLDER_ID = @p1" : "");
            // The login is @p0 in both queries. A null LoginName is passed as is.
            object[] aoValues = new object[] { oTools.LoginName, viFolderId };
            try
            {
                // SL_NO numbers the rows by send time. ACTIONEE is an empty column here, because
                // names come separately in Tables[1]. DELAYED counts overdue days. DELAY_PER
                // expresses them as a percentage of the planned span: created on day 0, due on day
                // 10 and viewed on day 15 gives 5 and 5*100/10 = 50. The due-after-created test
                // keeps the divisor above zero.
                string sSql = "SELECT ROW_NUMBER() OVER (ORDER BY h.SENT_ON) AS SL_NO, h.RUN_ID, h.ROUTING_ID, h.ROUTING_SUB_ID, "
                    + "r.OBJECT_ID, r.OBJECT_TYPE, d.MOM_ID, d.ITEM_HEADER, d.ITEM_DESCRIPTION, d.ACT_REQ, CAST('' AS text) AS ACTIONEE, "
                    + "CAST(d.COMP_DATE AS varchar(30)) AS COMP_DATE, d.REMARKS AS ITEM_REMARKS, d.STATUS, "
                    + "m.MOM_REF_NO, m.OBJECT_TYPE AS MEETING_FOR, CAST(m.MOM_REL_ON AS varchar(30)) AS MOM_REL_ON_STR, "
                    + "(SELECT COUNT(*) FROM MOM_DETAILS t WHERE t.MOM_ID = d.MOM_ID AND t.ITEM_TYPE = 1) AS TOTAL_AI, "
                    + "CAST(m.MEETING_DATE AS varchar(30)) AS MEETING_DATE_STR, "
                    + "CASE WHEN CAST(d.COMP_DATE AS date) < CURRENT_DATE THEN CURRENT_DATE - CAST(d.COMP_DATE AS date) ELSE 0 END AS DELAYED, "
                    + "CASE WHEN CAST(d.COMP_DATE AS date) < CURRENT_DATE AND CAST(d.COMP_DATE AS date) > CAST(d.CREATED_ON AS date) "
                    + "THEN (CURRENT_DATE - CAST(d.COMP_DATE AS date)) * 100 / (CAST(d.COMP_DATE AS date) - CAST(d.CREATED_ON AS date)) ELSE 0 END AS DELAY_PER, "
                    + "CAST(m.APPROVED_ON AS varchar(30)) AS APPROVED_ON, CAST(m.CREATED_ON AS varchar(30)) AS CREATED_ON, "
                    + "h.SENT_TO AS ITEM_AVAILABLE_WITH, COALESCE(h.IS_READ, 0) AS IS_READ, "
                    + "CASE WHEN h.IS_READ = 1 THEN 'Read' ELSE 'Unread' END AS READ_UNREAD, h.SENT_ON AS SENT_DATE, 1 AS ROUTE_SUB_TYPE"
                    + " FROM WF_RUN_ROUTING_HISTORY h INNER JOIN WF_RUN r ON r.RUN_ID = h.RUN_ID INNER JOIN MOM_DETAILS d ON d.ITEM_ID = r.OBJECT_ID "
                    + "INNER JOIN MOM_MASTER m ON m.MOM_ID = d.MOM_ID WHERE " + sPending;
                // On either failure roDs is set to null, so callers test the DataSet as well as
                // the return code.
                if (oTools.GetDataParam(sSql, aoValues, ref oDtItems, ref rsErr) != 1)
                {
                    roDs = null;
                    return -1;
                }

                // Actionees without a USER_MSTR row are shown by their login. Rows are sorted by
                // item so each item's actionees sit together.
                sSql = "SELECT a.MOM_ID, a.ITEM_ID, COALESCE(u.USER_NAME, a.ACTIONEE) AS ACTIONEE FROM MOM_AI_ACTIONEE a "
                    + "LEFT JOIN USER_MSTR u ON u.LOGIN_NAME = a.ACTIONEE WHERE a.ITEM_ID IN (SELECT r.OBJECT_ID "
                    + "FROM WF_RUN_ROUTING_HISTORY h INNER JOIN WF_RUN r ON r.RUN_ID = h.RUN_ID WHERE " + sPending + ") "
                    + "ORDER BY a.ITEM_ID, a.ACTIONEE";
                if (oTools.GetDataParam(sSql, aoValues, ref oDtActionees, ref rsErr) != 1)
                {
                    roDs = null;
                    return -1;
                }

                roDs = new DataSet();
                // Named Table and Table1, the default names a DataAdapter gives the first two
                // result sets of a fill.
                oDtItems.TableName = "Table";
                oDtActionees.TableName = "Table1";
                roDs.Tables.Add(oDtItems);
                roDs.Tables.Add(oDtActionees);
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "GetMOMWorkspaceData", "MOMTools", "MOM");
                rsErr = ex.Message;
                roDs = null;
                return -1;
            }
        }

        /// <summary>Shows the action item read-only (the workspace passes mode 3 and no board).</summary>
        public void ShowActionItemsDetails(int viMomId, int viItemId, int viMode, string vsBoardCode, string vsCreatedOn)
        {
            try
            {
                // Only the ids and creation date reach the form. The viMode argument is not passed
                // to it.
                frmMOMPointsAdd oPointsAdd = new frmMOMPointsAdd(ref oTools, viMomId, viItemId, vsBoardCode);
                oPointsAdd.ItemId = viItemId;
                oPointsAdd.MOM_ID = viMomId;
                oPointsAdd.CreatedDate = vsCreatedOn;
                oPointsAdd.CallForEdit = 2;
                oPointsAdd.ShowDialog();
            }
            catch (Exception ex)
            {
                // Nothing is returned, so failures only reach the user through the message box and
                // the error log.
                oTools.ErrorLog(ex.ToString(), ex.Message, "ShowActionItemsDetails", "MOMTools", "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens frmUpdateActionItem for the item: as the convener ("MOM") when the login is the
        /// meeting's convener, else as an actionee ("WORKSPACE"). The comment rows the form edits
        /// (MOM_AI_UPDATE_ACTION_ITEM, one per actionee and one for the convener) are added first
        /// when missing.
        /// </summary>
        public int UpdateActionItem(int viItemId, int viMomId, string vsMomRefNo, ref string rsErr)
        {
            DataTable oDt = null;
            int iRows = 0;
            try
            {
                // The NOT EXISTS test makes the insert repeatable: a second call adds only the
                // actionees that have no ROLE 'A' row yet, each with STATUS 0.
                if (oTools.ExecuteParam("INSERT INTO MOM_AI_UPDATE_ACTION_ITEM (MOM_ID, ITEM_ID, ACTIONEE, ROLE, STATUS) "
                    + "SELECT a.MOM_ID, a.ITEM_ID, a.ACTIONEE, 'A', 0 FROM MOM_AI_ACTIONEE a WHERE a.MOM_ID = @p0 AND a.ITEM_ID = @p1 "
                    + "AND NOT EXISTS (SELECT 1 FROM MOM_AI_UPDATE_ACTION_ITEM x WHERE x.MOM_ID = a.MOM_ID AND x.ITEM_ID = a.ITEM_ID "
                    + "AND x.ACTIONEE = a.ACTIONEE AND x.ROLE = 'A')", new object[] { viMomId, viItemId }, ref iRows, ref rsErr) != 1)
                    return -1;
                // Adds the convener's ROLE 'C' row once per item. @p1 supplies ITEM_ID because
                // MOM_MASTER has none, and a null or empty CONVENER adds no row.
                if (oTools.ExecuteParam("INSERT INTO MOM_AI_UPDATE_ACTION_ITEM (MOM_ID, ITEM_ID, ACTIONEE, ROLE, STATUS) "
                    + "SELECT m.MOM_ID, @p1, m.CONVENER, 'C', 0 FROM MOM_MASTER m WHERE m.MOM_ID = @p0 AND COALESCE(m.CONVENER, '') <> '' "
                    + "AND NOT EXISTS (SELECT 1 FROM MOM_AI_UPDATE_ACTION_ITEM x WHERE x.MOM_ID = m.MOM_ID AND x.ITEM_ID = @p1 "
                    + "AND x.ACTIONEE = m.CONVENER AND x.ROLE = 'C')", new object[] { viMomId, viItemId }, ref iRows, ref rsErr) != 1)
                    return -1;
                // The convener is read again after the inserts to choose the form's mode.
                if (oTools.GetDataParam("SELECT CONVENER FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { viMomId }, ref oDt, ref rsErr) != 1)
                    return -1;

                frmUpdateActionItem oUpdate = new frmUpdateActionItem(ref oTools);
                oUpdate.IMOMId = viMomId;
                oUpdate.ICirId = viItemId;
                oUpdate.ReferenceNumber = vsMomRefNo;
                oUpdate.SCalledFrom = "WORKSPACE";
                // Same trimmed, case-blind comparison as CheckBoardRole. Without a match, or
                // without a meeting row, the form stays in WORKSPACE mode.
                if (oDt.Rows.Count > 0 && oDt.Rows[0]["CONVENER"].ToString().Trim().ToUpper() == (oTools.LoginName ?? "").Trim().ToUpper())
                    oUpdate.SCalledFrom = "MOM";
                oUpdate.ShowDialog();
                // Returns 1 once the dialog closes, whatever the user did in it.
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateActionItem", "MOMTools", "MOM");
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Holds the item (asks the holding comment; MOM_DETAILS STATUS 2) or, when viStatus is 2,
        /// resumes it (STATUS 0). 1 done, 0 cancelled, -1 error (shown).
        /// </summary>
        public int Hold_link(int viItemId, int viMomId, int viStatus, string vsMomRefNo)
        {
            string sErr = string.Empty;
            int iRows = 0;
            DateTime dtNow = DateTime.MinValue;
            try
            {
                // Any status other than 2 takes the hold path, so 0 or 1 puts the item on hold.
                if (viStatus != 2)
                {
                    frmActionTaken oHold = new frmActionTaken(ref oTools);
                    oHold.Purpose = "Hold Action";
                    oHold.ReferenceNumber = vsMomRefNo;
                    // Cancelling the comment dialog returns 0 before anything is written.
                    if (oHold.ShowDialog() != DialogResult.OK)
                        return 0;
                    // HELD_ON takes the database server's time rather than this machine's clock.
                    if (GetServerDate(ref dtNow, ref sErr) != 1)
                        throw new Exception(sErr);
                    if (oTools.ExecuteParam("UPDATE MOM_DETAILS SET STATUS = 2, HELD_BY = @p0, HELD_ON = @p1, HOLD_COMMENTS = @p2 WHERE MOM_ID = @p3 AND ITEM_ID = @p4",
                        new object[] { oTools.LoginName, dtNow, oHold.Action, viMomId, viItemId }, ref iRows, ref sErr) != 1)
                        throw new Exception(sErr);
                }
                else
                {
                    // Resuming only resets STATUS. HELD_BY, HELD_ON and HOLD_COMMENTS keep the
                    // last hold's values.
                    if (oTools.ExecuteParam("UPDATE MOM_DETAILS SET STATUS = 0 WHERE MOM_ID = @p0 AND ITEM_ID = @p1",
                        new object[] { viMomId, viItemId }, ref iRows, ref sErr) != 1)
                        throw new Exception(sErr);
                }
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "Hold_link", "MOMTools", "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Closes the action item (MOM_DETAILS STATUS 1, its actionees STATUS 1), then completes
        /// the login's workflow step unless viFlag is 1 (no routing was found) and closes the
        /// other pending steps of the item. Errors are shown.
        /// </summary>
        public void CloseActionItem(int viMomId, int viItemId, int viRoutingId, int viRoutingSubId, int viRunId, int viFlag)
        {
            string sErr = string.Empty;
            int iRows = 0;
            DateTime dtNow = DateTime.MinValue;
            try
            {
                // The time is read before the transaction begins, so a clock failure leaves
                // nothing to roll back.
                if (GetServerDate(ref dtNow, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oTools.DBTransaction("B", ref sErr) != 1)
                    throw new Exception(sErr);
                // The item and its actionees change in one transaction, so either both are closed
                // or neither is.
                if (oTools.ExecuteParam("UPDATE MOM_DETAILS SET STATUS = 1, CLOSED_BY = @p0, CLOSED_ON = @p1 WHERE MOM_ID = @p2 AND ITEM_ID = @p3",
                        new object[] { oTools.LoginName, dtNow, viMomId, viItemId }, ref iRows, ref sErr) != 1
                    || oTools.ExecuteParam("UPDATE MOM_AI_ACTIONEE SET STATUS = 1 WHERE MOM_ID = @p0 AND ITEM_ID = @p1",
                        new object[] { viMomId, viItemId }, ref iRows, ref sErr) != 1)
                {
                    // A separate error string is used so the rollback cannot overwrite the message
                    // of the update that failed.
                    string sErr2 = string.Empty;
                    oTools.DBTransaction("R", ref sErr2);
                    throw new Exception(sErr);
                }
                if (oTools.DBTransaction("C", ref sErr) != 1)
                    throw new Exception(sErr);

                // The point is closed first: if the workflow step fails, the item stays in the
                // workspace and closing it again retries the step. The login's step is completed,
                // the other actionees' pending steps of the point are closed.
                Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
                // A run id of 0 or less also skips completing the step. CloseObject still runs,
                // closing the item's remaining MOM steps.
                if (viFlag != 1 && viRunId > 0 && oWorkFlow.CompleteRouting(viRunId, viRoutingId, viRoutingSubId, "Action item closed.", ref sErr) != 1)
                    throw new Exception(sErr);
                if (oWorkFlow.CloseObject(viItemId, "MOM", "Action item closed.", ref sErr) != 1)
                    throw new Exception(sErr);
            }
            catch (Exception ex)
            {
                // Database work committed before the failure stays committed. Only the message is
                // shown.
                oTools.ErrorLog(ex.ToString(), ex.Message, "CloseActionItem", "MOMTools", "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>The server time (Tools.GetDate, "yyyy-MM-dd HH:mm:ss") as a DateTime.</summary>
        internal int GetServerDate(ref DateTime rdtNow, ref string rsErr)
        {
            string sDate = string.Empty;
            if (oTools.GetDate(ref sDate, ref rsErr) != 1)
                return -1;
            // ParseExact with the invariant culture does not depend on regional settings. Any
            // other text format throws, and callers turn that exception into their own error
            // handling.
            rdtNow = DateTime.ParseExact(sDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return 1;
        }
    }
}
