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
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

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
        /// <summary>
        /// SkinName and UseDefaultLookAndFeel are only stored. Nothing in this stub paints by skin,
        /// unlike DevExpress, where they choose the skin the grid is drawn with.
        /// </summary>
        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; }
    }

    internal static class PropertyCopier
    {
        /// <summary>
        /// Copies the public properties that can be read and written from one object to another of the same type.
        /// </summary>
        public static void Copy(object from, object to)
        {
            foreach (System.Reflection.PropertyInfo property in from.GetType().GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(to, property.GetValue(from));
                }
            }
        }
    }

    /// <summary>
    /// What lies at a point of the grid: a line, and in it a column's cell, the row indicator or an expand button.
    /// </summary>
    internal class GridHit
    {
        public GridLine Line { get; set; }

        public GridColumn Column { get; set; }

        public Rectangle CellBounds { get; set; }

        public bool InIndicator { get; set; }

        public bool OnButton { get; set; }
    }

    /// <summary>
    /// Draws its MainView (headers, row indicators, rows, group rows and the detail views of expanded master rows)
    /// with a vertical scroll bar, and hands the mouse and the keyboard to the view under the mouse or in focus.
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
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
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
                FocusedView = value;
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
            GridHit hit = HitAt(point);
            if (hit.Line == null)
            {
                return null;
            }

            hit.Line.View.MarkInUse();
            return hit.Line.View;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal ColumnView EditingView { get; set; }

        internal int TopLine
        {
            get { return scrollBar.Value; }
            set { scrollBar.Value = Math.Max(0, Math.Min(value, Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1))); }
        }

        internal int VisibleLineCount
        {
            get { return Math.Max(1, ClientSize.Height / (Font.Height + 6)); }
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

        internal void CloseEditor()
        {
            if (EditingView != null)
            {
                ColumnView view = EditingView;
                EditingView = null;
                view.CloseEditor();
            }
        }

        private void BindMainView()
        {
            ColumnView view = mainView as ColumnView;
            if (view != null)
            {
                view.GridControl = this;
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

        internal int FindLine(ColumnView view, int rowHandle)
        {
            return BuildLines().FindIndex(line => line.View == view && line.IsRow && line.RowHandle == rowHandle);
        }

        internal IEnumerable<GridLine> LayoutLines()
        {
            List<GridLine> lines = BuildLines();
            int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0);
            int top = 0;
            for (int i = TopLine; i < lines.Count && top < ClientSize.Height; i++)
            {
                GridLine line = lines[i];
                int height = Font.Height * line.View.GetTextLineCount(line) + 6;
                line.Bounds = new Rectangle(line.Level * IndentWidth, top, Math.Max(0, width - line.Level * IndentWidth), height);
                top += height;
                yield return line;
            }
        }

        internal GridHit HitAt(Point point)
        {
            GridHit hit = new GridHit { Line = LayoutLines().FirstOrDefault(line => line.Bounds.Contains(point)) };
            if (hit.Line == null)
            {
                return hit;
            }

            ColumnView view = hit.Line.View;
            if (hit.Line.Kind == GridLineKind.Group)
            {
                hit.OnButton = ColumnView.ButtonBounds(hit.Line.Bounds).Contains(point);
            }
            else if (hit.Line.Kind != GridLineKind.DetailTitle)
            {
                hit.InIndicator = point.X < hit.Line.Bounds.Left + view.IndicatorSize;
                foreach (KeyValuePair<GridColumn, Rectangle> cell in view.ColumnBounds(hit.Line.Bounds).Where(cell => cell.Value.Contains(point)))
                {
                    hit.Column = cell.Key;
                    hit.CellBounds = cell.Value;
                }

                hit.OnButton = hit.Line.Kind == GridLineKind.Row && view.MasterButtonBounds(hit.Line.RowHandle).Contains(point);
            }

            return hit;
        }

        internal GridHitInfo CalcHitInfo(ColumnView view, Point point)
        {
            GridHit hit = HitAt(point);
            GridHitInfo info = new GridHitInfo();
            if (hit.Line == null || hit.Line.View != view)
            {
                return info;
            }

            if (hit.Line.Kind == GridLineKind.Header && hit.Column != null)
            {
                info.HitTest = GridHitTest.Column;
                info.Column = hit.Column;
            }
            else if (hit.Line.IsRow)
            {
                info.RowHandle = hit.Line.RowHandle;
                if (hit.Line.Kind == GridLineKind.Row && hit.Column != null && !hit.OnButton)
                {
                    info.HitTest = GridHitTest.RowCell;
                    info.Column = hit.Column;
                }
            }

            return info;
        }

        private static void Toggle(GridLine line)
        {
            ColumnView view = line.View;
            if (line.Kind == GridLineKind.Group)
            {
                DevExpress.XtraGrid.Views.Base.GroupRow group = view.FindGroup(line.RowHandle);
                view.SetGroupsExpanded(other => other == group, !view.IsGroupExpanded(group));
            }
            else
            {
                view.SetMasterRowExpandedCore(line.RowHandle, !view.IsMasterRowExpanded(line.RowHandle));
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

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            GridHit hit = HitAt(e.Location);
            BaseView view = hit.Line != null ? hit.Line.View : mainView;
            if (view == null)
            {
                return;
            }

            view.RaiseMouseDown(e);
            if (hit.Line == null || !hit.Line.IsRow)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && (hit.OnButton || (e.Clicks == 2 && hit.InIndicator)))
            {
                Toggle(hit.Line);
            }
            else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                hit.Line.View.ClickRow(hit.Line.RowHandle, hit.Column, ModifierKeys, e.Button);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            GridHit hit = HitAt(e.Location);
            ColumnView view = hit.Line != null ? hit.Line.View : mainView as ColumnView;
            if (view == null)
            {
                return;
            }

            // A left click on a sortable header sorts by that column alone, flipping between
            // ascending and descending, and clears the sort of every other column. In DevExpress a
            // Shift+click adds the column to a multi-column sort and a Ctrl+click clears its sort.
            if (e.Button == MouseButtons.Left && hit.Line != null && hit.Line.Kind == GridLineKind.Header && hit.Column != null
                && (hit.Column.OptionsColumn.AllowSort == DefaultBoolean.True
                    || (hit.Column.OptionsColumn.AllowSort == DefaultBoolean.Default && !(hit.Column.ColumnEdit is RepositoryItemPictureEdit))))
            {
                ColumnSortOrder sortOrder = hit.Column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                view.BeginSort();
                foreach (GridColumn column in view.Columns)
                {
                    column.SortOrder = column == hit.Column ? sortOrder : ColumnSortOrder.None;
                }

                view.EndSort();
            }

            view.RaiseMouseUp(e);
            if (e.Button == MouseButtons.Left && hit.Line != null && hit.Line.Kind == GridLineKind.Row && hit.Column != null && !hit.InIndicator && !hit.OnButton)
            {
                view.ShowEditor(hit.Line.RowHandle, hit.Column, hit.CellBounds);
            }
            else if (e.Button == MouseButtons.Right && view is GridView)
            {
                ((GridView)view).ShowPopupMenu(CalcHitInfo(view, e.Location), e.Location);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            FocusedView?.RaiseKeyUp(e);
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
        private int groupIndex;
        private ColumnSortOrder sortOrder;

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

        /// <summary>
        /// Visible and VisibleIndex are separate stored values in this stub, and Visible starts
        /// false. In DevExpress they are linked: setting Visible to true gives the column a
        /// VisibleIndex, and a VisibleIndex of -1 hides it.
        /// </summary>
        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }

        public int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; View?.RefreshRows(); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; View?.SetSortOrder(this); }
        }

        internal int SortIndex { get; set; }

        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        internal GridColumn Copy()
        {
            GridColumn copy = new GridColumn();
            PropertyCopier.Copy(this, copy);
            PropertyCopier.Copy(DisplayFormat, copy.DisplayFormat);
            PropertyCopier.Copy(OptionsColumn, copy.OptionsColumn);
            PropertyCopier.Copy(OptionsFilter, copy.OptionsFilter);
            copy.SortIndex = SortIndex;
            return copy;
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
            if (item.SortOrder != ColumnSortOrder.None || item.GroupIndex >= 0)
            {
                view.RefreshRows();
            }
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

    /// <summary>
    /// Holds no entries in this stub, since AddRange only sets each listed column's SortOrder. The
    /// GridColumnSortInfoCollection of DevExpress is a collection that keeps the sort entries and
    /// can be counted and indexed.
    /// </summary>
    public class GridColumnSortInfoCollection
    {

        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            foreach (GridColumnSortInfo sortInfo in sortInfos)
            {
                sortInfo.Column.SortOrder = sortInfo.SortOrder;
            }
        }
    }
}
