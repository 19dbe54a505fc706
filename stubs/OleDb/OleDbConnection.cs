// Stands in for the Jet/ACE OLE DB Excel provider (System.Data.OleDb.OleDbConnection, OleDbSchemaGuid): the workbook named by Data Source is read with ExcelDataReader.
using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>The schema rowsets the callers ask for.</summary>
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>
    /// A connection to an Excel workbook: "provider=...;Data Source=file;Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1;\"".
    /// HDR is YES unless the extended properties say NO; IMEX=1 reads every column as text.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private string sConnectionString;
        internal string sDataSource = string.Empty;
        internal bool bHeader = true;
        internal bool bImex = false;

        public OleDbConnection(string connectionString)
        {
            sConnectionString = connectionString;
            DbConnectionStringBuilder oBuilder = new DbConnectionStringBuilder();
            oBuilder.ConnectionString = connectionString;
            object oValue;
            if (oBuilder.TryGetValue("Data Source", out oValue))
                sDataSource = Convert.ToString(oValue);
            if (oBuilder.TryGetValue("Extended Properties", out oValue))
            {
                foreach (string sPart in Convert.ToString(oValue).Split(';'))
                {
                    string[] saPair = sPart.Split('=');
                    if (saPair.Length != 2)
                        continue;
                    if (saPair[0].Trim().ToUpper() == "HDR")
                        bHeader = saPair[1].Trim().ToUpper() != "NO";
                    else if (saPair[0].Trim().ToUpper() == "IMEX")
                        bImex = saPair[1].Trim() == "1";
                }
            }
        }

        public string ConnectionString
        {
            get { return sConnectionString; }
        }

        public void Open()
        {
            if (!File.Exists(sDataSource))
                throw new InvalidOperationException("'" + sDataSource + "' is not a valid path. Make sure that the path name is spelled correctly and that you are connected to the server on which the file resides.");
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>OleDbSchemaGuid.Tables: one row per sheet, TABLE_NAME "Sheet1$" (quoted as 'My Sheet$' when the name needs it), in workbook order.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable oDt = new DataTable("Tables");
            oDt.Columns.Add("TABLE_CATALOG", typeof(string));
            oDt.Columns.Add("TABLE_SCHEMA", typeof(string));
            oDt.Columns.Add("TABLE_NAME", typeof(string));
            oDt.Columns.Add("TABLE_TYPE", typeof(string));
            foreach (string sSheet in ExcelWorkbook.GetSheetNames(sDataSource))
            {
                string sName = sSheet + "$";
                if (!Regex.IsMatch(sSheet, "^[A-Za-z_][A-Za-z0-9_]*$"))
                    sName = "'" + sSheet.Replace("'", "''") + "$'";
                oDt.Rows.Add(DBNull.Value, DBNull.Value, sName, "TABLE");
            }
            oDt.AcceptChanges();
            return oDt;
        }
    }
}
