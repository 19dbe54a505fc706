// Stands in for the larger system's Excel automation class (Excel_Interface, home uncertain): frmMOM.MailsAndBulkItems.cs only constructs it.
namespace AppLink
{
    public class Excel_Interface
    {
        public Excel_Interface()
        {
        }
    }
}
