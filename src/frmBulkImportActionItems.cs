/*
 * Loads action and information items from a spreadsheet into a grid, checks them, and writes them
 * into the meeting-minutes tables. Load runs ReadFromExcel, which reads the first sheet, checks
 * the template headings, renames columns with the FillWrenchDefaultFields map, resolves action
 * type ids and calls Validate. Validate writes problems into each row's ERR_COMMENTS. The user may
 * remove rows with btnRemove before btnImport builds one MOM_DETAILS insert per clean row, plus
 * MOM_AI_ACTIONEE inserts, and runs them in one ExecuteSQL call. Per-row outcomes are written back
 * into ERR_COMMENTS, and the form stays open while any row has failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using Shared;
using WMsg;
namespace MOM
{
    public partial class frmBulkImportActionItems : Form
    {
        #region Class Variables
        /// <summary>
        /// Holds the table bound to the grid. Its column names are the internal names from
        /// FillWrenchDefaultFields plus ERR_COMMENTS and ACTION_TYPE_ID. ReadFromExcel fills it,
        /// btnRemove deletes rows from it and btnImport reads it by row position.
        /// </summary>
        private DataSet oDsActionItems = new DataSet();

        /// <summary>
        /// Shared helper passed in by the caller and used for data access, SQL text preparation,
        /// messages and error logging throughout the form.
        /// </summary>
        private Shared.Tools oTools;
        private OleDbConnection oOledbExcelConnection = null;
        private OleDbDataAdapter oOledbExelAdapter = null;
        /// <summary>
        /// Written by GetExcelSheetNames with whichever OLE DB provider string it chose.
        /// </summary>
        private string connString = "";

        /// <summary>
        /// Meeting id used in the meeting-date query in Validate and in every insert built by
        /// btnImport. It stays int.MinValue until MOM_ID is set.
        /// </summary>
        private int iMOMid = int.MinValue;

        /// <summary>
        /// Creation date as text. btnImport converts it with Convert.ToDateTime when it is not
        /// blank.
        /// </summary>
        string sDateCreated = string.Empty;
        /// <summary>
        /// Path of the spreadsheet that ReadFromExcel reads during Load.
        /// </summary>
        string excelFile = string.Empty;
        #endregion

        #region Contructor
        /// <summary>
        /// Leaves oTools and excelFile unset, although Load and ReadFromExcel use both.
        /// </summary>
        public frmBulkImportActionItems()
        {
            InitializeComponent();
        }

        /// <param name="roTools"></param>
        /// <param name="sSelexcelFile"></param>
        public frmBulkImportActionItems(ref Shared.Tools roTools, string sSelexcelFile)
        {
            // Stores the caller's tools object and spreadsheet path. No reading happens until
            // Load.
            InitializeComponent();
            oTools = roTools;
            excelFile = sSelexcelFile;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the grid's DataSet so the caller can read per-row results in ERR_COMMENTS after
        /// import.
        /// </summary>
        public DataSet ActionItems
        {
            get { return oDsActionItems; }
            set { oDsActionItems = value; }
        }

        /// <summary>
        /// Should be set before the form is shown, because Load runs Validate, which queries
        /// MOM_MASTER with this id.
        /// </summary>
        public int MOM_ID
        {
            get { return iMOMid; }
            set { iMOMid = value; }
        }

        /// <summary>
        /// Text passed to Convert.ToDateTime in btnImport, so a non-blank value must parse as a
        /// date.
        /// </summary>
        public string CreatedDate
        {
            get { return sDateCreated; }
            set { sDateCreated = value; }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Reads and checks the spreadsheet as the form opens. On any failure it shows the message,
        /// logs it, sets DialogResult to Abort and hides the form, so the caller can tell that
        /// nothing was loaded.
        /// </summary>
        private void frmBulkImportActionItems_Load(object sender, EventArgs e)
        {
            int iRetVal = -1;
            string sErr = string.Empty;

            try
            {
                // ReadFromExcel returns 1 only after the grid is bound. Any other value turns its
                // error text into an exception for the catch below.
                iRetVal = ReadFromExcel(ref sErr);

                if (iRetVal != 1)
                {
                    throw (new Exception(sErr));
                }

                {
                    Shared.CWEIManager oCWEIManager = null;
                    object oThisForm = null;

                    // Passes the module name, this form's name and the form itself to the shared
                    // manager's Initialise. The form does nothing with the result.
                    oCWEIManager = new Shared.CWEIManager(ref oTools);
                    oThisForm = this;
                    string spErr = string.Empty;
                    if (oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oThisForm, ref spErr) != 1)
                    {
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message box comes first, so the user sees the error even when logging then
                // fails. The inner catch swallows that logging failure.
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", "MOM", "frmBulkImportActionItems");
                }
                catch { }
                // Setting DialogResult on a form shown modally ends its modal loop, so the caller
                // receives Abort.
                DialogResult = DialogResult.Abort;
                this.Hide();

            }


        }

        /// <summary>
        /// Builds insert statements for every row whose ERR_COMMENTS is empty, runs them all in one
        /// call, then records per-row outcomes. Any exception is only logged, with no message
        /// shown.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            MOMTools oMOMTools = null;
            int pMOM_ID = iMOMid;
            int itmpItemID = 0;
            int pItem_Type = 0;// Information
            // One slot per grid row, indexed by row position. Rows skipped for errors leave their
            // slot empty, which keeps the slot for row N at index N when results are read back.
            string[] saSql = new string[oDsActionItems.Tables[0].Rows.Count];
            string spActioneeSql = "";
            string spCreatedDate = string.Empty;
            string spTargetDate = string.Empty;

            List<object> ActioneeList = new List<object>();
            int iRet = int.MinValue;
            string sErr = string.Empty;
            string sTime = string.Empty;

            int iClosureRule = int.MinValue;

            bool bErrorRecords = false;
            try
            {
                #region Get Desired Data From MOM DATASET
                if (oMOMTools == null) oMOMTools = new MOMTools(ref oTools);

                // The id fetched here is for the first imported item. Each later item takes the
                // next integer. If the fetch fails, the message is shown and the loop still runs
                // with the current value.
                if (oMOMTools.GetNextItemId(ref itmpItemID, ref sErr) < 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // sTime is the CREATED_ON value for every action item in this batch.
                iRet = oTools.GetDate(ref sTime, ref sErr);
                int i = 0;

                // i counts every row, while itmpItemID only advances for imported rows. For
                // example, with rows A (clean), B (has errors) and C (clean), A gets the start id
                // and slot 0, B gets nothing, and C gets start id + 1 and slot 2.
                foreach (DataRow oRow in oDsActionItems.Tables[0].Rows)
                {

                    spTargetDate = string.Empty;
                    iClosureRule = 0;

                    // Rows that Validate flagged already carry text in ERR_COMMENTS and are
                    // skipped completely.
                    if (oRow["ERR_COMMENTS"].ToString().Trim() == "")
                    {
                        // The match is trimmed and case-insensitive, so " action item " counts as
                        // an action item.
                        if (oRow["ITEM_TYPE"].ToString().Trim().ToUpper() == "ACTION ITEM")//Action item
                            pItem_Type = 1;
                        else if (oRow["ITEM_TYPE"].ToString().Trim().ToUpper() == "INFORMATION")//Information
                            pItem_Type = 0;

                        if (pItem_Type == 1)
                        {
                            // TARGET_DATE is formatted as yyyy/MM/dd with en-US culture, so the
                            // SQL text does not depend on the machine's regional settings.
                            if (oRow["TARGET_DATE"] != DBNull.Value && oRow["TARGET_DATE"] != null)
                                spTargetDate = Convert.ToDateTime(oRow["TARGET_DATE"]).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                            if (CreatedDate.ToString().Trim().Length > 0)
                            {
                                spCreatedDate = Convert.ToDateTime(CreatedDate).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }

                            // A target date is pushed to 23:59:59 of that day and quoted. A
                            // missing date becomes the unquoted SQL keyword null, so COMP_DATE is
                            // stored as NULL.
                            if (spTargetDate.Length > 0)
                                spTargetDate += " 23:59:59";
                            else
                                spTargetDate = "null";

                            if (spTargetDate != "null")
                            {
                                spTargetDate = "'" + spTargetDate + "'";
                            }

                            spCreatedDate += " 00:00:00";

                            // Only "CLOSURE BY ALL" gives ACTION_RULE 1. "CLOSURE BY ANY", a blank
                            // or any other text keeps the 0 set at the top of the loop.
                            if (oRow["CLOSING_RULE"].ToString().Trim().ToUpper() == "CLOSURE BY ANY")
                                iClosureRule = 0;
                            else if (oRow["CLOSING_RULE"].ToString().Trim().ToUpper() == "CLOSURE BY ALL")
                                iClosureRule = 1;

                            // Text values go through oTools.CompileSQL and are wrapped as N'...'
                            // literals. The header is cut to 31 characters after CompileSQL, so a
                            // 40-character header keeps its first 31. An action type name that
                            // matched nothing in ReadFromExcel leaves ACTION_TYPE_ID as DBNull,
                            // which becomes N''.
                            saSql[i] = "Insert into MOM_DETAILS( MOM_ID,ITEM_ID,ITEM_TYPE,OTHER_MOM_REF,CREATED_ON,COMP_DATE,ACTION_TYPE_ID,REMARKS,ACT_REQ,ITEM_DESCRIPTION,ITEM_HEADER,ACTION_RULE,CREATED_BY) "
                                            + "Values( " + pMOM_ID + ", " + itmpItemID + ", " + pItem_Type
                                            + ",null, N'" + sTime + "'," + spTargetDate
                                            + ", N'" + oTools.CompileSQL(oRow["ACTION_TYPE_ID"].ToString()) + "'"
                                            + " ,  N'" + oTools.CompileSQL(oRow["REMARKS"].ToString()) + "'"
                                            + " ,  N'" + oTools.CompileSQL(oRow["ACTION_REQUIRED"].ToString())
                                            + "',  N'" + oTools.CompileSQL(oRow["ITEM_DESCRIPTION"].ToString())
                                            + "',  N'" + (oTools.CompileSQL(oRow["HEADER"].ToString()).Length > 31 ? oTools.CompileSQL(oRow["HEADER"].ToString()).Substring(0, 31) : oTools.CompileSQL(oRow["HEADER"].ToString()))
                                            + "'," + iClosureRule
                                            + ", N'" + oTools.CompileSQL(oTools.LoginName) + "')";


                            // Every column whose name contains ACTIONEE (ACTIONEE1 to ACTIONEE10
                            // after renaming) and has a non-blank value adds one actionee row with
                            // STATUS 0 under the same item id.
                            for (int j = 0; j < oDsActionItems.Tables[0].Columns.Count; j++)
                            {

                                if (oDsActionItems.Tables[0].Columns[j].ColumnName.Contains("ACTIONEE") && oTools.CompileSQL(oRow[oDsActionItems.Tables[0].Columns[j].ColumnName].ToString().Trim()) != "")
                                {
                                    spActioneeSql = "Insert into MOM_AI_ACTIONEE ( MOM_ID,ITEM_ID,ACTIONEE,STATUS ) Values ( " + pMOM_ID + "," + itmpItemID + ", N'" + oTools.CompileSQL(oRow[oDsActionItems.Tables[0].Columns[j].ColumnName].ToString()) + "'," + 0 + ")";
                                    ActioneeList.Add(spActioneeSql);
                                }


                            }



                        }
                        else if (pItem_Type == 0)
                        {
                            // Information items fill only header, description and id columns.
                            // REMARKS is stored as an empty string and ACTION_RULE as 0.
                            saSql[i] = "Insert into MOM_DETAILS( MOM_ID,ITEM_ID,ITEM_TYPE,OTHER_MOM_REF,REMARKS,ITEM_DESCRIPTION,ITEM_HEADER,ACTION_RULE ) "
                                            + "Values( " + pMOM_ID + ", " + itmpItemID + ", " + pItem_Type
                                            + ",null, '' ,  N'" + oTools.CompileSQL(oRow["ITEM_DESCRIPTION"].ToString())
                                            + "',  N'" + (oTools.CompileSQL(oRow["HEADER"].ToString()).Length > 31 ? oTools.CompileSQL(oRow["HEADER"].ToString()).Substring(0, 31) : oTools.CompileSQL(oRow["HEADER"].ToString()))
                                            + "'," + 0
                                            + " )";

                        }


                        // Advanced only for rows that produced an insert, so imported items get
                        // consecutive ids.
                        itmpItemID = itmpItemID + 1;
                    }
                    i++;
                }

                #endregion
                //Execute the sql statements.
                string[] saSqlQryArray = new string[ActioneeList.Count + saSql.Length];
                // Per-statement results come back through this array. The checks below read it at
                // the same index as the grid row.
                string[] saRetVal = new string[ActioneeList.Count + 1];

                iRet = int.MinValue;

                int j1 = 0;
                // Detail inserts go first in row order, followed by all actionee inserts, so each
                // item's MOM_DETAILS row is sent before its actionees.
                for (j1 = 0; j1 < saSql.Length; j1++)
                {
                    saSqlQryArray[j1] = saSql[j1];
                }
                ActioneeList.CopyTo(saSqlQryArray, j1);

                // All statements go to the native connection in a single call. iRet is 1 on
                // overall success.
                iRet = oTools.ExecuteSQL(oTools.Native, saSqlQryArray, ref saRetVal, ref sErr);

                if (iRet != 1)
                {
                    MessageBox.Show(MsgManager.GetMessage("M_451"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // On overall failure each row is marked added or failed from its own result.
                    // Failed rows get the error text from ExecuteSQL appended.
                    for (int jj = 0; jj < saSql.Length; jj++)
                    {
                        if (saRetVal[jj] == "1")
                            oDsActionItems.Tables[0].Rows[jj]["ERR_COMMENTS"] = "Action Item added successfully.";
                        else
                            oDsActionItems.Tables[0].Rows[jj]["ERR_COMMENTS"] = "Action Item addition failed." + sErr;

                    }

                }
                else if (iRet == 1)
                {
                    for (int jj = 0; jj < saSql.Length; jj++)
                    {

                        // A result of "0" on a row that already had comments marks the batch as
                        // partly rejected. A "1" on a clean row is marked as added.
                        if (saRetVal[jj] == "0" && oDsActionItems.Tables[0].Rows[jj]["ERR_COMMENTS"].ToString().Length > 0)
                        {
                            bErrorRecords = true;

                        }
                        else if (saRetVal[jj] == "1" && oDsActionItems.Tables[0].Rows[jj]["ERR_COMMENTS"].ToString().Length == 0)
                            oDsActionItems.Tables[0].Rows[jj]["ERR_COMMENTS"] = "Action Item added successfully.";
                    }
                    // With any rejected rows, the form stays open so the user can read
                    // ERR_COMMENTS in the grid. Otherwise the success message is shown and the
                    // form closes.
                    if (bErrorRecords)
                        MessageBox.Show(MsgManager.GetMessage("M_451"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    else
                    {

                        MessageBox.Show(MsgManager.GetMessage("M_96"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_96"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }



            }
            catch (Exception Ex)
            {
                // Import errors are only logged here. No message box is shown for them.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "MOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Closes without importing and leaves the grid data as it is.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private int ReadFromExcel(ref string rsErr)
        {
            // Fills oDsActionItems from the spreadsheet and binds it to the grid. It returns 1 on
            // success and -1 with rsErr set on any failure. It returns -1 without setting rsErr
            // when the data load itself reports failure.
            string szErrMsg = string.Empty;

            DataSet m_POTds = new DataSet();
            DataSet ocolDs = new DataSet();

            // ERR_COMMENTS collects Validate messages and later import outcomes. ACTION_TYPE_ID
            // receives the numeric id resolved from the action type name.
            DataColumn oErrColumn = new DataColumn("ERR_COMMENTS", typeof(string));
            DataColumn oActionTypColumn = new DataColumn("ACTION_TYPE_ID", typeof(int));

            int iRetVal = -1;
            int iOuter = 0;

            int iTempActionTypeId = int.MinValue;

            try
            {

                // The wait cursor and status message are set here, and nothing in this method
                // resets them.
                Cursor.Current = Cursors.WaitCursor;
                oTools.Msg("Importing Documents...");

                #region Get Excel Data Into DataSet

                string spExcelSheet = string.Empty;
                string[] saSheets;

                AppLink.WrenchExcelLink oWrenchExceloTools = new AppLink.WrenchExcelLink();
                AppLink.ExcelInterface oOledbOps = new AppLink.ExcelInterface(ref oTools);

                // The sheet names only prove the workbook has at least one sheet. The data load
                // below is given the file path alone.
                saSheets = oWrenchExceloTools.GetExcelSheetNamesSSG(excelFile);

                if (saSheets.Length < 1)
                {
                    throw (new Exception("No sheets"));
                }

                spExcelSheet = saSheets[0].ToString();

                int iRet = -1;

                // Any result below 1 from the data load ends the method with -1.
                iRet = oOledbOps.GetExcelDataToDataSetSSG(excelFile, ref m_POTds);

                if (iRet < 1) return -1;

                iRetVal = 0;

                string[] saSql;
                DataSet oDs;
                try
                {
                    // Forces a garbage collection and waits for finalizers. A failure here is only
                    // logged and does not stop the import.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                catch (Exception exp)
                {
                    try
                    { oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Document"); }
                    catch { }
                }

                // Each required heading from the template must exist with its exact text, asterisk
                // included. A missing heading fails the whole load with the same template message.
                if (m_POTds.Tables[0].Columns.Contains("Item Type*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Item No*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Target Date") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Action Type*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Item Description*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Action Required*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }
                if (m_POTds.Tables[0].Columns.Contains("Actionee1*") == false)
                {
                    rsErr = "Invalid template for 'bulk import'.";
                    throw (new Exception(rsErr));
                }

                // A sheet with the right headings but no data rows is rejected with message
                // M_7136.
                if (m_POTds.Tables.Count == 0 || m_POTds.Tables[0].Rows.Count < 1)
                {
                    rsErr = MsgManager.GetMessage("M_7136");
                    throw (new Exception(rsErr));
                }

                // Gets the table that maps spreadsheet headings (FIELD) to internal column names
                // (ORGINAL).
                iRetVal = FillWrenchDefaultFields(ref ocolDs, ref szErrMsg);
                if (iRetVal != 1) throw (new Exception(szErrMsg));

                if (ocolDs != null && ocolDs.Tables.Count > 0)
                {
                    if (ocolDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drCol in ocolDs.Tables[0].Rows)
                        {
                            if (m_POTds != null && m_POTds.Tables.Count > 0)
                            {
                                if (m_POTds.Tables[0].Columns.Count > 0)
                                {
                                    // Renames each heading found in the sheet to its internal
                                    // name, so "Item Type*" becomes ITEM_TYPE. When a column
                                    // already has that name, the upper-cased name is used instead.
                                    // Columns already named as mapped are left alone.
                                    if (m_POTds.Tables[0].Columns.Contains(drCol["FIELD"].ToString()))
                                    {
                                        if (m_POTds.Tables[0].Columns[drCol["FIELD"].ToString()].ColumnName.Contains(drCol["ORGINAL"].ToString()) == false)
                                        {
                                            if (!m_POTds.Tables[0].Columns.Contains(drCol["ORGINAL"].ToString()))
                                                m_POTds.Tables[0].Columns[drCol["FIELD"].ToString()].ColumnName = drCol["ORGINAL"].ToString();
                                            else
                                                m_POTds.Tables[0].Columns[drCol["FIELD"].ToString()].ColumnName = drCol["ORGINAL"].ToString().ToUpper();
                                        }
                                    }
                                }
                            }
                        }
                        // Commits the rename state before new columns are added and rows are
                        // deleted.
                        m_POTds.AcceptChanges();
                    }
                }

                // Both added columns start as DBNull in every row.
                m_POTds.Tables[0].Columns.Add(oErrColumn);


                m_POTds.Tables[0].Columns.Add(oActionTypColumn);


                m_POTds.AcceptChanges();


                saSql = new string[1];

                // Loads the whole action type master table once, so each row is matched in memory
                // rather than with a query per row.
                saSql[0] = "*,SELECT ACTION_TYPE_ID, DESCR FROM  MOM_ACTION_TYPE_MASTER ";


                oDs = new DataSet();

                iRetVal = oTools.GetData(oTools.Native, saSql, ref oDs, ref szErrMsg);

                if (iRetVal != 1) throw (new Exception(szErrMsg));

                DataRow drRow = null;

                DataRow[] rays = null;

                // Walks backward, so deleting a row never shifts the position of a row still to be
                // visited.
                for (iOuter = m_POTds.Tables[0].Rows.Count - 1; iOuter >= 0; iOuter--)
                {
                    drRow = m_POTds.Tables[0].Rows[iOuter];

                    // Rows with a blank ITEM_TYPE are treated as empty lines and dropped. The
                    // AcceptChanges after the loop removes them for good.
                    if (drRow["ITEM_TYPE"].ToString() == "")
                    {
                        drRow.Delete();

                    }
                    else
                    {
                        if (drRow["ACTION_TYPE"].ToString() != "")
                        {
                            // Matches the row's action type text against DESCR after passing it
                            // through oTools.CompileSQL. Only the first match is used.
                            rays = oDs.Tables[0].Select("DESCR = '" + oTools.CompileSQL(drRow["ACTION_TYPE"].ToString()) + "'");
                            if (rays != null)
                            {
                                if (rays.Length > 0)
                                {

                                    // An id that does not parse as an integer leaves
                                    // ACTION_TYPE_ID as DBNull.
                                    if (int.TryParse(rays[0]["ACTION_TYPE_ID"].ToString(), out iTempActionTypeId))
                                    {
                                        drRow["ACTION_TYPE_ID"] = iTempActionTypeId;
                                    }

                                }
                            }
                        }
                    }
                }



                m_POTds.AcceptChanges();

                // Works on a copy, so the grid and later edits no longer touch m_POTds.
                oDsActionItems = m_POTds.Copy();


                //Validate
                Validate(ref szErrMsg);
                #endregion
                #region  fill in grid
                // The grid is bound only after Validate has filled ERR_COMMENTS, so flagged rows
                // show their reasons right away.
                grdctrlImport.DataSource = oDsActionItems.Tables[0].DefaultView;
                gvImport.BestFitColumns();
                #endregion

                return 1;
            }
            catch (Exception Ex)
            {
                // Every failure, including template errors, returns its message to Load, which
                // shows it and aborts the form.
                rsErr = Ex.Message;
                return -1;
            }
            finally
            {
            }

        }

        /// <param name="excelFile"></param>
        /// <returns></returns>
        private string[] GetExcelSheetNames(string excelFile)
        {
            // Lists the workbook's tables through OLE DB schema data. It returns null when the
            // schema is null or on any error, and the connection is always closed in finally.
            OleDbConnection oOleConn = null;
            DataTable dtSchema = null;


            try
            {
                // Jet is the default. IMEX=1 asks the driver to read mixed-type columns as text.
                connString = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";

                try
                {

                    Microsoft.Win32.RegistryKey key;
                    // Uses the ACE provider when it is registered under HKEY_CLASSES_ROOT.
                    // Otherwise it looks for the Jet Excel engine key, which keeps the same Jet
                    // string.
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Microsoft.ACE.OLEDB.12.0");
                    if (key != null)
                    {
                        connString = "provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";
                    }
                    else
                    {
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\JET\4.0\Engines\Excel");
                        if (key != null)
                        {
                            connString = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any registry error falls back to the Jet provider string and is logged, so
                    // sheet listing can still go ahead.
                    connString = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch { }
                } // Expecting registry access may be restricted in some environments

                // Open Excel Connection
                oOleConn = new OleDbConnection(connString);
                oOleConn.Open();

                //Get the main worksheet name.
                dtSchema = oOleConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);


                if (dtSchema == null)
                {
                    return null;
                }

                // One name per schema row, in schema order, taken from TABLE_NAME.
                String[] sheetNames = new String[dtSchema.Rows.Count];
                int i = 0;
                foreach (DataRow drow in dtSchema.Rows)
                {
                    sheetNames[i] = drow["TABLE_NAME"].ToString();
                    i++;

                }

                return sheetNames;
            }
            catch
            {
                return null;
            }
            finally
            {
                // Clean up.
                if (oOleConn != null)
                {
                    oOleConn.Close();
                    oOleConn.Dispose();
                }
                if (dtSchema != null)
                {
                    dtSchema.Dispose();
                }
            }
        }

        /// <param name="oDs"></param>
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private int FillWrenchDefaultFields(ref DataSet oDs, ref string rsErr)
        {
            // Builds a single table that maps each template heading (FIELD) to its internal column
            // name (ORGINAL), with MANDATORY set to 1 on every row, and adds it to oDs.
            DataTable oDtWrenchFields = new DataTable();
            DataColumn oColumnField = new DataColumn("FIELD", typeof(string));
            DataColumn oColumnMandatory = new DataColumn("MANDATORY", typeof(int));
            DataColumn oColumnOriginal = new DataColumn("ORGINAL", typeof(string));
            // Each pair is heading text, then internal name. ReadFromExcel renames columns from
            // this list, and btnImport and Validate use the internal names.
            String[,] oaWrenchFields = {{"Item Type*","ITEM_TYPE"}, 
                                          {"Item No*" ,"HEADER"}, 
                                          {"Target Date","TARGET_DATE"},
                                          {"Action Type*","ACTION_TYPE"}, 
                                          {"Closing Rule","CLOSING_RULE"},                                      
                                          {"Item Description*","ITEM_DESCRIPTION"},
                                          {"Action Required*","ACTION_REQUIRED"},                                          
                                          {"Remarks","REMARKS"},
                                          {"Actionee1*","ACTIONEE1"},
                                          {"Actionee2","ACTIONEE2"},
                                          {"Actionee3","ACTIONEE3"},
                                          {"Actionee4","ACTIONEE4"},
                                          {"Actionee5","ACTIONEE5"},
                                          {"Actionee6","ACTIONEE6"},
                                          {"Actionee7","ACTIONEE7"},
                                          {"Actionee8","ACTIONEE8"},
                                          {"Actionee9","ACTIONEE9"},
                                          {"Actionee10","ACTIONEE10"}
                                       };

            try
            {
                DataRow oDrRow;

                try
                {
                    oDtWrenchFields.Columns.Add(oColumnField);
                    oDtWrenchFields.Columns.Add(oColumnMandatory);
                    oDtWrenchFields.Columns.Add(oColumnOriginal);

                    // Length counts every element, so 18 pairs give 36. Dividing by Rank (2 for
                    // this two-dimensional array) gives 18 rows, which matches the pair count only
                    // because each pair has exactly two entries.
                    int iRows = oaWrenchFields.Length / (oaWrenchFields.Rank > 0 ? oaWrenchFields.Rank : 1);

                    for (int i = 0; i < iRows; i++)
                    {
                        oDrRow = oDtWrenchFields.NewRow();

                        oDrRow["FIELD"] = oaWrenchFields[i, 0];
                        oDrRow["ORGINAL"] = oaWrenchFields[i, 1];
                        oDrRow["MANDATORY"] = 1;

                        oDtWrenchFields.Rows.Add(oDrRow);

                    }
                    oDtWrenchFields.AcceptChanges();


                    // The mapping table becomes Tables[0] of the DataSet passed in, which
                    // ReadFromExcel reads as ocolDs.Tables[0].
                    oDs.Tables.Add(oDtWrenchFields);
                    oDs.AcceptChanges();
                }
                catch
                {
                }

                // Returns 1 whenever execution reaches here, because errors while building the
                // table are caught and dropped by the inner catch.
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "FillWrenchDefaultFields", this.Name, "MOM");
                }
                catch { }

                rsErr = Ex.Message;
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Removes the first selected grid row from the data. With no selection, indexing the empty
        /// selection throws, and the error is only logged.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                int iSelectedRow = gvImport.GetSelectedRows()[0];

                // Marks the underlying DataRow deleted, and the AcceptChanges that follows removes
                // it from the table. Row positions used by btnImport then refer to the reduced
                // table.
                gvImport.GetDataRow(iSelectedRow).Delete();

                oDsActionItems.AcceptChanges();
                gvImport.RefreshData();
                gvImport.BestFitColumns();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch { }
            }
        }

        private int Validate(ref string rsErr)
        {
            // Appends a reason to ERR_COMMENTS for each rule a row breaks. Rows that break no rule
            // keep an empty ERR_COMMENTS, which is how btnImport picks rows to insert. It returns
            // 1, or -1 with rsErr set if the meeting date query fails.
            int iRetVal = -1;
            DateTime d;
            d = new DateTime();
            bool bIsActionee = false;
            bool bIsActionReq = false;
            bool bIsActionType = false;
            bool bIsDesc = false;
            bool bIsHeader = false;
            bool bitemTypeCheck = false;
            DataSet oTempDs = new DataSet();
            string[] saSql = new string[1];
            string spMtingDate = string.Empty;
            string spTargetDate = string.Empty;
            string spActioneeCompare = string.Empty;

            List<object> ActioneeList = new List<object>();


            try
            {
                #region 
                // Reads the meeting date of iMOMid. Target dates are compared against it when it
                // is present.
                saSql[0] = "*,SELECT meeting_date from MOM_MASTER where MOM_ID=" + iMOMid;
                iRetVal = oTools.GetData(oTools.Native, saSql, ref oTempDs, ref rsErr);

                if (iRetVal != 1) throw (new Exception(rsErr));

                if (oTempDs != null && oTempDs.Tables.Count > 0 && oTempDs.Tables[0].Rows.Count > 0)
                {
                    if (oTempDs.Tables[0].Rows[0]["meeting_date"].ToString() != string.Empty)
                    {
                        spMtingDate = oTempDs.Tables[0].Rows[0]["meeting_date"].ToString();
                    }
                }
                #endregion
                #region validations for mandatory fields
                // All per-row flags and the actionee list are reset for each row, so results never
                // carry over from one row to the next.
                foreach (DataRow drRow in oDsActionItems.Tables[0].Rows)
                {
                    bIsActionee = false;
                    bIsActionReq = false;
                    bIsActionType = false;
                    bIsDesc = false;
                    bIsHeader = false;
                    bitemTypeCheck = false;
                    spActioneeCompare = string.Empty;
                    ActioneeList.Clear();
                    // Only "ACTION ITEM" or "INFORMATION" (trimmed, any case) is accepted. Any
                    // other value gets a message here and none of the per-type checks below.
                    if (drRow.Table.Columns.Contains("ITEM_TYPE") && (drRow["ITEM_TYPE"].ToString().Trim().ToUpper() == "ACTION ITEM" || drRow["ITEM_TYPE"].ToString().Trim().ToUpper() == "INFORMATION"))
                    {
                        bitemTypeCheck = true;
                    }
                    if (!bitemTypeCheck)
                    {
                        (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be item type: Action Item/Information;";
                    }
                    // Action items need a parsable target date (when one is given) on or after the
                    // meeting date, plus ACTIONEE1, an action required text, a header, a
                    // description and an action type.
                    if ((drRow)["ITEM_TYPE"].ToString().Trim().ToUpper() == "ACTION ITEM")
                    {
                        if ((drRow)["TARGET_DATE"].ToString() != "")
                        {
                            if (!DateTime.TryParse((drRow)["TARGET_DATE"].ToString(), out d))
                            {
                                (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " 'Target Date' Must be a valid date;";
                            }
                            else
                            {
                                if (spMtingDate.Trim().Length > 0)
                                {
                                    // For example, a target date one day before the meeting date
                                    // gets the "greater than or equal" message. A target date on
                                    // the meeting day itself passes.
                                    if (Convert.ToDateTime((drRow)["TARGET_DATE"].ToString()) < Convert.ToDateTime(spMtingDate))
                                    {
                                        (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + "Target Date should be greater than or equal to Meeting Date. ";
                                    }
                                }
                            }
                        }

                        // Only ACTIONEE1 is required. ACTIONEE2 to ACTIONEE10 may be blank.
                        if (drRow.Table.Columns.Contains("ACTIONEE1") && drRow["ACTIONEE1"].ToString() != string.Empty)
                        {
                            bIsActionee = true;
                        }// end actionee1=="" 
                        if (!bIsActionee)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be atleast one actionee for Item Type: Action Item;";
                        }
                        if (drRow.Table.Columns.Contains("ACTION_REQUIRED") && drRow["ACTION_REQUIRED"].ToString() != string.Empty)
                        {
                            bIsActionReq = true;
                        }
                        if (!bIsActionReq)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be action required for Item Type: Action Item;";
                        }
                        if (drRow.Table.Columns.Contains("HEADER") && drRow["HEADER"].ToString() != string.Empty)
                        {
                            bIsHeader = true;
                        }
                        if (!bIsHeader)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be header for Item Type: Action Item;";
                        }
                        if (drRow.Table.Columns.Contains("ITEM_DESCRIPTION") && drRow["ITEM_DESCRIPTION"].ToString() != string.Empty)
                        {
                            bIsDesc = true;
                        }
                        if (!bIsDesc)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be item description for Item Type: Action Item;";
                        }
                        if (drRow.Table.Columns.Contains("ACTION_TYPE") && drRow["ACTION_TYPE"].ToString() != string.Empty)
                        {
                            bIsActionType = true;
                        }
                        if (!bIsActionType)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be action type for Item Type: Action Item;";
                        }
                        // Gathers every non-blank actionee value after oTools.CompileSQL, using
                        // the same column test as btnImport.
                        for (int j = 0; j < oDsActionItems.Tables[0].Columns.Count; j++)
                        {

                            if (oDsActionItems.Tables[0].Columns[j].ColumnName.Contains("ACTIONEE") && oTools.CompileSQL(drRow[oDsActionItems.Tables[0].Columns[j].ColumnName].ToString().Trim()) != "")
                            {
                                spActioneeCompare = oTools.CompileSQL(drRow[oDsActionItems.Tables[0].Columns[j].ColumnName].ToString());

                                ActioneeList.Add(spActioneeCompare);

                            }


                        }
                        // Checking if the Actionees are duplicated...
                        List<object> uniqueActionee = ActioneeList.Distinct().ToList();
                        // Distinct compares the strings exactly, so the same name in two columns
                        // is flagged, while names that differ only by letter case are not.
                        if (ActioneeList.Count != uniqueActionee.Count)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " Contains duplicate Login names";
                        }


                    }

                    // Information items only need a description and a header. Actionees, dates and
                    // action type are not checked for them.
                    if (drRow["ITEM_TYPE"].ToString().Trim().ToUpper() == "INFORMATION")
                    {

                        if (drRow.Table.Columns.Contains("ITEM_DESCRIPTION") && drRow["ITEM_DESCRIPTION"].ToString() != string.Empty)
                        {
                            bIsDesc = true;
                        }
                        if (!bIsDesc)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be item description for Item Type: Information;";
                        }
                        if (drRow.Table.Columns.Contains("HEADER") && drRow["HEADER"].ToString() != string.Empty)
                        {
                            bIsHeader = true;
                        }
                        if (!bIsHeader)
                        {
                            (drRow)["ERR_COMMENTS"] = (drRow)["ERR_COMMENTS"] + " There should be header for Item Type: Information;";
                        }
                    }

                    // Commits each row's comments so the DataSet carries no pending changes when
                    // the grid is bound.
                    oDsActionItems.AcceptChanges();
                }
                #endregion
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "Validate", this.Name, "MOM");
                }
                catch { }

                // A failure stops validation part way, so later rows are left without comments.
                // ReadFromExcel does not check this return value.
                rsErr = Ex.Message;
                return -1;
            }
            finally
            {
            }
        }
        #endregion
    }
}
