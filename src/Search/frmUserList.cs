// Stands in for the Search module of the larger system: its user list dialog, on the shared frmPickList.
using System;
using System.Data;

namespace Search
{
	/// <summary>
	/// Single pick over USER_MSTR (LOGIN_NAME, USER_NAME). With a DataSet, OK puts the chosen row
	/// into its Tables[0] (the caller reads the same DataSet after ShowDialog). The parameterless
	/// form lists the users of the running session (Shared.Tools.oSession).
	/// </summary>
	public class frmUserList : frmPickList
	{
		private Shared.Tools oTools;
		private DataSet oDs;

		public frmUserList()
		{
			LoadUsers(Shared.Tools.oSession);
		}

		public frmUserList(ref Shared.Tools roTools, ref DataSet roDs)
		{
			if (roDs == null)
				roDs = new DataSet();
			oDs = roDs;
			LoadUsers(roTools);
		}

		private void LoadUsers(Shared.Tools voTools)
		{
			DataTable oDt = null;
			string sErr = "";
			oTools = voTools;
			this.Name = "frmUserList";
			try
			{
				if (oTools == null || oTools.GetDataParam("SELECT LOGIN_NAME, USER_NAME FROM USER_MSTR ORDER BY USER_NAME", new object[0], ref oDt, ref sErr) != 1)
					throw new Exception(sErr);
			}
			catch (Exception ex)
			{
				if (oTools != null)
					oTools.ErrorLog(ex.ToString(), ex.Message, "frmUserList", this.Name, "MOM");
				oDt = new DataTable();
				oDt.Columns.Add("LOGIN_NAME", typeof(string));
				oDt.Columns.Add("USER_NAME", typeof(string));
			}
			SetList("Users", oDt, false, null);
		}

		protected override void OnChosen(DataTable oDtChosen)
		{
			if (oDs == null)
				return;
			oDs.Tables.Clear();
			oDs.Tables.Add(oDtChosen);
		}
	}
}
