// Stands in for the larger system's AppLink.ExcelInterface: workbooks are read through the OLE DB Excel provider (stubs/OleDb) and the import template is written with NPOI.
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace AppLink
{
    public class ExcelInterface
    {
        /// <summary>For tests: names the file the template is saved to, instead of the SaveFileDialog.</summary>
        public static Func<string> TestSavePath;

        private Shared.Tools oTools;

        public ExcelInterface(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>The provider's connection string for a workbook whose first row holds the column names.</summary>
        internal static string ConnectionString(string vsFile)
        {
            return "provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + vsFile + ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1;\"";
        }

        /// <summary>The sheet name of a provider TABLE_NAME: "Sheet1$" gives Sheet1, "'My Sheet$'" gives My Sheet.</summary>
        internal static string SheetName(string vsTableName)
        {
            string sName = vsTableName;
            if (sName.Length > 2 && sName.StartsWith("'") && sName.EndsWith("'"))
                sName = sName.Substring(1, sName.Length - 2).Replace("''", "'");
            return sName.EndsWith("$") ? sName.Substring(0, sName.Length - 1) : sName;
        }

        /// <summary>
        /// Reads every sheet of an .xls/.xlsx workbook into roDs: one table per sheet, named as the sheet, in
        /// workbook order; the first row gives the column names, every cell arrives as text (empty cells as DBNull).
        /// </summary>
        public int GetExcelDataToDataSetSSG(string vsFile, ref DataSet roDs)
        {
            try
            {
                if (roDs == null)
                    roDs = new DataSet();
                using (OleDbConnection oConn = new OleDbConnection(ConnectionString(vsFile)))
                {
                    oConn.Open();
                    DataTable dtSchema = oConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    foreach (DataRow oRow in dtSchema.Rows)
                    {
                        string sTable = oRow["TABLE_NAME"].ToString();
                        OleDbDataAdapter oDa = new OleDbDataAdapter("select * from [" + sTable + "]", oConn);
                        oDa.Fill(roDs, SheetName(sTable));
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "GetExcelDataToDataSetSSG", "ExcelInterface", "MOM");
                return -1;
            }
        }

        /// <summary>
        /// Writes the bulk-import template for action items to a file the user chooses (.xlsx, or .xls by its
        /// extension): Sheet1 has the header row vsHeaders (comma separated, mandatory ones marked *), and its
        /// columns get drop-down lists kept on the hidden sheet ValueLists: Item Type and Closing Rule (the values
        /// the import understands), Action Type (masters "IP"), Actionee1..10 (logins, "IO") and Action
        /// Required (action points, "IN"; a suggestion, other text is allowed).
        /// </summary>
        public int GenerateExcelTemplateforActionItemsZALRANEX(DataSet voDsMasters, string vsHeaders, ref string rsErr)
        {
            string sPath = string.Empty;
            try
            {
                if (TestSavePath != null)
                {
                    sPath = TestSavePath();
                }
                else
                {
                    SaveFileDialog oSFD = new SaveFileDialog();
                    oSFD.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 Workbook (*.xls)|*.xls";
                    oSFD.FileName = "ActionItemsTemplate.xlsx";
                    if (oSFD.ShowDialog() != DialogResult.OK)
                    {
                        rsErr = "No file was chosen, the template was not saved.";
                        return -1;
                    }
                    sPath = oSFD.FileName;
                }

                IWorkbook oBook;
                if (Path.GetExtension(sPath).ToLower() == ".xls")
                    oBook = new HSSFWorkbook();
                else
                    oBook = new XSSFWorkbook();
                ISheet oSheet = oBook.CreateSheet("Sheet1");
                ISheet oLists = oBook.CreateSheet("ValueLists");

                AddList(oBook, oLists, 0, "lstItemType", "Item Type", new string[] { "Action Item", "Information" });
                AddList(oBook, oLists, 1, "lstClosingRule", "Closing Rule", new string[] { "Closure by Any", "Closure by All" });
                AddList(oBook, oLists, 2, "lstActionType", "Action Type", MasterValues(voDsMasters, "IP"));
                AddList(oBook, oLists, 3, "lstActionee", "Actionee", MasterValues(voDsMasters, "IO"));
                AddList(oBook, oLists, 4, "lstActionRequired", "Action Required", MasterValues(voDsMasters, "IN"));
                oBook.SetSheetHidden(1, SheetState.Hidden);

                ICellStyle oStyle = oBook.CreateCellStyle();
                IFont oFont = oBook.CreateFont();
                oFont.IsBold = true;
                oStyle.SetFont(oFont);

                IDataValidationHelper oHelper = oSheet.GetDataValidationHelper();
                string[] saHeaders = vsHeaders.Split(',');
                IRow oHeader = oSheet.CreateRow(0);
                for (int i = 0; i < saHeaders.Length; i++)
                {
                    string sHeader = saHeaders[i].Trim();
                    ICell oCell = oHeader.CreateCell(i);
                    oCell.SetCellValue(sHeader);
                    oCell.CellStyle = oStyle;
                    oSheet.SetColumnWidth(i, 256 * Math.Max(12, sHeader.Length + 4));

                    string sList = null;
                    bool bStrict = true;
                    string sField = sHeader.TrimEnd('*');
                    if (sField == "Item Type")
                        sList = "lstItemType";
                    else if (sField == "Closing Rule")
                        sList = "lstClosingRule";
                    else if (sField == "Action Type")
                        sList = "lstActionType";
                    else if (sField.StartsWith("Actionee"))
                        sList = "lstActionee";
                    else if (sField == "Action Required")
                    {
                        sList = "lstActionRequired";
                        bStrict = false;
                    }
                    if (sList == null || oBook.GetName(sList) == null)
                        continue;

                    IDataValidation oValidation = oHelper.CreateValidation(oHelper.CreateFormulaListConstraint(sList), new CellRangeAddressList(1, 65535, i, i));
                    oValidation.ShowErrorBox = bStrict;
                    oSheet.AddValidationData(oValidation);
                }

                using (FileStream oStream = new FileStream(sPath, FileMode.Create, FileAccess.Write))
                {
                    oBook.Write(oStream);
                }
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                oTools.ErrorLog(ex.ToString(), ex.Message, "GenerateExcelTemplateforActionItemsZALRANEX", "ExcelInterface", "MOM");
                return -1;
            }
        }

        /// <summary>The first column of the masters table vsTable as text (none when the table is missing).</summary>
        private static string[] MasterValues(DataSet voDsMasters, string vsTable)
        {
            if (voDsMasters == null || !voDsMasters.Tables.Contains(vsTable) || voDsMasters.Tables[vsTable].Columns.Count == 0)
                return new string[0];
            DataTable oDt = voDsMasters.Tables[vsTable];
            string[] saValues = new string[oDt.Rows.Count];
            for (int i = 0; i < oDt.Rows.Count; i++)
                saValues[i] = oDt.Rows[i][0].ToString();
            return saValues;
        }

        /// <summary>Writes a list under its caption in column viCol of the lists sheet and names its cells vsName (no name when the list is empty).</summary>
        private static void AddList(IWorkbook voBook, ISheet voLists, int viCol, string vsName, string vsCaption, string[] vsaValues)
        {
            for (int r = 0; r <= vsaValues.Length; r++)
            {
                IRow oRow = voLists.GetRow(r) ?? voLists.CreateRow(r);
                oRow.CreateCell(viCol).SetCellValue(r == 0 ? vsCaption : vsaValues[r - 1]);
            }
            if (vsaValues.Length == 0)
                return;
            string sCol = ((char)('A' + viCol)).ToString();
            IName oName = voBook.CreateName();
            oName.NameName = vsName;
            oName.RefersToFormula = voLists.SheetName + "!$" + sCol + "$2:$" + sCol + "$" + (vsaValues.Length + 1);
        }
    }
}
