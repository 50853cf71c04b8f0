// Stand-in for the DevExpress WinForms libraries (DevExpress.Data, DevExpress.Utils), which are not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public interface IRelationListEx
    {
        IList GetDetailList(int index, int relationIndex);

        string GetRelationName(int index, int relationIndex);

        bool IsMasterRowEmpty(int index, int relationIndex);

        int GetRelationCount(int index);

        string GetRelationDisplayName(int index, int relationIndex);
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum UnboundColumnType
    {
        Bound,
        Object
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum FormatType
    {
        None,
        DateTime
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }

        public FormatType FormatType { get; set; }

        internal string GetDisplayText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    return string.Format("{0:" + FormatString + "}", value);
                }
                catch (FormatException)
                {
                }
            }

            return value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
        }

        public Color BackColor { get; set; }

        public Color BackColor2 { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }

        public AppearanceOptions Options { get; private set; }

        public Font GetFont()
        {
            return Font ?? Control.DefaultFont;
        }
    }

    public enum EditorShowMode
    {
        MouseUp
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            // This stub drops the object argument, while DevExpress keeps it as the info's Object
            // to tell hovered elements apart; ShowFor here compares only the text.
            Text = text;
        }

        internal string Text { get; private set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }

        public Point ControlMousePosition { get; private set; }

        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows, for the point under the mouse, the text that GetActiveObjectInfo gives.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string shownText;

        public int AutoPopDelay { get; set; }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        internal void ShowFor(Control control, Point position)
        {
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, e);
            string text = e.Info == null ? null : e.Info.Text;
            if (text == shownText)
            {
                return;
            }

            shownText = text;
            if (string.IsNullOrEmpty(text))
            {
                toolTip.Hide(control);
            }
            else
            {
                toolTip.Show(text, control, position.X + 12, position.Y + 18, AutoPopDelay);
            }
        }

        internal void HideFor(Control control)
        {
            shownText = null;
            toolTip.Hide(control);
        }
    }
}
