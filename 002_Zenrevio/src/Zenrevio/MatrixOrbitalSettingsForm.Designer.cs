namespace ZenreVio
{
    public partial class MatrixOrbitalSettingsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label rateLabel;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button confirmButton;
        internal System.Windows.Forms.NumericUpDown numericValue;
        private System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.CheckBox logCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rateLabel = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.confirmButton = new System.Windows.Forms.Button();
            this.numericValue = new System.Windows.Forms.NumericUpDown();
            this.titleLabel = new System.Windows.Forms.Label();
            this.logCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).BeginInit();
            this.SuspendLayout();

            this.rateLabel.AutoSize = true;
            this.rateLabel.Location = new System.Drawing.Point(9, 72);
            this.rateLabel.Name = "label1";
            this.rateLabel.Size = new System.Drawing.Size(161, 13);
            this.rateLabel.TabIndex = 9;
            this.rateLabel.Text = "Log Frame Arrival Rate (Hz)";

            this.helpButton.Location = new System.Drawing.Point(216, 1);
            this.helpButton.Name = "button1";
            this.helpButton.Size = new System.Drawing.Size(37, 23);
            this.helpButton.TabIndex = 7;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;

            this.confirmButton.Location = new System.Drawing.Point(171, 92);
            this.confirmButton.Name = "button2";
            this.confirmButton.Size = new System.Drawing.Size(82, 23);
            this.confirmButton.TabIndex = 10;
            this.confirmButton.Text = "Confirm";
            this.confirmButton.UseVisualStyleBackColor = true;

            this.numericValue.DecimalPlaces = 1;
            this.numericValue.Location = new System.Drawing.Point(216, 68);
            this.numericValue.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numericValue.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.numericValue.Name = "numericUpDown1";
            this.numericValue.Size = new System.Drawing.Size(37, 20);
            this.numericValue.TabIndex = 12;
            this.numericValue.Value = new decimal(new int[] { 60, 0, 0, 0 });

            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(24, 8);
            this.titleLabel.Name = "label2";
            this.titleLabel.Size = new System.Drawing.Size(169, 13);
            this.titleLabel.TabIndex = 14;
            this.titleLabel.Text = "Select BrasaTor Configuration";

            this.logCheckBox.AutoSize = true;
            this.logCheckBox.Location = new System.Drawing.Point(9, 31);
            this.logCheckBox.Name = "checkBox1";
            this.logCheckBox.Size = new System.Drawing.Size(177, 17);
            this.logCheckBox.TabIndex = 15;
            this.logCheckBox.Text = "Log Forces and Recoil Data to File";
            this.logCheckBox.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 127);
            this.Controls.Add(this.confirmButton);
            this.Controls.Add(this.logCheckBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.numericValue);
            this.Controls.Add(this.rateLabel);
            this.Controls.Add(this.helpButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form1";
            this.Text = "Version 1.1  C. Telbera";
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
