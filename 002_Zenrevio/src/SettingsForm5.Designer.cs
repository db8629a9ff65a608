partial class SettingsForm5
{
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.OptionOne = new System.Windows.Forms.CheckBox();
        this.OptionTwo = new System.Windows.Forms.CheckBox();
        this.OptionThree = new System.Windows.Forms.CheckBox();
        this.requestStackButton = new System.Windows.Forms.Button();
        this.actualStackButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // CleanStackButton
        this.OptionOne.AutoSize = true;
        this.OptionOne.Enabled = false;
        this.OptionOne.Location = new System.Drawing.Point(89, 28);
        this.OptionOne.Name = "CleanStackButton";
        this.OptionOne.Size = new System.Drawing.Size(110, 34);
        this.OptionOne.TabIndex = 0;
        this.OptionOne.Text = "Clean Stack";
        this.OptionOne.UseVisualStyleBackColor = true;
        // DirtyStackButton
        this.OptionTwo.AutoSize = true;
        this.OptionTwo.Enabled = false;
        this.OptionTwo.Location = new System.Drawing.Point(89, 95);
        this.OptionTwo.Name = "DirtyStackButton";
        this.OptionTwo.Size = new System.Drawing.Size(121, 34);
        this.OptionTwo.TabIndex = 4;
        this.OptionTwo.Text = "Dirty Stack";
        this.OptionTwo.UseVisualStyleBackColor = true;
        // HotStackButton
        this.OptionThree.AutoSize = true;
        this.OptionThree.Enabled = false;
        this.OptionThree.Location = new System.Drawing.Point(89, 161);
        this.OptionThree.Name = "HotStackButton";
        this.OptionThree.Size = new System.Drawing.Size(110, 34);
        this.OptionThree.TabIndex = 5;
        this.OptionThree.Text = "Hot Stack";
        this.OptionThree.UseVisualStyleBackColor = true;
        // ReqStackButton
        this.requestStackButton.Location = new System.Drawing.Point(89, 201);
        this.requestStackButton.Name = "ReqStackButton";
        this.requestStackButton.Size = new System.Drawing.Size(110, 34);
        this.requestStackButton.TabIndex = 2;
        this.requestStackButton.Text = "Req Stack";
        this.requestStackButton.UseVisualStyleBackColor = true;
        // ActualStackButton
        this.actualStackButton.Location = new System.Drawing.Point(89, 61);
        this.actualStackButton.Name = "ActualStackButton";
        this.actualStackButton.Size = new System.Drawing.Size(110, 34);
        this.actualStackButton.TabIndex = 1;
        this.actualStackButton.Text = "Actual Stack";
        this.actualStackButton.UseVisualStyleBackColor = true;
        // StackViewer
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(284, 259);
        this.Controls.Add(this.actualStackButton);
        this.Controls.Add(this.OptionThree);
        this.Controls.Add(this.requestStackButton);
        this.Controls.Add(this.OptionTwo);
        this.Controls.Add(this.OptionOne);
        this.Name = "StackViewer";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.Text = "Stack Viewer";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button requestStackButton;
    private System.Windows.Forms.Button actualStackButton;
    public System.Windows.Forms.CheckBox OptionOne;
    public System.Windows.Forms.CheckBox OptionTwo;
    public System.Windows.Forms.CheckBox OptionThree;
}
