using System.ServiceModel;
using System.ServiceModel.Channels;

using NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages;

namespace NationalInstruments.TestStand.InterProcessCommunication.Common
{
    /// <summary>
    /// The service through which a LabVIEW process sends its messages into the log.
    /// </summary>
    [ServiceContract]
    public interface ILabviewLogMessageHandler
    {
        /// <summary>
        /// The level is converted to LoggingSeverity by member name on the receiving side.
        /// </summary>
        [OperationContract]
        void LogMessage(LogLevel level, int code, string message, LdiLogDetails ldiLogDetails);

        /// <summary>
        /// Raises OperationCompleted on the hosting handler.
        /// </summary>
        [OperationContract]
        void OperationComplete();
    }

    public static class LabviewLogHandlerConstants
    {
        /// <summary>
        /// Where the log message handler listens, on this machine.
        /// </summary>
        public const string ServicePipeAddress = "net.tcp://localhost:8737/DeploymentUtility/LabviewLogMessageHandler";

        /// <summary>
        /// Client and host both call this so that their bindings match; each call returns a new
        /// binding.
        /// </summary>
        public static Binding GetBinding()
        {
            return new NetTcpBinding(SecurityMode.None);
        }
    }
}
