/*
 * Checks how the log viewer panel writes its messages to a file. Each test logs through a
 * LogViewerHost, calls ExportLog on its panel with a fresh temporary path and reads the file back.
 * XML export is expected to hold one stylesheet instruction and one deployment element per message
 * version, carrying build status and patch attributes. A message whose XML cannot be built becomes
 * an error element while a modal dialog warns. Text export puts other messages before warnings and
 * errors, and Default picks the format from the extension.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class ExportTests
    {
        private static readonly XNamespace Ns = XMLConstants.DEPLOYMENT_UTILITY_NAMESPACE_URI;

        /// <summary>
        /// Only builds a unique path from a new GUID, so exports from different tests never share a
        /// file; ExportLog creates the file.
        /// </summary>
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        [Fact]
        public void XmlExportHoldsOneDeploymentPerVersionWithItsBuildStatusAndSummary()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                BuildInfo current = new BuildInfo("current", "2.0", "2.0", "C:\\image", "C:\\installer", DateTime.Now, 10, 100f);
                BuildInfo dependent = new BuildInfo("dependent", "1.5", "1.5", "C:\\image", "C:\\installer", DateTime.Now, 10, 100f);
                // Two messages carry version 1.0 and one carries 2.0, so two deployments are
                // expected; the finished message with true marks 1.0 as succeeded, while 2.0,
                // which has no finished message, stays not_built.
                host.Log(new LogMessage(LoggingSeverity.Info, 1, "first", "context", DeploymentPhase.Build, "1.0"));
                host.Log(new FinishedBuildLogMessage(LoggingSeverity.Info, 2, "finished", "context", DeploymentPhase.Cleanup, "1.0", true));
                // The patch message makes the 2.0 deployment a patch distribution whose
                // dependent_version comes from the dependent build, 1.5.
                host.Log(new PatchCompleteLogMessage(LoggingSeverity.Info, 3, "patch", "context", DeploymentPhase.Build, "2.0", dependent, current, new PatchFileInfo[0], new PatchInstallerInfo[0]));
                string path = TempFile(".log");

                host.Panel.ExportLog(path, ExportLogFormat.XML);

                XDocument document = XDocument.Load(path);
                // Single also asserts that the document holds exactly one processing instruction.
                XProcessingInstruction styleSheet = document.Nodes().OfType<XProcessingInstruction>().Single();
                Assert.Equal("xml-stylesheet", styleSheet.Target);
                Assert.Contains("TSDULogViewer.xsl", styleSheet.Data);
                XElement[] deployments = document.Root.Elements(Ns + XMLConstants.DEPLOYMENT_ROOT).ToArray();
                Assert.Equal(2, deployments.Length);
                Assert.Equal(2, deployments[0].Elements(Ns + XMLConstants.LOG_MESSAGE_ROOT).Count());
                Assert.Equal("succeeded", (string)deployments[0].Attribute(XMLConstants.BUILD_STATUS));
                Assert.Equal("not_built", (string)deployments[1].Attribute(XMLConstants.BUILD_STATUS));
                Assert.Equal("patch_distribution", (string)deployments[1].Attribute("deployment_type"));
                Assert.Equal("1.5", (string)deployments[1].Attribute("dependent_version"));
            }
        }

        /// <summary>
        /// Throws from GetSpecificExportXML so that the export meets a message it cannot write.
        /// </summary>
        private class UnwritableLogMessage : LogMessage
        {
            public UnwritableLogMessage() : base(LoggingSeverity.Info, 4, "unwritable", "context", DeploymentPhase.Build, LogViewerHost.Version)
            {
            }

            public override XObject GetSpecificExportXML(XNamespace ns)
            {
                throw new InvalidOperationException("unwritable");
            }
        }

        [Fact]
        public void XmlExportRecordsAMessageThatCannotBeWrittenAndWarnsTheUser()
        {
            // The warning is expected to be a modal form that holds ExportLog until closed; ticks
            // of this WinForms timer run on the same thread through the dialog's message loop, so
            // the handler can read the dialog title and close it, letting ExportLog return.
            using (LogViewerHost host = new LogViewerHost())
            using (Timer closer = new Timer { Interval = 100 })
            {
                host.Log(LoggingSeverity.Info, 1, "first");
                host.Log(new UnwritableLogMessage());
                string warning = null;
                closer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                    if (dialog != null)
                    {
                        warning = dialog.Text;
                        dialog.Close();
                    }
                };
                closer.Start();
                string path = TempFile(".xml");

                host.Panel.ExportLog(path, ExportLogFormat.XML);

                XElement root = XDocument.Load(path).Root;
                // Only the first message is written under the deployment; the failure is kept in a
                // separate error element whose details hold the exception text.
                Assert.Single(root.Element(Ns + XMLConstants.DEPLOYMENT_ROOT).Elements(Ns + XMLConstants.LOG_MESSAGE_ROOT));
                Assert.Contains("unwritable", (string)root.Element(Ns + "error").Element("details"));
                Assert.Equal(DeploymentUtilityHelper.Translate("ERROR"), warning);
            }
        }

        [Fact]
        public void TextExportListsOtherMessagesThenWarningsThenErrorsWithContextWhenPresent()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                // Logged as fatal, warning, information; the expected text reorders them as
                // information, then the Warning section, then the Error section that also takes
                // fatal messages. A Context line appears only for the warning, since the fatal
                // message has an empty context, and the information line shows neither context nor
                // code.
                host.Log(new LogMessage(LoggingSeverity.Fatal, 3, "fatal", string.Empty, DeploymentPhase.Build, LogViewerHost.Version));
                host.Log(new LogMessage(LoggingSeverity.Warn, 2, "warning", "packing", DeploymentPhase.Build, LogViewerHost.Version));
                host.Log(new LogMessage(LoggingSeverity.Info, 1, "information", "packing", DeploymentPhase.Build, LogViewerHost.Version));
                string path = TempFile(".log");

                host.Panel.ExportLog(path, ExportLogFormat.Text);

                string nl = Environment.NewLine;
                Assert.Equal("information" + nl
                    + "---------- Warning ----------" + nl + "Context: packing" + nl + "2: warning" + nl
                    + "---------- Error ----------" + nl + "3: fatal" + nl, File.ReadAllText(path));
            }
        }

        [Fact]
        public void DefaultFormatFollowsTheExtension()
        {
            using (LogViewerHost host = new LogViewerHost())
            {
                host.Log(LoggingSeverity.Info, 1, "information");
                string xml = TempFile(".xml");
                string text = TempFile(".txt");

                // A .xml extension yields the XML document and .txt yields plain text.
                host.Panel.ExportLog(xml, ExportLogFormat.Default);
                host.Panel.ExportLog(text, ExportLogFormat.Default);

                Assert.Equal(XMLConstants.LOG_MESSAGES_ROOT, XDocument.Load(xml).Root.Name.LocalName);
                Assert.Equal("information" + Environment.NewLine, File.ReadAllText(text));
            }
        }
    }
}
