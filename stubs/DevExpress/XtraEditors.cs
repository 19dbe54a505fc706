// Stands in for DevExpress WinForms controls (XtraEditors: HyperLinkEdit, editor buttons, repository items), built on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft, Clear, Search, Separator }

    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public enum StyleIndeterminate { Checked, Unchecked, Grayed, Inactive }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : DxCollection<EditorButton> { }

    /// <summary>The choices of a combo box editor (any objects; their text is shown).</summary>
    public class ComboBoxItemCollection : DxCollection<object> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
    }

    public class ImageComboBoxItemCollection : DxCollection<ImageComboBoxItem> { }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object link) { EditValue = link; }
        public object EditValue { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Base of the in-cell editors. The grid and the tree list read its settings when they build their columns.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowFocused { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
        /// <summary>Text shown in a cell for a value.</summary>
        internal virtual string GetDisplayText(object oValue, string sFormat)
        {
            return DxUtil.Format(oValue, sFormat);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public TextEditStyles TextEditStyle { get; set; }
        internal override string GetDisplayText(object oValue, string sFormat)
        {
            return base.GetDisplayText(oValue, string.IsNullOrEmpty(DisplayFormat.FormatString) ? sFormat : DisplayFormat.FormatString);
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
    }

    /// <summary>Drop-down list editor: the cell offers Items; the chosen item object is the new value.</summary>
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>Value-to-description editor: the cell shows the Description of the item whose Value matches.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemPopupBase
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public ImageList SmallImages { get; set; }
        internal override string GetDisplayText(object oValue, string sFormat)
        {
            foreach (ImageComboBoxItem oItem in Items)
                if (DxUtil.SameValue(oItem.Value, oValue)) return oItem.Description;
            return base.GetDisplayText(oValue, sFormat);
        }
    }

    /// <summary>Date editor: the cell shows the date (short date unless a format is given).</summary>
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
        internal override string GetDisplayText(object oValue, string sFormat)
        {
            string sFmt = !string.IsNullOrEmpty(DisplayFormat.FormatString) ? DisplayFormat.FormatString : (string.IsNullOrEmpty(sFormat) ? "d" : sFormat);
            return DxUtil.Format(oValue, sFmt);
        }
    }

    /// <summary>Multi-line text editor; MaxLength limits what can be typed into the cell.</summary>
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public bool ShowIcon { get; set; } = true;
        public ScrollBars ScrollBars { get; set; }
        public int MaxLength { get; set; }
        public Size PopupFormSize { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItem { }

    /// <summary>Rich text editor; with DocumentFormat Html the cell shows the HTML as plain text.</summary>
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public DevExpress.XtraRichEdit.DocumentFormat DocumentFormat { get; set; } = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
        internal override string GetDisplayText(object oValue, string sFormat)
        {
            string s = base.GetDisplayText(oValue, sFormat);
            return DocumentFormat == DevExpress.XtraRichEdit.DocumentFormat.Html ? DxUtil.HtmlToText(s) : s;
        }
    }

    /// <summary>Check box editor: ValueChecked/ValueUnchecked are what a tick writes to the row.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public StyleIndeterminate NullStyle { get; set; } = StyleIndeterminate.Grayed;
        /// <summary>Raised when the user toggles a check cell, before the new value is written.</summary>
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckStateChanged(object sender) { CheckStateChanged?.Invoke(sender, EventArgs.Empty); }
        internal bool IsChecked(object oValue)
        {
            if (DxUtil.SameValue(oValue, ValueChecked)) return true;
            if (oValue is bool) return (bool)oValue;
            return false;
        }
    }

    public class RepositoryItemCollection : DxCollection<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A link label; a click raises OpenLink.</summary>
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit()
        {
            AutoSize = true;
            LinkClicked += (s, e) => OpenLink?.Invoke(this, new OpenLinkEventArgs(EditValue));
        }
        public RepositoryItemHyperLinkEdit Properties { get; } = new RepositoryItemHyperLinkEdit();
        /// <summary>The link text (the designer's .resx sets it).</summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }
        public event OpenLinkEventHandler OpenLink;
    }
}
