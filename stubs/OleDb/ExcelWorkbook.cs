// Stands in for the Jet/ACE OLE DB Excel provider's reading of a workbook (used by the OleDbConnection and OleDbDataAdapter stand-ins): ExcelDataReader reads the .xls/.xlsx file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>The sheets of a workbook and their cells, as the Excel provider returns them.</summary>
    internal static class ExcelWorkbook
    {
        /// <summary>The sheet names in workbook order (hidden sheets included).</summary>
        internal static List<string> GetSheetNames(string sFile)
        {
            List<string> oNames = new List<string>();
            using (FileStream oStream = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader oReader = ExcelReaderFactory.CreateReader(oStream))
            {
                do
                {
                    oNames.Add(oReader.Name);
                } while (oReader.NextResult());
            }
            return oNames;
        }

        /// <summary>
        /// One sheet as a table. bHeader (HDR=YES): the first row gives the column names, an empty or repeated
        /// one is named F1, F2 ... by its position; otherwise every row is data and the columns are F1..Fn.
        /// bImex (IMEX=1): every column is text (dates as yyyy-MM-dd); otherwise the cells keep their types.
        /// Returns null when the workbook has no sheet of that name.
        /// </summary>
        internal static DataTable ReadSheet(string sFile, string sSheet, bool bHeader, bool bImex)
        {
            List<object[]> oRows = new List<object[]>();
            int iCols = 0;
            bool bFound = false;

            using (FileStream oStream = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader oReader = ExcelReaderFactory.CreateReader(oStream))
            {
                do
                {
                    if (string.Compare(oReader.Name, sSheet, StringComparison.OrdinalIgnoreCase) != 0)
                        continue;
                    bFound = true;
                    while (oReader.Read())
                    {
                        object[] aoValues = new object[oReader.FieldCount];
                        for (int i = 0; i < aoValues.Length; i++)
                            aoValues[i] = oReader.GetValue(i);
                        oRows.Add(aoValues);
                        if (aoValues.Length > iCols)
                            iCols = aoValues.Length;
                    }
                    break;
                } while (oReader.NextResult());
            }
            if (!bFound)
                return null;

            DataTable oDt = new DataTable(sSheet);
            int iFirst = 0;
            for (int i = 0; i < iCols; i++)
            {
                string sName = "F" + (i + 1);
                if (bHeader && oRows.Count > 0)
                {
                    string sCaption = CellText(i < oRows[0].Length ? oRows[0][i] : null);
                    if (sCaption != null && sCaption.Length > 0 && !oDt.Columns.Contains(sCaption))
                        sName = sCaption;
                }
                oDt.Columns.Add(sName, bImex ? typeof(string) : typeof(object));
            }
            if (bHeader && oRows.Count > 0)
                iFirst = 1;

            for (int r = iFirst; r < oRows.Count; r++)
            {
                DataRow oRow = oDt.NewRow();
                for (int i = 0; i < oRows[r].Length; i++)
                {
                    object oValue = bImex ? CellText(oRows[r][i]) : oRows[r][i];
                    oRow[i] = oValue ?? DBNull.Value;
                }
                oDt.Rows.Add(oRow);
            }
            oDt.AcceptChanges();
            return oDt;
        }

        /// <summary>A cell as text: null stays null, a date is yyyy-MM-dd (with the time when it has one).</summary>
        private static string CellText(object oValue)
        {
            if (oValue == null)
                return null;
            if (oValue is DateTime)
            {
                DateTime dtValue = (DateTime)oValue;
                return dtValue.ToString(dtValue.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(oValue, CultureInfo.CurrentCulture);
        }
    }
}
