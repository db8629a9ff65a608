/*
 * A fixed-size dialog for entering a license code, with a multiline text box, a status label, and
 * OK and Cancel buttons. The buttons set the matching DialogResult and are tied to Enter and
 * Escape through AcceptButton and CancelButton. The input property reads and writes the text box
 * by lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;

namespace ZenreVio {
    /// <summary>
    /// <para>Dialog window responsible for managing license activation</para>
    /// </summary>
    public sealed class NodeContext: Form {
        #region Fields
        internal CryptoLicense license;
        private string initialCode;
        private IContainer components;
        private Button cancelButton;
        private Button okButton;
        private TextBox licenseValue;
        private Label label1;
        private Label licenseStatus;
        #endregion

        public NodeContext() {
            InitializeComponent();
        }

        #region Friend Methods

        /// <summary>
        /// Checks if the license code has been changed since the dialog was opened
        /// </summary>
        private bool licenseChanged {
            get {
                // With no license object, nothing counts as changed.
                if (license == null) return false;
                return initialCode != license.LicenseCode;
            }
        }

        internal string[] input {
            set {
                // Each array element becomes one line of the text box; the getter returns the
                // current text split into lines.
                licenseValue.Lines = value;
            }
            get {
                return licenseValue.Lines;
            }
        }

        #endregion

        #region Event Handlers

        private void licenseValue_TextChanged(object sender, EventArgs e) {
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control between SuspendLayout and ResumeLayout, so layout runs
        /// once at the end. Control names and texts come from NetworkConverter.AttachTemplate.
        /// </summary>
        private void InitializeComponent() {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.licenseValue = new TextBox();
            this.label1 = new Label();
            this.licenseStatus = new Label();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(328, 227);
            this.cancelButton.Name = NetworkConverter.AttachTemplate(6915);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = NetworkConverter.AttachTemplate(685);
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(247, 227);
            this.okButton.Name = NetworkConverter.AttachTemplate(6940);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = NetworkConverter.AttachTemplate(6957);
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // licenseValue
            // 
            this.licenseValue.AcceptsReturn = true;
            this.licenseValue.Location = new Point(20, 47);
            this.licenseValue.Margin = new Padding(2);
            this.licenseValue.Multiline = true;
            this.licenseValue.Name = NetworkConverter.AttachTemplate(148067);
            this.licenseValue.ScrollBars = ScrollBars.Vertical;
            this.licenseValue.Size = new Size(368, 38);
            this.licenseValue.TabIndex = 4;
            this.licenseValue.TextChanged += new EventHandler(this.licenseValue_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 21);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = NetworkConverter.AttachTemplate(2817);
            this.label1.Size = new Size(122, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = NetworkConverter.AttachTemplate(148092);
            // 
            // licenseStatus
            // 
            this.licenseStatus.AutoSize = true;
            this.licenseStatus.Location = new Point(18, 99);
            this.licenseStatus.Margin = new Padding(2, 0, 2, 0);
            this.licenseStatus.Name = NetworkConverter.AttachTemplate(148141);
            this.licenseStatus.Size = new Size(70, 13);
            this.licenseStatus.TabIndex = 7;
            this.licenseStatus.Text = NetworkConverter.AttachTemplate(148141);
            this.licenseStatus.UseMnemonic = false;
            // 
            // NodeContext
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(415, 262);
            this.ControlBox = false;
            this.Controls.Add(this.licenseStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.licenseValue);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = NetworkConverter.AttachTemplate(96339);
            this.Text = NetworkConverter.AttachTemplate(96339);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
