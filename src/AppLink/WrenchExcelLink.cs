// Stands in for the larger system's AppLink.WrenchExcelLink: the sheet list comes from the OLE DB Excel provider (stubs/OleDb).
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace AppLink
{
    public class WrenchExcelLink
    {
        public WrenchExcelLink()
        {
        }

        /// <summary>The names of the workbook's sheets in workbook order ("Sheet1", without the provider's "$").</summary>
        public string[] GetExcelSheetNamesSSG(string vsFile)
        {
            List<string> oNames = new List<string>();
            using (OleDbConnection oConn = new OleDbConnection(ExcelInterface.ConnectionString(vsFile)))
            {
                oConn.Open();
                DataTable dtSchema = oConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                foreach (DataRow oRow in dtSchema.Rows)
                    oNames.Add(ExcelInterface.SheetName(oRow["TABLE_NAME"].ToString()));
            }
            return oNames.ToArray();
        }
    }
}
