/*
 * Dialog that lists each participant's comment for one meeting record and lets the logged-in user
 * edit and save their own. FillComments loads LOGIN_NAME, MOM_ID and COMMENTS rows for iMOM_ID
 * into oDsDetails and binds the first table to the tree list. The click and focus handlers make
 * the comments column writable only on the row whose LOGIN_NAME equals the upper-cased login name.
 * MouseDown pushes the editor's value into oDsDetails, and Save reads the user's row from there
 * and issues an UPDATE. Purpose "VIEW" keeps the column read-only and disables Save.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Shared;
using WBizLogics;
using WMsg;

namespace MOM
{
    public partial class frmAddComments : Form
    {
        private Tools oTools = null;

        #region Private & Protected Methods

        public frmAddComments()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// iMID selects the rows that are loaded and updated. Passing "VIEW" as sPurp makes the
        /// form read-only.
        /// </summary>
        public frmAddComments(ref Tools roTools, int iMID, string sPurp)
        {
            this.InitializeComponent();
            oTools = roTools;
            iMOM_ID = iMID;
            sPurpose = sPurp;
        }

        private void frmAddComments_Load(object sender, EventArgs e)

        {
            try
            {
                // Data is loaded before the UI customisation calls. An exception in any step is
                // swallowed by the empty catch.
                this.FillComments();
                this.Localise();
                CWEIManager WeiManager = null;
                object oCallerForm = null;
                WeiManager = new CWEIManager(ref this.oTools);
                oCallerForm = this;
                string sItem = string.Empty;

                if (WeiManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oCallerForm, ref sItem) !=
                    (short)CGuiApi.CallResult.SUCCESS)
                {
                }
            }
            catch
            {
            }
        }

        private void Localise()
        {
            CGuiApi objGuiApi = new CGuiApi();
            Form form = null;
            string sItem = string.Empty;

            try
            {
                form = this;

                if (objGuiApi.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref form, ref sItem) ==
                    (short)CGuiApi.CallResult.SUCCESS)
                {
                    // all ok
                }
            }
            catch
            {
            }
        }

        private void FillComments()
        {
            try
            {
                string[] sSQLs = new string[1];
                string sMess = string.Empty;
                int iRc = -1;

                // The designer sets the comments column ReadOnly but leaves its editor usable.
                // Setting AllowEdit lets the memo editor open, while ReadOnly, which the focus and
                // click handlers set per row, decides whether the text can change.
                tlcComments.OptionsColumn.AllowEdit = true;

                // iMOM_ID is an int, so it is joined into the query as digits. The parameterless
                // constructor leaves it at -1.
                sSQLs[0] = "*,select LOGIN_NAME,MOM_ID,COMMENTS from MOM_MUSTER where MOM_ID=" + iMOM_ID;

                // The return code and message are not checked. Success is judged only by whether
                // oDsDetails holds a table.
                iRc = oTools.GetData(oTools.Native, sSQLs, ref oDsDetails, ref sMess);

                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {
                    // Making LOGIN_NAME the key needs unique login names in the result. A
                    // duplicate throws here, and the catch logs it before the list is bound.
                    oDsDetails.Tables[0].PrimaryKey = new DataColumn[] { oDsDetails.Tables[0].Columns["LOGIN_NAME"] };
                    // AcceptChanges marks every loaded row as unchanged.
                    oDsDetails.AcceptChanges();

                    xtlMOMCircuComm.Nodes.Clear();
                    xtlMOMCircuComm.DataSource = oDsDetails.Tables[0].DefaultView;
                    xtlMOMCircuComm.KeyFieldName = "LOGIN_NAMe";

                    // Focusing and selecting the first row gives Selection[0] a row for the
                    // handlers that read it.
                    if (xtlMOMCircuComm.Nodes.Count > 0)
                    {
                        xtlMOMCircuComm.FocusedNode = xtlMOMCircuComm.Nodes.FirstNode;
                        xtlMOMCircuComm.MakeNodeVisible(xtlMOMCircuComm.Nodes.FirstNode);
                        xtlMOMCircuComm.Nodes.FirstNode.Selected = true;
                    }
                }

                // This check runs whether or not a table came back.
                if (sPurpose == "VIEW")
                {
                    btnSave.Enabled = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
            }
        }

        private void xtlMOMCircuComm_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                try
                {
                    tlcComments.OptionsColumn.AllowEdit = true;

                    if (sPurpose == "VIEW")
                    {
                        tlcComments.OptionsColumn.ReadOnly = true;
                        return;
                    }

                    if (xtlMOMCircuComm.Nodes.Count == 0)
                        return;

                    if (xtlMOMCircuComm.Selection[0] != null)
                        xtlMOMCircuComm.MakeNodeVisible(xtlMOMCircuComm.Selection[0]);

                    // The login name is upper-cased but the stored value is only trimmed, so a row
                    // matches only if its LOGIN_NAME is stored in upper case. For example, login
                    // "abc" matches a stored "ABC  " but not "Abc".
                    if (oTools.LoginName.ToUpper() != xtlMOMCircuComm.Selection[0]["LOGIN_NAME"].ToString().Trim())
                    {
                        tlcComments.OptionsColumn.ReadOnly = true;
                    }
                    else
                    {
                        tlcComments.OptionsColumn.ReadOnly = false;
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    }
                    catch
                    {
                    }

                    // Unlike the click and mouse handlers, this handler also shows the error to
                    // the user.
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
            }
        }

        private void brnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string[] sSQL = new string[1];
            string[] sSQls = null;
            string sMsg = string.Empty;
            WBizLogics.CEnum.ReturnCodes iRetVal = WBizLogics.CEnum.ReturnCodes.FAILURE;

            try
            {
                // Tables[0] must exist. If loading returned no table, this line throws, and the
                // catch logs the error and shows its message.
                if (oDsDetails.Tables[0].Rows.Count < 1)
                {
                    return;
                }

                foreach (DataRow oRow in oDsDetails.Tables[0].Rows)
                {
                    // This uses the same upper-case match as the focus handler, so only the user's
                    // own row is written. If no row matches, no statement runs and no message
                    // appears.
                    if (oTools.LoginName.ToUpper() == oRow["LOGIN_NAME"].ToString().Trim())
                    {
                        // Both values pass through CompileSQL before they are placed inside N'...'
                        // literals. The comment comes from the in-memory row, so it holds whatever
                        // MouseDown last posted.
                        sSQL[0] = "update MOM_MUSTER set COMMENTS= N'"
                        + oTools.CompileSQL(oRow["COMMENTS"].ToString().Trim())
                         + "' where MOM_ID=" + iMOM_ID +
                        " and  LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName.ToUpper()) + "'";

                        iRetVal = CAccessGateway.ExecuteSQL(sSQL, ref sSQls, ref sMsg);
                        if (iRetVal == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_3674"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Close inside the loop ends the dialog after the first successful
                            // update.
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show(MsgManager.GetMessage("M_1713"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
            }
        }

        private void xtlMOMCircuComm_Click(object sender, EventArgs e)
        {
            try
            {
                if (sPurpose == "VIEW")
                {
                    tlcComments.OptionsColumn.ReadOnly = true;
                    return;
                }

                if (xtlMOMCircuComm.Nodes.Count == 0)
                    return;

                if (xtlMOMCircuComm.Selection[0] != null)
                    xtlMOMCircuComm.MakeNodeVisible(xtlMOMCircuComm.Selection[0]);

                if (oTools.LoginName.ToUpper() != xtlMOMCircuComm.Selection[0]["LOGIN_NAME"].ToString().Trim())
                {
                    tlcComments.OptionsColumn.ReadOnly = true;
                }
                else
                {
                    tlcComments.OptionsColumn.ReadOnly = false;
                }

                // Ends any open edit after the column's read-only state is set.
                xtlMOMCircuComm.EndCurrentEdit();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
            }
        }

        private void xtlMOMCircuComm_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // PostEditor writes the open editor's value to the bound row, and AcceptChanges
                // then commits it. This is how typed comments reach oDsDetails for btnSave to
                // read.
                xtlMOMCircuComm.PostEditor();
                oDsDetails.AcceptChanges();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                }
                catch
                {
                }
            }
        }

        private void xtlMOMCircuComm_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Moves focus to the login column, which has AllowEdit off, so the focused cell leaves
            // the comments column after a value changes.
            xtlMOMCircuComm.FocusedColumn = tlcLoginName;
        }

        #endregion Private & Protected Methods
    }
}
