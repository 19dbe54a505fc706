namespace MOM
{
    /// <summary>
    /// The MOM module's own enumerations. Inside namespace MOM an unqualified Enumerators.X
    /// binds to this class, not to Shared.Enumerators.
    /// </summary>
    public class Enumerators
    {
        /// <summary>Who opened frmMOM (frmMOM.CalledByObject); frmMOM.DeleteItemAndButtons.cs tests 1.</summary>
        public enum CallingObject { Dashboard = 1 }

        /// <summary>Message ids handed to Tools.GetMessage(text, id, true) by frmShowMOM.</summary>
        public enum Message { MOM_LitsError = 1200510, MOmList = 1200511 }
    }

    public class Nucleus_MOMEnumerators
    {
        /// <summary>
        /// Compared with MOMTools.CheckStatus (MOM_MASTER.STATUS). Archived minutes are the
        /// closed ones (STATUS 2): frmMomAttachments locks Add/Remove only for them.
        /// </summary>
        public enum Mom_Status { MOM_ARCHIVED = 2 }
    }
}
