// Stands in for the Document module of the larger system: its document picker and document header lookup.
using System;
using System.Data;

namespace Document
{
	public class DocumentTools
	{
		private Shared.Tools oTools;

		public DocumentTools(ref Shared.Tools roTools)
		{
			oTools = roTools;
		}

		/// <summary>
		/// Document picker over DOC_MSTR; IDOC_ID is the first column. 1 with the chosen row in
		/// roDs.Tables[0], or with an empty DataSet when cancelled; -1 on failure.
		/// </summary>
		public int Get_Documents(ref DataSet roDs, ref string rsErr, bool vbSingle)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT IDOC_ID, DOC_NO, DESCRIPTION, REVISION_NO, REVISION_NO AS INT_REV_NO, STATUS FROM DOC_MSTR ORDER BY DOC_NO",
					new object[0], ref oDt, ref rsErr) != 1)
					return -1;
				DataTable oDtChosen = Search.frmPickList.Choose("Select Document", oDt, false, null);
				roDs = new DataSet();
				if (oDtChosen != null)
					roDs.Tables.Add(oDtChosen.DataSet == null ? oDtChosen : oDtChosen.Copy());
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_Documents", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>The DOC_MSTR row of the document (no row when it does not exist).</summary>
		public int Get_BasicDocumentDetails(int viDocId, ref DataSet roDs, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT IDOC_ID, DOC_NO, DESCRIPTION, REVISION_NO, STATUS, ORDER_ID, FILE_ID FROM DOC_MSTR WHERE IDOC_ID = @p0",
					new object[] { viDocId }, ref oDt, ref rsErr) != 1)
					return -1;
				roDs = new DataSet();
				roDs.Tables.Add(oDt.DataSet == null ? oDt : oDt.Copy());
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_BasicDocumentDetails", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}
	}
}
