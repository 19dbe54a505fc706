// Stands in for the Jet/ACE OLE DB Excel provider's System.Data.OleDb.OleDbDataAdapter: "select * from [Sheet1$]" fills a table with the sheet, read with ExcelDataReader.
using System;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private string sSelect;
        private OleDbConnection oConnection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            sSelect = selectCommandText;
            oConnection = selectConnection;
        }

        /// <summary>Fills (or adds to) the table srcTable of dataSet with the sheet the select names; returns the rows read.</summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            Match oMatch = Regex.Match(sSelect, @"^\s*select\s+\*\s+from\s+\[([^\]]+)\]\s*$", RegexOptions.IgnoreCase);
            if (!oMatch.Success)
                throw new NotSupportedException("Only \"select * from [Sheet$]\" is supported: " + sSelect);
            string sTable = oMatch.Groups[1].Value;
            if (sTable.Length > 2 && sTable.StartsWith("'") && sTable.EndsWith("'"))
                sTable = sTable.Substring(1, sTable.Length - 2).Replace("''", "'");

            oConnection.Open();
            DataTable oDt = null;
            if (sTable.EndsWith("$"))
                oDt = ExcelWorkbook.ReadSheet(oConnection.sDataSource, sTable.Substring(0, sTable.Length - 1), oConnection.bHeader, oConnection.bImex);
            if (oDt == null)
                throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + sTable + "'.  Make sure the object exists and that you spell its name and the path name correctly.");

            oDt.TableName = srcTable;
            if (dataSet.Tables.Contains(srcTable))
                dataSet.Tables[srcTable].Merge(oDt);
            else
                dataSet.Tables.Add(oDt);
            return oDt.Rows.Count;
        }
    }
}
