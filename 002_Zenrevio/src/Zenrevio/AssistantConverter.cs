using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Progress dialog for one release download. Worker threads reach its controls through the
    /// DatabaseContext getters, which return null once closing has started.
    /// </summary>
    internal sealed class AssistantConverter : Form, DatabaseContext
    {
        private readonly CyvoTor.ReleasesData _releasesData;
        private Button dummyNotUsedButton = new Button();
        private IContainer components;

        /// <summary>
        /// Set only when the user closes the form (or on CloseReason.None). ShowError checks it so
        /// that no text is written to a dialog that is going away.
        /// </summary>
        public bool isClosing;

        private LinkLabel downloadLocation;

        private Button close;

        public Label status;

        public ProgressBar progressBar;

        public AssistantConverter(CyvoTor.ReleasesData releasesData)
        {
            _releasesData = releasesData;
            InitializeComponent();
        }

        /// <summary>
        /// Runs after the first paint, so the dialog is already visible when it is handed to
        /// SortDeployment.
        /// </summary>
        private void AssistantConverter_Shown(object sender, EventArgs e)
        {
            ToolboxContext.BatchBuildStub.SortDeployment(this);
            close.Text = NetworkConverter.AttachTemplate(685);
        }

        private void AssistantConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes for other reasons, such as a shutdown or ShowDialog returning after a
            // DialogResult, skip the cancel sequence.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
            {
                isClosing = true;
                // The order matters: first flag closing, then BatchBuildMethod, then hand
                // SortDeployment DirectoryService.parentVersion in place of this form.
                ToolboxContext.BatchBuildStub.BatchBuildMethod();
                ToolboxContext.BatchBuildStub.SortDeployment(DirectoryService.parentVersion);
                // Pumps pending messages so that work queued by the calls above can run before the
                // form goes away.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Always returns a button that is never added to Controls, so callers that change it have
        /// no visible effect.
        /// </summary>
        public Button getDownloadButton
        {
            get
            {
                return dummyNotUsedButton;
            }
        }

        /// <summary>
        /// Returns null once isClosing is set, so callers must null-check before writing status
        /// text.
        /// </summary>
        public Label getStatus
        {
            get
            {
                if (isClosing)
                {
                    return null;
                }
                return status;
            }
        }

        public ProgressBar getProgressBar
        {
            get
            {
                if (isClosing)
                {
                    return null;
                }
                return progressBar;
            }
        }
        
        public Form getTheForm
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Can be called from any thread. The update is marshalled to the UI thread with a
        /// synchronous Invoke, so a worker thread blocks until the labels are set.
        /// </summary>
        public void FormatContext(string statusText, string location = "")
        {
            Action update = () =>
            {
                close.Text = NetworkConverter.AttachTemplate(784);
                status.Text = statusText;
                downloadLocation.Text = location;
            };
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(update.Invoke));
                return;
            }
            update.Invoke();
        }

        /// <summary>
        /// The title is built from the release's Title and Version through a format template.
        /// </summary>
        private void AssistantConverter_Load(object sender, EventArgs e)
        {
            Text = string.Format(NetworkConverter.AttachTemplate(698), _releasesData.Title, _releasesData.Version);
            MaximizeBox = false;
            MinimizeBox = false;
            downloadLocation.Text = string.Empty;
        }

        private void downloadLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty link means nothing has been downloaded yet. When it is set, the link holds
            // a file path, and its folder is what gets opened.
            if (!string.IsNullOrEmpty(downloadLocation.Text))
            {
                Process.Start(Path.GetDirectoryName(downloadLocation.Text));
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            status = new Label();
            progressBar = new ProgressBar();
            close = new Button();
            downloadLocation = new LinkLabel();
            SuspendLayout();
            status.Location = new Point(13, 22);
            status.Name = NetworkConverter.AttachTemplate(737);
            status.Size = new Size(377, 24);
            status.TabIndex = 3;
            status.Text = NetworkConverter.AttachTemplate(737);
            progressBar.Location = new Point(16, 60);
            progressBar.Name = NetworkConverter.AttachTemplate(750);
            progressBar.Size = new Size(543, 23);
            progressBar.TabIndex = 2;
            close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            close.DialogResult = DialogResult.Cancel;
            close.Location = new Point(484, 92);
            close.Name = NetworkConverter.AttachTemplate(773);
            close.Size = new Size(75, 23);
            close.TabIndex = 4;
            close.Text = NetworkConverter.AttachTemplate(784);
            close.UseVisualStyleBackColor = true;
            downloadLocation.AutoSize = true;
            downloadLocation.Location = new Point(14, 42);
            downloadLocation.Name = NetworkConverter.AttachTemplate(795);
            downloadLocation.Size = new Size(94, 13);
            downloadLocation.TabIndex = 5;
            downloadLocation.TabStop = true;
            downloadLocation.Text = NetworkConverter.AttachTemplate(795);
            downloadLocation.LinkClicked += new LinkLabelLinkClickedEventHandler(downloadLocation_LinkClicked);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(571, 127);
            Controls.Add(downloadLocation);
            Controls.Add(close);
            Controls.Add(status);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = NetworkConverter.AttachTemplate(828);
            ShowIcon = false;
            Text = NetworkConverter.AttachTemplate(828);
            FormClosing += new FormClosingEventHandler(AssistantConverter_FormClosing);
            Load += new EventHandler(AssistantConverter_Load);
            Shown += new EventHandler(AssistantConverter_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
