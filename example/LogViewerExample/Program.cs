using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using DeploymentUtilityUtil;
using DeploymentUtilityUtil.InterProcessCommunication;
using NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages;
using NationalInstruments.TestStand.Interop.API;

namespace LogViewerExample
{
    /// <summary>
    /// Hosts the log viewer as the deployment utility does: a form holding a LogViewerPanel that shows a build's messages
    /// and receives the messages of a LabVIEW process. "send LEVEL CODE MESSAGE [HEADER DETAIL...]" plays that process.
    /// </summary>
    public static class Program
    {
        private const string DeploymentVersion = "1.0.0";

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length >= 4 && args[0] == "send")
            {
                Send(args);
                return;
            }

            DeploymentUtilityHelper.MyEngine = new Engine();

            string installerBuildLog = Path.Combine(Path.GetTempPath(), "LogViewerExample Installer Build Log.txt");
            File.WriteAllText(installerBuildLog, "Building installer..." + Environment.NewLine + "Installer built." + Environment.NewLine);

            Form form = new Form { Text = "Log Viewer", Width = 1000, Height = 600 };
            LogViewerPanel panel = new LogViewerPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            panel.InitializeControl(installerBuildLog);
            panel.LogCleared += sender => Console.WriteLine("Log cleared");
            panel.GoToFilesViewClicked += (sender, e) => Console.WriteLine("Go to Files View: " + e.Path);

            ServiceHost labviewHost = null;
            form.Shown += (sender, e) =>
            {
                panel.StartingBuild();
                panel.MyLogMessageHandler.AddAllMessages(DeploymentVersion);
                panel.FinishedBuild(true);

                LabviewLogMessageHandler labviewHandler = new LabviewLogMessageHandler(panel.MyLogMessageHandler, DeploymentVersion);
                labviewHandler.OperationCompleted += (handler, completed) => Console.WriteLine("LabVIEW operation complete");
                labviewHost = labviewHandler.Open();
            };
            form.FormClosed += (sender, e) => labviewHost?.Close();

            Application.Run(form);
        }

        /// <summary>
        /// Sends a message as LabVIEW does: with no details, one detail as text (a number after the header Benchmarks as
        /// a tick count), or several as a list; then reports the operation complete.
        /// </summary>
        private static void Send(string[] args)
        {
            LogLevel level = (LogLevel)Enum.Parse(typeof(LogLevel), args[1], true);
            int code = int.Parse(args[2]);
            string message = args[3];
            string[] details = args.Skip(4).ToArray();
            int tickCount;
            if (details.Length == 0)
            {
                LabviewLogHandlerClient.LogMessage(level, code, message);
            }
            else if (details.Length == 2 && details[0] == "Benchmarks" && int.TryParse(details[1], out tickCount))
            {
                LabviewLogHandlerClient.LogMessage(level, code, message, tickCount);
            }
            else if (details.Length == 2)
            {
                LabviewLogHandlerClient.LogMessage(level, code, message, details[0], details[1]);
            }
            else
            {
                LabviewLogHandlerClient.LogMessage(level, code, message, details[0], details.Skip(1).ToArray());
            }

            LabviewLogHandlerClient.OperationComplete();
        }
    }
}
