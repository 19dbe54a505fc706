/*
 * Lets a board's convenor copy still-open points (STATUS 0) from an earlier set of minutes into
 * the present minutes. On load it finds the highest earlier MOM_ID for the same object and board
 * with STATUS 1. It reads that meeting's open detail rows into one DataTable, adds selection and
 * type columns, and binds the tree list to it. The three option buttons switch the tree between
 * the whole table and DataViews filtered on that same table. Import queues one insert per ticked
 * point and a status update on its source row, runs them as one batch, then copies actionees for
 * action items. It then drops the imported rows locally and raises FillGrid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using Shared;
using WMsg;
using DevExpress.XtraGrid.Columns;
using System.Globalization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;


namespace MOM
{
	public class frmImportFromPreviousMOM : System.Windows.Forms.Form
	{

		#region "Var Declaration"
		private Button bntImport;
		private Button bntClose;
		private GroupBox groupBox2;
		private Label label1;
		private RadioButton optActionItems;
		private RadioButton optInformation;
		private TreeList xtlOpenItems;
		private TreeListColumn clmSelect;
		private TreeListColumn clmItemNo;
		private TreeListColumn clmRemarks;
		private TreeListColumn clmDateOfCompletion;
		private TreeListColumn clmMOMNumber;
		//Create The VAriables
		private Shared.Tools oTools;
		/// <summary>
		/// Object whose minutes are searched; set by the parameterised constructor and read by
		/// GetPreviousMOM's query.
		/// </summary>
		private int iObjectID;
		/// <summary>
		/// ITEM_TYPE value that the action-item view filters on; the import code treats 1 as an
		/// action item and 0 as information.
		/// </summary>
		int iItemType = 1;
		/// <summary>
		/// Set in Load to the same ID as iPreviousMomId and passed on through FillGridEventArgs
		/// after each successful import.
		/// </summary>
		int iCurrentMomId = 0;
		/// <summary>
		/// Previous minutes found in Load; selects the source rows and is written into
		/// OTHER_MOM_REF of every copied point. It stays 0 when no earlier minutes exist.
		/// </summary>
		int iPreviousMomId = 0;
		/// <summary>
		/// Target minutes for every insert, and the exclusive upper bound when GetPreviousMOM looks
		/// for earlier minutes.
		/// </summary>
		private int iPresentMOM = 0;
		/// <summary>
		/// Replaced in Load by table 0 of oDsOPenPoints, so the views, the whole-table binding and
		/// the deletes after import all act on one table.
		/// </summary>
		DataTable odtOpenPoints = new DataTable();
		#endregion

		#region "Delegate Declaration"
		/// <summary>
		/// Raised by bntImport_Click only after an import's SQL has succeeded, so a listener can
		/// reload the present minutes.
		/// </summary>
		public delegate void FillGridEventHandler(object sender, FillGridEventArgs Fe);
		public event FillGridEventHandler FillGrid;

		/// <summary>
		/// Carries the MOM ID given at construction in a private field.
		/// </summary>
		public class FillGridEventArgs : EventArgs
		{
			private int iMomId = 0;
			public FillGridEventArgs(int viMomId)
			{
				iMomId = viMomId;
			}
		}
		#endregion

		#region " Constructors"
		/// <summary>
		/// Builds the controls only; oTools, sBoard and the IDs are filled only by the
		/// four-argument constructor.
		/// </summary>
		public frmImportFromPreviousMOM()
		{
			InitializeComponent();
		}

		private IContainer components;
		/// <summary>
		/// Action-item view, rebuilt by rbtActionItems_Click and ReFreshItems; the action-item
		/// import reads its rows, so it is set only once that option has been clicked.
		/// </summary>
		private DataView oDvItems;
		/// <summary>
		/// Filled in Load with the open rows of the previous minutes; every display method first
		/// checks that its table 0 has rows.
		/// </summary>
		private DataSet oDsOPenPoints = null;
		/// <summary>
		/// Information view, rebuilt by DisplayINformation and RefreshInformation and read by the
		/// information import.
		/// </summary>
		private DataView oDvInformation;
		private TreeListColumn clmCkeck;
		private TreeListColumn clmItemDescritpnio;
		private TreeListColumn clmActionType;
		private TreeListColumn clmRemark;
		private TreeListColumn clmItemHeaDer;
		private TreeListColumn clmActionRequired;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkAdd;
		private RadioButton optAll;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
		/// <summary>
		/// Board code used in three queries, each time passed through SqlText inside an N'...'
		/// literal.
		/// </summary>
		private string sBoard = "";
		private TreeListColumn tlcActionTypeDesc;
		private TreeListColumn clmId;

		/// <summary>
		/// Stores the shared tools object, the object and board to search, and the present minutes
		/// that imported points are written to.
		/// </summary>
		public frmImportFromPreviousMOM(ref Shared.Tools roTools, int riObjectID, string rsBoard, int viMOM)
		{
			InitializeComponent();
			oTools = roTools;
			iObjectID = riObjectID;
			sBoard = rsBoard;
			iPresentMOM = viMOM;
		}
		#endregion

		#region " Dispose of calling Dispose on components"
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
		#endregion

		#region " Initialize"
		/// <summary>
		/// Each bound column's FieldName matches a field of the Load query or a column that Load
		/// adds (IS_SELECTED, ACTION_TYPE). Only the IS_SELECTED column is editable. Its check
		/// editor writes 1 when ticked and 0 when cleared, and shows a null value as unchecked.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportFromPreviousMOM));
			this.bntImport = new System.Windows.Forms.Button();
			this.bntClose = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.optAll = new System.Windows.Forms.RadioButton();
			this.optInformation = new System.Windows.Forms.RadioButton();
			this.optActionItems = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.xtlOpenItems = new DevExpress.XtraTreeList.TreeList();
			this.clmCkeck = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.chkAdd = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.clmItemDescritpnio = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcActionTypeDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmRemark = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmItemHeaDer = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmActionRequired = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmActionType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.clmSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmItemNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmRemarks = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmDateOfCompletion = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmMOMNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlOpenItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
			this.SuspendLayout();
			// 
			// bntImport
			// 
			resources.ApplyResources(this.bntImport, "bntImport");
			this.bntImport.Name = "bntImport";
			this.bntImport.Click += new System.EventHandler(this.bntImport_Click);
			// 
			// bntClose
			// 
			resources.ApplyResources(this.bntClose, "bntClose");
			this.bntClose.Name = "bntClose";
			this.bntClose.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.optAll);
			this.groupBox2.Controls.Add(this.optInformation);
			this.groupBox2.Controls.Add(this.optActionItems);
			this.groupBox2.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// optAll
			// 
			resources.ApplyResources(this.optAll, "optAll");
			this.optAll.Name = "optAll";
			this.optAll.Click += new System.EventHandler(this.optAll_Click);
			// 
			// optInformation
			// 
			resources.ApplyResources(this.optInformation, "optInformation");
			this.optInformation.Name = "optInformation";
			this.optInformation.Click += new System.EventHandler(this.optInformation_Click);
			// 
			// optActionItems
			// 
			resources.ApplyResources(this.optActionItems, "optActionItems");
			this.optActionItems.Name = "optActionItems";
			this.optActionItems.Click += new System.EventHandler(this.rbtActionItems_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// xtlOpenItems
			// 
			this.xtlOpenItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clmCkeck,
            this.clmItemDescritpnio,
            this.tlcActionTypeDesc,
            this.clmRemark,
            this.clmItemHeaDer,
            this.clmActionRequired,
            this.clmActionType,
            this.clmId});
			resources.ApplyResources(this.xtlOpenItems, "xtlOpenItems");
			this.xtlOpenItems.Name = "xtlOpenItems";
			this.xtlOpenItems.OptionsMenu.EnableColumnMenu = false;
			this.xtlOpenItems.OptionsMenu.EnableFooterMenu = false;
			this.xtlOpenItems.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlOpenItems.OptionsView.ShowRoot = false;
			this.xtlOpenItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkAdd,
            this.chkSelected});
			// 
			// clmCkeck
			// 
			resources.ApplyResources(this.clmCkeck, "clmCkeck");
			this.clmCkeck.ColumnEdit = this.chkAdd;
			this.clmCkeck.FieldName = "IS_SELECTED";
			this.clmCkeck.Name = "clmCkeck";
			this.clmCkeck.OptionsColumn.AllowMove = false;
			this.clmCkeck.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// chkAdd
			// 
			this.chkAdd.AllowFocused = false;
			resources.ApplyResources(this.chkAdd, "chkAdd");
			this.chkAdd.Name = "chkAdd";
			this.chkAdd.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkAdd.ValueChecked = 1;
			this.chkAdd.ValueGrayed = 2;
			this.chkAdd.ValueUnchecked = 0;
			// 
			// clmItemDescritpnio
			// 
			resources.ApplyResources(this.clmItemDescritpnio, "clmItemDescritpnio");
			this.clmItemDescritpnio.FieldName = "ITEM_DESCRIPTION";
			this.clmItemDescritpnio.Name = "clmItemDescritpnio";
			this.clmItemDescritpnio.OptionsColumn.AllowEdit = false;
			this.clmItemDescritpnio.OptionsColumn.AllowMove = false;
			this.clmItemDescritpnio.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// tlcActionTypeDesc
			// 
			resources.ApplyResources(this.tlcActionTypeDesc, "tlcActionTypeDesc");
			this.tlcActionTypeDesc.FieldName = "ACTION_TYPE";
			this.tlcActionTypeDesc.Name = "tlcActionTypeDesc";
			this.tlcActionTypeDesc.OptionsColumn.AllowEdit = false;
			this.tlcActionTypeDesc.OptionsColumn.AllowMove = false;
			this.tlcActionTypeDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmRemark
			// 
			resources.ApplyResources(this.clmRemark, "clmRemark");
			this.clmRemark.FieldName = "REMARKS";
			this.clmRemark.Name = "clmRemark";
			this.clmRemark.OptionsColumn.AllowEdit = false;
			this.clmRemark.OptionsColumn.AllowMove = false;
			this.clmRemark.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmItemHeaDer
			// 
			resources.ApplyResources(this.clmItemHeaDer, "clmItemHeaDer");
			this.clmItemHeaDer.FieldName = "ITEM_HEADER";
			this.clmItemHeaDer.Name = "clmItemHeaDer";
			this.clmItemHeaDer.OptionsColumn.AllowEdit = false;
			this.clmItemHeaDer.OptionsColumn.AllowMove = false;
			this.clmItemHeaDer.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmActionRequired
			// 
			resources.ApplyResources(this.clmActionRequired, "clmActionRequired");
			this.clmActionRequired.FieldName = "ACT_REQ";
			this.clmActionRequired.Name = "clmActionRequired";
			this.clmActionRequired.OptionsColumn.AllowEdit = false;
			this.clmActionRequired.OptionsColumn.AllowMove = false;
			this.clmActionRequired.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmActionType
			// 
			resources.ApplyResources(this.clmActionType, "clmActionType");
			this.clmActionType.FieldName = "ACTION_TYPE_ID";
			this.clmActionType.Name = "clmActionType";
			this.clmActionType.OptionsColumn.AllowEdit = false;
			this.clmActionType.OptionsColumn.AllowMove = false;
			this.clmActionType.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmId
			// 
			resources.ApplyResources(this.clmId, "clmId");
			this.clmId.FieldName = "MOM_ID";
			this.clmId.Name = "clmId";
			this.clmId.OptionsColumn.AllowEdit = false;
			this.clmId.OptionsColumn.AllowMove = false;
			this.clmId.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// chkSelected
			// 
			resources.ApplyResources(this.chkSelected, "chkSelected");
			this.chkSelected.Name = "chkSelected";
			this.chkSelected.ValueChecked = 1;
			this.chkSelected.ValueUnchecked = 0;
			// 
			// clmSelect
			// 
			this.clmSelect.Name = "clmSelect";
			// 
			// clmItemNo
			// 
			this.clmItemNo.Name = "clmItemNo";
			// 
			// clmRemarks
			// 
			this.clmRemarks.Name = "clmRemarks";
			// 
			// clmDateOfCompletion
			// 
			this.clmDateOfCompletion.Name = "clmDateOfCompletion";
			// 
			// clmMOMNumber
			// 
			this.clmMOMNumber.Name = "clmMOMNumber";
			// 
			// frmImportFromPreviousMOM
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.xtlOpenItems);
			this.Controls.Add(this.bntClose);
			this.Controls.Add(this.bntImport);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportFromPreviousMOM";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmImportFromPreviousMOM_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlOpenItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region "Optional Buttons will be Click when Opening the Optional Buttons"


		/// <summary>
		/// Rebuilds oDvItems over the shared table with the filter "ITEM_TYPE =  1 And STATUS = 0 "
		/// and binds the tree to it. CurrentRows keeps rows deleted but not yet accepted out of the
		/// view.
		/// </summary>
		private void rbtActionItems_Click(System.Object sender, System.EventArgs e)
		{
			string msMsg = "";

			try
			{
				// A table with no rows gives message M_6443 and leaves the tree as it was.
				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					oDvItems = new DataView(odtOpenPoints);
					oDvItems.RowFilter = "ITEM_TYPE =  " + iItemType + " And STATUS = 0 ";
					oDvItems.RowStateFilter = DataViewRowState.CurrentRows;

					if (odtOpenPoints.Rows.Count > 0)
					{
						xtlOpenItems.KeyFieldName = "MOM_ID";
						xtlOpenItems.Nodes.Clear();
						xtlOpenItems.DataSource = oDvItems;
					}
					else
					{
						msMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6500"), 1200056);
						goto err;
					}
				}
				else
				{
					msMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6443"), 1200057);
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}
			// Common exit: a non-empty msMsg, from a branch or a caught exception, is shown once
			// here.
			err:
			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Closes the dialog; a failure is only logged.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Runs in order: localise, find the previous minutes, initialise the form through
		/// CWEIManager, load that meeting's open rows, add the helper columns, bind. Each goto err
		/// jumps past every later step.
		/// </summary>
		private void frmImportFromPreviousMOM_Load(object sender, System.EventArgs e)
		{
			//Localization
			int iRet = -1;
			int iCount = 0;
			string msMsg = "";
			string[] sSql = new string[1];
			DataSet oDs = null;

			DataColumn oColActionType, oColIsImported;
			DataColumn[] oPrimarKey = new DataColumn[1];

			try
			{
				oTools.Localize(this, Shared.Enumerators.FormID.Frm_MOM_IMPORT_OPENING_POINT);
				// GetPreviousMOM reports 1 even when no earlier minutes exist; then both IDs keep
				// 0 and the detail query below runs with MOM_ID = 0.
				iRet = GetPreviousMOM(iObjectID, ref oDs, ref msMsg);
				if (iRet != 1)
				{
					System.Windows.Forms.MessageBox.Show(oTools.GetMessage("Error while retrieving data , Process terminated", 1200058), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					msMsg = oTools.GetMessage("", 1200059);
					goto err;
				}

				if (oDs.Tables[0].Rows.Count > 0)
				{
					// With | both tests run; for a DBNull value both are false, so the IDs are not
					// set.
					if (oDs.Tables[0].Rows[0]["MOM_ID"].ToString() != "" | oDs.Tables[0].Rows[0]["MOM_ID"] != System.DBNull.Value)
					{
						try
						{
							iPreviousMomId = Convert.ToInt32(oDs.Tables[0].Rows[0]["MOM_ID"]);
							iCurrentMomId = Convert.ToInt32(oDs.Tables[0].Rows[0]["MOM_ID"]);
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							msMsg = err.Message;
						}
					}
				}


				//Call the CWEIForm Initialization procedure
				CWEIManager oCWEIFormManager = null;
				System.Object oCritForm = null; //Form
				string sErr = String.Empty;

				oCWEIFormManager = new CWEIManager(ref oTools);
				oCritForm = this;
				// The form passes itself by ref with its module and form names; a return other
				// than 1 leads to no action here and sErr is not shown.
				if (oCWEIFormManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oCritForm, ref sErr) != 1)
				{
				}

			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}

			try
			{
				// Selects the open rows (STATUS 0) of the previous minutes, joined to MOM_MASTER
				// so only rows of this board match. For example, iPreviousMomId 40 puts
				// "MOM_DETAILS.MOM_ID =  40" into the WHERE clause.
				sSql[0] = "*,SELECT MOM_DETAILS.MOM_ID, MOM_DETAILS.ITEM_ID, MOM_DETAILS.ITEM_TYPE, MOM_DETAILS.OTHER_MOM_REF, MOM_DETAILS.ITEM_DESCRIPTION, MOM_DETAILS.COMP_DATE," + 
          "MOM_DETAILS.ACTION_TYPE_ID, MOM_DETAILS.REMARKS, MOM_DETAILS.CONV_COMMENTS, MOM_DETAILS.STATUS," + 
          "MOM_DETAILS.DONE_BY, MOM_DETAILS.ITEM_HEADER,MOM_DETAILS.ACT_REQ FROM MOM_DETAILS INNER JOIN " + 
          " MOM_MASTER ON MOM_DETAILS.MOM_ID = MOM_MASTER.MOM_ID WHERE MOM_DETAILS.MOM_ID = "  + 
          " " + iPreviousMomId + " AND MOM_MASTER.BOARD_CODE =   N'"  + 
          "" + SqlText(sBoard) + "' And MOM_DETAILS.STATUS = 0 ";


				// Fills oDsOPenPoints; only a return of 1 counts as success.
				iRet = oTools.GetData(oTools.Native, sSql, ref oDsOPenPoints, ref msMsg);
				if ((iRet != 1))
				{
					MessageBox.Show(oTools.GetMessage("Error while retieving data , Process terminated", 1200060), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					msMsg = oTools.GetMessage("", 1200061);
					goto err;
				}
				iCount = Convert.ToInt32(oDsOPenPoints.Tables[0].Rows.Count);

				// No open points: the user is told, the form is closed, and the column setup below
				// is skipped.
				if (iCount <= 0)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2142"), 1200062), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					msMsg = oTools.GetMessage("", 1200063);
					this.Close();
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
				goto err;
			}

			// IS_SELECTED and IS_IMPORTED are added before their DefaultValue is set. Rows already
			// loaded therefore hold null there, and the import's "not empty" checks mean the box
			// was ticked or cleared at least once.
			odtOpenPoints = oDsOPenPoints.Tables[0];
			//Add Extra Columns
			oColActionType = odtOpenPoints.Columns.Add("IS_SELECTED", typeof(System.Int32));
			oColIsImported = odtOpenPoints.Columns.Add("IS_IMPORTED", typeof(System.Int32));
			// Setting the key needs every loaded ITEM_ID to be unique and non-null.
			oPrimarKey[0] = odtOpenPoints.Columns["ITEM_ID"];
			odtOpenPoints.PrimaryKey = oPrimarKey;
			oColActionType.DefaultValue = 0;
			oColIsImported.DefaultValue = 0;

			try
			{
				// Expression column for display only. ITEM_TYPE 1 shows "ACTION ITEM"; 0 or null
				// shows "INFORMATION".
				oColActionType = odtOpenPoints.Columns.Add("ACTION_TYPE", typeof(System.String), "IIF(ITEM_TYPE = 0 OR ISNULL(ITEM_TYPE,0) = 0,'INFORMATION','ACTION ITEM')");
				oDsOPenPoints.AcceptChanges();
				xtlOpenItems.KeyFieldName = "MOM_ID";
				xtlOpenItems.DataSource = oDsOPenPoints.Tables[0];
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}
			err:
			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}


		}

		#endregion

		#region "when InformationButton Is Pressed"
		/// <summary>
		/// Imports the ticked points under whichever option is chosen. The steps are: commit the
		/// grid edit, check the convenor, reserve new ITEM_IDs, build SQL, run it, copy actionees,
		/// then drop the imported rows and notify the owner. Every failure path logs and leaves
		/// through the err label.
		/// </summary>
		private void bntImport_Click(System.Object sender, System.EventArgs e)
		{
			int m_iRet = -1;
			int iMOM = 0;
			int iNewItemId = 0;
			int rowCnt = 0;
			int i = 0;
			string msMsg = "";
			string[] sMsg = new string[2];
			string[] sSql;
			string sUserName = "";
			string sCompDate = "";
			DataSet oDs = null;

			sUserName = oTools.LoginName;
			ArrayList alSql = new System.Collections.ArrayList();
			ArrayList alActionees = new ArrayList();
			string sSqlItem = "";
			string sSqlStatus = "";

			try
			{

				// Commits a check box still being edited, so the row's IS_SELECTED holds the
				// latest tick before it is read.
				xtlOpenItems.EndCurrentEdit();


				// With no option chosen, nothing is imported.
				if ((!optAll.Checked && !optActionItems.Checked && !optInformation.Checked))
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_577"), 1200064), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					goto err;
				}

				try
				{
					// Reads the convenor of sBoard into oDs; this oDs is replaced by GetItemId
					// further down.
					m_iRet = GetConvener(sBoard, ref oDs, ref msMsg);
					if ((m_iRet != 1))
					{
						goto err;
					}
				}
				catch (Exception err)
				{
					try
					{
						oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

					}
					catch
					{
					}
					msMsg = err.Message;
					goto err;
				}


				// When the board has no BOARD_MSTR row, the whole import is skipped without a
				// message.
				if (oDs.Tables[0].Rows.Count > 0)
				{
					// Trimmed, case-insensitive comparison of the convenor with the login name;
					// any other user gets M_7679 and nothing is written.
					if (oDs.Tables[0].Rows[0]["Convenor"].ToString().ToUpper().Trim() != sUserName.Trim().ToUpper())
					{
						MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7679"), 1200065), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						msMsg = oTools.GetMessage("", 1200066);
						goto err;
					}

					try
					{
						m_iRet = GetItemId(ref oDs, ref msMsg);
						if ((m_iRet != 1))
						{
							goto err;
						}

						// GetItemId returns the highest ITEM_ID over all of MOM_DETAILS. For
						// example, a maximum of 120 numbers the copied points 121, 122 and so on;
						// an empty table gives 0 and so starts at 1.
						if (Convert.ToString(oDs.Tables[0].Rows[0]["ITEM_ID"]) != "")
						{
							iMOM = Convert.ToInt32(oDs.Tables[0].Rows[0]["ITEM_ID"]);
							iNewItemId = iMOM + 1;
						}
						else
						{
							iNewItemId = 1;
						}

					}
					catch (Exception err)
					{
						try
						{
							oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

						}
						catch
						{
						}
						msMsg = err.Message;
						goto err;
					}


					// Import over the whole table, whichever type each row has.
					if (optAll.Checked == true)
					{
						bool blnAllValidation = false;
						if ((oDsOPenPoints == null))
						{
							goto err;
						}

						if (oDsOPenPoints.Tables[0] == null)
						{
							goto err;
						}
						rowCnt = (oDsOPenPoints.Tables[0].Rows.Count);

						if (oDsOPenPoints.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow dr in oDsOPenPoints.Tables[0].Rows)
							{
								// The check passes once any row's IS_SELECTED is non-null, even if
								// that value is 0.
								if (((dr["IS_SELECTED"].ToString()) != ""))
								{
									blnAllValidation = true;
								}
							}

							if (blnAllValidation != true)
							{
								MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3307"), 1200067), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
								goto err;
							}
						}
						else
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2141"), 1200068), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							goto err;
						}
						if (blnAllValidation != true)
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7665"), 1200069), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							goto err;
						}
						try
						{
							// Walks every table row by index. Rows ticked 1 with ITEM_TYPE 1 get
							// the full insert; those with ITEM_TYPE 0 get the short one. A null
							// ITEM_TYPE makes Convert.ToInt32 throw, which ends the import before
							// any SQL runs.
							for (i = 0; i <= rowCnt - 1; i++)
							{

								if (oDsOPenPoints.Tables[0].Rows[i]["IS_SELECTED"].ToString() != "")
								{
									if ((Convert.ToInt32(oDsOPenPoints.Tables[0].Rows[i]["IS_SELECTED"].ToString()) == 1))
									{
										if (Convert.ToInt32(oDsOPenPoints.Tables[0].Rows[i]["ITEM_TYPE"]) == 1)
										{
											// A DBNull date is skipped, and the point is written
											// with no date.
											sCompDate = "";
											if (Convert.ToString(oDsOPenPoints.Tables[0].Rows[i]["COMP_DATE"].ToString()).Trim() != "" || !(oDsOPenPoints.Tables[0].Rows[i]["COMP_DATE"] == System.DBNull.Value))
											{
												try
												{
													// This uses a fixed en-US pattern with a 24-hour HH,
													// so the SQL text does not depend on the user's
													// culture. For example, 14:30 on 5 March 2024
													// becomes "2024/03/05 14:30".
													sCompDate = Convert.ToDateTime(oDsOPenPoints.Tables[0].Rows[i]["COMP_DATE"]).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
												}
												catch (Exception err)
												{
													try
													{
														oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

													}
													catch
													{
													}
													msMsg = err.Message;
													goto err;
												}
											}

											// New point under iPresentMOM with the next reserved
											// ID; text fields go through SqlText, and a blank
											// sCompDate becomes SQL null. OTHER_MOM_REF records
											// the source minutes as text.
											sSqlItem = "Insert into MOM_DETAILS ( MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,COMP_DATE ,ACTION_TYPE_ID,REMARKS,ITEM_HEADER,ACT_REQ,OTHER_MOM_REF ) Values( " + iPresentMOM + "," + 
                        iNewItemId + "," + oDsOPenPoints.Tables[0].Rows[i]["ITEM_TYPE"] + ", N'" + 
                        SqlText(oDsOPenPoints.Tables[0].Rows[i]["ITEM_DESCRIPTION"]) + "', " + 
                        (sCompDate == "" ? "null" : "N'" + sCompDate + "'") + ", N'" + SqlText(oDsOPenPoints.Tables[0].Rows[i]["ACTION_TYPE_ID"]) + 
                        "', N'" + SqlText(oDsOPenPoints.Tables[0].Rows[i]["REMARKS"]) + 
                        "', N'" + SqlText(oDsOPenPoints.Tables[0].Rows[i]["ITEM_HEADER"]) + 
                        "', N'" + SqlText(oDsOPenPoints.Tables[0].Rows[i]["ACT_REQ"]) + 
                        "', N'" + iPreviousMomId + "')";
											alSql.Add(sSqlItem);
											// Marks the source row with STATUS 2, so it no longer
											// matches the STATUS = 0 filter of the load query; the
											// row is matched by ITEM_ID alone.
											sSqlStatus = "Update MOM_DETAILS Set STATUS = 2 Where ITEM_ID  = " + oDsOPenPoints.Tables[0].Rows[i]["ITEM_ID"];
											alSql.Add(sSqlStatus);
											// Order must stay present MOM, new ITEM_ID, source
											// MOM, source ITEM_ID, because CarryActionees binds
											// these to @p0 to @p3.
											alActionees.Add(new object[] { iPresentMOM, iNewItemId, oDsOPenPoints.Tables[0].Rows[i]["MOM_ID"], oDsOPenPoints.Tables[0].Rows[i]["ITEM_ID"] });
											// Each queued point takes the next ID, so two ticked
											// rows starting at 121 get 121 and 122.
											iNewItemId = iNewItemId + 1;
										}
										else if ((Convert.ToInt32(oDsOPenPoints.Tables[0].Rows[i]["ITEM_TYPE"]) == 0))
										{
											// Information points copy only type, description and
											// header; date, action type, remarks and actionees are
											// not carried.
											sSqlItem = "Insert into MOM_DETAILS ( MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,ITEM_HEADER,OTHER_MOM_REF )" + 
                        "Values( " + iPresentMOM + "," + iNewItemId + "," + 
                        oDsOPenPoints.Tables[0].Rows[i]["ITEM_TYPE"] + ", N'" + 
                        SqlText(oDsOPenPoints.Tables[0].Rows[i]["ITEM_DESCRIPTION"]) + 
                        "', N'" + SqlText(oDsOPenPoints.Tables[0].Rows[i]["ITEM_HEADER"]) + 
                        "', N'" + iPreviousMomId + "')";
											alSql.Add(sSqlItem);
											sSqlStatus = "Update MOM_DETAILS Set STATUS = 2 Where ITEM_ID  = " + oDsOPenPoints.Tables[0].Rows[i]["ITEM_ID"];
											alSql.Add(sSqlStatus);
											iNewItemId = iNewItemId + 1;
										}
									}
								}
							}


							// All inserts and updates go to ExecuteSQL as one array, in queued
							// order.
							sSql = new string[alSql.Count];
							alSql.CopyTo(sSql);

							try
							{

								// || makes CarryActionees run only after the batch returned 1; if
								// it fails, the already executed batch stays as it is.
								m_iRet = oTools.ExecuteSQL(oTools.Native, sSql, ref sMsg, ref msMsg);
								if ((m_iRet != 1) || CarryActionees(alActionees, ref msMsg) != 1)
								{
									goto err;
								}
							}
							catch (Exception err)
							{
								try
								{
									oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
								}
								catch
								{
								}
								msMsg = err.Message;
								goto err;
							}

							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_23"), 1200070), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Every row ticked 1 is deleted, and AcceptChanges removes those rows
							// from the table; RefreshAll then rebinds the whole table.
							DataRow[] drarr = odtOpenPoints.Select("IS_SELECTED = 1");
							foreach (DataRow row in drarr)
							{
								row.Delete();
							}
							odtOpenPoints.AcceptChanges();
							RefreshAll();

							xtlOpenItems.Refresh();
							// Raised only when a listener is attached.
							if ((FillGrid == null == false))
							{
								FillGridEventArgs Fe = new FillGridEventArgs(iCurrentMomId);
								FillGrid(this, Fe);
							}

							msMsg = oTools.GetMessage("", 1200071);
							goto err;
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
							}
							catch
							{
							}
							msMsg = err.Message;
							goto err;
						}
					}

					// Import restricted to the rows of oDvInformation (ITEM_TYPE 0, STATUS 0).
					if (optInformation.Checked == true)
					{
						int iRowCnt = 0;
						int iCounter = 0;
						bool blnInfoValidation = false;
						String[] sConInfMsg = new string[1];
						ArrayList alConInfId = new ArrayList();

						try
						{
							// If reading the view's count throws, the error is logged and iRowCnt
							// stays 0, so the check below reports M_3290.
							iRowCnt = oDvInformation.Count;
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							msMsg = err.Message;
						}

						iCounter = 0;
						for (iCounter = 0; iCounter <= iRowCnt - 1; iCounter++)
						{
							if ((oDvInformation[iCounter]["IS_SELECTED"].ToString()) != "")
							{
								blnInfoValidation = true;
							}
						}

						if (blnInfoValidation != true)
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3290"), 1200072), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							goto err;
						}

						try
						{
							iCounter = 0;
							for (iCounter = 0; iCounter <= iRowCnt - 1; iCounter++)
							{
								// Indexes the view, not the table, so only rows the information
								// filter shows are considered.
								if ((oDvInformation[iCounter]["IS_SELECTED"].ToString().Trim()) != "")
								{
									if ((Convert.ToInt32(oDvInformation[iCounter]["IS_SELECTED"]) == 1))
									{
										try
										{
											sSqlItem = "Insert into MOM_DETAILS ( MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,OTHER_MOM_REF,ITEM_HEADER )" + 
                                    "Values( " + iPresentMOM + "," + iNewItemId + 
                                    "," + oDvInformation[iCounter]["ITEM_TYPE"] + ", N'" + 
                                    SqlText(oDvInformation[iCounter]["ITEM_DESCRIPTION"]) + "', N'" + 
                                    iPreviousMomId + "', N'" + SqlText(oDvInformation[iCounter]["ITEM_HEADER"]) + "')";
											alSql.Add(sSqlItem);
											sSqlStatus = "Update MOM_DETAILS Set STATUS = 2 Where ITEM_ID  = " + oDvInformation[iCounter]["ITEM_ID"];
											alSql.Add(sSqlStatus);
											iNewItemId = iNewItemId + 1;
											// Records the view index of each queued row; these
											// indexes are not read again in this method.
											alConInfId.Add(iCounter);
										}
										catch (Exception err)
										{
											try
											{
												oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

											}
											catch
											{
											}
											msMsg = err.Message;
											goto err;
										}

									}
								}
							}
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							msMsg = err.Message;
						}

						// This runs after the outer handler above has logged an exception too, so
						// any statements queued before it are executed.
						try
						{
							sSql = new string[alSql.Count];
							alSql.CopyTo(sSql);

							m_iRet = oTools.ExecuteSQL(oTools.Native, sSql, ref sConInfMsg, ref msMsg);
							if ((m_iRet != 1))
							{
								goto err;
							}
							// The success text becomes msMsg and is shown at the err label.
							msMsg = oTools.GetMessage(" Information imported successfuly..", 1200073);

							// Select runs on the underlying table, so it repeats the type
							// condition that the view filter applied.
							DataRow[] drarr = oDvInformation.Table.Select("ITEM_TYPE = 0 AND IS_SELECTED = 1");

							foreach (DataRow row in drarr)
							{
								row.Delete();
							}
							oDvInformation.Table.AcceptChanges();
							RefreshInformation();

							xtlOpenItems.Refresh();

							if ((FillGrid == null == false))
							{
								FillGridEventArgs Fe = new FillGridEventArgs(iCurrentMomId);
								FillGrid(this, Fe);
							}
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							msMsg = err.Message;
						}
					}



					// Import restricted to the rows of oDvItems; the view must already exist from
					// clicking the action-item option.
					if (optActionItems.Checked == true)
					{
						int iRowCnt = 0;
						int iCounter = 0;
						bool blnInfoValidation = false;
						string[] sActInfMsg = new string[1];
						iRowCnt = oDvItems.Count;

						iCounter = 0;
						for (iCounter = 0; iCounter <= iRowCnt - 1; iCounter++)
						{
							if ((oDvItems[iCounter]["IS_SELECTED"].ToString()) != "")
							{
								blnInfoValidation = true;
							}
						}
						if (blnInfoValidation != true)
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3289"), 1200074), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							goto err;
						}

						try
						{
							iCounter = 0;
							for (iCounter = 0; iCounter <= iRowCnt - 1; iCounter++)
							{
								if (oDvItems[iCounter]["IS_SELECTED"].ToString() != "")
								{
									if ((Convert.ToInt32(oDvItems[iCounter]["IS_SELECTED"].ToString()) == 1))
									{
										try
										{
											// A date that fails to parse here is logged but does
											// not stop the loop. The insert then has no date.
											sCompDate = "";
											// The test passes for any value that is not DBNull;
											// the conversion below then decides whether a date is
											// written.
											if (Convert.ToString(oDvItems[iCounter]["COMP_DATE"].ToString()).Trim() != "" || !(oDvItems[iCounter]["COMP_DATE"] == System.DBNull.Value))
											{
												try
												{
													sCompDate = Convert.ToDateTime(oDvItems[iCounter]["COMP_DATE"]).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
												}
												catch (Exception err)
												{
													try
													{
														oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

													}
													catch
													{
													}
													msMsg = err.Message;

												}
											}

											// Same column layout as the full insert in the
											// all-rows branch, built from the view row.
											sSqlItem = "Insert into MOM_DETAILS ( MOM_ID,ITEM_ID,ITEM_TYPE,ITEM_DESCRIPTION,COMP_DATE ,ACTION_TYPE_ID,REMARKS,ITEM_HEADER,ACT_REQ,OTHER_MOM_REF ) Values( " + iPresentMOM + "," + 
                                    iNewItemId + "," + oDvItems[iCounter]["ITEM_TYPE"] + 
                                    ", N'" + SqlText(oDvItems[iCounter]["ITEM_DESCRIPTION"]) + 
                                    "', " + (sCompDate == "" ? "null" : "N'" + sCompDate + "'") + ", N'" + 
                                    SqlText(oDvItems[iCounter]["ACTION_TYPE_ID"]) + "', N'" + 
                                    SqlText(oDvItems[iCounter]["REMARKS"]) + "', N'" + 
                                    SqlText(oDvItems[iCounter]["ITEM_HEADER"]) + "', N'" + 
                                    SqlText(oDvItems[iCounter]["ACT_REQ"]) + "', N'" + iPreviousMomId + 
                                    "')";
											alSql.Add(sSqlItem);
											sSqlStatus = "Update MOM_DETAILS Set STATUS = 2 Where ITEM_ID  = " + oDvItems[iCounter]["ITEM_ID"];
											alSql.Add(sSqlStatus);
											// Same four-value order that CarryActionees binds to
											// @p0 to @p3.
											alActionees.Add(new object[] { iPresentMOM, iNewItemId, oDvItems[iCounter]["MOM_ID"], oDvItems[iCounter]["ITEM_ID"] });
											iNewItemId = iNewItemId + 1;

										}
										catch (Exception err)
										{
											try
											{
												oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

											}
											catch
											{
											}
											msMsg = err.Message;
											goto err;
										}
									}
								}
							}
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							msMsg = err.Message;
						}

						try
						{
							sSql = new string[alSql.Count];
							alSql.CopyTo(sSql);

							m_iRet = oTools.ExecuteSQL(oTools.Native, sSql, ref sActInfMsg, ref msMsg);
							// As in the all-rows branch, actionees are copied only after the batch
							// returned 1.
							if ((m_iRet != 1) || CarryActionees(alActionees, ref msMsg) != 1)
							{
								goto err;
							}
							msMsg = oTools.GetMessage(" Action items imported successfully..", 1200075);
							// Removes imported action items from the shared table before
							// ReFreshItems rebuilds the view.
							DataRow[] drarr = oDvItems.Table.Select("ITEM_TYPE = 1 AND IS_SELECTED = 1");
							foreach (DataRow row in drarr)
							{
								row.Delete();
							}
							oDvItems.Table.AcceptChanges();
							ReFreshItems();

							xtlOpenItems.Refresh();

							if ((FillGrid == null == false))
							{
								FillGridEventArgs Fe = new FillGridEventArgs(iCurrentMomId);
								FillGrid(this, Fe);
							}

						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
							}
							catch
							{
							}
							msMsg = err.Message;
						}
					}
				}
				// Shows whatever msMsg holds, which can be a success text as well as an error.
				err:
				if (msMsg != "")
				{
					MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
				msMsg = err.Message;
			}
		}

		#endregion


		#region "Option Button Information Button CLick"
		/// <summary>
		/// Shows only the information points; the information import reads the view that this call
		/// builds.
		/// </summary>
		private void optInformation_Click(System.Object sender, System.EventArgs e)
		{
			DisplayINformation();
		}
		#endregion

		#region "Class Methods For Refreshing  Information Action Items"
		/// <summary>
		/// Silent form of DisplayINformation used after an import: an empty view shows no message
		/// and leaves the tree's data source as it was.
		/// </summary>
		public void RefreshInformation()
		{
			string strMsg = "";
			try
			{
				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					oDvInformation = new DataView(odtOpenPoints);
					oDvInformation.RowFilter = "ITEM_TYPE =  0 And STATUS =0";
					oDvInformation.RowStateFilter = DataViewRowState.CurrentRows;

					if (oDvInformation.Count > 0)
					{
						xtlOpenItems.KeyFieldName = "MOM_ID";
						xtlOpenItems.Nodes.Clear();
						xtlOpenItems.DataSource = oDvInformation;
					}
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				strMsg = err.Message;
			}

			if (strMsg != "")
			{
				MessageBox.Show(strMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}
		#endregion

		/// <summary>
		/// Builds oDvInformation over the shared table (ITEM_TYPE 0, STATUS 0) and binds it. An
		/// empty view gives M_6501 and an empty table M_2141.
		/// </summary>
		public void DisplayINformation()
		{
			string msMsg = "";
			try
			{

				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					oDvInformation = new DataView(odtOpenPoints);
					oDvInformation.RowFilter = "ITEM_TYPE =  0 And STATUS =0";
					oDvInformation.RowStateFilter = DataViewRowState.CurrentRows;

					if (oDvInformation.Count > 0)
					{
						xtlOpenItems.KeyFieldName = "MOM_ID";
						xtlOpenItems.Nodes.Clear();
						xtlOpenItems.DataSource = oDvInformation;
					}
					else
					{
						msMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6501"), 1200076);
						goto err;
					}
				}
				else
				{
					msMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2141"), 1200077);
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}
			err:
			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#region "Class Method For Items"
		/// <summary>
		/// Silent rebuild of oDvItems after an action-item import; an empty view leaves the tree's
		/// data source unchanged.
		/// </summary>
		public void ReFreshItems()
		{
			string msMsg = "";
			try
			{
				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					oDvItems = new DataView(odtOpenPoints);
					oDvItems.RowFilter = "ITEM_TYPE =  " + iItemType + " And STATUS = 0 ";
					oDvItems.RowStateFilter = DataViewRowState.CurrentRows;

					if (oDvItems.Count > 0)
					{
						xtlOpenItems.KeyFieldName = "MOM_ID";
						xtlOpenItems.Nodes.Clear();
						xtlOpenItems.DataSource = oDvItems;
					}
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}

			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}
		#endregion

		#region "Class Method To RefreshAll"
		/// <summary>
		/// Rebinds the tree to the whole shared table and redraws it; an empty table leaves the
		/// tree as it was.
		/// </summary>
		public void RefreshAll()
		{
			string msMsg = "";
			try
			{
				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					xtlOpenItems.DataSource = oDsOPenPoints.Tables[0];
					xtlOpenItems.RefreshDataSource();
					xtlOpenItems.Refresh();
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}

			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion

		#region "If optAll Is checked when clicking Import button"
		/// <summary>
		/// Shows every remaining open point. An empty table gives M_6502 instead.
		/// </summary>
		private void optAll_Click(System.Object sender, System.EventArgs e)
		{
			string msMsg = "";
			try
			{
				if (oDsOPenPoints.Tables[0].Rows.Count > 0)
				{
					xtlOpenItems.DataSource = oDsOPenPoints.Tables[0];
					xtlOpenItems.RefreshDataSource();
					xtlOpenItems.Refresh();
				}
				else
				{
					msMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6502"), 1200078);
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				msMsg = err.Message;
			}
			err:
			if (msMsg != "")
			{
				MessageBox.Show(msMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#endregion


		#region "Methods for getting The Current OBJECT ID"

		/// <summary>
		/// Finds the highest MOM_ID below iPresentMOM for the same object and board with STATUS 1.
		/// For example, with present minutes 42 and such minutes 35 and 40, the result is 40. The
		/// query reads the field iObjectID and returns GetData's code in iRet.
		/// </summary>
		private int GetPreviousMOM(int iObjectId, ref DataSet roDs, ref string rsErr)
		{
			int ibOARDID = 0;
			int iRet = -1;
			string[] s_Sql = new string[1];
			s_Sql[0] = "*, Select Max(MOM_ID) MOM_ID From ( Select MOM_ID From MOM_MASTER Where OBJECT_ID = " + iObjectID + " And BOARD_CODE =  N'" + SqlText(sBoard) + "' And MOM_ID < " + iPresentMOM + "And STATUS = 1) b";

			try
			{
				iRet = oTools.GetData(oTools.Native, s_Sql, ref roDs, ref rsErr);
				if (iRet != 1)
				{
					rsErr = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5785"), 1200079);
					goto err;
				}
				if (roDs == null)
				{
					goto err;
				}
				if (roDs.Tables[0] == null)
				{
					goto err;
				}
				// MAX over no rows gives one row with a null MOM_ID; this jumps to err with iRet
				// still 1 from GetData.
				if (roDs.Tables[0].Rows[0]["MOM_ID"] == System.DBNull.Value | roDs.Tables[0].Rows[0]["MOM_ID"].ToString().Trim() == "")
				{
					goto err;
				}
				if (roDs.Tables[0].Rows.Count > 0)
				{
					if (roDs.Tables[0].Rows[0]["MOM_ID"] != System.DBNull.Value && roDs.Tables[0].Rows[0]["MOM_ID"].ToString() != "")
					{
						try
						{
							ibOARDID = Convert.ToInt32(roDs.Tables[0].Rows[0]["MOM_ID"].ToString());
						}
						catch (Exception err)
						{
							try
							{
								oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

							}
							catch
							{
							}
							rsErr = err.Message;
							goto err;
						}
					}
				}
				else
				{
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");

				}
				catch
				{
				}
				rsErr = err.Message;
			}

			// Shows rsErr here whenever it is non-empty, before returning to the caller.
			err:
			if (rsErr != "")
			{
				MessageBox.Show(rsErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return iRet;
		}

		/// <summary>
		/// Reads the highest ITEM_ID over all of MOM_DETAILS, with ISNULL turning an empty table
		/// into 0, into roDs. Returns 1 on success, otherwise GetData's code with rsErr set.
		/// </summary>
		public int GetItemId(ref DataSet roDs, ref string rsErr)
		{
			int iRet = -1;
			string[] s_Sql = new string[1];
			string[] sChrg = new string[1];

			s_Sql[0] = "*, Select ISNULL(Max(ITEM_ID),0) ITEM_ID from MOM_DETAILS ";

			try
			{
				iRet = oTools.GetData(oTools.Native, s_Sql, ref roDs, ref rsErr);
				if ((iRet != 1))
				{
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
				rsErr = err.Message;
				goto err;
			}

			return iRet = 1;
			err:
			return iRet;

		}
		/// <summary>
		/// Gives each carried action item, listed as {present MOM, new ITEM_ID, source MOM, source
		/// ITEM_ID}, the source item's actionees as open actionees (STATUS 0) in the present
		/// minutes. Returns 1, or -1 with rsErr set.
		/// </summary>
		private int CarryActionees(ArrayList valItems, ref string rsErr)
		{
			int iRows = 0;
			// Runs one parameterised statement per carried item; it returns -1 at the first
			// failure, and the inserts of earlier items stay in place.
			foreach (object[] aoItem in valItems)
			{
				if (oTools.ExecuteParam("INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) SELECT @p0, @p1, ACTIONEE, 0 FROM MOM_AI_ACTIONEE WHERE MOM_ID = @p2 AND ITEM_ID = @p3",
					aoItem, ref iRows, ref rsErr) != 1)
					return -1;
			}
			return 1;
		}

		/// <summary>
		/// Reads the convenor of the given board into roDs. Returns 1 on success, otherwise
		/// GetData's code; an unknown board gives zero rows and still returns 1.
		/// </summary>
		public int GetConvener(string vsBoard, ref DataSet roDs, ref string rsErr)
		{
			int iRet = -1;
			string[] s_Sql = new string[1];

			s_Sql[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + SqlText(vsBoard) + "'";

			try
			{
				iRet = oTools.GetData(oTools.Native, s_Sql, ref roDs, ref rsErr);
				if ((iRet != 1))
				{
					goto err;
				}
			}
			catch (Exception err)
			{
				try
				{
					oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "MOM");
				}
				catch
				{
				}
				rsErr = err.Message;
				goto err;
			}

			return iRet = 1;
			err:
			return iRet;

		}

		/// <summary>
		/// Doubles each single quote so the value fits inside an N'...' literal: "it's" becomes
		/// "it''s". Convert.ToString turns null and DBNull into an empty string.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		#endregion

	}
}
