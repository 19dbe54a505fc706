/*
 * Members of the meeting-minutes form that open an existing meeting into a grouped grid, check
 * whether a reference number is already used, export the minutes grid to Excel, turn linked object
 * ids into display text, and set up reference-number entry. Most database work goes through
 * oTools.GetData, which takes an array of "*,"-prefixed queries and fills a DataSet with one table
 * per query, returning 1 on success. OPenMOM first resolves the meeting id into the iCurMomId
 * field, then loads four tables that are chained by DataRelations into a meeting, item type,
 * header and item hierarchy bound to grdActioItems. OpenMOM runs the search dialog and, once a
 * reference is in txtMOMRefNo, enables the form's buttons and retitles it. Exceptions are logged
 * through oTools.ErrorLog and their message is shown to the user or returned in sErr.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Shared;
using WSecurity;
using WBizLogics;
using Utilities;
using Document;
using WMsg;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;


namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loads the meeting whose reference is vsMOMRefNo in two steps: resolve its MOM_ID, then
        /// fetch and link the four hierarchy tables. Errors from GetData or exceptions end up in
        /// sErr and are shown once at the end.
        /// </summary>
        private void OPenMOM(string vsMOMRefNo)
        {
            //Variable declarations
            int iRet = -1;
            string sErr = "";
            // Both queries run in one GetData call, but only Tables[0] of that result is read
            // below.
            string[] sSQL = new string[2];
            string[] sTable = new string[4];
            string[] sMomDoc = new string[1];
            DataSet odsResult = null;
            DataSet ods = null;
            //Checking wether the MOM already exist or not.
            sSQL[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + oTools.CompileSQL(vsMOMRefNo) + "'";
            sSQL[1] = "*,Select Distinct OTHER_MOM_REF From MOM_DETAILS where MOM_ID = 2 and OTHER_MOM_REF is not null ";
            //Exception Implementation part
            try
            {
                iRet = oTools.GetData(oTools.Native, sSQL, ref ods, ref sErr);
                if (iRet == 1)
                {
                   // Only the first matching row is used; the id is kept in the iCurMomId field
                   // for later calls.
                   if (   ods.Tables[0].Rows.Count>0) 
                      {
                         iCurMomId=Convert.ToInt32(ods.Tables[0].Rows[0]["MOM_ID"]);
                      }                        
                   else
                      {            
                    // No match shows message M_2151 followed by txtRef.Text and returns before the
                    // grid is touched, so the grid keeps whatever it showed before.
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2151") +txtRef.Text, 1200187, true ), oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return;
                      }

                   // Level 0 holds one row for the current meeting plus one per distinct earlier
                   // meeting named in OTHER_MOM_REF, labelled 'Current MOM' or 'Previous MOM' and
                   // ordered newest id first.
                   sTable[0]="*,select distinct MOM_ID, 'Current MOM' as MOM_DESC from MOM_MASTER where MOM_ID =  "+iCurMomId+"union select distinct OTHER_MOM_REF as MOM_ID, 'Previous MOM' as MOM_DESC from MOM_DETAILS where MOM_ID = "+iCurMomId+" and  OTHER_MOM_REF is not null order by MOM_ID desc";
                    // Level 1 holds distinct (meeting, item type) pairs; ITEM_TYPE 1 becomes
                    // 'Action Item', 0 becomes 'Information' and any other value null. Items
                    // carried over from an earlier meeting are grouped under that meeting's id
                    // instead of the current one.
                    sTable[1] = "*,select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE From MOM_DETAILS where MOM_ID =  " + iCurMomId + "union select distinct OTHER_MOM_REF as MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE From MOM_DETAILS where MOM_ID = " + iCurMomId + "  and OTHER_MOM_REF is not null";
                    // Level 2 adds item_header, splitting each (meeting, type) group into its
                    // headers.
                    sTable[2] = "*,select distinct MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE, item_header From MOM_DETAILS where MOM_ID =  " + iCurMomId + "union select distinct OTHER_MOM_REF as MOM_ID, Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE, item_header  From MOM_DETAILS where MOM_ID =  " + iCurMomId + " and  OTHER_MOM_REF is not null";
                    
                   
                    // Level 3 is the item rows; items without OTHER_MOM_REF are keyed to the
                    // current meeting and carried-over items to the referenced meeting, the same
                    // keying as the three tables above so each row finds its parent.
                    sTable[3] = "*,select MOM_ID,item_id, ITEM_DESCRIPTION,ITEM_HEADER,OTHER_MOM_REF,ACT_REQ ,Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE ,ITEM_HEADER,COMP_DATE From MOM_DETAILS where MOM_ID = " + iCurMomId + " and  OTHER_MOM_REF is null union select OTHER_MOM_REF as MOM_ID,item_id, ITEM_DESCRIPTION,ITEM_HEADER,OTHER_MOM_REF, ACT_REQ ,Case when ITEM_TYPE = 1 then 'Action Item' when ITEM_TYPE = 0 then 'Information' end  ITEM_TYPE ,ITEM_HEADER,COMP_DATE From MOM_DETAILS where MOM_ID = " + iCurMomId + " and  OTHER_MOM_REF is not null";
                    iRet = oTools.GetData(oTools.Native, sTable, ref odsResult, ref sErr);
                    if (iRet == 1)
                    {
                        // Turns bare line feeds into CR LF so multi-line text shows its breaks in
                        // Windows controls; for example "a\nb" becomes "a\r\nb".
                        if (odsResult.Tables[3] != null)
                        {
                            if (odsResult.Tables[3].Rows.Count > 0)
                            {
                                foreach (DataRow orw in odsResult.Tables[3].Rows)
                                {
                                    orw["ITEM_DESCRIPTION"] = orw["ITEM_DESCRIPTION"].ToString().Replace("\n", "\r\n");
                                    orw["ACT_REQ"] = orw["ACT_REQ"].ToString().Replace("\n", "\r\n");
                                }
                                // AcceptChanges marks the rewritten rows as unchanged, so the text
                                // conversion does not count as a pending edit.
                                odsResult.AcceptChanges();
                            }
                        }

                        DataColumn dcol0_0, dcol1_0;
                        dcol0_0 = odsResult.Tables[0].Columns["MOM_ID"];
                        dcol1_0 = odsResult.Tables[1].Columns["MOM_ID"];
                        // Relations.Add creates constraints by default, so level-0 MOM_IDs must be
                        // unique and every level-1 MOM_ID must appear in level 0, otherwise Add
                        // throws and the catch block reports it.
                        odsResult.Relations.Add("MOM_LEVEL_0", dcol0_0, dcol1_0);
                        DataColumn[] etoile1, etoile2;
                        etoile1 = new DataColumn[2];
                        etoile1[0] = odsResult.Tables[1].Columns["MOM_ID"];
                        etoile1[1] = odsResult.Tables[1].Columns["ITEM_TYPE"];
                        etoile2 = new DataColumn[2];
                        etoile2[0] = odsResult.Tables[2].Columns["MOM_ID"];
                        etoile2[1] = odsResult.Tables[2].Columns["ITEM_TYPE"];
                        // A two-column key links each (meeting, type) group to its headers.
                        odsResult.Relations.Add("MOM_LEVEL_1", etoile1, etoile2);
                        etoile1 = null;
                        etoile1 = new DataColumn[3];
                        etoile1[0] = odsResult.Tables[2].Columns["MOM_ID"];
                        etoile1[1] = odsResult.Tables[2].Columns["ITEM_TYPE"];
                        etoile1[2] = odsResult.Tables[2].Columns["item_header"];
                        etoile2 = null;
                        etoile2 = new DataColumn[3];
                        etoile2[0] = odsResult.Tables[3].Columns["MOM_ID"];
                        etoile2[1] = odsResult.Tables[3].Columns["ITEM_TYPE"];
                        etoile2[2] = odsResult.Tables[3].Columns["item_header"];
                        // A three-column key links each header group to its item rows; column
                        // lookup by name falls back to case-insensitive matching, so "item_header"
                        // also finds ITEM_HEADER.
                        odsResult.Relations.Add("MOM_LEVEL_2", etoile1, etoile2);
                        // Only the top table is bound; the grid reaches the lower levels as detail
                        // views through the three relations.
                        grdActioItems.DataSource = odsResult.Tables[0];
                        ((GridView)(grdActioItems.MainView)).Columns[0].Visible = false;
                        grdActioItems.MainView.MouseDown += new System.Windows.Forms.MouseEventHandler(MainView_MouseDown);
                       
                        // Loads the meeting's own details once the grid is set up.
                        GetMomDetaisls(oTools.CompileSQL(txtMOMRefNo.Text));


                    }
                }
            }
            catch(Exception ex)
            {
                try
                {
                    // A failure while logging is swallowed so the original message still reaches
                    // the user.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "MOM");
                }
                catch
                { }
                sErr = ex.Message;
            }
            //--------------------------------

            if (sErr != "") // If there is any error
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }//End of OPenMOM Function.


        /// <summary>
        /// Returns 1 when no meeting uses sRef, so the reference is free, and -1 when one exists or
        /// the lookup fails.
        /// </summary>
        public int IsExistMOM(string sRef, string sExist)
        {
            //Variable declarations
            int iRet = -1;
            string sErr = "";
            string[] sSQL = new string[1];
            DataSet ods = null;
            sSQL[0] = "*,Select MOM_ID From MOM_Master Where MOM_REF_NO =  N'" + oTools.CompileSQL(sRef) + "'";
            //Exception Implementation part
            try
            {
                iRet = oTools.GetData(oTools.Native, sSQL, ref ods, ref sErr);
                if (iRet != 1)
                {
                    // A failed query replaces sErr with message M_5763 and skips the row check, so
                    // that text is what the user sees.
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5763"), 1200189, true);
                    iRet = -1;
                    goto ExitSection;
                }

                if (iRet == 1)
                {
                    if (ods.Tables[0] != null)
                    {
                        // For example, a reference already stored gives -1, an unknown one gives
                        // 1.
                        if (ods.Tables[0].Rows.Count > 0)
                        {
                            sExist = "Exist";
                            iRet = -1;
                        }
                        else
                        {
                            sExist = "Not Exist";
                            iRet = 1;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "MOM");
                }
                catch
                { }
                sErr = ex.Message;
            }
            //--------------------------------

            ExitSection:
            //If any error display error else display no error
            if (sErr != "") // If there is any error
            {
                // Reached after normal flow and after the goto; only a recorded error is shown
                // here.
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return iRet;
        }//End of IsExistMOM(string sRef, string sExist) function

        /// <summary>
        /// Switches off the eight menu items for attendees, attachments, both imports, release,
        /// export, adding action items and editing.
        /// </summary>
        private void DisableOptions()
        {
            attendeesToolStripMenuItem.Enabled = false;
            attachmentsToolStripMenuItem.Enabled = false;
            importFromExcelToolStripMenuItem.Enabled = false;
            importOpenPointsFromPreviousMOMToolStripMenuItem.Enabled = false;
            releaseMOMToolStripMenuItem.Enabled = false;
            exportToExcelToolStripMenuItem.Enabled = false;
            addActionItemsToolStripMenuItem.Enabled = false;
            editToolStripMenuItem.Enabled = false;

        }//End of DisableOptions() function.


        /// <summary>
        /// Warns with message M_1999 and returns focus to txtMOMRefNo when the reference is already
        /// taken; it returns nothing, so callers learn the outcome only through the UI.
        /// </summary>
        private void IsExistMOM(string sRef)
        {
            //Variable declarations
            int iRet = -1;
            string sErr = "";
            string[] sSQL = new string[1];
            DataSet ods = null;
            // The compiled value replaces sRef before the query is built.
            sRef = oTools.CompileSQL(sRef);
            sSQL[0] = "*,Select MOM_ID From MOM_Master Where MOM_REF_NO =  N'" + sRef + "'";
            //Exception Implementation part
            try
            {
                iRet = oTools.GetData(oTools.Native, sSQL, ref ods, ref sErr);
                if (iRet != 1)
                {
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5763"), 1200190, true);
                    goto ExitSection;
                }

                if (ods != null || ods.Tables[0] != null)
                {
                    if (ods.Tables[0].Rows.Count > 0)
                    {
                        // The duplicate warning does not set sErr, so jumping to ExitSection shows
                        // no second box.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1999"), 1200191, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtMOMRefNo.Focus();
                        goto ExitSection;
                    }
                }
            }
            catch(Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "MOM");
                }
                catch
                { }
                sErr = ex.Message;
            }
            //--------------------------------

            ExitSection:
            //If any error display error else display no error
            if (sErr != "") // If there is any error
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }//End of IsExistMOM(string sRef) function

        /// <summary>
        /// Asks the user for a target file and writes gridMOM as .xls; returns 1 when saved and 0
        /// when the dialog is cancelled, without setting sErr.
        /// </summary>
        private int ExportToExcel(string sFileName, ref string sErr)
        {
            //Variable declarations
            int iRet = -1;
            SaveFileDialog fl = new SaveFileDialog();
            fl.RestoreDirectory = true;
            fl.Filter = "Excel files (*.xls)|*.xls";
            // The dialog asks before replacing an existing file, and with both check flags off it
            // accepts any typed path.
            fl.OverwritePrompt = true;
            fl.CheckFileExists = false;
            fl.CheckPathExists = false;
            // The suggested name is the cleaned sFileName plus ".XLS", for example "Weekly Review"
            // becomes "Weekly Review.XLS".
            sFileName = oTools.RemoveIllegalCharacters_In_FileNames(sFileName);
            fl.FileName = sFileName + ".XLS";
            if (fl.ShowDialog() == DialogResult.OK)
            {
                gridMOM.ExportToXls(fl.FileName);
                iRet = 1;
            }
            else
                iRet = 0;

            return iRet;
        }//End of ExportToExcel(string sFileName,ref string sErr) Function.

        

        /// <summary>
        /// Turns an object id and its type, matched case-insensitively through ToUpper, into
        /// display text in sDescription. Returns 1 on success, -1 on failure or an unknown type.
        /// </summary>
        private int GetObject(int viObjectId, string sObjectType, ref string sDescription, ref string sErr)
        {
            int iRet = -1;
            string[] sSQL = new string[1];
            DataSet ods = null;
            DataSet odsRes = null;
            // All three helpers are built on every call, whatever the type, and share oTools by
            // reference.
            Document.DocumentTools doctool = new Document.DocumentTools(ref oTools);
            Utilities.WBSPublicTools obj = new Utilities.WBSPublicTools(ref oTools);
            Utilities.OrderTools otol = new Utilities.OrderTools(ref oTools);
            //-----------------------------------------------
            try
            {
                switch (sObjectType.ToUpper())
                {
                    case "DOCUMENT":
                        iRet = doctool.Get_BasicDocumentDetails(viObjectId, ref ods, ref sErr);
                        if (iRet != 1)
                            return -1;

                        break;
                    case "TASK":
                        iRet = obj.Get_TASK_DETAILS(viObjectId, ref ods, ref sErr);
                        if (iRet != 1)
                            return -1;

                        break;
                    case "PROJECT":
                        iRet = otol.Get_Order_Details(viObjectId, ref ods, ref sErr);
                        if (iRet != 1)
                            return -1;

                        break;
                    case "CR":
                        // viObjectId is an int, so only digits are concatenated into the query.
                        sSQL[0] = "*,SELECT CR_REF_NO FROM CR_MST WHERE CR_ID = " + viObjectId;
                        iRet = oTools.GetData(oTools.Native, sSQL, ref odsRes, ref sErr);
                        if (iRet != 1)
                            return -1;

                        break;
                    case "CN":
                        sSQL[0] = "*,SELECT DCN_REF_NO FROM DCN_MST WHERE DCN_ID = " + viObjectId;
                        iRet = oTools.GetData(oTools.Native, sSQL, ref odsRes, ref sErr);
                        if (iRet != 1)
                            return -1;
                        break;

                    // OTHERS has nothing to look up, so it succeeds at once and leaves
                    // sDescription unchanged.
                    case "OTHERS":
                        return 1;
                    default: //Do Nothing for all
                        return -1;
                }

                // The second dispatch reads the first row of the fetched data; an empty table
                // makes Rows[0] throw, which the catch turns into -1 with its message in sErr.
                if (sObjectType.ToUpper() == "DOCUMENT")
                {
                    if (ods == null)
                        return -1;

                    // Documents show their number, tasks their name, projects their order
                    // description, CR and CN records their reference numbers.
                    sDescription = ods.Tables[0].Rows[0]["DOC_NO"].ToString();
                }
                else if (sObjectType.ToUpper() == "TASK")
                {
                    if (ods == null)
                        return -1;

                    sDescription = ods.Tables[0].Rows[0]["TASK_NAME"].ToString();
                }
                else if (sObjectType.ToUpper().ToUpper() == "PROJECT")
                {
                    if (ods == null)
                        return -1;

                    sDescription = ods.Tables[0].Rows[0]["ORDER_DESCRIPTION"].ToString();
                }
                else if (sObjectType.ToUpper() == "CR")
                {
                    if (odsRes == null)
                        return -1;

                    sDescription = odsRes.Tables[0].Rows[0]["CR_REF_NO"].ToString();
                }

                else if (sObjectType.ToUpper() == "CN")
                {
                    if (odsRes == null)
                        return -1;

                    sDescription = odsRes.Tables[0].Rows[0]["DCN_REF_NO"].ToString();
                }

                //---------------------------
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "MOM");
                }
                catch
                { }
                sErr = ex.Message;
                return -1;
            }


        }//End of GetObject(int viObjectId,string sObjectType,ref string sDescription,ref string sErr) function

        private void OpenMOM()
        {
            try
            {
                // The search form runs modally; its FireEvent is routed to ExtinguishFire while it
                // is open.
                frmSearchMOM sMOM = new frmSearchMOM(ref oTools);
                sMOM.FireEvent += new frmSearchMOM.FireEventHandler(ExtinguishFire);
                sMOM.ShowDialog();

                // After the dialog closes, a non-empty txtMOMRefNo is taken to mean a meeting was
                // chosen.
                if (txtMOMRefNo.Text.Trim() != "")
                {
                    btnEdit.Enabled = true;
                    btnRemove.Enabled = true;
                    btnOptions.Enabled = true;
                    btnClear.Enabled = true;
                    btnClose.Enabled = true;
                    // bIsCon_ChairMan is true only when the logged-in user matches the Tag of the
                    // chairman or convener box.
                    if (txtChairman.Tag.Equals(oTools.LoginName) || txtConvener.Tag.Equals(oTools.LoginName))
                    {
                        bIsCon_ChairMan = true;
                    }
                    else { bIsCon_ChairMan = false; }
                    // The title becomes, for example, "Minutes Of Meeting - MOM-01", and is also
                    // stored in the form's Tag.
                    this.Text = "Minutes Of Meeting - " + txtMOMRefNo.Text;
                    UIOperations.Rename(this.Text, this);
                    this.Tag = this.Text;

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads MOM_NUM_AUTOGEN from CONFIG_MOM; a value of 1 makes txtMOMRefNo read-only and
        /// anything else leaves it editable. Returns 1 on success and -1 when the query fails or an
        /// exception occurs, in which case ReadOnly is not changed.
        /// </summary>
        private int CheckAutoRefNoGeneration(ref string sErr)
        {
            string[] sSQL = new string[1];
            int iRet = -1;
            int iAutotGenMode = 0;
            DataSet odsGlobal = new DataSet();
            try
            {
                sSQL[0] = "*,SELECT MOM_NUM_AUTOGEN FROM CONFIG_MOM";
                iRet = oTools.GetData(oTools.Native, sSQL, ref odsGlobal, ref sErr);
                // A failed query skips every setting; a result other than 1 or -1 falls through
                // with mode 0.
                if (iRet == -1) goto ExitCode;
                if (iRet == 1)
                {
                    if (odsGlobal != null)
                    {
                        // Only the first row is read; an empty value keeps mode 0, so "1" gives
                        // read-only while "0" or "" gives editable.
                        if ((odsGlobal.Tables.Count > 0) && (odsGlobal.Tables[0].Rows[0]["MOM_NUM_AUTOGEN"].ToString() != ""))
                            iAutotGenMode = Convert.ToInt32(odsGlobal.Tables[0].Rows[0]["MOM_NUM_AUTOGEN"].ToString());
                    }
                }
                if (iAutotGenMode == 1)
                    txtMOMRefNo.ReadOnly = true;
                else
                    txtMOMRefNo.ReadOnly = false;
            }
            catch (Exception) { goto ExitCode; }
            // The result becomes 1 only when the try block finished without jumping out.
            iRet = 1;
        ExitCode:
            return iRet;
        }
    }//End of frmMOM class
}//End of namespace
