using System;
using System.Linq;
using System.Windows.Forms;
using DeploymentUtilityUtil;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NationalInstruments.TestStand.Interop.API;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeploymentUtilityUtil.Tests
{
    /// <summary>
    /// A LogViewerPanel hosted in a shown form, as the deployment utility hosts it.
    /// </summary>
    public sealed class LogViewerHost : IDisposable
    {
        public const string Version = "1.0.0";

        public LogViewerHost()
        {
            DeploymentUtilityHelper.MyEngine = new Engine();
            Form = new Form { Width = 1000, Height = 600 };
            Panel = new LogViewerPanel { Dock = DockStyle.Fill };
            Form.Controls.Add(Panel);
            Panel.InitializeControl(typeof(LogViewerHost).Assembly.Location);
            Form.Show();
            Application.DoEvents();
        }

        public Form Form { get; private set; }

        public LogViewerPanel Panel { get; private set; }

        public GridControl Grid
        {
            get { return Find<GridControl>(Panel); }
        }

        public GridView MainView
        {
            get { return (GridView)Grid.MainView; }
        }

        public LogMessage Log(LoggingSeverity severity, int code, string message)
        {
            LogMessage logMessage = new LogMessage(severity, code, message, "context", DeploymentPhase.Build, Version);
            Panel.MyLogMessageHandler.Log(logMessage);
            return logMessage;
        }

        public static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
