// Stands in for the larger system's number generator (NumberGenerator, Nucleus_GateWay): numbers come from NGEN_TEMPLATE_MASTER and are recorded in NGEN_GENERATED_NUMBERS.
using System;
using System.Data;

namespace NumberGenerator
{
    /// <summary>
    /// Hands out numbers from templates and tracks them in NGEN_GENERATED_NUMBERS by STATUS. A
    /// number is 0 after Generate, 1 once bound to an object, and 2 after
    /// cNumberGenerator.MarkDeletedNumbers. The int results are those of the Tools calls, 1 on
    /// success and -1 on failure.
    /// </summary>
    public class NumberGen
    {
        /// <summary>
        /// UpdateDeletedStatusOfGeneratedNumber stores this value as OBJECT_TYPE; it equals
        /// Nucleus_Objects.MOM (4).
        /// </summary>
        public enum ObjectType { MOM = 4 }

        /// <summary>
        /// All SQL goes through this shared gateway, so it runs on the program's one connection and
        /// joins any transaction opened with DBTransaction("B").
        /// </summary>
        private Shared.Tools oTools;

        public NumberGen(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>The next number of the template, recorded as generated (status 0).</summary>
        public int Generate(int viTemplateId, string vsMode, object voMissing, ref string rsCode, ref string rsErr, DataSet voVars, bool vb, ref DataSet roSchema, ref int riTemplateId)
        {
            DataTable oDt = null;
            // The increment and the read happen in one UPDATE ... RETURNING, and NUM is NEXT_NO -
            // 1 of the updated row, which is the value before the increment. With NEXT_NO 7 the
            // caller gets 7 and the row is left at 8. The row lock taken by the update makes
            // concurrent callers wait, so they get different numbers. On a query failure, rsErr
            // already holds the message.
            if (oTools.GetDataParam("update NGEN_TEMPLATE_MASTER set NEXT_NO = NEXT_NO + 1 where TEMPLATE_ID = @p0 returning PREFIX, NEXT_NO - 1 as NUM, NO_WIDTH",
                new object[] { viTemplateId }, ref oDt, ref rsErr) != 1)
                return -1;
            // An unknown TEMPLATE_ID updates nothing, so RETURNING yields no row and no counter
            // has moved.
            if (oDt.Rows.Count == 0)
            {
                rsErr = "The number template " + viTemplateId + " does not exist.";
                return -1;
            }
            // The code is the prefix followed by NUM, left-padded with zeros to NO_WIDTH: prefix
            // "MOM-", NUM 7 and width 4 give "MOM-0007". PadLeft only adds, so a number longer
            // than NO_WIDTH is kept whole. A NULL PREFIX adds nothing, since DBNull converts to an
            // empty string.
            rsCode = oDt.Rows[0]["PREFIX"] + Convert.ToInt32(oDt.Rows[0]["NUM"]).ToString().PadLeft(Convert.ToInt32(oDt.Rows[0]["NO_WIDTH"]), '0');
            // This echoes the template actually used, so a caller of the module overload learns
            // which template served.
            riTemplateId = viTemplateId;
            int iRows = 0;
            // STATUS 0 means generated but not yet bound to an object. The counter has already
            // advanced by now. If this insert fails, the number is skipped unless the caller is
            // inside a transaction that it rolls back.
            return oTools.ExecuteParam("insert into NGEN_GENERATED_NUMBERS (TEMPLATE_ID, GENERATED_NO, STATUS) values (@p0, @p1, 0)",
                new object[] { viTemplateId, rsCode }, ref iRows, ref rsErr);
        }

        /// <summary>
        /// Same as the first overload with vb moved after riTemplateId; it only forwards.
        /// </summary>
        public int Generate(int viTemplateId, string vsMode, object voMissing, ref string rsCode, ref string rsErr, DataSet voVars, ref DataSet roSchema, ref int riTemplateId, bool vb)
        {
            return Generate(viTemplateId, vsMode, voMissing, ref rsCode, ref rsErr, voVars, vb, ref roSchema, ref riTemplateId);
        }

        /// <summary>With several templates for the module, the first one serves.</summary>
        public int Generate(int viModuleId, string vsModule, object voMissing, ref string rsCode, ref string rsErr, DataSet voTemplateInfo, ref int riTemplateId)
        {
            DataTable oDt = null;
            // An aggregate without GROUP BY returns one row, so Rows[0] exists. min picks the
            // lowest TEMPLATE_ID of the module.
            if (oTools.GetDataParam("select min(TEMPLATE_ID) from NGEN_TEMPLATE_MASTER where MODULE_ID = @p0", new object[] { viModuleId }, ref oDt, ref rsErr) != 1)
                return -1;
            // This exists only to fill the ref parameter of the first overload; its value is
            // discarded.
            DataSet oSchema = null;
            return Generate(Convert.ToInt32(oDt.Rows[0][0]), "TEMPLATE", voMissing, ref rsCode, ref rsErr, voTemplateInfo, false, ref oSchema, ref riTemplateId);
        }

        /// <summary>Binds the generated number to the object that uses it (status 1).</summary>
        public int Update_ObjectInfo(int viTemplateId, string vsCode, int viObjectId, Shared.NucleusEnumerators.Nucleus_Objects voObject)
        {
            int iRows = 0;
            string sErr = string.Empty;
            // Rows are matched by template and number, and STATUS becomes 1 whatever it was. The
            // result is 1 even when no row matched. A failure's message stays in the local sErr,
            // so the caller sees only -1.
            return oTools.ExecuteParam("update NGEN_GENERATED_NUMBERS set STATUS = 1, OBJECT_ID = @p0, OBJECT_TYPE = @p1 where TEMPLATE_ID = @p2 and GENERATED_NO = @p3",
                new object[] { viObjectId, (int)voObject, viTemplateId, vsCode }, ref iRows, ref sErr);
        }

        /// <summary>A typed number that was generated and later deleted is in use again.</summary>
        public int UpdateDeletedStatusOfGeneratedNumber(ObjectType voType, string vsCode, int vi, int viObjectId, ref string rsErr)
        {
            int iRows = 0;
            // Only rows in STATUS 2 are revived. They are matched by number alone, across all
            // templates. A number that is not deleted leaves zero rows changed and still returns
            // 1.
            return oTools.ExecuteParam("update NGEN_GENERATED_NUMBERS set STATUS = 1, OBJECT_ID = @p0, OBJECT_TYPE = @p1 where GENERATED_NO = @p2 and STATUS = 2",
                new object[] { viObjectId, (int)voType, vsCode }, ref iRows, ref rsErr);
        }
    }
}

namespace Nucleus_GateWay
{
    using Shared;

    /// <summary>
    /// Works on the same table as NumberGen, but reports ReturnCode_Nucleus instead of int.
    /// </summary>
    public class cNumberGenerator
    {
        private Tools oTools;

        public cNumberGenerator(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>Marks the number as used by the object (status 1).</summary>
        public NucleusEnumerators.ReturnCode_Nucleus UpdateNumberGenerationStatus(string vsRefNo, int viObjectType, int viObjectId, ref string rsErr)
        {
            int iRows = 0;
            // Rows are matched by GENERATED_NO alone, so every row with that number in any
            // template is bound. Success means the statement ran, not that a row changed.
            return oTools.ExecuteParam("update NGEN_GENERATED_NUMBERS set STATUS = 1, OBJECT_ID = @p0, OBJECT_TYPE = @p1 where GENERATED_NO = @p2",
                new object[] { viObjectId, viObjectType, vsRefNo }, ref iRows, ref rsErr) == 1
                ? NucleusEnumerators.ReturnCode_Nucleus.Success : NucleusEnumerators.ReturnCode_Nucleus.Failure;
        }

        /// <summary>Marks the number of a deleted object as deleted (status 2).</summary>
        public NucleusEnumerators.ReturnCode_Nucleus MarkDeletedNumbers(string vsRefNo, int viObjectType, out string rsErr)
        {
            int iRows = 0;
            // rsErr is an out parameter and must be assigned before it can be passed by ref below.
            rsErr = string.Empty;
            // This sets the STATUS 2 that UpdateDeletedStatusOfGeneratedNumber looks for. Matching
            // OBJECT_TYPE as well leaves the same number under another object type untouched.
            return oTools.ExecuteParam("update NGEN_GENERATED_NUMBERS set STATUS = 2 where GENERATED_NO = @p0 and OBJECT_TYPE = @p1",
                new object[] { vsRefNo, viObjectType }, ref iRows, ref rsErr) == 1
                ? NucleusEnumerators.ReturnCode_Nucleus.Success : NucleusEnumerators.ReturnCode_Nucleus.Failure;
        }
    }
}
