/*
 * Runs a Windows Forms dialog that lists and edits the escalation entries (a login name, an alert
 * interval and a number of alerts) stored in MOM_ESCAL for the one MOM_ID and ITEM_ID pair passed
 * to the constructor. On load it reads those rows into the form-level DataSet roDs, binds its
 * first table to the tree list, and enables or disables New and Edit by comparing the current
 * login with the convenor of the meeting's board, or of the meeting itself when it has no board
 * code. Add, update and remove each repeat that board and convenor lookup before writing SQL
 * through oTools. After the write they patch roDs or the selected node so the grid shows the
 * change without a reload. Button states work as a small mode machine: OnAction sets browse mode,
 * New and Edit open the inputs and set isEdit, and Save reads isEdit to choose between insert and
 * update.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace MOM
{
	/// <summary>
	/// Summary description for frmMOMEscalation.
	/// </summary>
	public class frmMOMEscalation : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Button btnUser;
		private System.Windows.Forms.Label lblAfter;
		private System.Windows.Forms.NumericUpDown nbrInterval;
		private System.Windows.Forms.Label lblFor;
		private System.Windows.Forms.NumericUpDown nbrNumberOfAlerts;
		private DevExpress.XtraTreeList.TreeList xtlEscallation;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmLogin;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmInterval;
		private DevExpress.XtraTreeList.Columns.TreeListColumn clmNumber;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set only by the three-argument constructor; every data access, message lookup, error log
		/// and localisation call in this form goes through it.
		/// </summary>
		private Shared.Tools oTools;
		/// <summary>
		/// Together with iItemId this keys every MOM_ESCAL query, insert, update and delete in the
		/// form, so both must be set before the form loads.
		/// </summary>
		private int iMomId = 0;
		private int iItemId = 0;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnNew;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnRemove;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton btnClear;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton tsbHelp;
		#endregion

		#region Variables
		/// <summary>
		/// Escalation rows loaded in the Load handler and bound to xtlEscallation; its first table
		/// gets LOGIN_NAME as primary key there, and AddEscallations and RemoveEscallation add and
		/// delete rows in it directly.
		/// </summary>
		private DataSet roDs = null;
		/// <summary>
		/// Receives the result of the duplicate-login query in AddEscallations.
		/// </summary>
		private DataSet ODsUsers = null;
		#endregion
	
		#region Variables
		

		/// <summary>
		/// Set true by btnEdit_Click and false by btnNew_Click; btnSave_Click reads it to run
		/// UpdateEscallation instead of AddEscallations.
		/// </summary>
		private bool isEdit = false;
		#endregion

		#region Constructor
		public frmMOMEscalation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Only stores the tools object and keys; all loading waits for the Load event, so the keys
		/// are already in place when the first query runs.
		/// </summary>
		public frmMOMEscalation(ref Shared.Tools roTools,int iMOM_ID , int iItem_ID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			oTools = roTools;
			iMomId = iMOM_ID;
			iItemId =iItem_ID;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer setup: nbrInterval is limited to 1 through 400 and nbrNumberOfAlerts has a
		/// minimum of 1, both starting at 1; the three tree columns bind to LOGIN_NAME,
		/// ALERT_INTERVAL and NO_OF_ALERTS and cannot be edited; txtUser is read-only, and
		/// btnUser's click is wired to btnPermanent_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMOMEscalation));
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.btnUser = new System.Windows.Forms.Button();
			this.lblAfter = new System.Windows.Forms.Label();
			this.nbrInterval = new System.Windows.Forms.NumericUpDown();
			this.lblFor = new System.Windows.Forms.Label();
			this.nbrNumberOfAlerts = new System.Windows.Forms.NumericUpDown();
			this.xtlEscallation = new DevExpress.XtraTreeList.TreeList();
			this.clmLogin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmInterval = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.clmNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnClear = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.nbrInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrNumberOfAlerts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlEscallation)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			resources.ApplyResources(this.lblUser, "lblUser");
			this.lblUser.Name = "lblUser";
			// 
			// txtUser
			// 
			resources.ApplyResources(this.txtUser, "txtUser");
			this.txtUser.Name = "txtUser";
			this.txtUser.ReadOnly = true;
			// 
			// btnUser
			// 
			this.btnUser.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.btnUser, "btnUser");
			this.btnUser.Name = "btnUser";
			this.btnUser.Click += new System.EventHandler(this.btnPermanent_Click);
			// 
			// lblAfter
			// 
			resources.ApplyResources(this.lblAfter, "lblAfter");
			this.lblAfter.Name = "lblAfter";
			// 
			// nbrInterval
			// 
			resources.ApplyResources(this.nbrInterval, "nbrInterval");
			this.nbrInterval.Maximum = new decimal(new int[] {
																 400,
																 0,
																 0,
																 0});
			this.nbrInterval.Minimum = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.nbrInterval.Name = "nbrInterval";
			this.nbrInterval.Value = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			// 
			// lblFor
			// 
			resources.ApplyResources(this.lblFor, "lblFor");
			this.lblFor.Name = "lblFor";
			// 
			// nbrNumberOfAlerts
			// 
			resources.ApplyResources(this.nbrNumberOfAlerts, "nbrNumberOfAlerts");
			this.nbrNumberOfAlerts.Minimum = new decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.nbrNumberOfAlerts.Name = "nbrNumberOfAlerts";
			this.nbrNumberOfAlerts.Value = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			// 
			// xtlEscallation
			// 
			this.xtlEscallation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																										   this.clmLogin,
																										   this.clmInterval,
																										   this.clmNumber});
			resources.ApplyResources(this.xtlEscallation, "xtlEscallation");
			this.xtlEscallation.Name = "xtlEscallation";
			this.xtlEscallation.OptionsMenu.EnableColumnMenu = false;
			this.xtlEscallation.OptionsMenu.EnableFooterMenu = false;
			this.xtlEscallation.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlEscallation.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlEscallation_FocusedNodeChanged);
			this.xtlEscallation.Click += new System.EventHandler(this.xtlEscallation_Click);
			// 
			// clmLogin
			// 
			resources.ApplyResources(this.clmLogin, "clmLogin");
			this.clmLogin.FieldName = "LOGIN_NAME";
			this.clmLogin.Name = "clmLogin";
			this.clmLogin.OptionsColumn.AllowEdit = false;
			this.clmLogin.OptionsColumn.AllowMove = false;
			this.clmLogin.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmInterval
			// 
			resources.ApplyResources(this.clmInterval, "clmInterval");
			this.clmInterval.FieldName = "ALERT_INTERVAL";
			this.clmInterval.Name = "clmInterval";
			this.clmInterval.OptionsColumn.AllowEdit = false;
			this.clmInterval.OptionsColumn.AllowMove = false;
			this.clmInterval.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// clmNumber
			// 
			resources.ApplyResources(this.clmNumber, "clmNumber");
			this.clmNumber.FieldName = "NO_OF_ALERTS";
			this.clmNumber.Name = "clmNumber";
			this.clmNumber.OptionsColumn.AllowEdit = false;
			this.clmNumber.OptionsColumn.AllowMove = false;
			this.clmNumber.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.nbrInterval);
			this.groupBox1.Controls.Add(this.lblUser);
			this.groupBox1.Controls.Add(this.txtUser);
			this.groupBox1.Controls.Add(this.btnUser);
			this.groupBox1.Controls.Add(this.lblAfter);
			this.groupBox1.Controls.Add(this.nbrNumberOfAlerts);
			this.groupBox1.Controls.Add(this.lblFor);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						this.btnNew,
																						this.toolStripSeparator3,
																						this.btnSave,
																						this.toolStripSeparator6,
																						this.btnEdit,
																						this.btnRemove,
																						this.toolStripSeparator4,
																						this.btnClear,
																						this.toolStripButton1,
																						this.tsbHelp});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.Name = "btnNew";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// tsbHelp
			// 
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// frmMOMEscalation
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.xtlEscallation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMOMEscalation";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmMOMEscalation_Load);
			((System.ComponentModel.ISupportInitialize)(this.nbrInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrNumberOfAlerts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtlEscallation)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Form Load
		
		/// <summary>
		/// Localises the form, sets browse mode, loads the escalation rows, selects the first one,
		/// and then decides New and Edit from the convenor check. The error paths jump to
		/// ROW_ERROR, which shows sErrMsg only when it is not empty, and Localise runs only when
		/// the method reaches its end without such a jump.
		/// </summary>
		private void frmMOMEscalation_Load(object sender, System.EventArgs e)
		{
			int iReturn = -1;
			string sErrMsg = "";
			// Returns the login, interval and alert count of every escalation entry for this
			// meeting and item.
			string [] sSQL = {"*, Select LOGIN_NAME,ALERT_INTERVAL,NO_OF_ALERTS " +
								   " From MOM_ESCAL Where MOM_ID = " + iMomId + "And ITEM_ID = " + iItemId};

			// The grid is read-only and shows no root lines, so the rows appear as a flat list and
			// every change goes through the input controls.
			this.xtlEscallation.OptionsBehavior.Editable = false;
			this.xtlEscallation.OptionsView.ShowRoot = false;

			try
			{
				//Localise the form based on the current language/culture
				oTools.Localize(this, (Shared.Enumerators.FormID) Shared.Enumerators.FormID.frmMOMEscalation);

				// Runs before any query so the controls are already in browse mode even when
				// loading fails later.
				OnAction();
				Shared.CWEIManager oCWEIManager = null;
				object obj1 = null;

				oCWEIManager = new Shared.CWEIManager(ref oTools);
				obj1 = this;
				string strMsg1 = string.Empty;
				// The return value of Initialise is not acted on, and the surrounding catch
				// ignores any exception, so this setup never stops the form from loading.
				if (oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref obj1, ref strMsg1) != 1)
				{
				}
			}
			catch{}
		
			try
			{
				// The code treats a return of 1 from GetData as success; anything else replaces
				// the message with a localised one and skips straight to the message box.
				iReturn = oTools.GetData(oTools.Native, sSQL, ref roDs, ref sErrMsg);
				if(iReturn !=1)
				{
					sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5779"), 1200116, true);
					goto ROW_ERROR;
				}

				// Setting LOGIN_NAME as primary key lets RemoveEscallation find a row with
				// Rows.Find using the login text; ADO.NET throws if the loaded rows contain a
				// login twice, and that exception lands in the outer catch.
				DataColumn[] dcPK = new DataColumn[1];
				dcPK[0] = roDs.Tables[0].Columns["LOGIN_NAME"];
				roDs.Tables[0].PrimaryKey = dcPK;

				xtlEscallation .KeyFieldName = "LOGIN_NAMe";
				xtlEscallation .DataSource = roDs.Tables[0].DefaultView;
				// Selecting the first node makes Selection[0] valid, so the inputs start out
				// showing that row's values.
				if(xtlEscallation .Nodes.Count > 0)
				{
					xtlEscallation .Nodes [0].Selected = true;
					txtUser.Text = Convert.ToString(xtlEscallation .Selection[0]["LOGIN_NAME"]);
					nbrInterval.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["ALERT_INTERVAL"]);
					nbrNumberOfAlerts.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["NO_OF_ALERTS"]);
				}
								
				if (xtlEscallation.Nodes.Count > 0)
					this.btnRemove.Enabled = true;
				if (xtlEscallation.Nodes.Count < 0)
					this.btnRemove.Enabled = false;
			
				string sMsg = "";
				string sBoardCode = "";
				string[] sSQL1 = new string[1];
				string[] sSQLs = new string[1];
				string[] sSQm = new string[1];

				
				
				DataSet roDS = null;
				DataSet data = null;
				WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
				 
				// Looks up the meeting's board code; when the query fails or returns no row,
				// sBoardCode stays empty and GetConvener falls back to the convener stored on
				// MOM_MASTER.
				sSQm[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMomId;	
				try
				{
					iReturn = oTools.GetData(oTools.Native, sSQm, ref data, ref sMsg);
					if (iReturn == 1)
					{
						if(data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
						{
							sBoardCode = data.Tables[0].Rows[0]["BOARD_CODE"].ToString();
						}
					}
				}
				catch(System.Exception Ex)
				{
					try
					{
						oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
					}
					catch{}
					sMsg = Ex.Message;
					goto ROW_ERROR;
				} 
			
				try
				{
					// The board code passes through oTools.CompileSQL before GetConvener places it
					// inside its quoted query literal.
					iReturn = this.GetConvener(oTools.CompileSQL(sBoardCode),ref roDS,ref sMsg);
				
					if(iReturn !=1)
					{
						goto ROW_ERROR;
					}
				}
				catch(System.Exception Ex)
				{
					try
					{
						oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
					}
					catch{}
					sMsg = Ex.Message;
					goto ROW_ERROR;
				}
			
				// Both sides are compared in upper case and the convenor is trimmed, so a stored
				// convenor " abc " matches login "ABC". New and Edit are disabled only when a
				// board code exists and the user is not its convenor. Rows[0] expects the convenor
				// query to return a row; an empty result throws and the outer catch logs it.
				if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
				{					
					
					btnEdit.Enabled=false;
					btnNew.Enabled=false;

				}
				else
				{
					try
					{
						if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
						{
						
							bool bAssert = true;
							bAssert = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Committee, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.ReadWrite, ref sMsg);
							// if security return false
							if(!bAssert)
							{
								btnEdit.Enabled=false;
								btnNew.Enabled=false;
							}
						}
						else
						{
							// Reached when the user is the convenor or the meeting has no board
							// code.
							btnEdit.Enabled=true;
							btnNew.Enabled=true;
						}

					}
					catch(System.Exception Ex)
					{
						try
						{
							oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
						}
						catch{}
						sMsg = Ex.Message;
						goto ROW_ERROR;
					}
					
				}



			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
			}

			Localise();
			ROW_ERROR:
				if(sErrMsg !="")
				{
					MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					
				}
		}

		#endregion

		#region Localize
		/// <summary>
		/// Applies any UI customisation registered for this assembly to the form; a non-1 result or
		/// an exception is ignored.
		/// </summary>
		private void Localise()
		{
			Shared.CGuiApi roCG = new Shared.CGuiApi();
			Form oForm = null;
			string sMsg = string.Empty;

			try
			{
				oForm = this;
				if (roCG.CustomiseUI(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sMsg) != 1)
					return;
			}
			catch {}
		}

		#endregion

		#region Users List
		private void button1_Click(object sender, System.EventArgs e)
		{
			try{
				Search.frmUserList fUserList = new Search.frmUserList();
				fUserList.ShowDialog();
			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"button1_Click",this.Name,"MOM");
				}
				catch{}
			}
		}
		#endregion
		/// <summary>
		/// SelectUser fills txtUser from the picker, then both counters are reset to 1, the minimum
		/// of each control.
		/// </summary>
		private void btnPermanent_Click(object sender, System.EventArgs e)
		{
			SelectUser();
			nbrInterval.Value = 1;
			nbrNumberOfAlerts.Value = 1;

		}
		public void SelectUsers()
		{
			int iReturn = -1;
			string sErrMsg = "";
			DataSet roDs = null;

			try
			{
				Search.CommomSearch roWTrackSearch = new Search.CommomSearch(ref oTools);
				iReturn = roWTrackSearch.Get_SelectUsers(ref roDs, ref sErrMsg, false, null);

				if(iReturn != 1)
				{
					if (sErrMsg != string.Empty && sErrMsg.Length > 0)
						MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto ROW_ERROR;

				}
				if (roDs == null)
				{
					goto ROW_ERROR;
				}

				if (roDs.Tables.Count == 0)
				{
					goto ROW_ERROR;
				}

				if (roDs.Tables[0].Rows.Count == 0)
				{
					goto ROW_ERROR;
				}
				
				txtUser.Text = roDs.Tables[0].Rows[0]["LOGIN_NAME"].ToString();

			}
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"",this.Name,"MOM");
				}
				catch{}
				
				sErrMsg = ex.Message;
			}

			ROW_ERROR:
				if(sErrMsg != "")
				{
					MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
		}
		/// <summary>
		/// Opens the group-user search and copies the LOGIN_NAME of the first returned row into
		/// txtUser. A null, table-less or empty result leaves txtUser unchanged with no message.
		/// The local roDs hides the form field, so the bound escalation table is never touched
		/// here.
		/// </summary>
		public void SelectUser()
		{
			int iReturn = -1;
			string sErrMsg = "";
			DataSet roDs = null;

			try
			{
				Search.CommomSearch roWTrackSearch = new Search.CommomSearch(ref oTools);
				iReturn = roWTrackSearch.Get_GroupUsers(ref roDs, ref sErrMsg);

				if(iReturn != 1)
				{
					MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto ROW_ERROR;

				}
				if (roDs == null)
				{
					goto ROW_ERROR;
				}

				if (roDs.Tables.Count == 0)
				{
					goto ROW_ERROR;
				}

				if (roDs.Tables[0].Rows.Count == 0)
				{
					goto ROW_ERROR;
				}

				txtUser.Text = roDs.Tables[0].Rows[0]["LOGIN_NAME"].ToString();


			}
			catch(Exception ex)
			{
				
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"",this.Name,"MOM");
				}
				catch{}

				sErrMsg = ex.Message;
			}

		
			ROW_ERROR:
				if(sErrMsg != "")
				{
					MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				}
			
		}
		/// <summary>
		/// Copies the selected row into the inputs when the grid is clicked; the Convert calls and
		/// the decimal cast fail if a stored value is null or outside the control's range, and such
		/// exceptions are only logged.
		/// </summary>
		private void xtlEscallation_Click(object sender, System.EventArgs e)
		{
			string sErrMsg = "";

			try
			{
					if(xtlEscallation .Nodes.Count > 0)
					{
						txtUser.Text = Convert.ToString(xtlEscallation .Selection[0]["LOGIN_NAME"]);
						nbrInterval.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["ALERT_INTERVAL"]);
						nbrNumberOfAlerts.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["NO_OF_ALERTS"]);
					}
			}	
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = ex.Message;
			}

		}
		/// <summary>
		/// Does the same copy as the click handler whenever focus moves to another node, so
		/// keyboard navigation also keeps txtUser and the counters in step with the selection.
		/// </summary>
		private void xtlEscallation_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			string sErrMsg = "";
			try
			{
				if(xtlEscallation .Nodes.Count > 0)
				{
					txtUser.Text = Convert.ToString(xtlEscallation .Selection[0]["LOGIN_NAME"]);
					nbrInterval.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["ALERT_INTERVAL"]);
					nbrNumberOfAlerts.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["NO_OF_ALERTS"]);
				}
			}	
			catch(Exception ex)
			{
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = ex.Message;
			}
		}
		#region Disable All
		/// <summary>
		/// Turns off all five toolbar actions; btnClear_Click calls OnAction right after it, so
		/// only Edit's final state depends on the row count.
		/// </summary>
		private void DisableAll()
		{
			this.btnNew.Enabled = false;
			this.btnSave.Enabled = false;
			this.btnEdit.Enabled = false;
			this.btnRemove.Enabled = false;
			this.btnClear.Enabled = false;
		}
		#endregion
		/// <summary>
		/// On success both branches return to browse mode with Edit also enabled. When the write
		/// fails the form stays in add or edit mode so the user can correct the values and save
		/// again; exceptions from UpdateEscallation are swallowed here.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
	{
		int iReturn = -1;
		if(isEdit)
		{
			try
			{
				iReturn = this.UpdateEscallation();
				if (iReturn == 1)
				{
					//enable next record
					this.btnSave.Enabled = false;
					this.btnNew.Enabled = true;					
					this.btnRemove.Enabled = true;
					this.btnClear.Enabled = true;
					this.btnEdit.Enabled = true;
					this.btnUser.Enabled = false;
					this.txtUser.Enabled = false;
					this.nbrInterval.Enabled = false;
					this.nbrNumberOfAlerts.Enabled = false;
				}
			}
			catch{}
		}
		else
		{
			// AddEscallations returns 1 only after the insert succeeds and the new row has been
			// added to the grid; every other path returns -1.
			iReturn = AddEscallations();
			if (iReturn == 1)
			{
				//enable next record
				this.btnSave.Enabled = false;
				this.btnNew.Enabled = true;
				this.btnRemove.Enabled = true;
				this.btnClear.Enabled = true;
				this.btnEdit.Enabled = true;
				this.btnUser.Enabled = false;
				this.txtUser.Enabled = false;
				this.nbrInterval.Enabled = false;
				this.nbrNumberOfAlerts.Enabled = false;
			}
		}
	}
		/// <summary>
		/// Enters add mode: the login is cleared and the picker enabled. Because txtUser is
		/// read-only, a login can only come from the picker. Edit and Remove stay off until the
		/// save finishes, and isEdit false sends Save to AddEscallations.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				this.btnSave.Enabled = true;
				this.btnClear.Enabled = true;
				this.btnNew.Enabled = false;
				this.btnEdit.Enabled =false;
				btnRemove .Enabled = false;
				btnUser.Enabled = true;
				this.txtUser.Enabled = true;
				this.txtUser.Text = "";
				 this.nbrInterval.Enabled = true;
				 this.nbrNumberOfAlerts.Enabled = true;
				xtlEscallation.Enabled = true;
				isEdit = false;
			}
			catch{}
		}

		/// <summary>
		/// Enters edit mode without enabling the user picker, so the login shown stays fixed;
		/// UpdateEscallation uses that login in its WHERE clause, and only the interval and alert
		/// count can change.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				isEdit = true;
				this.btnSave.Enabled = true;
				this.nbrInterval.Enabled = true;
				this.nbrNumberOfAlerts.Enabled = true;
				xtlEscallation.Enabled = true;
			}
			catch{}
		}

		/// <summary>
		/// Removal needs at least one row and a selected node; each missing condition has its own
		/// localised warning.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(xtlEscallation .Nodes .Count > 0)
				{
					
					if(xtlEscallation .Selection.Count > 0)
					{
						RemoveEscallation();
					}
					else
					{
						MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3278"), 1200117, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2114"), 1200118, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"btnRemove_Click",this.Name,"MOM");
				}
				catch{}
			}
		}

		/// <summary>
		/// Returns to browse mode, enables Edit only when rows exist, and refocuses the first node.
		/// On an empty grid the Selection[0] read throws and the catch swallows it, leaving txtUser
		/// as it was.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				DisableAll();
				this.OnAction();
				if (!(xtlEscallation.Nodes.Count == 0))
				{
						btnEdit.Enabled = true;
				}
				xtlEscallation .FocusedNode = this.xtlEscallation.Nodes.FirstNode;
				txtUser.Text = Convert.ToString(xtlEscallation.Selection[0]["LOGIN_NAME"]);
			}
			catch{}
		}
		/// <summary>
		/// Inserts one escalation entry. The steps run in order: board code, convenor lookup,
		/// convenor and permission checks, an empty-login check, a duplicate check, the INSERT,
		/// then the row is appended to roDs and the inputs are reloaded. It returns 1 only at the
		/// end of the success path and -1 from ROW_ERROR.
		/// </summary>
		public int AddEscallations()
		{
			int iNoOfAlert = 1;
			int iInterval = 1;
			int iReturn = -1;
			string sErrMsg = "";
			string sBoardCode = "";
			string[] sSQLs = new string[1];
			string sQuery = "";
			string[] sSQL1 = new string[1];
			string[] sSQL2 = new string[1];
			string[] sSQL3 = new string[1];
			
			
			DataSet roDS = null;
			DataSet data = null;
			WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);

			
			 
			// A failed board-code query is not treated as an error here; sBoardCode stays empty
			// and GetConvener then uses the MOM_MASTER convener.
			sSQL3[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMomId;	
			try
			{
				iReturn = oTools.GetData(oTools.Native, sSQL3, ref data, ref sErrMsg);
				if (iReturn == 1)
				{
					if(data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
					{
						sBoardCode = data.Tables[0].Rows[0]["BOARD_CODE"].ToString();
					}
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
				goto ROW_ERROR;
			} 
			
			try
			{
				iReturn = this.GetConvener(oTools.CompileSQL(sBoardCode),ref roDS,ref sErrMsg);
				
				if(iReturn !=1)
				{
					goto ROW_ERROR;
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
				goto ROW_ERROR;
			}
			// When the convenor query returns no row, all permission checks are skipped and the
			// insert goes ahead.
			if (roDS.Tables[0].Rows.Count > 0)
			{
				// A user who is not the board's convenor is stopped with a localised message
				// before any write.
				if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2277"), 1200097,true),oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					goto ROW_ERROR;
				}
				try
				{
					if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
					{
						
						bool bAssert = true;
						bAssert = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Committee, -1, oTools.LoginName,
							WSecurity.CSecurity.SecurityAccess.ReadWrite, ref sErrMsg);
						
						// if security return false
						if(!bAssert)
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1137")+sErrMsg, 1200098,true),oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							sErrMsg = string.Empty;
							iReturn = -1;
							goto ROW_ERROR;
						}
	

					}
				}
				catch(System.Exception Ex)
				{
					try
					{
						oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
					}
					catch{}
					sErrMsg = Ex.Message;
					goto ROW_ERROR;
				}


			}


			

			// A login is required; with an empty txtUser the localised message becomes sErrMsg and
			// is shown at ROW_ERROR.
			if(txtUser.Text.Trim() == "")
			{
				sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6688"), 1200099,true);
				goto ROW_ERROR;
			}

		sQuery = txtUser.Text.Trim();
		// A value of 0 is stored as 1, so 0 becomes 1 and 5 stays 5; the designer minimums of 1
		// normally keep 0 from occurring.
		iInterval = nbrInterval.Value == 0 ? 1 : Convert.ToInt32(nbrInterval.Value);
		iNoOfAlert = nbrNumberOfAlerts.Value == 0 ? 1 : Convert.ToInt32(nbrNumberOfAlerts.Value);
		
		string sTest = "";
		string[] strQuery = new string[1];
		// Checks whether this login already has an entry for the same meeting and item, so that
		// each login appears at most once per pair.
		sTest = "*,"+ "Select LOGIN_NAME From MOM_ESCAL Where MOM_ID = " + iMomId + "And ITEM_ID = " + iItemId +
				"And LOGIN_NAME =  N'" + oTools.CompileSQL(txtUser.Text.Trim()) + "'";
		strQuery[0] = sTest;
		
		try
		{
			iReturn = oTools.GetData(oTools.Native,strQuery,ref ODsUsers,ref sErrMsg);
			if (iReturn !=1 )
			{
				sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5789"), 1200100, true);
				goto ROW_ERROR;
			}
			// Any matching row rejects the insert with a duplicate message.
			if(ODsUsers.Tables[0].Rows .Count !=0)
			{
				sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5801"), 1200101, true);
				goto ROW_ERROR;
			}
			else
			{
				// New entries are written with STATUS 1.
				string [] sSQL4 = new string[1];
				//SQL Statement
				sSQL4[0] = "Insert into MOM_ESCAL( " +
					"ITEM_ID , MOM_ID ," +
					"LOGIN_NAME , ALERT_INTERVAL , NO_OF_ALERTS , STATUS ) " +
					"Values ( " + 
					iItemId + ", " +
					iMomId + ", " +
					" N'" + oTools.CompileSQL(sQuery) + "' , " +
					iInterval + ", " +
					iNoOfAlert + ", " +
					1 + " )";


				// If ExecuteSQL does not return 1, the form shows whatever message ExecuteSQL put
				// into sErrMsg.
				iReturn = oTools.ExecuteSQL(oTools.Native, sSQL4, ref sSQL1, ref sErrMsg);
				
				if(iReturn !=1)
				{
					goto ROW_ERROR;
				}
				try
				{
					// Adding the row to the bound table shows the new entry in the grid without
					// running the load query again; the row takes the control values as decimals
					// rather than the adjusted iInterval and iNoOfAlert.
					DataRow roNewRow;
					roNewRow = roDs.Tables[0].NewRow();
					roNewRow["LOGIN_NAME"] = txtUser.Text.Trim();
					roNewRow["ALERT_INTERVAL"] = nbrInterval.Value;
					roNewRow["NO_OF_ALERTS"] = nbrNumberOfAlerts.Value;
					roDs.Tables[0].Rows.Add(roNewRow);
					
					// The appended row becomes the last node, so selecting it makes the
					// Selection[0] reads below return the new entry.
					xtlEscallation.Nodes.LastNode .Selected = true;
				
				}
				catch(System.Exception Ex)
				{try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
					sErrMsg = Ex.Message;
					goto ROW_ERROR;
				}

				MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1085"), 1200102, true), oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			
				this.txtUser.Text = "";
				
				txtUser.Text = Convert.ToString(xtlEscallation.Selection[0]["LOGIN_NAME"]);
				nbrInterval.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["ALERT_INTERVAL"]);
				nbrNumberOfAlerts.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["NO_OF_ALERTS"]);
				return iReturn;
			}
					
					
			}
		
		catch(System.Exception Ex)
		{
			try
			{
				oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
			}
			catch{}
			sErrMsg = Ex.Message;
			goto ROW_ERROR;
		}		
		ROW_ERROR:
			if(sErrMsg !="")
			{
				MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return -1;
		}

		/// <summary>
		/// Deletes the selected escalation entry after the same board, convenor and permission
		/// checks used for adding, and after a Yes/No confirmation. It then removes the matching
		/// row from roDs and reloads the inputs from the new selection, or resets the counters to 1
		/// when the list is empty.
		/// </summary>
		private void RemoveEscallation()
		{
			int iReturn = -1;
			string sErrMsg = "";
			string [] sSQL, sResult = new string[1];
			string sLogin="";
			string sBoardCode = "";
			
			sSQL = new string[1];
			string[] sSQL1 = new string[1];
			string[] sSQL2 = new string[1];

			DataSet roDS = null;
			DataSet data = null;
			WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
				
			sSQL2[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMomId;	
			try
			{
				iReturn = oTools.GetData(oTools.Native, sSQL2, ref data, ref sErrMsg);
				if (iReturn == 1)
				{
					if(data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
					{
						sBoardCode = data.Tables[0].Rows[0]["BOARD_CODE"].ToString();
					}
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
			} 
			
			try
			{
				iReturn = this.GetConvener(oTools.CompileSQL(sBoardCode),ref roDS,ref sErrMsg);
				
				if(iReturn !=1)
				{
					goto ROW_ERROR;
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
				goto ROW_ERROR;
			}
			

			// As in AddEscallations, an empty convenor result skips every permission check.
			if (roDS.Tables[0].Rows.Count > 0)
			{
				if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2278"), 1200103,true),oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					goto ROW_ERROR;
				}
				else
				{
					try
					{
						if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
						{
						
							bool bAssert = true;
							bAssert = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Committee, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.ReadWrite, ref sErrMsg);
							// if security return false

							if(!bAssert)
							{
								MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1240")+sErrMsg, 1200104,true),oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								sErrMsg = string.Empty;
								goto ROW_ERROR;
							}
					

						}
					}
					catch(System.Exception Ex)
					{
						try
						{
							oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
						}
						catch{}
						sErrMsg = Ex.Message;
					}
				}
			}
			

			sLogin = "";
			
			if (xtlEscallation.Nodes.Count > 0)
			{
				// The SQL login comes from the selected node, while the local row lookup below
				// uses txtUser; the selection handlers copy one into the other, which keeps the
				// two the same.
				sLogin = oTools.CompileSQL(Convert.ToString(xtlEscallation .Selection[0]["LOGIN_NAME"]));
				sSQL[0] = "Delete From MOM_ESCAL where LOGIN_NAME =   N'" + sLogin + "'" + 
							" And MOM_ID = " + iMomId + " "  +
							"And ITEM_ID = " + iItemId;
				// An empty login stops the removal before the confirmation is shown.
				if(this.txtUser.Text.Trim() == "")
				{
					sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6839"), 1200105, true);
					goto ROW_ERROR;
				}

				// The confirmation text is followed by the login; answering No ends the method
				// with sErrMsg empty, so no further message appears.
				if	(MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_227"), 1200106, true) + sLogin,
					oTools.ApplicationName, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
					DialogResult.Yes)
				{
					try
					{
						iReturn = oTools.ExecuteSQL(oTools.Native, sSQL, ref sResult, ref sErrMsg);

						if(iReturn != 1)
						{
						
							sErrMsg = oTools.GetMessage(" Delete operation failed", 1200107, true);
							goto ROW_ERROR;
						}
						// A result of "0" is reported with a message, and the local row is kept.
						if(sResult[0].ToString() == "0")
						{
							sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6507"), 1200108, true);
							goto ROW_ERROR;
						}

						DataRow roRow = null;
						string sFilter = "";						
						sFilter = this.txtUser.Text.Trim(); 
						// Find uses the LOGIN_NAME primary key set in the Load handler. Delete
						// marks an unchanged row deleted, or drops a row added in this session,
						// and in both cases the row leaves the DefaultView that the grid is bound
						// to.
						roRow = roDs.Tables[0].Rows.Find(sFilter);

						

						roRow.Delete();

						xtlEscallation.RefreshDataSource();


						xtlEscallation.Refresh();
						// The success text is placed in sErrMsg so that the message box at
						// ROW_ERROR shows it as the final confirmation.
						sErrMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5802"), 1200109, true);
						this.txtUser.Text = "";
						
						if (xtlEscallation.Nodes.Count > 0)
						{
							txtUser.Text = Convert.ToString(xtlEscallation .Selection[0]["LOGIN_NAME"]);
							nbrInterval.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["ALERT_INTERVAL"]);
							nbrNumberOfAlerts.Value = (Decimal) Convert.ToInt32(xtlEscallation .Selection[0]["NO_OF_ALERTS"]);	
						}
						else
						{
							nbrInterval.Value = 1;
							nbrNumberOfAlerts.Value = 1;
						}
						}
					catch(System.Exception Ex)
					{
						try
						{
							oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
						}
						catch{}
						sErrMsg = Ex.Message;
						goto ROW_ERROR;
					}
				}
			}
		
			ROW_ERROR:
			if(sErrMsg !="")
			{
				MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private int GetBoard(int iItemId,ref DataSet roDS,ref string rsErr)
		{
			int iReturn = -1;
			string[] sSQL;
			sSQL = new string[1];
			sSQL[0] ="*,Select BOARD_CODE from MOM_MASTER where MOM_ID in (Select MOM_ID from MOM_DETAILS Where ITEM_ID =  " + iItemId + " )";
			try
			{
				iReturn = oTools.GetData(oTools.Native, sSQL, ref roDS, ref rsErr);
				if(iReturn != 1)
				{
					goto ROW_ERROR;
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				rsErr= Ex.Message;
				
			}
			ROW_ERROR:
			return iReturn;
			
		}

		/// <summary>
		/// Updates the interval and alert count of the entry whose login is in txtUser. Unlike add
		/// and remove, the ReadWrite committee check here runs for every user who passes the
		/// convenor test. It returns 1 after a successful update and -1 on every other path.
		/// </summary>
		private int UpdateEscallation()
		{
		
			int iReturn = -1;
			string sErrMsg = "";
			string [] sSQL  = new string[1];
			string [] sResult = new string[1];
			string sBoardCode = "";
			
			
			DataSet roDS = null;
			DataSet data = null;
			WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);

			string[] sSQL3 = new string[1];
			 
			sSQL3[0] = "*,Select BOARD_CODE From MOM_MASTER Where MOM_ID = " + iMomId;	
			try
			{
				iReturn = oTools.GetData(oTools.Native, sSQL3, ref data, ref sErrMsg);
				if (iReturn == 1)
				{
					if(data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
					{
						sBoardCode = data.Tables[0].Rows[0]["BOARD_CODE"].ToString();
					}
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
				goto ROW_ERROR;
			} 
			
			try
			{
				iReturn = this.GetConvener(oTools.CompileSQL(sBoardCode),ref roDS,ref sErrMsg);
				
				if(iReturn !=1)
				{
					goto ROW_ERROR;
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				sErrMsg = Ex.Message;
				goto ROW_ERROR;
			}
			// When the convenor query returns no row, both the convenor test and the security
			// check are skipped.
			if (roDS.Tables[0].Rows.Count > 0)
			{

				if(roDS.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != oTools.LoginName.ToUpper() && sBoardCode != string.Empty)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7683"), 1200110, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					goto ROW_ERROR;
				}
				else
				{
					try
					{
						
						//Assert the security
						bool bAssert = true;
						bAssert = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Committee, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.ReadWrite, ref sErrMsg);
						
						// if security return false
						if(!bAssert)
						{
							MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1687")+sErrMsg, 1200111,true),oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							sErrMsg = string.Empty;
							goto ROW_ERROR;
						}
					

					}
					catch(System.Exception Ex)
					{
						try
						{
							oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
						}
						catch{}
						sErrMsg = Ex.Message;
						goto ROW_ERROR;
					}
				}
				
			}



						
			// With no rows in the grid nothing is written, and the method returns -1 without a
			// message.
			if (xtlEscallation .Nodes .Count > 0)
			{
				sSQL[0] = "Update  MOM_ESCAL " +
					"Set ALERT_INTERVAL = " + this.nbrInterval.Value + ", " +
					"NO_OF_ALERTS =  " + this.nbrNumberOfAlerts.Value + " " +
					"Where MOM_ID =  " + iMomId + " " +
					"And ITEM_ID = " + this.iItemId + " " +
					"And LOGIN_NAME =  N'" + oTools.CompileSQL(this.txtUser.Text.Trim()) + "'";

				try
				{
					iReturn = oTools.ExecuteSQL(oTools.Native,sSQL,ref sResult,ref sErrMsg);
				
					if(iReturn != 1)
					{
						MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1073"), 1200112, true), oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						goto ROW_ERROR;
					}
				
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1088"), 1200114, true), oTools.ApplicationName,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					
					// Writes the new values into the selected node so the grid reflects the update
					// without reloading; returning 1 lets btnSave_Click switch back to browse
					// mode.
					this.xtlEscallation.Selection[0]["ALERT_INTERVAL"] = nbrInterval.Value;
					this.xtlEscallation.Selection[0]["NO_OF_ALERTS"] = nbrNumberOfAlerts.Value;
				
					this.xtlEscallation.RefreshDataSource();
					this.xtlEscallation.Refresh();
					
					return 1;
				}
				catch(System.Exception Ex)
				{
					try
					{
						oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
					}
					catch{}
					sErrMsg = Ex.Message;
					goto ROW_ERROR;

				}			
				
			}
			ROW_ERROR:
			if(sErrMsg !="")
			{
				MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return -1;
		}
		#region OnAction
		/// <summary>
		/// Sets browse mode: the inputs and Save are off, while New, Clear and Remove are on. Edit
		/// is left as it is, because the Load handler's convenor check and btnClear_Click decide
		/// it.
		/// </summary>
		private void OnAction()
		{
			try
			{
				this.btnNew .Enabled = true;
				this.btnClear .Enabled = true;
				this.btnSave .Enabled = false;
				this.btnRemove.Enabled = true;
				this.btnUser.Enabled = false;
				this.txtUser.Enabled = false;
				this.nbrInterval.Enabled = false;
				this.nbrNumberOfAlerts.Enabled = false;
				
			}
			catch{}
		}
		#endregion

		#region Convenor
		/// <summary>
		/// Returns GetData's result code, with the convenor row in roDs. With a board code it reads
		/// BOARD_MSTR; with an empty code it reads MOM_MASTER and aliases convener as convenor.
		/// Because DataTable column lookup ignores case when the name is unique, callers can read
		/// the column as "Convenor" in either case. On an exception it returns -1 with the message
		/// in rsErr.
		/// </summary>
		public int GetConvener(string vsBoard,ref DataSet roDs, ref string rsErr)
		{
			int iReturn = -1;
			string[] sSQL;
			sSQL = new string[1];
			if(vsBoard.Length > 0)
			{
				sSQL[0] = "*, Select convenor From BOARD_MSTR Where BOARD_CODE =  N'" + vsBoard + "'";
			}
			else
			{
				sSQL[0] = "*, Select convener as convenor From MOM_MASTER Where MOM_ID = " + iMomId;
			}
			try
			{
				iReturn = oTools.GetData(oTools.Native, sSQL, ref roDs, ref rsErr);
				if(iReturn != 1)
				{
					goto ROW_ERROR;
				}
			}
			catch(System.Exception Ex)
			{
				try
				{
					oTools.ErrorLog(Ex.ToString(), Ex.Message,"",this.Name,"MOM");
				}
				catch{}
				rsErr = Ex.Message;
			}
			ROW_ERROR:
			return iReturn;
	
		}
		#endregion

		#region Close
		/// <summary>
		/// Closes the dialog; the data has already been written by each save or remove, so nothing
		/// is pending when it closes.
		/// </summary>
		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch{}
		}
		#endregion
		#region  Help
		/// <summary>
		/// Help display is handled entirely by the shared tools object.
		/// </summary>
		private void tsbHelp_Click(object sender, System.EventArgs e)
		{
			oTools.ShowHelp_Event();
		}
		#endregion
	}
}
