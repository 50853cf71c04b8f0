// Stand-in for the DevExpress WinForms tree list (DevExpress.XtraTreeList), which is not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowSort { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; }

        public bool AllowFilter { get; set; }
    }

    public class TreeListColumn
    {
        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            OptionsFilter = new TreeListOptionsColumnFilter();
        }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; private set; }

        public TreeListOptionsColumnFilter OptionsFilter { get; private set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeGetCellValueInfo
    {
        public object CellData { get; set; }
    }

    public class VirtualTreeGetChildNodesInfo
    {
        public IList Children { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public bool Cancel { get; set; }
    }

    public enum HitInfoType
    {
        None,
        Cell
    }

    /// <summary>
    /// A node of the tree: the record it shows, its text and its child nodes.
    /// </summary>
    public class TreeListNode
    {
        internal TreeListNode(object record, string text, int level)
        {
            Record = record;
            Text = text;
            Level = level;
            Nodes = new List<TreeListNode>();
        }

        internal object Record { get; private set; }

        internal string Text { get; private set; }

        internal int Level { get; private set; }

        internal List<TreeListNode> Nodes { get; private set; }

        internal bool Expanded { get; set; }
    }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListNode Node { get; internal set; }
    }

    /// <summary>
    /// Carries no node in this stub, unlike DevExpress, where NodeEventArgs.Node names the node the
    /// event is about.
    /// </summary>
    public class NodeEventArgs : EventArgs
    {
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class TreeListAppearances
    {
        internal TreeListAppearances()
        {
            Empty = new AppearanceObject();
        }

        public AppearanceObject Empty { get; private set; }
    }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; }
    }

    /// <summary>
    /// Shows the tree that a DataSource of IVirtualTreeListData gives through VirtualTreeGetChildNodes and
    /// VirtualTreeGetCellValue; any other DataSource shows nothing.
    /// </summary>
    public class TreeList : ScrollableControl, ISupportInitialize
    {
        private const int Indent = 16;
        private const int ButtonSize = 11;

        private object dataSource;
        private List<TreeListNode> nodes = new List<TreeListNode>();
        private int loadCount;
        private TextBox editor;

        public interface IVirtualTreeListData
        {
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Appearance = new TreeListAppearances();
            Columns = new TreeListColumnCollection();
            OptionsView = new TreeListOptionsView();
        }

        public TreeListAppearances Appearance { get; private set; }

        public TreeListColumnCollection Columns { get; private set; }

        public Rectangle CustomizationFormBounds { get; set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public ToolTipController ToolTipController { get; set; }

        public TreeListNode FocusedNode { get; set; }

        public object DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
                IVirtualTreeListData root = value as IVirtualTreeListData;
                // Walks the whole tree through VirtualTreeGetChildNodes once, when the source is
                // set; DevExpress asks for a node's children only when they are needed, such as on
                // expanding, so here later changes in the source show only after DataSource is set
                // again.
                nodes = root == null ? new List<TreeListNode>() : CreateChildren(root, 0);
                FocusedNode = null;
                RefreshTree();
            }
        }

        public object EditingValue
        {
            get { return editor == null ? null : editor.Text; }
            set { if (editor != null) editor.Text = Convert.ToString(value); }
        }

        public event NodeEventHandler AfterExpand;

        public event EventHandler ShownEditor;

        public void ExpandAll()
        {
            foreach (TreeListNode node in AllNodes(nodes).Where(node => node.Nodes.Count > 0 && !node.Expanded))
            {
                SetExpanded(node, true);
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which resizes the columns to fit their
        /// contents.
        /// </summary>
        public void BestFitColumns()
        {
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeListHitInfo hitInfo = new TreeListHitInfo { Node = NodeAt(point) };
            // Gives only Cell or None in this stub, while DevExpress tells many more places apart,
            // such as the expand button and the column headers.
            hitInfo.HitInfoType = hitInfo.Node != null && point.X >= TextLeft(hitInfo.Node) ? HitInfoType.Cell : HitInfoType.None;
            return hitInfo;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        public void BeginUnboundLoad()
        {
            loadCount++;
        }

        public void EndUnboundLoad()
        {
            loadCount = Math.Max(0, loadCount - 1);
            RefreshTree();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static List<TreeListNode> CreateChildren(IVirtualTreeListData parent, int level)
        {
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo();
            parent.VirtualTreeGetChildNodes(info);
            List<TreeListNode> children = new List<TreeListNode>();
            foreach (object child in info.Children ?? new object[0])
            {
                IVirtualTreeListData data = child as IVirtualTreeListData;
                VirtualTreeGetCellValueInfo cell = new VirtualTreeGetCellValueInfo { CellData = child };
                data?.VirtualTreeGetCellValue(cell);
                // Each node gets one text from a single VirtualTreeGetCellValue call made with no
                // column, and OnPaint draws only that text; DevExpress asks once per column and
                // shows a cell for each.
                TreeListNode node = new TreeListNode(child, Convert.ToString(cell.CellData), level);
                if (data != null)
                {
                    node.Nodes.AddRange(CreateChildren(data, level + 1));
                }

                children.Add(node);
            }

            return children;
        }

        private static IEnumerable<TreeListNode> AllNodes(IEnumerable<TreeListNode> list)
        {
            return list.SelectMany(node => new[] { node }.Concat(AllNodes(node.Nodes)));
        }

        private static IEnumerable<TreeListNode> VisibleNodes(IEnumerable<TreeListNode> list)
        {
            return list.SelectMany(node => new[] { node }.Concat(node.Expanded ? VisibleNodes(node.Nodes) : Enumerable.Empty<TreeListNode>()));
        }

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        private void SetExpanded(TreeListNode node, bool expanded)
        {
            node.Expanded = expanded;
            if (expanded)
            {
                AfterExpand?.Invoke(this, new NodeEventArgs());
            }

            RefreshTree();
        }

        private void RefreshTree()
        {
            if (loadCount > 0)
            {
                return;
            }

            AutoScrollMinSize = new Size(0, VisibleNodes(nodes).Count() * RowHeight);
            Invalidate();
        }

        private TreeListNode NodeAt(Point point)
        {
            int index = (point.Y - AutoScrollPosition.Y) / RowHeight;
            return point.Y >= 0 ? VisibleNodes(nodes).Skip(index).FirstOrDefault() : null;
        }

        private int NodeTop(TreeListNode node)
        {
            return VisibleNodes(nodes).TakeWhile(other => other != node).Count() * RowHeight + AutoScrollPosition.Y;
        }

        private static int TextLeft(TreeListNode node)
        {
            return 4 + node.Level * Indent + ButtonSize + 6;
        }

        private Rectangle ButtonBounds(TreeListNode node)
        {
            return new Rectangle(4 + node.Level * Indent, NodeTop(node) + (RowHeight - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        private void ShowEditor(TreeListNode node)
        {
            CloseEditor();
            // The editor is always a read-only text box in this stub and VirtualTreeSetCellValue
            // is never called, while DevExpress shows the column's editor and passes edited values
            // back through that call.
            editor = new TextBox { ReadOnly = true, Text = node.Text, Bounds = new Rectangle(TextLeft(node), NodeTop(node), Math.Max(20, ClientSize.Width - TextLeft(node)), RowHeight) };
            editor.LostFocus += (sender, e) => CloseEditor();
            Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void CloseEditor()
        {
            if (editor != null)
            {
                TextBox closing = editor;
                editor = null;
                Controls.Remove(closing);
                closing.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (loadCount > 0)
            {
                return;
            }

            if (Appearance.Empty.Options.UseBackColor)
            {
                using (Brush back = new SolidBrush(Appearance.Empty.BackColor))
                {
                    e.Graphics.FillRectangle(back, ClientRectangle);
                }
            }

            int top = AutoScrollPosition.Y;
            foreach (TreeListNode node in VisibleNodes(nodes))
            {
                Rectangle text = new Rectangle(TextLeft(node), top, Math.Max(0, ClientSize.Width - TextLeft(node)), RowHeight);
                if (node == FocusedNode)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, text);
                }

                if (node.Nodes.Count > 0)
                {
                    DevExpress.XtraGrid.Views.Base.ColumnView.PaintButton(e.Graphics, new Rectangle(4 + node.Level * Indent, top + (RowHeight - ButtonSize) / 2, ButtonSize, ButtonSize), node.Expanded);
                }

                TextRenderer.DrawText(e.Graphics, node.Text, Font, text, node == FocusedNode ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                top += RowHeight;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            TreeListNode node = NodeAt(e.Location);
            if (node == null)
            {
                return;
            }

            if (node.Nodes.Count > 0 && ButtonBounds(node).Contains(e.Location))
            {
                SetExpanded(node, !node.Expanded);
                return;
            }

            FocusedNode = node;
            Invalidate();
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && e.X >= TextLeft(node))
            {
                ShowEditor(node);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ToolTipController?.ShowFor(this, e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ToolTipController?.HideFor(this);
        }
    }
}
