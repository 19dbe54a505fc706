// Stands in for the larger system's Shared.Tools (session object and data gateway): SQL Server is replaced by PostgreSQL through Npgsql.
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Npgsql;

namespace Shared
{
    /// <summary>What the host shell does when a form closes and the explorer is to be shown again.</summary>
    public interface IShowObj
    {
        int ShowExplorer(ref string rsErr);
    }

    /// <summary>
    /// Holds the session (login, formats, folders) and is the data gateway over one static Npgsql
    /// connection. The int data calls catch exceptions and return -1 with the message in rsErr;
    /// GetScalarParam lets exceptions through to the caller.
    /// </summary>
    public class Tools
    {
        public enum RefreshWS { MOM, Documents }

        public string ApplicationName;
        public string LoginName;
        public object Native = "Native";
        /// <summary>
        /// Set by the constructor to the short date pattern of the configured culture.
        /// </summary>
        public string sLocalDateFormat;
        public string sLocalTimeFormat = "HH:mm";
        public string LocalUserAppDataPath;
        public bool bExplorerLoded;
        public IShowObj oIShowObj;

        /// <summary>Raised by Msg: the text for the shell's status bar (empty clears it).</summary>
        public event Action<string> StatusChanged;
        /// <summary>Raised by ShowHelp_Event with the help topic (the active form's name).</summary>
        public event Action<string> HelpRequested;
        /// <summary>Raised by RefreshWorkspace_Event: what to refresh and the item count.</summary>
        public event Action<RefreshWS, int, int> WorkspaceRefreshed;

        // One connection for the whole program, so that DBTransaction joins every later call.
        private static NpgsqlConnection oConnection;
        /// <summary>
        /// Null when no transaction is open. While it is set, Command enlists every command in it,
        /// so all work between "B" and "C" or "R" commits or rolls back together.
        /// </summary>
        private static NpgsqlTransaction oTransaction;

        /// <summary>The session the program runs (for the static gateways of the larger system).</summary>
        public static Tools oSession;

        /// <summary>
        /// A missing "Culture" setting gives an empty string, which CultureInfo treats as the
        /// invariant culture.
        /// </summary>
        public Tools(string sLoginName)
        {
            // The most recently created Tools becomes the session; the parameterless frmUserList
            // reads it.
            oSession = this;
            // The host's locale: dates the forms write as text read back the same way.
            CultureInfo oCulture = new CultureInfo(GetSetting("Culture"));
            // Setting the default thread culture as well makes threads started later parse and
            // format dates the same way.
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = oCulture;
            sLocalDateFormat = oCulture.DateTimeFormat.ShortDatePattern;
            // Queries that filter on LOGIN_NAME, such as the search history, store and match this
            // upper-cased form.
            LoginName = sLoginName.ToUpper();
            ApplicationName = GetSetting("ApplicationName");
            LocalUserAppDataPath = GetFolder("LocalUserAppDataPath");
            // GetFolder has already created the base folder; this adds Cache under it.
            Directory.CreateDirectory(Path.Combine(LocalUserAppDataPath, "Cache"));
        }

        public static string GetSetting(string sKey)
        {
            // A missing key yields "" rather than null, so callers can call string methods
            // directly.
            return ConfigurationManager.AppSettings[sKey] ?? string.Empty;
        }

        /// <summary>
        /// Backslashes become the platform separator. A relative path resolves against the
        /// program's base directory, not the working directory. An empty setting therefore means
        /// the base directory itself. The folder is created if it is absent.
        /// </summary>
        public static string GetFolder(string sKey)
        {
            string sPath = GetSetting(sKey).Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(sPath))
                sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sPath);
            Directory.CreateDirectory(sPath);
            return sPath;
        }

        /// <summary>
        /// The connection is reopened when it is missing or not Open. A new connection cannot carry
        /// the old transaction, so oTransaction is cleared with it.
        /// </summary>
        private static NpgsqlConnection Connection()
        {
            if (oConnection == null || oConnection.State != ConnectionState.Open)
            {
                oConnection = new NpgsqlConnection(GetSetting("ConnectionString"));
                oConnection.Open();
                oTransaction = null;
            }
            return oConnection;
        }

        private static NpgsqlCommand Command(string sSql, object[] aoValues)
        {
            // The names p0, p1 ... match @p0, @p1 in the SQL. A null value is sent as SQL NULL.
            NpgsqlCommand oCmd = new NpgsqlCommand(sSql, Connection(), oTransaction);
            if (aoValues != null)
                for (int i = 0; i < aoValues.Length; i++)
                    oCmd.Parameters.AddWithValue("p" + i, aoValues[i] ?? DBNull.Value);
            return oCmd;
        }

        /// <summary>
        /// The T-SQL the forms build, made acceptable to PostgreSQL 15 outside quoted literals:
        /// a number glued to a keyword ("7union") gets a space, and a table-qualified SET
        /// target ("update T set T.COL") loses its qualifier.
        /// </summary>
        private static string ToPostgres(string sSql)
        {
            // Splitting on quotes puts text outside literals at even indexes. "a'b''c'd" splits
            // into a, b, "", c, d. Here a and d are outside, b and c are inside, and the empty
            // part from the doubled quote changes nothing.
            string[] asParts = sSql.Split('\'');
            for (int i = 0; i < asParts.Length; i += 2)
                asParts[i] = Regex.Replace(asParts[i], @"(?<![\w.])(\d+)(?=[A-Za-z_])", "$1 ");
            sSql = string.Join("'", asParts);
            // The backreference requires the qualifier to equal the updated table. "update
            // MOM_MASTER set MOM_MASTER.STATUS" becomes "update MOM_MASTER set STATUS". Only the
            // target right after SET is changed.
            return Regex.Replace(sSql, @"(?i)\b(update\s+(\w+)\s+set\s+)\2\.", "$1");
        }

        /// <summary>
        /// PostgreSQL returns unquoted names in lower case; upper-casing gives the names as the
        /// forms write them, such as LOGIN_NAME.
        /// </summary>
        private static void UpperCaseColumns(DataTable oDt)
        {
            foreach (DataColumn oCol in oDt.Columns)
                oCol.ColumnName = oCol.ColumnName.ToUpperInvariant();
        }

        private static DataTable Fill(NpgsqlCommand oCmd, string sTableName)
        {
            DataTable oDt = new DataTable(sTableName);
            using (NpgsqlDataAdapter oDa = new NpgsqlDataAdapter(oCmd))
                oDa.Fill(oDt);
            UpperCaseColumns(oDt);
            return oDt;
        }

        /// <summary>Runs each "tableName,select" string; Tables[i] holds the result of the i-th one.</summary>
        public int GetData(object voNative, string[] vsSql, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                DataSet oDs = new DataSet();
                foreach (string sEntry in vsSql)
                {
                    if (sEntry == null)
                        continue;
                    // The name is everything before the first comma, so the SQL after it may
                    // contain commas. An entry with no comma makes Substring(0, -1) throw, and the
                    // catch turns that into -1.
                    int iComma = sEntry.IndexOf(',');
                    string sName = sEntry.Substring(0, iComma).Trim();
                    if (sName == "*" || sName.Length == 0)
                        sName = oDs.Tables.Count == 0 ? "Table" : "Table" + oDs.Tables.Count;
                    using (NpgsqlCommand oCmd = Command(ToPostgres(sEntry.Substring(iComma + 1)), null))
                        oDs.Tables.Add(Fill(oCmd, sName));
                }
                // roDs is replaced only after every entry has succeeded; on failure it keeps the
                // caller's previous value.
                roDs = oDs;
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>Runs the statements one by one; rsResults[i] is the row count of statement i ("0" for a null one, which is not run).</summary>
        public int ExecuteSQL(object voNative, string[] vsSql, ref string[] rsResults, ref string rsErr)
        {
            try
            {
                // A long enough array is reused. After a failure the remaining statements are not
                // run, and the earlier ones stay done unless a transaction is rolled back.
                if (rsResults == null || rsResults.Length < vsSql.Length)
                    rsResults = new string[vsSql.Length];
                for (int i = 0; i < vsSql.Length; i++)
                {
                    if (vsSql[i] == null)
                    {
                        rsResults[i] = "0";
                        continue;
                    }
                    using (NpgsqlCommand oCmd = Command(ToPostgres(vsSql[i]), null))
                        rsResults[i] = oCmd.ExecuteNonQuery().ToString();
                }
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>The new code's data call: @p0, @p1 ... take aoValues in order.</summary>
        public int GetDataParam(string vsSql, object[] aoValues, ref DataTable roDt, ref string rsErr)
        {
            try
            {
                // Unlike GetData and ExecuteSQL, this SQL does not pass through ToPostgres, so it
                // must already be valid PostgreSQL.
                using (NpgsqlCommand oCmd = Command(vsSql, aoValues))
                    roDt = Fill(oCmd, "Table");
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Returns 1 even when no row changed; callers must read riRows to tell.
        /// </summary>
        public int ExecuteParam(string vsSql, object[] aoValues, ref int riRows, ref string rsErr)
        {
            try
            {
                using (NpgsqlCommand oCmd = Command(vsSql, aoValues))
                    riRows = oCmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        public object GetScalarParam(string vsSql, object[] aoValues)
        {
            using (NpgsqlCommand oCmd = Command(vsSql, aoValues))
            {
                object oValue = oCmd.ExecuteScalar();
                // Both an empty result (null) and a NULL value come back as null.
                return oValue == DBNull.Value ? null : oValue;
            }
        }

        public int GetDate(ref string rsDate, ref string rsErr)
        {
            try
            {
                // This is the server's local time in a fixed 24-hour "YYYY-MM-DD HH24:MI:SS" form,
                // independent of the culture.
                rsDate = Convert.ToString(GetScalarParam("select to_char(localtimestamp, 'YYYY-MM-DD HH24:MI:SS')", null));
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>"B" begins, "C" commits, "R" rolls back the program's one transaction.</summary>
        public int DBTransaction(string vsMode, ref string rsErr)
        {
            try
            {
                switch (vsMode)
                {
                    case "B":
                        // Connection() runs first, so after a dropped connection the transaction
                        // begins on the reopened one.
                        oTransaction = Connection().BeginTransaction();
                        break;
                    case "C":
                        // Commit and rollback with no open transaction do nothing and still return
                        // 1.
                        if (oTransaction != null) oTransaction.Commit();
                        oTransaction = null;
                        break;
                    case "R":
                        if (oTransaction != null) oTransaction.Rollback();
                        oTransaction = null;
                        break;
                    default:
                        rsErr = "Unknown transaction mode " + vsMode;
                        return -1;
                }
                return 1;
            }
            catch (Exception ex)
            {
                // A transaction whose commit or rollback failed is forgotten, so later commands
                // run outside it.
                oTransaction = null;
                rsErr = ex.Message;
                return -1;
            }
        }

        public string CompileSQL(string vsValue)
        {
            // Doubles single quotes for embedding in a literal: it's becomes it''s. Null gives "".
            return vsValue == null ? string.Empty : vsValue.Replace("'", "''");
        }

        /// <summary>
        /// Every failure is swallowed, so logging cannot throw inside a caller's catch. The insert
        /// uses the shared connection, so inside an open transaction it is lost when that
        /// transaction rolls back.
        /// </summary>
        public void ErrorLog(string vsDetail, string vsMessage, string vsCaption, string vsSource, string vsModule)
        {
            try
            {
                File.AppendAllText(Path.Combine(GetFolder("LogFolder"), "error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + LoginName + " " + vsSource + " " + vsCaption + " " + vsModule + Environment.NewLine + vsDetail + Environment.NewLine, Encoding.UTF8);
                int iRows = 0;
                string sErr = string.Empty;
                ExecuteParam("insert into ERROR_LOG (LOGGED_ON, LOGIN_NAME, SOURCE, MODULE, MESSAGE, DETAIL) values (localtimestamp, @p0, @p1, @p2, @p3, @p4)",
                    new object[] { LoginName, vsSource + " " + vsCaption, vsModule, vsMessage, vsDetail }, ref iRows, ref sErr);
            }
            catch { }
        }

        public void WriteLog(Enumerators.LogOperations voOperation, Enumerators.Objects voObject, int viObjectId, int vi2, int vi3, string vsText, ref string rsErr)
        {
            int iRows = 0;
            // OPERATION and OBJECT_TYPE are stored as enum names, such as "Add" and "MOM".
            ExecuteParam("insert into AUDIT_LOG (LOGGED_ON, LOGIN_NAME, OPERATION, OBJECT_TYPE, OBJECT_ID, DETAILS) values (localtimestamp, @p0, @p1, @p2, @p3, @p4)",
                new object[] { LoginName, voOperation.ToString(), voObject.ToString(), viObjectId, vsText }, ref iRows, ref rsErr);
        }

        // One language only: the message catalogue's text is the text.
        public string GetMessage(string vsDefault, int viMsgId, bool vb)
        {
            return vsDefault;
        }

        public string GetMessage(string vsDefault, int viMsgId)
        {
            return vsDefault;
        }

        public string GetMessage(string vsDefault, Nucleus.Base.Presentation.General.AlertClassification voClass, bool vb)
        {
            return vsDefault;
        }

        public void Msg(string vsText)
        {
            // Nothing happens when no handler is subscribed.
            if (StatusChanged != null) StatusChanged(vsText);
        }

        public void Msg()
        {
            Msg(string.Empty);
        }

        // One language only: the forms' captions come from their own resources.
        public void Localize(Form voForm, Enumerators.FormID voFormId)
        {
        }

        public void ShowHelp_Event()
        {
            // ActiveForm is null when the application is not active; the topic then falls back to
            // ApplicationName.
            Form oForm = Form.ActiveForm;
            if (HelpRequested != null) HelpRequested(oForm == null ? ApplicationName : oForm.Name);
        }

        public void RefreshWorkspace_Event(RefreshWS voWhat, int viMailCount, int viTaskCount, int vi, bool vb)
        {
            // Only the first three arguments reach the subscribers.
            if (WorkspaceRefreshed != null) WorkspaceRefreshed(voWhat, viMailCount, viTaskCount);
        }

        /// <summary>True when the file (or, for a folder, a new file in it) can be written.</summary>
        public bool CanWrite(string vsPath, ref string rsErr)
        {
            try
            {
                // For a folder, a file with a random GUID name is created and deleted.
                if (Directory.Exists(vsPath))
                {
                    string sProbe = Path.Combine(vsPath, Guid.NewGuid().ToString("N"));
                    File.WriteAllText(sProbe, string.Empty);
                    File.Delete(sProbe);
                }
                else
                    using (new FileStream(vsPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None)) { }
                return true;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return false;
            }
        }

        public int CheckFileSizeExceedsAllowedSize(long vlSize, bool vb, ref string rsErr)
        {
            long lMax = Convert.ToInt64(GetSetting("MaxFileSize"));
            // The size is in bytes, and a size equal to the maximum passes. A setting of 1048576
            // reports 1024 KB; the division truncates.
            if (vlSize <= lMax)
                return 1;
            rsErr = "The file is larger than the allowed " + (lMax / 1024) + " KB.";
            return -1;
        }

        /// <summary>Marks each FILE_TYPES row whose type is refused; -1 (after telling the user unless vbSilent) when any is.</summary>
        public int GetRestrictedFileTypes(DataSet voDs, ref string rsErr, bool vbSilent)
        {
            // Semicolons on both sides make the test match whole entries. "EXE;BAT" becomes
            // ";EXE;BAT;", so "exe" matches as ";EXE;" but "EX" does not. The table needs
            // FILE_TYPE and ERROR columns.
            string sRestricted = ";" + GetSetting("RestrictedFileTypes").ToUpper() + ";";
            int iRetVal = 1;
            foreach (DataRow oRow in voDs.Tables["FILE_TYPES"].Rows)
            {
                if (sRestricted.Contains(";" + Convert.ToString(oRow["FILE_TYPE"]).ToUpper() + ";"))
                {
                    oRow["ERROR"] = "Files of type " + oRow["FILE_TYPE"] + " may not be attached.";
                    // Every refused row gets its own ERROR text, but rsErr keeps only the last
                    // one.
                    rsErr = Convert.ToString(oRow["ERROR"]);
                    iRetVal = -1;
                }
            }
            if (iRetVal == -1 && !vbSilent)
                MessageBox.Show(rsErr, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return iRetVal;
        }

        public string RemoveIllegalCharacters_In_FileNames(string vsName)
        {
            // Path.GetInvalidFileNameChars differs by platform; this fixed list removes the
            // Windows-reserved characters on every platform.
            foreach (char c in "\\/:*?\"<>|")
                vsName = vsName.Replace(c.ToString(), string.Empty);
            foreach (char c in Path.GetInvalidFileNameChars())
                vsName = vsName.Replace(c.ToString(), string.Empty);
            return vsName;
        }
    }
}
