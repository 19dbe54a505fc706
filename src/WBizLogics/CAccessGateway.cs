// Stands in for the larger system's business-logic gateway (WBizLogics): runs SQL on the session's one connection.
using System;
using System.Collections;
using System.Data;

namespace WBizLogics
{
    public class CEnum
    {
        public enum ReturnCodes { RS_OK = 1, SUCCESS = 1, FAILURE = -1 }
    }

    public static class CAccessGateway
    {
        public enum SearhModule { ImportActionItems }

        public static CEnum.ReturnCodes ExecuteSQL(string[] vsSql, ref string[] rsResults, ref string rsErr)
        {
            return Shared.Tools.oSession.ExecuteSQL(Shared.Tools.oSession.Native, vsSql, ref rsResults, ref rsErr) == 1
                ? CEnum.ReturnCodes.SUCCESS : CEnum.ReturnCodes.FAILURE;
        }

        /// <summary>The first column of the first row of a plain SELECT (empty when there is none).</summary>
        public static void GetFieldValue(string vsSql, ref string rsValue, ref string rsErr)
        {
            DataSet oDs = null;
            if (Shared.Tools.oSession.GetData(Shared.Tools.oSession.Native, new string[] { "*," + vsSql }, ref oDs, ref rsErr) == 1)
                rsValue = oDs.Tables[0].Rows.Count > 0 ? Convert.ToString(oDs.Tables[0].Rows[0][0]) : string.Empty;
        }

        /// <summary>The value last saved for the module by this login (an empty list when none).</summary>
        public static ArrayList Get_SearchValueFromCache(SearhModule voModule)
        {
            ArrayList oValues = new ArrayList();
            DataTable oDt = null;
            string sErr = string.Empty;
            if (Shared.Tools.oSession.GetDataParam("select SEARCH_TEXT from SEARCH_HISTORY where LOGIN_NAME = @p0 and MODULE = @p1 order by SAVED_ON desc limit 1",
                new object[] { Shared.Tools.oSession.LoginName, voModule.ToString() }, ref oDt, ref sErr) == 1 && oDt.Rows.Count > 0)
                oValues.Add(oDt.Rows[0]["SEARCH_TEXT"].ToString());
            return oValues;
        }

        public static void Save_SearchValueToCache(string vsValue, SearhModule voModule)
        {
            int iRows = 0;
            string sErr = string.Empty;
            Shared.Tools.oSession.ExecuteParam("delete from SEARCH_HISTORY where LOGIN_NAME = @p0 and MODULE = @p1; insert into SEARCH_HISTORY (LOGIN_NAME, MODULE, SEARCH_TEXT, SAVED_ON) values (@p0, @p1, @p2, localtimestamp)",
                new object[] { Shared.Tools.oSession.LoginName, voModule.ToString(), vsValue }, ref iRows, ref sErr);
        }
    }

    /// <summary>The larger system's mail utilities; the module constructs it and sends through Utilities.MailTools.</summary>
    public class CUtilities_Mail
    {
        public CUtilities_Mail(ref Shared.Tools roTools)
        {
        }
    }
}
