// Stand-in for the DevExpress WinForms editors (DevExpress.XtraEditors), which are not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Simple
    }

    public enum FilterButtonShowMode
    {
        Button
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItem
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public bool AutoHeight { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public string NullText { get; set; }

        public ContentAlignment PictureAlignment { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility
    {
        Both,
        Panel1
    }

    public enum SplitFixedPanel
    {
        None
    }

    public enum SplitCollapsePanel
    {
        Panel1,
        Panel2
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SplitGroupPanel : Panel
    {
        private BorderStyles borderStyle;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public int MinSize { get; set; }
    }

    /// <summary>
    /// Two panels side by side (Horizontal) or one above the other, the first SplitterPosition pixels wide or high.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The splitter is a fixed gap that the user cannot drag, and FixedPanel, CollapsePanel and
        /// the panels' MinSize are stored but never used. In DevExpress the user can drag the
        /// splitter of a SplitContainerControl, and each panel is kept to its MinSize.
        /// </summary>
        private const int SplitterWidth = 5;

        private bool horizontal = true;
        private int splitterPosition = 100;
        private SplitPanelVisibility panelVisibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }

        public SplitGroupPanel Panel1 { get; private set; }

        public SplitGroupPanel Panel2 { get; private set; }

        public SplitFixedPanel FixedPanel { get; set; }

        public SplitCollapsePanel CollapsePanel { get; set; }

        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; PerformLayout(); }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set { splitterPosition = value; PerformLayout(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set { panelVisibility = value; PerformLayout(); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = ClientRectangle;
            Panel2.Visible = PanelVisibility == SplitPanelVisibility.Both;
            if (!Panel2.Visible)
            {
                Panel1.Bounds = area;
                return;
            }

            if (Horizontal)
            {
                int first = Math.Max(0, Math.Min(SplitterPosition, area.Width - SplitterWidth));
                Panel1.Bounds = new Rectangle(0, 0, first, area.Height);
                Panel2.Bounds = new Rectangle(first + SplitterWidth, 0, Math.Max(0, area.Width - first - SplitterWidth), area.Height);
            }
            else
            {
                int first = Math.Max(0, Math.Min(SplitterPosition, area.Height - SplitterWidth));
                Panel1.Bounds = new Rectangle(0, 0, area.Width, first);
                Panel2.Bounds = new Rectangle(0, first + SplitterWidth, area.Width, Math.Max(0, area.Height - first - SplitterWidth));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>
    /// A button whose body raises Click and whose arrow opens its DropDownControl.
    /// </summary>
    public class DropDownButton : Button
    {
        private const int ArrowWidth = 16;

        private bool arrowPressed;

        public PopupMenu DropDownControl { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            arrowPressed = DropDownControl != null && mevent.X >= Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (arrowPressed)
            {
                arrowPressed = false;
                DropDownControl.ShowPopup(this, new Point(0, Height));
                return;
            }

            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int left = Width - ArrowWidth;
            int middle = Height / 2;
            pevent.Graphics.DrawLine(SystemPens.ControlDark, left, 4, left, Height - 5);
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(left + 4, middle - 2), new Point(left + 12, middle - 2), new Point(left + 8, middle + 2) });
        }
    }
}
