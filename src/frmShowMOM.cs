/*
 * Shows a dialog listing the minutes records for one object in a DevExpress tree list, and opens a
 * chosen record in a detail form. Callers set ObjectType, ObjectId and, if needed, ObjectIdRev
 * before the form loads. On Load the form fetches a data set through MOMTools.Get_MOM, binds its
 * first table to the tree, then runs UI customisation. The View button and a double-click on the
 * tree both read the first selected node's MOM_ID and open frmMOM modally. Each failure is logged
 * through the shared Tools instance and then reported in a message box; the logging call sits in
 * its own empty catch so a failed log cannot suppress the message.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraTreeList;

namespace MOM
{
    /// <summary>
    /// This is listing of moms
    /// </summary>
    public class frmShowMOM : System.Windows.Forms.Form
    {
        #region designer
        /// <summary>
        /// Shared tools instance received in the constructor; every data fetch, log entry,
        /// localised message and caption in this form goes through it.
        /// </summary>
        private Shared.Tools oTools;
        private int iObjectId;
        private DevExpress.XtraTreeList.TreeList xtlMOM;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnClose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmMOMId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmRef;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmBoard;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmCreatedOn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmRel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmRemarks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmAddl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmCreatedBy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmApprovedOn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmConclusion;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmApprovedBy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmReleasedBy;

        /// <summary>
        /// Type of the Object for which Moms is to be shown
        /// </summary>
        public string ObjectType
        {
            get { return sObjctType; }
            set { sObjctType = value; }
        }
        /// <summary>
        /// Id of the Object for which Moms is to be shown
        /// </summary>
        public int ObjectId
        {
            get { return iObjectId; }
            set { iObjectId = value; }
        }
        /// <summary>
        /// Revision No  
        /// </summary>
        public int ObjectIdRev
        {
            get { return iObjectRevNo; }
            set { iObjectRevNo = value; }
        }

        private string sObjctType = "";
        /// <summary>
        /// The default of -1 makes Load call the Get_MOM overload without a revision; any value of
        /// 0 or more, including 0, selects the revision overload.
        /// </summary>
        private int iObjectRevNo = -1;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region constructors
        /// <summary>
        /// frmShowMOM
        /// </summary>
        public frmShowMOM(ref Shared.Tools roTools)
        {
            // Only stores the tools reference; no data is read until the Load event, so the Object
            // properties can still be set between construction and showing.
            InitializeComponent();
            oTools = roTools;
        }

        /// <summary>
        /// This method fills the datasource for tree from dataset
        /// </summary>
        public void FillTreeList(TreeList oTree, DataSet oDsMomDetails)
        {
            // Binds only Tables[0]; a null data set or one without tables throws here, and Load
            // catches that and reports it.
            oTree.KeyFieldName = "MOM_Id";
            oTree.DataSource = oDsMomDetails.Tables[0];
        }
        #endregion
        #region Methods
        // creating frmMOM and showing the choosen moms details.
        private void ShowMOM(int viMOMId)
        {
            frmMOM oMOm = new frmMOM(ref oTools);
            try
            {
                // The detail form is given the chosen id and marked as called from the Dashboard
                // before being shown modally, so this call blocks until the user closes it.
                oMOm = new frmMOM(ref oTools, viMOMId);
                oMOm.CalledByObject = (int)MOM.Enumerators.CallingObject.Dashboard;
                oMOm.ShowDialog();
                oMOm.MdiParent = MdiParent;
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                }
                catch { }
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Returns the convenor of a board, or an empty string when the query fails, returns no
        /// row, or the column is empty; roDs receives the fetched data set and rsErr any error
        /// text.
        /// </summary>
        public string GetConvener(string vsBoard,ref DataSet roDs, ref string rsErr)
        {
            int iResult = -1;
            string[] arrSql = new string[1];
            string sConvenor = "";
            // Single quotes are doubled and a null board becomes empty, so a board code A'B is
            // sent as N'A''B'.
            arrSql[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + (vsBoard ?? "").Replace("'", "''") + "'";

            try
            {
                iResult = oTools.GetData(oTools.Native, arrSql, ref roDs, ref rsErr);
                // The checks short-circuit left to right, so Tables is touched only after a
                // successful call that returned a data set.
                if ((iResult == (int)Shared.Enumerators.ReturnValue.Success) && (roDs != null) && (roDs.Tables[0] != null))
                {
                    if (roDs.Tables[0].Rows.Count > 0)
                    {
                        // An empty convenor value is treated the same as no row and falls through
                        // to the empty-string return.
                        if (roDs.Tables[0].Rows[0]["convenor"].ToString() != "")
                        {
                            sConvenor = roDs.Tables[0].Rows[0]["convenor"].ToString();
                            return sConvenor;
                        }
                    }
                   iResult = (int)Shared.Enumerators.ReturnValue.Failure;
                }
            }
            catch(Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                }
                catch { }
                // Only the exception path writes rsErr here; any other failure leaves whatever
                // GetData put in it.
                rsErr = exp.Message;
            }
            return string.Empty;
        }
        #endregion
        #region EventHandlers
        private void frmShowMOM_Load(object sender, System.EventArgs e)
        {
            bool bResult = false;
            int iResult = -1;
            string sErr = "";
            string sMsg = string.Empty;
            DataSet oTempDs = null;
            MOMTools oMoMTools = new MOMTools(ref oTools);
            try
            {
                oTools.Localize(this, Shared.Enumerators.FormID.frmMOMList);
                // A revision of 0 or more selects the per-revision query; the -1 default lists
                // minutes for the object without a revision.
                if (iObjectRevNo >= 0)
                    iResult = oMoMTools.Get_MOM(ObjectId, iObjectRevNo, ObjectType, ref oTempDs, ref sErr);
                else
                    iResult = oMoMTools.Get_MOM(ObjectId, ObjectType, ref oTempDs, ref sErr);
                
                if (iResult != ((int)Shared.Enumerators.ReturnValue.Success))
                {
                    // A failed fetch replaces any returned error text with a localised list-error
                    // message, so the user never sees the raw text.
                    sErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5760"), (int)Enumerators.Message.MOM_LitsError, true);
                }
                else
                {
                    Shared.CWEIManager wei = null;
                    object oParentForm = null;
                    wei = new Shared.CWEIManager(ref oTools);
                    oParentForm = this;
                    string sCtrlXml = string.Empty;
                    // The Initialise result is ignored; bResult is set true whenever the fetch
                    // succeeded and nothing threw.
                    if (wei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oParentForm, ref sCtrlXml) ==
                        (int) Shared.Enumerators.ReturnValue.Success)
                    {
                    }
                    bResult = true;
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = exp.Message;
            }
            // Binding runs in its own try so a bind failure is still reported by the message box
            // below, and Localise still runs.
            if (bResult)
            {
                try
                {
                    FillTreeList(xtlMOM, oTempDs);
                }
                catch (Exception exp)
                {
                    try
                    {
                        oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = exp.Message;
                }
            }

            // At most one message box appears per load; a later error overwrites an earlier sErr.
            if (sErr != "")
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Runs on every path, including after fetch or bind errors.
            Localise();
        }

        /// <summary>
        /// Applies UI customisation for this assembly to the form; both a failure result and any
        /// exception are ignored.
        /// </summary>
        private void Localise()
        {
            Shared.CGuiApi oGuiAPI = new Shared.CGuiApi();
            Form oTargetForm = null;
            string sError = string.Empty;
            try
            {
                oTargetForm = this;
                if (oGuiAPI.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oTargetForm, ref sError) ==
                    (int)Shared.Enumerators.ReturnValue.Success)
                {
                }
            }
            catch
            {
            }
        }
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnView_Click(object sender, System.EventArgs e)
        {
            string sErr = "";
            try
            {
                // An empty list and an empty selection each get their own message before any id is
                // read.
                if (xtlMOM.Nodes.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2137"), (int)Enumerators.Message.MOmList, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (xtlMOM.Selection.Count == 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3320"), 1200509, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int iMOMId = -1;
                bool bSelected = false;
                try
                {
                    // Only the first selected node is used; a null or non-numeric MOM_ID makes
                    // Convert throw, which is logged and reported without opening any form.
                    iMOMId = Convert.ToInt32(xtlMOM.Selection[0]["MOM_ID"]);
                    bSelected = true;
                }
                catch (Exception exp)
                {
                    try
                    {
                        oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = exp.Message;
                }
                // The flag keeps ShowMOM from running with the -1 placeholder when the conversion
                // failed.
                if (bSelected)
                    ShowMOM(iMOMId);

            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = exp.Message;
            }

            if (sErr != "")
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void xtlMOM_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // Reuses the View logic; the handler ignores its sender and event arguments, so
                // passing nulls is enough.
                btnView_Click(null, null);
            }
            catch { }
        }
        #endregion

        #region delegates
        /// <summary>
        /// Delegate for Mom
        /// </summary>
        public delegate void CallMOM(int iId);
        #endregion


        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowMOM));
            this.xtlMOM = new DevExpress.XtraTreeList.TreeList();
            this.clmMOMId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmRef = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmRemarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmBoard = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmCreatedOn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmRel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmAddl = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmCreatedBy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmApprovedOn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmConclusion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmApprovedBy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmReleasedBy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnView = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOM)).BeginInit();
            this.SuspendLayout();
            // 
            // xtlMOM
            // 
            this.xtlMOM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmMOMId,
            this.clmRef,
            this.clmRemarks,
            this.clmBoard,
            this.clmCreatedOn,
            this.clmRel,
            this.clmAddl,
            this.clmCreatedBy,
            this.clmApprovedOn,
            this.clmConclusion,
            this.clmApprovedBy,
            this.clmReleasedBy});
            resources.ApplyResources(this.xtlMOM, "xtlMOM");
            this.xtlMOM.Name = "xtlMOM";
            this.xtlMOM.OptionsBehavior.Editable = false;
            this.xtlMOM.OptionsMenu.EnableColumnMenu = false;
            this.xtlMOM.OptionsMenu.EnableFooterMenu = false;
            this.xtlMOM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlMOM.OptionsView.ShowRoot = false;
            this.xtlMOM.DoubleClick += new System.EventHandler(this.xtlMOM_DoubleClick);
            // 
            // clmMOMId
            // 
            resources.ApplyResources(this.clmMOMId, "clmMOMId");
            this.clmMOMId.FieldName = "MOM_ID";
            this.clmMOMId.Name = "clmMOMId";
            this.clmMOMId.OptionsColumn.AllowEdit = false;
            this.clmMOMId.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmRef
            // 
            resources.ApplyResources(this.clmRef, "clmRef");
            this.clmRef.FieldName = "MOM_REF_NO";
            this.clmRef.Name = "clmRef";
            this.clmRef.OptionsColumn.AllowEdit = false;
            this.clmRef.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmRemarks
            // 
            resources.ApplyResources(this.clmRemarks, "clmRemarks");
            this.clmRemarks.FieldName = "REMARKS";
            this.clmRemarks.Name = "clmRemarks";
            this.clmRemarks.OptionsColumn.AllowEdit = false;
            this.clmRemarks.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmBoard
            // 
            resources.ApplyResources(this.clmBoard, "clmBoard");
            this.clmBoard.FieldName = "BOARD_CODE";
            this.clmBoard.Name = "clmBoard";
            this.clmBoard.OptionsColumn.AllowEdit = false;
            this.clmBoard.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmCreatedOn
            // 
            resources.ApplyResources(this.clmCreatedOn, "clmCreatedOn");
            this.clmCreatedOn.FieldName = "CREATED_ON";
            this.clmCreatedOn.Name = "clmCreatedOn";
            this.clmCreatedOn.OptionsColumn.AllowEdit = false;
            this.clmCreatedOn.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmRel
            // 
            resources.ApplyResources(this.clmRel, "clmRel");
            this.clmRel.FieldName = "MOM_REL_ON";
            this.clmRel.Name = "clmRel";
            this.clmRel.OptionsColumn.AllowEdit = false;
            this.clmRel.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmAddl
            // 
            resources.ApplyResources(this.clmAddl, "clmAddl");
            this.clmAddl.FieldName = "ADDL_DETAILS";
            this.clmAddl.Name = "clmAddl";
            this.clmAddl.OptionsColumn.AllowEdit = false;
            this.clmAddl.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmCreatedBy
            // 
            resources.ApplyResources(this.clmCreatedBy, "clmCreatedBy");
            this.clmCreatedBy.FieldName = "CREATED_BY";
            this.clmCreatedBy.Name = "clmCreatedBy";
            this.clmCreatedBy.OptionsColumn.AllowEdit = false;
            this.clmCreatedBy.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmApprovedOn
            // 
            resources.ApplyResources(this.clmApprovedOn, "clmApprovedOn");
            this.clmApprovedOn.FieldName = "APPROVED_ON";
            this.clmApprovedOn.Name = "clmApprovedOn";
            this.clmApprovedOn.OptionsColumn.AllowEdit = false;
            this.clmApprovedOn.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmConclusion
            // 
            resources.ApplyResources(this.clmConclusion, "clmConclusion");
            this.clmConclusion.FieldName = "CONCLUSION";
            this.clmConclusion.Name = "clmConclusion";
            this.clmConclusion.OptionsColumn.AllowEdit = false;
            this.clmConclusion.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmApprovedBy
            // 
            resources.ApplyResources(this.clmApprovedBy, "clmApprovedBy");
            this.clmApprovedBy.FieldName = "APPROVED_BY";
            this.clmApprovedBy.Name = "clmApprovedBy";
            // 
            // clmReleasedBy
            // 
            resources.ApplyResources(this.clmReleasedBy, "clmReleasedBy");
            this.clmReleasedBy.FieldName = "RELEASED_BY";
            this.clmReleasedBy.Name = "clmReleasedBy";
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmShowMOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.xtlMOM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShowMOM";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmShowMOM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlMOM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
