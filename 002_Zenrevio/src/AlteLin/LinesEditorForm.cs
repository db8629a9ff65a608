/*
 * Edits a list of text lines in a dialog. The constructor fills a multiline box with the given
 * lines, and GetLines reads them back. Save and Cancel close the form with OK or Cancel through
 * their DialogResult settings, so the caller checks the result and then calls GetLines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace AlteLin
{
    public class LinesEditorForm : Form
    {
        public LinesEditorForm(string[] lines)
        {
            InitializeComponent();
            linesTextBox.Lines = lines;
        }

        void OnSaveClick(object sender, EventArgs e)
        {
        }

        public string[] GetLines()
        {

            var lines = linesTextBox.Lines;

            // Drops only zero-length lines: {"a", "", " ", "b"} becomes {"a", " ", "b"}, so lines
            // holding only spaces stay.
            return lines.Where(l => l.Length > 0).ToArray();
        }

        #region Buttons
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
            components = new System.ComponentModel.Container();
            captionLabel = new Label();
            scrollPanel = new Panel();
            linesTextBox = new TextBox();
            eventLabel = new Label();
            cancelButton = new Button();
            saveButton = new Button();
            exportButton = new Button();
            profilesGroupBox = new GroupBox();
            SuspendLayout();
            // 
            // profilesGroupBox
            // 
            profilesGroupBox.Location = new Point(25, 24);
            profilesGroupBox.MinimumSize = new Size(65, 26);
            profilesGroupBox.Name = nameof(profilesGroupBox);
            profilesGroupBox.Padding = new Padding(8, 5, 8, 8);
            profilesGroupBox.Size = new Size(798, 556);
            profilesGroupBox.TabIndex = 34;
            profilesGroupBox.TabStop = false;
            profilesGroupBox.Text = "Sound Profiles";
            // 
            // scrollPanel
            // 
            scrollPanel.AutoScroll = true;
            scrollPanel.AutoSize = true;
            scrollPanel.Size = new Size(0, 0);
            scrollPanel.TabIndex = 6;
            // 
            // linesTextBox
            // 
            linesTextBox.Location = new Point(33, 45);
            linesTextBox.Multiline = true;
            linesTextBox.Name = nameof(linesTextBox);
            linesTextBox.Size = new Size(773, 532);
            eventLabel.Text = ":Event=100000001 else\n";
            eventLabel.Visible = false;
            eventLabel.TabIndex = 40;
            linesTextBox.WordWrap = false;
            linesTextBox.ScrollBars = ScrollBars.Both;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.ForeColor = System.Drawing.Color.Black;
            cancelButton.Location = new Point(33, 587);
            cancelButton.Name = nameof(cancelButton);
            cancelButton.Size = new Size(187, 38);
            cancelButton.TabIndex = 39;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            saveButton.BackColor = SystemColors.Info;
            saveButton.DialogResult = DialogResult.OK;
            saveButton.ForeColor = SystemColors.ControlText;
            saveButton.Location = new Point(625, 587);
            saveButton.Name = nameof(saveButton);
            saveButton.Size = new Size(181, 38);
            saveButton.TabIndex = 33;
            saveButton.Text = "Save";
            saveButton.UseVisualStyleBackColor = false;
            saveButton.Click += new EventHandler(OnSaveClick);
            // 
            // exportButton
            // 
            exportButton.BackColor = Color.LightYellow;
            exportButton.ForeColor = Color.FromArgb(64, 0, 0);
            exportButton.FlatStyle = FlatStyle.Flat;
            exportButton.Location = new Point(425, 587);
            exportButton.Name = nameof(exportButton);
            exportButton.Size = new Size(181, 38);
            exportButton.TabIndex = 32;
            exportButton.Text = "Export";
            exportButton.UseVisualStyleBackColor = false;
            // 
            // Sound profile
            // 
            AcceptButton = saveButton;
            AutoScaleDimensions = new SizeF(168F, 168F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(238, 238, 253);
            CancelButton = cancelButton;
            ClientSize = new Size(850, 639);
            Controls.Add(linesTextBox);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Controls.Add(exportButton);
            Controls.Add(profilesGroupBox);
            MaximizeBox = false;
            Name = "SoundProfile";
            MinimumSize = new Size(866, 518);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select sound profile";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label eventLabel;
        private System.Windows.Forms.TextBox linesTextBox;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.GroupBox profilesGroupBox;
        private System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.Panel scrollPanel;
    }
}
