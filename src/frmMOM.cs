/*
 * Loads one meeting and its items in a single batched query and fills this form: a flat item grid,
 * a three-level nested grid, header fields and a status label. Refresh builds seven SQL statements
 * and passes them to oTools.GetData, and the code reads table N of the returned DataSet as the
 * result of statement N. Table 3's rows get their dates reformatted and are copied into a second
 * DataSet. That copy is enriched with actionee names from table 5 and bound to gridMOM. Tables 0
 * to 3 are chained by DataRelations and bound to grdActioItems, while tables 4 and 6 fill the
 * header controls. The smaller helpers query board users or the highest item id, clear the form,
 * and open the item editor for the row selected in gridMOM.
 */
using System;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using Shared;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace MOM
{
    public partial class frmMOM : Form
    {
        #region Class level declarations

        /// <summary>
        /// Refresh the Lists for the selected meeting
        /// </summary>
        public void Refresh(int viMOM_Id)
        {
            #region Variables
            // Stores the id in the class-level field so other members can see which meeting was
            // loaded last; ShowItemsAddForEdit declares a local of the same name that hides this
            // field.
            iMOM_ID = viMOM_Id;
            int iRetVal = -1;

            string sErr = "";

            // Despite their names, sBackColor and sForeColor end up holding the venue text and the
            // additional-details text shown in txtVenue and txtDetails.
            string sBackColor = "";
            string sForeColor = "";

            // Seven statements: the code reads element i back as oDs.Tables[i], so reordering this
            // array changes what every later index refers to.
            string[] saSql1 = new string[7];

            DataSet oDs = null;

            string sRefNo = string.Empty;

            string sFilter = string.Empty;
            #endregion

            #region Code


            // When iFromMail_Item_Not_In_WorkSpace is anything but 1, the item queries only keep
            // items on which the logged-in user is an actionee; with 1 the filter stays empty and
            // every item qualifies. Doubling single quotes keeps the login inside the N'' literal,
            // so O'Neil becomes N'O''Neil'.
            if (iFromMail_Item_Not_In_WorkSpace != 1)
            {
                sFilter = "And ACTIONEE.ACTIONEE =   N'" + (oTools.LoginName ?? "").Replace("'", "''") + "'";
            }

            // Table 0 is the top level of the nested grid: one row labelled Current MOM for this
            // meeting, plus one Previous MOM row per earlier meeting named in OTHER_MOM_REF whose
            // carried-over items pass the actionee test in the EXISTS subquery.
            saSql1[0] = "*," + "select distinct MOM_ID, 'Current MOM' as MOM_DESC from MOM_MASTER where MOM_ID =  " + viMOM_Id + "" +
                "union " +
                "select distinct OTHER_MOM_REF as MOM_ID, 'Previous MOM' as MOM_DESC from MOM_DETAILS where MOM_ID = " + viMOM_Id + "" +
                " and " +
                "OTHER_MOM_REF is not null " +
                " and " +
                " EXISTS (Select * From " +
                " MOM_AI_ACTIONEE ITEMS, " +
                " MOM_AI_ACTIONEE ACTIONEE " +
                " Where ITEMS.ITEM_ID = ACTIONEE.ITEM_ID " +
                " And ITEMS.MOM_ID = " + viMOM_Id + "" +
                " " + sFilter + "" +
                " and ITEMS.ITEM_ID = MOM_DETAILS.ITEM_ID)";

            // Table 1 is the second level: distinct pairs of meeting id and item-type label. There
            // are four branches: current items visible to the user, current Information items,
            // carried-over items visible to the user, and Information items whose OTHER_MOM_REF is
            // set. Information items (ITEM_TYPE 0) skip the actionee test, so every user sees
            // them. Any ITEM_TYPE other than 0 or 1 yields a NULL label.
            saSql1[1] = "*," + "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " And " +
                "OTHER_MOM_REF is " +
                " null and " +
                " EXISTS (Select * From " +
                " MOM_AI_ACTIONEE ITEMS, " +
                " MOM_AI_ACTIONEE ACTIONEE " +
                " Where ITEMS.ITEM_ID = ACTIONEE.ITEM_ID " +
                " And ITEMS.MOM_ID = " + viMOM_Id + "" +
                         " " + sFilter + "" +
                " and ITEMS.ITEM_ID = MOM_DETAILS.ITEM_ID)" +
                "Union " +
                "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " " +
                " And " +
                "OTHER_MOM_REF is " +
                " null" +
                " And ITEM_TYPE = 0 " +
                "union " +
                "select distinct OTHER_MOM_REF as MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE From MOM_DETAILS where MOM_ID = " + viMOM_Id + "" +
                " and " +
                "OTHER_MOM_REF is not null " +
                " and " +
                " EXISTS (Select * From " +
                " MOM_AI_ACTIONEE ITEMS, " +
                " MOM_AI_ACTIONEE ACTIONEE " +
                " Where ITEMS.ITEM_ID = ACTIONEE.ITEM_ID " +
                " And ITEMS.MOM_ID = " + viMOM_Id + "" +
                         " " + sFilter + "" +
                " and ITEMS.ITEM_ID = MOM_DETAILS.ITEM_ID)" +
                "Union " +
                "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " " +
                " And " +
                "OTHER_MOM_REF is not null" +
                " And ITEM_TYPE = 0 ";

            // Table 2 is the third level. It uses the same four branches as table 1 with
            // item_header added, so each header is listed under its meeting id and type label.
            // That gives the key used by the MOM_LEVEL_2 relation.
            saSql1[2] = "*," + "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' " +
                "when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE, item_header From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " And " +
                "OTHER_MOM_REF is " +
                " null " +
                " and " +
                " EXISTS (Select * From " +
                " MOM_AI_ACTIONEE ITEMS, " +
                " MOM_AI_ACTIONEE ACTIONEE " +
                " Where ITEMS.ITEM_ID = ACTIONEE.ITEM_ID " +
                " And ITEMS.MOM_ID = " + viMOM_Id + "" +
                         " " + sFilter + "" +
                " and ITEMS.ITEM_ID = MOM_DETAILS.ITEM_ID)" +
                "Union " +
                "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' " +
                "when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE, item_header From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " And " +
                "OTHER_MOM_REF is " +
                " null" +
                " And ITEM_TYPE = 0 " +
                " union " +
                "select distinct OTHER_MOM_REF as MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' " +
                "when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE, item_header " +
                " From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " and " +
                " OTHER_MOM_REF is not null" +
                " and " +
                " EXISTS (Select * From " +
                " MOM_AI_ACTIONEE ITEMS, " +
                " MOM_AI_ACTIONEE ACTIONEE " +
                " Where ITEMS.ITEM_ID = ACTIONEE.ITEM_ID " +
                " And ITEMS.MOM_ID = " + viMOM_Id + "" +
                         " " + sFilter + "" +
                " and ITEMS.ITEM_ID = MOM_DETAILS.ITEM_ID)" +
                "Union " +
                "select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' " +
                "when ITEM_TYPE = 0 then 'Information' end " +
                " ITEM_TYPE, item_header From MOM_DETAILS where MOM_ID =  " + viMOM_Id + "" +
                " And " +
                "OTHER_MOM_REF is not null" +
                " And ITEM_TYPE = 0 ";

            // The filter is rebuilt with the bare table name because the table 3 query joins
            // MOM_AI_ACTIONEE directly instead of using the ACTIONEE alias of the EXISTS
            // subqueries.
            if (iFromMail_Item_Not_In_WorkSpace != 1)
            {
                sFilter = " and (MOM_AI_ACTIONEE.ACTIONEE =  N'" + (oTools.LoginName ?? "").Replace("'", "''") + "'  )";
            }
            // Table 3 holds the leaf item rows. It has three branches: carried-over items
            // inner-joined to actionees, current items inner-joined to actionees, and current
            // Information items left-joined so that items with no actionee still appear. No
            // actionee column is selected, so UNION merges the duplicate rows that an item with
            // several actionees would produce. Actionee is an empty placeholder filled later from
            // table 5. HAS_ATTACH is 1 when attachment rows exist and NULL otherwise, and STATUS 0
            // to 3 map to Open, Closed, Held and Action Taken.
            saSql1[3] = "*," + "select * from " +
                "(  SELECT     " +
                " CASE WHEN MOM_DETAILS.ITEM_TYPE = 1 THEN 'Action Item'  " +
                "WHEN MOM_DETAILS.ITEM_TYPE = 0 THEN 'Information' END AS ITEM_TYPE,  " +
                "'' AS Actionee, MOM_DETAILS.ITEM_DESCRIPTION, MOM_DETAILS.ACT_REQ, " +
                "MOM_DETAILS.COMP_DATE,MOM_DETAILS.COMPLETED_ON,MOM_DETAILS.CLOSED_ON, MOM_DETAILS.CLOSED_BY, " +
                " MOM_DETAILS.ACTION_TAKEN, MOM_DETAILS.ITEM_HEADER,MOM_DETAILS.CREATED_ON, MOM_DETAILS.STATUS,   " +
                " CASE WHEN MOM_DETAILS.STATUS = 0 THEN 'Open' WHEN MOM_DETAILS.STATUS = 1 THEN 'Closed' " +
                " WHEN MOM_DETAILS.STATUS = 2 THEN 'Held' WHEN MOM_DETAILS.STATUS = 3 THEN 'Action Taken' END AS  " +
                "STATUS_DESC, MOM_DETAILS.DONE_BY, MOM_DETAILS.MOM_ID,  " +
                "MOM_DETAILS.ITEM_ID, MOM_DETAILS.OTHER_MOM_REF ,MOM_DETAILS.HELD_ON,MOM_DETAILS.HELD_BY,MOM_DETAILS.HOLD_COMMENTS," +
                "CASE WHEN ((SELECT COUNT(*) FROM ACTION_ITEM_ATTACHMENTS AT WHERE AT.ITEM_ID=MOM_DETAILS.ITEM_ID " +
                " AND MOM_ID=" + viMOM_Id + ")>0) THEN 1 END AS HAS_ATTACH " +
                " FROM         MOM_DETAILS inner join " +
                "MOM_AI_ACTIONEE ON MOM_DETAILS.MOM_ID = MOM_AI_ACTIONEE.MOM_ID and" +
                "     MOM_DETAILS.item_id = MOM_AI_ACTIONEE.item_id " +
                " WHERE     (MOM_DETAILS.MOM_ID = " + viMOM_Id + ") " + sFilter + "" +
                " AND (MOM_DETAILS.OTHER_MOM_REF IS not NULL)  UNION   " +
                "SELECT    " +
                " CASE   WHEN MOM_DETAILS.ITEM_TYPE = 1 THEN 'Action Item'  " +
                "WHEN MOM_DETAILS.ITEM_TYPE = 0 THEN 'Information'  " +
                "END AS ITEM_TYPE,  " +
                "'' AS Actionee,   " +
                "MOM_DETAILS.ITEM_DESCRIPTION,  " +
                "MOM_DETAILS.ACT_REQ,  " +
                "MOM_DETAILS.COMP_DATE,MOM_DETAILS.COMPLETED_ON,MOM_DETAILS.CLOSED_ON, MOM_DETAILS.CLOSED_BY, " +
                "MOM_DETAILS.ACTION_TAKEN, MOM_DETAILS.ITEM_HEADER,MOM_DETAILS.CREATED_ON, " +
                " MOM_DETAILS.STATUS,  " +
                "case\twhen MOM_DETAILS.STATUS = 0 then 'Open'  when MOM_DETAILS.STATUS = 1 then 'Closed'  " +
                " WHEN MOM_DETAILS.STATUS = 2 THEN 'Held' WHEN MOM_DETAILS.STATUS = 3 THEN 'Action Taken'   end as STATUS_DESC,   " +
                "   MOM_DETAILS.DONE_BY,  MOM_DETAILS.MOM_ID,  MOM_DETAILS.ITEM_ID,   " +
                "MOM_DETAILS.OTHER_MOM_REF ,MOM_DETAILS.HELD_ON,MOM_DETAILS.HELD_BY,MOM_DETAILS.HOLD_COMMENTS," +
                "CASE WHEN ((SELECT COUNT(*) FROM ACTION_ITEM_ATTACHMENTS AT WHERE AT.ITEM_ID=MOM_DETAILS.ITEM_ID " +
                " AND MOM_ID=" + viMOM_Id + ")>0) THEN 1 END AS HAS_ATTACH " +
                " FROM         " +
                "MOM_DETAILS  inner join " +
                "MOM_AI_ACTIONEE ON MOM_DETAILS.MOM_ID = MOM_AI_ACTIONEE.MOM_ID " +
                " and" +
                "     MOM_DETAILS.item_id = MOM_AI_ACTIONEE.item_id  " +
                "WHERE     (MOM_DETAILS.MOM_ID = " + viMOM_Id + ") " + sFilter + "" +
                " AND (MOM_DETAILS.OTHER_MOM_REF IS NULL)  UNION   " +
                "SELECT    " +
                " CASE   WHEN MOM_DETAILS.ITEM_TYPE = 1 THEN 'Action Item'  " +
                "WHEN MOM_DETAILS.ITEM_TYPE = 0 THEN 'Information'  " +
                "END AS ITEM_TYPE,  " +
                "'' AS Actionee,   " +
                "MOM_DETAILS.ITEM_DESCRIPTION,  " +
                "MOM_DETAILS.ACT_REQ,  " +
                "MOM_DETAILS.COMP_DATE,MOM_DETAILS.COMPLETED_ON,MOM_DETAILS.CLOSED_ON, MOM_DETAILS.CLOSED_BY, " +
                "MOM_DETAILS.ACTION_TAKEN, MOM_DETAILS.ITEM_HEADER, MOM_DETAILS.CREATED_ON, " +
                "MOM_DETAILS.STATUS,   " +
                "case\twhen MOM_DETAILS.STATUS = 0 then 'Open'  when MOM_DETAILS.STATUS = 1 then 'Closed'  " +
                " WHEN MOM_DETAILS.STATUS = 2 THEN 'Held' WHEN MOM_DETAILS.STATUS = 3 THEN 'Action Taken'   end as STATUS_DESC,   " +
                "   MOM_DETAILS.DONE_BY,  MOM_DETAILS.MOM_ID,  MOM_DETAILS.ITEM_ID,   " +
                "MOM_DETAILS.OTHER_MOM_REF ,MOM_DETAILS.HELD_ON,MOM_DETAILS.HELD_BY,MOM_DETAILS.HOLD_COMMENTS," +
                "CASE WHEN ((SELECT COUNT(*) FROM ACTION_ITEM_ATTACHMENTS AT WHERE AT.ITEM_ID=MOM_DETAILS.ITEM_ID " +
                " AND MOM_ID=" + viMOM_Id + ")>0) THEN 1 END AS HAS_ATTACH " +
                " FROM         " +
                "MOM_DETAILS  left join " +
                "MOM_AI_ACTIONEE ON MOM_DETAILS.MOM_ID = MOM_AI_ACTIONEE.MOM_ID " +
                " and" +
                "     MOM_DETAILS.item_id = MOM_AI_ACTIONEE.item_id " +
                "WHERE     (MOM_DETAILS.MOM_ID = " + viMOM_Id + ") " +
                "AND (MOM_DETAILS.ITEM_TYPE = 0)" +
                 "  AND (MOM_DETAILS.OTHER_MOM_REF IS NULL)" +

                "  ) a order by item_type, case when isnumeric(item_header) = 1 then item_header " +
                " end, item_header";


            // Table 4 is the full master row. It is renamed "MOM" further down and read by column
            // name.
            saSql1[4] = "*," + "Select * From MOM_MASTER Where MOM_ID = " + viMOM_Id;

            // Table 5 lists every actionee of the meeting, with no login filter. Each is shown as
            // "name ( login ) ". The inner join drops actionees whose login has no USER_MSTR row.
            saSql1[5] = "*, select ma.MOM_ID,ma.ITEM_ID, um.USER_NAME + ' ( '+ um.LOGIN_NAME + ' ) '  as ACTIONEE " +
                "from MOM_AI_ACTIONEE as ma inner join USER_MSTR as um on um.LOGIN_NAME=ma.actionee where mom_id =" + viMOM_Id;

            // Table 6 picks the chairman and convener. While the meeting STATUS is 0, a non-empty
            // value on the board wins, and an empty one falls back to the meeting's own column;
            // any other status always uses the meeting's columns. For example, with STATUS 0 and
            // an empty board convenor, MOM_MASTER.CONVENER is used. The left joins give a NULL
            // name when that login has no USER_MSTR row.
            saSql1[6] = "*," + "SELECT *, MOM_MASTER.MOM_ID, MOM_MASTER.BOARD_CODE, BOARD_MSTR.DESCRIPTION, " +
                " CASE MOM_MASTER.STATUS WHEN 0 THEN  " +
                "CASE ISNULL(BOARD_MSTR.CONVENOR,'') WHEN '' THEN MOM_MASTER.CONVENER ELSE BOARD_MSTR.CONVENOR END ELSE " +
                "MOM_MASTER.CONVENER END AS  " +
                " MOM_CONVENOR,  " +
                "CASE MOM_MASTER.STATUS WHEN 0 THEN CASE ISNULL(BOARD_MSTR.CHAIRMAN,'') WHEN '' THEN MOM_MASTER.CHAIRMAN ELSE " +
                "BOARD_MSTR.CHAIRMAN END ELSE MOM_MASTER.CHAIRMAN END AS  " +
                "MOM_CHAIRMAN,  " +
                "um.USER_NAME AS CONVENOR_NAME, " +
                "um1.USER_NAME AS CHAIRMAN_NAME " +
                "FROM MOM_MASTER " +
                " LEFT OUTER JOIN BOARD_MSTR ON MOM_MASTER.BOARD_CODE = BOARD_MSTR.BOARD_CODE " +
                "LEFT OUTER JOIN USER_MSTR um ON um.LOGIN_NAME = (CASE MOM_MASTER.STATUS WHEN 0 THEN CASE ISNULL(BOARD_MSTR.CONVENOR,'') WHEN '' THEN " +
                "MOM_MASTER.CONVENER ELSE BOARD_MSTR.CONVENOR END" +
                " ELSE MOM_MASTER.CONVENER END) " +
                " LEFT OUTER JOIN USER_MSTR um1 ON um1.LOGIN_NAME = (CASE MOM_MASTER.STATUS WHEN 0 THEN CASE ISNULL(BOARD_MSTR.CHAIRMAN,'') WHEN '' THEN " +
                " MOM_MASTER.CHAIRMAN ELSE BOARD_MSTR.CHAIRMAN END" +
                " ELSE MOM_MASTER.CHAIRMAN END)" +
                " Where MOM_MASTER.MOM_ID = " + viMOM_Id;




            try
            {
                // Only a return of 1 continues; any other result returns early, and the finally
                // block still shows whatever sErr GetData set.
                iRetVal = oTools.GetData(oTools.Native, saSql1, ref oDs, ref sErr);

                if (iRetVal != 1)
                {
                    return;
                }

                if (oDs == null) { return; }

                if (oDs.Tables[0] == null && oDs.Tables[0].Rows.Count == 0) { return; }

                // These early returns stop before anything is bound, which leaves the controls
                // showing whatever a previous Refresh put there.
                if (oDs.Tables[1] == null) { return; }

                if (oDs.Tables[2] == null) { return; }

                if (oDs.Tables[3] == null) { return; }

                if (oDs.Tables[4] == null) { return; }

                if (oDs.Tables[3] != null)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[3].Rows.Count > 0)
                    {
                        // Each date column that has a value is rewritten as text in
                        // oTools.sLocalDateFormat plus " HH:mm:ss". DBNull turns into an empty
                        // string through ToString and is skipped. Convert.ToDateTime parses the
                        // value in the current culture.
                        foreach (DataRow oRow in oDs.Tables[3].Rows)
                        {
                            if (oDs.Tables[3].Columns.Contains("COMP_DATE") && oRow["COMP_DATE"] != null && oRow["COMP_DATE"].ToString() != string.Empty)
                                oRow["COMP_DATE"] =
                                    Convert.ToDateTime(oRow["COMP_DATE"].ToString()).ToString(oTools.sLocalDateFormat + " HH:mm:ss");

                            if (oDs.Tables[3].Columns.Contains("COMPLETED_ON") && oRow["COMPLETED_ON"] != null && oRow["COMPLETED_ON"].ToString() != string.Empty)
                                oRow["COMPLETED_ON"] =
                                    Convert.ToDateTime(oRow["COMPLETED_ON"].ToString()).ToString(oTools.sLocalDateFormat + " HH:mm:ss");


                            if (oDs.Tables[3].Columns.Contains("HELD_ON") && oRow["HELD_ON"] != null && oRow["HELD_ON"].ToString() != string.Empty)
                                oRow["HELD_ON"] =
                                    Convert.ToDateTime(oRow["HELD_ON"].ToString()).ToString(oTools.sLocalDateFormat + " HH:mm:ss");
                            if (oDs.Tables[3].Columns.Contains("CLOSED_ON") && oRow["CLOSED_ON"] != null && oRow["CLOSED_ON"].ToString() != string.Empty)
                                oRow["CLOSED_ON"] =
                                    Convert.ToDateTime(oRow["CLOSED_ON"].ToString()).ToString(oTools.sLocalDateFormat + " HH:mm:ss");

                            if (oDs.Tables[3].Columns.Contains("CREATED_ON") && oRow["CREATED_ON"] != null && oRow["CREATED_ON"].ToString() != string.Empty)
                                oRow["CREATED_ON"] =
                                    Convert.ToDateTime(oRow["CREATED_ON"].ToString()).ToString(oTools.sLocalDateFormat + " HH:mm:ss");



                        }
                    }

                    // Accepting here marks the reformatted values as original, so they do not show
                    // up as pending changes in the copy made below.
                    oDs.AcceptChanges();

                    // Clone copies only the schema, and Merge then copies the rows. The Actionee,
                    // STATUS_DESC and ITEM_HEADER edits below therefore change only gridMOM's
                    // copy, while table 3 keeps its values for the nested relations.
                    DataSet oSampleDs = new DataSet();

                    oSampleDs.Tables.Add(oDs.Tables[3].Clone());

                    oSampleDs.Tables[0].Merge(oDs.Tables[3]);

                    oSampleDs.AcceptChanges();

                    if (oSampleDs.Tables.Count > 0 && oSampleDs.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] arrDr = null;

                        foreach (DataRow oItemRow in oSampleDs.Tables[0].Rows)
                        {
                            int iItemId;
                            string itemsstrFilter = string.Empty;
                            // Gathers this item's actionee rows from table 5 and joins them with
                            // commas, trimming each one and dropping the final comma. For example,
                            // "A ( a ) " and "B ( b ) " become "A ( a ),B ( b )". When no rows
                            // match, itemsstrFilter stays empty and Actionee keeps its blank
                            // placeholder.
                            if (int.TryParse(oItemRow["ITEM_ID"].ToString(), out iItemId))
                                if (iItemId > 0)
                                    arrDr = oDs.Tables[5].Select("ITEM_ID = " + iItemId);

                            if (arrDr.Length > 0)
                            {
                                foreach (DataRow oTempRow in arrDr)
                                {
                                    itemsstrFilter = itemsstrFilter + oTempRow["ACTIONEE"].ToString().Trim() + ",";
                                }

                            }
                            if (itemsstrFilter.Length > 0)
                                oItemRow["Actionee"] = itemsstrFilter.Substring(0, itemsstrFilter.Length - 1);



                            // Only action items keep a status text, so Information rows show no
                            // Open or Closed label.
                            if (oItemRow["ITEM_TYPE"].ToString() != "Action Item")
                                oItemRow["STATUS_DESC"] = DBNull.Value;


                            // Trimming lets headers that differ only by padding display the same.
                            oItemRow["ITEM_HEADER"] = oItemRow["ITEM_HEADER"].ToString().Trim();

                            oSampleDs.Tables[0].AcceptChanges();
                        }
                    }

                    // CheckStatus gives -1 on failure, which returns before gridMOM is bound.
                    // Results 0 to 3 select the status text below, and the numeric code is kept in
                    // txtStatus.Tag.
                    MOMTools oMOMTools = new MOMTools(ref oTools);
                    iRetVal = oMOMTools.CheckStatus(viMOM_Id, ref sErr);

                    if (iRetVal == -1)
                    {
                        return;
                    }

                    // The header fields come from the single master row. An empty START_TIME or
                    // END_TIME unchecks its picker instead of assigning a value.
                    if (iRetVal >= 0)
                    {
                        if (oDs.Tables[4].Rows[0]["CIRCULATED_BY"].ToString().Length > 0)
                        {
                            txtCirculatedBy.Text = oDs.Tables[4].Rows[0]["CIRCULATED_BY"].ToString();
                        }

                        if (oDs.Tables[4].Rows[0]["CIRCULATED_ON"].ToString().Length > 0)
                        {
                            txtCirculatedOn.Text = Convert.ToDateTime(oDs.Tables[4].Rows[0]["CIRCULATED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
                            // nbiViewComm is enabled only when the master row has a CIRCULATED_ON
                            // value.
                            nbiViewComm.Enabled = true;
                        }





                        if (oDs.Tables[4].Rows[0]["START_TIME"].ToString().Length > 0)
                        {
                            norStartDateTime.Value = Convert.ToDateTime(oDs.Tables[4].Rows[0]["START_TIME"].ToString());
                        }
                        else
                            norStartDateTime.Checked = false;



                        if (oDs.Tables[4].Rows[0]["END_TIME"].ToString().Length > 0)
                        {
                            norEndTime.Text = oDs.Tables[4].Rows[0]["END_TIME"].ToString();
                        }
                        else
                            norEndTime.Checked = false;


                        if (oDs.Tables[4].Rows[0]["DURATION"].ToString().Length > 0)
                        {
                            norDiffer.Text = oDs.Tables[4].Rows[0]["DURATION"].ToString();
                        }


                    }


                    // For code 0, an IS_CIRCULATED of 0 shows CREATED, and any other value, or an
                    // empty one, shows CIRCULATED. For code 3, a value below 2 shows APPROVED and
                    // exactly 2 shows CIRCULATED. An empty value or one above 2 leaves the text as
                    // it was.
                    if (iRetVal == 0)
                    {
                        if (oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString().Length > 0 &&
                             Convert.ToInt32(oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString()) == 0)
                        {

                            txtStatus.Text = "CREATED";
                        }
                        else
                        {
                            txtStatus.Text = "CIRCULATED";

                        }
                        txtStatus.Tag = 0;
                    }
                    else if (iRetVal == 1)
                    {
                        txtStatus.Text = "APPROVED";
                        txtStatus.Tag = 1;
                    }
                    else if (iRetVal == 2)
                    {
                        txtStatus.Text = "CLOSED";
                        txtStatus.Tag = 2;
                    }
                    else if (iRetVal == 3)
                    {
                        if (oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString().Length > 0 &&
                             Convert.ToInt32(oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString()) < 2)
                            txtStatus.Text = "APPROVED";
                        else if (oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString().Length > 0 &&
                          Convert.ToInt32(oDs.Tables[4].Rows[0]["IS_CIRCULATED"].ToString()) == 2)
                            txtStatus.Text = "CIRCULATED";
                        txtStatus.Tag = 3;
                    }


                    // Blank or whitespace-only Actionee and STATUS_DESC values become DBNull, so
                    // blank and missing values are stored alike before binding.
                    if (oSampleDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oNullRow in oSampleDs.Tables[0].Rows)
                        {
                            if (oNullRow["Actionee"].ToString().Trim() == string.Empty)
                            {
                                oNullRow["Actionee"] = DBNull.Value;
                            }


                            if (oNullRow["STATUS_DESC"].ToString().Trim() == string.Empty)
                            {
                                oNullRow["STATUS_DESC"] = DBNull.Value;
                            }
                        }

                        oSampleDs.AcceptChanges();
                    }


                    // gridMOM is bound to the view of the separate copy, not to table 3 itself.
                    gridMOM.DataSource = oSampleDs.Tables[0].DefaultView;
                }


                // Row counts are never negative, so only the row checks on tables 4 and 6 can fail
                // here. Both tables must have a row, because the code below reads Rows[0] from
                // each.
                if (oDs.Tables[0].Rows.Count >= 0 && oDs.Tables[1].Rows.Count >= 0 && oDs.Tables[3].Rows.Count >= 0 &&
                    oDs.Tables[4].Rows.Count > 0 && oDs.Tables[6].Rows.Count > 0)
                {
                    // A master STATUS of "1" sets APPROVED here, after the CheckStatus branch
                    // above has already set its own text.
                    if (oDs.Tables[4].Rows[0]["STATUS"].ToString() == "1")
                        txtStatus.Text = "APPROVED";

                    string srtType;

                    // Builds a chain of relations: MOM_ID links table 0 to table 1, MOM_ID plus
                    // ITEM_TYPE links table 1 to table 2, and MOM_ID, ITEM_TYPE and item_header
                    // link table 2 to table 3. Relations.Add creates constraints by default and
                    // throws on duplicate parent keys or child rows without a parent. The empty
                    // catch then keeps whichever relations were already added, and the grid is
                    // bound anyway.
                    try
                    {
                        DataColumn oColumn = oDs.Tables[0].Columns["MOM_ID"];
                        DataColumn oChildColumn = oDs.Tables[1].Columns["MOM_ID"];

                        oDs.Relations.Add("MOM_LEVEL_0", oColumn, oChildColumn);


                        DataColumn[] oColumns = new DataColumn[2];

                        oColumns[0] = oDs.Tables[1].Columns["MOM_ID"];

                        oColumns[1] = oDs.Tables[1].Columns["ITEM_TYPE"];


                        DataColumn[] oChildColumns = new DataColumn[2];

                        oChildColumns[0] = oDs.Tables[2].Columns["MOM_ID"];

                        oChildColumns[1] = oDs.Tables[2].Columns["ITEM_TYPE"];

                        oDs.Relations.Add("MOM_LEVEL_1", oColumns, oChildColumns);

                        oColumns = null;

                        oColumns = new DataColumn[3];

                        oColumns[0] = oDs.Tables[2].Columns["MOM_ID"];

                        oColumns[1] = oDs.Tables[2].Columns["ITEM_TYPE"];

                        oColumns[2] = oDs.Tables[2].Columns["item_header"];


                        oChildColumns = null;

                        oChildColumns = new DataColumn[3];

                        // Column lookup by name falls back to a case-insensitive match, so
                        // "item_header" finds the ITEM_HEADER column of table 3.
                        oChildColumns[0] = oDs.Tables[3].Columns["MOM_ID"];

                        oChildColumns[1] = oDs.Tables[3].Columns["ITEM_TYPE"];

                        oChildColumns[2] = oDs.Tables[3].Columns["item_header"];


                        oDs.Relations.Add("MOM_LEVEL_2", oColumns, oChildColumns);
                    }
                    catch
                    {

                    }

                    // grdActioItems is bound to table 0, and the relations supply the nested
                    // levels; the first grid column is hidden.
                    grdActioItems.DataSource = (oDs.Tables[0]);
                    ((GridView)grdActioItems.MainView).Columns[0].Visible = false;

                    // After this rename, the same table is read through Tables["MOM"].
                    oDs.Tables[4].TableName = "MOM";

                    txtMOMRefNo.Text = oDs.Tables["MOM"].Rows[0]["MOM_REF_NO"].ToString() ?? "";

                    dtpMeetingDate.Value = Convert.ToDateTime(oDs.Tables["MOM"].Rows[0]["MEETING_DATE"]);

                    srtType = oDs.Tables["MOM"].Rows[0]["OBJECT_TYPE"].ToString();

                    // Each fixed choice is added only if missing, so repeated Refresh calls do not
                    // duplicate the list entries.
                    if (!cmbMeetingFor.Items.Contains("PROJECT"))
                        cmbMeetingFor.Items.Add("PROJECT");

                    if (!cmbMeetingFor.Items.Contains("TASK"))
                        cmbMeetingFor.Items.Add("TASK");

                    if (!cmbMeetingFor.Items.Contains("DOCUMENT"))
                        cmbMeetingFor.Items.Add("DOCUMENT");

                    if (!cmbMeetingFor.Items.Contains("CR"))
                        cmbMeetingFor.Items.Add("CR");

                    if (!cmbMeetingFor.Items.Contains("CN"))
                        cmbMeetingFor.Items.Add("CN");

                    if (!cmbMeetingFor.Items.Contains("OTHERS"))
                        cmbMeetingFor.Items.Add("OTHERS");


                    cmbMeetingFor.Text = srtType.ToString();

                    // Resolves the linked object's reference number from OBJECT_ID and
                    // OBJECT_TYPE. Any result other than 1 returns and leaves the remaining header
                    // fields unchanged. An empty OBJECT_ID makes Convert.ToInt32 throw, and the
                    // catch below reports that.
                    iRetVal = GetObject(Convert.ToInt32(oDs.Tables["MOM"].Rows[0]["OBJECT_ID"].ToString()), oDs.Tables["MOM"].Rows[0]["OBJECT_TYPE"].ToString(), ref sRefNo, ref sErr);

                    if (iRetVal != 1)
                    {
                        return;
                    }

                    txtRef.Text = sRefNo;

                    txtRef.Tag = Convert.ToInt32(oDs.Tables["MOM"].Rows[0]["OBJECT_ID"].ToString());

                    txtBoard.Text = oDs.Tables["MOM"].Rows[0]["BOARD_CODE"].ToString() ?? "";


                    // Bare line feeds become CR LF for the multiline text boxes. Text that already
                    // held CR LF becomes CR CR LF here; that is collapsed back for venue and
                    // details further down.
                    txtSubject.Text = oDs.Tables["MOM"].Rows[0]["REMARKS"].ToString().Replace("\n", "\r\n") ?? "";

                    sBackColor = oDs.Tables["MOM"].Rows[0]["VENUE"].ToString().Replace("\n", "\r\n") ?? "";

                    sForeColor = oDs.Tables["MOM"].Rows[0]["ADDL_DETAILS"].ToString().Replace("\n", "\r\n") ?? "";



                    // CREATED_ON is converted without an emptiness check, so a NULL value throws
                    // and is reported by the catch below.
                    txtCreatedOn.Text = Convert.ToDateTime(oDs.Tables["MOM"].Rows[0]["CREATED_ON"]).ToString(oTools.sLocalDateFormat);

                    txtCreatedBy.Text = oDs.Tables["MOM"].Rows[0]["CREATED_BY"].ToString();

                    txtApprovedBy.Text = oDs.Tables["MOM"].Rows[0]["APPROVED_BY"].ToString();

                    if (oDs.Tables["MOM"].Rows[0]["APPROVED_ON"].ToString() != string.Empty)
                        txtApprovedOn.Text = Convert.ToDateTime(oDs.Tables["MOM"].Rows[0]["APPROVED_ON"].ToString()).ToString(oTools.sLocalDateFormat);



                    if (oDs.Tables["MOM"].Rows[0]["MEETING_DATE"].ToString().Trim().Length > 0)
                        dtpMeetingDate.Text = Convert.ToDateTime(oDs.Tables["MOM"].Rows[0]["MEETING_DATE"].ToString()).ToString(oTools.sLocalDateFormat);


                    // Display names go in Text and login names in Tag, so other code can use the
                    // login without parsing the name.
                    txtChairman.Text = oDs.Tables[6].Rows[0]["CHAIRMAN_NAME"].ToString();
                    txtChairman.Tag = oDs.Tables[6].Rows[0]["MOM_CHAIRMAN"].ToString();

                    txtConvener.Text = oDs.Tables[6].Rows[0]["CONVENOR_NAME"].ToString();
                    txtConvener.Tag = oDs.Tables[6].Rows[0]["MOM_CONVENOR"].ToString();

                    // Undoes the doubling from the line-feed replacement: "a\r\nb" became
                    // "a\r\r\nb" and is restored to "a\r\nb".
                    sBackColor = sBackColor.Replace("\r\r\n", "\r\n");
                    sForeColor = sForeColor.Replace("\r\r\n", "\r\n"); ;

                    txtVenue.Text = sBackColor;

                    txtDetails.Text = sForeColor;

                }

            }
            catch (Exception oEx)
            {
                // Logging runs inside its own try, so a logging failure does not replace the
                // original message kept in sErr.
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "MOM");
                }
                catch { }

                sErr = oEx.Message;
            }
            finally
            {
                // Runs on every exit path, including the early returns, and shows any error text
                // that was collected.
                if (sErr != "")
                {
                    MessageBox.Show(sErr, oTools.ApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            #endregion
        }

        /// <summary>
        /// Clear all the controls in the form
        /// </summary>
        public void ClearAll()
        {
            // Only the form's direct child controls are visited, so text boxes inside panels or
            // other containers keep their text.
            frmMOM ofrm1 = this;

            foreach (Control oControl in ofrm1.Controls)
            {
                if (oControl is TextBox || oControl is ComboBox || oControl is DateTimePicker)
                {
                    oControl.Text = "";
                }
            }
        }

        /// <summary>
        /// Gets the users of the selected board
        /// </summary>
        private int GetBoardUsers(string sBoard, ref DataSet roDs, ref string rsErr)
        {
            // Returns 1 on success, GetData's own code on failure, or -1 after an exception, with
            // rsErr set from the exception message. On success, roDs holds LOGIN_NAME and
            // USER_TYPE for the board.
            int iRetVal = -1;

            string[] saSql = new string[1];


            // The board code is quote-doubled inside an N'' literal, and a null board becomes an
            // empty string.
            saSql[0] = "*, select LOGIN_NAME,USER_TYPE from BOARD_USERS where BOARD_CODE =  N'" + (sBoard ?? "").Replace("'", "''") + "'";


            try
            {
                iRetVal = oTools.GetData(oTools.Native, saSql, ref roDs, ref rsErr);

                if (iRetVal != 1)
                {
                    return iRetVal;
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch { }

                rsErr = Ex.Message;

                return iRetVal;
            }

            iRetVal = 1;

            return iRetVal;
        }

        /// <summary>
        /// Gets the highest item id of the meeting details
        /// </summary>
        public int GetItemId(ref DataSet roDs, ref string rsErr)
        {
            // Same result convention as GetBoardUsers: 1 on success, GetData's code on failure, or
            // -1 after an exception.
            int iRetVal = -1;

            string[] saSql = new string[1];

            // The maximum covers MOM_DETAILS for every meeting, not just this one. An empty table
            // still returns one row whose ITEM_ID is NULL.
            saSql[0] = "*, Select Max(ITEM_ID) ITEM_ID from MOM_DETAILS ";

            try
            {
                iRetVal = oTools.GetData(oTools.Native, saSql, ref roDs, ref rsErr);

                if (iRetVal != 1)
                {
                    return iRetVal;
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch { }

                rsErr = Ex.Message;

                return iRetVal;
            }

            iRetVal = 1;

            return iRetVal;
        }


        public void ShowItemsAddForEdit()
        {
            // Opens the item editor for the first selected row of gridMOM's focused view; any
            // exception is logged and no message is shown.
            DataRow oDr = null;
            GridView view2 = null;
            int iId = 0;
            // This local hides the class-level iMOM_ID field, so the editor gets the selected
            // row's meeting id, not the last id that Refresh loaded.
            int iMOM_ID = 0;

            try
            {
                view2 = (GridView)gridMOM.FocusedView;

                // With nothing selected, the method warns the user and does not open the editor.
                if (view2.SelectedRowsCount <= 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3267"), 1200504, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                oDr = view2.GetDataRow(view2.GetSelectedRows()[0]);

                if (oDr != null)
                {
                    // If GetDataRow returns null, both ids stay 0 and are passed to the editor
                    // unchanged.
                    iId = Convert.ToInt32(oDr["ITEM_ID"]);
                    iMOM_ID = Convert.ToInt32(oDr["MOM_ID"]);
                }



                // The constructor takes the class-level iTagMOMId, iPassItemId and sCurrentBoard,
                // while the row's own ids are set through properties below.
                frmMOMPointsAdd oPointsAdd = new frmMOMPointsAdd(ref oTools, iTagMOMId, iPassItemId, sCurrentBoard);


                oPointsAdd.ItemId = iId;

                oPointsAdd.MOM_ID = iMOM_ID;

                oPointsAdd.CreatedDate = sCreatedDate;

                oPointsAdd.MeetingDate = dtpMeetingDate.Value;

                // The handler is attached and CallForEdit is set before ShowDialog, because
                // ShowDialog blocks until the editor closes. FillGrid raised during editing
                // reaches oPointsAdd_FillGrid on this form.
                oPointsAdd.FillGrid += new frmMOMPointsAdd.FillGridEventHandler(oPointsAdd_FillGrid);
                oPointsAdd.CallForEdit = 1;
                oPointsAdd.ShowDialog();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch { }
                return;
            }
        }
        #endregion
    }
}
