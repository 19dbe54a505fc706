/*
 * Opens the item-detail, add and escalation dialogs for the meeting, and lets the user pick the
 * reference (document, order, DCR, DCN or task) and board through search dialogs, copying the
 * chosen row into txtRef or txtBoard. Each picker runs the same gate: a search call must return 1,
 * and the returned DataSet must hold at least one table with at least one row, or the method
 * leaves the fields untouched. Document, DCR and DCN picks are also refused for some statuses. For
 * DCR and DCN, that status is read again with a direct SQL query and mapped to an enum. Every item
 * dialog subscribes its FillGrid event to a handler that reloads the grid through FillMOMItems.
 * Most methods log exceptions through oTools.ErrorLog rather than rethrowing them.
 */
using System;
using System.Data;
using System.Windows.Forms;


using WMsg;
using Document;
using Search;
using Utilities;

namespace MOM
{
	public partial class frmMOM : System.Windows.Forms.Form
	{
		#region Show Items Details

		/// <summary>
		/// Opens the item dialog in mode 3 for the first selected row of the focused grid view, and
		/// warns if no row is selected. If the grid row is null, ItemId and MOM_ID are passed as 0.
		/// A FocusedView that is not a GridView throws an InvalidCastException, which is only
		/// logged.
		/// </summary>
		public void ShowItemsDetails()
		{
			DataRow drValues = null;
			DevExpress.XtraGrid.Views.Grid.GridView dgHistBGE = null;
			int iCurrentId = 0;
			int iMOMId = 0;
			try
			{
				dgHistBGE = (DevExpress.XtraGrid.Views.Grid.GridView) gridMOM.FocusedView;
				if (dgHistBGE.SelectedRowsCount<=0)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3272"), 1200504, true), oTools.ApplicationName,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
					return;
				}  
				
				// GetSelectedRows can hold several handles, but only index 0 is used, so with a
				// multi-row selection the first handle in that array wins.
				drValues = dgHistBGE.GetDataRow(dgHistBGE.GetSelectedRows()[0]);
				if (drValues != null)
				{
					iCurrentId = Convert.ToInt32(drValues["ITEM_ID"]);
					iMOMId = Convert.ToInt32(drValues["MOM_ID"]);
					
				}  

				var oPointsAdd  = new frmMOMPointsAdd(ref oTools, iTagMOMId, iPassItemId, sCurrentBoard);
				oPointsAdd.ItemId = iCurrentId;
				oPointsAdd.MOM_ID = iMOMId;
				oPointsAdd.CreatedDate = sCreatedDate;
				// The dialog raises FillGrid to have this form reload its items, and ShowDialog
				// blocks until the dialog closes.
				oPointsAdd.FillGrid += new frmMOMPointsAdd.FillGridEventHandler(	oPointsAdd_FillGrid);
				oPointsAdd.CallForEdit = 3;
				oPointsAdd.ShowDialog();

			}
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
			}
			
		}
		#endregion

		#region ShowItemsAddForDisplay

		/// <summary>
		/// Same flow as ShowItemsDetails, but returns silently when nothing is selected and opens
		/// the dialog with CallForEdit = 2.
		/// </summary>
		public void ShowItemsAddForDislay()
		{
			DataRow drValues = null;
			DevExpress.XtraGrid.Views.Grid.GridView dgHistBGE = null;
			int iCurrentId = 0;
			int iMOMId = 0;
			try
			{
				dgHistBGE = (DevExpress.XtraGrid.Views.Grid.GridView) gridMOM.FocusedView;
				if (dgHistBGE.SelectedRowsCount<=0)
				{
					return;
				}  

				drValues = dgHistBGE.GetDataRow(dgHistBGE.GetSelectedRows()[0]);
				if (drValues != null)
				{
					iCurrentId = Convert.ToInt32(drValues["ITEM_ID"]);
					iMOMId = Convert.ToInt32(drValues["MOM_ID"]);
					
				}  

				var oPointsAdd  = new frmMOMPointsAdd(ref oTools, iTagMOMId, iPassItemId, sCurrentBoard);
				oPointsAdd.ItemId = iCurrentId;
				oPointsAdd.MOM_ID = iMOMId;
				oPointsAdd.CreatedDate = sCreatedDate;
				oPointsAdd.FillGrid += new frmMOMPointsAdd.FillGridEventHandler(	oPointsAdd_FillGrid);
				oPointsAdd.CallForEdit = 2;
				oPointsAdd.ShowDialog();

			}
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
			}
			
		}
		#endregion

		#region ShowItemsAdd

		/// <summary>
		/// Opens the item dialog for a new entry through the constructor overload that takes
		/// iNewItem_ID. ItemId, MOM_ID and CallForEdit are not set here, so the dialog's own
		/// defaults apply.
		/// </summary>
		public void ShowItemsAdd()
		{
			try
			{
				var oPointsAdd  = new frmMOMPointsAdd(ref oTools, iTagMOMId, sCurrentBoard, iNewItem_ID);
				oPointsAdd.CreatedDate = sCreatedDate;
				
				oPointsAdd.FillGrid += new frmMOMPointsAdd.FillGridEventHandler(	oPointsAdd_FillGrid);
				
				oPointsAdd.ShowDialog();


			}
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
			}
			
		}


		#endregion

        /// <summary>
        /// Reloads the items grid after the dialog signals a change. Any exception from
        /// FillMOMItems is discarded, so a failed reload leaves the old grid contents without a
        /// message.
        /// </summary>
        private void oPointsAdd_FillGrid(object sender, frmMOMPointsAdd.FillGridEventArgs Fe)
		{
			try
			{
				FillMOMItems();
			}
			catch
			{}
		}

		#region Excel Import

        /// <summary>
        /// Same reload as oPointsAdd_FillGrid, with the same handler signature, so it can be
        /// attached to any FillGrid event.
        /// </summary>
        private void ExcelImport_FillGrid(object sender, frmMOMPointsAdd.FillGridEventArgs Fe)
		{
			try
			{
				FillMOMItems();
			}
			catch
			{}
		}
		#endregion

		#region OpenImport

        /// <summary>
        /// Identical reload handler, also swallowing any exception.
        /// </summary>
        private void OpenImport_FillGrid(object sender, frmMOMPointsAdd.FillGridEventArgs Fe)
		{
			try
			{
				FillMOMItems();
			}
			catch
			{}
		}


		#endregion

		#region Show Escalation
		/// <summary>
		/// Opens the escalation dialog for the current meeting and item ids. sRetMsg is set only in
		/// the catch block, so the error box appears only after an exception.
		/// </summary>
		private void ShowEscallation()
		{
			string sRetMsg="";
			try
			{							
				var oEscalation = new frmMOMEscalation(ref oTools, iTagMOMId, iPassItemId);
				oEscalation.ShowDialog();
			}
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}	
				sRetMsg=oException.Message;
			}

			if(sRetMsg != "") 
			{
                System.Windows.Forms.MessageBox.Show(sRetMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Select Document
		
		/// <summary>
		/// Lets the user pick a document and stores its IDOC_ID in txtRef.Tag and DOC_NO in
		/// txtRef.Text. The finally block shows any non-empty sRetMsg, including one left by a
		/// failed status lookup or by an exception.
		/// </summary>
		public  void SelectDocument()
		{
            int iRetVal = -1;
            int iStatus = 0;
            string sRetMsg = "";
            DataSet Ds = null;

			try
			{
				var ETsObject = new Document.DocumentTools(ref oTools);
				var oTools1 = new Utilities.DocumentTools(ref oTools);
				
				// A return value other than 1 means the search failed or was cancelled; only the
				// first row of the first table is used afterwards.
				iRetVal = ETsObject.Get_Documents(ref Ds, ref sRetMsg, true);
				if(iRetVal !=1)
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(Ds == null)									
					return;	
				
				if(Ds.Tables.Count==0)							
					return;
				
				if(Ds.Tables[0].Rows.Count==0)					
					return;


				// IDOC_ID goes through ToString and Convert.ToInt32, so a null or non-numeric id
				// throws and ends in the catch block.
				iRetVal = oTools1.Get_Document_Status(Convert.ToInt32(Ds.Tables[0].Rows[0]["IDOC_ID"].ToString()),ref iStatus, ref sRetMsg);
				if(iRetVal !=1)
					return;


				// Statuses 1, 3 and 4 block the selection, each with its own message, while any
				// other status value falls through and the document is accepted.
				if (iStatus == 1)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7856"), 1200175, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else if (iStatus == 3)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7855"), 1200177, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else if (iStatus == 4)
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7858"), 1200178, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				
				txtRef.Tag = Ds.Tables[0].Rows[0]["IDOC_ID"].ToString();
				txtRef.Text = Ds.Tables[0].Rows[0]["DOC_NO"].ToString();

                int _intRevNo = -1;
                // Int32.TryParse sets the out value to 0 when parsing fails, so an empty
                // INT_REV_NO gives iObjectRevNo 0; only a parsed negative number leaves
                // iObjectRevNo unchanged.
                Int32.TryParse(Ds.Tables[0].Rows[0]["INT_REV_NO"].ToString(), out _intRevNo);
				if (_intRevNo >= 0) iObjectRevNo = _intRevNo;
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
			finally
			{
				if (sRetMsg != "") 
				{
	                System.Windows.Forms.MessageBox.Show(sRetMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
		}
		#endregion
	
		#region Select Board
		
		/// <summary>
		/// Lets the user pick a board code and writes only its text to txtBoard; txtBoard.Tag is
		/// left as it was.
		/// </summary>
		public  void SelectBoard()
		{
            int iRetVal = -1;
            string sRetMsg = "";
            DataSet Ds = null;

			try
			{
				var oSearch= new CommomSearch(ref oTools);
				
				iRetVal = oSearch.Get_BoardCode(ref Ds, ref sRetMsg);
				if(iRetVal !=1)
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(Ds == null)									
					return;	
				
				if(Ds.Tables.Count==0)							
					return;
				
				if(Ds.Tables[0].Rows.Count==0)					
					return;

				txtBoard.Text = Ds.Tables[0].Rows[0]["BOARD_CODE"].ToString();
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
			finally
			{
				if (sRetMsg != "")
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}
		#endregion	

		#region Select Order
		
		/// <summary>
		/// Lets the user pick an order, writing ORDER_ID to txtRef.Tag, ORDER_DESCRIPTION to
		/// txtRef.Text and ORDER_NO to sOrderNo. UpdateSerial takes an order number as its first
		/// argument.
		/// </summary>
		public void SelectOrder()
		{
            int iRetVal = -1;
            string sRetMsg = "";
            DataSet Ds = null;

            try
			{
				var oSearch= new CommomSearch(ref oTools);
				iRetVal = oSearch.Get_Order(ref Ds, false, ref sRetMsg,"",false);
				if(iRetVal !=1)	
				{
                    MessageBox.Show(sRetMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if(Ds == null)									
					return;	
				
				if(Ds.Tables.Count==0)							
					return;
				
				if(Ds.Tables[0].Rows.Count==0)					
					return;


				txtRef.Tag = Ds.Tables[0].Rows[0]["ORDER_ID"].ToString();
				txtRef.Text = Ds.Tables[0].Rows[0]["ORDER_DESCRIPTION"].ToString();
				sOrderNo = Ds.Tables[0].Rows[0]["ORDER_NO"].ToString();
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
			finally
			{
				if (sRetMsg != "")
				{
	                MessageBox.Show(sRetMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		#endregion	

		#region Select DCR
		
		/// <summary>
		/// Lets the user pick a DCR and refuses approved or rejected ones. This method has no
		/// finally block, so exceptions are only logged and no message box follows.
		/// </summary>
		public void SelectDCR()
		{
            int iRetVal = -1;
            EDCR_STATUS eStatus = EDCR_STATUS.UNKNOWN;
            string sRetMsg = "";
            DataSet Ds = null;

			try
			{
				var oSearch= new CommomSearch(ref oTools);
				iRetVal = oSearch.Get_DCR(ref Ds, 0,ref sRetMsg);
				if(iRetVal !=1)
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(Ds == null)					
					return;								
				
				if(Ds.Tables.Count==0)			
					return;
				
				if(Ds.Tables[0].Rows.Count==0)	
					return;

                
				// int.Parse yields an int, so overload resolution picks GetDCRstatus(int), which
				// queries CR_MST, rather than the object overload.
				eStatus = GetDCRstatus (int.Parse(Ds.Tables[0].Rows[0]["CR_ID"].ToString()));
				// UNKNOWN covers a failed query, a missing row or an unmapped stored value, and
				// ends the pick with no message. Any other status, such as 0, 1 or 4, is accepted.
				if (eStatus == EDCR_STATUS.UNKNOWN)  
				{
					return;
				}
				else if (eStatus == EDCR_STATUS.APPROVED) 
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7853"), 1200179, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else if (eStatus == EDCR_STATUS.REJECTED) 
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7854"), 1200180, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				txtRef.Tag = Ds.Tables[0].Rows[0]["CR_ID"].ToString();
				txtRef.Text = Ds.Tables[0].Rows[0]["CR_REF_NO"].ToString();
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
		}
		#endregion

		#region Select DCN
		/// <summary>
		/// Same flow as SelectDCR for DCNs: approved or rejected DCNs are refused, UNKNOWN returns
		/// silently, and exceptions are only logged.
		/// </summary>
		public void SelectDCN()
		{
            int iRetVal = -1;
            EDCN_STATUS eStatus = EDCN_STATUS.UNKNOWN;
            string sRetMsg = "";
            DataSet Ds = null;

			try
			{
				CommomSearch oSearch= new CommomSearch(ref oTools);
				iRetVal = oSearch.Get_DCN(ref Ds, false,ref sRetMsg);
				if(iRetVal !=1)
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(Ds==null)					
					return;																				
				
				if(Ds.Tables.Count==0)			
					return;
				
				if(Ds.Tables[0].Rows.Count==0)	
					return;

				// As in SelectDCR, the int argument selects GetDCNstatus(int), which reads
				// DCN_MST.
				eStatus = GetDCNstatus (int.Parse(Ds.Tables[0].Rows[0]["DCN_ID"].ToString()));
				if (eStatus == EDCN_STATUS.UNKNOWN)  
				{
					return;
				}
				else if (eStatus == EDCN_STATUS.APPROVED) 
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3893"), 1200181, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				else if (eStatus == EDCN_STATUS.REJECTED) 
				{
					MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3894"), 1200182, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				txtRef.Tag = Ds.Tables[0].Rows[0]["DCN_ID"].ToString();
				txtRef.Text = Ds.Tables[0].Rows[0]["DCN_REF_NO"].ToString();
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
		}  
		#endregion

		#region Select Task
		
		/// <summary>
		/// Lets the user pick a WBS task and sets txtRef from TASK_ID and TASK_NAME.
		/// </summary>
		public void SelectTask()
		{
            int iRetVal = -1;
            string sRetMsg = "";
            DataSet Ds = null;
			try
			{
				var oSearch= new CommomSearch(ref oTools);
				iRetVal = oSearch.Get_WBSTask(ref Ds,ref sRetMsg);
				if(iRetVal !=1)
				{
					MessageBox.Show(sRetMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				if(Ds == null)						
					return;																
				
				if(Ds.Tables.Count==0)				
					return;
				
				if(Ds.Tables[0].Rows.Count==0)	
				{
					// An empty result sets a message that the finally block then shows, unlike the
					// other pickers, which return silently on zero rows.
					sRetMsg = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6495"), 1200183, true);
					return;
				}

				txtRef.Tag = Ds.Tables[0].Rows[0]["TASK_ID"].ToString();
				txtRef.Text =Ds.Tables[0].Rows[0]["TASK_NAME"].ToString();

                int _intRevNo = -1;
                // Assigned without a range check: TryParse writes 0 on failure, so an unparsable
                // TASK_REVNO gives iObjectRevNo 0.
                Int32.TryParse(Ds.Tables[0].Rows[0]["TASK_REVNO"].ToString(), out _intRevNo);
                iObjectRevNo = _intRevNo;
			}  
			catch(Exception oException)
			{
				try
				{
					oTools.ErrorLog(oException.ToString(),oException.Message,"",this.Name,"MOM");
				}
				catch{}
				sRetMsg=oException.Message;
			}
			finally
			{
				if(sRetMsg != "") 
				{
	                System.Windows.Forms.MessageBox.Show(sRetMsg, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}  
			}
		}
		#endregion

		#region Clear Main MOM
		/// <summary>
		/// Resets the form to a blank new meeting: clears the header fields and both grids, resets
		/// the dates to now, and disables Edit and Remove. btnNew is enabled only when
		/// bCanCreateMOM is true.
		/// </summary>
		public void ClearMainMOM()
		{
			txtMOMRefNo.Text = "";
			txtApprovedBy.Text = "";
			txtApprovedOn.Text = "";
			txtBoard.Text = "";
			txtDetails.Text="";
			txtRef.Text="";
			txtSubject.Text="";
			txtVenue.Text="";
			txtCreatedBy.Text="";
			txtCreatedOn.Text="";
			txtCirculatedBy.Text = "";
			txtCirculatedOn.Text = "";
			txtDetails.Text = "";
			txtConvener.Text = "";
			txtChairman.Text = "";
			this.Text = "Minutes Of Meeting - New";
			Shared.UIOperations.Rename(this.Text,this);
			// The form Tag takes the new title text.
			this.Tag =  this.Text;
			norDiffer.Text = "0";
			if (bCanCreateMOM) btnNew.Enabled  = true;			
			else				bCanCreateMOM = false;
			btnOpen.Enabled  = true;
            cmbMeetingFor.Text = "";
            dtpMeetingDate.Value = DateTime.Now;
			cmbMeetingFor.SelectedIndex = -1;
			// RefreshDataSource and Refresh after clearing DataSource make the grid drop the rows
			// it still shows.
			grdActioItems.DataSource = null;
			grdActioItems.RefreshDataSource();
			grdActioItems.Refresh();
			gridMOM.DataSource = null;
			txtStatus.Text = "";
			txtStatus.Tag = "";
			txtBoard.Tag = "";
			// Unchecking the pickers and setting them to the current time leaves no start or end
			// time selected.
			norStartDateTime.Checked = false;
            norStartDateTime.Value = DateTime.Now;
			norEndTime.Checked = false;
            norEndTime.Value = DateTime.Now;
			btnEdit.Enabled = false;
			btnRemove.Enabled = false;
		}
		#endregion

		#region Update Serial 
		/// <summary>
		/// Adds one to NEXT_SERIAL_NO for the given order and board. It returns 1 on success and -1
		/// on failure, including any exception.
		/// </summary>
		public  int UpdateSerial(string vsOrderNumber, string vsBoard)
		{
			int iRetVal = -1;				// Returned value from function.
			int iOrderId = 0;
			string sRetMsg = "";			// Return Message from function & class.
			var sValues = new string[1];

			var sFields = new string[1];
			var oTools1 = new Utilities.OrderTools(ref oTools);
			try
			{
				#region Find Id of the order number
				// The order number is first turned into its numeric ORDER_ID, and any lookup
				// result other than 1 returns -1.
				iRetVal = oTools1.Find_OrderId(vsOrderNumber , ref iOrderId, ref sRetMsg);
				if(iRetVal!=1)
				{
					return -1;
				}    
				#endregion
				
				#region Update serial number
				if(iOrderId!=0)
				{
					// iOrderId is an int, so only digits enter the SQL there. The board text goes
					// through oTools.CompileSQL inside an N'' literal. For example, order id 12
					// and board A gives the condition ORDER_ID = 12 And BOARD_CODE = N'A'.
					sValues[0] = "Update ORDER_MOM_BOARD Set NEXT_SERIAL_NO = NEXT_SERIAL_NO + 1 Where " +
						" ORDER_ID = " + iOrderId + " And "+
						" BOARD_CODE =  N'" + oTools.CompileSQL(vsBoard) + "'";
				} 
				
				// Runs the statement array on the Native connection, and any result other than 1
				// returns -1.
				iRetVal = oTools.ExecuteSQL(oTools.Native, sValues, ref sFields, ref sRetMsg);
				if(iRetVal!=1)
				{
					return -1;
				}  
				#endregion

				return 1;
			}
			catch
			{
				return -1;	
			}
		}
		#endregion

		#region DCR Status
		/// <summary>
		/// The numeric values match the stored status codes that GetDCRstatus maps, so SUBMITTED is
		/// 4 even though it is declared before APPROVED (2). UNKNOWN (10) is not a mapped code; it
		/// is the fallback.
		/// </summary>
		public enum EDCR_STATUS
		{
			ACTION_PENDING			=	0,
			WORK_IN_PROGRESS		=	1,
			SUBMITTED				=	4,
			APPROVED				=	2,
			REJECTED				=	3,
			UNKNOWN					=	10
		} 

		/// <summary>
		/// Maps a stored DCR status value to the enum. Non-numeric text, DBNull (whose ToString is
		/// empty), null, or a number outside 0 to 4 all give UNKNOWN; for example, "2" gives
		/// APPROVED and "7" gives UNKNOWN.
		/// </summary>
		public EDCR_STATUS GetDCRstatus(object voStatus)
		{
			try
			{
				switch (int.Parse(voStatus.ToString()))
				{
					case 0:
						return EDCR_STATUS.ACTION_PENDING;
					case 1:
						return EDCR_STATUS.WORK_IN_PROGRESS;
					case 4:
						return EDCR_STATUS.SUBMITTED;
					case 2:
						return EDCR_STATUS.APPROVED;
					case 3:
						return EDCR_STATUS.REJECTED;
				}
			}
			catch{}
			// Reached both when the switch matches no case and after a caught parse or null error.
			return EDCR_STATUS.UNKNOWN;
		}

		/// <summary>
		/// Same codes as EDCR_STATUS without SUBMITTED, so a stored 4 maps to UNKNOWN here.
		/// </summary>
		public enum EDCN_STATUS
		{
			ACTION_PENDING			=	0,
			WORK_IN_PROGRESS		=	1,
			APPROVED				=	2,
			REJECTED				=	3,
			UNKNOWN					=	10
		}

		/// <summary>
		/// Maps a stored DCN status value to the enum as GetDCRstatus(object) does, but only codes
		/// 0 to 3 are recognised.
		/// </summary>
		public EDCN_STATUS GetDCNstatus(object voStatus)
		{
			try
			{
				switch (int.Parse(voStatus.ToString()))
				{
					case 0:
						return EDCN_STATUS.ACTION_PENDING;
					case 1:
						return EDCN_STATUS.WORK_IN_PROGRESS;
					case 2:
						return EDCN_STATUS.APPROVED;
					case 3:
						return EDCN_STATUS.REJECTED;
				}
			}
			catch{}
			return EDCN_STATUS.UNKNOWN;
		}

		/// <summary>
		/// Reads STATUS for one CR_ID through oTools.GetData and maps it with the object overload,
		/// falling back to UNKNOWN on a failed query, no rows or an exception.
		/// </summary>
		public EDCR_STATUS GetDCRstatus(int viDcrId)
		{
            int iRetVal = -1;
            DataSet Ds = null;
            string sRetMsg = string.Empty;

            var Fields = new string[] { "*,SELECT STATUS FROM CR_MST WHERE CR_ID = " + viDcrId };
            try
			{
				iRetVal = oTools.GetData(oTools.Native, Fields, ref Ds, ref sRetMsg);
                // Only -1 counts as failure here; a null Ds throws a NullReferenceException, which
                // the catch turns into UNKNOWN.
                if (iRetVal == -1 || Ds.Tables[0].Rows.Count <= 0)
                    return EDCR_STATUS.UNKNOWN;

				// The first column of the first row holds STATUS, since the query selects only
				// that column.
				return GetDCRstatus(Ds.Tables[0].Rows[0][0]);
			}
			catch
			{
				return EDCR_STATUS.UNKNOWN;
			}
		}

		/// <summary>
		/// Same lookup as GetDCRstatus(int) against DCN_MST by DCN_ID.
		/// </summary>
		public EDCN_STATUS GetDCNstatus(int viDcnId)
		{
            int iRetVal = -1;
            DataSet Ds = null;
            string sRetMsg = string.Empty;

			var Fields = new string[1];
			Fields[0] = "*,"+"SELECT STATUS FROM DCN_MST WHERE DCN_ID = "+ viDcnId;
			try
			{
				iRetVal = oTools.GetData(oTools.Native, Fields, ref Ds, ref sRetMsg);
                if (iRetVal == -1 || Ds.Tables[0].Rows.Count <= 0)
                    return EDCN_STATUS.UNKNOWN;

				// Passing the cell as object routes it to GetDCNstatus(object), so a DBNull status
				// yields UNKNOWN.
				return GetDCNstatus(Ds.Tables[0].Rows[0][0]);
			}
			catch
			{
				return EDCN_STATUS.UNKNOWN;
			}
		}
		#endregion
	}
}
