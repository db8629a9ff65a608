partial class SettingsForm2 {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.initializationGroupBox = new System.Windows.Forms.GroupBox();
        this.FirstCheckBox = new System.Windows.Forms.CheckBox();
        this.initializationLabel = new System.Windows.Forms.Label();
        this.SecondCheckBox = new System.Windows.Forms.CheckBox();
        this.outputsGroupBox = new System.Windows.Forms.GroupBox();
        this.outputsLabel = new System.Windows.Forms.Label();
        this.ThirdCheckBox = new System.Windows.Forms.CheckBox();
        this.inputsGroupBox = new System.Windows.Forms.GroupBox();
        this.inputsLabel = new System.Windows.Forms.Label();
        this.FourthCheckBox = new System.Windows.Forms.CheckBox();
        this.linesLabel = new System.Windows.Forms.Label();
        this.LinesTextBox = new System.Windows.Forms.TextBox();
        this.FifthCheckBox = new System.Windows.Forms.CheckBox();
        this.SixthCheckBox = new System.Windows.Forms.CheckBox();
        this.initializationGroupBox.SuspendLayout();
        this.outputsGroupBox.SuspendLayout();
        this.inputsGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(139, 429);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(49, 429);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // initializationGroupBox
        // 
        this.initializationGroupBox.Controls.Add(this.FirstCheckBox);
        this.initializationGroupBox.Controls.Add(this.initializationLabel);
        this.initializationGroupBox.Controls.Add(this.SecondCheckBox);
        this.initializationGroupBox.Location = new System.Drawing.Point(13, 12);
        this.initializationGroupBox.Name = "initializationGroupBox";
        this.initializationGroupBox.Size = new System.Drawing.Size(199, 56);
        this.initializationGroupBox.TabIndex = 3;
        this.initializationGroupBox.TabStop = false;
        this.initializationGroupBox.Text = "Initialization";
        // 
        // FirstCheckBox
        // 
        this.FirstCheckBox.AutoSize = true;
        this.FirstCheckBox.Location = new System.Drawing.Point(6, 19);
        this.FirstCheckBox.Name = "FirstCheckBox";
        this.FirstCheckBox.Size = new System.Drawing.Size(81, 17);
        this.FirstCheckBox.TabIndex = 2;
        this.FirstCheckBox.Text = "Absence OK";
        this.FirstCheckBox.UseVisualStyleBackColor = true;
        // 
        // initializationLabel
        // 
        this.initializationLabel.AutoSize = true;
        this.initializationLabel.Location = new System.Drawing.Point(13, 35);
        this.initializationLabel.Name = "initializationLabel";
        this.initializationLabel.Size = new System.Drawing.Size(173, 13);
        this.initializationLabel.TabIndex = 0;
        this.initializationLabel.Text = "(only needs to be set once on the PC)";
        // 
        // SecondCheckBox
        // 
        this.SecondCheckBox.AutoSize = true;
        this.SecondCheckBox.Location = new System.Drawing.Point(101, 19);
        this.SecondCheckBox.Name = "SecondCheckBox";
        this.SecondCheckBox.Size = new System.Drawing.Size(90, 17);
        this.SecondCheckBox.TabIndex = 1;
        this.SecondCheckBox.Text = "Persist across";
        this.SecondCheckBox.UseVisualStyleBackColor = true;
        // 
        // outputsGroupBox
        // 
        this.outputsGroupBox.Controls.Add(this.outputsLabel);
        this.outputsGroupBox.Controls.Add(this.ThirdCheckBox);
        this.outputsGroupBox.Location = new System.Drawing.Point(13, 74);
        this.outputsGroupBox.Name = "outputsGroupBox";
        this.outputsGroupBox.Size = new System.Drawing.Size(199, 54);
        this.outputsGroupBox.TabIndex = 4;
        this.outputsGroupBox.TabStop = false;
        this.outputsGroupBox.Text = "Outputs";
        // 
        // outputsLabel
        // 
        this.outputsLabel.AutoSize = true;
        this.outputsLabel.Location = new System.Drawing.Point(6, 35);
        this.outputsLabel.Name = "outputsLabel";
        this.outputsLabel.Size = new System.Drawing.Size(170, 13);
        this.outputsLabel.TabIndex = 0;
        this.outputsLabel.Text = "(only needs to be modified once on PC)";
        // 
        // ThirdCheckBox
        // 
        this.ThirdCheckBox.AutoSize = true;
        this.ThirdCheckBox.Location = new System.Drawing.Point(6, 19);
        this.ThirdCheckBox.Name = "ThirdCheckBox";
        this.ThirdCheckBox.Size = new System.Drawing.Size(167, 17);
        this.ThirdCheckBox.TabIndex = 2;
        this.ThirdCheckBox.Text = "Save outputs and restore later";
        this.ThirdCheckBox.UseVisualStyleBackColor = true;
        // 
        // inputsGroupBox
        // 
        this.inputsGroupBox.Controls.Add(this.inputsLabel);
        this.inputsGroupBox.Controls.Add(this.FourthCheckBox);
        this.inputsGroupBox.Location = new System.Drawing.Point(13, 132);
        this.inputsGroupBox.Name = "inputsGroupBox";
        this.inputsGroupBox.Size = new System.Drawing.Size(324, 51);
        this.inputsGroupBox.TabIndex = 5;
        this.inputsGroupBox.TabStop = false;
        this.inputsGroupBox.Text = "Inputs";
        // 
        // inputsLabel
        // 
        this.inputsLabel.AutoSize = true;
        this.inputsLabel.Location = new System.Drawing.Point(77, 32);
        this.inputsLabel.Name = "inputsLabel";
        this.inputsLabel.Size = new System.Drawing.Size(170, 13);
        this.inputsLabel.TabIndex = 3;
        this.inputsLabel.Text = "(only needs to be modified once on PC)";
        // 
        // FourthCheckBox
        // 
        this.FourthCheckBox.AutoSize = true;
        this.FourthCheckBox.Location = new System.Drawing.Point(6, 16);
        this.FourthCheckBox.Name = "FourthCheckBox";
        this.FourthCheckBox.Size = new System.Drawing.Size(234, 17);
        this.FourthCheckBox.TabIndex = 2;
        this.FourthCheckBox.Text = "Monitor the board to ensure it stays connected";
        this.FourthCheckBox.UseVisualStyleBackColor = true;
        // 
        // linesLabel
        // 
        this.linesLabel.AutoSize = true;
        this.linesLabel.Location = new System.Drawing.Point(10, 207);
        this.linesLabel.Name = "linesLabel";
        this.linesLabel.Size = new System.Drawing.Size(118, 13);
        this.linesLabel.TabIndex = 8;
        this.linesLabel.Text = "LEDs to monitor (1 per line)";
        // 
        // LinesTextBox
        // 
        this.LinesTextBox.AcceptsReturn = true;
        this.LinesTextBox.AcceptsTab = true;
        this.LinesTextBox.Location = new System.Drawing.Point(13, 223);
        this.LinesTextBox.Multiline = true;
        this.LinesTextBox.Name = "LinesTextBox";
        this.LinesTextBox.Size = new System.Drawing.Size(321, 200);
        this.LinesTextBox.TabIndex = 9;
        // 
        // FifthCheckBox
        // 
        this.FifthCheckBox.AutoSize = true;
        this.FifthCheckBox.Location = new System.Drawing.Point(231, 19);
        this.FifthCheckBox.Name = "FifthCheckBox";
        this.FifthCheckBox.Size = new System.Drawing.Size(97, 17);
        this.FifthCheckBox.TabIndex = 10;
        this.FifthCheckBox.Text = "Disable logging";
        this.FifthCheckBox.UseVisualStyleBackColor = true;
        // 
        // SixthCheckBox
        // 
        this.SixthCheckBox.AutoSize = true;
        this.SixthCheckBox.Location = new System.Drawing.Point(231, 31);
        this.SixthCheckBox.Name = "SixthCheckBox";
        this.SixthCheckBox.Size = new System.Drawing.Size(92, 17);
        this.SixthCheckBox.TabIndex = 11;
        this.SixthCheckBox.Text = "More logging";
        this.SixthCheckBox.UseVisualStyleBackColor = true;
        // 
        // SettingsForm2
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(350, 474);
        this.Controls.Add(this.SixthCheckBox);
        this.Controls.Add(this.FifthCheckBox);
        this.Controls.Add(this.LinesTextBox);
        this.Controls.Add(this.linesLabel);
        this.Controls.Add(this.inputsGroupBox);
        this.Controls.Add(this.outputsGroupBox);
        this.Controls.Add(this.initializationGroupBox);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.MinimizeBox = false;
        this.Name = "SettingsForm2";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Pololu Options";
        this.initializationGroupBox.ResumeLayout(false);
        this.initializationGroupBox.PerformLayout();
        this.outputsGroupBox.ResumeLayout(false);
        this.outputsGroupBox.PerformLayout();
        this.inputsGroupBox.ResumeLayout(false);
        this.inputsGroupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    internal System.Windows.Forms.CheckBox SecondCheckBox;
    internal System.Windows.Forms.CheckBox FirstCheckBox;
    private System.Windows.Forms.GroupBox initializationGroupBox;
    private System.Windows.Forms.Label initializationLabel;
    private System.Windows.Forms.GroupBox outputsGroupBox;
    private System.Windows.Forms.Label outputsLabel;
    internal System.Windows.Forms.CheckBox ThirdCheckBox;
    private System.Windows.Forms.GroupBox inputsGroupBox;
    private System.Windows.Forms.Label inputsLabel;
    internal System.Windows.Forms.CheckBox FourthCheckBox;
    private System.Windows.Forms.Label linesLabel;
    internal System.Windows.Forms.TextBox LinesTextBox;
    internal System.Windows.Forms.CheckBox FifthCheckBox;
    internal System.Windows.Forms.CheckBox SixthCheckBox;
}
