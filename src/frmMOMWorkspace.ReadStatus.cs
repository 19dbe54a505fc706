namespace MOM
{
    public partial class frmMOMWorkspace
    {
        /// <summary>Read state of the selected workspace rows (IS_READ 0/1, or mixed).</summary>
        enum ReadStatus { Unread = 0, Read = 1, Both = 2 }
    }
}
