// Stands in for DevExpress WinForms controls (DevExpress.Utils, DevExpress.Data and the namespaces the forms only import), built on plain WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Display format of a column or editor: FormatString applied to IFormattable values.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; } = FormatType.None;
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>Per-object looks. Font never returns null; BackColor/Font remember whether they were set.</summary>
    public class AppearanceObject
    {
        private Font oFont;
        private Color oBackColor = Color.Empty;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Color BackColor2 { get; set; } = Color.Empty;
        public Font Font
        {
            get { return oFont ?? Control.DefaultFont; }
            set { oFont = value; Options.UseFont = value != null; }
        }
        public Color BackColor
        {
            get { return oBackColor; }
            set { oBackColor = value; Options.UseBackColor = !value.IsEmpty; }
        }
        internal bool FontSet { get { return oFont != null; } }
    }

    /// <summary>Mouse arguments of the grid views, with a Handled flag.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs oArgs = e as DXMouseEventArgs;
            return oArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>Shows a hint at the mouse pointer over the active form.</summary>
    public class ToolTipController : System.ComponentModel.Component
    {
        private readonly ToolTip oTip = new ToolTip();
        private IWin32Window oShownOn;
        public void ShowHint(string sText)
        {
            Form oForm = Form.ActiveForm;
            if (oForm == null) return;
            Point oPt = oForm.PointToClient(Cursor.Position);
            oTip.Show(sText, oForm, oPt.X + 12, oPt.Y + 18, 5000);
            oShownOn = oForm;
        }
        public void HideHint()
        {
            if (oShownOn != null) oTip.Hide(oShownOn);
            oShownOn = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) oTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing { internal class Placeholder { } }

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>
    /// Carries no data in this stub, while the DevExpress class also reports the Action and the
    /// ControllerRow of the selection change.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs { }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Filtering { internal class Placeholder { } }

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Only four formats exist in this stub, while the DevExpress DocumentFormat also has others
    /// such as OpenXml.
    /// </summary>
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html }
}

namespace DevExpress.XtraRichEdit.API.Native { internal class Placeholder { } }
namespace DevExpress.XtraRichEdit.Export.Rtf { internal class Placeholder { } }
namespace DevExpress.RichEdit { internal class Placeholder { } }
namespace DevExpress.ExpressApp.HtmlPropertyEditor.Win { internal class Placeholder { } }
namespace DevExpress.XtraBars { internal class Placeholder { } }
namespace DevExpress.XtraTab { internal class Placeholder { } }
namespace DevExpress.XtraEditors.Drawing { internal class Placeholder { } }
namespace DevExpress.XtraGrid.Blending { internal class Placeholder { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal class Placeholder { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal class Placeholder { } }

namespace DevExpress
{
    /// <summary>Small helpers shared by the grid and the tree list.</summary>
    internal static class DxUtil
    {
        private static readonly Regex oTag = new Regex("<[^>]*>", RegexOptions.Compiled);
        private static readonly Regex oBreak = new Regex(@"<\s*(br|/p|/div|/li|/tr)[^>]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex oHead = new Regex(@"<\s*(head|style|script)[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>Plain text of an HTML fragment (what a RichTextEdit(Html) cell shows).</summary>
        public static string HtmlToText(string sHtml)
        {
            if (string.IsNullOrEmpty(sHtml) || sHtml.IndexOf('<') < 0) return sHtml;
            string s = oHead.Replace(sHtml, "");
            s = oBreak.Replace(s, "\n");
            s = oTag.Replace(s, "");
            s = System.Net.WebUtility.HtmlDecode(s);
            return s.Trim();
        }

        /// <summary>True when two cell values mean the same (1 and 1m and "1" are equal).</summary>
        public static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull;
            if (b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            return string.Equals(Convert.ToString(a).Trim(), Convert.ToString(b).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Text of a value with an optional format string.</summary>
        public static string Format(object oValue, string sFormat)
        {
            if (oValue == null || oValue is DBNull) return "";
            IFormattable oF = oValue as IFormattable;
            if (oF != null && !string.IsNullOrEmpty(sFormat))
            {
                try { return oF.ToString(sFormat.Trim(), null); }
                catch (FormatException) { }
            }
            return Convert.ToString(oValue);
        }
    }

    /// <summary>A list with AddRange, an indexer and an enumerator, telling its owner about changes.</summary>
    public abstract class DxCollection<T> : IEnumerable<T>, IEnumerable
    {
        internal readonly List<T> oItems = new List<T>();
        internal event EventHandler Changed;
        public int Count { get { return oItems.Count; } }
        public T this[int index] { get { return oItems[index]; } }
        public void Add(T item) { oItems.Add(item); OnAdded(item); RaiseChanged(); }
        public void AddRange(T[] items) { foreach (T item in items) { oItems.Add(item); OnAdded(item); } RaiseChanged(); }
        public void Remove(T item) { if (oItems.Remove(item)) RaiseChanged(); }
        public void Clear() { oItems.Clear(); RaiseChanged(); }
        public bool Contains(T item) { return oItems.Contains(item); }
        public int IndexOf(T item) { return oItems.IndexOf(item); }
        internal virtual void OnAdded(T item) { }
        internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<T> GetEnumerator() { return oItems.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oItems.GetEnumerator(); }
    }
}
