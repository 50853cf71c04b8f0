/*
 * Checks the Go to location submenu that the log viewer builds when a row is right-clicked. The
 * constructor fills a fresh temporary folder with a subfolder, a project, a VI, a sequence file
 * and an upper-case VI name, and the tests log path lists pointing into it. Entries depend on
 * whether a path exists and on its kind, the Files view entry raises GoToFilesViewClicked, long
 * lists are capped, and paths in detail rows are named without a type.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class GoToLocationTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public GoToLocationTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "folder"));
            File.WriteAllText(Path.Combine(folder, "project.lvproj"), string.Empty);
            File.WriteAllText(Path.Combine(folder, "a.vi"), string.Empty);
            File.WriteAllText(Path.Combine(folder, "b.seq"), string.Empty);
            // Upper-case extension, used to show that VI detection ignores case.
            File.WriteAllText(Path.Combine(folder, "C.VI"), string.Empty);
        }

        /// <summary>
        /// Reads the item texts of the submenu as built by the latest RightClick.
        /// </summary>
        private static string[] Entries(LogViewerHost host)
        {
            return ((ToolStripMenuItem)host.MenuItem("goToLocationMenuItem")).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        /// <summary>
        /// Builds expected labels: for example Expected("Files", a path ending in a.vi, "LABVIEW")
        /// gives Translate("OPEN_IN_LABVIEW_TYPE", "Files", "a.vi"), the list header serving as the
        /// type.
        /// </summary>
        private static string[] Expected(string type, string path, params string[] places)
        {
            return places.Select(place => DeploymentUtilityHelper.Translate($"OPEN_IN_{place}_TYPE", type, Path.GetFileName(path))).ToArray();
        }

        [Fact]
        public void FilesViewEntryHandsThePathToTheHost()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                string project = Path.Combine(folder, "project.lvproj");
                host.Log(new ListLogMessage(LoggingSeverity.Info, 1, "paths", "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { project }, "Files"));
                string clicked = null;
                host.Panel.GoToFilesViewClicked += (sender, e) => clicked = e.Path;

                host.RightClick(host.MainView, 0);
                ToolStripItem filesView = ((ToolStripMenuItem)host.MenuItem("goToLocationMenuItem")).DropDownItems.Cast<ToolStripItem>()
                    .Single(item => item.Text == Expected("Files", project, "FILES_VIEW")[0]);
                filesView.PerformClick();

                Assert.Equal(project, clicked);
            }
        }

        [Fact]
        public void EntriesFollowTheKindOfEachExistingPath()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                // Only missing.vi does not exist, so row 0 is expected to get no entries.
                string[] paths = { Path.Combine(folder, "missing.vi"), Path.Combine(folder, "a.vi"), Path.Combine(folder, "b.seq"), Path.Combine(folder, "folder"), Path.Combine(folder, "C.VI") };
                foreach (string path in paths)
                {
                    host.Log(new ListLogMessage(LoggingSeverity.Info, 1, path, "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { path }, "Files"));
                }

                host.RightClick(host.MainView, 0);
                Assert.Empty(Entries(host));
                host.RightClick(host.MainView, 1);
                // A VI offers LabVIEW, Explorer and Files view; a sequence file offers TestStand
                // in place of LabVIEW; a folder offers only Explorer and Files view.
                Assert.Equal(Expected("Files", paths[1], "LABVIEW", "EXPLORER", "FILES_VIEW"), Entries(host));
                host.RightClick(host.MainView, 2);
                Assert.Equal(Expected("Files", paths[2], "TESTSTAND", "EXPLORER", "FILES_VIEW"), Entries(host));
                host.RightClick(host.MainView, 3);
                Assert.Equal(Expected("Files", paths[3], "EXPLORER", "FILES_VIEW"), Entries(host));
                host.RightClick(host.MainView, 4);
                Assert.Equal(Expected("Files", paths[4], "LABVIEW", "EXPLORER", "FILES_VIEW"), Entries(host));

                // One row listing four existing paths: the test expects ten entries and then, as
                // the eleventh, a notice translated with the path count 4.
                host.Log(new ListLogMessage(LoggingSeverity.Info, 1, "many", "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { paths[1], paths[2], paths[4], Path.Combine(folder, "project.lvproj") }, "Files"));
                host.RightClick(host.MainView, 5);
                string[] entries = Entries(host);
                Assert.Equal(11, entries.Length);
                Assert.Equal(DeploymentUtilityHelper.Translate("TOO_MANY_FILES_IN_CONTEXT_MENU", 4), entries[10]);
            }
        }

        [Fact]
        public void APathWithoutATypeIsNamedWhole()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                string path = Path.Combine(folder, "a.vi");
                host.Log(new ListLogMessage(LoggingSeverity.Info, 1, "paths", "context", DeploymentPhase.Build, LogViewerHost.Version, new[] { path }, "Files"));
                host.MainView.SetMasterRowExpanded(0, true);

                // Right-clicks the first row of the expanded detail view, where labels use
                // OPEN_IN_ with the place and the full path, and no type.
                host.RightClick((GridView)host.MainView.GetDetailView(0, 0), 0);

                Assert.Equal(new[] { "LABVIEW", "EXPLORER", "FILES_VIEW" }.Select(place => DeploymentUtilityHelper.Translate($"OPEN_IN_{place}", path)), Entries(host));
            }
        }
    }
}
