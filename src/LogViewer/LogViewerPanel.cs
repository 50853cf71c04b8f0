/*
 * A user control that exposes an inner mLogViewerPanel to the rest of the program. The LogCleared
 * and GoToFilesViewClicked events, BuildStatus, Clear, StartingBuild, FinishedBuild and ExportLog
 * all pass straight through to that inner panel. InitializeControl has to be called after
 * construction: it creates the LogMessageHandler bound to this panel, translates the child
 * controls with the default category and then starts the inner panel with that handler and the log
 * path.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DeploymentUtilityUtil
{
    public partial class LogViewerPanel : UserControl
    {
        /// <summary>
        /// Stays null until InitializeControl runs, and is replaced on each later call.
        /// </summary>
        public LogMessageHandler MyLogMessageHandler { get; private set; }
        /// <summary>
        /// InitializeControl does not assign this property; the path given there goes directly to
        /// the inner panel instead.
        /// </summary>
        public string MDFLogPath { get; set; }

        public delegate void LogClearedEventHandler(object sender);
        /// <summary>
        /// Fires when the clear button is clicked
        /// </summary>
        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the clear button is clicked")]
        public event LogClearedEventHandler LogCleared
        {
            // Handlers are attached to the inner panel's event itself, so they receive whatever
            // sender the inner panel passes when it raises the event.
            add { mLogViewerPanel.LogCleared += value; }
            remove { mLogViewerPanel.LogCleared -= value; }
        }

        public delegate void GoToFilesViewEventHandler(object sender, GoToFilesViewEventArgs e);
        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Fires when the go to files view menu item is selected")]
        public event GoToFilesViewEventHandler GoToFilesViewClicked
        {
            add
            {
                mLogViewerPanel.GoToFilesViewClicked += value;
            }
            remove
            {
                mLogViewerPanel.GoToFilesViewClicked -= value;
            }
        }

        /// <summary>
        /// This panel stores nothing itself; reads and writes go straight to the inner panel.
        /// </summary>
        public string BuildStatus
        {
            get
            {
                return mLogViewerPanel.BuildStatus;
            }
            set
            {
                mLogViewerPanel.BuildStatus = value;
            }
        }

        public LogViewerPanel()
        {
            InitializeComponent();
        }

        public void InitializeControl(string mdfLogPath)
        {
 
            // The steps run in this order because the handler must exist before it is passed to
            // the inner panel. If any step throws, the later steps are skipped and the full
            // exception text is shown in a message box instead of reaching the caller, so
            // MyLogMessageHandler may already be set while the inner panel is not initialized.
            try
            {
                MyLogMessageHandler = new LogMessageHandler(this);
                Localizer localizer = new Localizer();
                localizer.LocalizeControls(this.Controls, DeploymentUtilityHelper.DEFAULT_TRANSLATE_CATEGORY);
                mLogViewerPanel.InitializeControl(MyLogMessageHandler, mdfLogPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        public void Clear()
        {
            mLogViewerPanel.Clear();
        }

        public void StartingBuild()
        {
            mLogViewerPanel.StartingBuild();
        }

        public void FinishedBuild(bool success)
        {
            mLogViewerPanel.FinishedBuild(success);
        }

        /// <summary>
        /// The inner export always receives false as its third argument from this wrapper.
        /// </summary>
        public void ExportLog(string savePath, ExportLogFormat exportFormat)
        {
            mLogViewerPanel.ExportLog(savePath,exportFormat,false);
        }
    }

    /// <summary>
    /// Carries the path chosen when the go-to-files-view item is selected; the setter is public, so
    /// handlers can change it.
    /// </summary>
    public class GoToFilesViewEventArgs : EventArgs
    {
        public string Path
        {
            get;
            set;
        }

        public GoToFilesViewEventArgs(string path)
        {
            Path = path;
        }
    }
}
