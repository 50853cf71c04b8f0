namespace DeploymentUtilityUtil
{
    partial class LogViewerPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mLogViewerPanel = new DeploymentUtilityUtil.LogViewerControl();
            this.SuspendLayout();
            // 
            // mLogViewerPanel
            // 
            this.mLogViewerPanel.BuildStatus = "";
            this.mLogViewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLogViewerPanel.Location = new System.Drawing.Point(0, 0);
            this.mLogViewerPanel.Name = "mLogViewerPanel";
            this.mLogViewerPanel.Size = new System.Drawing.Size(812, 415);
            this.mLogViewerPanel.TabIndex = 4;
            // 
            // LogViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mLogViewerPanel);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "LogViewerPanel";
            this.Size = new System.Drawing.Size(812, 415);
            this.ResumeLayout(false);

        }

        private LogViewerControl mLogViewerPanel;
    }
}
