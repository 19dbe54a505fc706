/*
 * Checks two services the MOM forms depend on, against the live database.
 * CSecurity.SM_CheckSecurity answers for a login, an object and an access right from rows in
 * SM_RIGHTS. NumberGen hands out MOM reference numbers and records the object each one was saved
 * under, and cNumberGenerator marks a number whose MOM was deleted.
 */
using System;
using System.Data;
using Shared;
using WSecurity;
using Xunit;

namespace MOM.Tests
{
    /// <summary>Rights read from SM_RIGHTS; reference numbers from the NGEN template.</summary>
    public class RightsTests
    {
        [Fact]
        public void SM_CheckSecurityGrantsWhatTheTableHoldsAndRefusesTheRest()
        {
            // The asserts below expect the session login to hold Update but not Add on MOM and
            // nothing on MOMMODIFY, and a second login to hold no Update on MOM.
            Shared.Tools oTools = UI.Session("AKUMAR");
            CSecurity oSecurity = new CSecurity(ref oTools);
            string sErr = "";
            int iRows = 0;
            Assert.True(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sErr));
            Assert.False(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, CSecurity.SecurityAccess.Add, ref sErr));
            // sErr is shared by every call and never reset here, so this checks the text left by
            // the refused Add just above.
            Assert.NotEqual("", sErr);
            Assert.False(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOMMODIFY, -1, oTools.LoginName, CSecurity.SecurityAccess.Update, ref sErr));
            Assert.False(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, "PNOVAK", CSecurity.SecurityAccess.Update, ref sErr));

            // A row of the table grants; FullAccess grants every right on its object only.
            Assert.Equal(1, oTools.ExecuteParam("INSERT INTO SM_RIGHTS (LOGIN_NAME, OBJECT_NAME, ACCESS_RIGHT) VALUES ('T-RIGHTS', 'Committee', 'ReadWrite'), ('T-RIGHTS', 'EMAIL', 'FullAccess') ON CONFLICT DO NOTHING", null, ref iRows, ref sErr));
            // The lower-case login still matches the upper-case row, so the lookup does not depend
            // on the login's case.
            Assert.True(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.Committee, -1, "t-rights", CSecurity.SecurityAccess.ReadWrite, ref sErr));
            Assert.True(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.EMAIL, -1, "T-RIGHTS", CSecurity.SecurityAccess.Delete, ref sErr));
            Assert.False(oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, "T-RIGHTS", CSecurity.SecurityAccess.Delete, ref sErr));

            // frmMOM offers New only to those who may add a MOM.
            using (frmMOM oMOM = new frmMOM(ref oTools))
            {
                oMOM.Show();
                // The button is read after Show, so the state set while the form loads is the one
                // checked.
                Assert.False(UI.Get<System.Windows.Forms.ToolStripButton>(oMOM, "btnNew").Enabled);
            }
        }

        [Fact]
        public void NumberGenGivesConsecutiveNumbersAndMarksADeletedOne()
        {
            Shared.Tools oTools = UI.Session("JSMITH");
            NumberGenerator.NumberGen oGen = new NumberGenerator.NumberGen(ref oTools);
            string sFirst = "", sSecond = "", sErr = "";
            int iTemplateId = 0;
            DataSet oSchema = null;
            // As frmMOM.CreateAndApprove.cs:205 asks for a MOM number.
            Assert.Equal(1, oGen.Generate(1, "TEMPLATE", Type.Missing, ref sFirst, ref sErr, new DataSet(), true, ref oSchema, ref iTemplateId));
            // Two calls in a row must give numbers one apart: if the first is MOM-0041,
            // Substring(4) gives 41 and the second must be MOM-0042.
            Assert.Equal(1, oGen.Generate(1, "TEMPLATE", Type.Missing, ref sSecond, ref sErr, new DataSet(), true, ref oSchema, ref iTemplateId));
            Assert.Matches("^MOM-[0-9]{4}$", sFirst);
            Assert.Equal(Convert.ToInt32(sFirst.Substring(4)) + 1, Convert.ToInt32(sSecond.Substring(4)));
            Assert.Equal(1, iTemplateId);

            // Saved with MOM 9001, then the MOM is deleted (frmMOM.CreateAndApprove.cs:381, frmMOM.CloseAndRemove.cs:522).
            Assert.Equal(1, oGen.Update_ObjectInfo(1, sFirst, 9001, NucleusEnumerators.Nucleus_Objects.MOM));
            Assert.Equal(1, oGen.Update_ObjectInfo(1, sSecond, 9002, NucleusEnumerators.Nucleus_Objects.MOM));
            Assert.Equal(NucleusEnumerators.ReturnCode_Nucleus.Success,
                new Nucleus_GateWay.cNumberGenerator(ref oTools).MarkDeletedNumbers(sFirst, (int)NucleusEnumerators.Nucleus_Objects.MOM, out sErr));
            DataTable oDt = null;
            // Ordering by GENERATED_NO puts the first number in row 0, since both share the prefix
            // and the first is the smaller.
            Assert.Equal(1, oTools.GetDataParam("SELECT GENERATED_NO, STATUS, OBJECT_ID FROM NGEN_GENERATED_NUMBERS WHERE GENERATED_NO IN (@p0, @p1) ORDER BY GENERATED_NO",
                new object[] { sFirst, sSecond }, ref oDt, ref sErr));
            // The deleted number reads STATUS 2, while the one that was only saved reads 1 and
            // keeps object id 9002.
            Assert.Equal(2, Convert.ToInt32(oDt.Rows[0]["STATUS"]));
            Assert.Equal(1, Convert.ToInt32(oDt.Rows[1]["STATUS"]));
            Assert.Equal(9002, Convert.ToInt32(oDt.Rows[1]["OBJECT_ID"]));
        }
    }
}
