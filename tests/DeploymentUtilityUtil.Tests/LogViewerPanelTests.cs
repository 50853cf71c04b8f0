/*
 * Drives LogViewerPanel through LogViewerHost. The first test checks that logged messages become
 * main-view rows in order, with their text in the Message column. The second checks the build
 * labels moving from building to failed, and that the clear-log button resets them. That click
 * must also empty the grid, reset BuildStatus and raise LogCleared exactly once.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class LogViewerPanelTests
    {
        [Fact]
        public void LoggedMessagesShowAsRowsOfTheMainView()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                LogMessage first = host.Log(LoggingSeverity.Info, 1, "first message");
                LogMessage second = host.Log(LoggingSeverity.Error, 2, "second message");

                Assert.Equal(2, host.MainView.RowCount);
                // Same shows that rows are the logged message objects themselves.
                Assert.Same(first, host.MainView.GetRow(0));
                Assert.Same(second, host.MainView.GetRow(1));

                GridColumn message = host.MainView.Columns.Single(column => column.FieldName == "Message");
                // Focusing row 1 lets the focused-row API return the display text of the second
                // message.
                host.MainView.FocusedRowHandle = 1;
                Assert.Equal("second message", host.MainView.GetFocusedRowCellDisplayText(message));
            }
        }

        [Fact]
        public void BuildStatusFollowsTheBuildAndClearEmptiesTheLog()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                // Find with true searches all descendants; Single requires the name to be unique.
                Control result = host.Control.Controls.Find("lblBuildResult", true).Single();
                Control endTime = host.Control.Controls.Find("lblEndTime", true).Single();
                int cleared = 0;
                host.Panel.LogCleared += sender => cleared++;

                host.Panel.StartingBuild();
                Assert.Equal("Building...", result.Text);
                host.Panel.FinishedBuild(false);
                Assert.Equal("Build Failed", result.Text);
                // Once the build finishes, the end-time label no longer shows the placeholder
                // built from "-".
                Assert.NotEqual(DeploymentUtilityHelper.Translate("BUILD_END_TIME", "-"), endTime.Text);

                host.Log(LoggingSeverity.Info, 1, "message");
                // A non-empty status makes the clear's reset to an empty string observable.
                host.Panel.BuildStatus = "packing";
                ((Button)host.Control.Controls.Find("btnClearLog", true).Single()).PerformClick();

                Assert.Equal(0, host.MainView.RowCount);
                Assert.Equal("Build Result", result.Text);
                Assert.Equal(DeploymentUtilityHelper.Translate("BUILD_END_TIME", "-"), endTime.Text);
                // Clearing resets the status text as well as the rows and labels.
                Assert.Equal(string.Empty, host.Panel.BuildStatus);
                Assert.Equal(1, cleared);
            }
        }
    }
}
