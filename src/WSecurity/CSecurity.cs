// Stands in for the larger system's security module (WSecurity): rights are read from the SM_RIGHTS table.
using System;
using System.Data;

namespace WSecurity
{
    public class CSecurity
    {
        public enum SecurityAccess { DoFunction, ReadWrite, Approve, Modify, Update, Add, Delete, Insert, FullAccess }

        private Shared.Tools oTools;

        public CSecurity(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>True when the login holds the right (or FullAccess) on the object; otherwise rsErr tells why.</summary>
        public bool SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects voObject, int viObjectId, string vsLogin, SecurityAccess voAccess, ref string rsErr)
        {
            DataTable oDt = null;
            if (oTools.GetDataParam("select count(*) from SM_RIGHTS where upper(LOGIN_NAME) = upper(@p0) and OBJECT_NAME = @p1 and ACCESS_RIGHT in (@p2, 'FullAccess')",
                new object[] { vsLogin.Trim(), voObject.ToString(), voAccess.ToString() }, ref oDt, ref rsErr) != 1)
                return false;
            if (Convert.ToInt32(oDt.Rows[0][0]) > 0)
                return true;
            rsErr = "You do not have the right to " + voAccess + " on " + voObject + ".";
            return false;
        }
    }

    /// <summary>The security module's own tools; the module constructs it and calls nothing on it.</summary>
    public class Tools
    {
        public Tools(ref Shared.Tools roTools)
        {
        }
    }
}
