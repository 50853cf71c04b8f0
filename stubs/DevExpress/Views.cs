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
            Info = info;
        }

        public object Info { get; private set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, object obj)
        {
        }
    }

    /// <summary>
    /// A view of the grid: its rows are the data rows of its list.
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

        public int SourceRowHandle { get; internal set; }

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

        internal abstract void AddLines(List<GridLine> lines, int level);

        internal abstract void PaintLine(Graphics graphics, GridLine line);
    }

    /// <summary>
    /// A view with columns: each data row shows a value for each visible column.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private IList dataList;
        private List<int> rows = new List<int>();
        private int sortCount;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        public GridColumn FocusedColumn { get; internal set; }

        public TextBox ActiveEditor { get; internal set; }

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

        internal IList DataList
        {
            get { return dataList; }
        }

        internal List<int> Rows
        {
            get { return rows; }
        }

        internal IEnumerable<GridColumn> VisibleColumns
        {
            get { return Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex); }
        }

        public override object GetRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count)
            {
                return null;
            }

            return dataList[rows[rowHandle]];
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            int rowHandle = rows.IndexOf(dataSourceIndex);
            return rowHandle < 0 ? GridControl.InvalidRowHandle : rowHandle;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : GridControl.InvalidRowHandle;
        }

        public int[] GetSelectedRows()
        {
            return new int[0];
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

        internal void SetDataList(IList list)
        {
            dataList = list;
            RefreshRows();
        }

        internal virtual void RefreshRows()
        {
            rows = dataList == null ? new List<int>() : Enumerable.Range(0, dataList.Count).ToList();
        }

        internal object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null)
            {
                return null;
            }

            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, row);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }

            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[column.FieldName ?? string.Empty];
            if (property != null)
            {
                return property.GetValue(row);
            }

            return column.FieldName == "Column" ? row : null;
        }

        internal string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            return value is Image ? string.Empty : column.DisplayFormat.GetDisplayText(value);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState
    {
        Visible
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
        internal MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }

        public BaseView DefaultView { get; set; }
    }

    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        internal IndicatorObjectInfoArgs(bool isRowIndicator)
        {
            IsRowIndicator = isRowIndicator;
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
        private const int DefaultIndicatorWidth = 24;

        private int rowCount;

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

        public GridViewAppearances PaintAppearance
        {
            get { return Appearance; }
        }

        public int GroupCount { get; set; }

        public int IndicatorWidth { get; set; }

        public int TopRowIndex { get; set; }

        public int FocusedRowHandle { get; set; }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public int DataRowCount
        {
            get { return Rows.Count; }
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
            return null;
        }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            return true;
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            return new GridHitInfo();
        }

        public int GetVisibleDetailRelationIndex(int rowHandle)
        {
            return 0;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (GridControl == null)
            {
                return;
            }

            List<GridLine> lines = GridControl.BuildLines();
            int index = lines.FindIndex(line => line.View == this && line.Kind == GridLineKind.Row && line.RowHandle == rowHandle);
            if (index < GridControl.TopLine)
            {
                GridControl.TopLine = index;
            }
            else if (index >= GridControl.TopLine + GridControl.VisibleLineCount)
            {
                GridControl.TopLine = index - GridControl.VisibleLineCount + 1;
            }
        }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
        }

        public bool IsCellSelected(int rowHandle, GridColumn column)
        {
            return false;
        }

        public string GetFocusedRowCellDisplayText(GridColumn column)
        {
            return column == null ? string.Empty : GetRowCellDisplayText(FocusedRowHandle, column);
        }

        public void CollapseGroupLevel(int groupLevel)
        {
        }

        public void ExpandGroupLevel(int groupLevel)
        {
        }

        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? rowVisibleIndex : GridControl.InvalidRowHandle;
        }

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            return RowVisibleState.Visible;
        }

        public int ViewRowHandleToDataSourceIndex(int rowHandle)
        {
            return GetDataSourceRowIndex(rowHandle);
        }

        internal override void RefreshRows()
        {
            base.RefreshRows();
            if (rowCount != RowCount)
            {
                rowCount = RowCount;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void AddLines(List<GridLine> lines, int level)
        {
            if (OptionsView.ShowColumnHeaders)
            {
                lines.Add(new GridLine(this, GridLineKind.Header, GridControl.InvalidRowHandle, level, 1));
            }

            for (int rowHandle = 0; rowHandle < RowCount; rowHandle++)
            {
                int textLines = 1;
                if (OptionsView.RowAutoHeight)
                {
                    textLines = VisibleColumns.Select(column => GetRowCellDisplayText(rowHandle, column).Split('\n').Length).DefaultIfEmpty(1).Max();
                }

                lines.Add(new GridLine(this, GridLineKind.Row, rowHandle, level, textLines));
            }
        }

        private int EffectiveIndicatorWidth
        {
            get { return IndicatorWidth > 0 ? IndicatorWidth : DefaultIndicatorWidth; }
        }

        private IEnumerable<KeyValuePair<GridColumn, Rectangle>> ColumnBounds(Rectangle bounds)
        {
            List<GridColumn> columns = VisibleColumns.ToList();
            int left = bounds.Left + EffectiveIndicatorWidth;
            int total = Math.Max(1, columns.Sum(column => Math.Max(column.Width, column.MinWidth)));
            int available = Math.Max(0, bounds.Right - left);
            for (int i = 0; i < columns.Count; i++)
            {
                int width = i == columns.Count - 1 ? bounds.Right - left : available * Math.Max(columns[i].Width, columns[i].MinWidth) / total;
                yield return new KeyValuePair<GridColumn, Rectangle>(columns[i], new Rectangle(left, bounds.Top, width, bounds.Height));
                left += width;
            }
        }

        internal override void PaintLine(Graphics graphics, GridLine line)
        {
            Font font = GridControl.Font;
            Rectangle indicator = new Rectangle(line.Bounds.Left, line.Bounds.Top, EffectiveIndicatorWidth, line.Bounds.Height);
            if (line.Kind == GridLineKind.Header)
            {
                graphics.FillRectangle(SystemBrushes.Control, line.Bounds);
                foreach (KeyValuePair<GridColumn, Rectangle> cell in ColumnBounds(line.Bounds))
                {
                    TextRenderer.DrawText(graphics, cell.Key.Caption, font, cell.Value, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    graphics.DrawRectangle(SystemPens.ControlDark, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
                }

                graphics.DrawRectangle(SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);
                return;
            }

            IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs(true);
            CustomDrawRowIndicator?.Invoke(this, new RowIndicatorCustomDrawEventArgs(line.RowHandle, info));
            graphics.FillRectangle(SystemBrushes.Control, indicator);
            TextRenderer.DrawText(graphics, info.DisplayText, font, indicator, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            graphics.DrawRectangle(SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1);

            AppearanceObject rowAppearance = OptionsView.EnableAppearanceOddRow && line.RowHandle % 2 == 1 ? Appearance.OddRow : Appearance.Row;
            foreach (KeyValuePair<GridColumn, Rectangle> cell in ColumnBounds(line.Bounds))
            {
                AppearanceObject appearance = new AppearanceObject
                {
                    BackColor = rowAppearance.Options.UseBackColor ? rowAppearance.BackColor : SystemColors.Window,
                    ForeColor = SystemColors.WindowText,
                    Font = font
                };
                RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(line.RowHandle, cell.Key, appearance));
                using (Brush back = new SolidBrush(appearance.BackColor))
                {
                    graphics.FillRectangle(back, cell.Value);
                }

                object value = GetRowCellValue(line.RowHandle, cell.Key);
                Image image = value as Image;
                if (image != null)
                {
                    graphics.DrawImage(image, cell.Value.Left + 2, cell.Value.Top + (cell.Value.Height - image.Height) / 2, image.Width, image.Height);
                }
                else
                {
                    TextRenderer.DrawText(graphics, cell.Key.DisplayFormat.GetDisplayText(value), appearance.GetFont(), cell.Value, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }

                graphics.DrawRectangle(SystemPens.ControlLight, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
            }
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
    /// A view that shows each row as a card of caption: value lines.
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

        internal override void AddLines(List<GridLine> lines, int level)
        {
        }

        internal override void PaintLine(Graphics graphics, GridLine line)
        {
        }
    }
}

namespace DevExpress.XtraGrid
{
    internal enum GridLineKind
    {
        Header,
        Row
    }

    /// <summary>
    /// One line of the grid as drawn: a view's header or one of its rows.
    /// </summary>
    internal class GridLine
    {
        public GridLine(DevExpress.XtraGrid.Views.Base.ColumnView view, GridLineKind kind, int rowHandle, int level, int textLineCount)
        {
            View = view;
            Kind = kind;
            RowHandle = rowHandle;
            Level = level;
            TextLineCount = textLineCount;
        }

        public DevExpress.XtraGrid.Views.Base.ColumnView View { get; private set; }

        public GridLineKind Kind { get; private set; }

        public int RowHandle { get; private set; }

        public int Level { get; private set; }

        public int TextLineCount { get; private set; }

        public Rectangle Bounds { get; set; }
    }
}
