/*
 * Checks how the log viewer's grid shows, arranges and copies messages. Each test logs into a
 * LogViewerHost and drives its main GridView and child views through the DevExpress API or
 * simulated clicks; where a screen point is needed, it scans points until a hit test lands on the
 * wanted cell or header. Covered are detail views and their nesting, the read-only cell editor,
 * the message tree beside the grid, grouping, expanding and collapsing, header sorting, and
 * copying to the clipboard.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class GridTests
    {
        [Fact]
        public void ExpandingAMultiColumnMessageShowsItsDetailsWithTranslatedCaptions()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                // A plain message has no details, so row 0 is expected to be an empty master row
                // with no detail view.
                host.Log(LoggingSeverity.Info, 1, "no details");
                // Two namespace details become two detail rows under the translated captions of
                // the path, actual namespace and expected namespace columns.
                host.Log(new NamespaceErrorLogMessage(LoggingSeverity.Warn, 2, "namespace", "context", DeploymentPhase.Build, LogViewerHost.Version,
                    new[] { new NamespaceErrorDetails("C:\\a.vi", "a.lvlib:a.vi", "b.lvlib:a.vi"), new NamespaceErrorDetails("C:\\b.vi", "b.vi", "b.lvlib:b.vi") }));

                Assert.True(host.MainView.IsMasterRowEmpty(0));
                Assert.False(host.MainView.IsMasterRowEmpty(1));
                host.MainView.SetMasterRowExpanded(1, true);

                GridView detail = (GridView)host.MainView.GetDetailView(1, 0);
                Assert.Equal(2, detail.RowCount);
                Assert.Equal(new[] { "COLUMN_VI_PATH", "COLUMN_ACTUAL_NAMESPACE", "COLUMN_EXPECTED_NAMESPACE" }.Select(symbol => DeploymentUtilityHelper.Translate(symbol)),
                    detail.Columns.Select(column => column.Caption));
                Assert.Null(host.MainView.GetDetailView(0, 0));

                // A dependency message nests a further level: its one product row expands into the
                // files that need that product.
                host.Log(new AutoIncludeDependenciesLogMessage(LoggingSeverity.Warn, 3, "dependencies", "context", DeploymentPhase.Build, LogViewerHost.Version,
                    new[] { new AutoInstallerMessageDetails("Run-Time Engine", "2013", "2014", new[] { "C:\\a.vi" }) }));
                host.MainView.SetMasterRowExpanded(2, true);
                GridView dependencies = (GridView)host.MainView.GetDetailView(2, 0);
                dependencies.SetMasterRowExpanded(0, true);
                Assert.Equal(DeploymentUtilityHelper.Translate("COLUMN_FILES_REQUIRING_PRODUCT"), ((GridView)dependencies.GetDetailView(0, 0)).Columns[0].Caption);
            }
        }

        [Fact]
        public void PatchSummaryExpandsItselfAndItsFilesExpandIntoTheirSources()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                BuildInfo build = new BuildInfo("current", "2.0", "2.0", "C:\\image", "C:\\installer", System.DateTime.Now, 10, 100f);
                host.Log(new PatchCompleteLogMessage(LoggingSeverity.Info, 4, "patch", "context", DeploymentPhase.Build, LogViewerHost.Version, build, build,
                    new[] { new PatchFileInfo("C:\\file", new[] { "C:\\source" }, new[] { "2014-01-05" }, "1", "2014-01-04", "1.0", "2", "2014-02-04", "2.0", FilePatchInclusionState.Modified) },
                    new PatchInstallerInfo[0]));

                // Detail views exist at relations 0, 1 and 2 without any expand call, so the patch
                // row opens itself; relation 1 holds the file list.
                GridView files = (GridView)host.MainView.GetDetailView(0, 1);
                Assert.NotNull(host.MainView.GetDetailView(0, 0));
                Assert.NotNull(host.MainView.GetDetailView(0, 2));
                files.SetMasterRowExpanded(0, true);

                GridView sources = (GridView)files.GetDetailView(0, 0);
                // The sources view hangs under the file view, a third level below the main view.
                Assert.Same(files, sources.ParentView);
                Assert.Equal(DeploymentUtilityHelper.Translate("COLUMN_SOURCE_PATH"), sources.Columns[0].Caption);
                sources.FocusedRowHandle = 0;
                Assert.Equal("C:\\source", sources.GetFocusedRowCellDisplayText(sources.Columns.Single(column => column.FieldName == "SourcePath")));
            }
        }

        [Fact]
        public void DoubleClickingADetailCellShowsItsEditValueInAReadOnlyEditor()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                ListLogMessage files = new ListLogMessage(LoggingSeverity.Info, 1, "files", "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { "/folder/a.vi" }, "Files");
                // Passed by ref, so the message logged next is whatever this call leaves in files.
                DeploymentUtilityHelper.AddPathTooltipsToListLogMessage(ref files);
                host.Log(files);
                host.MainView.SetMasterRowExpanded(0, true);
                GridView detail = (GridView)host.MainView.GetDetailView(0, 0);
                // Steps down the middle of the grid two pixels at a time, over its full height,
                // and takes the first point inside a detail row cell.
                Point cell = Enumerable.Range(0, host.Grid.ClientSize.Height / 2).Select(step => new Point(host.Grid.ClientSize.Width / 2, step * 2))
                    .First(point => detail.CalcHitInfo(point).InRowCell);

                // One click must not open an editor; the double click, sent with click count 2,
                // opens one that is read-only and shows the cell's value.
                LogViewerHost.Click(host.Grid, cell);
                Assert.Null(detail.ActiveEditor);
                LogViewerHost.Click(host.Grid, cell, MouseButtons.Left, 2);

                Assert.True(detail.ActiveEditor.ReadOnly);
                Assert.Equal("/folder/a.vi", detail.ActiveEditor.Text);
            }
        }

        [Fact]
        public void FocusingAMessageWithAHierarchyShowsTheWholeTree()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                LogMessage tree = new LogMessage(LoggingSeverity.Info, 1, "tree", "context", DeploymentPhase.Build, LogViewerHost.Version);
                tree.MessageTreeHead = new MessageTreeNode("head");
                // A head with one child that holds one grandchild.
                tree.MessageTreeHead.AddChild("child", "", false).AddChild("grandchild", "", false);
                host.Log(tree);
                host.Log(LoggingSeverity.Info, 2, "no tree");
                // The split whose visibility is checked is the one nested in Panel2 of the first
                // split container found.
                SplitContainerControl split = LogViewerHost.Find<SplitContainerControl>(host.Control).Panel2.Controls.OfType<SplitContainerControl>().Single();
                TreeList treeList = LogViewerHost.Find<TreeList>(host.Control);

                host.MainView.FocusedRowHandle = 0;
                // Lets pending window messages run so the tree is laid out before it is
                // hit-tested.
                Application.DoEvents();

                Assert.Equal(SplitPanelVisibility.Both, split.PanelVisibility);
                // Samples every fourth pixel near the right edge of the tree and keeps the
                // distinct records under cells: child then grandchild are expected, so the head
                // itself is not shown as a node.
                List<object> shown = Enumerable.Range(0, treeList.ClientSize.Height / 4)
                    .Select(step => treeList.CalcHitInfo(new Point(treeList.ClientSize.Width - 5, step * 4)))
                    .Where(hit => hit.HitInfoType == HitInfoType.Cell).Select(hit => treeList.GetDataRecordByNode(hit.Node)).Distinct().ToList();
                Assert.Equal(new object[] { tree.MessageTreeHead["child"], tree.MessageTreeHead["child"]["grandchild"] }, shown);

                // Focusing a message without a tree collapses the split to the grid panel.
                host.MainView.FocusedRowHandle = 1;
                Assert.Equal(SplitPanelVisibility.Panel1, split.PanelVisibility);

                // Clearing the log while the tree message is focused also hides the tree panel.
                host.MainView.FocusedRowHandle = 0;
                ((Button)host.Control.Controls.Find("btnClearLog", true).Single()).PerformClick();
                Assert.Equal(SplitPanelVisibility.Panel1, split.PanelVisibility);
            }
        }

        [Fact]
        public void GroupingBySeverityThenCodeNestsGroupRowsTitledByTheTranslatedSeverity()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                LogMessage[] messages = { host.Log(LoggingSeverity.Warn, 1, "warning one"), host.Log(LoggingSeverity.Info, 2, "information"), host.Log(LoggingSeverity.Warn, 3, "warning three") };
                List<string> groupTexts = new List<string>();
                // Group row texts are only collected while rows are drawn, hence the DrawToBitmap
                // call below.
                host.MainView.CustomDrawGroupRow += (sender, e) => groupTexts.Add(((GridGroupRowInfo)e.Info).GroupText);

                host.MenuItem("groupBySeverityMenuItem").PerformClick();
                host.Grid.DrawToBitmap(new Bitmap(host.Grid.Width, host.Grid.Height), host.Grid.ClientRectangle);

                // With groups collapsed only the two group rows are visible, titled by the
                // translated severities in the order info, warn.
                Assert.Equal(2, host.MainView.RowCount);
                Assert.Equal(new[] { "LOGGING_LEVEL_INFO", "LOGGING_LEVEL_WARN" }.Select(symbol => DeploymentUtilityHelper.Translate(symbol)), groupTexts);

                host.MenuItem("groupByCodeMenuItem").PerformClick();
                host.MainView.ExpandAllGroups();
                // Negative handles are group rows. Traced: -1 info group, -2 its code 2 group, row
                // 0 (information), -3 warn group, -4 code 1 group, row 1 (warning one), -5 code 3
                // group, row 2 (warning three); so row handles follow the grouped order, not the
                // logged order.
                Assert.Equal(new[] { -1, -2, 0, -3, -4, 1, -5, 2 }, Enumerable.Range(0, host.MainView.RowCount).Select(host.MainView.GetVisibleRowHandle));
                Assert.Equal(new[] { messages[1], messages[0], messages[2] }, Enumerable.Range(0, 3).Select(host.MainView.GetRow));

                host.MenuItem("removeGroupByMenuItem").PerformClick();
                // Removing grouping returns handles 0 to 2 to logged order.
                Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, host.MainView.RowCount).Select(host.MainView.GetVisibleRowHandle));
                Assert.Equal(messages, Enumerable.Range(0, 3).Select(host.MainView.GetRow));
            }
        }

        [Fact]
        public void ExpandAllAndCollapseAllActOnEveryMasterRowAndGroup()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                host.Log(new ListLogMessage(LoggingSeverity.Info, 1, "list", "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { "a", "b" }, "children"));
                host.Log(new AdditionalDetailsMessage(LoggingSeverity.Error, 2, "details", "context", DeploymentPhase.Build, LogViewerHost.Version, "more"));
                host.Log(new ListLogMessage(LoggingSeverity.Error, 3, "empty list", "context", DeploymentPhase.Build, LogViewerHost.Version, new string[0], "children"));
                host.MenuItem("groupBySeverityMenuItem").PerformClick();

                // Expanded under two severity groups, five rows show: two group rows and three
                // messages. Row 0, the list, and row 1, the details message, get detail views, but
                // row 2 with its empty list does not.
                host.MenuItem("expandAllMenuItem").PerformClick();
                Assert.Equal(5, host.MainView.RowCount);
                Assert.NotNull(host.MainView.GetDetailView(0, 0));
                Assert.NotNull(host.MainView.GetDetailView(1, 0));
                Assert.Null(host.MainView.GetDetailView(2, 0));

                // Collapsing leaves only the two group rows and closes the detail views.
                host.MenuItem("collapseAllMenuItem").PerformClick();
                Assert.Equal(2, host.MainView.RowCount);
                Assert.Null(host.MainView.GetDetailView(0, 0));
                Assert.Null(host.MainView.GetDetailView(1, 0));
            }
        }

        [Fact]
        public void ClickingAColumnHeaderSortsAndASecondClickReturnsToTimeOrder()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                // Logged with codes 3, 1, 2: one click on the Code header sorts ascending to a, b,
                // c, which is messages 1, 2, 0; a second click restores logged order rather than
                // sorting descending.
                LogMessage[] messages = { host.Log(LoggingSeverity.Info, 3, "c"), host.Log(LoggingSeverity.Info, 1, "a"), host.Log(LoggingSeverity.Info, 2, "b") };
                GridColumn code = host.MainView.Columns.Single(column => column.FieldName == "Code");
                // Scans the header strip at y 5 across the grid width for the first point over the
                // Code column header.
                Point header = Enumerable.Range(0, host.Grid.Width).Select(x => new Point(x, 5))
                    .First(point => host.MainView.CalcHitInfo(point).HitTest == GridHitTest.Column && host.MainView.CalcHitInfo(point).Column == code);

                LogViewerHost.Click(host.Grid, header);
                Assert.Equal(new[] { messages[1], messages[2], messages[0] }, Enumerable.Range(0, 3).Select(host.MainView.GetRow));

                LogViewerHost.Click(host.Grid, header);
                Assert.Equal(messages, Enumerable.Range(0, 3).Select(host.MainView.GetRow));

                // Clicking the hierarchy image header must leave that column unsorted.
                GridColumn hierarchy = host.MainView.Columns.Single(column => column.FieldName == "HierarchyImage");
                LogViewerHost.Click(host.Grid, Enumerable.Range(0, host.Grid.Width).Select(x => new Point(x, 5))
                    .First(point => host.MainView.CalcHitInfo(point).HitTest == GridHitTest.Column && host.MainView.CalcHitInfo(point).Column == hierarchy));
                Assert.Equal(ColumnSortOrder.None, hierarchy.SortOrder);
            }
        }

        [Fact]
        public void CopyPutsTheSelectedMessagesOnTheClipboard()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                host.Log(LoggingSeverity.Info, 1, "first");
                LogMessage error = host.Log(LoggingSeverity.Error, 2, "second");
                // Only the focused error row is copied.
                host.MainView.FocusedRowHandle = 1;

                host.MenuItem("copyStringMenuItem").PerformClick();
                Assert.Equal(error.GetExportLegacyString() + System.Environment.NewLine, Clipboard.GetText());

                host.MenuItem("copyXMLMenuItem").PerformClick();
                // The XML copy is expected to hold one child element, whose first child element
                // carries the message text second.
                Assert.Equal(new[] { "second" }, System.Xml.Linq.XElement.Parse(Clipboard.GetText()).Elements().Select(element => element.Elements().First().Value));

                // Clearing first shows that the Ctrl+C key-up, invoked directly on the grid, fills
                // the clipboard by itself with the same legacy string.
                Clipboard.Clear();
                LogViewerHost.Invoke(host.Grid, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal(error.GetExportLegacyString() + System.Environment.NewLine, Clipboard.GetText());
            }
        }
    }
}
