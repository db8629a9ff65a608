/*
 * Shows a dialog for an export root path and mirrors the progress of two static BackgroundWorkers
 * that every instance of the form shares. The static constructor turns on progress reporting for
 * both workers and hands the scan worker itself to a method on DemProvider.Instance as its work.
 * Each form attaches its own progress and completion handlers to both workers, and detaches them
 * on every visibility change and on dispose, re-attaching only while visible. While the save
 * worker is busy, the path and action controls are locked, a marquee bar is shown and closing is
 * refused; save completion unlocks them. OK raises the static Finished event and then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace AlteLin
{
    public class BatchProgressForm : Form
    {
        #region Buttons
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The workers are static and outlive this form, so their handlers must come off
                // here or they would keep pointing at this form's disposed controls.
                DetachWorkers();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGroupBox = new System.Windows.Forms.GroupBox();
            this.updateGroupBox = new System.Windows.Forms.GroupBox();
            this.forceUpdateButton = new System.Windows.Forms.Button();
            this.exportGroupBox = new System.Windows.Forms.GroupBox();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.busyProgressBar = new System.Windows.Forms.ProgressBar();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.refreshIntervalLabel = new System.Windows.Forms.Label();
            this.lastRefreshLabel = new System.Windows.Forms.Label();
            this.directoryInfoLabel = new System.Windows.Forms.Label();
            this.rootDirectoryLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.licenseeLabel = new System.Windows.Forms.Label();
            this.dataGroupBox.SuspendLayout();
            this.updateGroupBox.SuspendLayout();
            this.exportGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGroupBox
            // 
            this.dataGroupBox.Controls.Add(this.updateGroupBox);
            this.dataGroupBox.Controls.Add(this.exportGroupBox);
            this.dataGroupBox.Controls.Add(this.cancelButton);
            this.dataGroupBox.Controls.Add(this.exportButton);
            this.dataGroupBox.Controls.Add(this.browseButton);
            this.dataGroupBox.Location = new System.Drawing.Point(24, 25);
            this.dataGroupBox.MinimumSize = new System.Drawing.Size(65, 26);
            this.dataGroupBox.Name = "dataGroupBox";
            this.dataGroupBox.Padding = new System.Windows.Forms.Padding(8, 5, 8, 8);
            this.dataGroupBox.Size = new System.Drawing.Size(792, 534);
            this.dataGroupBox.TabIndex = 1;
            this.dataGroupBox.TabStop = false;
            this.dataGroupBox.Text = "Aircraft Data";
            // 
            // updateGroupBox
            // 
            this.updateGroupBox.Controls.Add(this.forceUpdateButton);
            this.updateGroupBox.Controls.Add(this.progressBar);
            this.updateGroupBox.Controls.Add(this.busyProgressBar);
            this.updateGroupBox.Controls.Add(this.descriptionLabel);
            this.updateGroupBox.Controls.Add(this.refreshIntervalLabel);
            this.updateGroupBox.Controls.Add(this.lastRefreshLabel);
            this.updateGroupBox.Location = new System.Drawing.Point(17, 238);
            this.updateGroupBox.Name = "updateGroupBox";
            this.updateGroupBox.Size = new System.Drawing.Size(757, 279);
            this.updateGroupBox.TabIndex = 10;
            this.updateGroupBox.TabStop = false;
            this.updateGroupBox.Text = "Update";
            // 
            // forceUpdateButton
            // 
            this.forceUpdateButton.BackColor = System.Drawing.Color.LightYellow;
            this.forceUpdateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.forceUpdateButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.forceUpdateButton.Location = new System.Drawing.Point(278, 221);
            this.forceUpdateButton.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.forceUpdateButton.Name = "forceUpdateButton";
            this.forceUpdateButton.Size = new System.Drawing.Size(221, 38);
            this.forceUpdateButton.TabIndex = 16;
            this.forceUpdateButton.Text = "Force Update Now";
            this.forceUpdateButton.UseVisualStyleBackColor = false;
            // 
            // exportGroupBox
            // 
            this.exportGroupBox.Controls.Add(this.pathTextBox);
            this.exportGroupBox.Controls.Add(this.directoryInfoLabel);
            this.exportGroupBox.Controls.Add(this.rootDirectoryLabel);
            this.exportGroupBox.Location = new System.Drawing.Point(17, 24);
            this.exportGroupBox.Name = "exportGroupBox";
            this.exportGroupBox.Size = new System.Drawing.Size(757, 195);
            this.exportGroupBox.TabIndex = 9;
            this.exportGroupBox.TabStop = false;
            this.exportGroupBox.Text = "Export";
            // 
            // pathTextBox
            // 
            this.pathTextBox.Location = new System.Drawing.Point(23, 46);
            this.pathTextBox.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(720, 29);
            this.pathTextBox.TabIndex = 6;
            this.pathTextBox.Text = "C:\\Projects";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.Location = new System.Drawing.Point(25, 467);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(237, 38);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // exportButton
            // 
            this.exportButton.BackColor = System.Drawing.SystemColors.Info;
            this.exportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.exportButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.exportButton.Location = new System.Drawing.Point(530, 467);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(237, 38);
            this.exportButton.TabIndex = 7;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = false;
            this.exportButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // browseButton
            // 
            this.browseButton.BackColor = System.Drawing.Color.LightYellow;
            this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.browseButton.Location = new System.Drawing.Point(274, 467);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(237, 38);
            this.browseButton.TabIndex = 15;
            this.browseButton.Text = "Browse";
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(17, 175);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(721, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 23;
            // 
            // busyProgressBar
            // 
            this.busyProgressBar.Location = new System.Drawing.Point(8, 503);
            this.busyProgressBar.Name = "busyProgressBar";
            this.busyProgressBar.Size = new System.Drawing.Size(800, 23);
            this.busyProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.busyProgressBar.TabIndex = 24;
            this.busyProgressBar.Visible = false;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(17, 76);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(743, 46);
            this.descriptionLabel.TabIndex = 22;
            this.descriptionLabel.Text = "Set the data export and the refresh intervals. Less frequent updates stress your " +
    "computer less. Your own file and folder structures are also created.";
            // 
            // refreshIntervalLabel
            // 
            this.refreshIntervalLabel.AutoSize = true;
            this.refreshIntervalLabel.Location = new System.Drawing.Point(19, 135);
            this.refreshIntervalLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.refreshIntervalLabel.Name = "refreshIntervalLabel";
            this.refreshIntervalLabel.Size = new System.Drawing.Size(130, 25);
            this.refreshIntervalLabel.TabIndex = 21;
            this.refreshIntervalLabel.Text = "Refresh interval";
            // 
            // lastRefreshLabel
            // 
            this.lastRefreshLabel.Location = new System.Drawing.Point(19, 243);
            this.lastRefreshLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lastRefreshLabel.Name = "lastRefreshLabel";
            this.lastRefreshLabel.Size = new System.Drawing.Size(243, 34);
            this.lastRefreshLabel.TabIndex = 19;
            this.lastRefreshLabel.Text = "last refresh:";
            this.lastRefreshLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // directoryInfoLabel
            // 
            this.directoryInfoLabel.Location = new System.Drawing.Point(23, 101);
            this.directoryInfoLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.directoryInfoLabel.Name = "directoryInfoLabel";
            this.directoryInfoLabel.Size = new System.Drawing.Size(720, 79);
            this.directoryInfoLabel.TabIndex = 7;
            this.directoryInfoLabel.Text = @"This directory will be created. All folders will be created within this directory:
• Logbook; Data Analysis with Zenrevio v2 Tracker; Zenrevio v2 Logbook with sim and aircraft data at departure and arrival airports
• PDFs; Various aircraft manuals including weight and balance may be exported as PDFs (originated from FlightFactor)
• MCDU Images; Images from Robin Quill's Universal MCDU Client
• Logbook Backups; Backups of the logbook are created with every import";
            // 
            // rootDirectoryLabel
            // 
            this.rootDirectoryLabel.Location = new System.Drawing.Point(19, 30);
            this.rootDirectoryLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.rootDirectoryLabel.Name = "rootDirectoryLabel";
            this.rootDirectoryLabel.Size = new System.Drawing.Size(628, 39);
            this.rootDirectoryLabel.TabIndex = 6;
            this.rootDirectoryLabel.Text = "Root directory of Zenrevio v2";
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.SystemColors.Info;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.okButton.Location = new System.Drawing.Point(569, 570);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(237, 38);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // licenseeLabel
            // 
            this.licenseeLabel.Location = new System.Drawing.Point(8, 587);
            this.licenseeLabel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.licenseeLabel.Name = "licenseeLabel";
            this.licenseeLabel.Size = new System.Drawing.Size(400, 51);
            this.licenseeLabel.TabIndex = 12;
            this.licenseeLabel.Text = "labelLicensee";
            this.licenseeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Settings
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(168F, 168F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(253)))));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(850, 618);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dataGroupBox);
            this.Controls.Add(this.licenseeLabel);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(866, 657);
            this.Name = "Settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.dataGroupBox.ResumeLayout(false);
            this.updateGroupBox.ResumeLayout(false);
            this.updateGroupBox.PerformLayout();
            this.exportGroupBox.ResumeLayout(false);
            this.exportGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Specifics
        public delegate void FinishedEventHandler();

        /// <summary>
        /// Static, so its subscribers are shared by every instance; the only place it is raised is
        /// OnOkClick, so Export and Cancel close without raising it.
        /// </summary>
        public static event FinishedEventHandler Finished;

        private IContainer components;

        /// <summary>
        /// Shared by all instances, so IsBusy carries over from one dialog to the next; the
        /// constructor reads it to start in the locked state.
        /// </summary>
        public static BackgroundWorker ScanWorker = new BackgroundWorker();
        public static BackgroundWorker SaveWorker = new BackgroundWorker();
        private static readonly NavaidParserCollection navaidParsers = new NavaidParserCollection();
        private static IStatusReporter2 statusReporter = null;
        private GroupBox dataGroupBox;
        private Button cancelButton;
        private ProgressBar busyProgressBar;
        private Label directoryInfoLabel;
        private TextBox pathTextBox;
        private Button browseButton;
        private Button exportButton;
        private GroupBox updateGroupBox;
        private Label refreshIntervalLabel;
        private Label rootDirectoryLabel;
        private Label licenseeLabel;
        private GroupBox exportGroupBox;
        private ProgressBar progressBar;
        private Label descriptionLabel;
        private Button forceUpdateButton;
        private Label lastRefreshLabel;
        private Button okButton;

        private string GetDefaultPath()
        {
            return null;
        }

        static BatchProgressForm()
        {
            ScanWorker.WorkerReportsProgress = true;
            ScanWorker.DoWork += (sender, args) => DemProvider.Instance._WKvzCNfaj3SAutaLMimetsm6L7k(ScanWorker);
            SaveWorker.WorkerReportsProgress = true;
        }

        public BatchProgressForm()
        {
            InitializeComponent();

            lastRefreshLabel.Text = "";
            licenseeLabel.Text = "";

            // GetDefaultPath returns null, so the initial text always comes from
            // ParkingManager.ReadText(), the same source ResetPath uses.
            pathTextBox.Text = GetDefaultPath() ?? ParkingManager.ReadText();
            busyProgressBar.Visible = false;

            // Each form adds its handlers to the static workers; they are removed when the form
            // is hidden or disposed and added again when it is shown.
            ScanWorker.ProgressChanged += OnScanProgress;
            ScanWorker.RunWorkerCompleted += OnScanCompleted;

            SaveWorker.ProgressChanged += OnSaveProgress;
            SaveWorker.RunWorkerCompleted += OnSaveCompleted;
            // Detaching first keeps the handlers from being added twice; a handler added twice
            // would run twice for each progress report.
            VisibleChanged += (s, a) =>
            {
                DetachWorkers();
                if (Visible && !IsDisposed)
                {
                    ScanWorker.ProgressChanged += OnScanProgress;
                    ScanWorker.RunWorkerCompleted += OnScanCompleted;
                    SaveWorker.ProgressChanged += OnSaveProgress;
                    SaveWorker.RunWorkerCompleted += OnSaveCompleted;
                }
            };
            // A save started from an earlier dialog may still be running, so this one opens
            // locked; OnSaveCompleted undoes each of these settings.
            if (SaveWorker.IsBusy)
            {
                pathTextBox.Enabled = false;
                okButton.Enabled = false;
                browseButton.Enabled = false;
                exportButton.Enabled = false;
                busyProgressBar.Visible = true;
            }

            UpdateControls();
        }

        private void RefreshState()
        {
        }

        private void DetachWorkers()
        {
            ScanWorker.ProgressChanged -= OnScanProgress;
            ScanWorker.RunWorkerCompleted -= OnScanCompleted;
            SaveWorker.ProgressChanged -= OnSaveProgress;
            SaveWorker.RunWorkerCompleted -= OnSaveCompleted;
        }

        private void OnScanCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private static System.Drawing.Color successColor = Color.FromArgb(235, 255, 235);
        private static System.Drawing.Color errorColor = Color.FromArgb(255, 235, 235);

        private void OnScanProgress(object sender, ProgressChangedEventArgs e)
        {
            // A ProgressBar rejects a Value above Maximum, so reports are capped: with the default
            // Maximum of 100, a report of 130 shows as 100.
            progressBar.Value = Math.Min(progressBar.Maximum, e.ProgressPercentage);
        }

        private void OnSaveProgress(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Min(progressBar.Maximum, e.ProgressPercentage);
        }

        private void OnSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pathTextBox.Enabled = true;
            okButton.Enabled = true;
            browseButton.Enabled = true;
            exportButton.Enabled = true;
            busyProgressBar.Visible = false;

            UpdateControls();
        }

        private void UpdateControls()
        {
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            // exportButton has DialogResult.OK, so the form closes with OK but without raising
            // Finished.
            Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            Finished?.Invoke();

            Close();
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses every close while the save worker runs, including Cancel, Escape and the
            // title-bar button.
            e.Cancel = SaveWorker.IsBusy;
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
        }

        private void ResetPath(object sender, EventArgs e)
        {
            pathTextBox.Text = ParkingManager.ReadText();
        }
    }
        #endregion
}
