/*
 * Imports minute items from an Excel sheet into MOM_DETAILS and MOM_AI_ACTIONEE for one minutes
 * record. The load handler builds a fixed list of eight target fields. The user then picks an .xls
 * file, loads its Sheet1 into oDsExcel, and links each target field to a sheet column by number in
 * xtlWrench. Import reads those links and checks every sheet row against item-type rules, the
 * record's CREATED_ON date, the action type master and the user login list. It queues one INSERT
 * per row plus one per actionee, sends them to oTools.ExecuteSQL only after every row passes, and
 * on success raises FillGrid with the record id.
 */
namespace MOM
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Data;
    using System.Data.OleDb;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraEditors.Controls;
	using WMsg;
    using Search;

	public class frmImportFromExcel : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtExcelFile;
		public System.Windows.Forms.Button btnCompare;
		public System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnOpenExcel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.Button btnImport;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.OpenFileDialog dlgOpenExcelFile;
		/// <summary>
		/// Filled in the load handler from two queries, MOM_DETAILS and MOM_ACTION_TYPE_MASTER.
		/// Only its first table is touched afterwards.
		/// </summary>
		private System.Data.DataSet oDsDetails = null;
		/// <summary>
		/// Rebuilt by each load of the sheet. It holds one table, "Items", whose columns are the
		/// sheet columns in sheet order followed by SL_NO and ERR. Import reads cells from it by
		/// zero-based column index.
		/// </summary>
		private System.Data.DataSet oDsExcel = null;
		/// <summary>
		/// Holds the eight target-field rows bound to xtlWrench. Its LINK column carries the
		/// 1-based sheet column number the user picked for each field.
		/// </summary>
		private System.Data.DataSet oDsWrench = new DataSet();
		/// <summary>
		/// Cache for FillMasterClones. Null means the action type master has not been read yet.
		/// </summary>
		private System.Data.DataSet oDsMasters = null;
		
		/// <summary>
		/// Key of the minutes record being filled. It is used in the CREATED_ON lookup, in every
		/// INSERT and in the FillGrid event arguments.
		/// </summary>
		private int iMOMID;
		private System.Windows.Forms.Button btnLoadFile;
		private DevExpress.XtraTreeList.TreeList xtlWrench;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmSlNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmTitle;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmLink;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraTreeList.TreeList xtlExcel;
		/// <summary>
		/// Its items are boxed ints 1..n, added when a sheet loads. The LINK edit handler unboxes
		/// the chosen value with (int), so the items must stay ints.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cboIndex;
		private Shared.Tools oTools;
        private TreeList treeList1;
        /// <summary>
        /// Link numbers already assigned to a target field, stored as both key and value. It is
        /// created fresh on each sheet load, so loading again forgets earlier choices.
        /// </summary>
        private Hashtable arLinkValues;
		public frmImportFromExcel()
              
		{
			InitializeComponent();
		}
        
		/// <summary>
		/// oTools is assigned before InitializeComponent because the Load handler, wired there,
		/// localizes the form and queries data through it.
		/// </summary>
		public frmImportFromExcel(int iMOM_ID,ref Shared.Tools roTools)  
		{
            oTools = roTools;
			InitializeComponent();
			iMOMID = iMOM_ID;
		}

		/// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here. The data sets and the OLE
			// DB objects are not touched.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportFromExcel));
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnOpenExcel = new System.Windows.Forms.Button();
			this.txtExcelFile = new System.Windows.Forms.TextBox();
			this.btnLoadFile = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnCompare = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.dlgOpenExcelFile = new System.Windows.Forms.OpenFileDialog();
			this.xtlWrench = new DevExpress.XtraTreeList.TreeList();
			this.clmSlNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmLink = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.cboIndex = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.xtlExcel = new DevExpress.XtraTreeList.TreeList();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlWrench)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlExcel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnOpenExcel);
			this.groupBox1.Controls.Add(this.txtExcelFile);
			this.groupBox1.Controls.Add(this.btnLoadFile);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// btnOpenExcel
			// 
			resources.ApplyResources(this.btnOpenExcel, "btnOpenExcel");
			this.btnOpenExcel.Name = "btnOpenExcel";
			this.btnOpenExcel.Click += new System.EventHandler(this.btnOpenExcel_Click);
			// 
			// txtExcelFile
			// 
			resources.ApplyResources(this.txtExcelFile, "txtExcelFile");
			this.txtExcelFile.Name = "txtExcelFile";
			// 
			// btnLoadFile
			// 
			this.btnLoadFile.BackColor = System.Drawing.SystemColors.Control;
			this.btnLoadFile.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.btnLoadFile, "btnLoadFile");
			this.btnLoadFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoadFile.Name = "btnLoadFile";
			this.btnLoadFile.UseVisualStyleBackColor = false;
			this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.SystemColors.Control;
			this.btnImport.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnImport.Name = "btnImport";
			this.btnImport.UseVisualStyleBackColor = false;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnCompare
			// 
			this.btnCompare.BackColor = System.Drawing.SystemColors.Control;
			this.btnCompare.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.btnCompare, "btnCompare");
			this.btnCompare.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCompare.Name = "btnCompare";
			this.btnCompare.UseVisualStyleBackColor = false;
			this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dlgOpenExcelFile
			// 
			this.dlgOpenExcelFile.FileName = "openFileDialog1";
			// 
			// xtlWrench
			// 
			resources.ApplyResources(this.xtlWrench, "xtlWrench");
			this.xtlWrench.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.clmSlNo,
			this.clmTitle,
			this.clmLink});
			this.xtlWrench.Name = "xtlWrench";
			this.xtlWrench.OptionsMenu.EnableColumnMenu = false;
			this.xtlWrench.OptionsMenu.EnableFooterMenu = false;
			this.xtlWrench.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlWrench.OptionsView.ShowRoot = false;
			this.xtlWrench.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.cboIndex});
			this.xtlWrench.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.xtlWrench_CellValueChanging);
			// 
			// clmSlNo
			// 
			resources.ApplyResources(this.clmSlNo, "clmSlNo");
			this.clmSlNo.FieldName = "SL_NO";
			this.clmSlNo.Name = "clmSlNo";
			this.clmSlNo.OptionsColumn.AllowEdit = false;
			this.clmSlNo.OptionsColumn.AllowMove = false;
			this.clmSlNo.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmTitle
			// 
			resources.ApplyResources(this.clmTitle, "clmTitle");
			this.clmTitle.FieldName = "COLUMN_TITLE";
			this.clmTitle.Name = "clmTitle";
			this.clmTitle.OptionsColumn.AllowEdit = false;
			this.clmTitle.OptionsColumn.AllowMove = false;
			this.clmTitle.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmLink
			// 
			resources.ApplyResources(this.clmLink, "clmLink");
			this.clmLink.ColumnEdit = this.cboIndex;
			this.clmLink.FieldName = "LINK";
			this.clmLink.Name = "clmLink";
			this.clmLink.OptionsColumn.AllowEdit = false;
			this.clmLink.OptionsColumn.AllowMove = false;
			this.clmLink.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.clmLink.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
			// 
			// cboIndex
			// 
			resources.ApplyResources(this.cboIndex, "cboIndex");
			this.cboIndex.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboIndex.Buttons"))))});
			this.cboIndex.Name = "cboIndex";
			// 
			// treeListColumn1
			// 
			resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
			this.treeListColumn1.FieldName = "Sl.No.";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.AllowEdit = false;
			this.treeListColumn1.OptionsColumn.AllowMove = false;
			this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn2
			// 
			resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
			this.treeListColumn2.FieldName = "Column Title";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.AllowEdit = false;
			this.treeListColumn2.OptionsColumn.AllowMove = false;
			this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// xtlExcel
			// 
			resources.ApplyResources(this.xtlExcel, "xtlExcel");
			this.xtlExcel.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn1,
			this.treeListColumn2});
			this.xtlExcel.Name = "xtlExcel";
			this.xtlExcel.OptionsBehavior.Editable = false;
			this.xtlExcel.OptionsMenu.EnableColumnMenu = false;
			this.xtlExcel.OptionsMenu.EnableFooterMenu = false;
			this.xtlExcel.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlExcel.OptionsView.ShowRoot = false;
			// 
			// treeList1
			// 
			resources.ApplyResources(this.treeList1, "treeList1");
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsMenu.EnableColumnMenu = false;
			this.treeList1.OptionsMenu.EnableFooterMenu = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsView.ShowRoot = false;
			// 
			// frmImportFromExcel
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.treeList1);
			this.Controls.Add(this.xtlExcel);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCompare);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.xtlWrench);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportFromExcel";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmBulkImport_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlWrench)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlExcel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Sizes the two grids and reads MOM_DETAILS and the action type master. It then builds the
        /// fixed Wrench table of eight target fields that the user maps to sheet columns. Any
        /// failure jumps to the message at the end.
        /// </summary>
        private void frmBulkImport_Load(object sender, System.EventArgs e)
        {
            xtlWrench.Width = 391;
            xtlWrench.Height = 202;
            xtlWrench.Width = 391;
            xtlExcel.Height = 202;
            int iDataFillFlag = -1;
            int iFields = 0;
            string msg = "";

            string[] sSqlArray = new string[2];
            // Both queries go to oTools.GetData in one array. The results land as tables of
            // oDsDetails, and only Tables[0] is read below.
            sSqlArray[0] = "*,Select * From MOM_DETAILS ";
            sSqlArray[1] = "*,Select * From  MOM_ACTION_TYPE_MASTER";


            try
            {
                // Localization runs before any data is read, so the captions are set even when the
                // queries fail.
                oTools.Localize(this, Shared.Enumerators.FormID.MOM1);

                // GetData reports success as 1. Any other value skips straight to the message and
                // leaves the Wrench table unbuilt, so the mapping grid stays empty.
                iDataFillFlag = oTools.GetData(oTools.Native, sSqlArray, ref oDsDetails, ref msg);
                if (iDataFillFlag != 1)
                {
                    msg = oTools.GetMessage(MsgManager.GetMessage("M_5784"), 1200012, true);
                    goto lbl;
                }


            }

            catch (Exception objException)
            {
                try
                {
                    // Logging is wrapped in its own try so a failure while writing the log cannot
                    // escape the handler. The message is still shown below.
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                msg = objException.Message;
                goto lbl;
            }
            DataTable dtSchemaTable = oDsDetails.Tables[0];
            // ID is the tree key, SL_NO and COLUMN_TITLE are display-only, and LINK takes the
            // chosen sheet column number as text. An empty string means not yet mapped.
            DataTable dtWrench = new DataTable();
            dtWrench.Columns.Add(new DataColumn("ID", typeof(int)));
            dtWrench.Columns.Add(new DataColumn("SL_NO", typeof(int)));
            dtWrench.Columns.Add(new DataColumn("COLUMN_TITLE", typeof(string)));
            dtWrench.Columns.Add(new DataColumn("LINK", typeof(string)));
            oDsWrench.Tables.Add(dtWrench);
            oDsWrench.AcceptChanges();


            // The order of these eight rows is a contract. btnImport reads Nodes[0] through
            // Nodes[7] by position: item type, description, completion date, action type, remark,
            // header, action required, actionee. Reordering or inserting rows here changes which
            // sheet column feeds which database field.
            DataRow r1 = oDsWrench.Tables[0].NewRow();
            r1["ID"] = 1;
            r1["SL_NO"] = 1;
            r1["COLUMN_TITLE"] = "Item Type";
            r1["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r1);

            DataRow r2 = oDsWrench.Tables[0].NewRow();
            r2["ID"] = 2;
            r2["SL_NO"] = 2;
            r2["COLUMN_TITLE"] = "Item Description";
            r2["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r2);

            DataRow r3 = oDsWrench.Tables[0].NewRow();
            r3["ID"] = 3;
            r3["SL_NO"] = 3;
            r3["COLUMN_TITLE"] = "Date Of Completion";
            r3["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r3);


            DataRow r4 = oDsWrench.Tables[0].NewRow();
            r4["ID"] = 4;
            r4["SL_NO"] = 4;
            r4["COLUMN_TITLE"] = "Action Type";
            r4["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r4);

            DataRow r5 = oDsWrench.Tables[0].NewRow();
            r5["ID"] = 5;
            r5["SL_NO"] = 5;
            r5["COLUMN_TITLE"] = "Remark";
            r5["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r5);

            DataRow r6 = oDsWrench.Tables[0].NewRow();
            r6["ID"] = 6;
            r6["SL_NO"] = 6;
            r6["COLUMN_TITLE"] = "Item Header";
            r6["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r6);


            DataRow r7 = oDsWrench.Tables[0].NewRow();
            r7["ID"] = 7;
            r7["SL_NO"] = 7;
            r7["COLUMN_TITLE"] = "Action Required";
            r7["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r7);

            DataRow r8 = oDsWrench.Tables[0].NewRow();
            r8["ID"] = 8;
            r8["SL_NO"] = 8;
            r8["COLUMN_TITLE"] = "Actionee";
            r8["LINK"] = "";
            oDsWrench.Tables[0].Rows.Add(r8);


            // AcceptChanges marks the new rows Unchanged, so the table starts without pending
            // changes before it is bound.
            oDsWrench.AcceptChanges();

            oDsWrench.Tables[0].TableName = "Wrench";

            // Binding uses ID as the key. ShowRoot is off in the designer, so the rows appear as a
            // flat list.
            xtlWrench.KeyFieldName = "ID";
            xtlWrench.DataSource = oDsWrench.Tables["Wrench"];

            iFields = oDsDetails.Tables[0].Columns.Count;
            if (iDataFillFlag != 1)
            {
                msg = oTools.GetMessage(MsgManager.GetMessage("M_5784"), 1200013, true);
            }
        // Shared exit for the success and failure paths. A message box appears only when an
        // earlier step set msg.
        lbl:
            if (msg != "")
            {
                MessageBox.Show(msg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Closes the form. An exception raised while closing is only logged.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens frmSelectOrderType modally. A failure is logged, and its message is kept in msg
        /// but not shown.
        /// </summary>
        private void btnSearchOrderType_Click(object sender, System.EventArgs e)
        {
            string msg = "";
            try
            {
                frmSelectOrderType objfrmselectOrdertype = new frmSelectOrderType();
                objfrmselectOrdertype.ShowDialog();
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                msg = objException.Message;
            }
        }

        /// <summary>
        /// Lets the user choose the workbook and copies the chosen path into txtExcelFile. Nothing
        /// is read from the file until btnLoadFile is pressed.
        /// </summary>
        private void btnOpenExcel_Click(object sender, System.EventArgs e)
        {
            string msg = "";
            try
            {

                dlgOpenExcelFile.DefaultExt = "xls";
                // The filter allows only .xls files, the workbook format that the Jet provider
                // with Excel 8.0 opens in btnLoadFile.
                dlgOpenExcelFile.Filter = "Excel Files (*.xls)|*.xls";
                dlgOpenExcelFile.ShowDialog();

                txtExcelFile.Text = dlgOpenExcelFile.FileName.ToString();


            }
            catch (Exception objException)
            {
                msg = objException.Message;
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
            }
            if (msg.Trim() != "")
            {
                MessageBox.Show(msg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Reads Sheet1 of the chosen workbook into oDsExcel and drops blank rows. It turns the
        /// first remaining row into column names and shows the data in treeList1. It then lists the
        /// sheet columns by number in xtlExcel and fills cboIndex with those numbers, which enables
        /// LINK editing in the mapping grid.
        /// </summary>
        private void btnLoadFile_Click(object sender, System.EventArgs e)
        {
            int iIndex = 0;
            int iFields = 0;
         
            string msg = "";
            string sFullPath = "";
            string sPhyFilePath = "";
            string sPath = "";
            OleDbDataAdapter da;
            OleDbConnection conn;

            try
            {


                // An empty path shows a message, focuses the text box and skips the read entirely.
                if (txtExcelFile.Text.Trim() == "")
                {
                    msg = oTools.GetMessage(MsgManager.GetMessage("M_6823"), 1200014, true);
                    txtExcelFile.Focus();
                    goto lbl1;

                }
                else
                {

                    sFullPath = txtExcelFile.Text.Trim();
                }

            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                msg = objException.Message;

            }
            try
            {
                // HDR=NO makes the header line come back as an ordinary first data row, which the
                // code turns into names below. IMEX=1 asks the driver to read mixed-type columns
                // as text.
                sPath = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txtExcelFile.Text.Trim() + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\"";

                conn = new OleDbConnection(sPath);
                // Only a sheet named Sheet1 is read. Any other workbook layout makes Fill throw,
                // which ends in the catch and shows the provider's message.
                da = new OleDbDataAdapter("select * from [Sheet1$]", conn);
                oDsExcel = new DataSet();
                da.Fill(oDsExcel, "Items");
                // A sheet with no rows leaves the grids and the mapping as they were and shows no
                // message.
                if (oDsExcel.Tables["Items"].Rows.Count > 0)
                {
                    bool bEmpty = true;
                    DataRow drempty = null;
                    // A row counts as blank when every cell is DBNull or whitespace. Fill leaves
                    // rows Unchanged, so Delete only marks them, which keeps the foreach valid.
                    // The AcceptChanges below removes them.
                    foreach (DataRow dtr in oDsExcel.Tables["Items"].Rows)
                    {
                        bEmpty = true;
                        drempty = dtr;
                        foreach (DataColumn dtc in oDsExcel.Tables["Items"].Columns)
                        {
                            if (dtr[dtc] != DBNull.Value && dtr[dtc].ToString().Trim() != "")
                            {
                                bEmpty = false;
                                break;
                            }

                        }
                        if (bEmpty)
                        {
                            drempty.Delete();
                        }
                    }

                    int index = 0;
                    DataRow dr = null;
                    // Each cell of the first row becomes both the name and the caption of its
                    // column. Two equal header texts make the rename throw, so the load ends in
                    // the catch with that message.
                    dr = oDsExcel.Tables["Items"].Rows[0];
                    foreach (DataColumn dtc in oDsExcel.Tables["Items"].Columns)
                    {
                        dtc.ColumnName = dr[index].ToString().Trim();
                        dtc.Caption = dr[index++].ToString().Trim();

                    }
                    // The header row is marked deleted like the blank rows. The AcceptChanges that
                    // follows removes all of them together, so the data rows renumber from 0.
                    dr.Delete();
                    oDsExcel.AcceptChanges();
                    // SL_NO and ERR are appended after the sheet columns. Sheet column k therefore
                    // keeps index k-1, and the last two indexes are never offered as link targets.
                    oDsExcel.Tables["Items"].Columns.Add(new DataColumn("SL_NO", typeof(int)));

                    DataColumn dcErr;
                    oDsExcel.Tables["Items"].Columns.Add(dcErr = new DataColumn("ERR", typeof(int)));                    
                    dcErr.DefaultValue = 0;

                    // SL_NO is the 1-based row position after the blank and header rows are gone.
                    // The first data row gets 1.
                    foreach (DataRow dtr in oDsExcel.Tables["Items"].Rows)
                    {
                        dtr["SL_NO"] = (oDsExcel.Tables["Items"].Rows.IndexOf(dtr) + 1);
                    }
                    string KeyField = "SL_No";
                    oDsExcel.AcceptChanges();

                    // Clearing both nodes and columns before rebinding lets columns be generated
                    // again from the new sheet's fields.
                    treeList1.Nodes.Clear();
                    treeList1.Columns.Clear();

                    treeList1.KeyFieldName = KeyField;
                    treeList1.DataSource = oDsExcel.Tables["Items"];

                    // SL_NO and ERR are hidden so that only the sheet's own columns show.
                    treeList1.Columns["SL_NO"].VisibleIndex = -1;
                    treeList1.Columns["ERR"].VisibleIndex = -1;

                    foreach (TreeListColumn dtcDyn in this.treeList1.Columns)
                    {
                        dtcDyn.OptionsColumn.AllowMove = false;
                        dtcDyn.OptionsColumn.AllowMoveToCustomizationForm = false;
                    }


                    iFields = oDsExcel.Tables[0].Columns.Count;

                    object oSlno = null;

                    xtlExcel.Nodes.Clear();

                    cboIndex.Items.Clear();

                    // The last two columns are skipped. For a 5-column sheet iFields is 7, so
                    // indexes 0..4 give entries 1..5, each shown with its header caption. The same
                    // numbers become the combo items.
                    for (iIndex = 0; iIndex < iFields - 2; iIndex++)
                    {
                        oSlno = iIndex + 1;
                        cboIndex.Items.Add(oSlno);
                        sFullPath = oDsExcel.Tables[0].Columns[iIndex].Caption.ToString();
                        xtlExcel.AppendNode(new object[] { iIndex + 1, sFullPath }, null);
                    }
                    // LINK turns editable only here, after arLinkValues exists. The edit handler
                    // can therefore count on it being non-null.
                    arLinkValues = new Hashtable();
                    if (!xtlWrench.Columns["LINK"].OptionsColumn.AllowEdit)
                    {
                        xtlWrench.Columns["LINK"].OptionsColumn.AllowEdit = true;
                    }

                }
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                msg = objException.Message;
            }
        lbl1:
            if (msg != "")
            {
                MessageBox.Show(msg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
      
        /// <summary>
        /// Fills roListOfDuplicates with one entry for each value that occurs more than once,
        /// compared trimmed and case-insensitively. It always returns true, and rsErr is never
        /// written. Example: [B, A, B] sorts to [A, B, B]. A is taken and compared with B, which
        /// differs. B is then taken and matches the next B, so B is recorded once and that run is
        /// skipped. An empty list gives an empty result.
        /// </summary>
        private bool FindDuplicates(System.Collections.ArrayList oListToBeChecked, ref System.Collections.ArrayList roListOfDuplicates, ref string rsErr)
        {

            bool blSingle;
            int i;
            object oToBeFound = null;
            // The caller's list is sorted in place, so equal values become neighbours. The single
            // forward pass below depends on that order.
            oListToBeChecked.Sort();
            roListOfDuplicates = new ArrayList();
            if (oListToBeChecked.Count > 0)
            {
                i = 0;
                blSingle = true;
                while (i < oListToBeChecked.Count)
                {
                    if (blSingle)
                    {
                        blSingle = false;
                        oToBeFound = oListToBeChecked[i];
                        i++;
                    }
                    else
                    {
                        if ((oToBeFound.ToString().Trim()).ToUpper() == (oListToBeChecked[i].ToString().Trim()).ToUpper())
                        {
                            roListOfDuplicates.Add(oToBeFound);
                            // Skips the rest of a run of equal values, so three copies of a name
                            // still produce a single entry.
                            while (i < oListToBeChecked.Count)
                            {
                                if ((oToBeFound.ToString().Trim()).ToUpper() == (oListToBeChecked[i].ToString().Trim()).ToUpper()) i++; else break;
                            }

                        }
                        // On a mismatch i is not advanced. The element that differed becomes the
                        // next candidate on the following pass.
                        blSingle = true;
                    }

                }

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Turns the mapped sheet rows into database inserts. It reads the record's CREATED_ON and
        /// the next ITEM_ID, converts each LINK to a zero-based column index, loads the login
        /// names, and validates each row by its item type while queuing SQL. The queued statements
        /// run only after every row passes. Each stop path jumps to lbl, where any error text in
        /// sErr is shown.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {

            int iLinkIndexItemType = 0;
            int iLinkIndexItemDesc = 0;
            int iLinkDateComp = 0;
            int iLinkActionType = 0;
            int iLinkRemarks = -1;
            int iLinkItemHeader = 0;
            int iLinkActReq = 0;
            int iItemId = 0;

            int iLinkActListText = 0;
            int iRet = 0;
            int iActionee = 0;
            

            string sItemType = "";
            string sItemDesc = "";
            string sDateComp = "";
            string sActionType = "";
            string sRemark = "";
            string sItemHeader = "";
            string sActionRe = "";
            string sActionee =  "";


            string sErr = "";
            string[] sSql;
            string[] sMomId = new string[1];
            string[] sSql1 = new string[1];
            string[] sSql2 = new string[1];
            string[] sSql3 = new string[1];

            string[] sAllactioneenames;
            ArrayList arsSql = new ArrayList();
            DateTime dtCreated_date;

            System.Data.DataSet oDsCreatedOn = null;
            System.Data.DataSet oDsId = null;
            System.Data.DataSet oDsDescripn = null;
            System.Data.DataSet oDsActNames = null;
            ArrayList arActionName = new ArrayList();


            // CREATED_ON is the lower bound for each completion date checked below. A missing
            // record, a failed query or an empty value ends the import before anything is read
            // from the sheet.
            sSql2[0] = "*,Select CREATED_ON  From MOM_MASTER Where MOM_ID = " + iMOMID;

            try
            {
                iRet = oTools.GetData(oTools.Native, sSql2, ref oDsCreatedOn, ref sErr);

                if (iRet != 1)
                {
                    goto lbl;
                }
                if (oDsCreatedOn.Tables[0] == null)
                {
                    goto lbl;
                }
                if (oDsCreatedOn.Tables[0].Rows.Count == 0)
                {
                    goto lbl;
                }
                if (oDsCreatedOn.Tables[0].Rows[0]["CREATED_ON"].ToString().Trim() == "")
                {
                    goto lbl;
                }

                dtCreated_date = Convert.ToDateTime(oDsCreatedOn.Tables[0].Rows[0]["CREATED_ON"].ToString());


            }
            catch (Exception objException)
            {

                sErr = objException.Message;
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                goto lbl;


            }

            /*---------------------------------itemId generation----------------------------------*/


            try
            {
                // The new ids continue from the highest ITEM_ID in MOM_DETAILS across all records.
                // For example, a maximum of 41 gives 42 for the first imported row.
                iRet = GetItemId(ref oDsId, ref sErr);
                if (iRet != 1)
                {
                    goto lbl;
                }

                // An empty value starts the numbering at 1. The query already turns an empty table
                // into 0, which also gives 1.
                if (Convert.ToString(oDsId.Tables[0].Rows[0]["ITEM_ID"]) != "")
                {
                    iItemId = Convert.ToInt32(oDsId.Tables[0].Rows[0]["ITEM_ID"]);
                    iItemId = iItemId + 1;
                }

                else
                {
                    iItemId = 1;
                }
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = objException.Message;
                goto lbl;
            }

            // Each LINK holds the 1-based number picked from cboIndex. Subtracting 1 gives the
            // zero-based column in oDsExcel, so a LINK of 3 reads column index 2. An empty LINK
            // for a required field shows its own message and stops.
            if (xtlWrench.Nodes[0]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkIndexItemType = Convert.ToInt32(xtlWrench.Nodes[0]["LINK"]);
                    iLinkIndexItemType = iLinkIndexItemType - 1;
                }
                catch (Exception objException)
                {
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = objException.Message;
                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3317"), 1200015, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }

            if (xtlWrench.Nodes[1]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkIndexItemDesc = Convert.ToInt32(xtlWrench.Nodes[1]["LINK"]);
                    iLinkIndexItemDesc = iLinkIndexItemDesc - 1;
                }
                catch (Exception objException)
                {
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = objException.Message;
                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3315"), 1200016, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }

            if (xtlWrench.Nodes[2]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkDateComp = Convert.ToInt32(xtlWrench.Nodes[2]["LINK"]);
                    iLinkDateComp = iLinkDateComp - 1;
                }
                catch (Exception objException)
                {
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = objException.Message;
                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3314"), 1200017, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }


            if (xtlWrench.Nodes[3]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkActionType = Convert.ToInt32(xtlWrench.Nodes[3]["LINK"]);
                    iLinkActionType = iLinkActionType - 1;
                }
                catch (Exception objException)
                {
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = objException.Message;
                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3312"), 1200018, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }


            // There is no else branch here. An unmapped Remark keeps index -1, so no sheet column
            // is read for it and every remark is empty.
            if (xtlWrench.Nodes[4]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkRemarks = Convert.ToInt32(xtlWrench.Nodes[4]["LINK"]);
                    iLinkRemarks = iLinkRemarks - 1;


                }
                catch (Exception objException)
                {
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    sErr = objException.Message;
                }
            }

            if (xtlWrench.Nodes[5]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkItemHeader = Convert.ToInt32(xtlWrench.Nodes[5]["LINK"]);
                    iLinkItemHeader = iLinkItemHeader - 1;
                }
                catch (Exception objException)
                {
                    sErr = objException.Message;
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3316"), 1200019, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }




            if (xtlWrench.Nodes[6]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkActReq = Convert.ToInt32(xtlWrench.Nodes[6]["LINK"]);
                    iLinkActReq = iLinkActReq - 1;
                }
                catch (Exception objException)
                {
                    sErr = objException.Message;
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    goto lbl;

                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3311"), 1200020, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }

            if (xtlWrench.Nodes[7]["LINK"].ToString() != "")
            {
                try
                {
                    iLinkActListText = Convert.ToInt32(xtlWrench.Nodes[7]["LINK"]);
                    iLinkActListText = iLinkActListText - 1;
                }
                catch (Exception objException)
                {
                    sErr = objException.Message;
                    sErr = oTools.GetMessage("M_1817", 1200021, true);
                    try
                    {
                        oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                    }
                    catch { }
                    goto lbl;

                }
            }
            else
            {
                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3313"), 1200022, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                goto lbl;
            }

            // Every login name in USER_MSTR is loaded once, so each actionee in the sheet can be
            // checked against it without another query per row.
            sSql1[0] = "*,Select LOGIN_NAME From USER_MSTR\t";

            try
            {
                iRet = oTools.GetData(oTools.Native, sSql1, ref oDsActNames, ref sErr);

                if (iRet != 1)
                {
                    goto lbl;
                }
                if (oDsActNames == null)
                {
                    goto lbl;
                }
                if (oDsActNames.Tables[0] == null)
                {
                    goto lbl;
                }
                if (oDsActNames.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drName in oDsActNames.Tables[0].Rows)
                    {
                        if (drName["LOGIN_NAME"].ToString() != "")
                        {
                            // Names are stored upper-cased and empty ones are skipped. Actionee
                            // text is upper-cased before comparing, so the match ignores case.
                            arActionName.Add(drName["LOGIN_NAME"].ToString().ToUpper());
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                sErr = objException.Message;
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
            }

            /*------------------------------------------------------------*/
            try
            {


                // Rows are checked in sheet order, and each valid row only appends SQL to arsSql.
                // Any failed check jumps to lbl past ExecuteSQL, so one bad row means no row of
                // the sheet is inserted.
                for (int index = 0; index < oDsExcel.Tables[0].Rows.Count; index++)
                {
                    int iIndex = 0;
                    // The item type is compared trimmed and upper-cased here. Action items get
                    // ITEM_TYPE 1 and need a description, a completion date, an action type, a
                    // header, an action required and at least one actionee. The remark is
                    // optional.
                    if (oDsExcel.Tables[0].Rows[index][iLinkIndexItemType].ToString().Trim().ToUpper() == "ACTION ITEM")
                    {
                        iActionee = 1;
                        if (oDsExcel.Tables[0].Rows[index][iLinkIndexItemDesc].ToString().Trim() != "")
                        {
                            sItemDesc = oDsExcel.Tables[0].Rows[index][iLinkIndexItemDesc].ToString();
                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_707"), 1200023, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }
                        if (oDsExcel.Tables[0].Rows[index][iLinkDateComp].ToString().Trim() != "")
                        {
                            try
                            {

                                sDateComp = oDsExcel.Tables[0].Rows[index][iLinkDateComp].ToString();
                                // DateTime.Parse uses the current culture. Text it cannot parse
                                // lands in the catch below, which shows a message with the row
                                // index and stops.
                                DateTime dtDatevalid = DateTime.Parse(sDateComp);

                                // A completion date earlier than CREATED_ON is rejected, for
                                // example one day before the record was created. Equal or later
                                // dates pass. The row shown is index + 1.
                                if (dtDatevalid < dtCreated_date)
                                {
                                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_598"), 1200024, true) + (index + 1), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    sErr = oTools.GetMessage("M_672", 1200025, true);
                                    goto lbl;


                                }
                            }
                            catch (Exception objException)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_672"), 1200026, true) + index.ToString(), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                sErr = objException.Message;
                                try
                                {
                                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                                }
                                catch { }
                                goto lbl;
                            }
                        }
                        else
                        {
                            MessageBox.Show(  oTools.GetMessage(MsgManager.GetMessage("M_599"), 1200028, true ) + (Convert.ToInt32(index) + 1), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }

                        if (oDsExcel.Tables[0].Rows[index][iLinkActionType].ToString().Trim() != "")
                        {
                            // The action type is matched against DESCR, with apostrophes doubled
                            // so the quoted literal stays intact. The ACTION_TYPE_ID found is what
                            // gets stored. A description with no match stops the import.
                            sSql3[0] = "*,Select ACTION_TYPE_ID From MOM_ACTION_TYPE_MASTER Where DESCR =  N'" + oDsExcel.Tables[0].Rows[index][iLinkActionType].ToString().Replace("'", "''") + "'";
                            try
                            {
                                iRet = oTools.GetData(oTools.Native, sSql3, ref oDsDescripn, ref sErr);
                                if (iRet != 1)
                                {
                                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_5788"), 1200030, true);
                                    goto lbl;
                                }
                                if (oDsDescripn.Tables[0].Rows.Count > 0)
                                {
                                    sActionType = oDsDescripn.Tables[0].Rows[0]["ACTION_TYPE_ID"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show(oTools.GetMessage("Invalid action type , Enter correct action type", 1200031, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    goto lbl;
                                }

                            }
                            catch (Exception objexception)
                            {
                                try
                                {
                                    oTools.ErrorLog(objexception.ToString(), objexception.Message, "", this.Name, "MOM");
                                }
                                catch { }
                                sErr = objexception.Message;
                                goto lbl;
                            }

                        }
                        else
                        {
                            MessageBox.Show( oTools.GetMessage(MsgManager.GetMessage("M_104"), 1200032, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }

                        // The index check matters because an unmapped Remark leaves iLinkRemarks
                        // at -1, and indexing a row with -1 would throw.
                        if (iLinkRemarks >= 0 && oDsExcel.Tables[0].Rows[index][iLinkRemarks].ToString().Trim() != "")
                        {
                            sRemark = oDsExcel.Tables[0].Rows[index][iLinkRemarks].ToString();
                        }
                        else
                        {
                            sRemark = "";
                        }

                        if (oDsExcel.Tables[0].Rows[index][iLinkItemHeader].ToString().Trim() != "")
                        {
                            sItemHeader = oDsExcel.Tables[0].Rows[index][iLinkItemHeader].ToString();
                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1817"), 1200033, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }
                        if (oDsExcel.Tables[0].Rows[index][iLinkActReq].ToString().Trim() != "")
                        {
                            sActionRe = oDsExcel.Tables[0].Rows[index][iLinkActReq].ToString();
                        }
                        else
                        {
                            MessageBox.Show( oTools.GetMessage(MsgManager.GetMessage("M_102"), 1200034, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }

                        // The description, remark, header and action-required text are stored as
                        // read. The completion date is stored as the sheet text, not the parsed
                        // DateTime. Every text value has its apostrophes doubled inside an N''
                        // literal.
                        sSql3[0] = "Insert into MOM_DETAILS(MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,COMP_DATE,ACTION_TYPE_ID,REMARKS,ITEM_HEADER,ACT_REQ ) Values ( " + iMOMID + "," + iItemId + "," + iActionee + ", N'" + sItemDesc.Replace("'", "''") + "', N'" + sDateComp.Replace("'", "''") + "', N'" + sActionType.Replace("'", "''") + "', N'" + sRemark.Replace("'", "''") + "', N'" + sItemHeader.Replace("'", "''") + "', N'" + sActionRe.Replace("'", "''") + "' )";
                        arsSql.Add(sSql3[0]);

                        // An action item with an empty actionee cell is rejected with the M_25
                        // message.
                        if (oDsExcel.Tables[0].Rows[index][iLinkActListText].ToString().ToUpper().Trim() != "")
                        {
                        
                            // The login list is copied into an array so the loops below can index
                            // it.
                            sAllactioneenames = new string [arActionName.Count];
                            arActionName.CopyTo(sAllactioneenames);
                            int flag = 0;
                            ArrayList arrlst = new ArrayList();
                            ArrayList arrlst1 = null;
                            // Actionees are split on commas after trimming the whole cell and
                            // upper-casing it. Spaces around each name are removed, so "A, B"
                            // gives "A" and "B".
                            string[] splitactionee = Array.ConvertAll(oDsExcel.Tables[0].Rows[index][iLinkActListText].ToString().Trim().ToUpper().Split(','), s => s.Trim());
                            foreach (string act in splitactionee)
                            {
                                arrlst.Add(act);

                            }
                            FindDuplicates(arrlst, ref arrlst1, ref sErr);
                            if (arrlst1.Count > 0)
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3592"), 1200035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                goto lbl;
                            }
                            if (splitactionee.Length != 0)
                            {
                                // With several names, each one must match a login. The first name
                                // that matches none shows its text and stops the import. flag is
                                // reset after each name.
                                if (splitactionee.Length > 1)
                                {
                                    for (iIndex = 0; iIndex < splitactionee.Length; iIndex++)
                                    {
                                        for (int j = 0; j < sAllactioneenames.Length; j++)
                                        {

                                            if (splitactionee[iIndex].ToUpper() == sAllactioneenames[j].ToUpper())
                                            {
                                                // Each actionee gets its own row with STATUS 0 under
                                                // the same ITEM_ID. It is queued after the
                                                // MOM_DETAILS insert for that item, so the detail
                                                // row comes first in the batch.
                                                sActionee = "Insert into MOM_AI_ACTIONEE ( MOM_ID,ITEM_ID,ACTIONEE,STATUS ) Values ( " + iMOMID + "," + iItemId + ",  N'" + splitactionee[iIndex].ToString().Replace("'", "''") + "' , " + 0 + ")";
                                                arsSql.Add(sActionee);
                                                flag = 1;
                                                break;
                                            }
                                        }
                                        if (flag == 0)
                                        {
                                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3764"), 1200036, true) + splitactionee[iIndex], oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            goto lbl;

                                        }
                                        flag = 0;

                                    }

                                }
                                else
                                {

                                    // A single name takes this branch. iIndex is still 0 here, so
                                    // it reads the only entry. The login names are already
                                    // upper-case, so a plain comparison is enough.
                                    string sactName = splitactionee[iIndex].ToUpper();
                                    iIndex = 0;
                                    for (; iIndex < sAllactioneenames.Length; iIndex++)
                                    {
                                        if (sactName == sAllactioneenames[iIndex])
                                        {
                                            sActionee = "Insert into MOM_AI_ACTIONEE ( MOM_ID,ITEM_ID,ACTIONEE,STATUS ) Values ( " + iMOMID + "," + iItemId + ",  N'" + splitactionee[0].ToString().Replace("'", "''") + "' , " + 0 + ")";
                                            arsSql.Add(sActionee);
                                            flag = 1;
                                            break;
                                        }


                                    }
                                    if (flag == 0)
                                    {
                                        MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3763"), 1200037, true) + sactName, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        goto lbl;

                                    }

                                }



                            }
                            else
                            {
                                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_25"), 1200038, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                goto lbl;
                            }


                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_25"), 1200039, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }
                        iItemId = iItemId + 1;
                    }
                    else if (oDsExcel.Tables[0].Rows[index][iLinkIndexItemType].ToString().ToUpper() == "INFORMATION")
                    {
                        iActionee = 0;
                        if (oDsExcel.Tables[0].Rows[index][iLinkDateComp].ToString().Trim() != "")
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3702"), 1200040, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); //Date of completion is not empty
                            goto lbl;
                        }
                        // As in the action branch, the remark cell is read only when Remark is
                        // mapped.
                        if (iLinkRemarks >= 0 && oDsExcel.Tables[0].Rows[index][iLinkRemarks].ToString().Trim() != "")
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_3128"), 1200041, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }
                        if (oDsExcel.Tables[0].Rows[index][iLinkActReq].ToString().Trim() != "")
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_101"), 1200042, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto lbl;
                        }
                        if (oDsExcel.Tables[0].Rows[index][iLinkActListText].ToString().Trim() != "")
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_107"), 1200043, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);  // Actionee is not empty at row
                            xtlExcel.Nodes[index].Selected = true;
                            goto lbl;
                        }
                        if (oDsExcel.Tables[0].Rows[index][iLinkIndexItemDesc].ToString().Trim() != "")
                        {
                            sItemDesc = oDsExcel.Tables[0].Rows[index][iLinkIndexItemDesc].ToString();
                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_708"), 1200044, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);   // empty item des
                            goto lbl;
                        }

                        if (oDsExcel.Tables[0].Rows[index][iLinkItemHeader].ToString().Trim() != "")
                        {
                            sItemHeader = oDsExcel.Tables[0].Rows[index][iLinkItemHeader].ToString().Trim();
                        }
                        else
                        {
                            MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1818"), 1200045, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);  // empty item header
                            goto lbl;
                        }

                        // Only the description and header are written for information rows. The
                        // action columns are left out of the INSERT.
                        sSql3[0] = "Insert into MOM_DETAILS(MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,ITEM_HEADER ) Values ( " + iMOMID + "," + iItemId + "," + iActionee + ", N'" + sItemDesc.Replace("'", "''") + "', N'" + sItemHeader.Replace("'", "''") + "')";
                        arsSql.Add(sSql3[0]);
                    }
                    else
                    {
                        // A type other than the two accepted values stops the whole import.
                        MessageBox.Show(oTools.GetMessage("Invalid item type , please specify a valid item type at row  ", 1200046, true) + index, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        goto lbl;
                    }

                    iItemId = iItemId + 1;
                }
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = objException.Message;
                goto lbl;
            }

            // The queued statements keep their order, details before their actionees, and go to
            // ExecuteSQL as one array.
            sSql = new string[arsSql.Count];
            arsSql.CopyTo(sSql);
            try
            {
                iRet = oTools.ExecuteSQL(oTools.Native, sSql, ref sMomId, ref sErr);
                if (iRet != 1)
                {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_5773"), 1200047, true);
                    goto lbl;
                }
                // ExecuteSQL can return 1 and still report "0" in its first output slot. That case
                // is treated as a failure with its own message.
                if (sMomId[0] == "0")
                {
                    sErr = oTools.GetMessage(MsgManager.GetMessage("M_6509"), 1200048, true);
                    goto lbl;
                }
                iItemId = iItemId + 1;

                MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_661"), 1200049, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Listeners get the record id after a successful import. The null check skips
                // raising when nothing is subscribed.
                if (FillGrid != null)
                {
                    FillGridEventArgs FillGridEventArgs = new FillGridEventArgs(iMOMID);
                    FillGrid(this, FillGridEventArgs);
                }
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                sErr = objException.Message;

            }

        // Shared exit. Paths that already showed their own message box usually leave sErr empty,
        // so nothing more is shown.
        lbl:
            if (sErr != "")
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }




        }
        /// <summary>
        /// Returns 1 when the query succeeds and -1 otherwise. On success roDs holds one row whose
        /// ITEM_ID is the highest ITEM_ID in MOM_DETAILS, or 0 when the table is empty.
        /// </summary>
        public int GetItemId(ref System.Data.DataSet roDs, ref string rsErr)
        {


            int iRet = -1;

            string[] sSql = new string[1];
            string[] sValues = new string[1];

            // The maximum is taken over the whole table, not per MOM_ID, so item ids stay distinct
            // across records.
            sSql[0] = "*, Select isnull(Max(ITEM_ID),0) ITEM_ID from MOM_DETAILS ";
            try
            {
                iRet = oTools.GetData(oTools.Native, sSql, ref roDs, ref rsErr);
                if (iRet != 1)
                {
                    goto lbl;
                }

            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                rsErr = objException.Message;
                goto lbl;
            }
            iRet = 1;
        lbl:
            return iRet;
        }



        /// <summary>
        /// Builds one SELECT per table from matching field lists and optional WHERE texts, and runs
        /// them together into roDs. For fields {CODE, DESCR}, table ACTION_TYPE_MSTR and no
        /// constraints it builds "*,SELECT CODE,DESCR FROM ACTION_TYPE_MSTR". It returns true when
        /// GetData gives a positive result.
        /// </summary>
        private bool SelectGeneric(string[][] vsFieldNames, string[] vsTableNames, string[] vsConstraints, ref System.Data.DataSet roDs, ref string rsErr)
        {
            roDs = null;
            rsErr = oTools.GetMessage("MOM", 1200051, true);
            int iRet;


            try
            {
                // Missing tables or fields, or a count mismatch between the two arrays, return
                // false at once with a message and never query.
                if (vsTableNames == null || vsTableNames.Length == 0 || vsFieldNames == null)
                {
                    rsErr = oTools.GetMessage(MsgManager.GetMessage("M_6284"), 1200052, true); // No table/fieldnames supported
                    return false;
                }
                if (vsFieldNames.Length != vsTableNames.Length)
                {
                    rsErr = oTools.GetMessage(MsgManager.GetMessage("M_6336"), 1200053, true);  // No of tablenames/fieldnames passed is not equal.
                    return false;
                }
                // A status text and the wait cursor are shown during the query. Both are reset
                // after the try, on success and on failure.
                oTools.Msg("Collecting data...");
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                int i;
                string[] sSqlArray = new string[vsFieldNames.Length];
                for (i = 0; i < vsFieldNames.Length; i++)
                {
                    sSqlArray[i] = "*,SELECT ";
                    foreach (string sFieldNames in vsFieldNames[i])
                    {
                        sSqlArray[i] += sFieldNames + ",";
                    }
                    // Removes the comma left after the last field.
                    if (sSqlArray[i].Substring(sSqlArray[i].Length - 1) == ",") sSqlArray[i] = sSqlArray[i].Substring(0, sSqlArray[i].Length - 1);
                    sSqlArray[i] += " FROM " + vsTableNames[i];
                    // Constraints may be null or shorter than the table list. Tables without one,
                    // or with a blank one, get no WHERE clause.
                    if (vsConstraints != null)
                    {
                        if (vsConstraints.Length > i)
                        {
                            if (vsConstraints[i].Trim() != "") sSqlArray[i] += " WHERE " + vsConstraints[i].Trim();
                        }
                    }
                }
                iRet = oTools.GetData(oTools.Native, sSqlArray, ref roDs, ref rsErr);
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
                rsErr = rsErr + "\n\nError:" + objException.Message;
                iRet = -1;
            }
            oTools.Msg();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return (iRet > 0 ? true : false);
        }
        /// <summary>
        /// Reads CODE and DESCR from ACTION_TYPE_MSTR into oDsMasters once and renames that table
        /// after its source. A failure shows the message with the error text and returns false.
        /// </summary>
        private bool FillMasterClones()
        {
            bool blnOK;
            string rsErr = "";
            string[][] FieldNames = null;
            string[] TableNames = null;

            // Once oDsMasters is filled, later calls return true without querying again.
            if (oDsMasters != null) return true;
            FieldNames = new string[][] { new string[] { "CODE", "DESCR" } };
            TableNames = new string[] { "ACTION_TYPE_MSTR" };



            blnOK = SelectGeneric(FieldNames, TableNames, null, ref oDsMasters, ref rsErr);
            if (!blnOK) MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1947") + rsErr, 1200054, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {

                oDsMasters.Tables[0].TableName = "ACTION_TYPE_MSTR";

            }
            return blnOK;
        }

        /// <summary>
        /// Closes the form in the same way as btnClose.
        /// </summary>
        private void btnCompare_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }
            }
        }

        /// <summary>
        /// Keeps every target field linked to a different sheet column. A newly picked number is
        /// recorded in arLinkValues. Picking a number already taken asks whether to move it. On
        /// Yes, the other row holding that number is cleared and the number is written to the row
        /// being edited. On No, the handler returns.
        /// </summary>
        private void xtlWrench_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {


                // The first choice after a load is recorded without any check.
                if (arLinkValues.Count == 0)
                {
                    arLinkValues.Add(e.Value, e.Value);
                }
                else
                {
                    if (arLinkValues.Contains(e.Value))
                    {
                        if (MessageBox.Show(oTools.GetMessage("Link already selected,Do you want to replace the selection?", 1200055, true), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {

                            // The first selected node is taken as the row being edited, and its Id
                            // marks it so the loop below does not clear it.
                            TreeListNode oNode = xtlWrench.Selection[0];
                            int iOldNodeId = oNode.Id;

                            arLinkValues.Remove(e.Value);

                            foreach (TreeListNode wNode in xtlWrench.Nodes)
                            {
                                if (wNode.Id != iOldNodeId)
                                {
                                    if (wNode["LINK"].ToString().Trim() != "")
                                    {
                                        // The LINK text is converted and compared with the unboxed
                                        // combo value, so "3" matches 3.
                                        if (Convert.ToInt32(wNode["LINK"]) == (int)e.Value)
                                        {
                                            // The node Id is used directly as the row position in
                                            // the Wrench table. This holds only while the tree
                                            // nodes and the table rows stay in the same order.
                                            oDsWrench.Tables[0].Rows[wNode.Id]["LINK"] = "";
                                            oDsWrench.Tables[0].Rows[iOldNodeId]["LINK"] = e.Value;
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        arLinkValues.Add(e.Value, e.Value);
                    }



                }
            }
            catch (Exception objException)
            {
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "", this.Name, "MOM");
                }
                catch { }

            }
        }

        /// <summary>
        /// Carries the minutes record id to FillGrid subscribers.
        /// </summary>
        public class FillGridEventArgs : System.EventArgs
        {
            private int iMomId = 0;

            public FillGridEventArgs(int viMomId)
            {
                iMomId = viMomId;
            }
        }
        public delegate void FillGridEventHandler(object sender, FillGridEventArgs Fe);

        /// <summary>
        /// Raised only after ExecuteSQL succeeds in btnImport, with the id of the record that was
        /// filled.
        /// </summary>
        public event FillGridEventHandler FillGrid;

    }
}
