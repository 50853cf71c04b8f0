/*
 * Unit tests for the message model and DeploymentUtilityHelper that need no UI. They cover symbol
 * translation with format arguments, the legacy-text and XML exports of several message types, and
 * MessageTreeNode merging. They also cover installer size units, folder size totals and the list
 * helpers. xUnit builds a new instance for each test, so the constructor assigns a fresh Engine
 * before every test. Expected strings use Environment.NewLine because the exports separate lines
 * with it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.TestStand.Interop.API;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class MessageModelTests
    {
        private static readonly string Nl = Environment.NewLine;

        public MessageModelTests()
        {
            DeploymentUtilityHelper.MyEngine = new Engine();
        }

        [Fact]
        public void TranslateFormatsItsArgumentsAndAnswersTheSymbolWhenNotFound()
        {
            // One argument is placed into the translated format.
            Assert.Equal("Start Time: noon", DeploymentUtilityHelper.Translate("BUILD_START_TIME", "noon"));
            Assert.Equal("The log could not be exported to a.xml:" + Nl + "denied", DeploymentUtilityHelper.Translate("ERR_EXPORTING_LOG", "a.xml", "denied"));
            // An unknown symbol comes back unchanged, and its arguments are ignored.
            Assert.Equal("NO_SUCH_SYMBOL", DeploymentUtilityHelper.Translate("NO_SUCH_SYMBOL", 1));
        }

        [Fact]
        public void SequenceMessageNamesTheCodeModuleOnlyWhenItHasOne()
        {
            SequenceLogMessage withModule = new SequenceLogMessage(LoggingSeverity.Warn, 7, "with", "context", DeploymentPhase.Analysis, "1.0", new SequenceLocation("file.seq", "Main", "Step", "module.vi"));
            // Differs from the first message only in having an empty code module.
            SequenceLogMessage withoutModule = new SequenceLogMessage(LoggingSeverity.Warn, 7, "without", "context", DeploymentPhase.Analysis, "1.0", new SequenceLocation("file.seq", "Main", "Step", string.Empty));

            Assert.Equal("7: with" + Nl + "Code module module.vi, step Step, sequence Main, sequence file file.seq", withModule.GetExportLegacyString());
            Assert.Equal("7: without" + Nl + "Step Step, sequence Main, sequence file file.seq", withoutModule.GetExportLegacyString());
            // The relation's display name is itself a symbol, so it is translated before
            // comparing.
            Assert.Equal("Sequence Location", DeploymentUtilityHelper.Translate(withModule.GetRelationDisplayName(0)));
        }

        [Fact]
        public void MultiColumnMessageExportsOneElementPerChildUnderItsHeader()
        {
            NamespaceErrorLogMessage message = new NamespaceErrorLogMessage(LoggingSeverity.Error, 12, "namespaces", "context", DeploymentPhase.Setup, "1.0",
                new[] { new NamespaceErrorDetails("a.vi", "x:a.vi", "y:a.vi"), new NamespaceErrorDetails("b.vi", "x:b.vi", "y:b.vi") });
            XNamespace ns = XMLConstants.DeploymentUtilityNamespace;

            // Skips the shared message element and expects exactly one message-specific element.
            XElement specific = (XElement)message.GetExportXML(ns).Elements().Single(element => element.Name.LocalName != "message");

            Assert.Equal(ns + "namespace_issues", specific.Name);
            Assert.Equal(new[] { "a.vi", "b.vi" }, specific.Elements(ns + "vi").Select(vi => vi.Element(ns + "path").Value));
            // The legacy text has one line per child, in the form "path: namespace X, expected Y".
            Assert.Equal("12: namespaces" + Nl + "a.vi: namespace x:a.vi, expected y:a.vi" + Nl + "b.vi: namespace x:b.vi, expected y:b.vi", message.GetExportLegacyString());
        }

        [Fact]
        public void TreeNodesAddEachChildOnceAndMergeWithoutChangingTheOther()
        {
            MessageTreeNode head = new MessageTreeNode("head");
            MessageTreeNode child = head.AddChild("/folder/a.vi");
            // Adding an existing path returns the node already there instead of a duplicate.
            Assert.Same(child, head.AddChild("/folder/a.vi"));
            // The display value is the file name, while the edit value keeps the full path.
            Assert.Equal("a.vi", child.NodeDisplayValue);
            child.AddChild("one", "", false);

            MessageTreeNode other = new MessageTreeNode("other");
            other.AddChild("/folder/a.vi").AddChild("two", "", false);
            other.AddChild("/folder/b.vi");

            // The merge appends b.vi and adds other's children of a.vi after head's own.
            head.Merge(other);

            Assert.Equal(new[] { "/folder/a.vi", "/folder/b.vi" }, head.Children.Select(node => node.NodeEditValue));
            Assert.Equal(new[] { "one", "two" }, head["/folder/a.vi"].Children.Select(node => node.NodeEditValue));
            // The merge copies nodes rather than moving them, so other keeps its child.
            Assert.Equal(new[] { "two" }, other["/folder/a.vi"].Children.Select(node => node.NodeEditValue));
        }

        /// <summary>
        /// 10240 bytes stays in bytes, while 10241 becomes 10241/1024 ≈ 10.001 KB. 30 MiB is 30720
        /// KB, above the limit, so it shows as 30 MB; 40 GiB likewise shows as 40 GB.
        /// </summary>
        [Theory]
        [InlineData(10240f, 10240f, "bytes")]
        [InlineData(10241f, 10241f / 1024, "KB")]
        [InlineData(30f * 1024 * 1024, 30f, "MB")]
        [InlineData(40f * 1024 * 1024 * 1024, 40f, "GB")]
        public void InstallerSizeTakesTheLargestUnitAboveTenThousand(float bytes, float size, string unit)
        {
            BuildInfo build = new BuildInfo("build", "1.0", "1.0", "image", "installer", DateTime.Now, 0, bytes);

            // The expected text is formatted with N3 in the current culture, matching the
            // separators the property uses on this machine.
            Assert.Equal(string.Format(CultureInfo.CurrentCulture, "{0:N3} {1}", size, unit), build.InstallerSize);
        }

        [Fact]
        public void PatchTextListsFilesByInclusionState()
        {
            BuildInfo build = new BuildInfo("build", "2.0", "2.0", "image", "installer", DateTime.Now, 0, 1f);
            PatchCompleteLogMessage patch = new PatchCompleteLogMessage(LoggingSeverity.Info, 4, "patch", "context", DeploymentPhase.Build, "2.0", build, build,
                new[]
                {
                    new PatchFileInfo("new.vi", new string[0], new string[0], "", "", "", "1", "d", "1", FilePatchInclusionState.Added),
                    new PatchFileInfo("same.vi", new string[0], new string[0], "", "", "", "1", "d", "1", FilePatchInclusionState.Unchanged)
                },
                new[] { new PatchInstallerInfo("kept", InstallerInclusionState.Added, new string[0]) });

            string text = patch.GetExportLegacyString();

            // With no upgraded installers or files, those sections say so instead of listing
            // nothing.
            Assert.Contains("The patch does not upgrade any installers." + Nl, text);
            Assert.Contains("The patch adds the following files:" + Nl + "\tnew.vi" + Nl, text);
            Assert.Contains("The patch does not upgrade any files." + Nl, text);
            // EndsWith checks that the unchanged-files section comes last.
            Assert.EndsWith("The patch does not change the following files:" + Nl + "\tsame.vi" + Nl, text);
        }

        [Fact]
        public void ImageMessageWithoutFilesOrInstallersSaysItHasNone()
        {
            BuildInfo build = new BuildInfo("build", "2.0", "2.0", "image", "installer", DateTime.Now, 0, 1f);
            // Null file and installer lists must be tolerated.
            ImageCompleteLogMessage image = new ImageCompleteLogMessage(LoggingSeverity.Info, 4, "image", "context", DeploymentPhase.Build, "2.0", build, null, null);

            Assert.Equal("AdditionalDataListLevel", image.GetRelationName(1));
            // Detail list 2 falls back to a single "no installers" line.
            Assert.Equal(new[] { "The deployment contains no installers." }, image.GetDetailList(2).Cast<string>());
            // Only one element is exported when there are no files or installers.
            Assert.Single(((XElement)image.GetSpecificExportXML(XMLConstants.DeploymentUtilityNamespace)).Elements());
            Assert.Equal(string.Empty, image.GetChildToolTip(1, 0, 0));
        }

        [Fact]
        public void FolderSizeAddsTheFilesOfNestedFolders()
        {
            // A fresh GUID-named folder keeps runs from seeing each other's files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "sub", "subsub"));
            File.WriteAllBytes(Path.Combine(folder, "a"), new byte[10]);
            File.WriteAllBytes(Path.Combine(folder, "sub", "subsub", "b"), new byte[5]);

            // The 10 bytes at the top level plus 5 bytes two folders down give 15.
            Assert.Equal(15f, DeploymentUtilityHelper.CalculateFolderSize(folder));
            // A missing folder yields 0 rather than an exception.
            Assert.Equal(0f, DeploymentUtilityHelper.CalculateFolderSize(Path.Combine(folder, "missing")));
        }

        [Fact]
        public void HelpersListValuesAsXmlAndShowFileNamesOfListChildren()
        {
            XNamespace ns = XMLConstants.DeploymentUtilityNamespace;
            ListLogMessage message = new ListLogMessage(LoggingSeverity.Info, 1, "files", "context", DeploymentPhase.Build, "1.0", new[] { "/folder/a.vi", "b.vi" }, "Files");

            // Passed by ref, so the helper may replace the message. Afterwards the list shows file
            // names and the tooltips keep full paths.
            DeploymentUtilityHelper.AddPathTooltipsToListLogMessage(ref message);
            XElement list = DeploymentUtilityHelper.ListToXML(message.Children, ns, "paths", "path");

            Assert.Equal(new[] { "a.vi", "b.vi" }, message.GetDetailList(0).Cast<string>());
            Assert.Equal("/folder/a.vi", message.GetChildToolTip(0, 0, 0));
            // Children still hold the full paths, so the XML list is unaffected by the display
            // names.
            Assert.Equal(new[] { "/folder/a.vi", "b.vi" }, list.Elements(ns + "path").Select(path => path.Value));
        }
    }
}
