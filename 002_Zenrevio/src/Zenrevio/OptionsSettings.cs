/*
 * A fixed-size modal dialog with one checkbox and OK and Cancel buttons that close it through
 * their DialogResult values; the caller supplies the initial checkbox state and reads manualConfig
 * afterwards.
 */
using System.Windows.Forms;

namespace ZenreVio
{
    public sealed class OptionsSettings : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button CancelButton;

        private System.Windows.Forms.Button OKButton;

        public System.Windows.Forms.CheckBox manualConfig;

        public OptionsSettings(bool parentVersion)
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the checkbox.
            this.manualConfig.Checked = parentVersion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.manualConfig = new System.Windows.Forms.CheckBox();
            base.SuspendLayout();
            this.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(318, 82);
            this.CancelButton.Name = NetworkConverter.AttachTemplate(46110);
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 22;
            this.CancelButton.Text = NetworkConverter.AttachTemplate(685);
            this.CancelButton.UseVisualStyleBackColor = true;
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(237, 82);
            this.OKButton.Name = NetworkConverter.AttachTemplate(46975);
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 21;
            this.OKButton.Text = NetworkConverter.AttachTemplate(6957);
            this.OKButton.UseVisualStyleBackColor = true;
            this.manualConfig.AutoSize = true;
            this.manualConfig.Location = new System.Drawing.Point(12, 12);
            this.manualConfig.Name = NetworkConverter.AttachTemplate(53745);
            this.manualConfig.Size = new System.Drawing.Size(172, 17);
            this.manualConfig.TabIndex = 23;
            this.manualConfig.Text = NetworkConverter.AttachTemplate(53770);
            this.manualConfig.UseVisualStyleBackColor = true;
            base.AcceptButton = this.OKButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(405, 117);
            base.Controls.Add(this.manualConfig);
            base.Controls.Add(this.CancelButton);
            base.Controls.Add(this.OKButton);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = NetworkConverter.AttachTemplate(53829);
            this.Text = NetworkConverter.AttachTemplate(53872);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
