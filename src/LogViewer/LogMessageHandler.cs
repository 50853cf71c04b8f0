/*
 * Collects log messages into a shared list and turns them into two export forms. Log and Clear can
 * be called from any thread: off the UI thread they re-enter themselves through the parent
 * control's Invoke, so the list is only changed on the thread that owns the parent. GetExportXML
 * groups the messages into deployment elements by version and reports export failures in a single
 * dialog. GetExportLegacyString builds plain text with the warnings and errors moved to the end.
 * AddAllMessages feeds one message of each kind through Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DeploymentUtilityUtil
{
    public class LogMessageHandler : ILogHandler
    {
        /// <summary>
        /// Control whose thread owns LogMessages; it is also the owner window of the export error
        /// dialog.
        /// </summary>
        private Control Parent { get; set; }
        /// <summary>
        /// Messages in the order they were logged; both exports walk the list in this order.
        /// </summary>
        public RelationList<LogMessage> LogMessages { get; set; }
        public LogMessageHandler(Control parent)
        {
            // Every handler instance adds its own subscription to this process-wide event, so one
            // unhandled exception shows one message box per instance.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(domain_UnhandledException);
            LogMessages = new RelationList<LogMessage>();
            Parent = parent;
        }

        private void domain_UnhandledException(object sender,
                       UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, so its ToString
            // supplies the text.
            MessageBox.Show(e.ExceptionObject.ToString(), "Unhandled exception in the log control");
        }


        public void Log(LogMessage logMessage)
        {
            // Invoke blocks until the UI thread has run the call, so when Log returns the message
            // is already in the list.
            if (Parent.InvokeRequired)
            {
                // The re-entered call runs on the UI thread, where InvokeRequired is false, so it
                // falls through to the Add below.
                Parent.Invoke(new MethodInvoker(() => { Log(logMessage); }));
                return;
            }
            LogMessages.Add(logMessage);
        }


        internal void Clear()
        {
            if (Parent.InvokeRequired)
            {
                // Uses the same marshalling as Log, so a clear cannot interleave with a pending
                // Add.
                Parent.Invoke(new MethodInvoker(() => { Clear(); }));
                return;
            }
            LogMessages.Clear();
        }

        public System.Xml.Linq.XElement GetExportXML()
        {
            System.Xml.Linq.XNamespace ns = XMLConstants.DEPLOYMENT_UTILITY_NAMESPACE_URI;
            System.Xml.Linq.XNamespace w3 = XMLConstants.W3Namespace;
            // The root element declares the xsi prefix and carries the schemaLocation attribute.
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(
				  ns + XMLConstants.LOG_MESSAGES_ROOT,
					new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + "xsi", XMLConstants.W3_URI),
					new System.Xml.Linq.XAttribute(w3 + "schemaLocation", XMLConstants.SCHEMA_LOCATION));
                    // Set by either catch below; failures do not stop the loop and are reported
                    // once at the end.
                    bool hasError = false;
            // With no messages the root is returned empty, with no deployment element.
            if (LogMessages.Count > 0)
            {
                string version = null;
                System.Xml.Linq.XElement deploymentElement = null;
                // The message order decides the grouping, because only the previous message's
                // version is remembered.
                foreach (LogMessage logmessage in LogMessages)
                {
                    // A new deployment element starts whenever the version differs from the
                    // previous message's, so only consecutive runs share one: versions A, A, B, A
                    // give three elements.
                    if (logmessage.DeploymentVersion != version)
                    {
                        if (deploymentElement != null)
                        {
                            element.Add(deploymentElement);
                        }
                        // Each deployment starts as not_built; a summary attribute of the same
                        // name below replaces it.
                        deploymentElement = new System.Xml.Linq.XElement(ns + XMLConstants.DEPLOYMENT_ROOT,
							new System.Xml.Linq.XAttribute(XMLConstants.BUILD_STATUS,XMLConstants.BUILD_STATUS_NOT_BUILT));
                        version = logmessage.DeploymentVersion;
                    }

                    try
                    {
                        // A message that fails to export is left out of its deployment, and the
                        // error element goes on the root next to the deployment elements, not
                        // inside them.
                        deploymentElement.Add(logmessage.GetExportXML(ns));
                    }
                    catch (Exception e)
                    {
                        element.Add(new System.Xml.Linq.XElement(ns + "error", new System.Xml.Linq.XElement( "details",e.ToString()), new System.Xml.Linq.XElement("stack",e.StackTrace)));
                        hasError = true;
                    }

                    //add the additional information that should "overwrite" existing attributes
                    try
                    {
                        // Only messages implementing IXMLSummaryProvider add attributes, and this
                        // step runs even if the export above threw.
                        if (logmessage is IXMLSummaryProvider)
                        {
                            foreach (System.Xml.Linq.XAttribute upgradedAttribute in (((IXMLSummaryProvider)logmessage).GetSummaryInformation()))
                            {
                                // XElement.Add throws on a duplicate attribute name, so the old
                                // attribute is removed first; a later message in the same
                                // deployment therefore overrides an earlier one's value.
                                System.Xml.Linq.XAttribute existingAtt = deploymentElement.Attribute(upgradedAttribute.Name);
                                if (existingAtt != null)
                                    existingAtt.Remove();
                                deploymentElement.Add(upgradedAttribute);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        element.Add(new System.Xml.Linq.XElement(ns + "error", new System.Xml.Linq.XElement("details", e.ToString()), new System.Xml.Linq.XElement("stack", e.StackTrace)));
                        hasError = true;
                    }
                }

                // The last deployment is added here because the loop only adds a deployment when
                // the next version begins.
                element.Add(deploymentElement);
            }

            if(hasError)
            {
                // One dialog per export, however many messages failed.
                DeploymentUtilityHelper.ShowErrorDialog(Parent, "ERR_SAVE_XML_LOG");
            }

            return element;
        }

        public string GetExportLegacyString()
        {
            // Three buffers keep each severity group in logged order; at the end they are joined
            // as other messages, then warnings, then errors.
            StringBuilder errorBuilder = new StringBuilder();
            StringBuilder warningBuilder = new StringBuilder();
            StringBuilder remainingBuilder = new StringBuilder();

            // Headers are translated once per export; without an engine Translate returns the
            // symbol unchanged.
            string textErrorMessageHeader = DeploymentUtilityHelper.Translate("ERROR_SEP");
            string textWarningHeader = DeploymentUtilityHelper.Translate("WARNING_SEP");
            string contextIntro = DeploymentUtilityHelper.Translate("CONTEXT_INTRO");

            foreach (LogMessage message in LogMessages)
            {
                switch (message.Severity)
                {
                    // Error and Fatal share the error section and its header.
                    case LoggingSeverity.Error:
                    case LoggingSeverity.Fatal:
                        errorBuilder.Append(textErrorMessageHeader);
                        errorBuilder.Append(Environment.NewLine);
                        // The context line is written only when Context is non-empty.
                        if (message.Context.Length > 0)
                        {
                            errorBuilder.Append(contextIntro);
                            errorBuilder.Append(message.Context);
                            errorBuilder.Append(Environment.NewLine);
                        }
                        errorBuilder.Append(message.GetExportLegacyString());
                        errorBuilder.Append(Environment.NewLine);

                        break;
                    case LoggingSeverity.Warn:
                        warningBuilder.Append(textWarningHeader);
                        warningBuilder.Append(Environment.NewLine);
                        if (message.Context.Length > 0)
                        {
                            warningBuilder.Append(contextIntro);
                            warningBuilder.Append(message.Context);
                            warningBuilder.Append(Environment.NewLine);
                        }
                        warningBuilder.Append(message.GetExportLegacyString());
                        warningBuilder.Append(Environment.NewLine);
                        break;
                    // Any other severity, such as Debug, Info, Trace or Process, gets no header or
                    // context line, only the message text.
                    default:
                        remainingBuilder.Append(message.GetExportLegacyString());
                        remainingBuilder.Append(Environment.NewLine);
                        break;


                }
            }
            remainingBuilder.Append(warningBuilder.ToString());
            remainingBuilder.Append(errorBuilder.ToString());
            return remainingBuilder.ToString();
        }

        /// <summary>
        /// Logs one message of each message type shown here, all tagged with the given version,
        /// through Log, so it works from any thread; if nothing else is logged in between, they
        /// export as one deployment element.
        /// </summary>
        public void AddAllMessages(string version)
        {
            Log(new LogMessage(LoggingSeverity.Debug, 1, "my normal message", "context",DeploymentPhase.Analysis, version));
            Log(new ListLogMessage(LoggingSeverity.Error, 2, "my list message", "context", DeploymentPhase.Build, version, new string[] { "child1", "child2" }, "children"));
            // current is not logged by itself; it is passed to the patch message below as its
            // current build.
            BuildInfo current = new BuildInfo("current",version,version,"C:\\imagef","C:\\installerf",DateTime.Now,5564534538,5.0f);
            Log(new PatchCompleteLogMessage(LoggingSeverity.Info, 4, "my patch complete", "context",
                DeploymentPhase.Edit, version, new BuildInfo("dependent","1.0.0","1.0.0","C:\\image","C:\\installer",DateTime.Now,23145567,5.0f),
                current, 
                new PatchFileInfo[] { new PatchFileInfo("C:\\file", new string[]{"C:\\source"}, new string[]{"2014-01-05"},"1234","2014-01-04","1.0.0","1245","2014-02-04",version,FilePatchInclusionState.Modified),
                new PatchFileInfo("C:\\file",new string[]{"C:\\source"}, new string[]{"2014-01-05"},"1234","2014-01-04","","1234","2014-02-04","",FilePatchInclusionState.Unchanged)},
                new PatchInstallerInfo[] { new PatchInstallerInfo("installer", InstallerInclusionState.Added, new string[] { "soft depend 1", "soft Depend 2" }),
                    new PatchInstallerInfo("installer upg", InstallerInclusionState.Upgraded, new string[] { "soft depend 3"}) }));
            Log(new ImageCompleteLogMessage(LoggingSeverity.Info, 4, "my image complete", "context",
                DeploymentPhase.Edit, version, new BuildInfo("current",version,version,"C:\\imagef","C:\\installerf",DateTime.Now,10,5.0f), new ImageFileInfo[] { new ImageFileInfo("C:\\path\\a.vi","abcd","2014-01-05","1.0"),
                new ImageFileInfo("C:\\path\\b.vi","defg","2014-01-06","1.0.1")},
                new ImageInstallerInfo[] { new ImageInstallerInfo("installer", new string[] { "soft depend 1", "soft Depend 2" }),
                    new ImageInstallerInfo("installer2", new string[] {}) }));
            Log(new ErrorClusterLogMessage(LoggingSeverity.Process, 5, "my error cluster", 123, "labview message", "context", DeploymentPhase.Installer, version));
            SystemInformationElements elements = new SystemInformationElements();
            elements.AddInformation("summary title 1", "summary value 1");
            elements.AddInformation("summary title 2", "summary value 2");
            Log(new SystemInformationLogMessage(LoggingSeverity.Trace, 6, "my summary", "context", DeploymentPhase.Setup, version,elements));
            Log(new SequenceLogMessage(LoggingSeverity.Warn, 7, "my sequence location", "context", DeploymentPhase.Analysis, version, new SequenceLocation("seqfile", "seq", "step", "code mod")));
            Log(new SequenceLogMessage(LoggingSeverity.Warn, 7, "my sequence location no code mod", "context", DeploymentPhase.Analysis, version, new SequenceLocation("seqfile", "seq", "step", String.Empty)));
            Log(new AdditionalDetailsMessage(LoggingSeverity.Debug, 8, "my additional details", "context", DeploymentPhase.Build, version, "my details"));
            // This message is logged twice with opposite flags, once as Error and once as Fatal,
            // so both severities reach the error section of the legacy export.
            Log(new FinishedBuildLogMessage(LoggingSeverity.Error, 9, "my finished analysis", "context", DeploymentPhase.Cleanup, version, true));
            Log(new FinishedBuildLogMessage(LoggingSeverity.Fatal, 10, "my finished build", "context", DeploymentPhase.Cleanup, version, false));

            MessageTreeNode head = new MessageTreeNode("tree head");
            // AddChild returns the new child, so chaining builds depth: head holds child 1 with
            // subchild 1, and child 2 with subchild 2, which holds sub subchild1, and subchild 3.
            head.AddChild("tree child 1", "", true).AddChild("tree subchild 1", "", true);
            MessageTreeNode child2 = head.AddChild("tree child 2", "", true);
            child2.AddChild("tree subchild 2", "", true).AddChild("tree sub subchild1", "", true);
            child2.AddChild("tree subchild 3", "", true);
            LogMessage treeLogMessage = new LogMessage(LoggingSeverity.Info, 11, "my tree message", "context", DeploymentPhase.Installer, version);
            // The tree is attached to a plain LogMessage rather than to a dedicated subtype.
            treeLogMessage.MessageTreeHead = head;
            Log(treeLogMessage);
            NamespaceErrorDetails[] errors = new NamespaceErrorDetails[]{new NamespaceErrorDetails("C:\\a.vi","a.vi","a.lvlib:a.vi"),
                new NamespaceErrorDetails("C:\\b.vi","b.vi","b.lvlib:b.vi")};
            Log(new NamespaceErrorLogMessage(LoggingSeverity.Process, 12, "my namespace error message", "context", DeploymentPhase.Setup, version,errors));
            MissingLabVIEWRuntimeData[] missingruntimes = new MissingLabVIEWRuntimeData[]{new MissingLabVIEWRuntimeData("13.0","32-bit",new string[]{"C:\\a.vi","C:\\b.vi"}),new MissingLabVIEWRuntimeData("13.0","64-bit",new string[]{"C:\\c.vi","C:\\d.vi"}),
            new MissingLabVIEWRuntimeData("14.0","32-bit",new string[]{"C:\\e.vi","C:\\f.vi"})};
            Log(new MissingLabVIEWRuntimeLogMessage(LoggingSeverity.Trace, 13, "my LabVIEW runtimes missing", "context", DeploymentPhase.Analysis, version, missingruntimes));
            PathTransformData[] pathTransforms = new PathTransformData[]{new PathTransformData("C:\\source\\a.vi","C:\\dest\\a.vi","a.lvlib:a.vi","a.lvlibp:a.vi"),
                new PathTransformData("C:\\source\\b.vi","C:\\dest\\b.vi","b.vi","a.lvlibp:b.vi"),new PathTransformData("C:\\source\\a.txt","C:\\dest\\a.txt","","")};
            Log(new PathTransformLogMessage(LoggingSeverity.Warn, 14, "my path transform", "context", DeploymentPhase.Build, version,pathTransforms));
            SimplePathTransformData[] simplePathTransforms = new SimplePathTransformData[]{new SimplePathTransformData("C:\\source\\a.vi","C:\\dest\\a.vi"),
                new SimplePathTransformData("C:\\source\\b.vi","C:\\dest\\b.vi"),new SimplePathTransformData("C:\\source\\a.txt","C:\\dest\\a.txt")};
            Log(new SimplePathTransformLogMessage(LoggingSeverity.Error, 15, "my simple path transform", "context", DeploymentPhase.Cleanup, version, simplePathTransforms));

            AutoInstallerMessageDetails[] installers = new AutoInstallerMessageDetails[]{ new AutoInstallerMessageDetails("dependency 1 name", "1.0.0.0", "2.0.0.0",
                new string[]{"parentFile.dll", "otherParent.dll"}), new AutoInstallerMessageDetails("dependency 2 name", "3.0.0.0", "<Not Installed>",
                new string[]{"parentFile2.dll"})};
            Log(new  AutoIncludeDependenciesLogMessage(LoggingSeverity.Warn, 19416, "auto include dependency message", "context", DeploymentPhase.Cleanup, version, installers));

            
        }
    }
}
