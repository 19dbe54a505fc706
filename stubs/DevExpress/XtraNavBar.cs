// Stands in for DevExpress WinForms controls (XtraNavBar: a panel of group headers and link labels), built on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class XPExplorerBarViewInfoRegistrator { }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>
    /// This stub only stores ExpandedWidth and never uses it for layout, unlike DevExpress, where
    /// it sets the width of the expanded navigation pane.
    /// </summary>
    public class OptionsNavPane { public int ExpandedWidth { get; set; } }

    /// <summary>A command of the bar. Disabled items do not raise LinkClicked.</summary>
    public class NavBarItem : Component
    {
        private string sCaption = "";
        private bool bEnabled = true;
        internal readonly List<LinkLabel> oLabels = new List<LinkLabel>();
        internal NavBarControl NavBar;

        public string Name { get; set; } = "";
        public Image SmallImage { get; set; }
        public event NavBarLinkEventHandler LinkClicked;

        /// <summary>The link text; without one the Name is shown.</summary>
        public string Caption
        {
            get { return sCaption; }
            set
            {
                sCaption = value ?? "";
                foreach (LinkLabel l in oLabels) l.Text = ShownText;
            }
        }

        public bool Enabled
        {
            get { return bEnabled; }
            set
            {
                bEnabled = value;
                foreach (LinkLabel l in oLabels) l.Enabled = value;
            }
        }

        internal string ShownText { get { return sCaption.Length > 0 ? sCaption : Name; } }

        /// <summary>Clicks the item as the user would: raises LinkClicked when it is enabled.</summary>
        public void PerformClick() { PerformClick(null); }

        internal void PerformClick(NavBarItemLink oLink)
        {
            if (bEnabled) LinkClicked?.Invoke(this, new NavBarLinkEventArgs(oLink ?? new NavBarItemLink(this)));
        }
    }

    /// <summary>An item's place in a group.</summary>
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    public class NavLinkCollection : DxCollection<NavBarItemLink> { }

    /// <summary>The panel of a ControlContainer group; the code adds its own controls to it.</summary>
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { Height = 60; BackColor = SystemColors.Window; }
    }

    public class NavBarGroup : Component
    {
        private string sCaption = "";
        private bool bExpanded;
        private bool bVisible = true;
        private NavBarGroupStyle eStyle;
        private NavBarGroupControlContainer oContainer;
        internal NavBarControl NavBar;

        public NavBarGroup() { ItemLinks.Changed += (s, e) => Changed(); }

        public string Name { get; set; } = "";
        public NavLinkCollection ItemLinks { get; } = new NavLinkCollection();
        public string Caption { get { return sCaption; } set { sCaption = value ?? ""; Changed(); } }
        public bool Expanded { get { return bExpanded; } set { bExpanded = value; Changed(); } }
        public bool Visible { get { return bVisible; } set { bVisible = value; Changed(); } }
        public NavBarGroupStyle GroupStyle { get { return eStyle; } set { eStyle = value; Changed(); } }

        public NavBarGroupControlContainer ControlContainer
        {
            get
            {
                if (oContainer == null)
                {
                    oContainer = new NavBarGroupControlContainer();
                    oContainer.Resize += (s, e) => Changed();
                }
                return oContainer;
            }
        }

        internal NavBarGroupControlContainer ContainerIfAny { get { return oContainer; } }
        internal string ShownText { get { return sCaption.Length > 0 ? sCaption : Name; } }

        private void Changed() { if (NavBar != null) NavBar.Relayout(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (NavBar != null) NavBar.Groups.Remove(this);
                if (oContainer != null) oContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class NavBarGroupCollection : DxCollection<NavBarGroup>
    {
        private readonly NavBarControl oBar;
        internal NavBarGroupCollection(NavBarControl bar) { oBar = bar; }
        internal override void OnAdded(NavBarGroup item) { item.NavBar = oBar; }
    }

    public class NavBarItemCollection : DxCollection<NavBarItem>
    {
        private readonly NavBarControl oBar;
        internal NavBarItemCollection(NavBarControl bar) { oBar = bar; }
        internal override void OnAdded(NavBarItem item) { item.NavBar = oBar; }
    }

    /// <summary>
    /// The bar: each visible group is a header (a click expands or collapses it) followed, when expanded,
    /// by a link label per visible item link, or by its ControlContainer panel.
    /// </summary>
    public class NavBarControl : UserControl, ISupportInitialize
    {
        private bool bInit;
        private readonly List<Control> oShown = new List<Control>();

        public NavBarControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Control;
            Groups = new NavBarGroupCollection(this);
            Items = new NavBarItemCollection(this);
            Groups.Changed += (s, e) => Relayout();
            Items.Changed += (s, e) => Relayout();
        }

        public NavBarGroupCollection Groups { get; }
        public NavBarItemCollection Items { get; }
        public NavBarGroup ActiveGroup { get; set; }
        /// <summary>
        /// ContentButtonHint is only stored here and is never shown as a hint.
        /// </summary>
        public string ContentButtonHint { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// The assigned view is stored and never read, so this stub always draws the same
        /// header-and-link layout; in DevExpress, assigning a view registrator changes how the bar
        /// paints its groups and links.
        /// </summary>
        public DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator View { get; set; }

        void ISupportInitialize.BeginInit() { bInit = true; }
        void ISupportInitialize.EndInit() { bInit = false; Relayout(); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        internal void Relayout()
        {
            if (bInit) return;
            SuspendLayout();
            foreach (Control c in oShown)
            {
                Controls.Remove(c);
                if (c is LinkLabel || c is Label) c.Dispose();
            }
            oShown.Clear();
            foreach (NavBarItem oItem in Items) oItem.oLabels.Clear();
            foreach (NavBarGroup oGroup in Groups) foreach (NavBarItemLink oLink in oGroup.ItemLinks) oLink.Item.oLabels.Clear();
            int iWidth = Math.Max(ClientSize.Width, 40);
            int iTop = 2 + AutoScrollPosition.Y;
            foreach (NavBarGroup oGroup in Groups)
            {
                if (!oGroup.Visible) continue;
                NavBarGroup oThis = oGroup;
                Label oHeader = new Label();
                oHeader.Text = (oGroup.Expanded ? "\u25BE " : "\u25B8 ") + oGroup.ShownText;
                oHeader.Font = new Font(Font, FontStyle.Bold);
                oHeader.BackColor = SystemColors.ControlDark;
                oHeader.ForeColor = SystemColors.ControlLightLight;
                oHeader.SetBounds(0, iTop, iWidth, 22);
                oHeader.TextAlign = ContentAlignment.MiddleLeft;
                oHeader.Click += (s, e) => { oThis.Expanded = !oThis.Expanded; };
                Show(oHeader);
                iTop += 24;
                if (!oGroup.Expanded) continue;
                // Of all the group styles, this stub treats only ControlContainer differently.
                // Every other style is drawn as text link labels, with the small image shown
                // whenever one is set. In DevExpress, the icon styles show small or large images,
                // and the list styles drop the text.
                if (oGroup.GroupStyle == NavBarGroupStyle.ControlContainer)
                {
                    NavBarGroupControlContainer oBox = oGroup.ControlContainer;
                    oBox.SetBounds(0, iTop, iWidth, oBox.Height);
                    Show(oBox);
                    iTop += oBox.Height + 2;
                    continue;
                }
                foreach (NavBarItemLink oLink in oGroup.ItemLinks)
                {
                    NavBarItem oItem = oLink.Item;
                    if (oItem == null) continue;
                    NavBarItemLink oThisLink = oLink;
                    LinkLabel oLabel = new LinkLabel();
                    oLabel.Text = oItem.ShownText;
                    oLabel.Enabled = oItem.Enabled;
                    oLabel.Name = "lnk" + oItem.Name;
                    int iIndent = oItem.SmallImage == null ? 0 : oItem.SmallImage.Width + 4;
                    if (iIndent > 0)
                    {
                        // Mono draws a LinkLabel's text over its padding: the image gets its own box.
                        PictureBox oPicture = new PictureBox();
                        oPicture.Image = oItem.SmallImage;
                        oPicture.SetBounds(8, iTop + 2, oItem.SmallImage.Width, oItem.SmallImage.Height);
                        Show(oPicture);
                    }
                    oLabel.TextAlign = ContentAlignment.MiddleLeft;
                    oLabel.SetBounds(8 + iIndent, iTop, iWidth - 10 - iIndent, 20);
                    oLabel.LinkClicked += (s, e) => oThisLink.Item.PerformClick(oThisLink);
                    oItem.oLabels.Add(oLabel);
                    Show(oLabel);
                    iTop += 22;
                }
                iTop += 4;
            }
            ResumeLayout();
        }

        private void Show(Control c)
        {
            oShown.Add(c);
            Controls.Add(c);
        }
    }
}
