/*
 * Sends log messages and a completion signal to a handler service through a WCF channel. The
 * static constructor builds the binding and endpoint once, and each call opens a new channel.
 * Every LogMessage overload packs its extra arguments into an LdiLogDetails value and forwards it
 * to the four-argument overload.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

using NationalInstruments.TestStand.InterProcessCommunication.Common;
using NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages;

namespace DeploymentUtilityUtil.InterProcessCommunication
{
    public static class LabviewLogHandlerClient
    {
        static System.ServiceModel.Channels.Binding Binding { get; }
        static EndpointAddress ServiceEndPoint { get; }
        /// <summary>
        /// Runs once before first use, so every call shares the same binding and pipe address.
        /// </summary>
        static LabviewLogHandlerClient()
        {
            Binding = LabviewLogHandlerConstants.GetBinding();
            ServiceEndPoint = new EndpointAddress(LabviewLogHandlerConstants.ServicePipeAddress);
        }
        public static void LogMessage(
            LogLevel level,
            int code,
            string message)
        {
            // Passes null details, so the message is sent with no additional section.
            LogMessage(level, code, message, null);
        }
        public static void LogMessage(
            LogLevel level,
            int code,
            string message,
            string additionalDetailsHeader,
            string additionalDetails)
        {
            var ldiLogDetails = LdiLogDetails.CreateString(
                additionalDetailsHeader,
                additionalDetails);
            LogMessage(level, code, message, ldiLogDetails);
        }
        public static void LogMessage(
            LogLevel level,
            int code,
            string message,
            string additionalDetailsHeader,
            string[] additionalDetails)
        {
            var ldiLogDetails = LdiLogDetails.CreateList(
                additionalDetailsHeader,
                additionalDetails);
            LogMessage(level, code, message, ldiLogDetails);
        }
        public static void LogMessage(
            LogLevel level,
            int code,
            string message,
            int tickCount)
        {
            // Reports the tick count as a string under the fixed header "Benchmarks"; for example,
            // 1500 becomes "1500".
            var ldiLogDetails = LdiLogDetails.CreateString(
                "Benchmarks",
                tickCount.ToString());
            LogMessage(level, code, message, ldiLogDetails);
        }
        public static void LogMessage(
            LogLevel level,
            int code,
            string message,
            LdiLogDetails ldiLogDetails)
        {
            // A fresh channel per message means no channel state carries over between calls.
            var channel = ChannelFactory<ILabviewLogMessageHandler>.CreateChannel(Binding, ServiceEndPoint);
            try
            {
                channel.LogMessage(
                    level,
                    code,
                    message,
                    ldiLogDetails);
                ((IClientChannel)channel).Close();
            }
            catch
            {
                ((IClientChannel)channel).Abort();
                // Abort tears the channel down without the graceful close that would throw again
                // on a faulted channel, and the bare throw rethrows the original exception with
                // its stack trace.
                throw;
            }
        }
        public static void OperationComplete()
        {
            // Follows the same open, call, close, or abort-and-rethrow pattern as the message
            // overload.
            var channel = ChannelFactory<ILabviewLogMessageHandler>.CreateChannel(Binding, ServiceEndPoint);
            try
            {
                channel.OperationComplete();
                ((IClientChannel)channel).Close();
            }
            catch
            {
                ((IClientChannel)channel).Abort();
                throw;
            }
        }
    }
}
