using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using System;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Ties BeginUpdate to construction and EndUpdate to Dispose, so a using block ends the view
    /// update even when the body throws.
    /// </summary>
    internal class AutoUpdater : IDisposable
    {
        BaseView MyControl { get; set; }
        public AutoUpdater(BaseView control)
        {
            MyControl = control;
            MyControl.BeginUpdate();
        }

        //the point of this class. An unwieldy construction like
        // myControl.BeginUpdate();
        // < 50 lines of data manipulation>
        // myControl.EndUpdate();
        // turns into a much cleaner
        // using(var update = new AutoUpdate(myControl))
        // {
        //     < 50 lines of data manipulation>
        // }
        // and because of the Dispose(), we're guaranteed to clean up properly.
        public void Dispose()
        {
            MyControl.EndUpdate();
        }
    }
    /// <summary>
    /// Same pattern for a tree list. BeginUnboundLoad runs in the constructor and EndUnboundLoad
    /// runs in Dispose, so nodes added inside the using block are loaded as one batch.
    /// </summary>
    internal class AutoLoader : IDisposable
    {
        TreeList MyTreeList { get; set; }
        public AutoLoader(TreeList treeList)
        {
            MyTreeList = treeList;
            MyTreeList.BeginUnboundLoad();
        }

        //the point of this class. An unwieldy construction like
        // myControl.BeginUpdate();
        // < 50 lines of data manipulation>
        // myControl.EndUpdate();
        // turns into a much cleaner
        // using(var update = new AutoUpdate(myControl))
        // {
        //     < 50 lines of data manipulation>
        // }
        // and because of the Dispose(), we're guaranteed to clean up properly.
        public void Dispose()
        {
            MyTreeList.EndUnboundLoad();
        }
    }

    /// <summary>
    /// BeginSort runs in the constructor and EndSort in Dispose. Dispose exactly once, because each
    /// call to Dispose issues another EndSort.
    /// </summary>
    internal class AutoSorter :IDisposable
    {
        ColumnView MyView { get; set; }
        
        public AutoSorter(ColumnView myView)
        {
            MyView = myView;
            MyView.BeginSort();
        }

        public void Dispose()
        {
            MyView.EndSort();
        }
    }
}
