using System.Linq;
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
                Assert.Same(first, host.MainView.GetRow(0));
                Assert.Same(second, host.MainView.GetRow(1));

                GridColumn message = host.MainView.Columns.Single(column => column.FieldName == "Message");
                host.MainView.FocusedRowHandle = 1;
                Assert.Equal("second message", host.MainView.GetFocusedRowCellDisplayText(message));
            }
        }
    }
}
