/*
 * Lets users record the action taken on one minutes-of-meetings action item, identified by IMOMId
 * and ICirId, which the caller sets before showing the form because Load reads them. FillComments
 * loads the actionee and convener rows for the item into oDsDetails and binds the tree list to it.
 * Selecting a row puts its comment in txtComments, which is editable only when the row belongs to
 * the logged-in user, and each key release writes the text back into that row. OK runs
 * UpdateActionItem, which saves the user's comment to two tables, and Save and close then also
 * closes the item through the workflow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Workflow;
using WBizLogics;
using Shared;
namespace MOM
{
    public partial class frmUpdateActionItem : Form
    {
        string V_RefNo = string.Empty;
        private bool bOk = true;
        int iMOMId = 0; 
        int iCirId = 0; 
        /// <summary>
        /// Starts as the caller's Action text; UpdateActionItem appends every row's name and
        /// comment to it and copies the result back to Action only after a successful save.
        /// </summary>
        string sAction = string.Empty;
        Tools oTools;
        /// <summary>
        /// "MOM" makes FillComments focus the user's convener row; any other value focuses the
        /// user's actionee row.
        /// </summary>
        string sCalledFrom = string.Empty;
        /// <summary>
        /// Filled once by FillComments and bound to the tree list, so comments typed into
        /// txtComments land in its rows, and UpdateActionItem reads them from here.
        /// </summary>
        DataSet oDsDetails = new DataSet();

        public String SCalledFrom
        {
            get
            {
                return sCalledFrom;
            }
            set
            {
                sCalledFrom = value;
            }
        }

        public int IMOMId
        {
            get
            {
                return iMOMId;
            }
            set
            {
                iMOMId = value;
            }
        }

        public string Action
        {
            get
            {
                return sAction;
            }
            set
            {
                sAction = value;
            }
        }

        public int ICirId
        {
            get
            {
                return iCirId;
            }
            set
            {
                iCirId = value;
            }
        }

        public string ReferenceNumber
        {
            get
            {

                return V_RefNo;
            }
            set
            {
                V_RefNo = value;
            }
        }

        public bool Ok
        {
            get
            {
                return bOk;
            }
            set
            {
                bOk = value;
            }
        }

        public frmUpdateActionItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared Tools supplies the data access, error logging, server date and login name
        /// used throughout the form.
        /// </summary>
        public frmUpdateActionItem(ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }
        /// <summary>
        /// Data is loaded before localisation and before the reference label is set; any exception
        /// is logged and swallowed, so the form still opens, possibly with an empty grid.
        /// </summary>
        private void frmUpdateActionItem_Load(object sender, EventArgs e)
        {
            
           
            try
            {
                FillComments();
                Localise();
                lblRefValue.Text = ReferenceNumber;
                int iReturnValue = -1;
                string sErrorMsg = string.Empty;

                CWEIManager oCWEIManager = new CWEIManager(ref oTools);
                object sourceForm = this;

                iReturnValue = oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref sourceForm, ref sErrorMsg);
            }

            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            UpdateActionItem();
            
        }
        /// <summary>
        /// Saves the logged-in user's comments for this item. Rows are matched by LOGIN_NAME
        /// against the upper-cased login, so a match needs the stored login to be upper case. Each
        /// matching row sends two updates in one ExecuteSQL call, setting ACTION_TAKEN, STATUS 3
        /// and the server date.
        /// </summary>
        private void UpdateActionItem()
        {
            
            string[] sSql = new string[2];
          
            string[] sObject = null;
            string sErrMsg = string.Empty;
            string sCurrDate = string.Empty;
            string sStatus = string.Empty;
            // Starting at -1 means the failure message is shown when no row belongs to the current
            // user, since ExecuteSQL never runs.
            WBizLogics.CEnum.ReturnCodes soReturn = (WBizLogics.CEnum.ReturnCodes)(-1);
           
            
            try
            {

                // With no rows there is nothing to save, so it returns without a message and
                // without setting DialogResult.
                if (oDsDetails.Tables[0].Rows.Count < 1) 
                {
                    return;  
                }
                int ireturn = -1;
                ireturn = oTools.GetDate(ref sCurrDate, ref sErrMsg);

                // GetDate reports success with a positive value; any other result aborts the save
                // through the catch below, which logs and shows the message.
                if (ireturn > 0)
                {
                    sStatus = sCurrDate;

                }
                else
                {
                    throw new Exception("Failed to get server date.");
                }
                foreach (DataRow oRow in oDsDetails.Tables[0].Rows)
                {
                                // Example: starting from an empty Action, rows (U1, "done") and
                                // (U2(CONVENER), "ok") give " U1 : done U2(CONVENER) : ok";
                                // USER_NAME already carries the convener suffix from the query.
                                sAction = sAction + " " + oTools.CompileSQL(oRow["USER_NAME"].ToString().Trim()) + " : " + oTools.CompileSQL(oRow["COMMENTS"].ToString().Trim());
                        if (oTools.LoginName.ToUpper() == oRow["LOGIN_NAME"].ToString().Trim())
                        { 
                            // The row's role picks which MOM_AI_UPDATE_ACTION_ITEM row is updated;
                            // a user who is both actionee and convener matches twice, and soReturn
                            // then holds only the second execution's result.
                            if (oRow["ROLE"].ToString().Trim() == "A")
                            {
                                sSql[0] = "update MOM_AI_UPDATE_ACTION_ITEM set ACTION_TAKEN= N'" + oTools.CompileSQL(oRow["COMMENTS"].ToString().Trim()) + "', STATUS=3,Action_taken_On = N'" + sStatus + "'  WHERE MOM_ID=" + IMOMId + " and ACTIONEE =  N'" + oTools.CompileSQL(oTools.LoginName) + "' and ITEM_ID = " + iCirId + " AND ROLE = 'A'";
                            }
                            else 
                            {
                                sSql[0] = "update MOM_AI_UPDATE_ACTION_ITEM set ACTION_TAKEN= N'" + oTools.CompileSQL(oRow["COMMENTS"].ToString().Trim()) + "', STATUS=3,Action_taken_On = N'" + sStatus + "'  WHERE MOM_ID=" + IMOMId + " and ACTIONEE =  N'" + oTools.CompileSQL(oTools.LoginName) + "' and ITEM_ID = " + iCirId + " AND ROLE = 'C'";
                            
                            }
                            // The MOM_AI_ACTIONEE update has no role filter, so it covers every
                            // role the user holds for this item.
                            sSql[1] = "update MOM_AI_ACTIONEE set ACTION_TAKEN= N'" + oTools.CompileSQL(oRow["COMMENTS"].ToString().Trim()) + "', STATUS=3,Action_taken_On = N'" + sStatus + "'  WHERE MOM_ID=" + IMOMId + " and ACTIONEE =  N'" + oTools.CompileSQL(oTools.LoginName) + "' and ITEM_ID = " + iCirId ;
                            soReturn = WBizLogics.CAccessGateway.ExecuteSQL(sSql, ref sObject, ref sErrMsg);
                        }
                }
                
                // DialogResult OK, set after the success message, is what btnSaveandclose_Click
                // checks before it closes the workflow item.
                if (soReturn == WBizLogics.CEnum.ReturnCodes.RS_OK)
                {
                    

                    MessageBox.Show("Successfully updated your comments.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Dispose();
                }
                else
                {
                    MessageBox.Show("Failed to update your comments.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here leaves DialogResult unset, so Save and close stops after a
                    // failed update.
                    return;
                }
                Action = sAction;
                DialogResult = DialogResult.OK;
                
            }

            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
               
            }
            finally
            {
            }

        }

        /// <summary>
        /// Sets Cancel before closing so a caller that checks DialogResult sees that nothing was
        /// saved.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
             try
            {
                DialogResult = DialogResult.Cancel;
                Close() ; 
            }
             catch (Exception er)
             {
                 try
                 {
                     oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                 }
                 catch
                 { }
             }
        }

        /// <summary>
        /// Localise the UI
        /// </summary>
        private void Localise()
        {


            Shared.CGuiApi oGuiApi = new Shared.CGuiApi();
            Form oForm = null;
            string sReturn = string.Empty;

            try
            {
                oForm = this;
               

                if (oGuiApi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sReturn)!= (int)Shared.CEnum.ReturnCodes.RS_OK)
                { 
                    return; 
                }
            }
            catch
            {
                return; 
            }
        }

        /// <summary>
        /// The query returns LOGIN_NAME as the raw actionee, ACTIONEE and USER_NAME with
        /// "(CONVENER)" appended for role C, USERNAME without the suffix, and ACTION_TAKEN as
        /// COMMENTS. The loop then focuses the user's row for the caller's context; when several
        /// rows match, the last one is focused. It assumes node order follows row order.
        /// </summary>
        private void FillComments()
        {
           
            try
            {
                string[] saFields = new string[1];
                string sError = string.Empty;
                int iReturnCode = -1; 
                // Turns on editing of the comments column, which the designer leaves off.
                tlcComments.OptionsColumn.AllowEdit = true;
                saFields[0] = "*,select ACTIONEE AS LOGIN_NAME,ACTIONEE+ CASE ROLE WHEN 'C' THEN '(CONVENER)' ELSE '' END AS ACTIONEE ,"
                    + "USER_NAME as USERNAME,"
                    + "USER_NAME + CASE ROLE WHEN 'C' THEN '(CONVENER)' ELSE '' END AS USER_NAME "
                    + ",MOM_ID,ACTION_TAKEN AS COMMENTS,ROLE FROM MOM_AI_UPDATE_ACTION_ITEM AI INNER JOIN "
                    + "USER_MSTR U ON U.LOGIN_NAME=ACTIONEE WHERE MOM_ID=" + iMOMId + " AND ITEM_ID = " + ICirId;



                // The return code is not checked; binding goes ahead whenever at least one table
                // came back.
                iReturnCode = oTools.GetData(oTools.Native, saFields, ref oDsDetails, ref sError);
                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {

                    xtlMOMCircuComm.Nodes.Clear();

                    xtlMOMCircuComm.DataSource = oDsDetails.Tables[0].DefaultView;

                    xtlMOMCircuComm.KeyFieldName = "ACTIONEe";
                   
                    if (xtlMOMCircuComm.Nodes.Count > 0)
                    {
                        int iCount = 0;
                        for (iCount = 0; iCount < oDsDetails.Tables[0].Rows.Count; iCount++)
                        {
                            // Example: with SCalledFrom "MOM" and login "user1", the row whose
                            // LOGIN_NAME is "USER1" and ROLE is "C" becomes the focused node.
                            if (SCalledFrom == "MOM")
                            {
                                if (oDsDetails.Tables[0].Rows[iCount]["LOGIN_NAME"].ToString().Trim() == oTools.LoginName.ToUpper() && oDsDetails.Tables[0].Rows[iCount]["ROLE"].ToString().Trim() == "C")
                                {
                                    xtlMOMCircuComm.FocusedNode = xtlMOMCircuComm.Nodes[iCount];
                                }
                            }
                            else 
                            {
                                if (oDsDetails.Tables[0].Rows[iCount]["LOGIN_NAME"].ToString().Trim() == oTools.LoginName.ToUpper() && oDsDetails.Tables[0].Rows[iCount]["ROLE"].ToString().Trim() == "A")
                                {
                                    xtlMOMCircuComm.FocusedNode = xtlMOMCircuComm.Nodes[iCount];
                                }
                            }
                        }
                    }
         
                    
                }
                
               
                
            }

            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Moves focus off the comments column once a cell value has changed in the grid.
        /// </summary>
        private void xtlMOMCircuComm_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            xtlMOMCircuComm.FocusedColumn = tlcUserName; 
        }

        /// <summary>
        /// PostEditor pushes any pending grid edit into the dataset before AcceptChanges;
        /// UpdateActionItem reads current values from all rows regardless of row state, so
        /// accepting changes does not drop anything it saves.
        /// </summary>
        private void xtlMOMCircuComm_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                xtlMOMCircuComm.PostEditor();
                oDsDetails.AcceptChanges();
                
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Same logic as FocusedNodeChanged, run on a click so that clicking the already focused
        /// row refreshes the comment box, followed by EndCurrentEdit.
        /// </summary>
        private void xtlMOMCircuComm_Click(object sender, EventArgs e)
        {
            try
            {

                if (xtlMOMCircuComm.Nodes.Count == 0)
                    return;
                if (xtlMOMCircuComm.Selection[0] != null)
                    xtlMOMCircuComm.MakeNodeVisible(xtlMOMCircuComm.Selection[0]);
                if (oTools.LoginName.ToUpper() != xtlMOMCircuComm.Selection[0]["LOGIN_NAME"].ToString().Trim())
                {
                    txtComments.ReadOnly = true;
                }
                else 
                {
                    txtComments.ReadOnly = false;
                }

                // ROLE "A" is labelled ACTIONEE and any other role CONVENER; USERNAME is used
                // because it lacks the "(CONVENER)" suffix.
                label1.Text = xtlMOMCircuComm.Selection[0]["USERNAME"].ToString() + "    :  " + (xtlMOMCircuComm.Selection[0]["ROLE"].ToString()=="A"?"ACTIONEE":"CONVENER") +" COMMENTS";
                txtComments.Text = xtlMOMCircuComm.Selection[0]["COMMENTS"].ToString();
                
                
                xtlMOMCircuComm.EndCurrentEdit();
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }

            }
          
        }

        /// <summary>
        /// Refreshes the comment box for the newly focused row. The box is read-only unless the
        /// row's LOGIN_NAME equals the upper-cased login, so users can only edit their own
        /// comments.
        /// </summary>
        private void xtlMOMCircuComm_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                tlcComments.OptionsColumn.AllowEdit = true;
                if (xtlMOMCircuComm.Nodes.Count == 0)
                    return;
                if (xtlMOMCircuComm.Selection[0] != null)
                    xtlMOMCircuComm.MakeNodeVisible(xtlMOMCircuComm.Selection[0]);
                if (oTools.LoginName.ToUpper() != xtlMOMCircuComm.Selection[0]["LOGIN_NAME"].ToString().Trim())
                {
                    txtComments.ReadOnly = true;
                }
                else
                {
                    txtComments.ReadOnly = false;
                }
                label1.Text = xtlMOMCircuComm.Selection[0]["USERNAME"].ToString() + "    :  " + (xtlMOMCircuComm.Selection[0]["ROLE"].ToString() == "A" ? "ACTIONEE" : "CONVENER") + " COMMENTS";
                txtComments.Text = xtlMOMCircuComm.Selection[0]["COMMENTS"].ToString();
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch 
                { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
              
            }
        }

        /// <summary>
        /// Copies the whole box into the selected row after every key release; this is the only
        /// path by which typed comments reach the rows that UpdateActionItem saves.
        /// </summary>
        private void txtComments_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                xtlMOMCircuComm.Selection[0]["COMMENTS"] = txtComments.Text;
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
                MessageBox.Show(er.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
            
            }
        }

        /// <summary>
        /// Saves first and continues only when that save set DialogResult to OK, then looks up the
        /// run and routing ids for this item as a "MOM" task.
        /// </summary>
        private void btnSaveandclose_Click(object sender, EventArgs e)
        {
            
            Int32 iCircSeqNO = 0;
            Int32 iRoutingId = 0;
            Int32 iRoutingSubId = 0 ;
            Int32 iRunId = 0;
            Int32 iTaskId = 0;
            Int32 ivReturn = -1;
            string sErr = string.Empty;
            

            Workflow.cWorkFlow oWf = new Workflow.cWorkFlow(ref oTools);
            MOMTools oMOMCommon = new MOMTools(ref oTools);
            
            try
            {
                UpdateActionItem();
                if (DialogResult != DialogResult.OK)
                    return;
                // ICirId serves as the workflow task id and IMOMId as the sequence number given to
                // CloseActionItem.
                iTaskId = ICirId ;
                iCircSeqNO = IMOMId ;
                ivReturn = oWf.GetRunId_RoutingId_RoutingsubId(iTaskId, "MOM", ref iRoutingId, ref iRoutingSubId, ref iRunId, ref sErr);
                
                // Example: a lookup returning 1 with routing id 5 passes -1 as the last argument;
                // a failed lookup, or any routing id below 1, passes 1.
                if (ivReturn != 1 || iRoutingId < 1)
                    oMOMCommon.CloseActionItem(iCircSeqNO, iTaskId, iRoutingId, iRoutingSubId, iRunId, 1);
                else
                    oMOMCommon.CloseActionItem(iCircSeqNO, iTaskId, iRoutingId, iRoutingSubId, iRunId, -1);
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "", this.Name, "MOM");
                }
                catch
                { }
            }
            
        
        }
        
    }
}
