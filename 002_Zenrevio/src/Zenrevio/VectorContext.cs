namespace ZenreVio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A Dialog that shows text in a textbox.
    /// </summary>
    internal sealed class VectorContext : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The textbox showing the contents.
        /// </summary>
        private RichTextBox textboxContents;

        /// <summary>
        /// The button closing the dialog.
        /// </summary>
        private Button Cancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="VectorContext"/> class.
        /// </summary>
        public VectorContext()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the contents that should appear in the textbox (UTF 8).
        /// </summary>
        public string Contents { get; set; }

        /// <summary>
        /// Event Handler for when form loads.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="object"/> that triggered the event.
        /// </param>
        /// <param name="e">
        /// Arguments associated with the load event.
        /// </param>
        private void VectorContext_Load(object sender, EventArgs e)
        {
            // Contents is copied into the textbox only on Load, so assigning it after the dialog
            // is shown has no effect on the text.
            this.textboxContents.Text = this.Contents;
            // The minimize and maximize buttons are removed at load time, so together with the
            // fixed border the dialog cannot be resized.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        /// <summary>
        /// Event Handler for Cancel Button Click.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="object"/> that triggered the event.
        /// </param>
        /// <param name="e">
        /// Arguments associated with the Cancel button click event.
        /// </param>
        private void Cancel_Click(object sender, EventArgs e)
        {
            // The Cancel button also has DialogResult.Cancel and is the form's CancelButton, so
            // Escape closes the dialog as well, and ShowDialog returns Cancel.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Components is never assigned in InitializeComponent, so this branch runs only if
            // something else fills it in later.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Base disposal still releases the child controls, whatever the state of components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.textboxContents = new RichTextBox();
            this.Cancel = new Button();
            this.SuspendLayout();

            // textboxContents
            this.textboxContents.BackColor = SystemColors.Window;
            this.textboxContents.Location = new Point(12, 22);
            this.textboxContents.Name = NetworkConverter.AttachTemplate(1029);
            this.textboxContents.ReadOnly = true;
            this.textboxContents.Size = new Size(377, 259);
            this.textboxContents.TabIndex = 0;
            this.textboxContents.Text = string.Empty;

            // Cancel
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(311, 288);
            this.Cancel.Name = NetworkConverter.AttachTemplate(685);
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 1;
            this.Cancel.Text = NetworkConverter.AttachTemplate(1060);
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);

            // VectorContext
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(401, 326);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.textboxContents);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = NetworkConverter.AttachTemplate(1073);
            this.ShowIcon = false;
            this.Text = NetworkConverter.AttachTemplate(1098);
            this.Load += new EventHandler(this.VectorContext_Load);
            this.ResumeLayout(false);
        }
    }
}
