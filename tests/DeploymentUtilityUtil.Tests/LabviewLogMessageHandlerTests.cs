/*
 * Tests LabviewLogMessageHandler as a WCF service. Each test opens a host for it, sends calls
 * through the static LabviewLogHandlerClient, closes the host and then checks what reached the
 * ILogHandler. The tests cover three things: which message type each LogMessage overload produces,
 * whether calls finish through a host limited to one session, and whether each LogLevel maps to
 * its severity. Hosts close in finally blocks so that a failed send does not keep the service
 * endpoint open for later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DeploymentUtilityUtil.InterProcessCommunication;
using NationalInstruments.TestStand.InterProcessCommunication.Common;
using NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class LabviewLogMessageHandlerTests
    {
        /// <summary>
        /// Stands in for the log, keeping each message in the order Log was called so assertions
        /// can index them.
        /// </summary>
        private class RecordingLogHandler : ILogHandler
        {
            public List<LogMessage> Messages { get; } = new List<LogMessage>();

            public void Log(LogMessage logMessage)
            {
                Messages.Add(logMessage);
            }
        }

        [Fact]
        public void AListSentByLabviewAppearsInTheLogAndTheOperationCompletes()
        {
            LogMessageHandler logMessageHandler = new LogMessageHandler(new Control());
            LabviewLogMessageHandler handler = new LabviewLogMessageHandler(logMessageHandler, "1.0");
            bool completed = false;
            // The flag is read only after the host closes, so it shows whether OperationComplete
            // raised OperationCompleted.
            handler.OperationCompleted += (sender, e) => completed = true;
            // Open starts the handler's own host and returns it; the test is responsible for
            // closing it.
            ServiceHost host = handler.Open();
            try
            {
                // This overload carries a data name and a list of children, so the handler should
                // build a ListLogMessage rather than a plain one.
                LabviewLogHandlerClient.LogMessage(LogLevel.Warn, 5, "files", "Files", new[] { "a.vi", "b.vi" });
                LabviewLogHandlerClient.OperationComplete();
            }
            finally
            {
                host.Close();
            }

            // Single also proves that OperationComplete added no log entry of its own.
            ListLogMessage message = Assert.IsType<ListLogMessage>(logMessageHandler.LogMessages.Single());
            Assert.Equal(new[] { "a.vi", "b.vi" }, message.Children);
            Assert.Equal("Files", message.DataName);
            // LogLevel.Warn must arrive as LoggingSeverity.Warn.
            Assert.Equal(LoggingSeverity.Warn, message.Severity);
            Assert.True(completed);
        }

        [Fact]
        public void EachOverloadsDetailsBecomeTheirMessageType()
        {
            RecordingLogHandler log = new RecordingLogHandler();
            ServiceHost host = new LabviewLogMessageHandler(log, "1.0").Open();
            try
            {
                // Each overload adds a different trailing argument. No extra argument gives a
                // plain message, a header with details gives an AdditionalDetailsMessage, and an
                // integer gives a BenchmarksLogMessage.
                LabviewLogHandlerClient.LogMessage(LogLevel.Info, 1, "plain");
                LabviewLogHandlerClient.LogMessage(LogLevel.Info, 2, "text", "Header", "the details");
                LabviewLogHandlerClient.LogMessage(LogLevel.Info, 3, "timed", 1234);
            }
            finally
            {
                host.Close();
            }

            // Comparing with GetType demands exactly the base type, not a subclass.
            Assert.Equal(typeof(LogMessage), log.Messages[0].GetType());
            Assert.Equal(new[] { "the details" }, Assert.IsType<AdditionalDetailsMessage>(log.Messages[1]).GetDetailList(0).Cast<string>());
            XElement benchmarks = (XElement)Assert.IsType<BenchmarksLogMessage>(log.Messages[2]).GetSpecificExportXML(XNamespace.None);
            // The integer 1234 comes back as the tick_count attribute of the benchmark XML.
            Assert.Equal("1234", (string)benchmarks.Attribute("tick_count"));
            // Every overload stamps the Build phase, whatever it produces.
            Assert.All(log.Messages, message => Assert.Equal(DeploymentPhase.Build, message.Phase));
        }

        [Fact]
        public async Task EachCallReleasesItsSessionSoAHostAllowingOneTakesThemAll()
        {
            RecordingLogHandler log = new RecordingLogHandler();
            ServiceHost host = new ServiceHost(new LabviewLogMessageHandler(log, "1.0"));
            // With only one concurrent session, a call that kept its session open would make the
            // second call wait for a free session.
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
            host.AddServiceEndpoint(typeof(ILabviewLogMessageHandler), LabviewLogHandlerConstants.GetBinding(), LabviewLogHandlerConstants.ServicePipeAddress);
            host.Open();
            try
            {
                Task sending = Task.Run(() =>
                {
                    LabviewLogHandlerClient.LogMessage(LogLevel.Info, 1, "first");
                    LabviewLogHandlerClient.LogMessage(LogLevel.Info, 2, "second");
                });
                // WhenAny returns whichever task ends first, so Same means both sends finished
                // before the 10-second delay.
                Assert.Same(sending, await Task.WhenAny(sending, Task.Delay(TimeSpan.FromSeconds(10))));
            }
            finally
            {
                // Abort rather than Close, so a session that never ended cannot stall teardown.
                host.Abort();
            }

            Assert.Equal(2, log.Messages.Count);
        }

        [Fact]
        public void LevelsMapToTheSeverityOfTheSameName()
        {
            RecordingLogHandler log = new RecordingLogHandler();
            LabviewLogMessageHandler handler = new LabviewLogMessageHandler(log, "1.0");
            // Enum.GetValues yields every LogLevel member, so a newly added level is covered
            // without changing the test.
            LogLevel[] levels = (LogLevel[])Enum.GetValues(typeof(LogLevel));

            foreach (LogLevel level in levels)
            {
                // Calls the service method directly with no host, isolating the level-to-severity
                // mapping from transport.
                handler.LogMessage(level, 1, "message", null);
            }

            // Names are compared in order, so each LogLevel needs a LoggingSeverity member of the
            // same name.
            Assert.Equal(levels.Select(level => level.ToString()), log.Messages.Select(message => message.Severity.ToString()));
        }
    }
}
