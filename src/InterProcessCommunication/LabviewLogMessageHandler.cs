using System;
using System.ServiceModel;

using NationalInstruments.TestStand.InterProcessCommunication.Common;
using NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages;

namespace DeploymentUtilityUtil.InterProcessCommunication
{
    /// <summary>
    /// Receives the messages that a LabVIEW process sends through LabviewLogHandlerClient and logs them.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LabviewLogMessageHandler : ILabviewLogMessageHandler
    {
        /// <summary>
        /// Must equal the header the client uses for tick counts, or benchmark values arrive as
        /// plain text messages.
        /// </summary>
        private const string BenchmarksHeader = "Benchmarks";

        private ILogHandler LogHandler { get; set; }

        private string DeploymentVersion { get; set; }

        /// <summary>
        /// Fires when the LabVIEW process reports that its operation is complete.
        /// </summary>
        public event EventHandler OperationCompleted;

        /// <summary>
        /// Every incoming message is passed to logHandler, and each one is stamped with
        /// deploymentVersion.
        /// </summary>
        public LabviewLogMessageHandler(ILogHandler logHandler, string deploymentVersion)
        {
            LogHandler = logHandler;
            DeploymentVersion = deploymentVersion;
        }

        public void LogMessage(LogLevel level, int code, string message, LdiLogDetails ldiLogDetails)
        {
            // Converts by name: for example, LogLevel.Warn becomes LoggingSeverity.Warn. A level
            // with no same-named severity makes Enum.Parse throw, and the call fails at the
            // client.
            LoggingSeverity severity = (LoggingSeverity)Enum.Parse(typeof(LoggingSeverity), level.ToString());
            LogHandler.Log(CreateLogMessage(severity, code, message, ldiLogDetails));
        }

        /// <summary>
        /// Precedence: null details give a plain message. A non-null List wins over Header and
        /// Text. Next, the benchmark header. Anything else gives a text message. All of them are
        /// tagged with the Build phase.
        /// </summary>
        private LogMessage CreateLogMessage(LoggingSeverity severity, int code, string message, LdiLogDetails details)
        {
            if (details == null)
            {
                return new LogMessage(severity, code, message, string.Empty, DeploymentPhase.Build, DeploymentVersion);
            }

            if (details.List != null)
            {
                return new ListLogMessage(severity, code, message, string.Empty, DeploymentPhase.Build, DeploymentVersion, details.List, details.Header);
            }

            if (details.Header == BenchmarksHeader)
            {
                // Text must be an integer string; otherwise int.Parse throws and the message is
                // not logged.
                return new BenchmarksLogMessage(severity, code, message, int.Parse(details.Text), string.Empty, DeploymentPhase.Build, DeploymentVersion);
            }

            return new AdditionalDetailsMessage(severity, code, message, string.Empty, DeploymentPhase.Build, DeploymentVersion, details.Text);
        }

        public void OperationComplete()
        {
            OperationCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens a service host through which this handler serves every call sent to LabviewLogHandlerConstants.ServicePipeAddress.
        /// </summary>
        /// <returns>The open host, to be closed when the messages should no longer be received.</returns>
        public ServiceHost Open()
        {
            // ServiceHost(object) needs InstanceContextMode.Single, so this one instance serves
            // every call and shares LogHandler and the event.
            ServiceHost host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(ILabviewLogMessageHandler), LabviewLogHandlerConstants.GetBinding(), LabviewLogHandlerConstants.ServicePipeAddress);
            // Throws if the address cannot be listened on. The caller owns the returned host and
            // must close it.
            host.Open();
            return host;
        }
    }
}
