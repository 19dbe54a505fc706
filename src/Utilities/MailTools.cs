// Stands in for the larger system's mail utilities (Utilities.MailTools): logins are resolved to USER_MSTR.EMAIL_ID and the mail goes out through System.Net.Mail.
using System;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Resolves each login to its USER_MSTR address and sends through an SmtpClient. Every public
    /// method returns 1 on success, or -1 with the reason in rsErr.
    /// </summary>
    public class MailTools
    {
        private Shared.Tools oTools;

        public MailTools(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>One message to every LOGIN_NAME of voRecipients, with the vault files of voAttachments. A login without an
        /// e-mail address is left out and named to the user; rsErr is set when the sending fails or no recipient has an address.</summary>
        public int SendMail(string vsFromLogin, DataSet voRecipients, string vsSubject, string vsBody, DataSet voAttachments, int vi, string vsObjectType, int viObjectId, Shared.Enumerators.Mail.ExternalMailList voKind, ref string rsErr)
        {
            // Collects every login that has no address, filled in by Address, so the user gets one
            // warning for all of them instead of one per login.
            string sNoAddress = string.Empty;
            rsErr = string.Empty;
            try
            {
                using (MailMessage oMail = new MailMessage())
                {
                    // The sender address always comes from the MailFrom setting; vsFromLogin
                    // supplies only the display name.
                    oMail.From = new MailAddress(Shared.Tools.GetSetting("MailFrom"), vsFromLogin);
                    oMail.Subject = vsSubject;
                    oMail.Body = vsBody;
                    foreach (DataRow oRow in voRecipients.Tables[0].Rows)
                    {
                        string sAddress = Address(Convert.ToString(oRow["LOGIN_NAME"]), ref sNoAddress);
                        // MailAddress equality lets To.Contains find an address already added, so
                        // two logins that share an address receive the message once.
                        if (sAddress != null && !oMail.To.Contains(new MailAddress(sAddress)))
                            oMail.To.Add(sAddress);
                    }
                    if (voAttachments != null && voAttachments.Tables.Count > 0)
                        foreach (DataRow oRow in voAttachments.Tables[0].Rows)
                        {
                            DataTable oDt = null;
                            string sErr = string.Empty;
                            // An attachment row is skipped without notice when the lookup fails or
                            // finds no row. The mail is still sent without that file.
                            if (oTools.GetDataParam("select f.STORED_NAME, f.ORIGINAL_F_NAME from FILE_INDEX f join DOC_INFO_ASSO a on a.FILE_ID = f.FILE_ID where a.DOC_ID_ASSO = @p0",
                                new object[] { Convert.ToInt32(oRow["IDOC_ID"]) }, ref oDt, ref sErr) == 1 && oDt.Rows.Count > 0)
                            {
                                Attachment oFile = new Attachment(Path.Combine(Shared.Tools.GetFolder("VaultFolder"), oDt.Rows[0]["STORED_NAME"].ToString()));
                                // Turning '\' into '/' lets GetFileName strip a Windows-style
                                // folder from the stored original name under Mono too, so the
                                // recipient sees only the bare file name.
                                oFile.Name = Path.GetFileName(oDt.Rows[0]["ORIGINAL_F_NAME"].ToString().Replace('\\', '/'));
                                oMail.Attachments.Add(oFile);
                            }
                        }
                    // The warning comes before the recipient check, so the user sees which logins
                    // were left out even when nothing is sent at all.
                    if (sNoAddress.Length > 0)
                        MessageBox.Show(sNoAddress + "The mail \"" + vsSubject.Trim() + "\" was not sent to them.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (oMail.To.Count == 0)
                    {
                        rsErr = "The mail \"" + vsSubject.Trim() + "\" has no recipient with an e-mail address and was not sent.";
                        return -1;
                    }
                    // Sending happens inside the using block; disposing the message then releases
                    // the vault files opened by its attachments.
                    Client().Send(oMail);
                }
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "SendMail", "MailTools", "MOM");
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>One message per row of voRecipients: LOGIN_NAME, SUBJECT, MESSAGE.</summary>
        public int SendMail(DataSet voRecipients, string vsFromLogin, string vsModule, int viObjectId, Shared.Enumerators.Mail.ExternalMailList voKind, ref string rsErr)
        {
            int iRetVal = 1;
            string sErr = string.Empty;
            foreach (DataRow oRow in voRecipients.Tables[0].Rows)
            {
                // Clone copies the schema without rows, so each recipient gets a one-row DataSet
                // with the same columns, LOGIN_NAME included, for the first overload.
                DataSet oDs = voRecipients.Clone();
                oDs.Tables[0].ImportRow(oRow);
                // A failure does not stop the loop. With three rows where the second fails, the
                // first and third are still sent, and the result is -1 with the second's message
                // appended to rsErr.
                if (SendMail(vsFromLogin, oDs, Convert.ToString(oRow["SUBJECT"]).Trim(), Convert.ToString(oRow["MESSAGE"]), null, 0, vsModule, viObjectId, voKind, ref sErr) != 1)
                {
                    rsErr += sErr;
                    iRetVal = -1;
                }
            }
            return iRetVal;
        }

        /// <summary>
        /// The extra parameters are ignored; the call is the same as the six-parameter overload.
        /// </summary>
        public int SendMail(DataSet voRecipients, string vsFromLogin, string vsModule, int viObjectId, int vi, Shared.Enumerators.Mail.ExternalMailList voKind, bool vb, int vi2, int vi3, ref string rsErr)
        {
            return SendMail(voRecipients, vsFromLogin, vsModule, viObjectId, voKind, ref rsErr);
        }

        /// <summary>The login's e-mail address; null (and the login named in rsNoAddress) when it has none.</summary>
        private string Address(string vsLogin, ref string rsNoAddress)
        {
            DataTable oDt = null;
            string sErr = string.Empty;
            // The query's return code is not checked: a failed lookup leaves oDt null or empty and
            // counts as "no address". Logins match regardless of case and surrounding spaces.
            oTools.GetDataParam("select EMAIL_ID from USER_MSTR where upper(LOGIN_NAME) = upper(@p0)", new object[] { vsLogin.Trim() }, ref oDt, ref sErr);
            if (oDt != null && oDt.Rows.Count > 0 && Convert.ToString(oDt.Rows[0][0]).Trim().Length > 0)
                return oDt.Rows[0][0].ToString().Trim();
            rsNoAddress += "No e-mail address for " + vsLogin.Trim() + ". ";
            return null;
        }

        /// <summary>The mail settings of App.config (system.net/mailSettings); MailPickupFolder, when set, delivers to that folder.</summary>
        private static SmtpClient Client()
        {
            SmtpClient oClient = new SmtpClient();
            // A non-empty MailPickupFolder makes Send write the message as a file into that folder
            // instead of connecting to a server.
            if (Shared.Tools.GetSetting("MailPickupFolder").Length > 0)
            {
                oClient.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                oClient.PickupDirectoryLocation = Shared.Tools.GetFolder("MailPickupFolder");
            }
            return oClient;
        }
    }
}
