// Stands in for the Utilities module of the larger system: its WBS task lookup.
using System;
using System.Data;

namespace Utilities
{
	public class WBSPublicTools
	{
		private Shared.Tools oTools;

		public WBSPublicTools(ref Shared.Tools roTools)
		{
			oTools = roTools;
		}

		/// <summary>The WBS_TASK row: TASK_ID, TASK_NAME, ORDER_ID.</summary>
		public int Get_TASK_DETAILS(int viTaskId, ref DataSet roDs, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT TASK_ID, TASK_NAME, ORDER_ID FROM WBS_TASK WHERE TASK_ID = @p0",
					new object[] { viTaskId }, ref oDt, ref rsErr) != 1)
					return -1;
				roDs = new DataSet();
				roDs.Tables.Add(oDt.DataSet == null ? oDt : oDt.Copy());
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_TASK_DETAILS", "WBSPublicTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}
	}
}
