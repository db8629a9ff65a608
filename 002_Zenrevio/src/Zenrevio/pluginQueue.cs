/*
 * An update dialog window that passes itself to the shared update provider as a DatabaseContext,
 * giving the provider access to the status label, progress bar, download button and form. Showing
 * the form registers it through SortDeployment(this), and closing calls the same method with
 * DirectoryService.parentVersion. The download button runs one of two background jobs, chosen by
 * its current text. One calls CopyImage and, on success, resets the button text on the UI thread;
 * the other disables the button, runs HideNetwork, then either restores the button after an error
 * or calls GenerateStream.
 */
using BeldaLor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenreVio
{
    public sealed class PluginQueue : Form, DatabaseContext
    {
        /// <summary>
        /// Shared by all instances: it is set on Load and cleared on FormClosing.
        /// </summary>
        public static bool visible = false;
        /// <summary>
        /// A new BackgroundWorker replaces this one on each download click.
        /// </summary>
        private BackgroundWorker worker;
        private IContainer components;
        internal Label status;
        internal ProgressBar progressBar;
        private Button button1;
        private Button button2;
        private GroupBox groupBox1;
        private Label label1;
        private GroupBox groupBox2;
        internal Button downloadButton;

        public PluginQueue() => this.BatchBuildStub();

        static PluginQueue()
        {
        }

        private void FindSelection(object sender, EventArgs e)
        {
            PluginQueue.visible = true;
            // With an on-demand schedule, the button gets the text that InsertNode later compares
            // against to pick its branch.
            if ((DownloadSchedule)DiskSet.instance.TheUpdateSchedule == DownloadSchedule.OnDemand)
                this.downloadButton.Text = NetworkConverter.AttachTemplate(177402);
        }

        private void AddMenu(object sender, FormClosingEventArgs e)
        {
            PluginQueue.visible = false;
            // Closing calls the same provider method as Shown, but with
            // DirectoryService.parentVersion instead of this form.
            StubOptions.CloseDisk.SharedUpdateProvider.SortDeployment(DirectoryService.parentVersion);
        }

        /// <summary>
        /// This runs on Shown, after Load, so the provider receives the form once its controls
        /// exist.
        /// </summary>
        private void SearchConnection(object sender, EventArgs e) => StubOptions.CloseDisk.SharedUpdateProvider.SortDeployment((DatabaseContext)this);

        /// <summary>
        /// The button in the lower group passes the status label and GenerateStream to
        /// LineTable.ToggleProject.
        /// </summary>
        private void LoadMethod(object sender, EventArgs e) => LineTable.ToggleProject((Control) this.status, new Action(StubOptions.CloseDisk.SharedUpdateProvider.GenerateStream));

        private void CheckActivator(object sender, EventArgs e) => this.Close();

        private void InsertNode(object sender, EventArgs e)
        {
            // The branch depends on ActionConverter.DisableDisk applied to the button text and the
            // template string that FindSelection sets for on-demand schedules.
            if (ActionConverter.DisableDisk(this.downloadButton.Text, NetworkConverter.AttachTemplate(177402)))
            {
                // The helper object carries the form and the service into the DoWork handler,
                // which runs on a thread-pool thread.
                PluginQueue.ToolbarContext toolbarContext = new PluginQueue.ToolbarContext();
                toolbarContext.form = this;
                this.worker = new BackgroundWorker();
                toolbarContext.options = StubOptions.CloseDisk;
                // This branch has no RunWorkerCompleted handler, so the button text changes only
                // if CopyImage succeeds.
                this.worker.DoWork += new DoWorkEventHandler(toolbarContext.FormatContext);
                this.worker.RunWorkerAsync();
            }
            else
            {
                PluginQueue.ProjectLoader projectLoader = new PluginQueue.ProjectLoader();
                // The caption changes and the button is disabled before the job starts, so a
                // second click cannot start another download while it runs.
                this.downloadButton.Text = NetworkConverter.AttachTemplate(177413);
                this.downloadButton.Enabled = false;
                projectLoader.options = StubOptions.CloseDisk;
                projectLoader.form = this;
                this.worker = new BackgroundWorker();
                this.worker.DoWork += new DoWorkEventHandler(projectLoader.AttachTemplate);
                // For a worker started on the UI thread, RunWorkerCompleted is raised on that
                // thread, so the completion handler can touch controls directly.
                this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(projectLoader.FormatContext);
                this.worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// This member and the ones below expose the controls and the form itself to the provider
        /// through DatabaseContext.
        /// </summary>
        public Form theForm => (Form)this;

        public Button getDownloadButton => this.downloadButton;

        public Label getStatus => this.status;

        public ProgressBar getProgressBar => this.progressBar;

        public Form getTheForm => this.theForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: the controls are created, layout is suspended on the group boxes
        /// and the form while positions and sizes are set, then resumed once. Every caption and
        /// control name comes from NetworkConverter.AttachTemplate.
        /// </summary>
        private void BatchBuildStub()
        {
            this.progressBar = new ProgressBar();
            this.status = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.downloadButton = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.progressBar.Location = new Point(6, 71);
            this.progressBar.Name = NetworkConverter.AttachTemplate(750);
            this.progressBar.Size = new Size(292, 23);
            this.progressBar.TabIndex = 0;
            this.status.AutoSize = true;
            this.status.Location = new Point(6, 26);
            this.status.Name = NetworkConverter.AttachTemplate(737);
            this.status.Size = new Size(35, 13);
            this.status.TabIndex = 1;
            this.status.Text = NetworkConverter.AttachTemplate(737);
            this.button1.Location = new Point(325, 71);
            this.button1.Name = NetworkConverter.AttachTemplate(17295);
            this.button1.Size = new Size(107, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = NetworkConverter.AttachTemplate(3080);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.LoadMethod);
            // The cancel button is bound as the form's CancelButton, so Escape also triggers it,
            // and its click handler closes the form.
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(373, 246);
            this.button2.Name = NetworkConverter.AttachTemplate(23677);
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = NetworkConverter.AttachTemplate(784);
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.CheckActivator);
            this.groupBox1.Controls.Add((Control)this.label1);
            this.groupBox1.Controls.Add((Control)this.button1);
            this.groupBox1.Location = new Point(12, 118);
            this.groupBox1.Name = NetworkConverter.AttachTemplate(3121);
            this.groupBox1.Size = new Size(438, 100);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = NetworkConverter.AttachTemplate(3140);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 31);
            this.label1.Name = NetworkConverter.AttachTemplate(2817);
            this.label1.Size = new Size(299, 26);
            this.label1.TabIndex = 3;
            this.label1.Text = NetworkConverter.AttachTemplate(177440);
            this.groupBox2.Controls.Add((Control)this.downloadButton);
            this.groupBox2.Controls.Add((Control)this.status);
            this.groupBox2.Controls.Add((Control)this.progressBar);
            this.groupBox2.Location = new Point(12, 12);
            this.groupBox2.Name = NetworkConverter.AttachTemplate(52979);
            this.groupBox2.Size = new Size(438, 100);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = NetworkConverter.AttachTemplate(177690);
            this.downloadButton.Location = new Point(342, 71);
            this.downloadButton.Name = NetworkConverter.AttachTemplate(177727);
            this.downloadButton.Size = new Size(90, 23);
            this.downloadButton.TabIndex = 2;
            this.downloadButton.Text = NetworkConverter.AttachTemplate(828);
            this.downloadButton.UseVisualStyleBackColor = true;
            // The download button starts hidden; nothing in this class makes it visible.
            this.downloadButton.Visible = false;
            this.downloadButton.Click += new EventHandler(this.InsertNode);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl)this.button2;
            this.ClientSize = new Size(460, 281);
            this.Controls.Add((Control)this.groupBox2);
            this.Controls.Add((Control)this.groupBox1);
            this.Controls.Add((Control)this.button2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = NetworkConverter.AttachTemplate(81885);
            this.ShowIcon = false;
            this.Text = NetworkConverter.AttachTemplate(81885);
            // At runtime the form raises Load (FindSelection) first, then Shown
            // (SearchConnection), and FormClosing (AddMenu) when it closes.
            this.FormClosing += new FormClosingEventHandler(this.AddMenu);
            this.Load += new EventHandler(this.FindSelection);
            this.Shown += new EventHandler(this.SearchConnection);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Restores the default download caption set during layout; it is used after a successful
        /// CopyImage and after a failed download.
        /// </summary>
        private void SortDeployment() => this.downloadButton.Text = NetworkConverter.AttachTemplate(828);

        /// <summary>
        /// Holds the DoWork handler for the branch where the button text matched.
        /// </summary>
        private sealed class ToolbarContext
        {
            public StubOptions options;
            public PluginQueue form;

            public ToolbarContext()
            {
            }

            internal void FormatContext(object sender, DoWorkEventArgs e)
            {
                int num1;
                int num2;
                // The two out values are not used; only the success result decides whether the
                // caption is reset.
                if (!this.options.SharedUpdateProvider.CopyImage(out num1, out num2))
                    return;
                // DoWork runs off the UI thread, so the caption change is marshalled through
                // Invoke on the button.
                this.form.downloadButton.Invoke((Delegate)new MethodInvoker(this.form.SortDeployment));
            }
        }

        private sealed class ProjectLoader
        {
            public StubOptions options;
            public PluginQueue form;

            public ProjectLoader()
            {
            }

            /// <summary>
            /// Runs HideNetwork on the worker thread.
            /// </summary>
            internal void AttachTemplate(object sender, DoWorkEventArgs e) => this.options.SharedUpdateProvider.HideNetwork();

            internal void FormatContext(object sender, RunWorkerCompletedEventArgs e)
            {
                // On an exception from HideNetwork, the caption and enabled state are restored so
                // the download can be started again; otherwise GenerateStream runs on the UI
                // thread.
                if (e.Error != null)
                {
                    this.form.SortDeployment();
                    this.form.downloadButton.Enabled = true;
                    return;
                }
                this.options.SharedUpdateProvider.GenerateStream();
            }
        }
    }
}
