// Stands in for the host shell of the larger system: the main window with its navigation bar, the main area and the MOM entries.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;

namespace MOM
{
    public class frmShell : Form, Shared.IShowObj
    {
        public Shared.Tools oTools;
        public NavBarControl navBar = new NavBarControl();
        public Panel pnlMain = new Panel();
        public ToolStripMenuItem mnuMOM = new ToolStripMenuItem("&MOM");
        private ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

        public frmShell(ref Shared.Tools roTools)
        {
            oTools = roTools;
            oTools.oIShowObj = this;
            Text = oTools.ApplicationName + " - " + oTools.LoginName;
            ClientSize = new Size(1100, 700);

            // The quick-access items the workspace looks up by name (frmMOMWorkspace.AddMenuItem).
            NavBarGroup oGroup = new NavBarGroup();
            oGroup.Caption = "MOM";
            oGroup.Expanded = true;
            navBar.Groups.Add(oGroup);
            string[,] asItems = {
                { "nbiMOMShowDetails", "Show MOM" }, { "nbiAIShowDetails", "Action Item Details" },
                { "nbiAIClose", "Close Action Item" }, { "nbiUpdateActionTakenWS", "Update Action Taken" },
                { "nbiHoldWS", "Hold" }, { "nbiExpandallMom", "Expand All" }, { "nbiCollapseMom", "Collapse All" } };
            for (int i = 0; i < asItems.GetLength(0); i++)
            {
                NavBarItem oItem = new NavBarItem();
                oItem.Name = asItems[i, 0];
                oItem.Caption = asItems[i, 1];
                navBar.Items.Add(oItem);
                oGroup.ItemLinks.Add(new NavBarItemLink(oItem));
            }
            navBar.Dock = DockStyle.Left;
            navBar.Width = 200;
            pnlMain.Dock = DockStyle.Fill;

            MenuStrip oMenu = new MenuStrip();
            oMenu.Items.Add(mnuMOM);
            StatusStrip oStatus = new StatusStrip();
            oStatus.Items.Add(lblStatus);

            Controls.Add(pnlMain);
            Controls.Add(navBar);
            Controls.Add(oMenu);
            Controls.Add(oStatus);
            MainMenuStrip = oMenu;

            oTools.StatusChanged += delegate (string sText) { lblStatus.Text = sText; };
            oTools.HelpRequested += delegate (string sTopic)
            {
                MessageBox.Show("Help topic: " + sTopic, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            oTools.WorkspaceRefreshed += delegate (Shared.Tools.RefreshWS oWhat, int iMail, int iTask)
            {
                if (oWhat == Shared.Tools.RefreshWS.MOM)
                    lblStatus.Text = "MOM workspace: " + iTask + " pending";
            };
        }

        /// <summary>Brings the shell back to the front when a module window closes.</summary>
        public int ShowExplorer(ref string rsErr)
        {
            Activate();
            return 1;
        }
    }
}
