/*
 * Sends MOM notification mails, produces and imports bulk action-item Excel workbooks, and closes
 * action items that have been carried into the current MOM by driving them through the workflow
 * engine. CloseActionItems is the main chain: it collects the flagged item IDs and reads their
 * open routing rows. Items routed to other users go to BulkReassign so they land with the current
 * login, and the routing rows are read again. MOM_DETAILS is then updated and the rows go to
 * AutoCloseActionItem. All methods share the form's oTools connection and helpers, its text boxes,
 * and the iMOM_ID, sCreatedDate, sActionTaken and sChairmaanComment fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AppLink;
using Shared;
using Mail;
using Nucleus_GateWay;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using WSecurity; 
using Workflow;
namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        #region Declarations
        /// <summary>
        /// Members carry explicit values 0 and 1, so any integer stored or compared against them
        /// keeps its meaning if the members are reordered.
        /// </summary>
        public enum ECHANGE_OBJECT_TYPE
        {
            DCN = 0,
            DCR = 1

        }
        /// <summary>
        /// Plain int constants rather than an enum, so they can be assigned to or compared with
        /// ordinary int variables without casts.
        /// </summary>
        public static class OperationMode
        {
            public const int None = 0;
            public const int New = 1;
            public const int Edit = 2;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Checks that the MOM can be sent and that the current login is its convener. It then
        /// clears TEMP_MAIL_MESSAGE and opens the new-mail dialog, prefilled with a one-row
        /// recipient table addressed to the chairman's login. The user edits and sends the mail in
        /// that dialog; this method only reports the outcome.
        /// </summary>
        private void SendMailOnApprovalRequest()
        {
            int iRetVal = -1;
            int iMomId = -1;
            string sErr = "";
            string sConvener = string.Empty;
            string[] sMailMsg = new string[1];

            string sMOMRefNO = string.Empty;
            string sMailBody = string.Empty;
            string sChairman = string.Empty;
            string[] sSQLQuery = new string[1];
            string[] sField = new string[1];
            DataSet oDS = new DataSet();
            DataSet oDs = new DataSet();
            DataSet oDsRef = new DataSet();
            DataRow dRow = null;
            try
            {
                // The reference is escaped with CompileSQL only when both reference and status are
                // filled. If exactly one of them is empty, neither branch runs and sMOMRefNO stays
                // empty, so the lookup and mail texts below use an empty reference.
                if (txtMOMRefNo.Text.Trim() != string.Empty && txtStatus.Text.Trim() != string.Empty)
                {
                    sMOMRefNO = oTools.CompileSQL(txtMOMRefNo.Text.Trim());
                }
                else if (txtMOMRefNo.Text.Trim() == string.Empty && txtStatus.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2606"), 1200211, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Exact, case-sensitive match on the trimmed status; an approved MOM is not sent
                // for approval again.
                if (txtStatus.Text.Trim() == "APPROVED")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1998"), 1200211, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The convener's login name lives in the text box Tag, not its Text. When the
                // convener box is empty, the check is skipped and any user can continue.
                if (txtConvener.Text != string.Empty)
                {
                    sConvener = txtConvener.Tag.ToString();
                    if (sConvener != oTools.LoginName)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_2274"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                //: To get the Mom Id
                sSQLQuery[0] = "*,Select MOM_ID,MOM_REF_NO From MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNO + "'";
                // Every query passed to GetData in this file carries the same "*," prefix before
                // the SQL text; the query array and the dataset are filled by reference.
                iRetVal = oTools.GetData(oTools.Native, sSQLQuery, ref oDS, ref sErr);
                // iMomId keeps -1 when no MOM_MASTER row matches the reference.
                if (oDS != null && oDS.Tables[0] != null && oDS.Tables[0].Rows.Count > 0)
                {
                    iMomId = int.Parse(oDS.Tables[0].Rows[0]["MOM_ID"].ToString());
                }
                sMailBody = "MOM - " + sMOMRefNO + " is send for Approval . Please get back with your comments.";
                // Builds the recipient table shape used by the mail helpers here: one table with
                // LOGIN_NAME, MESSAGE and SUBJECT columns and one row per recipient.
                oDsRef.Tables.Add();
                oDsRef.AcceptChanges();
                oDsRef.Tables[0].Columns.Add("LOGIN_NAME", typeof(string));
                oDsRef.Tables[0].Columns.Add("MESSAGE", typeof(string));
                oDsRef.Tables[0].Columns.Add("SUBJECT", typeof(string));
                if (txtChairman.Text != string.Empty)
                {
                    // Like the convener, the chairman's login comes from Tag. With an empty
                    // chairman box, sChairman stays empty and the single recipient row gets an
                    // empty LOGIN_NAME.
                    sChairman = txtChairman.Tag.ToString();
                }
                oDsRef.AcceptChanges();
                dRow = oDsRef.Tables[0].NewRow();
                dRow["LOGIN_NAME"] = sChairman;
                dRow["MESSAGE"] = sMailBody;
                dRow["SUBJECT"] = "MOM - " + sMOMRefNO + " is send for approval.";
                oDsRef.Tables[0].Rows.Add(dRow);
                oDsRef.AcceptChanges();
                // Clears the shared TEMP_MAIL_MESSAGE table before a new mail is prepared; the
                // return code and sErr are not checked.
                sField[0] = "DELETE FROM TEMP_MAIL_MESSAGE";
                iRetVal = oTools.ExecuteSQL(oTools.Native, sField, ref sMailMsg, ref sErr);
                Utilities.MailTools oMailTools = new Utilities.MailTools(ref oTools);
                string sSubject = string.Empty;
                sSubject = "MOM - " + sMOMRefNO + " is send for approval.";

                // The dialog receives the subject, the body and the one-row recipient table.
                // iFromMom = 1 and the form-level iMOM_ID link the mail to this MOM.
                frmNewMail oNewMail = new frmNewMail(ref oTools, sSubject, sMailBody, oDsRef);
                oNewMail.iFromMom = 1; oNewMail.iMomId = iMOM_ID;
                oNewMail.ShowDialog();
                // An OperationStatus of 1 from the dialog is treated as a sent mail and triggers
                // the confirmation message; any other value ends silently.
                if (oNewMail.OperationStatus == 1)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2013"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }


            }
            catch
            {
            }
            finally
            {
            }
        }
        /// <summary>
        /// Mails the convener (login from txtConvener.Tag) about the chairperson's comment held in
        /// sActionTaken. The chairman box text is used as the chairperson's name in both body and
        /// subject. Returns 1 only when SendMail returns 1, and -1 on any other result or on an
        /// exception.
        /// </summary>
        private int SendMailOnChairmanComment(int iMom_ID, string sMomRefNo)
        {
            int iRetVal = -1;
            string sErr = "";
            string sChairman = string.Empty;
            string[] sMailMsg = new string[1];
            string sMOMRefNo = sMomRefNo;
            string sComments = string.Empty;
            string sMailBody = string.Empty;
            string[] sSQLQuery = new string[1];
            string[] sField = new string[1];
            DataSet oDS = new DataSet();
            DataSet oDs = new DataSet();
            DataSet oDsRef = new DataSet();
            DataRow dRow = null;
            try
            {
                if (txtConvener.Text != string.Empty)
                {
                    sChairman = txtConvener.Tag.ToString();
                }
                if (txtChairman.Text != string.Empty)
                {
                    sComments = txtChairman.Text;
                }
                // The body quotes the chairperson name, the MOM reference and the comment text in
                // sActionTaken, separated by a CRLF line break.
                sMailBody = "Chairperson '" + sComments + "' has entered the below comment against MOM Reference Number '" + sMOMRefNo + "':\r\n '" + sActionTaken + "' ";
                oDsRef.Tables.Add();
                oDsRef.AcceptChanges();
                oDsRef.Tables[0].Columns.Add("LOGIN_NAME", typeof(string));
                oDsRef.Tables[0].Columns.Add("MESSAGE", typeof(string));
                oDsRef.Tables[0].Columns.Add("SUBJECT", typeof(string));
                oDsRef.AcceptChanges();
                dRow = oDsRef.Tables[0].NewRow();
                dRow["LOGIN_NAME"] = sChairman;
                dRow["MESSAGE"] = sMailBody;
                // The row subject says "Additional comments" only when an earlier comment exists
                // and its trimmed length differs from the new one. For example, stored "Ok" (2
                // characters) and new "Ok, agreed" (10) give the additional wording. An empty
                // stored comment always gives the plain "Comments" wording.
                if (sChairmaanComment.Trim().Length != sActionTaken.Trim().Length && sChairmaanComment!=string.Empty)
                    dRow["SUBJECT"] = "Additional comments added by Chairperson '" + sComments + "'  to MOM Reference Number-'" + sMOMRefNo + "'";
                else
                    dRow["SUBJECT"] = "Comments added by Chairperson '" + sComments + "'  to MOM Reference Number  '" + sMOMRefNo + "'";
                oDsRef.Tables[0].Rows.Add(dRow);
                oDsRef.AcceptChanges();
                // TEMP_MAIL_MESSAGE is cleared again here, as in the approval-request mail, before
                // the mail is sent.
                sField[0] = "DELETE FROM TEMP_MAIL_MESSAGE";
                iRetVal = oTools.ExecuteSQL(oTools.Native, sField, ref sMailMsg, ref sErr);
                Utilities.MailTools oMailTools = new Utilities.MailTools(ref oTools);
                string sSubject = string.Empty;

                // The subject passed to SendMail is chosen by plain string inequality. For
                // example, stored "Noted" and new "Noted, close it" differ, so the "Additional
                // comments" subject is used.
                if (sChairmaanComment != sActionTaken && sChairmaanComment != string.Empty)
                    sSubject = "Additional comments added by Chairperson '" + sComments + "'  to MOM Reference Number-'" + sMOMRefNo + "'";
                else sSubject = "Comments added by Chairperson '" + sComments + "'  to MOM Reference Number-'" + sMOMRefNo + "'";


                // Sends from the current login to the recipient table, with an empty dataset for
                // the extra argument. The mail is tagged with the MOM object name from
                // NucleusEnumerators, the form's iMOM_ID and the ACTION_ASSIGN list.
                iRetVal = oMailTools.SendMail(oTools.LoginName, oDsRef, sSubject, sMailBody, oDs, 0, NucleusEnumerators.Nucleus_Objects.MOM.ToString(), iMOM_ID, Shared.Enumerators.Mail.ExternalMailList.ACTION_ASSIGN, ref sErr);
                if (iRetVal == 1)
                {
                    return 1;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
            finally
            {
            }
        }

        #endregion
        /// <summary>
        /// GenerateExcelTemplate already shows and logs its own failures, so this catch only logs
        /// exceptions that escape it; the return code is not used.
        /// </summary>
        private void nbiGenerateTemplate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                int iRetVal = GenerateExcelTemplate(ref sErr);
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, oTools.ApplicationName + " Error: ", this.Name, "Document");
                }
                catch { };
            }
        }

        /// <summary>
        /// Generates the bulk entry excel template for Action Item
        /// </summary>
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private int GenerateExcelTemplate(ref string rsErr)
        {
            // Loads the master lists, builds the header string and asks AppLink.ExcelInterface to
            // produce the workbook. Returns 1 on success; otherwise it returns -1, sets rsErr,
            // shows a warning and logs the error.
            int iRetVal = -1;
            string sMsg = string.Empty;
            string sampledetail = string.Empty;
            string sheaderFileds = string.Empty;

            Excel_Interface oXls = new Excel_Interface();
            StringBuilder oSB = new StringBuilder();
            DataSet oDsMasters = null;
            try
            {
                // The wait cursor is reset in finally, so it is restored on both the success and
                // the failure path.
                Cursor.Current = Cursors.WaitCursor;
                // Any failure from GetMasterDetails is rethrown so it reaches the shared catch
                // below with its message.
                iRetVal = GetMasterDetails(ref oDsMasters, ref sMsg);
                if (iRetVal != 1)
                    throw new Exception(sMsg);

                // Comma-separated column headers in the order they appear in the workbook;
                // Actionee1 to Actionee10 allow up to ten actionee columns per item.
                sheaderFileds = "Item Type*,Item No*,Target Date,Action Type*,Closing Rule,Item Description*,Action Required*,Remarks,Actionee1*,Actionee2,Actionee3,Actionee4,Actionee5,Actionee6,Actionee7,Actionee8,Actionee9,Actionee10";

                sampledetail = sheaderFileds;

                AppLink.ExcelInterface xlApp = new AppLink.ExcelInterface(ref oTools);
                // The generator gets the master tables (renamed in GetMasterDetails) and the
                // header list, and returns 1 on success with any message in sMsg.
                iRetVal = xlApp.GenerateExcelTemplateforActionItemsZALRANEX(oDsMasters, sampledetail, ref sMsg);
                if (iRetVal != 1)
                    throw new Exception(sMsg);

                MessageBox.Show(WMsg.MsgManager.GetMessage("M_3746"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, oTools.ApplicationName + " Error: ", this.Name, "Document");
                }
                catch { };
                rsErr = ex.Message;
                return -1;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Lets the user pick an Excel file, checks it can be written, then opens the bulk-import
        /// dialog for the current MOM and refreshes the item grid afterwards. Cancelling the picker
        /// is turned into an exception, so the user sees a warning and the event is logged.
        /// </summary>
        private void nbiBulkImport_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            string sErr = string.Empty;
            string sPath = string.Empty;
            try
            {
                OpenFileDialog oFD = new OpenFileDialog();
                oFD.Filter = "Excel Files|*.xls;*.xlsx";
                if (oFD.ShowDialog() != DialogResult.Cancel)
                {
                    sPath = oFD.FileName.ToString().Trim();
                }
                else
                {
                    sErr = WMsg.MsgManager.GetMessage("M_6610");
                    throw new Exception(sErr);
                }
                try
                {
                    // Forces a collection and waits for pending finalizers, so objects that are no
                    // longer referenced are finalized before the file is checked. Errors here are
                    // only logged and do not stop the import.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                catch(Exception exGc)
                {
                    try
                    {
                        oTools.ErrorLog(exGc.ToString(), exGc.Message, "", this.Name, "MOM");
                    }
                    catch { }
                }

                // When CanWrite fails, its own sErr text is replaced by the M_3870 message before
                // throwing.
                if (!oTools.CanWrite(sPath, ref sErr))
                {
                    sErr = WMsg.MsgManager.GetMessage("M_3870");
                    throw new Exception(sErr);
                }
                // The import dialog needs the form's oTools, the chosen path, the current MOM_ID
                // and sCreatedDate, all set before ShowDialog.
                frmBulkImportActionItems oActItem = new frmBulkImportActionItems(ref oTools,sPath);
                oActItem.MOM_ID = iMOM_ID;
                oActItem.CreatedDate = sCreatedDate;
                oActItem.ShowDialog();
                // Any dialog result other than Abort reloads the MOM items, including a plain
                // close of the dialog.
                if (oActItem.DialogResult != DialogResult.Abort)
                    FillMOMItems();
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, oTools.ApplicationName + " Error: ", this.Name, "MOM");
                }
                catch { };
            }
        }


        /// <summary>
        /// Gets the Master details
        /// </summary>
        /// <param name="oDsMasters"></param>
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private int GetMasterDetails(ref DataSet oDsMasters, ref string rsErr)
        {
            // Runs three queries in one GetData call: action types, login names sorted
            // alphabetically, and distinct action-point descriptions. Their results land in Tables
            // 0 to 2 in that same order.
            int iRetVal = -1;
            string sMsg = string.Empty;

            string[] sSQLs = new string[3];
            try
            {
                oDsMasters = new DataSet();
                
                sSQLs[0] = "*,SELECT DESCR AS ACTION_TYPE FROM MOM_ACTION_TYPE_MASTER";
                sSQLs[1] = "*,SELECT LOGIN_NAME FROM USER_MSTR ORDER BY LOGIN_NAME";
                sSQLs[2] = "*,SELECT DISTINCT ACTION_POINT_DESC  FROM  ACTION_POINT_MASTER";

                
                iRetVal = oTools.GetData(oTools.Native, sSQLs, ref oDsMasters, ref rsErr);

                if (iRetVal != 1)
                    throw new Exception(rsErr);

                // The renames depend on the order of the query array above, so reordering the
                // queries changes which list each name refers to.
                oDsMasters.Tables[0].TableName = "IP";
                oDsMasters.Tables[1].TableName = "IO";
                oDsMasters.Tables[2].TableName = "IN";


                // Returns 1 with oDsMasters filled; on failure it returns -1 with rsErr set and
                // the error logged.
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, oTools.ApplicationName + " Error: ", this.Name, "Document");
                }
                catch { };
                return -1;
            }
        }

        /// <summary>
        /// To Close the Action items while saving the MOM
        /// </summary>
        /// <param name="oDsActionItems"></param>
        /// <returns></returns>
        private bool CloseActionItems(DataSet oDsActionItems)
        {


            // Table 0 of the input supplies ITEM_ID and CLOSE_ACTION_ITEM, and Table 1 lists the
            // ITEM_IDs to consider. Returns true when no item is flagged or when the flagged items
            // are processed. Returns false when either table is empty, when reassignment fails or
            // when an exception occurs.
            string[] sarrMOMIds = new string[oDsActionItems.Tables[1].Rows.Count];
            string sMOMIds = string.Empty;
            string[] sSQLQuery = new string[1];
            DataSet oDsMOMItems = new DataSet();
            string sError = string.Empty;
            MOMTools oMom = null;
            try
            {
                if (oDsActionItems != null && oDsActionItems.Tables.Count > 0 && oDsActionItems.Tables[0].Rows.Count > 0 && oDsActionItems.Tables[1].Rows.Count > 0)
                {
                    // Prepare action item IDs to Initiate
                    for (int i = 0; i < oDsActionItems.Tables[1].Rows.Count; i++)
                    {
                        // Builds a comma list of ITEM_IDs flagged with CLOSE_ACTION_ITEM "1". For
                        // example, Table 1 IDs 5, 7 and 9 with flags 1, 0 and 1 give "5,9". Only
                        // the first Table 0 row matching each ID is read, and IDs with no Table 0
                        // row are skipped.
                        if (oDsActionItems.Tables[0].Select("ITEM_ID = '" + oDsActionItems.Tables[1].Rows[i]["ITEM_ID"].ToString().Trim() +
                            "'").Length > 0)
                        {
                            if (oDsActionItems.Tables[0].Select("ITEM_ID = '" + oDsActionItems.Tables[1].Rows[i]["ITEM_ID"].ToString().Trim() +
                              "'")[0]["CLOSE_ACTION_ITEM"].ToString() == "1")
                            {
                                if (sMOMIds.Length <= 0)
                                    sMOMIds = oDsActionItems.Tables[1].Rows[i]["ITEM_ID"].ToString();
                                else
                                    sMOMIds = sMOMIds + "," + oDsActionItems.Tables[1].Rows[i]["ITEM_ID"].ToString();
                            }
                        }

                    }
                    // When no item is flagged, the method succeeds without touching the database.
                    if (sMOMIds.Trim() == string.Empty)
                    {
                        return true;
                    }
                    // Get the RUN_ID and routing details of the action items
                    sSQLQuery[0] = "*,SELECT WR.RUN_ID,WR.OBJECT_ID,WRRH.ROUTING_ID,WRRH.ROUTING_SUB_ID,MD.MOM_ID,WRRH.SENT_TO\r\n"
                    + "                            FROM WF_RUN WR\r\n"
                    + "                            LEFT JOIN WF_RUN_ROUTING_HISTORY WRRH ON WR.RUN_ID = WRRH.RUN_ID \r\n"
                    + "                            LEFT JOIN MOM_DETAILS MD ON MD.ITEM_ID = WR.OBJECT_ID\r\n"
                    + "                            WHERE \r\n"
                    + "                            WRRH.STATUS = 0 \r\n"
                    + "                            AND WR.OBJECT_TYPE = 'MOM' \r\n"
                    + "                            AND WR.OBJECT_ID IN (" + sMOMIds + ") ";

                    // To get the object and run id
                    if (oTools.GetData(oTools.Native, sSQLQuery, ref oDsMOMItems, ref sError) < 1 && sError.Length > 0)
                        throw new Exception(sError);

                    // Open routing rows (WRRH.STATUS = 0) still sent to someone other than the
                    // current login must be reassigned to that login before they can be closed.
                    if (oDsMOMItems != null && oDsMOMItems.Tables.Count > 0 && oDsMOMItems.Tables[0].Rows.Count > 0)
                    {
                        // The array length equals the number of rows whose SENT_TO differs from
                        // the escaped current login. An item with several such routing rows
                        // contributes its OBJECT_ID more than once.
                        string[] sArrCodes = new string[oDsMOMItems.Tables[0].Select("SENT_TO <> '" +
                            oTools.CompileSQL(oTools.LoginName) + "'").Length];

                        if (oDsMOMItems.Tables[0].Select("SENT_TO <> '" +
                            oTools.CompileSQL(oTools.LoginName) + "'").Length > 0)
                        {
                            int y = 0;
                            foreach (DataRow dr in oDsMOMItems.Tables[0].Select("SENT_TO <> '" +
                                oTools.CompileSQL(oTools.LoginName) + "'"))
                            {
                                sArrCodes[y] = dr["OBJECT_ID"].ToString();
                                y++;
                            }
                            // A failed reassignment stops the whole close; BulkReassign has
                            // already shown its own message.
                            if (!BulkReassign(sArrCodes, oTools.LoginName))
                                return false;

                            // The same query runs again after reassignment, so the ROUTING_ID and
                            // ROUTING_SUB_ID passed to AutoCloseActionItem reflect the routing
                            // rows as they stand afterwards.
                            sSQLQuery[0] = "*,SELECT WR.RUN_ID,WR.OBJECT_ID,WRRH.ROUTING_ID,WRRH.ROUTING_SUB_ID,MD.MOM_ID,WRRH.SENT_TO\r\n"
                            + "                            FROM WF_RUN WR\r\n"
                            + "                            LEFT JOIN WF_RUN_ROUTING_HISTORY WRRH ON WR.RUN_ID = WRRH.RUN_ID \r\n"
                            + "                            LEFT JOIN MOM_DETAILS MD ON MD.ITEM_ID = WR.OBJECT_ID\r\n"
                            + "                            WHERE \r\n"
                            + "                            WRRH.STATUS = 0 \r\n"
                            + "                            AND WR.OBJECT_TYPE = 'MOM' \r\n"
                            + "                            AND WR.OBJECT_ID IN (" + sMOMIds + ") ";


                            // To get the object and run id
                            if (oTools.GetData(oTools.Native, sSQLQuery, ref oDsMOMItems, ref sError) < 1 && sError.Length > 0)
                                throw new Exception(sError);
                        }
                    }
                    if (oMom == null)
                        oMom = new MOMTools(ref oTools);

                    // One UPDATE per open routing row. An item with several open routing rows gets
                    // the same statement several times.
                    string[] sarrMomData = new string[oDsMOMItems.Tables[0].Rows.Count];
                    int iRetval = -1;
                    string[] arrsFileManNo = new string[oDsActionItems.Tables[0].Rows.Count];

                    int iMomId = -1;
                    int iActtnId = -1;

                    for (int i = 0; i < oDsMOMItems.Tables[0].Rows.Count; i++)
                    {
                        if (oDsMOMItems.Tables[0].Rows.Count > 0)
                        {
                            int.TryParse(oDsMOMItems.Tables[0].Rows[i]["MOM_ID"].ToString(), out iMomId);
                            int.TryParse(oDsMOMItems.Tables[0].Rows[i]["OBJECT_ID"].ToString(), out iActtnId);

                            // Marks the item STATUS = 1 and writes an ACTION_TAKEN note naming the
                            // current MOM reference, escaped with CompileSQL. MOM_ID and ITEM_ID
                            // come from the routing row; if either cannot be parsed, TryParse
                            // leaves it at 0 for that row.
                            sarrMomData[i] = "update MOM_DETAILS set STATUS = 1, ACTION_TAKEN = 'Automatically closed as its imported to the MOM: "+ oTools.CompileSQL(txtMOMRefNo.Text) + ".'" 
                            + " where MOM_ID =  N'" + iMomId + "' and ITEM_ID =  N'" + iActtnId + "'";
                        }
                    }
                    // All updates are sent in a single ExecuteSQL call; the return code is not
                    // checked before the workflow step.
                    iRetval = oTools.ExecuteSQL(oTools.Native, sarrMomData, ref arrsFileManNo, ref sError);

                    // The workflow close uses the same routing rows as the updates; its bool
                    // result does not change this method's return value.
                    AutoCloseActionItem(oDsMOMItems);
                    return true;
                }
                // Reached only when the input lacks rows in Table 0 or Table 1, unlike the
                // flagged-but-empty case above, which returns true.
                return false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_157") + Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Auto close the MOM action items
        /// </summary>
        /// <param name="oDs"></param>
        /// <returns>bool</returns>
        private bool AutoCloseActionItem(DataSet oDs)
        {
            // Loads the input schema for the PURCHASE_ORDER_WF operation and adds one INPUT_MAIN
            // row per routing row, copying RUN_ID, ROUTING_ID and ROUTING_SUB_ID with a fixed
            // comment. It then submits the whole batch in one WFProcess call. Returns false after
            // showing a warning on any failure.
            DataSet oDsSchema = new DataSet();
            cWorkFlow oWF = new cWorkFlow(ref oTools);
            NucleusEnumerators.ReturnCode_Nucleus iRetCode = NucleusEnumerators.ReturnCode_Nucleus.Failure;
            string[] sErr = null;
            DataRow drNew = null;
            try
            {
                iRetCode = oWF.GetSchema(NucleusEnumerators.WorkFlow.Operations.PURCHASE_ORDER_WF, ref oDsSchema, ref sErr);
                if (iRetCode == NucleusEnumerators.ReturnCode_Nucleus.Failure)
                {
                    throw new Exception(WMsg.MsgManager.GetMessage("M_5988"));
                }
                for (int i = 0; i < oDs.Tables[0].Rows.Count; i++)
                {
                    drNew = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                    // PROCESS_ID numbers the rows from 1 in dataset order; for three routing rows
                    // the IDs are 1, 2 and 3.
                    drNew["PROCESS_ID"] = i + 1;
                    drNew["RUN_ID"] = oDs.Tables[0].Rows[i]["RUN_ID"];
                    drNew["ROUTING_ID"] = oDs.Tables[0].Rows[i]["ROUTING_ID"];
                    drNew["ROUTING_SUB_ID"] = oDs.Tables[0].Rows[i]["ROUTING_SUB_ID"];
                    drNew["ROUTING_COMMENTS"] = "The MOM action item is closed";

                    oDsSchema.Tables["INPUT_MAIN"].Rows.Add(drNew);
                }
                iRetCode = NucleusEnumerators.ReturnCode_Nucleus.Failure;
                iRetCode = oWF.WFProcess(NucleusEnumerators.WorkFlow.Operations.PURCHASE_ORDER_WF, ref oDsSchema, ref sErr);
                if (iRetCode == NucleusEnumerators.ReturnCode_Nucleus.Failure)
                {
                    // On failure, the last entry of the workflow error array, with its message tag
                    // removed, becomes the shown error text.
                    throw new Exception(oWF.RemoveMessageTag(sErr[sErr.Length - 1].ToString()));
                }

                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_157") + Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Reassigns the MOM action items
        /// </summary>
        /// <param name="sMOMIds"></param>
        /// <param name="sUserToBeReassigned"></param>
        /// <returns></returns>
        private bool BulkReassign(string[] sMOMIds, string sUserToBeReassigned)
        {
            // Null or empty input returns true without doing anything. Otherwise it reads the open
            // runs and open routing rows (both STATUS = 0) for the given object IDs and submits
            // one REASSIGN_WF batch. Any failure shows a warning prefixed with M_156 and returns
            // false.
            try
            {
                if (sMOMIds != null && sMOMIds.Length > 0)
                {
                    string sMOMIdsStr = string.Join(",", sMOMIds);
                    string[] sArrSQL = new string[1];
                    string sErr = string.Empty;
                    DataSet oDsMOMItems = new DataSet();
                    // Get the RUN_ID and routing details of the action items
                    sArrSQL[0] = "*,select WR.OBJECT_ID,WR.RUN_ID,WRRH.ROUTING_ID,WRRH.ROUTING_SUB_ID,WRRH.SENT_TO_STAGE_ID,WRRH.SENT_TO from WF_RUN WR \r\n"
                    + "                                    inner join WF_RUN_ROUTING_HISTORY WRRH on WR.RUN_ID = WRRH.RUN_ID\r\n"
                    + "                                    where WR.OBJECT_TYPE = 'MOM' AND WR.STATUS = 0 and WRRH.STATUS = 0 " +
                     " AND WR.OBJECT_ID IN (" + sMOMIdsStr + ")";

                    if (oTools.GetData(oTools.Native, sArrSQL, ref oDsMOMItems, ref sErr) < 0 && sErr.Length > 0)
                        throw new Exception(sErr);

                    if (oDsMOMItems != null && oDsMOMItems.Tables.Count > 0 && oDsMOMItems.Tables[0].Rows.Count > 0)
                    {
                        DataSet oDsSchema = new DataSet();
                        string[] sErr1 = null;
                        cWorkFlow oWorkFlow = new cWorkFlow(ref oTools);
                        NucleusEnumerators.ReturnCode_Nucleus iRet = NucleusEnumerators.ReturnCode_Nucleus.Failure;
                        DataRow drNew;
                        int iOId = 0;
                        int intRunId = -1;
                        int intRoutingId = -1;
                        int iRoutSubId = -1;
                        // The schema provides the INPUT_MAIN and INPUT_RESOURCES tables that both
                        // branches below fill, linked by PROCESS_ID.
                        iRet = oWorkFlow.GetSchema(NucleusEnumerators.WorkFlow.Operations.REASSIGN_WF, ref oDsSchema, ref sErr1);
                        if (iRet == NucleusEnumerators.ReturnCode_Nucleus.Failure)
                        {
                            throw new Exception(WMsg.MsgManager.GetMessage("M_5988"));
                        }
                        // When any open routing row is already sent to the current login, only
                        // those rows are submitted. Each keeps its own SENT_TO login with
                        // ADD_UPDATE_DELETE_REOPEN 2, and rows sent to other users are left out of
                        // this batch.
                        if (oDsMOMItems.Tables[0].Select("SENT_TO = '" + oTools.CompileSQL(oTools.LoginName) + "'").Length > 0)
                        {
                            DataRow[] drArr = oDsMOMItems.Tables[0].Select("SENT_TO = '" + oTools.CompileSQL(oTools.LoginName) + "'");
                            int i = 0;
                            foreach (DataRow dr in drArr)
                            {
                                int.TryParse(dr["OBJECT_ID"].ToString(), out iOId);
                                int.TryParse(dr["ROUTING_SUB_ID"].ToString(), out iRoutSubId);
                                int.TryParse(dr["RUN_ID"].ToString(), out intRunId);
                                int.TryParse(dr["ROUTING_ID"].ToString(), out intRoutingId);
                                drNew = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                                drNew["PROCESS_ID"] = i + 1;
                                drNew["RUN_ID"] = intRunId;
                                // Convert.ToInt32 throws when SENT_TO_STAGE_ID is null or not
                                // numeric, which ends the whole batch through the catch below.
                                drNew["STAGE_ID"] = Convert.ToInt32(dr["SENT_TO_STAGE_ID"].ToString());
                                drNew["ROUTING_COMMENTS"] = "imported to another MOM.";
                                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(drNew);

                                drNew = oDsSchema.Tables["INPUT_RESOURCES"].NewRow();
                                drNew["PROCESS_ID"] = i + 1;
                                drNew["ROUTING_SUB_ID"] = iRoutSubId;
                                drNew["LOGIN_NAME"] = dr["SENT_TO"].ToString();
                                drNew["RESOURCE_TYPE"] = 2;
                                drNew["ADD_UPDATE_DELETE_REOPEN"] = 2;
                                oDsSchema.Tables["INPUT_RESOURCES"].Rows.Add(drNew);
                                i++;
                            }
                        }
                        else
                        {
                            // Every open routing row is submitted. Only the first resource row
                            // gets the current login with code 1; the rest keep their SENT_TO
                            // login with code 2. For example, rows sent to A, B and C with current
                            // login U give U (1), B (2) and C (2).
                            for (int i = 0; i < oDsMOMItems.Tables[0].Rows.Count; i++)
                            {
                                int.TryParse(oDsMOMItems.Tables[0].Rows[i]["OBJECT_ID"].ToString(), out iOId);
                                int.TryParse(oDsMOMItems.Tables[0].Rows[i]["ROUTING_SUB_ID"].ToString(), out iRoutSubId);
                                int.TryParse(oDsMOMItems.Tables[0].Rows[i]["RUN_ID"].ToString(), out intRunId);
                                int.TryParse(oDsMOMItems.Tables[0].Rows[i]["ROUTING_ID"].ToString(), out intRoutingId);
                                drNew = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                                drNew["PROCESS_ID"] = i + 1;
                                drNew["RUN_ID"] = intRunId;
                                drNew["STAGE_ID"] = Convert.ToInt32(oDsMOMItems.Tables[0].Rows[i]["SENT_TO_STAGE_ID"].ToString());
                                drNew["ROUTING_COMMENTS"] = " Imported to another MOM.";
                                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(drNew);

                                drNew = oDsSchema.Tables["INPUT_RESOURCES"].NewRow();
                                drNew["PROCESS_ID"] = i + 1;
                                drNew["ROUTING_SUB_ID"] = iRoutSubId;
                                drNew["RESOURCE_TYPE"] = 2;
                                if (i == 0)
                                {
                                    drNew["LOGIN_NAME"] = (oTools.CompileSQL(oTools.LoginName));
                                    drNew["ADD_UPDATE_DELETE_REOPEN"] = 1;
                                }
                                else
                                {
                                    drNew["LOGIN_NAME"] =oDsMOMItems.Tables[0].Rows[i]["SENT_TO"].ToString();
                                    drNew["ADD_UPDATE_DELETE_REOPEN"] = 2;
                                }
                                oDsSchema.Tables["INPUT_RESOURCES"].Rows.Add(drNew);
                            }
                        }
                        iRet = NucleusEnumerators.ReturnCode_Nucleus.Failure;
                        iRet = oWorkFlow.WFProcess(NucleusEnumerators.WorkFlow.Operations.REASSIGN_WF, ref oDsSchema, ref sErr1);
                        if (iRet == NucleusEnumerators.ReturnCode_Nucleus.Failure)
                        {
                            // The last workflow error, with its message tag removed, is added to a
                            // fixed prefix and rethrown.
                            throw new Exception("Failed to complete workflow. " + oWorkFlow.RemoveMessageTag(sErr1[sErr1.Length - 1].ToString()));
                        }
                    }
                    else
                    {
                        // Finding no open routing rows shows a warning, but the method still
                        // returns true, so callers continue.
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1207"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_156") + Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// To set the imported item cell colurs to lightgray
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only cells of the IMPORTED_FROM column are painted, and only when the value is null
            // or blank. A DBNull value gives an empty string from ToString, so it counts as blank;
            // cells with any text keep the default colour.
            try
            {
                if (e.Column.FieldName == "IMPORTED_FROM" && (e.CellValue == null||e.CellValue.ToString().Trim().Length==0))
                    e.Appearance.BackColor = System.Drawing.Color.LightGray;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

     
    }
}
