// The MOM module's own missing action-point search (frmActionPointLink.cs:145), written new on the shared Search.frmPickList.
using System;
using System.Data;

namespace MOM
{
	/// <summary>
	/// Single pick over ACTION_POINT_MASTER (ACTION_POINT_DESC). OK puts the chosen row into
	/// roDs.Tables[0] (the caller reads the same DataSet after ShowDialog).
	/// </summary>
	public class frmActionPointsSearch : Search.frmPickList
	{
		private Shared.Tools oTools;
		private DataSet oDs;

		public frmActionPointsSearch(ref Shared.Tools roTools, ref DataSet roDs)
		{
			DataTable oDt = null;
			string sErr = "";
			oTools = roTools;
			if (roDs == null)
				roDs = new DataSet();
			oDs = roDs;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActionPointsSearch));
			this.Name = "frmActionPointsSearch";
			try
			{
				if (oTools.GetDataParam("SELECT ACTION_POINT_DESC FROM ACTION_POINT_MASTER ORDER BY ACTION_POINT_DESC", new object[0], ref oDt, ref sErr) != 1)
					throw new Exception(sErr);
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "frmActionPointsSearch", this.Name, "MOM");
				oDt = new DataTable();
				oDt.Columns.Add("ACTION_POINT_DESC", typeof(string));
			}
			SetList("", oDt, false, null);
			resources.ApplyResources(this, "$this");
		}

		protected override void OnChosen(DataTable oDtChosen)
		{
			oDs.Tables.Clear();
			oDs.Tables.Add(oDtChosen);
		}
	}
}
