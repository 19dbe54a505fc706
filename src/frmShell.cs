// Stands in for the host shell of the larger system: the main window with its navigation bar, its workspace folders, the main area and the MOM entries.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;

namespace MOM
{
    /// <summary>
    /// Registers itself with Tools as oIShowObj, the IShowObj whose ShowExplorer is defined below,
    /// and owns the navigation bar, folder list and main panel that the workspace is placed beside.
    /// </summary>
    public class frmShell : Form, Shared.IShowObj
    {
        /// <summary>
        /// The same Tools instance is passed by reference to every form and helper the shell opens.
        /// </summary>
        public Shared.Tools oTools;
        public NavBarControl navBar = new NavBarControl();
        public Panel pnlMain = new Panel();
        public ListBox lstFolders = new ListBox();
        public ToolStripMenuItem mnuMOM = new ToolStripMenuItem("&MOM");
        public ToolStripMenuItem mnuWorkspace = new ToolStripMenuItem("&Workspace");
        public ToolStripMenuItem mnuMinutes = new ToolStripMenuItem("&Minutes of Meeting");
        public ToolStripMenuItem mnuForObject = new ToolStripMenuItem("Minutes for an &object...");
        /// <summary>
        /// Created on the first Workspace click and again after it has been disposed; the
        /// folder-selection handler returns early while it is null or disposed.
        /// </summary>
        public frmMOMWorkspace oWorkspace;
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
            // Each row of asItems is a name and a caption; every item goes into the bar's Items
            // and gets a link in the MOM group.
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

            // The login's workspace folders beside the workspace; Inbox (-1) lists every item.
            DataTable dtFolders = null;
            string sErr = string.Empty;
            // The query adds an Inbox row with id -1 ahead of the login's folders. On failure the
            // message is shown and construction goes on.
            if (oTools.GetDataParam("SELECT -1 AS FOLDER_ID, 'Inbox' AS FOLDER_NAME UNION ALL SELECT FOLDER_ID, FOLDER_NAME FROM WS_FOLDERS "
                + "WHERE LOGIN_NAME = @p0 ORDER BY FOLDER_ID", new object[] { oTools.LoginName }, ref dtFolders, ref sErr) != 1)
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            lstFolders.DisplayMember = "FOLDER_NAME";
            lstFolders.ValueMember = "FOLDER_ID";
            lstFolders.DataSource = dtFolders;
            lstFolders.Dock = DockStyle.Left;
            lstFolders.Width = 150;
            // Without AllowDrop the DragOver and DragDrop handlers never fire.
            lstFolders.AllowDrop = true;
            lstFolders.SelectedIndexChanged += new EventHandler(lstFolders_SelectedIndexChanged);
            lstFolders.DragOver += new DragEventHandler(lstFolders_DragOver);
            lstFolders.DragDrop += new DragEventHandler(lstFolders_DragDrop);

            mnuMOM.DropDownItems.AddRange(new ToolStripItem[] { mnuWorkspace, mnuMinutes, mnuForObject });
            mnuWorkspace.Click += new EventHandler(mnuWorkspace_Click);
            mnuMinutes.Click += new EventHandler(mnuMinutes_Click);
            mnuForObject.Click += new EventHandler(mnuForObject_Click);
            MenuStrip oMenu = new MenuStrip();
            oMenu.Items.Add(mnuMOM);
            StatusStrip oStatus = new StatusStrip();
            oStatus.Items.Add(lblStatus);

            // Later-added docked controls are laid out first, so the status strip and menu take
            // the bottom and top, the navigation bar and folder list take the left, and the panel
            // fills what remains.
            Controls.Add(pnlMain);
            Controls.Add(lstFolders);
            Controls.Add(navBar);
            Controls.Add(oMenu);
            Controls.Add(oStatus);
            MainMenuStrip = oMenu;

            oTools.StatusChanged += delegate (string sText) { lblStatus.Text = sText; };
            oTools.HelpRequested += delegate (string sTopic)
            {
                MessageBox.Show("Help topic: " + sTopic, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            // Only MOM refreshes touch the status text; e.g. iMail 2 and iTask 3 show "MOM
            // workspace: 5 pending".
            oTools.WorkspaceRefreshed += delegate (Shared.Tools.RefreshWS oWhat, int iMail, int iTask)
            {
                if (oWhat == Shared.Tools.RefreshWS.MOM)
                    lblStatus.Text = "MOM workspace: " + (iMail + iTask) + " pending";
            };
        }

        /// <summary>The MOM workspace in the main area, hooked into the navigation bar (not an MDI child: it opens frmMOM modally).</summary>
        private void mnuWorkspace_Click(object sender, EventArgs e)
        {
            if (oWorkspace == null || oWorkspace.IsDisposed)
            {
                // The selection change fires while the workspace is still null or disposed, so its
                // handler returns without acting.
                lstFolders.SelectedIndex = 0;
                oWorkspace = new frmMOMWorkspace(ref oTools, ref navBar);
                oWorkspace.AddMenuItem();
                // TopLevel must be false before a Form can be added to another control's Controls.
                oWorkspace.TopLevel = false;
                oWorkspace.FormBorderStyle = FormBorderStyle.None;
                oWorkspace.Dock = DockStyle.Fill;
                pnlMain.Controls.Add(oWorkspace);
            }
            oWorkspace.Show();
            oWorkspace.BringToFront();
        }

        /// <summary>Lists the chosen folder's items in the workspace (Inbox: every item).</summary>
        private void lstFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (oWorkspace == null || oWorkspace.IsDisposed)
                return;
            // The folder's FOLDER_ID becomes the workspace filter; Inbox gives -1.
            oWorkspace.SelectedFolderId = Convert.ToInt32(lstFolders.SelectedValue);
            oWorkspace.DisplayMOMWorkspaceDetails();
        }

        /// <summary>The id of the folder under the drag (-1: Inbox or no folder).</summary>
        private int FolderAt(DragEventArgs e)
        {
            // Drag coordinates are in screen space, so they are converted to the list's client
            // space; IndexFromPoint gives -1 when no item is under the point.
            int iIndex = lstFolders.IndexFromPoint(lstFolders.PointToClient(new Point(e.X, e.Y)));
            return iIndex < 0 ? -1 : Convert.ToInt32(((DataRowView)lstFolders.Items[iIndex])["FOLDER_ID"]);
        }

        /// <summary>A workspace row (what the workspace drags) may be dropped on a folder.</summary>
        private void lstFolders_DragOver(object sender, DragEventArgs e)
        {
            // Only a DataRow over a folder with a positive id accepts the drop, so Inbox (-1) and
            // empty space refuse it.
            e.Effect = e.Data.GetDataPresent(typeof(DataRow)) && FolderAt(e) > 0 ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>Takes the workspace's selected rows and files their routing steps under the folder.</summary>
        private void lstFolders_DragDrop(object sender, DragEventArgs e)
        {
            int iFolderId = FolderAt(e);
            string sObjectType = "MOM";
            DataTable dtRows = null;
            string sErr = string.Empty;
            int iRows = 0;
            // The workspace fills dtRows with the routing keys of its selected rows. Each row then
            // gets one update; the loop stops at the first failure, and the earlier updates stay
            // because there is no transaction.
            oWorkspace.drag_drop_multi_Folder(ref iFolderId, ref sObjectType, ref dtRows);
            foreach (DataRow oRow in dtRows.Rows)
                if (oTools.ExecuteParam("UPDATE WF_RUN_ROUTING_HISTORY SET FOLDER_ID = @p0 WHERE RUN_ID = @p1 AND ROUTING_ID = @p2 AND ROUTING_SUB_ID = @p3",
                    new object[] { iFolderId, oRow["RUN_ID"], oRow["ROUTING_ID"], oRow["ROUTING_SUB_ID"] }, ref iRows, ref sErr) != 1)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
        }

        private void mnuMinutes_Click(object sender, EventArgs e)
        {
            // Opens a new, modeless minutes window on each click.
            new frmMOM(ref oTools).Show();
        }

        /// <summary>Lists the minutes held for an object, as the other modules of the system call it.</summary>
        private void mnuForObject_Click(object sender, EventArgs e)
        {
            using (frmObjectSelect oSelect = new frmObjectSelect())
            {
                if (oSelect.ShowDialog(this) != DialogResult.OK)
                    return;
                string sErr = string.Empty;
                // The NumericUpDown decimals are cast to int, and the selected item is the enum
                // value itself; a result other than 1 shows sErr.
                if (new ManageMOM(ref oTools).Show((int)oSelect.nudId.Value, (int)oSelect.nudRev.Value, (ManageMOM.MOMObject)oSelect.cboType.SelectedItem, ref sErr) != 1)
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Brings the shell back to the front when a module window closes.</summary>
        public int ShowExplorer(ref string rsErr)
        {
            // Always returns 1 after activating the shell.
            Activate();
            return 1;
        }
    }

    /// <summary>Asks the object whose minutes to list: its type, id and revision (-1: every revision).</summary>
    public class frmObjectSelect : Form
    {
        /// <summary>
        /// Holds the enum values themselves, so SelectedItem casts straight back to
        /// ManageMOM.MOMObject.
        /// </summary>
        public ComboBox cboType = new ComboBox();
        public NumericUpDown nudId = new NumericUpDown();
        public NumericUpDown nudRev = new NumericUpDown();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        public frmObjectSelect()
        {
            Text = "Minutes for an object";
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ManageMOM.MOMObject oType in Enum.GetValues(typeof(ManageMOM.MOMObject)))
                cboType.Items.Add(oType);
            // Selecting the first entry means SelectedItem is never null while the enum has at
            // least one member.
            cboType.SelectedIndex = 0;
            // Caps at int.MaxValue so the later int casts cannot overflow; nudId keeps its default
            // minimum of 0.
            nudId.Maximum = int.MaxValue;
            nudRev.Minimum = -1;
            nudRev.Maximum = int.MaxValue;
            // A revision of -1 is the default and means every revision.
            nudRev.Value = -1;
            string[] asLabels = { "Object type :", "Object id :", "Revision :" };
            Control[] aoInputs = { cboType, nudId, nudRev };
            // Lays out three rows 30 pixels apart, so row i sits at y 12 + 30i; e.g. the revision
            // row (i = 2) sits at 72.
            for (int i = 0; i < 3; i++)
            {
                Label oLabel = new Label();
                oLabel.Text = asLabels[i];
                oLabel.SetBounds(12, 15 + i * 30, 90, 20);
                aoInputs[i].SetBounds(110, 12 + i * 30, 175, 22);
                Controls.Add(oLabel);
                Controls.Add(aoInputs[i]);
            }
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(129, 105, 75, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(210, 105, 75, 26);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            // Enter accepts and Escape cancels, and each button's DialogResult becomes the
            // ShowDialog result.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
