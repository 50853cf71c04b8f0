using System;
using System.IO;
using System.Windows.Forms;
using DeploymentUtilityUtil;
using NationalInstruments.TestStand.Interop.API;

namespace LogViewerExample
{
    /// <summary>
    /// Hosts the log viewer as the deployment utility does: a form holding a LogViewerPanel that shows a build's messages.
    /// </summary>
    public static class Program
    {
        private const string DeploymentVersion = "1.0.0";

        [STAThread]
        public static void Main(string[] args)
        {
            DeploymentUtilityHelper.MyEngine = new Engine();

            string installerBuildLog = Path.Combine(Path.GetTempPath(), "LogViewerExample Installer Build Log.txt");
            File.WriteAllText(installerBuildLog, "Building installer..." + Environment.NewLine + "Installer built." + Environment.NewLine);

            Form form = new Form { Text = "Log Viewer", Width = 1000, Height = 600 };
            LogViewerPanel panel = new LogViewerPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            panel.InitializeControl(installerBuildLog);
            panel.LogCleared += sender => Console.WriteLine("Log cleared");
            panel.GoToFilesViewClicked += (sender, e) => Console.WriteLine("Go to Files View: " + e.Path);

            form.Shown += (sender, e) =>
            {
                panel.StartingBuild();
                panel.MyLogMessageHandler.AddAllMessages(DeploymentVersion);
                panel.FinishedBuild(true);
            };

            Application.Run(form);
        }
    }
}
