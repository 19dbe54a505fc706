// Stands in for the larger system's message catalogue module (WMsg); texts come from Messages.txt embedded in MOM.exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace WMsg
{
    /// <summary>
    /// Message texts by key ("M_1234"). Messages.txt holds one "key=text" line per key and is
    /// embedded as the resource WMsg.Messages.txt. "\n" in a text is a line break; the text
    /// is kept as written, trailing spaces included, because callers append to it.
    /// </summary>
    public static class MsgManager
    {
        private static Dictionary<string, string> oMessages;
        private static readonly object oLock = new object();

        /// <summary>Returns the text for sKey, or sKey itself when the key is unknown.</summary>
        public static string GetMessage(string sKey)
        {
            string sText;
            if (sKey == null) return string.Empty;
            lock (oLock)
            {
                if (oMessages == null) oMessages = Load();
            }
            return oMessages.TryGetValue(sKey, out sText) ? sText : sKey;
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> oDict = new Dictionary<string, string>(StringComparer.Ordinal);
            try
            {
                using (Stream oStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("WMsg.Messages.txt"))
                {
                    if (oStream == null) return oDict;
                    using (StreamReader oReader = new StreamReader(oStream, Encoding.UTF8))
                    {
                        string sLine;
                        while ((sLine = oReader.ReadLine()) != null)
                        {
                            int iPos = sLine.IndexOf('=');
                            if (iPos <= 0) continue;
                            oDict[sLine.Substring(0, iPos).Trim()] = sLine.Substring(iPos + 1).Replace("\\n", "\n");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable catalogue leaves every key unknown, so callers show the key.
            }
            return oDict;
        }
    }
}
