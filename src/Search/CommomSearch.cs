// Stands in for the Search module of the larger system: its common pickers and the search history.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Search
{
	/// <summary>
	/// Pickers over the master tables on the shared frmPickList. A pick returns 1 with the chosen
	/// rows in roDs.Tables[0]; Cancel returns 1 with an empty DataSet (the callers then do
	/// nothing), except Get_SelectUsers, where Cancel returns -1 with an empty rsErr.
	/// </summary>
	public class CommomSearch
	{
		public enum SearhModule { MOM }

		private Shared.Tools oTools;

		public CommomSearch(ref Shared.Tools roTools)
		{
			oTools = roTools;
		}

		/// <summary>
		/// Multi-select user picker. roDs in: the users already chosen (Tables[0] with LOGIN_NAME,
		/// may be null). Out: the same table with the new users added (ROW_STATUS 'A') and the
		/// users no longer ticked marked ROW_STATUS 'D'; other rows are left as they were.
		/// </summary>
		public int Get_SelectUsers(ref DataSet roDs, ref string rsErr, bool vbSingle, object voUnused)
		{
			DataTable oDtUsers = null;
			try
			{
				if (oTools.GetDataParam("SELECT LOGIN_NAME, USER_NAME FROM USER_MSTR ORDER BY USER_NAME", new object[0], ref oDtUsers, ref rsErr) != 1)
					return -1;

				List<string> oChecked = new List<string>();
				if (roDs != null && roDs.Tables.Count > 0)
				{
					foreach (DataRow oRow in roDs.Tables[0].Rows)
						if (oRow.RowState != DataRowState.Deleted && !(oRow.Table.Columns.Contains("ROW_STATUS") && oRow["ROW_STATUS"].ToString() == "D"))
							oChecked.Add(oRow["LOGIN_NAME"].ToString());
				}

				DataTable oDtChosen = frmPickList.Choose("Select Users", oDtUsers, !vbSingle, oChecked.ToArray());
				if (oDtChosen == null)
					return -1;

				if (roDs == null)
					roDs = new DataSet();
				if (roDs.Tables.Count == 0)
					roDs.Tables.Add(new DataTable());
				DataTable oDt = roDs.Tables[0];
				if (!oDt.Columns.Contains("LOGIN_NAME")) oDt.Columns.Add("LOGIN_NAME", typeof(string));
				if (!oDt.Columns.Contains("USER_NAME")) oDt.Columns.Add("USER_NAME", typeof(string));
				if (!oDt.Columns.Contains("ROW_STATUS")) oDt.Columns.Add("ROW_STATUS", typeof(string));

				List<string> oPicked = new List<string>();
				foreach (DataRow oRow in oDtChosen.Rows)
				{
					string sLogin = oRow["LOGIN_NAME"].ToString();
					oPicked.Add(sLogin);
					DataRow[] aoFound = oDt.Select("LOGIN_NAME='" + sLogin.Replace("'", "''") + "'");
					if (aoFound.Length == 0)
					{
						DataRow oNew = oDt.NewRow();
						oNew["LOGIN_NAME"] = sLogin;
						oNew["USER_NAME"] = oRow["USER_NAME"];
						oNew["ROW_STATUS"] = "A";
						oDt.Rows.Add(oNew);
					}
					else if (aoFound[0]["ROW_STATUS"].ToString() == "D")
					{
						aoFound[0]["ROW_STATUS"] = "A";
					}
				}
				foreach (DataRow oRow in oDt.Rows)
				{
					if (oRow.RowState != DataRowState.Deleted && !oPicked.Contains(oRow["LOGIN_NAME"].ToString()))
						oRow["ROW_STATUS"] = "D";
				}
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_SelectUsers", "CommomSearch", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>Single user picker: LOGIN_NAME, USER_NAME.</summary>
		public int Get_GroupUsers(ref DataSet roDs, ref string rsErr)
		{
			return Pick("SELECT LOGIN_NAME, USER_NAME FROM USER_MSTR ORDER BY USER_NAME", "Select User", ref roDs, ref rsErr, "Get_GroupUsers");
		}

		/// <summary>Board picker: BOARD_CODE, DESCRIPTION, CONVENOR, CHAIRMAN.</summary>
		public int Get_BoardCode(ref DataSet roDs, ref string rsErr)
		{
			return Pick("SELECT BOARD_CODE, DESCRIPTION, CONVENOR, CHAIRMAN FROM BOARD_MSTR ORDER BY BOARD_CODE", "Select Board", ref roDs, ref rsErr, "Get_BoardCode");
		}

		/// <summary>Order picker: ORDER_ID, ORDER_NO, ORDER_DESCRIPTION, STATUS.</summary>
		public int Get_Order(ref DataSet roDs, bool vbFlag, ref string rsErr, string vsFilter, bool vbFlag2)
		{
			return Pick("SELECT ORDER_ID, ORDER_NO, DESCRIPTION AS ORDER_DESCRIPTION, STATUS FROM ORDER_MSTR ORDER BY ORDER_NO", "Select Project", ref roDs, ref rsErr, "Get_Order");
		}

		/// <summary>Change-request picker: CR_ID, CR_REF_NO, STATUS.</summary>
		public int Get_DCR(ref DataSet roDs, int viFlag, ref string rsErr)
		{
			return Pick("SELECT CR_ID, CR_REF_NO, STATUS FROM CR_MST ORDER BY CR_REF_NO", "Select CR", ref roDs, ref rsErr, "Get_DCR");
		}

		/// <summary>Change-notice picker: DCN_ID, DCN_REF_NO, STATUS.</summary>
		public int Get_DCN(ref DataSet roDs, bool vbFlag, ref string rsErr)
		{
			return Pick("SELECT DCN_ID, DCN_REF_NO, STATUS FROM DCN_MST ORDER BY DCN_REF_NO", "Select CN", ref roDs, ref rsErr, "Get_DCN");
		}

		/// <summary>WBS task picker: TASK_ID, TASK_NAME, ORDER_ID, TASK_REVNO.</summary>
		public int Get_WBSTask(ref DataSet roDs, ref string rsErr)
		{
			return Pick("SELECT TASK_ID, TASK_NAME, ORDER_ID, 0 AS TASK_REVNO FROM WBS_TASK ORDER BY TASK_NAME", "Select Task", ref roDs, ref rsErr, "Get_WBSTask");
		}

		/// <summary>Loads the user's recent search texts of the module, most recent first.</summary>
		public void FillSearchCombo(ToolStripComboBox voCombo, SearhModule veModule)
		{
			DataTable oDt = null;
			string sErr = "";
			try
			{
				if (oTools.GetDataParam("SELECT SEARCH_TEXT FROM SEARCH_HISTORY WHERE LOGIN_NAME = @p0 AND MODULE = @p1 ORDER BY SAVED_ON DESC",
					new object[] { oTools.LoginName, veModule.ToString() }, ref oDt, ref sErr) != 1)
					return;
				voCombo.Items.Clear();
				foreach (DataRow oRow in oDt.Rows)
					voCombo.Items.Add(oRow["SEARCH_TEXT"].ToString());
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "FillSearchCombo", "CommomSearch", "MOM");
			}
		}

		/// <summary>Saves the combo's text as the user's most recent search of the module.</summary>
		public void SaveSearchCombo(ToolStripComboBox voCombo, SearhModule veModule)
		{
			int iRows = 0;
			string sErr = "";
			try
			{
				string sText = voCombo.Text.Trim();
				if (sText == "")
					return;
				if (oTools.ExecuteParam("DELETE FROM SEARCH_HISTORY WHERE LOGIN_NAME = @p0 AND MODULE = @p1 AND SEARCH_TEXT = @p2",
					new object[] { oTools.LoginName, veModule.ToString(), sText }, ref iRows, ref sErr) != 1)
					return;
				if (oTools.ExecuteParam("INSERT INTO SEARCH_HISTORY (LOGIN_NAME, MODULE, SEARCH_TEXT, SAVED_ON) VALUES (@p0, @p1, @p2, @p3)",
					new object[] { oTools.LoginName, veModule.ToString(), sText, DateTime.Now }, ref iRows, ref sErr) != 1)
					return;
				if (!voCombo.Items.Contains(sText))
					voCombo.Items.Insert(0, sText);
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "SaveSearchCombo", "CommomSearch", "MOM");
			}
		}

		/// <summary>Single pick over the rows of sSql; Cancel gives an empty DataSet and 1.</summary>
		private int Pick(string sSql, string sTitle, ref DataSet roDs, ref string rsErr, string sMethod)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam(sSql, new object[0], ref oDt, ref rsErr) != 1)
					return -1;
				DataTable oDtChosen = frmPickList.Choose(sTitle, oDt, false, null);
				roDs = new DataSet();
				if (oDtChosen != null)
					roDs.Tables.Add(oDtChosen.DataSet == null ? oDtChosen : oDtChosen.Copy());
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "CommomSearch", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}
	}
}
