// Stand-in for the DevExpress WinForms grid views (DevExpress.XtraGrid.Views), which are not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Auto,
        Never
    }

    public class BaseGridController
    {
        public bool AllowIEnumerableDetails { get; set; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        /// <summary>
        /// These args carry only the two list indexes, unlike DevExpress, whose
        /// CustomColumnSortEventArgs also give the two cell values as Value1 and Value2, so a
        /// handler here must fetch the values itself.
        /// </summary>
        internal CustomColumnSortEventArgs(GridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public int ListSourceRowIndex1 { get; private set; }

        public int ListSourceRowIndex2 { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row)
        {
            Column = column;
            Row = row;
            // In this stub every instance asks for a value, so CustomUnboundColumnData is never
            // used to store an edited value, as DevExpress does when IsSetData is true.
            IsGetData = true;
        }

        public GridColumn Column { get; private set; }

        public object Row { get; private set; }

        public bool IsGetData { get; private set; }

        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        internal FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            // Only the new handle is kept in this stub, while DevExpress also gives
            // PrevFocusedRowHandle.
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cell)
        {
            RowHandle = rowHandle;
            Column = column;
            // In this stub Cell holds only a GridCellInfo with the master button bounds, so a
            // CustomDrawCell handler can move or clear that button but cannot paint; DevExpress
            // also passes Graphics, Bounds and Handled so that a handler can draw the cell itself.
            Cell = cell;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Cell { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        internal RowObjectCustomDrawEventArgs(object info)
        {
            // Carries only the info object in this stub, so for group rows a handler can change
            // only GroupText, whereas DevExpress also passes Graphics and Handled for custom
            // painting.
            Info = info;
        }

        public object Info { get; private set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class CellToolTipInfo
    {
        /// <summary>
        /// Ignores all its arguments in this stub, while the DevExpress class keeps the row handle,
        /// column and object that identify the cell's tooltip.
        /// </summary>
        public CellToolTipInfo(int rowHandle, GridColumn column, object obj)
        {
        }
    }

    /// <summary>
    /// A view of the grid: rows drawn by the GridControl, each view's lines below its master row.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        protected BaseView()
        {
            DataController = new BaseGridController();
        }

        public GridControl GridControl { get; set; }

        public string Name { get; set; }

        public BaseGridController DataController { get; private set; }

        public BaseView ParentView { get; internal set; }

        public object SourceRow { get; internal set; }

        public int SourceRowHandle
        {
            get
            {
                ColumnView parent = ParentView as ColumnView;
                return parent == null ? GridControl.InvalidRowHandle : parent.GetRowHandle(SourceListIndex);
            }
        }

        internal int SourceListIndex { get; set; }

        internal int RelationIndex { get; set; }

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseUp;

        public event KeyEventHandler KeyUp;

        public abstract object GetRow(int rowHandle);

        public void BeginUpdate()
        {
            GridControl?.BeginUpdate();
        }

        public void EndUpdate()
        {
            GridControl?.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
        }

        internal void RaiseKeyUp(KeyEventArgs e)
        {
            KeyUp?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A view with columns. Its data rows have the handles 0..n-1 in display order (sorted, grouped); group rows have
    /// negative handles. A row of an IRelationListEx with relations is a master row: expanded, it shows one detail view
    /// per relation below it.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private const int ButtonSize = 11;

        private IList dataList;
        private List<int> order = new List<int>();
        private List<GroupRow> groups = new List<GroupRow>();
        private List<int> visible = new List<int>();
        private readonly HashSet<int> selection = new HashSet<int>();
        private readonly HashSet<string> expandedGroups = new HashSet<string>();
        private readonly Dictionary<int, List<ColumnView>> details = new Dictionary<int, List<ColumnView>>();
        private readonly Dictionary<int, int> visibleRelations = new Dictionary<int, int>();
        private readonly Dictionary<int, Rectangle> masterButtons = new Dictionary<int, Rectangle>();
        private int focusedListIndex = -1;
        private int focusedGroupHandle = GridControl.InvalidRowHandle;
        private int sortCount;
        private int sortSequence;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection();
        }

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        public GridColumn FocusedColumn { get; internal set; }

        public TextBox ActiveEditor { get; private set; }

        public object EditingValue
        {
            get { return ActiveEditor == null ? null : ActiveEditor.Text; }
            set { if (ActiveEditor != null) ActiveEditor.Text = Convert.ToString(value); }
        }

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event CancelEventHandler ShowingEditor;

        public event EventHandler ShownEditor;

        public override object GetRow(int rowHandle)
        {
            if (rowHandle < 0)
            {
                GroupRow group = FindGroup(rowHandle);
                return group == null ? null : GetRow(group.FirstDataHandle);
            }

            return rowHandle < order.Count ? dataList[order[rowHandle]] : null;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            int rowHandle = order.IndexOf(dataSourceIndex);
            return rowHandle < 0 ? GridControl.InvalidRowHandle : rowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < order.Count ? order[rowHandle] : GridControl.InvalidRowHandle;
        }

        public int[] GetSelectedRows()
        {
            return selection.Select(GetRowHandle).Where(handle => handle >= 0).OrderBy(handle => handle).ToArray();
        }

        public void BeginSort()
        {
            sortCount++;
        }

        public void EndSort()
        {
            if (--sortCount <= 0)
            {
                sortCount = 0;
                RefreshRows();
            }
        }

        internal int DataCount
        {
            get { return order.Count; }
        }

        internal List<int> Visible
        {
            get { return visible; }
        }

        internal IEnumerable<GridColumn> VisibleColumns
        {
            get { return Columns.Where(column => column.Visible && column.GroupIndex < 0).OrderBy(column => column.VisibleIndex); }
        }

        internal virtual bool ShowHeaders
        {
            get { return true; }
        }

        internal virtual bool AutoRowHeight
        {
            get { return false; }
        }

        internal virtual int IndicatorSize
        {
            get { return 24; }
        }

        internal virtual IEnumerable<GridColumn> GroupColumns
        {
            get { return Enumerable.Empty<GridColumn>(); }
        }

        internal int FocusedHandle
        {
            get { return focusedListIndex >= 0 ? GetRowHandle(focusedListIndex) : focusedGroupHandle; }
        }

        internal void SetFocusedHandle(int rowHandle)
        {
            int previous = FocusedHandle;
            focusedListIndex = GetDataSourceRowIndex(rowHandle);
            focusedGroupHandle = rowHandle < 0 ? rowHandle : GridControl.InvalidRowHandle;
            if (focusedListIndex >= 0 && !selection.Contains(focusedListIndex))
            {
                selection.Clear();
                selection.Add(focusedListIndex);
            }

            if (previous != rowHandle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(rowHandle));
            }

            GridControl?.Invalidate();
        }

        internal bool IsSelected(int rowHandle)
        {
            return rowHandle >= 0 && selection.Contains(GetDataSourceRowIndex(rowHandle));
        }

        internal void SetSortOrder(GridColumn column)
        {
            column.SortIndex = column.SortOrder == ColumnSortOrder.None ? -1 : ++sortSequence;
            RefreshRows();
        }

        internal void SetDataList(IList list)
        {
            dataList = list;
            foreach (int listIndex in details.Keys.ToList())
            {
                if (list == null || listIndex >= list.Count)
                {
                    RemoveDetails(listIndex);
                }
            }

            selection.RemoveWhere(listIndex => list == null || listIndex >= list.Count);
            bool focusLost = focusedListIndex >= 0 && (list == null || focusedListIndex >= list.Count);
            if (focusLost)
            {
                focusedListIndex = -1;
            }

            RefreshRows();
            if (focusLost)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(GridControl.InvalidRowHandle));
            }
        }

        /// <summary>
        /// Sorts the rows by the group columns, then the sorted columns, and groups them.
        /// </summary>
        internal void RefreshRows()
        {
            if (sortCount > 0)
            {
                return;
            }

            List<GridColumn> groupColumns = GroupColumns.ToList();
            List<GridColumn> sortColumns = groupColumns.Concat(Columns.Where(column => column.SortOrder != ColumnSortOrder.None && !groupColumns.Contains(column))
                .OrderBy(column => column.SortIndex)).ToList();
            order = dataList == null ? new List<int>() : Enumerable.Range(0, dataList.Count).ToList();
            if (sortColumns.Count > 0)
            {
                order.Sort((left, right) => Compare(sortColumns, left, right));
            }

            groups = new List<GroupRow>();
            int nextGroupHandle = -1;
            BuildGroups(groups, groupColumns, 0, 0, order.Count, string.Empty, ref nextGroupHandle);
            UpdateVisibleRows();
        }

        internal void UpdateVisibleRows()
        {
            visible = new List<int>();
            AddVisibleRows(groups, 0, order.Count);
            OnRowsChanged();
            GridControl?.RefreshLayout();
        }

        internal virtual void OnRowsChanged()
        {
        }

        private int Compare(List<GridColumn> sortColumns, int left, int right)
        {
            foreach (GridColumn column in sortColumns)
            {
                ColumnSortOrder sortOrder = column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder;
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, left, right, sortOrder);
                CustomColumnSort?.Invoke(this, e);
                int result = e.Handled ? e.Result : CompareValues(GetSortValue(left, column), GetSortValue(right, column));
                if (result != 0)
                {
                    return sortOrder == ColumnSortOrder.Descending ? -result : result;
                }
            }

            return left.CompareTo(right);
        }

        private static int CompareValues(object left, object right)
        {
            if (left == null || right == null)
            {
                return (left == null ? 0 : 1) - (right == null ? 0 : 1);
            }

            if (left.GetType() == right.GetType() && left is IComparable)
            {
                return ((IComparable)left).CompareTo(right);
            }

            return string.Compare(left.ToString(), right.ToString(), StringComparison.CurrentCulture);
        }

        internal virtual bool SameGroup(GridColumn column, int left, int right)
        {
            return Equals(GetSortValue(left, column), GetSortValue(right, column));
        }

        private void BuildGroups(List<GroupRow> into, List<GridColumn> groupColumns, int level, int start, int end, string parentKey, ref int nextGroupHandle)
        {
            if (level >= groupColumns.Count)
            {
                return;
            }

            GridColumn column = groupColumns[level];
            for (int first = start; first < end;)
            {
                int last = first + 1;
                while (last < end && SameGroup(column, order[first], order[last]))
                {
                    last++;
                }

                GroupRow group = new GroupRow
                {
                    Handle = nextGroupHandle--,
                    Level = level,
                    Column = column,
                    FirstDataHandle = first,
                    EndDataHandle = last,
                    Key = parentKey + "\u0001" + Convert.ToString(GetSortValue(order[first], column))
                };
                into.Add(group);
                BuildGroups(group.Children, groupColumns, level + 1, first, last, group.Key, ref nextGroupHandle);
                first = last;
            }
        }

        private void AddVisibleRows(List<GroupRow> groupRows, int start, int end)
        {
            if (groupRows.Count == 0)
            {
                visible.AddRange(Enumerable.Range(start, end - start));
                return;
            }

            foreach (GroupRow group in groupRows)
            {
                visible.Add(group.Handle);
                if (expandedGroups.Contains(group.Key))
                {
                    AddVisibleRows(group.Children, group.FirstDataHandle, group.EndDataHandle);
                }
            }
        }

        internal GroupRow FindGroup(int rowHandle)
        {
            return AllGroups(groups).FirstOrDefault(group => group.Handle == rowHandle);
        }

        internal static IEnumerable<GroupRow> AllGroups(IEnumerable<GroupRow> groupRows)
        {
            return groupRows.SelectMany(group => new[] { group }.Concat(AllGroups(group.Children)));
        }

        internal void SetGroupsExpanded(Func<GroupRow, bool> which, bool expand)
        {
            foreach (GroupRow group in AllGroups(groups).Where(which))
            {
                if (expand)
                {
                    expandedGroups.Add(group.Key);
                }
                else
                {
                    expandedGroups.Remove(group.Key);
                }
            }

            UpdateVisibleRows();
        }

        internal bool IsGroupExpanded(GroupRow group)
        {
            return expandedGroups.Contains(group.Key);
        }

        private object GetSortValue(int listIndex, GridColumn column)
        {
            object row = dataList[listIndex];
            return string.IsNullOrEmpty(column.FieldNameSortGroup) ? GetValue(row, column) : GetFieldValue(row, column.FieldNameSortGroup);
        }

        internal object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            return row == null ? null : GetValue(row, column);
        }

        private object GetValue(object row, GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, row);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }

            return GetFieldValue(row, column.FieldName);
        }

        private static object GetFieldValue(object row, string fieldName)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[fieldName ?? string.Empty];
            if (property != null)
            {
                return property.GetValue(row);
            }

            return fieldName == "Column" ? row : null;
        }

        internal string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return value is Image ? string.Empty : column.DisplayFormat.GetDisplayText(value);
        }

        #region Master-detail

        internal bool IsMasterRow(int rowHandle)
        {
            // Only an IRelationListEx data list gives master rows in this stub, while DevExpress
            // also finds detail lists through other sources, such as the relations of a data set.
            IRelationListEx relationList = dataList as IRelationListEx;
            return relationList != null && rowHandle >= 0 && relationList.GetRelationCount(GetDataSourceRowIndex(rowHandle)) > 0;
        }

        internal bool IsMasterRowEmptyCore(int rowHandle)
        {
            if (!IsMasterRow(rowHandle))
            {
                return true;
            }

            IRelationListEx relationList = (IRelationListEx)dataList;
            int listIndex = GetDataSourceRowIndex(rowHandle);
            return Enumerable.Range(0, relationList.GetRelationCount(listIndex)).All(relation => relationList.IsMasterRowEmpty(listIndex, relation));
        }

        internal bool IsMasterRowExpanded(int rowHandle)
        {
            return rowHandle >= 0 && details.ContainsKey(GetDataSourceRowIndex(rowHandle));
        }

        internal List<ColumnView> GetDetails(int rowHandle)
        {
            List<ColumnView> views;
            return rowHandle >= 0 && details.TryGetValue(GetDataSourceRowIndex(rowHandle), out views) ? views : null;
        }

        internal int GetVisibleRelation(int rowHandle)
        {
            int relation;
            return visibleRelations.TryGetValue(GetDataSourceRowIndex(rowHandle), out relation) ? relation : 0;
        }

        /// <summary>
        /// Marks this detail view as the one of its master row in use.
        /// </summary>
        internal void MarkInUse()
        {
            ColumnView parent = ParentView as ColumnView;
            if (parent != null)
            {
                parent.visibleRelations[SourceListIndex] = RelationIndex;
                parent.MarkInUse();
            }
        }

        internal void SetMasterRowExpandedCore(int rowHandle, bool expand)
        {
            if (!IsMasterRow(rowHandle) || expand == IsMasterRowExpanded(rowHandle) || (expand && IsMasterRowEmptyCore(rowHandle)))
            {
                return;
            }

            int listIndex = GetDataSourceRowIndex(rowHandle);
            if (!expand)
            {
                RemoveDetails(listIndex);
                GridControl?.RefreshLayout();
                OnMasterRowCollapsed(rowHandle);
                return;
            }

            IRelationListEx relationList = (IRelationListEx)dataList;
            List<ColumnView> views = new List<ColumnView>();
            details[listIndex] = views;
            int relationCount = relationList.GetRelationCount(listIndex);
            for (int relation = 0; relation < relationCount; relation++)
            {
                string relationName = relationList.GetRelationName(listIndex, relation);
                GridLevelNode node = GridControl.LevelTree.Nodes.FirstOrDefault(level => level.RelationName == relationName);
                BaseView template = GetLevelDefaultView(rowHandle, relation, node == null ? null : node.LevelTemplate);
                IList detailList = relationList.GetDetailList(listIndex, relation);
                ColumnView detail = template != null ? ((ColumnView)template).CreateCopy() : CreateDefaultView(detailList);
                detail.GridControl = GridControl;
                detail.ParentView = this;
                detail.SourceRow = GetRow(rowHandle);
                detail.SourceListIndex = listIndex;
                detail.RelationIndex = relation;
                detail.SetDataList(detailList);
                views.Add(detail);
                GridControl.ViewCollection.Add(detail);
                GridControl.RaiseViewRegistered(detail);
            }

            GridControl.RefreshLayout();
            for (int relation = 0; relation < relationCount; relation++)
            {
                OnMasterRowExpanded(rowHandle, relation);
            }
        }

        internal virtual BaseView GetLevelDefaultView(int rowHandle, int relationIndex, BaseView template)
        {
            return template;
        }

        internal virtual void OnMasterRowExpanded(int rowHandle, int relationIndex)
        {
        }

        internal virtual void OnMasterRowCollapsed(int rowHandle)
        {
        }

        private void RemoveDetails(int listIndex)
        {
            List<ColumnView> views;
            if (details.TryGetValue(listIndex, out views))
            {
                details.Remove(listIndex);
                foreach (ColumnView view in views)
                {
                    view.SetDataList(null);
                    GridControl?.ViewCollection.Remove(view);
                    if (GridControl?.FocusedView == view)
                    {
                        GridControl.FocusedView = this;
                    }
                }
            }
        }

        internal abstract ColumnView CreateEmptyCopy();

        internal ColumnView CreateCopy()
        {
            ColumnView copy = CreateEmptyCopy();
            copy.Name = Name;
            foreach (GridColumn column in Columns)
            {
                copy.Columns.Add(column.Copy());
            }

            copy.VertScrollVisibility = VertScrollVisibility;
            return copy;
        }

        /// <summary>
        /// A view with a column per public property of the list's items, or one column for a list of plain values.
        /// </summary>
        private static ColumnView CreateDefaultView(IList list)
        {
            GridView view = new GridView();
            Type itemType = list == null ? null : list.Cast<object>().Where(item => item != null).Select(item => item.GetType()).FirstOrDefault();
            if (itemType == null || itemType.IsPrimitive || itemType == typeof(string))
            {
                view.Columns.Add(new GridColumn { FieldName = "Column", Caption = "Column", Visible = true, VisibleIndex = 0 });
                return view;
            }

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(itemType))
            {
                view.Columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Visible = true, VisibleIndex = view.Columns.Count });
            }

            return view;
        }

        #endregion

        #region Mouse and editor

        /// <summary>
        /// Focuses the clicked row in this view, selecting it, or adding it to the selection with Ctrl or Shift.
        /// </summary>
        internal void ClickRow(int rowHandle, GridColumn column, Keys modifiers, MouseButtons button)
        {
            GridControl.FocusedView = this;
            MarkInUse();
            FocusedColumn = column ?? FocusedColumn;
            int listIndex = GetDataSourceRowIndex(rowHandle);
            if (listIndex >= 0 && button == MouseButtons.Left && MultiSelect && (modifiers & Keys.Control) != 0)
            {
                if (!selection.Remove(listIndex))
                {
                    selection.Add(listIndex);
                }
            }
            else if (listIndex >= 0 && button == MouseButtons.Left && MultiSelect && (modifiers & Keys.Shift) != 0 && FocusedHandle >= 0)
            {
                int from = visible.IndexOf(FocusedHandle);
                int to = visible.IndexOf(rowHandle);
                selection.Clear();
                foreach (int handle in visible.Skip(Math.Min(from, to)).Take(Math.Abs(to - from) + 1).Where(handle => handle >= 0))
                {
                    selection.Add(GetDataSourceRowIndex(handle));
                }
            }
            else if (button != MouseButtons.Right || !selection.Contains(listIndex))
            {
                selection.Clear();
                if (listIndex >= 0)
                {
                    selection.Add(listIndex);
                }
            }

            SetFocusedHandle(rowHandle);
        }

        internal virtual bool MultiSelect
        {
            get { return false; }
        }

        internal void ShowEditor(int rowHandle, GridColumn column, Rectangle bounds)
        {
            CancelEventArgs showing = new CancelEventArgs();
            ShowingEditor?.Invoke(this, showing);
            if (showing.Cancel)
            {
                return;
            }

            GridControl.CloseEditor();
            string text = GetRowCellDisplayText(rowHandle, column);
            // A read-only text box holding the display text is the only editor in this stub, while
            // DevExpress shows the in-place editor set up for the column.
            TextBox editor = new TextBox { ReadOnly = true, Multiline = text.Contains("\n"), Bounds = bounds, Text = text };
            editor.LostFocus += (sender, e) => GridControl.CloseEditor();
            GridControl.Controls.Add(editor);
            editor.Focus();
            ActiveEditor = editor;
            GridControl.EditingView = this;
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        internal void CloseEditor()
        {
            if (ActiveEditor != null)
            {
                TextBox editor = ActiveEditor;
                ActiveEditor = null;
                editor.Parent?.Controls.Remove(editor);
                editor.Dispose();
            }
        }

        #endregion

        #region Layout and painting

        internal void AddLines(List<GridLine> lines, int level)
        {
            int groupLevels = GroupColumns.Count();
            if (ShowHeaders)
            {
                lines.Add(new GridLine(this, GridLineKind.Header, GridControl.InvalidRowHandle, level + groupLevels));
            }

            foreach (int rowHandle in visible)
            {
                if (rowHandle < 0)
                {
                    lines.Add(new GridLine(this, GridLineKind.Group, rowHandle, level + FindGroup(rowHandle).Level));
                    continue;
                }

                lines.Add(new GridLine(this, GridLineKind.Row, rowHandle, level + groupLevels));
                List<ColumnView> views = GetDetails(rowHandle);
                for (int relation = 0; views != null && relation < views.Count; relation++)
                {
                    lines.Add(new GridLine(this, GridLineKind.DetailTitle, rowHandle, level + groupLevels + 1) { RelationIndex = relation });
                    views[relation].AddLines(lines, level + groupLevels + 1);
                }
            }
        }

        /// <summary>
        /// The number of text lines of a line: those of its tallest cell for a row where rows grow with their text, else one.
        /// </summary>
        internal int GetTextLineCount(GridLine line)
        {
            if (line.Kind != GridLineKind.Row || !AutoRowHeight)
            {
                return 1;
            }

            return VisibleColumns.Select(column => GetRowCellDisplayText(line.RowHandle, column).Split('\n').Length).DefaultIfEmpty(1).Max();
        }

        internal IEnumerable<KeyValuePair<GridColumn, Rectangle>> ColumnBounds(Rectangle bounds)
        {
            List<GridColumn> columns = VisibleColumns.ToList();
            int left = bounds.Left + IndicatorSize;
            int total = Math.Max(1, columns.Sum(column => Math.Max(column.Width, column.MinWidth)));
            int available = Math.Max(0, bounds.Right - left);
            for (int i = 0; i < columns.Count; i++)
            {
                int width = i == columns.Count - 1 ? bounds.Right - left : available * Math.Max(columns[i].Width, columns[i].MinWidth) / total;
                yield return new KeyValuePair<GridColumn, Rectangle>(columns[i], new Rectangle(left, bounds.Top, width, bounds.Height));
                left += width;
            }
        }

        internal static Rectangle ButtonBounds(Rectangle area)
        {
            return new Rectangle(area.Left + 3, area.Top + (area.Height - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        internal Rectangle MasterButtonBounds(int rowHandle)
        {
            Rectangle bounds;
            return masterButtons.TryGetValue(rowHandle, out bounds) ? bounds : Rectangle.Empty;
        }

        internal void PaintLine(Graphics graphics, GridLine line)
        {
            Font font = GridControl.Font;
            Rectangle bounds = line.Bounds;
            Rectangle indicator = new Rectangle(bounds.Left, bounds.Top, IndicatorSize, bounds.Height);
            switch (line.Kind)
            {
                case GridLineKind.Header:
                    graphics.FillRectangle(SystemBrushes.Control, bounds);
                    foreach (KeyValuePair<GridColumn, Rectangle> cell in ColumnBounds(bounds))
                    {
                        string caption = cell.Key.Caption + (cell.Key.SortOrder == ColumnSortOrder.Ascending ? " \u25B2" : cell.Key.SortOrder == ColumnSortOrder.Descending ? " \u25BC" : string.Empty);
                        TextRenderer.DrawText(graphics, caption, font, cell.Value, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        graphics.DrawRectangle(SystemPens.ControlDark, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
                    }

                    graphics.DrawRectangle(SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);
                    break;
                case GridLineKind.Group:
                    GroupRow group = FindGroup(line.RowHandle);
                    graphics.FillRectangle(line.RowHandle == FocusedHandle ? SystemBrushes.ControlDark : SystemBrushes.ControlLight, bounds);
                    PaintButton(graphics, ButtonBounds(bounds), IsGroupExpanded(group));
                    string text = GetGroupText(group);
                    Rectangle textBounds = new Rectangle(bounds.Left + 20, bounds.Top, Math.Max(0, bounds.Width - 20), bounds.Height);
                    using (Font bold = new Font(font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(graphics, text, bold, textBounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }

                    break;
                case GridLineKind.DetailTitle:
                    IRelationListEx relationList = (IRelationListEx)dataList;
                    string title = relationList.GetRelationDisplayName(GetDataSourceRowIndex(line.RowHandle), line.RelationIndex);
                    graphics.FillRectangle(SystemBrushes.Info, bounds);
                    using (Font bold = new Font(font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(graphics, title, bold, bounds, SystemColors.InfoText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }

                    break;
                default:
                    PaintRow(graphics, line, indicator, font);
                    break;
            }
        }

        internal virtual string GetGroupText(GroupRow group)
        {
            return group.Column.Caption + ": " + GetRowCellDisplayText(group.FirstDataHandle, group.Column);
        }

        internal virtual string GetIndicatorText(int rowHandle)
        {
            return string.Empty;
        }

        internal virtual AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, Font font)
        {
            bool selected = IsSelected(rowHandle) && GridControl.FocusedView == this;
            return new AppearanceObject
            {
                BackColor = selected ? Color.LightSteelBlue : SystemColors.Window,
                ForeColor = SystemColors.WindowText,
                Font = font
            };
        }

        internal virtual GridCellInfo GetCellInfo(int rowHandle, GridColumn column, Rectangle cellButton)
        {
            return new GridCellInfo { CellButtonRect = cellButton };
        }

        private void PaintRow(Graphics graphics, GridLine line, Rectangle indicator, Font font)
        {
            graphics.FillRectangle(SystemBrushes.Control, indicator);
            TextRenderer.DrawText(graphics, GetIndicatorText(line.RowHandle), font, indicator, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            graphics.DrawRectangle(SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);

            bool first = true;
            foreach (KeyValuePair<GridColumn, Rectangle> cell in ColumnBounds(line.Bounds))
            {
                AppearanceObject appearance = GetCellAppearance(line.RowHandle, cell.Key, font);
                using (Brush back = appearance.BackColor2.IsEmpty ? (Brush)new SolidBrush(appearance.BackColor)
                    : new System.Drawing.Drawing2D.LinearGradientBrush(cell.Value, appearance.BackColor, appearance.BackColor2, 90f))
                {
                    graphics.FillRectangle(back, cell.Value);
                }

                Rectangle content = cell.Value;
                if (first)
                {
                    GridCellInfo info = GetCellInfo(line.RowHandle, cell.Key, IsMasterRow(line.RowHandle) ? ButtonBounds(cell.Value) : Rectangle.Empty);
                    masterButtons[line.RowHandle] = info.CellButtonRect;
                    if (!info.CellButtonRect.IsEmpty)
                    {
                        PaintButton(graphics, info.CellButtonRect, IsMasterRowExpanded(line.RowHandle));
                        content = new Rectangle(info.CellButtonRect.Right + 3, content.Top, Math.Max(0, content.Right - info.CellButtonRect.Right - 3), content.Height);
                    }

                    first = false;
                }

                object value = GetRowCellValue(line.RowHandle, cell.Key);
                Image image = value as Image;
                if (image != null)
                {
                    graphics.DrawImage(image, content.Left + 2, content.Top + (content.Height - image.Height) / 2, image.Width, image.Height);
                }
                else
                {
                    TextRenderer.DrawText(graphics, cell.Key.DisplayFormat.GetDisplayText(value), appearance.GetFont(), content, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }

                graphics.DrawRectangle(SystemPens.ControlLight, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
            }
        }

        internal static void PaintButton(Graphics graphics, Rectangle bounds, bool expanded)
        {
            graphics.FillRectangle(SystemBrushes.Window, bounds);
            graphics.DrawRectangle(SystemPens.ControlDarkDark, bounds);
            int middle = bounds.Top + bounds.Height / 2;
            graphics.DrawLine(SystemPens.ControlText, bounds.Left + 2, middle, bounds.Right - 2, middle);
            if (!expanded)
            {
                int center = bounds.Left + bounds.Width / 2;
                graphics.DrawLine(SystemPens.ControlText, center, bounds.Top + 2, center, bounds.Bottom - 2);
            }
        }

        #endregion
    }

    internal class GroupRow
    {
        public GroupRow()
        {
            Children = new List<GroupRow>();
        }

        public int Handle { get; set; }

        public int Level { get; set; }

        public GridColumn Column { get; set; }

        public int FirstDataHandle { get; set; }

        public int EndDataHandle { get; set; }

        public string Key { get; set; }

        public List<GroupRow> Children { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState
    {
        Visible,
        Hidden
    }

    public class CustomMasterRowEventArgs : EventArgs
    {
        internal CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class MasterRowGetLevelDefaultViewEventArgs : EventArgs
    {
        internal MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex, BaseView defaultView)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
            DefaultView = defaultView;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }

        public BaseView DefaultView { get; set; }
    }

    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        internal IndicatorObjectInfoArgs()
        {
            IsRowIndicator = true;
            DisplayText = string.Empty;
        }

        public bool IsRowIndicator { get; private set; }

        public int ImageIndex { get; set; }

        public string DisplayText { get; set; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info)
        {
            RowHandle = rowHandle;
            Info = info;
        }

        public int RowHandle { get; private set; }

        public IndicatorObjectInfoArgs Info { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridHitInfo hitInfo, Point point)
        {
            HitInfo = hitInfo;
            Point = point;
            Allow = true;
        }

        public GridHitInfo HitInfo { get; private set; }

        public Point Point { get; private set; }

        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridOptionsBehavior
    {
        public EditorShowMode EditorShowMode { get; set; }

        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        public bool AutoPopulateColumns { get; set; }

        public bool AllowIncrementalSearch { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; }

        public bool AllowGroup { get; set; }
    }

    public class GridOptionsView
    {
        public GridOptionsView()
        {
            ShowColumnHeaders = true;
        }

        public bool ShowGroupPanel { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public bool EnableAppearanceOddRow { get; set; }

        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }

        public bool EnableGroupPanelMenu { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class GridViewAppearances
    {
        internal GridViewAppearances()
        {
            Row = new AppearanceObject();
            OddRow = new AppearanceObject();
        }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject OddRow { get; private set; }
    }

    /// <summary>
    /// A view of rows and columns: a header line, then one line per row, each led by its row indicator.
    /// </summary>
    public class GridView : ColumnView
    {
        private int lastRowCount = -1;

        public GridView()
        {
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsView = new GridOptionsView();
            OptionsDetail = new GridOptionsDetail();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            Appearance = new GridViewAppearances();
            IndicatorWidth = -1;
        }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsDetail OptionsDetail { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridViewAppearances Appearance { get; private set; }

        /// <summary>
        /// Returns the same objects as Appearance in this stub; in DevExpress, PaintAppearance
        /// holds the appearances as combined for painting, apart from those the code sets.
        /// </summary>
        public GridViewAppearances PaintAppearance
        {
            get { return Appearance; }
        }

        public int GroupCount { get; set; }

        public int IndicatorWidth { get; set; }

        public int FocusedRowHandle
        {
            get { return FocusedHandle; }
            set { SetFocusedHandle(value); }
        }

        public int RowCount
        {
            get { return Visible.Count; }
        }

        public int DataRowCount
        {
            get { return DataCount; }
        }

        public int TopRowIndex
        {
            get
            {
                List<GridLine> lines = GridControl.BuildLines();
                GridLine top = lines.Skip(GridControl.TopLine).FirstOrDefault(line => line.View == this && line.IsRow);
                return top == null ? 0 : Math.Max(0, Visible.IndexOf(top.RowHandle));
            }
            set
            {
                int line = GridControl.FindLine(this, GetVisibleRowHandle(value));
                if (line >= 0)
                {
                    GridControl.TopLine = line;
                }
            }
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event CustomMasterRowEventHandler MasterRowExpanded;

        public event CustomMasterRowEventHandler MasterRowCollapsed;

        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        public event RowCellStyleEventHandler RowCellStyle;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

        public event CustomColumnSortEventHandler CustomColumnGroup;

        public event EventHandler RowCountChanged;

        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            List<ColumnView> views = GetDetails(rowHandle);
            return views != null && relationIndex >= 0 && relationIndex < views.Count ? views[relationIndex] : null;
        }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            return IsMasterRowEmptyCore(rowHandle);
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl.CalcHitInfo(this, point);
        }

        public int GetVisibleDetailRelationIndex(int rowHandle)
        {
            return GetVisibleRelation(rowHandle);
        }

        /// <summary>
        /// The invalidate argument is ignored in this stub; in DevExpress it decides whether the
        /// view is redrawn.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            int line = GridControl.FindLine(this, rowHandle);
            if (line >= 0 && line < GridControl.TopLine)
            {
                GridControl.TopLine = line;
            }
            else if (line >= GridControl.TopLine + GridControl.VisibleLineCount)
            {
                GridControl.TopLine = line - GridControl.VisibleLineCount + 1;
            }
        }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            SetMasterRowExpandedCore(rowHandle, expand);
        }

        public bool IsCellSelected(int rowHandle, GridColumn column)
        {
            return IsSelected(rowHandle);
        }

        public string GetFocusedRowCellDisplayText(GridColumn column)
        {
            return column == null ? string.Empty : GetRowCellDisplayText(FocusedRowHandle, column);
        }

        public void CollapseGroupLevel(int groupLevel)
        {
            SetGroupsExpanded(group => group.Level == groupLevel, false);
        }

        public void ExpandGroupLevel(int groupLevel)
        {
            SetGroupsExpanded(group => group.Level == groupLevel, true);
        }

        public void ExpandAllGroups()
        {
            SetGroupsExpanded(group => true, true);
        }

        public void CollapseAllGroups()
        {
            SetGroupsExpanded(group => true, false);
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? Visible[rowVisibleIndex] : GridControl.InvalidRowHandle;
        }

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            int line = GridControl.FindLine(this, rowHandle);
            return line >= GridControl.TopLine && line < GridControl.TopLine + GridControl.VisibleLineCount ? RowVisibleState.Visible : RowVisibleState.Hidden;
        }

        public int ViewRowHandleToDataSourceIndex(int rowHandle)
        {
            return GetDataSourceRowIndex(rowHandle);
        }

        internal override bool ShowHeaders
        {
            get { return OptionsView.ShowColumnHeaders; }
        }

        internal override bool AutoRowHeight
        {
            get { return OptionsView.RowAutoHeight; }
        }

        internal override int IndicatorSize
        {
            get { return IndicatorWidth > 0 ? IndicatorWidth : base.IndicatorSize; }
        }

        internal override bool MultiSelect
        {
            get { return OptionsSelection.MultiSelect; }
        }

        internal override IEnumerable<GridColumn> GroupColumns
        {
            get { return Columns.Where(column => column.GroupIndex >= 0).OrderBy(column => column.GroupIndex); }
        }

        internal override bool SameGroup(GridColumn column, int left, int right)
        {
            CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, left, right, column.SortOrder);
            CustomColumnGroup?.Invoke(this, e);
            return e.Handled ? e.Result == 0 : base.SameGroup(column, left, right);
        }

        internal override void OnRowsChanged()
        {
            if (lastRowCount != RowCount)
            {
                lastRowCount = RowCount;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override BaseView GetLevelDefaultView(int rowHandle, int relationIndex, BaseView template)
        {
            MasterRowGetLevelDefaultViewEventArgs e = new MasterRowGetLevelDefaultViewEventArgs(rowHandle, relationIndex, template);
            MasterRowGetLevelDefaultView?.Invoke(this, e);
            return e.DefaultView;
        }

        internal override void OnMasterRowExpanded(int rowHandle, int relationIndex)
        {
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        internal override void OnMasterRowCollapsed(int rowHandle)
        {
            MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
        }

        internal override string GetGroupText(GroupRow group)
        {
            GridGroupRowInfo info = new GridGroupRowInfo { Column = group.Column, RowHandle = group.Handle, GroupText = base.GetGroupText(group) };
            CustomDrawGroupRow?.Invoke(this, new RowObjectCustomDrawEventArgs(info));
            return info.GroupText;
        }

        internal override string GetIndicatorText(int rowHandle)
        {
            IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs();
            CustomDrawRowIndicator?.Invoke(this, new RowIndicatorCustomDrawEventArgs(rowHandle, info));
            // Only DisplayText is read back in this stub, so an ImageIndex set by a handler is not
            // drawn, unlike DevExpress, where it picks the indicator image.
            return info.DisplayText;
        }

        internal override AppearanceObject GetCellAppearance(int rowHandle, GridColumn column, Font font)
        {
            AppearanceObject appearance = base.GetCellAppearance(rowHandle, column, font);
            AppearanceObject rowAppearance = OptionsView.EnableAppearanceOddRow && Visible.IndexOf(rowHandle) % 2 == 1 ? Appearance.OddRow : Appearance.Row;
            if (rowAppearance.Options.UseBackColor && !IsSelected(rowHandle))
            {
                appearance.BackColor = rowAppearance.BackColor;
            }

            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
            return appearance;
        }

        internal override GridCellInfo GetCellInfo(int rowHandle, GridColumn column, Rectangle cellButton)
        {
            GridCellInfo info = base.GetCellInfo(rowHandle, column, cellButton);
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(rowHandle, column, info));
            return info;
        }

        internal override ColumnView CreateEmptyCopy()
        {
            GridView copy = new GridView();
            PropertyCopier.Copy(OptionsBehavior, copy.OptionsBehavior);
            PropertyCopier.Copy(OptionsCustomization, copy.OptionsCustomization);
            PropertyCopier.Copy(OptionsView, copy.OptionsView);
            PropertyCopier.Copy(OptionsDetail, copy.OptionsDetail);
            PropertyCopier.Copy(OptionsMenu, copy.OptionsMenu);
            PropertyCopier.Copy(OptionsSelection, copy.OptionsSelection);
            PropertyCopier.Copy(Appearance.Row, copy.Appearance.Row);
            PropertyCopier.Copy(Appearance.Row.Options, copy.Appearance.Row.Options);
            PropertyCopier.Copy(Appearance.OddRow, copy.Appearance.OddRow);
            PropertyCopier.Copy(Appearance.OddRow.Options, copy.Appearance.OddRow.Options);
            copy.GroupCount = GroupCount;
            copy.IndicatorWidth = IndicatorWidth;
            return copy;
        }

        internal void ShowPopupMenu(GridHitInfo hitInfo, Point point)
        {
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(hitInfo, point));
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class IndicatorObjectPainter
    {
        public Size ImageSize
        {
            get { return new Size(16, 16); }
        }
    }

    public static class GridPainter
    {
        public static readonly IndicatorObjectPainter Indicator = new IndicatorObjectPainter();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only three results exist in this stub, while DevExpress has many more, such as the row
    /// indicator, group rows and the group panel.
    /// </summary>
    public enum GridHitTest
    {
        None,
        RowCell,
        Column
    }

    public class GridHitInfo
    {
        internal GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; internal set; }

        public GridColumn Column { get; internal set; }

        public int RowHandle { get; internal set; }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }
    }

    public class GridCellInfo
    {
        public Rectangle CellButtonRect { get; set; }
    }

    public class GridGroupRowInfo
    {
        public GridColumn Column { get; internal set; }

        public int RowHandle { get; internal set; }

        public string GroupText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardOptionsBehavior
    {
        public bool AllowExpandCollapse { get; set; }

        public bool AutoHorzWidth { get; set; }

        public bool FieldAutoHeight { get; set; }
    }

    public class CardOptionsView
    {
        public bool ShowCardExpandButton { get; set; }

        public bool ShowQuickCustomizeButton { get; set; }

        public bool ShowCardCaption { get; set; }

        public bool ShowHorzScrollBar { get; set; }
    }

    /// <summary>
    /// A view that shows each row as a card; here drawn as plain rows.
    /// </summary>
    public class CardView : ColumnView
    {
        public CardView()
        {
            OptionsBehavior = new CardOptionsBehavior();
            OptionsView = new CardOptionsView();
        }

        public string CardCaptionFormat { get; set; }

        public int MaximumCardColumns { get; set; }

        public CardOptionsBehavior OptionsBehavior { get; private set; }

        public CardOptionsView OptionsView { get; private set; }

        internal override ColumnView CreateEmptyCopy()
        {
            CardView copy = new CardView { CardCaptionFormat = CardCaptionFormat, MaximumCardColumns = MaximumCardColumns };
            PropertyCopier.Copy(OptionsBehavior, copy.OptionsBehavior);
            PropertyCopier.Copy(OptionsView, copy.OptionsView);
            return copy;
        }
    }
}

namespace DevExpress.XtraGrid
{
    internal enum GridLineKind
    {
        Header,
        Row,
        Group,
        DetailTitle
    }

    /// <summary>
    /// One line of the grid as drawn: a view's header, one of its data or group rows, or the title of a detail view.
    /// </summary>
    internal class GridLine
    {
        public GridLine(DevExpress.XtraGrid.Views.Base.ColumnView view, GridLineKind kind, int rowHandle, int level)
        {
            View = view;
            Kind = kind;
            RowHandle = rowHandle;
            Level = level;
        }

        public DevExpress.XtraGrid.Views.Base.ColumnView View { get; private set; }

        public GridLineKind Kind { get; private set; }

        public int RowHandle { get; private set; }

        public int Level { get; private set; }

        public int RelationIndex { get; set; }

        public Rectangle Bounds { get; set; }

        public bool IsRow
        {
            get { return Kind == GridLineKind.Row || Kind == GridLineKind.Group; }
        }
    }
}
