/*
 * Shows the documents attached to one set of minutes, identified by iMomId, and lets the user add,
 * remove and view them from a right-click menu. On load it fetches the associations into
 * oDsAttachments, keys that table on DOC_ID_ASSO and binds it to the tree list. The add and remove
 * handlers edit that same table, so the list updates without a reload, and remove depends on the
 * key set at load. Add and remove first look up the board code of the minutes and, through
 * GetConvener, the convener, and go on only when the convener matches the login name ignoring
 * case; archived minutes have both items disabled at load. Each handler gathers its text in one
 * string and shows it once at its ErrHandler label, which reports success as well as failure.
 */
using System.Drawing;
using System.Data;
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace MOM
{
    public class frmMomAttachments : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared tools object handed in by reference through the constructor; every database call,
        /// message lookup and error log in the form goes through it, so it must be set before the
        /// form loads.
        /// </summary>
        private Shared.Tools oTools;
        private int iMomId;
        /// <summary>
        /// Attachments bound to the tree list; filled in Load, then appended to by mnuAdd and
        /// pruned by mnuRemove so the grid follows without a reload.
        /// </summary>
        private DataSet oDsAttachments = null;
        private string sErr = "";
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmAttachedFiles;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmAttachedFileRemarks;
        private DevExpress.XtraTreeList.TreeList xtlActionees;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmStartedOn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmCompletedOn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmActionTaken;
        private DevExpress.XtraTreeList.TreeList xtlAttachedDocuments;
        private System.Windows.Forms.ContextMenuStrip mnuAttachments;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuRemove;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.ComponentModel.IContainer components = null;
        #region "  Constructors  "

        public frmMomAttachments()
        {
            try {
                this.InitializeComponent();
            } catch (Exception ex) {
                try {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "frmMomAttachments", this.Name, "MOM");
                } catch {
                }
            }
        }

        /// <summary>
        /// Stores the tools object and the minutes id before InitializeComponent, so both are ready
        /// when Load runs.
        /// </summary>
        public frmMomAttachments(ref Shared.Tools roTools, int iMOM_Id)
        {
            this.oTools = roTools;
            this.iMomId = iMOM_Id;
            this.InitializeComponent();
        }

        #endregion

        #region "  Event Handlers  "

        /// <summary>
        /// Loads the attachment list, sets the menu state from the minutes status and applies UI
        /// customisation; Localise runs on every path, including after an error.
        /// </summary>
        private void frmMomAttachments_Load(object sender, System.EventArgs e)
        {
            int i = -1;
            // This local hides the field of the same name, so the messages of this handler stay
            // local.
            string sErr = "";
            Utilities.DocumentTools oDoc = new Utilities.DocumentTools(ref oTools);

            // With no root lines and no editing, the tree list acts as a flat read-only grid.
            this.xtlAttachedDocuments.OptionsView.ShowRoot = false;
            this.xtlAttachedDocuments.OptionsBehavior.Editable = false;

            try {
                this.oTools.Localize(this, Shared.Enumerators.FormID.CAPAQueryDetail);

                // Fetches the documents associated with the minutes whose id is iMomId; the two -1
                // arguments are passed as they stand. Any result other than CompleteSuccess jumps
                // to ErrHandler, which shows sErr only if the call put text in it.
                i = oDoc.Get_Associated((int)Shared.NucleusEnumerators.Nucleus_Objects.MOM_KEY, (int)Shared.NucleusEnumerators.Nucleus_Objects.MOM, this.iMomId, -1, -1, ref this.oDsAttachments, ref sErr);
                if (i == (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    // The table is renamed so the binding below can name it, and keyed on
                    // DOC_ID_ASSO so mnuRemove can locate a row with Rows.Find, which needs a
                    // primary key.
                    this.oDsAttachments.Tables[0].TableName = "Attachments";
                    DataColumn[] dcCols = new DataColumn[1];
                    dcCols[0] = this.oDsAttachments.Tables["Attachments"].Columns["DOC_ID_ASSO"];
                    this.oDsAttachments.Tables["Attachments"].PrimaryKey = dcCols;

                    this.xtlAttachedDocuments.RootValue = null;
                    // The grid is bound to the Attachments member of the dataset, so rows added or
                    // deleted in that table appear in the list at once.
                    this.xtlAttachedDocuments.DataBindings.Add("DataSource", this.oDsAttachments, "Attachments");

                    MOMTools omTool = new MOMTools(ref this.oTools);
                    // The result of CheckStatus reuses i; archived minutes keep View but lose Add
                    // and Remove, and every other status enables both.
                    i = omTool.CheckStatus(this.iMomId, ref sErr);
                    if (i == System.Convert.ToInt32(Nucleus_MOMEnumerators.Mom_Status.MOM_ARCHIVED))
                    {
                        this.mnuAdd.Enabled = false;
                        this.mnuRemove.Enabled = false;
                    }
                    else
                    {
                        this.mnuAdd.Enabled = true;
                        this.mnuRemove.Enabled = true;
                    }

                    Shared.CWEIManager iWeiMgr = null;
                    object ifrm = null;
                    iWeiMgr = new Shared.CWEIManager(ref this.oTools);
                    ifrm = this;
                    string errMsg = string.Empty;
                    // Passes the form as an object reference; the result in i and errMsg are not
                    // checked.
                    i = iWeiMgr.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref ifrm, ref errMsg);

                } else {
                    goto ErrHandler;
                }
        

            } catch (Exception ex) {
                try {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                } catch {
                }
                sErr = ex.Message;
            }
        // Shared exit for success, failure and exceptions: a non-empty sErr is shown once as an
        // information box.
        ErrHandler:
            if (!sErr.Equals("")) {
                System.Windows.Forms.MessageBox.Show(sErr, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

            this.Localise();
        }

        /// <summary>
        /// Hands the form to CGuiApi.CustomiseUI under the name of this assembly; both its result
        /// and any exception are ignored, so a failed customisation leaves the form as designed.
        /// </summary>
        private void Localise()
        {
            Shared.CGuiApi customUi = new Shared.CGuiApi();
            System.Windows.Forms.Form frmMe = null;
            string errMsg = string.Empty;
            try {
                frmMe = this;
                if (customUi.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref frmMe, ref errMsg) == (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    return;
                }
            } catch {
            }
        }

        /// <summary>
        /// Adds a document to the minutes: checks that the user is the convener, lets DocumentTools
        /// produce a document row, links it to the minutes, saves it and appends it to the bound
        /// list.
        /// </summary>
        private void mnuAdd_Click(object sender, System.EventArgs e)
        {
            int i = -1;
            string sErr = "";
            string sBoardCode = "";
            string[] asSql = new string[1];
            DataSet oDs = null;
            DataRow oDR = null;
            DataSet odsWef = null;
            Utilities.DocumentTools oDoc;
            WSecurity.CSecurity oSecuirty = new WSecurity.CSecurity(ref oTools);
            MOMTools omTools = new MOMTools(ref oTools);

            // Looks up the board of the minutes; if the query fails or returns no row the board
            // code stays empty and GetConvener falls back to the convener stored on the minutes.
            asSql[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + this.iMomId;
            i = oTools.GetData(oTools.Native, asSql, ref odsWef,ref sErr);
            try {
                if (i == (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    if (odsWef != null && odsWef.Tables.Count > 0 && odsWef.Tables[0].Rows.Count > 0) {
                        sBoardCode = odsWef.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                    }
                }

                // On failure GetConvener leaves its error text in sErr, which ErrHandler then
                // shows.
                i = this.GetConvener(sBoardCode, ref oDs, ref sErr);
                if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    goto ErrHandler;
                }

                // The convener check ignores case. With no board code, the convener comes from
                // the minutes. If the lookup returns no rows, Rows[0] throws and the outer catch
                // shows the exception text.
                if (oDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper()) {
                    System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2276"), 1200081, true), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    goto ErrHandler;
                }
                try {
                    if (oDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty) {
                        bool bHasConvenerRights = true;
                        bHasConvenerRights = oSecuirty.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Modify, ref sErr);
                        if (bHasConvenerRights == false) {
                            System.Windows.Forms.MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1125") + sErr, 1200083, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            sErr = "";
                            goto ErrHandler;
                        }
                    }
                } catch (Exception ex) {
                    try {
                        this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                    } catch {
                    }
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                this.oTools.Msg("Getting Information..");
                oDoc = new Utilities.DocumentTools(ref oTools);
                // The convener rows in oDs are no longer needed; the same variable is passed to
                // receive the document data, and any failure is replaced by one generic message.
                i = oDoc.Get_Associated(ref oDs, ref sErr);
                if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5753"), 1200084, true);
                    goto ErrHandler;
                }

                // A result without a table, without columns or without a DOC_ID_ASSO column ends
                // the handler; nothing is saved and the list is unchanged.
                if (!(oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Count > 0)) {
                    goto ErrHandler;
                }
                if (oDs.Tables[0].Columns["DOC_ID_ASSO"] == null) {
                    goto ErrHandler;
                }
                // The new row ties the document to this minutes record by object type and id.
                DataRow sNewRow = oDs.Tables[0].NewRow();
                sNewRow["LINK_OBJECT_TYPE"] = Shared.NucleusEnumerators.Nucleus_Objects.MOM;
                sNewRow["LINK_OBJECT_ID"] = this.iMomId;
                oDs.Tables[0].Rows.Add(sNewRow);

                // The row just added is the last one, so this sets its association type.
                oDs.Tables[0].Rows[oDs.Tables[0].Rows.Count - 1]["ASSOCIATION_TYPE"] = Shared.NucleusEnumerators.Document.AssociationType.MOM;
                this.oTools.Msg("Updating Information..");
                i = oDoc.Add_Associated("", ref oDs, false, ref sErr);
                if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    goto ErrHandler;
                }
                // The id is read from the first row of oDs; a null or blank id ends the handler
                // without touching the list.
                if (oDs.Tables[0].Rows[0]["DOC_ID_ASSO"] == DBNull.Value || oDs.Tables[0].Rows[0]["DOC_ID_ASSO"].ToString().Trim() == "") {
                    goto ErrHandler;
                }
                // Copies the three bound fields into the list's table, so the new attachment shows
                // without a reload; its key is the saved DOC_ID_ASSO, which lets mnuRemove find it
                // later.
                DataRow oNewRow = oDsAttachments.Tables[0].NewRow();
                oNewRow["DESCRIPTION"] = oDs.Tables[0].Rows[0]["DESCRIPTION"].ToString();
                oNewRow["ORIGINAL_F_NAME"] = oDs.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();
                oNewRow["DOC_ID_ASSO"] = oDs.Tables[0].Rows[0]["DOC_ID_ASSO"];
                oDsAttachments.Tables[0].Rows.Add(oNewRow);

                // Success text goes through the same sErr and is shown by ErrHandler as an
                // information box.
                sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5601"), 1200086, true);

            } catch (Exception ex) {
                try {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM");
                } catch {
                }
                // Exceptions are logged and their message shown.
                sErr = ex.Message;
            }

        ErrHandler:
            if (!sErr.Equals("")) {
                System.Windows.Forms.MessageBox.Show(sErr, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try {
                this.Close();
            } catch (Exception ex) {
                try {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "btnClose_Click", this.Name, "MOM");
                } catch {
                }
            }
        }

        /// <summary>
        /// Removes the selected attachment after the same board and convener checks as mnuAdd and a
        /// yes/no confirmation, then deletes its row from the bound table.
        /// </summary>
        private void mnuRemove_Click(object sender, System.EventArgs e)
        {
            string sMsg = "";
            string boardCode = "";
            int iDocId = 0;
            int i = -1;
            string[] SQLs = new string[1];
            DataSet oDs = null;
            DataSet odsWef = null;

            Utilities.DocumentTools oDocument = new Utilities.DocumentTools(ref this.oTools);
            DataRow oDr = null;
            WSecurity.CSecurity oSecuirty = new WSecurity.CSecurity(ref oTools);
            MOMTools omTools = new MOMTools(ref oTools);


            // Same board lookup as mnuAdd: no row or a failed query leaves boardCode empty, so the
            // convener comes from the minutes.
            SQLs[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + this.iMomId;
            try {
            i = oTools.GetData(oTools.Native, SQLs, ref odsWef, ref sMsg);
            if (i == (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                if (odsWef != null && odsWef.Tables.Count > 0 && odsWef.Tables[0].Rows.Count > 0) {
                    boardCode = odsWef.Tables[0].Rows[0]["BOARD_CODE"].ToString();
                }
            }

            i = this.GetConvener(boardCode, ref oDs, ref sMsg);
            if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                goto ErrHandler;
            }

            // Compared ignoring case; if GetConvener returns no rows, Rows[0] throws and the catch
            // below shows the exception message.
            if (oDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper()) {
                System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2280"), 1200088, true), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                goto ErrHandler;
            }

            if (oDs.Tables[0].Rows[0]["CONVENOR"].ToString().ToUpper() != oTools.LoginName.ToUpper() && boardCode != string.Empty) {
                bool bHasConvenerRights = true;
                bHasConvenerRights = oSecuirty.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Modify, ref sMsg);
                if (bHasConvenerRights == false) {
                    System.Windows.Forms.MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1503") + sMsg, 1200090, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    sMsg = "";
                    goto ErrHandler;
                }
            }

            // An empty list ends the handler without a prompt; with nodes but no selection the
            // user gets a message instead.
            if (this.xtlAttachedDocuments.Nodes.Count == 0) {
                goto ErrHandler;
            }
            if (this.xtlAttachedDocuments.Selection.Count == 0) {
                sMsg = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6830"), 1200091, true);
                goto ErrHandler;
            }

            // Only the first selected node is used; a blank id ends the handler.
            if (this.xtlAttachedDocuments.Selection[0]["DOC_ID_ASSO"].ToString().Length <= 0) {
                goto ErrHandler;
            }
            iDocId = System.Convert.ToInt32(this.xtlAttachedDocuments.Selection[0]["DOC_ID_ASSO"]);
            // Nothing is removed unless the user answers Yes.
            if (System.Windows.Forms.MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_275"), 1200092, true), this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                bool deleteFromLocation = true;
                // deleteFromLocation is passed as true; a failed removal is reported with a
                // generic message and the list stays as it is.
                i = oDocument.Remove_Associated(iDocId, deleteFromLocation, ref sMsg);
                if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    sMsg = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5775"), 1200093, true);
                    goto ErrHandler;
                }
                // Find works through the DOC_ID_ASSO primary key set in Load; Delete marks the row
                // as deleted, which drops it from the bound grid. A null result from Find makes
                // Delete throw, and the catch shows that message.
                oDr = oDsAttachments.Tables[0].Rows.Find(iDocId);
                oDr.Delete();
                sMsg = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5627"), 1200094, true);
            }
            } catch (Exception ex) {
                // Unlike mnuAdd, exceptions here are shown but not logged.
                sMsg = ex.Message;
            }
            ErrHandler:
            if (!sMsg.Equals(string.Empty)) {
                System.Windows.Forms.MessageBoxButtons eMBB = System.Windows.Forms.MessageBoxButtons.OK;
                System.Windows.Forms.MessageBoxIcon eMBI = System.Windows.Forms.MessageBoxIcon.Information;
                System.Windows.Forms.MessageBox.Show(sMsg, this.oTools.ApplicationName, eMBB, eMBI);
            }
        }

        /// <summary>
        /// Opens the first selected attachment through DocumentTools.View_Associated; it needs no
        /// convener check and stays enabled for archived minutes.
        /// </summary>
        private void mnuView_Click(object sender, System.EventArgs e)
        {
            string sErr = "";
            int iDocId = 0;
            int i = -1;

            try {
                Utilities.DocumentTools oDocument = new Utilities.DocumentTools(ref this.oTools);

                if (this.xtlAttachedDocuments.Nodes.Count == 0) {
                    goto ErrHandler;
                }
                if (this.xtlAttachedDocuments.Selection.Count == 0) {
                    sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6821"), 1200095, true);
                    goto ErrHandler;
                }
                // A missing or non-numeric id, such as DBNull, for which Convert.ToInt32 throws,
                // is reported with the exception message.
                try {
                    iDocId = System.Convert.ToInt32(this.xtlAttachedDocuments.Selection[0]["DOC_ID_ASSO"]);
                } catch (Exception ex) {
                    sErr = ex.Message;
                    goto ErrHandler;
                }
                try {
                    // A failed view replaces whatever text View_Associated left in sErr with a
                    // generic message.
                    i = oDocument.View_Associated(iDocId, ref sErr);
                    if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                        sErr = this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5794"), 1200096, true);
                        goto ErrHandler;
                    }
                } catch (Exception ex) {
                    sErr = ex.Message;
                    goto ErrHandler;
                }

            } catch (Exception ex) {
                sErr = ex.Message;
            }

        ErrHandler:
            if (!sErr.Equals("")) {
                System.Windows.Forms.MessageBox.Show(sErr, this.oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads the convener for the minutes and returns CompleteSuccess or the GetData result
        /// code, with error text in rsErr; the rows land in roDs with one column the callers read
        /// as CONVENOR.
        /// </summary>
        public int GetConvener(string vsBoard, ref DataSet roDs, ref string rsErr)
        {
            int i = -1;
            string[] asSQLs = new string[1];
           

            // With a board code the convener comes from the board master, the code passed through
            // CompileSQL inside an N'' literal; without one, the convener column of MOM_MASTER is
            // aliased to convenor so callers use one name. For example, an empty code and iMomId
            // 42 give a query ending in "Where MOM_ID = 42".
            if (vsBoard.Length > 0) {
                asSQLs[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + oTools.CompileSQL(vsBoard) + "'";
            } else {
                asSQLs[0] = "*, Select convener as convenor From MOM_MASTER Where MOM_ID = " + iMomId;
            }

            try {
                i = oTools.GetData(oTools.Native, asSQLs, ref roDs, ref rsErr);
                if (i != (int)Shared.Enumerators.SuccessVal.CompleteSuccess) {
                    goto ErrHandler;
                }
            } catch (Exception ex) {
                // An exception returns -1 with its message in rsErr.
                rsErr = ex.Message;
                goto ErrHandler;
            }
            i = (int)Shared.Enumerators.SuccessVal.CompleteSuccess;

        ErrHandler:
            return i;
        }

        private void mnuAttachments_Opened(object sender, System.EventArgs e)
        {
            try {
            } catch {
            }
        }

        /// <summary>
        /// A right-click opens the attachments menu where the mouse was released; PointToScreen is
        /// needed because ContextMenuStrip.Show(Point) takes screen coordinates.
        /// </summary>
        private void xtlAttachedDocuments_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try {
                if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                    System.Drawing.Point oPnt = this.xtlAttachedDocuments.PointToScreen(new System.Drawing.Point(e.X, e.Y));
                    this.mnuAttachments.Show(oPnt);
                }
            } catch {
            }
        }

        #endregion
        /// <summary>
        /// components owns the context menu, which was created with it as container, so disposing
        /// it releases the menu too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmFileName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmDescription;
        /// <summary>
        /// Designer setup: the three columns bind by FieldName to DOC_ID_ASSO, ORIGINAL_F_NAME and
        /// DESCRIPTION, the fields mnuAdd fills in new rows, and the menu items, the close button
        /// and Load are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMomAttachments));
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.xtlAttachedDocuments = new DevExpress.XtraTreeList.TreeList();
            this.clmId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmFileName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.clmDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mnuAttachments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.xtlAttachedDocuments)).BeginInit();
            this.mnuAttachments.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // xtlAttachedDocuments
            // 
            this.xtlAttachedDocuments.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmId,
            this.clmFileName,
            this.clmDescription});
            resources.ApplyResources(this.xtlAttachedDocuments, "xtlAttachedDocuments");
            this.xtlAttachedDocuments.Name = "xtlAttachedDocuments";
            this.xtlAttachedDocuments.OptionsMenu.EnableColumnMenu = false;
            this.xtlAttachedDocuments.OptionsMenu.EnableFooterMenu = false;
            this.xtlAttachedDocuments.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlAttachedDocuments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xtlAttachedDocuments_MouseUp);
            // 
            // clmId
            // 
            resources.ApplyResources(this.clmId, "clmId");
            this.clmId.FieldName = "DOC_ID_ASSO";
            this.clmId.Name = "clmId";
            this.clmId.OptionsColumn.AllowEdit = false;
            this.clmId.OptionsColumn.AllowMove = false;
            this.clmId.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // clmFileName
            // 
            resources.ApplyResources(this.clmFileName, "clmFileName");
            this.clmFileName.FieldName = "ORIGINAL_F_NAME";
            this.clmFileName.Name = "clmFileName";
            this.clmFileName.OptionsColumn.AllowEdit = false;
            this.clmFileName.OptionsColumn.AllowMove = false;
            // 
            // clmDescription
            // 
            resources.ApplyResources(this.clmDescription, "clmDescription");
            this.clmDescription.FieldName = "DESCRIPTION";
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.OptionsColumn.AllowEdit = false;
            this.clmDescription.OptionsColumn.AllowMove = false;
            this.clmDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // mnuAttachments
            // 
            this.mnuAttachments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.mnuRemove,
            this.mnuView});
            this.mnuAttachments.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mnuAttachments, "mnuAttachments");
            this.mnuAttachments.Opened += new System.EventHandler(this.mnuAttachments_Opened);
            // 
            // mnuAdd
            // 
            this.mnuAdd.Name = "mnuAdd";
            resources.ApplyResources(this.mnuAdd, "mnuAdd");
            this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            resources.ApplyResources(this.mnuRemove, "mnuRemove");
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // mnuView
            // 
            this.mnuView.Name = "mnuView";
            resources.ApplyResources(this.mnuView, "mnuView");
            this.mnuView.Click += new System.EventHandler(this.mnuView_Click);
            // 
            // frmMomAttachments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtlAttachedDocuments);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMomAttachments";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmMomAttachments_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlAttachedDocuments)).EndInit();
            this.mnuAttachments.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
