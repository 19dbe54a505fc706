// The start: stands in for the host shell of the larger system, reduced to the MOM module's entries.
using System;
using System.Windows.Forms;

namespace MOM
{
    static class Program
    {
        /// <summary>Starts the shell as the login of the settings, or of /login:NAME on the command line.</summary>
        [STAThread]
        static void Main(string[] vasArgs)
        {
            string sLogin = Shared.Tools.GetSetting("LoginName");
            foreach (string sArg in vasArgs)
                if (sArg.StartsWith("/login:", StringComparison.OrdinalIgnoreCase))
                    sLogin = sArg.Substring(7);
            Shared.Tools oTools = new Shared.Tools(sLogin);
            Application.EnableVisualStyles();
            Application.Run(new frmShell(ref oTools));
        }
    }
}
