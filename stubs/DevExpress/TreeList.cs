// Stand-in for the DevExpress WinForms tree list (DevExpress.XtraTreeList), which is not available here.
// Only the types and members that the log viewer uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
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

    public class TreeListNode
    {
    }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }

        public TreeListNode Node { get; internal set; }
    }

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

    public class TreeList : Control, ISupportInitialize
    {
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        public TreeList()
        {
            Appearance = new TreeListAppearances();
            Columns = new TreeListColumnCollection();
            OptionsView = new TreeListOptionsView();
        }

        public TreeListAppearances Appearance { get; private set; }

        public TreeListColumnCollection Columns { get; private set; }

        public Rectangle CustomizationFormBounds { get; set; }

        public object DataSource { get; set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public ToolTipController ToolTipController { get; set; }

        public TreeListNode FocusedNode { get; set; }

        public object EditingValue { get; set; }

        public event NodeEventHandler AfterExpand;

        public event EventHandler ShownEditor;

        public void ExpandAll()
        {
        }

        public void BestFitColumns()
        {
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return new TreeListHitInfo();
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return null;
        }

        public void BeginUnboundLoad()
        {
        }

        public void EndUnboundLoad()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
