using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ReleaseNotesForm : Form {
    private string _Text;
    private IContainer components;
    private RichTextBox SelectedTextBox;
    private Button OKButton;

    public string Title {
      get { return _Text; }
      set { _Text = value; }
      }

    public ReleaseNotesForm() : base() {
      InitializeComponent();
      }

    private void ReleaseNotesForm_Load(object sender, EventArgs e) {
      // The text box is filled only on Load, so Title must be set before the form is shown.
      SelectedTextBox.Text = Title;
      }

    /// <summary>
    /// With no control box, this button (or Enter, through AcceptButton) is the only way to close
    /// the dialog.
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e) {
      Close();
      }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
        }

      base.Dispose(disposing);
      }

    private void InitializeComponent() {
      OKButton = new Button();
      SelectedTextBox = new RichTextBox();
      SuspendLayout();

      OKButton.DialogResult = DialogResult.OK;
      OKButton.Location = new Point(412, 347);
      OKButton.Name = "OKButton";
      OKButton.Size = new Size(100, 26);
      OKButton.TabIndex = 2;
      OKButton.Text = "Close";
      OKButton.UseVisualStyleBackColor = true;
      OKButton.Click += OKButton_Click;

      SelectedTextBox.BackColor = SystemColors.Window;
      SelectedTextBox.Location = new Point(0, 8);
      SelectedTextBox.Name = "SelectedTextBox";
      SelectedTextBox.ReadOnly = true;
      SelectedTextBox.Size = new Size(512, 333);
      SelectedTextBox.TabIndex = 3;
      SelectedTextBox.Text = "";

      AcceptButton = OKButton;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.None;
      ClientSize = new Size(520, 380);
      ControlBox = false;
      Controls.Add(SelectedTextBox);
      Controls.Add(OKButton);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Name = "MainWindow";
      ShowInTaskbar = false;
      Text = "Details";
      TopMost = true;
      Load += ReleaseNotesForm_Load;
      ResumeLayout(false);
      }
    }
