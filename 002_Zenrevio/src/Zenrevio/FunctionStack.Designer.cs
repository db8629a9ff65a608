using System.Windows.Forms;

namespace ZenreVio
{
    public sealed class FunctionStack : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label brightness;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        internal System.Windows.Forms.NumericUpDown delay;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.CheckBox inverseSwitch;

        public FunctionStack(int parentVersion, bool propStoreLength)
        {
            DisableDisk();
            delay.Value = parentVersion;
            inverseSwitch.Checked = propStoreLength;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DisableDisk()
        {
            this.brightness = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.delay = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.inverseSwitch = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.delay)).BeginInit();
            this.SuspendLayout();
            // 
            // brightness
            // 
            this.brightness.AutoSize = true;
            this.brightness.Location = new System.Drawing.Point(12, 18);
            this.brightness.Name = NetworkConverter.AttachTemplate(46497);
            this.brightness.Size = new System.Drawing.Size(129, 13);
            this.brightness.TabIndex = 15;
            this.brightness.Text = NetworkConverter.AttachTemplate(113953);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(176, 101);
            this.CancelButton.Name = NetworkConverter.AttachTemplate(46110);
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 13;
            this.CancelButton.Text = NetworkConverter.AttachTemplate(685);
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(95, 101);
            this.OKButton.Name = NetworkConverter.AttachTemplate(46975);
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 12;
            this.OKButton.Text = NetworkConverter.AttachTemplate(6957);
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // delay
            // 
            this.delay.Location = new System.Drawing.Point(158, 16);
            this.delay.Name = NetworkConverter.AttachTemplate(109359);
            this.delay.Size = new System.Drawing.Size(93, 20);
            this.delay.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 53);
            this.label1.Name = NetworkConverter.AttachTemplate(2817);
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = NetworkConverter.AttachTemplate(114002);
            // 
            // inverseSwitch
            // 
            this.inverseSwitch.AutoSize = true;
            this.inverseSwitch.Location = new System.Drawing.Point(158, 53);
            this.inverseSwitch.Name = NetworkConverter.AttachTemplate(114051);
            this.inverseSwitch.Size = new System.Drawing.Size(60, 17);
            this.inverseSwitch.TabIndex = 18;
            this.inverseSwitch.Text = NetworkConverter.AttachTemplate(114078);
            this.inverseSwitch.UseVisualStyleBackColor = true;
            // 
            // FunctionStack
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 136);
            this.Controls.Add(this.inverseSwitch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.delay);
            this.Controls.Add(this.brightness);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = NetworkConverter.AttachTemplate(114093);
            this.Text = NetworkConverter.AttachTemplate(114093);
            ((System.ComponentModel.ISupportInitialize)(this.delay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
