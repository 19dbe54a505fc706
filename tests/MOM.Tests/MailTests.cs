/*
 * Creates minutes of meeting straight in the database, drives frmMOM's link handlers and the
 * dialogs they open, then reads the .eml files written to the pickup folder to check recipients,
 * subjects and attachments. Each test calls ClearMail just before the action, so Mails returns
 * only what that action produced. Dialog answers are registered with UI.On before the click that
 * opens the dialog. Eml parses only as much of a raw message as the asserts need. UI.Messages is
 * then checked for the message boxes shown on the way.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MOM.Tests
{
    /// <summary>The mails of circulation, approval requests, comments, approval and release, read back from the pickup folder (MailPickupFolder).</summary>
    public class MailTests
    {
        /// <summary>
        /// Pre-incremented in each NewMom call, so the first MOM of a run gets suffix 1 and no two
        /// reference numbers made in one run match.
        /// </summary>
        private static int iNext;

        /// <summary>A MOM of board BRD1 (convener JSMITH, chairman MBROWN): the present attendees as permanent members, the absent ones as invitees.</summary>
        private static int NewMom(Shared.Tools oTools, string[] asPresent, params string[] asAbsent)
        {
            int iRows = 0;
            string sErr = string.Empty;
            int iMomId = UI.NextMOMId(oTools);
            // The row starts uncirculated (IS_CIRCULATED 0) and tied to no object (OBJECT_ID 0,
            // 'OTHERS'). Exactly one inserted row is asserted. With id 57 and a first call, the
            // reference becomes "T-MAIL-57-1".
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO MOM_MASTER (MOM_ID, MOM_REF_NO, OBJECT_ID, OBJECT_TYPE, BOARD_CODE, CREATED_ON, REMARKS, CREATED_BY, MEETING_DATE, STATUS, CONVENER, CHAIRMAN, IS_CIRCULATED) "
                + "VALUES (@p0, @p1, 0, 'OTHERS', 'BRD1', localtimestamp, 'Mail test', 'JSMITH', localtimestamp, 0, 'JSMITH', 'MBROWN', 0)",
                new object[] { iMomId, "T-MAIL-" + iMomId + "-" + (++iNext) }, ref iRows, ref sErr));
            // One muster row per login. USER_TYPE is 0 for present and 1 for absent, and STATUS =
            // 1 - USER_TYPE, so present rows get status 1 and absent rows 0. A login given in both
            // lists is inserted twice and typed as present both times. These inserts' results are
            // not checked.
            foreach (string sLogin in asPresent.Concat(asAbsent))
                oTools.ExecuteParam("INSERT INTO MOM_MUSTER (MOM_ID, LOGIN_NAME, USER_TYPE, STATUS, IS_ADDED_FROM_BOARD) VALUES (@p0, @p1, @p2, 1 - @p2, 1)",
                    new object[] { iMomId, sLogin, asPresent.Contains(sLogin) ? 0 : 1 }, ref iRows, ref sErr);
            return iMomId;
        }

        private static string RefNo(Shared.Tools oTools, int iMomId)
        {
            // Read back because NewMom returns only the id, not the generated reference number.
            return Convert.ToString(oTools.GetScalarParam("SELECT MOM_REF_NO FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { iMomId }));
        }

        /// <summary>Empties the pickup folder.</summary>
        private static void ClearMail()
        {
            // Deletes every file, not only .eml files, so leftovers from earlier tests cannot be
            // counted.
            foreach (string sFile in Directory.GetFiles(Shared.Tools.GetFolder("MailPickupFolder")))
                File.Delete(sFile);
        }

        /// <summary>Each .eml of the pickup folder: its To addresses (sorted, joined by ","), Subject and attachment names.</summary>
        private static Eml[] Mails()
        {
            // File order is whatever the folder listing gives, which is why tests that expect
            // several mails filter them by Subject.
            return Directory.GetFiles(Shared.Tools.GetFolder("MailPickupFolder"), "*.eml").Select(s => new Eml(File.ReadAllText(s))).ToArray();
        }

        /// <summary>
        /// A parsed view of one raw message, holding just the To addresses, the Subject and the
        /// attachment names.
        /// </summary>
        private class Eml
        {
            /// <summary>
            /// To holds the addresses sorted and comma-joined, so an assert does not depend on
            /// their order in the header.
            /// </summary>
            public string To, Subject;
            public string[] Files;

            public Eml(string sText)
            {
                // The header block ends at the first empty line. Folded continuation lines (CRLF
                // then a space or tab) are joined with one space, so a long To header becomes a
                // single line for Header. Text with no empty line makes IndexOf return -1, and
                // Substring then throws.
                string sHead = Regex.Replace(sText.Substring(0, sText.IndexOf("\r\n\r\n")), "\r\n[ \t]+", " ");
                // Keeps only word-and-dot tokens around an @, so display names, quotes and angle
                // brackets are dropped.
                To = string.Join(",", Regex.Matches(Header(sHead, "To"), @"[\w.]+@[\w.]+").Cast<Match>().Select(m => m.Value).OrderBy(s => s));
                Subject = Header(sHead, "Subject").Trim();
                // Searches the whole message, not only the headers, for filename= values with an
                // optional quote, ending at a quote, a line break or a semicolon. Distinct
                // collapses a name that appears more than once.
                Files = Regex.Matches(sText, "filename=\"?([^\"\r\n;]+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToArray();
            }

            private static string Header(string sHead, string sName)
            {
                // With Multiline, ^ and $ match at line ends, but $ matches before \n only, so the
                // \r stays in the capture and is trimmed below. The match is case-sensitive and
                // takes the first header found. A missing header yields an empty string.
                Match oMatch = Regex.Match(sHead, "^" + sName + @":(.*)$", RegexOptions.Multiline);
                return oMatch.Success ? oMatch.Groups[1].Value.TrimEnd('\r') : string.Empty;
            }
        }

        [Fact]
        public void CirculatingMailsThePresentAttendeesWithTheDocuments()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iRows = 0;
            string sErr = string.Empty;
            // Three present attendees and one absent invitee, so the circulation mail should leave
            // out the invitee.
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN", "AKUMAR" }, "LCHEN");
            // Links one file to this MOM so circulation has a document to attach. The link id is
            // the current maximum plus one.
            oTools.ExecuteParam("INSERT INTO DOC_INFO_ASSO (DOC_ID_ASSO, ASSO_INT_REV_NO, FILE_ID, IDOC_ID, LINK_OBJECT_ID, LINK_OBJECT_TYPE, ASSOCIATION_TYPE) "
                + "SELECT COALESCE(MAX(DOC_ID_ASSO), 0) + 1, 0, 1, 1, @p0, 4, 1 FROM DOC_INFO_ASSO", new object[] { iMomId }, ref iRows, ref sErr);
            ClearMail();
            Circulate(oTools, iMomId);
            Eml[] aoMails = Mails();
            Assert.Single(aoMails);
            Assert.Equal("akumar@example.com,jsmith@example.com,mbrown@example.com", aoMails[0].To);
            Assert.Equal("MOM - " + RefNo(oTools, iMomId) + " is circulated.", aoMails[0].Subject);
            Assert.Equal(new[] { "DOC-001.pdf" }, aoMails[0].Files);
            // The SQL concatenation yields "flag circulator", showing the circulated flag is set
            // and the session login is recorded.
            Assert.Equal("1 JSMITH", oTools.GetScalarParam("SELECT IS_CIRCULATED || ' ' || CIRCULATED_BY FROM MOM_MASTER WHERE MOM_ID = @p0", new object[] { iMomId }));
        }

        [Fact]
        public void TheApprovalRequestComposerSendsToTheChairperson()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN" });
            ClearMail();
            // Presses Send in the composer, leaving its To field as the form filled it.
            UI.On<Mail.frmNewMail>(f => UI.Call(f, "btnSend_Click", null, EventArgs.Empty));
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                UI.Call(oMOM, "nbiSendForApproval_LinkClicked", null, null);
            }
            Eml[] aoMails = Mails();
            Assert.Single(aoMails);
            Assert.Equal("mbrown@example.com", aoMails[0].To);
            Assert.Equal("MOM - " + RefNo(oTools, iMomId) + " is send for approval.", aoMails[0].Subject);
            Assert.Contains(WMsg.MsgManager.GetMessage("M_2013"), UI.Messages);
        }

        [Fact]
        public void TheComposerRefusesAnEmptyToAndOneWithoutAnAddress()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN" });
            ClearMail();
            // Two bad To values: one holding only a separator and spaces, and one holding a login
            // that has no e-mail address.
            foreach (string sTo in new[] { " ; ", "TNOMAIL" })
            {
                // A new handler each round sets To, presses Send, and closes the form so the next
                // round opens a fresh composer.
                UI.On<Mail.frmNewMail>(f => { UI.Get<TextBox>(f, "txtTo").Text = sTo; UI.Call(f, "btnSend_Click", null, EventArgs.Empty); f.Close(); });
                using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
                {
                    oMOM.Show();
                    UI.Call(oMOM, "nbiSendForApproval_LinkClicked", null, null);
                }
            }
            Assert.Empty(Mails());
            Assert.Contains(WMsg.MsgManager.GetMessage("M_2014"), UI.Messages);
            // Only the message's ending is compared, because its beginning varies.
            Assert.Contains(UI.Messages, s => s.EndsWith("has no recipient with an e-mail address and was not sent."));
            Assert.DoesNotContain(WMsg.MsgManager.GetMessage("M_2013"), UI.Messages);
        }

        [Fact]
        public void TheChairpersonCommentMailsTheConvener()
        {
            // Signed in as the MOM's chairman, who adds the comment.
            Shared.Tools oTools = UI.Session("MBROWN");
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN" });
            ClearMail();
            // Fills the comment dialog and confirms it with OK.
            UI.On<frmActionTaken>(f => { UI.Get<RichTextBox>(f, "rtxAction").Text = "Looks fine"; UI.Call(f, "btnOk_Click", null, EventArgs.Empty); });
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                UI.Call(oMOM, "nbiAddChairComment_LinkClicked", null, null);
            }
            Eml[] aoMails = Mails();
            Assert.Single(aoMails);
            Assert.Equal("jsmith@example.com", aoMails[0].To);
            Assert.StartsWith("Comments added by Chairperson", aoMails[0].Subject);
            // The subject ends with the reference number in single quotes.
            Assert.EndsWith("'" + RefNo(oTools, iMomId) + "'", aoMails[0].Subject);
        }

        [Fact]
        public void ApprovingMailsTheConvener()
        {
            // The chairman approves, and the convener is expected to get the mail.
            Shared.Tools oTools = UI.Session("MBROWN");
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN" });
            ClearMail();
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                UI.Call(oMOM, "nbiApporveMOM_LinkClicked", null, null);
            }
            Eml[] aoMails = Mails();
            Assert.Single(aoMails);
            Assert.Equal("jsmith@example.com", aoMails[0].To);
            Assert.Equal("MOM Approve pending", aoMails[0].Subject);
            Assert.Contains(WMsg.MsgManager.GetMessage("M_6415"), UI.Messages);
        }

        [Fact]
        public void ReleasingMailsTheActioneesAndTheAttendees()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            int iRows = 0;
            string sErr = string.Empty;
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN", "AKUMAR" });
            // The next item id is the table-wide maximum plus one, so it cannot collide with items
            // of other MOMs.
            int iItemId = Convert.ToInt32(oTools.GetScalarParam("SELECT COALESCE(MAX(ITEM_ID), 0) + 1 FROM MOM_DETAILS", new object[0]));
            // Two statements in one call add an action item and make one attendee its actionee.
            oTools.ExecuteParam("INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, ITEM_DESCRIPTION, COMP_DATE, STATUS, CREATED_ON, CREATED_BY, ACTION_RULE) VALUES (@p0, @p1, 1, 'Send the drawing', localtimestamp, 0, localtimestamp, 'JSMITH', 0); "
                + "INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, 'AKUMAR', 0)", new object[] { iMomId, iItemId }, ref iRows, ref sErr);
            ClearMail();
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                UI.Call(oMOM, "nbiRelease_LinkClicked", null, null);
            }
            string sRefNo = RefNo(oTools, iMomId);
            Eml[] aoMails = Mails();
            // The actionee gets exactly one action-item mail.
            Assert.Equal(new[] { "akumar@example.com" }, aoMails.Where(o => o.Subject == "Action item to you.").Select(o => o.To));
            // One release mail for each attendee, each with a single recipient, and sorted before
            // comparing.
            Assert.Equal(new[] { "akumar@example.com", "jsmith@example.com", "mbrown@example.com" },
                aoMails.Where(o => o.Subject == "The MOM with reference number, '" + sRefNo + "' has been approved and released").Select(o => o.To).OrderBy(s => s));
            // 1 action-item mail plus 3 release mails, so no other mail was sent.
            Assert.Equal(4, aoMails.Length);
        }

        /// <summary>frmMOM's Circulate, answered in frmAttendees with its Circulate button.</summary>
        private static void Circulate(Shared.Tools oTools, int iMomId)
        {
            // Presses Circulate in the attendee dialog and closes it, so control returns to the
            // link handler.
            UI.On<frmAttendees>(f => { UI.Call(f, "btnCirculate_Click", null, EventArgs.Empty); f.Close(); });
            using (frmMOM oMOM = new frmMOM(ref oTools, iMomId))
            {
                oMOM.Show();
                UI.Call(oMOM, "nbiCirculateMOM_LinkClicked", null, null);
            }
        }

        [Fact]
        public void AnAttendeeWithoutAnAddressIsReportedAndLeftOut()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            // The third present login has no e-mail address.
            int iMomId = NewMom(oTools, new[] { "JSMITH", "MBROWN", "TNOMAIL" });
            ClearMail();
            Circulate(oTools, iMomId);
            Eml[] aoMails = Mails();
            Assert.Single(aoMails);
            // That login is missing from To, yet the mail still goes to the others.
            Assert.Equal("jsmith@example.com,mbrown@example.com", aoMails[0].To);
            Assert.Contains(UI.Messages, s => s.Contains("No e-mail address for TNOMAIL"));
        }
    }
}
