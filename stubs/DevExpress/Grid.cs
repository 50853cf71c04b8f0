// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid), which is not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms: the grid draws its main view
// as a header line, a row-indicator column and one line per row of the bound list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Value
    }

    public class ViewOperationEventArgs : EventArgs
    {
        internal ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }

    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }

        public string RelationName { get; set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes)
            {
                Add(node);
            }
        }
    }

    public class GridLevelTree
    {
        internal GridLevelTree()
        {
            Nodes = new GridLevelNodeCollection();
        }

        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }
    }

    public class LookAndFeel
    {
        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }
    }

    /// <summary>
    /// Draws its MainView: column headers, a row-indicator column and the rows, with a vertical scroll bar.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal const int IndentWidth = 16;

        private readonly VScrollBar scrollBar = new VScrollBar();
        private BaseView mainView;
        private object dataSource;
        private IBindingList boundList;
        private int updateCount;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            LevelTree = new GridLevelTree();
            LookAndFeel = new LookAndFeel();
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
            scrollBar.Dock = DockStyle.Right;
            scrollBar.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(scrollBar);
        }

        public GridLevelTree LevelTree { get; private set; }

        public LookAndFeel LookAndFeel { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public ToolTipController ToolTipController { get; set; }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public event ViewOperationEventHandler ViewRegistered;

        public BaseView MainView
        {
            get
            {
                return mainView;
            }
            set
            {
                mainView = value;
                BindMainView();
            }
        }

        public object DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                if (boundList != null)
                {
                    boundList.ListChanged -= BoundList_ListChanged;
                }

                dataSource = value;
                boundList = ListBindingHelper.GetList(value) as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += BoundList_ListChanged;
                }

                BindMainView();
            }
        }

        public BaseView FocusedView { get; internal set; }

        public BaseView GetViewAt(Point point)
        {
            GridLine line = LineAt(point);
            return line == null ? null : line.View;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal int TopLine
        {
            get { return scrollBar.Value; }
            set { scrollBar.Value = Math.Max(0, Math.Min(value, Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1))); }
        }

        internal int VisibleLineCount
        {
            get { return Math.Max(1, ClientSize.Height / Math.Max(1, LineHeight(null))); }
        }

        internal void RaiseViewRegistered(BaseView view)
        {
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
        }

        internal void BeginUpdate()
        {
            updateCount++;
        }

        internal void EndUpdate()
        {
            if (--updateCount <= 0)
            {
                updateCount = 0;
                RefreshLayout();
            }
        }

        internal void RefreshLayout()
        {
            if (updateCount > 0)
            {
                return;
            }

            List<GridLine> lines = BuildLines();
            scrollBar.LargeChange = VisibleLineCount;
            scrollBar.Maximum = Math.Max(0, lines.Count - 1);
            TopLine = TopLine;
            Invalidate();
        }

        private void BindMainView()
        {
            ColumnView view = mainView as ColumnView;
            if (view != null)
            {
                view.GridControl = this;
                FocusedView = FocusedView ?? view;
                view.SetDataList(ListBindingHelper.GetList(dataSource) as IList);
            }

            RefreshLayout();
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            ColumnView view = mainView as ColumnView;
            if (view != null)
            {
                view.SetDataList(boundList);
            }

            RefreshLayout();
        }

        internal List<GridLine> BuildLines()
        {
            List<GridLine> lines = new List<GridLine>();
            ColumnView view = mainView as ColumnView;
            if (view != null)
            {
                view.AddLines(lines, 0);
            }

            return lines;
        }

        internal int LineHeight(GridLine line)
        {
            int lineCount = line == null ? 1 : line.TextLineCount;
            return Font.Height * lineCount + 6;
        }

        internal GridLine LineAt(Point point)
        {
            foreach (GridLine line in LayoutLines())
            {
                if (line.Bounds.Contains(point))
                {
                    return line;
                }
            }

            return null;
        }

        internal IEnumerable<GridLine> LayoutLines()
        {
            List<GridLine> lines = BuildLines();
            int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0);
            int top = 0;
            for (int i = TopLine; i < lines.Count && top < ClientSize.Height; i++)
            {
                GridLine line = lines[i];
                int height = LineHeight(line);
                line.Bounds = new Rectangle(line.Level * IndentWidth, top, Math.Max(0, width - line.Level * IndentWidth), height);
                top += height;
                yield return line;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (updateCount > 0)
            {
                return;
            }

            foreach (GridLine line in LayoutLines())
            {
                line.View.PaintLine(e.Graphics, line);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopLine -= Math.Sign(e.Delta) * 3;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        Right
    }

    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }

        public bool AllowEdit { get; set; }

        public DefaultBoolean AllowGroup { get; set; }

        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public DefaultBoolean FilterBySortField { get; set; }
    }

    public class GridColumn
    {
        public GridColumn()
        {
            DisplayFormat = new FormatInfo();
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            Width = 75;
            VisibleIndex = -1;
            GroupIndex = -1;
        }

        internal ColumnView View { get; set; }

        public string Caption { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public FormatInfo DisplayFormat { get; private set; }

        public string FieldName { get; set; }

        public string FieldNameSortGroup { get; set; }

        public FixedStyle Fixed { get; set; }

        public int MinWidth { get; set; }

        public string Name { get; set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public ColumnSortMode SortMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }

        public int GroupIndex { get; set; }

        public ColumnSortOrder SortOrder { get; set; }

        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        internal GridColumn Column { get; private set; }

        internal ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection
    {
        private readonly ColumnView view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            foreach (GridColumnSortInfo sortInfo in sortInfos)
            {
                sortInfo.Column.SortOrder = sortInfo.SortOrder;
            }
        }
    }
}
