/*
 * Shows and manages the files attached to one action item of one meeting record, selected by
 * MOM_ID and ItemId. On load it queries ACTION_ITEM_ATTACHMENTS for that pair and binds the rows
 * to the tree list. The Add and Remove buttons and the matching context menu entries go through
 * AddAttachment and RemoveAttachement, which store or delete the file through DocumentTools and
 * keep the table in step, while View opens a file by its FILE_ID. Both properties must be set
 * before the form loads. Database, document and logging calls all go through the Tools object
 * given to the two-argument constructor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Utilities;
using Shared;
using WMsg; 

namespace MOM
{
    /// <summary>
    /// Dialog whose rows come from oDsFileAttachActionItem. Adding and removing refuse to run when
    /// the status passed in is 1, while viewing stays available.
    /// </summary>
    public class frmActionItemAttachments : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox grpAttachment;
        private System.Windows.Forms.ContextMenuStrip cmnuAttachments;
        private System.Windows.Forms.ToolStripMenuItem cmnuAdd;
        private System.Windows.Forms.ToolStripMenuItem cmnuRemove;
        private System.Windows.Forms.ToolStripMenuItem cmnuView;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmFileName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcCreatedOn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCreatedBy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFileId;
        private Button btnRemove;
        private Button btnAdd;
        /// <summary>
        /// Path picked in the last open-file dialog. It is empty when the dialog was cancelled,
        /// which makes AddAttachment do nothing further.
        /// </summary>
        private string sFileName = string.Empty;
        /// <summary>
        /// Holds the result of the attachment query, and the tree list shows the default view of
        /// its first table. RemoveAttachement commits changes on it after deleting a node.
        /// </summary>
        public System.Data.DataSet oDsFileAttachActionItem = new System.Data.DataSet();
        /// <summary>
        /// Action item key used in both the select and the insert. It stays 0 until ItemId is set.
        /// </summary>
        private  int iItemId=0;
        public int ItemId
        {
            get { return iItemId; }
            set { iItemId = value; }
        }
        /// <summary>
        /// Meeting key, paired with iItemId in every query this form builds.
        /// </summary>
        private  int iMOMid=0;
        public int MOM_ID
        {
            get { return iMOMid; }
            set { iMOMid = value; }
        }
        /// <summary>
        /// Status from the constructor. The value 1 makes AddAttachment and RemoveAttachement stop
        /// with message M_3758 before touching anything.
        /// </summary>
        private int iStatus=0;
        private DevExpress.XtraTreeList.TreeList xtlAttachedDocuments;
        private System.ComponentModel.IContainer components = null;

        //Tools object
        private Shared.Tools oTools = null;

        /// <summary>
        /// Designer constructor. It leaves oTools null, yet every data call and error handler in
        /// this form dereferences oTools.
        /// </summary>
        public frmActionItemAttachments()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// The Tools instance is kept for all database, document and logging calls, and irStatus
        /// becomes iStatus.
        /// </summary>
        public frmActionItemAttachments(ref Shared.Tools roTools, int irStatus)
        {
            InitializeComponent();
            oTools = roTools;
            iStatus = irStatus;
        }

        /// <summary>
        /// Context-menu twin of btnAdd_Click. Any exception from AddAttachment, including the
        /// failures it rethrows, is shown as a warning and then logged, and errors from logging are
        /// swallowed.
        /// </summary>
        private void cmnuAdd_Click(object sender, System.EventArgs e)
        {
            try
            {  
                AddAttachment();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }

        }

        /// <summary>
        /// Same pattern as cmnuAdd_Click, for removal. The cursor is reset first because
        /// RemoveAttachement switches to the wait cursor before it can fail.
        /// </summary>
        private void cmnuRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                RemoveAttachement();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the first selected attachment by its FILE_ID. A blank FILE_ID does nothing.
        /// </summary>
        private void cmnuView_Click(object sender, System.EventArgs e)
        {
            Int32 ivWorkFlowAttachmentTypeId= -1;
            String svErrMsg = String.Empty;
            try
            
            {
                if (this.xtlAttachedDocuments.Selection.Count > 0)
                {
                    if (this.xtlAttachedDocuments.Selection[0]["FILE_ID"].ToString().Trim()!="")
                    {
                        int iAttechedId=Convert.ToInt32(this.xtlAttachedDocuments.Selection[0]["FILE_ID"].ToString());
                        // ViewAttachedFile returns 1 on success and -1 otherwise, passing on any
                        // message DocumentTools wrote into svErrMsg.
                        ivWorkFlowAttachmentTypeId = ViewAttachedFile(iAttechedId, ref svErrMsg);
                        if (ivWorkFlowAttachmentTypeId != 1)
                        {
                            // A failure that comes with a message is shown to the user. One
                            // without a message is thrown here and only reaches the log below.
                            if (svErrMsg.Length > 0)
                                System.Windows.Forms.MessageBox.Show(svErrMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            else
                                throw new Exception();
                        }
                    }
                }
                else if (this.xtlAttachedDocuments.Selection[0] == null)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3344"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default; return;
                }
            }
            catch (Exception ex)
            {
                // Unlike the add and remove handlers, this handler logs failures but does not show
                // them.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }    
        }

        /// <summary>
        /// Wraps DocumentTools.View_File and reduces its result to 1 or -1. Any result other than
        /// 1, and any exception, is logged under this form's name, and rsErr keeps whatever
        /// View_File wrote.
        /// </summary>
        private int ViewAttachedFile(int iAttachedID, ref string rsErr)
        {
            int iRetVal = -1;
            

            DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);

            try
            {
                iRetVal = oDocTool.View_File(iAttachedID, ref rsErr);
                if (iRetVal != 1)
                    throw new Exception();
                return 1;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Order matters here. FillAttachments reads MOM_ID and ItemId, so both must be set before
        /// the form is shown; Localise and the CWEIManager set-up then adjust the controls. Every
        /// exception is swallowed, so a failed load leaves an empty or partly set-up form with no
        /// message.
        /// </summary>
        private void frmActionItemAttachments_Load(object sender, System.EventArgs e)
        {
            try
            { 
                CenterToScreen();
                FillAttachments();
                this.Localise();
                Shared.CWEIManager oCwei = null;
                object ofm = null;

                oCwei = new Shared.CWEIManager(ref oTools);
                ofm = this;
                string sErr = string.Empty;

                // A result other than 1 only ends the handler early, and nothing is reported.
                if (oCwei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name,
                        this.Name, ref ofm, ref sErr) != 1)
                {
                    return;
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies CGuiApi.CustomiseUI to this form, keyed by the executing assembly's name. A
        /// result other than 1, or an exception, is ignored.
        /// </summary>
        private void Localise()
        {
            Shared.CGuiApi oUI = new Shared.CGuiApi();
            System.Windows.Forms.Form ofm = null;
            string sPath = String.Empty;
            try
            {
                ofm = this;

                if (oUI.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref ofm, ref sPath) != 1)
                    return;
            }
            catch { }

        }

        /// <summary>
        /// btnCancel is also the form's CancelButton, so pressing Escape reaches the same Close.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region Fill Attachments
        /// <summary>
        /// Fills the Attached Documents
        /// </summary>
        private void FillAttachments()
        {
            Int32 iRetVal = -1;
            String[] spParamName = new String[1];
            String sErrMsg = String.Empty;
            try
            {
                // GetData receives the query in a one-element array. The keys are integers, so for
                // MOM_ID 12 and ItemId 5 the text ends in "MOM_ID=12 and ITEM_ID = 5".
                spParamName[0] = "*,SELECT * from ACTION_ITEM_ATTACHMENTS WHERE MOM_ID="+ this.iMOMid +" and ITEM_ID = "+ this.iItemId;
                // GetData fills the shared oDsFileAttachActionItem and returns 1 on success. Any
                // other result becomes an exception carrying sErrMsg.
                iRetVal = this.oTools.GetData(this.oTools.Native, spParamName, ref oDsFileAttachActionItem, ref sErrMsg);

                if (iRetVal != 1)
                    throw new Exception(sErrMsg);

                if (oDsFileAttachActionItem != null && oDsFileAttachActionItem.Tables.Count > 0)
                {
                    // The tree is rebound only when rows came back. With zero rows, any earlier
                    // binding is left as it was.
                    if (oDsFileAttachActionItem.Tables[0].Rows.Count > 0)
                    {
                        this.xtlAttachedDocuments.DataSource = this.oDsFileAttachActionItem.Tables[0].DefaultView;
                        // Nodes are keyed on the file id column, which View and Remove later read
                        // back from the selection.
                        this.xtlAttachedDocuments.KeyFieldName = "FILE_Id";
                        
                    }
                }
            }
            catch (Exception ex)
            {
              
                // Errors are logged only, under the name " FillAttachments " rather than the form
                // name, so the user sees an unchanged list.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", " FillAttachments ", "MOM"); }
                catch { }
            }
        }
        #endregion Fill Attachments
        #region Add attachment to the Database
        /// <summary>
        /// Adds the attached File into the Database
        /// </summary>
        private void AddAttachment()
        {
            Int32 iFileId = 0, iRetVal = -1;
            string[] spAddParamName = new string[1];
            string[] spAddParamValue = new string[1];
            string sErrMsg = string.Empty;
            string sStoreDate = string.Empty;
            string sCreateDate = string.Empty;

            Utilities.DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
            try
            {
                if (iStatus == 1)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3758"), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                OpenFileDialog ofdBrowse = new OpenFileDialog();
                ofdBrowse.Title = "Select Attachment";
                // The dialog result is not checked. A cancelled dialog leaves FileName empty, and
                // the test below treats that as nothing to do.
                ofdBrowse.ShowDialog();

                sFileName = ofdBrowse.FileName;
                Cursor.Current = Cursors.WaitCursor;

                if (sFileName != string.Empty)
                {
                    int iMatchFileCount = -1;
                    System.Data.DataRow odrFileType;
                    string sFilterErr = string.Empty;

                    // Builds a one-row FILE_TYPES table for GetRestrictedFileTypes: the path, the
                    // upper-cased extension, and ERROR and ERROR_INDEX columns left unset.
                    System.Data.DataSet odsTemp = new DataSet();
                    odsTemp.Tables.Add("FILE_TYPES");

                    odsTemp.Tables[0].Columns.Add(new System.Data.DataColumn("PATH", typeof(string)));
                    odsTemp.Tables[0].Columns.Add(new System.Data.DataColumn("FILE_TYPE", typeof(string)));
                    odsTemp.Tables[0].Columns.Add(new System.Data.DataColumn("ERROR", typeof(string)));
                    odsTemp.Tables[0].Columns.Add(new System.Data.DataColumn("ERROR_INDEX", typeof(int)));


                    odsTemp.AcceptChanges();

                    odrFileType = null;
                    odrFileType = odsTemp.Tables[0].NewRow();
                    odrFileType["PATH"] = sFileName;
                    // The extension is taken from the last dot, dot included, so
                    // C:\Docs\plan.v2.docx gives ".DOCX". A name with no dot makes LastIndexOf
                    // return -1 and Substring throw, and that message ends up in the warning the
                    // click handler shows.
                    odrFileType["FILE_TYPE"] = sFileName.Substring(sFileName.LastIndexOf('.')).ToUpper();

                    odsTemp.Tables["FILE_TYPES"].Rows.Add(odrFileType);
                    odsTemp.Tables["FILE_TYPES"].AcceptChanges();

                    // A result of -1 ends the add silently here, and this method never shows
                    // sFilterErr.
                    iMatchFileCount = this.oTools.GetRestrictedFileTypes(odsTemp, ref sFilterErr, false);
                    if (iMatchFileCount == -1)
                        return;

                    string sFileSizeErr = string.Empty;
                    // Size of the chosen file in bytes, checked against the allowed size before
                    // anything is stored.
                    long lSize = new FileInfo(sFileName).Length;

                    if (this.oTools.CheckFileSizeExceedsAllowedSize(lSize, false, ref sFileSizeErr) != 1)
                    {
                        System.Windows.Forms.MessageBox.Show(sFileSizeErr, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }

                    // Add_File stores the file as an ACTION_ITEM document and returns its new id
                    // in iFileId. That id becomes the FILE_ID of the link row.
                    iRetVal = oDocTool.Add_File(ref iFileId, sFileName, ref sErrMsg, Shared.NucleusEnumerators.Document.DocumentType.ACTION_ITEM);
                    if (iRetVal != 1)
                        throw new Exception(sErrMsg);

                    iRetVal = -1;
                    // The creation date comes from GetDate. Here any result above 0 counts as
                    // success, unlike the checks elsewhere that accept only 1.
                    iRetVal = this.oTools.GetDate(ref sStoreDate, ref sErrMsg);
                    if (iRetVal > 0)
                    {
                        sCreateDate = sStoreDate;
                    }
                    else
                    {
                        throw new Exception("Failed to get server date.");
                    }

                    // The integer keys are concatenated directly. The file name and login name
                    // pass through CompileSQL inside N'...' literals, and the date string is
                    // inserted exactly as GetDate returned it.
                    spAddParamName[0] = "Insert Into ACTION_ITEM_ATTACHMENTS (MOM_ID, ITEM_ID ,FILE_ID, ORIGINAL_FILE_NAME , CREATED_BY ,CREATED_ON ) values ("
                                        + this.iMOMid + "," + this.iItemId + "," + iFileId + ",N'" + this.oTools.CompileSQL(sFileName) + "',N'" + this.oTools.CompileSQL(this.oTools.LoginName) + "',N'" + sCreateDate + "' )";

                    iRetVal = this.oTools.ExecuteSQL(this.oTools.Native, spAddParamName, ref spAddParamValue, ref sErrMsg);

                    
                    // The list is refreshed only after the link row has been inserted.
                    if (iRetVal != 1)
                        throw new Exception(sErrMsg);

                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_395"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // Reloads from the database so the new link row appears in the tree.
                    FillAttachments();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Rewrapping keeps only the message, so the handlers log this method's failures
                // without the original stack trace.
                throw new Exception(ex.Message);
            }
           
        }
        #endregion Add attachment to the Database

        #region Remove attachment
        /// <summary>
        /// Removes the attached File from the Database
        /// </summary>
        private void RemoveAttachement()
        {
            int iRetVal = -1;
            string sErrMsg = string.Empty;
            int iSelectedFileId = 0;

            string[] paramName = new string[1];
            string[] paramValue = new string[1];

            DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
            try
            {
                if (iStatus == 1)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3758"), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The selection is checked for null first (message M_3343), then for a blank
                // FILE_ID (message M_2116). Both cases reset the cursor and stop.
                if (this.xtlAttachedDocuments.Selection[0] == null)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_3343"), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Cursor.Current = Cursors.Default; return;
                }
                else
                {
                    if (this.xtlAttachedDocuments.Selection.Count > 0)
                    {
                        if (this.xtlAttachedDocuments.Selection[0]["FILE_ID"].ToString().Trim() == "")
                        {
                            System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_2116"), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            Cursor.Current = Cursors.Default; return;
                        }
                    }
                }
                // The id is read again from the first selected node and is used both for the link
                // row and for the stored document.
                iSelectedFileId = Convert.ToInt32(this.xtlAttachedDocuments.Selection[0]["FILE_ID"].ToString());
                // Deletes every link row with this FILE_ID; the stored file is removed only after
                // this succeeds.
                paramName[0] = "DELETE FROM ACTION_ITEM_ATTACHMENTS WHERE FILE_ID="+ iSelectedFileId;
                iRetVal = this.oTools.ExecuteSQL(this.oTools.Native, paramName, ref paramValue, ref sErrMsg);

                if (iRetVal != 1)
                    throw new Exception(sErrMsg);

                // If Remove_File returns -1 the method throws, and if it returns 1 it shows M_399
                // and drops the node. Any other value neither shows a message nor changes the
                // tree.
                iRetVal = oDocTool.Remove_File(iSelectedFileId, ref sErrMsg);
                if (iRetVal == -1)
                    throw new Exception();

                if (iRetVal == 1)
                {
                    System.Windows.Forms.MessageBox.Show(WMsg.MsgManager.GetMessage("M_399"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    this.xtlAttachedDocuments.DeleteNode(this.xtlAttachedDocuments.Selection[0]);
                }

                // Commits whatever changes the DataSet holds, such as a row removed together with
                // its node.
                oDsFileAttachActionItem.AcceptChanges();

                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion Remove attachment

        #region Buttons

        /// <summary>
        /// Same handling as cmnuAdd_Click: the message of any failure is shown as a warning and
        /// then logged.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                AddAttachment();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        //Remove the Selected attachment
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                RemoveAttachement();
            }
            catch (Exception ex)
            {
                // Resets the wait cursor, as in cmnuRemove_Click.
                Cursor.Current = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
            }
        }

        #endregion Buttons
        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Clean up any resources being used.


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActionItemAttachments));
            this.grpAttachment = new System.Windows.Forms.GroupBox();
            this.xtlAttachedDocuments = new DevExpress.XtraTreeList.TreeList();
            this.clmFileName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcCreatedOn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcCreatedBy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcItemId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFileId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmnuAttachments = new System.Windows.Forms.ContextMenuStrip();
            this.cmnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.grpAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAttachedDocuments)).BeginInit();
            this.cmnuAttachments.SuspendLayout();
            this.SuspendLayout();
            //
            // grpAttachment
            //
            this.grpAttachment.Controls.Add(this.xtlAttachedDocuments);
            resources.ApplyResources(this.grpAttachment, "grpAttachment");
            this.grpAttachment.Name = "grpAttachment";
            this.grpAttachment.TabStop = false;
            //
            // xtlAttachedDocuments
            //
            this.xtlAttachedDocuments.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmFileName,
            this.tcCreatedOn,
            this.tlcCreatedBy,
            this.tlcItemId,
            this.tlcFileId});
            this.xtlAttachedDocuments.ContextMenuStrip = this.cmnuAttachments;
            resources.ApplyResources(this.xtlAttachedDocuments, "xtlAttachedDocuments");
            this.xtlAttachedDocuments.Name = "xtlAttachedDocuments";
            this.xtlAttachedDocuments.OptionsMenu.EnableColumnMenu = false;
            this.xtlAttachedDocuments.OptionsMenu.EnableFooterMenu = false;
            this.xtlAttachedDocuments.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlAttachedDocuments.OptionsView.ShowRoot = false;
            //
            // clmFileName
            //
            resources.ApplyResources(this.clmFileName, "clmFileName");
            this.clmFileName.FieldName = "ORIGINAL_FILE_NAME";
            this.clmFileName.Name = "clmFileName";
            this.clmFileName.OptionsColumn.AllowEdit = false;
            this.clmFileName.OptionsColumn.AllowMove = false;
            //
            // tcCreatedOn
            //
            resources.ApplyResources(this.tcCreatedOn, "tcCreatedOn");
            this.tcCreatedOn.FieldName = "CREATED_ON";
            this.tcCreatedOn.Name = "tcCreatedOn";
            this.tcCreatedOn.OptionsColumn.AllowEdit = false;
            this.tcCreatedOn.OptionsColumn.AllowMove = false;
            //
            // tlcCreatedBy
            //
            resources.ApplyResources(this.tlcCreatedBy, "tlcCreatedBy");
            this.tlcCreatedBy.FieldName = "CREATED_BY";
            this.tlcCreatedBy.Name = "tlcCreatedBy";
            this.tlcCreatedBy.OptionsColumn.AllowEdit = false;
            this.tlcCreatedBy.OptionsColumn.AllowMove = false;
            //
            // tlcItemId
            //
            resources.ApplyResources(this.tlcItemId, "tlcItemId");
            this.tlcItemId.FieldName = "ITEM_ID";
            this.tlcItemId.Name = "tlcItemId";
            //
            // tlcFileId
            //
            resources.ApplyResources(this.tlcFileId, "tlcFileId");
            this.tlcFileId.FieldName = "FILE_ID";
            this.tlcFileId.Name = "tlcFileId";
            //
            // cmnuAttachments
            //
            this.cmnuAttachments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuAdd,
            this.cmnuRemove,
            this.cmnuView});
            this.cmnuAttachments.Name = "cmnuAttachments";
            resources.ApplyResources(this.cmnuAttachments, "cmnuAttachments");
            //
            // cmnuAdd
            //
            this.cmnuAdd.Name = "cmnuAdd";
            resources.ApplyResources(this.cmnuAdd, "cmnuAdd");
            this.cmnuAdd.Click += new System.EventHandler(this.cmnuAdd_Click);
            //
            // cmnuRemove
            //
            this.cmnuRemove.Name = "cmnuRemove";
            resources.ApplyResources(this.cmnuRemove, "cmnuRemove");
            this.cmnuRemove.Click += new System.EventHandler(this.cmnuRemove_Click);
            //
            // cmnuView
            //
            this.cmnuView.Name = "cmnuView";
            resources.ApplyResources(this.cmnuView, "cmnuView");
            this.cmnuView.Click += new System.EventHandler(this.cmnuView_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnRemove
            //
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            //
            // btnAdd
            //
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // frmActionItemAttachments
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpAttachment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActionItemAttachments";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmActionItemAttachments_Load);
            this.grpAttachment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAttachedDocuments)).EndInit();
            this.cmnuAttachments.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
