/*
 * A fixed-size dialog whose 0–100 track bar writes every change straight into
 * SelectionScope.activeMessage, so a new value applies while the dialog is still open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenreVio {
	public sealed class DockingPaneManager : Form
	{
		private System.ComponentModel.IContainer components;
		private Button CancelButton;
		private Button OKButton;
		private Label brightness;
		internal TrackBar trackBar1;

		public DockingPaneManager(int initialBrightness)
		{
			this.InitializeComponent();
			// TrackBar throws for a value outside 0–100, and any value other than 0 raises
			// ValueChanged here.
			this.trackBar1.Value = initialBrightness;
		}

		private void trackBar1_ValueChanged(Object sender, EventArgs e) {
			SelectionScope.activeMessage = this.trackBar1.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.CancelButton = new Button();
			this.OKButton = new Button();
			this.trackBar1 = new TrackBar();
			this.brightness = new Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.CancelButton.DialogResult = DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(347, 117);
			this.CancelButton.Name = NetworkConverter.AttachTemplate(46110);
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 9;
			this.CancelButton.Text = NetworkConverter.AttachTemplate(685);
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.OKButton.DialogResult = DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(266, 117);
			this.OKButton.Name = NetworkConverter.AttachTemplate(46975);
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 8;
			this.OKButton.Text = NetworkConverter.AttachTemplate(6957);
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(12, 39);
			this.trackBar1.Maximum = 100;
			this.trackBar1.Name = NetworkConverter.AttachTemplate(46992);
			this.trackBar1.Size = new System.Drawing.Size(402, 45);
			this.trackBar1.TabIndex = 10;
			this.trackBar1.ValueChanged += new EventHandler(this.trackBar1_ValueChanged);
			// 
			// brightness
			// 
			this.brightness.AutoSize = true;
			this.brightness.Location = new System.Drawing.Point(21, 23);
			this.brightness.Name = NetworkConverter.AttachTemplate(46497);
			this.brightness.Size = new System.Drawing.Size(99, 13);
			this.brightness.TabIndex = 11;
			this.brightness.Text = NetworkConverter.AttachTemplate(47011);
			// 
			// DockingPaneManager
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.CancelButton;
			this.ClientSize = new System.Drawing.Size(426, 152);
			this.Controls.Add(this.brightness);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = NetworkConverter.AttachTemplate(47052);
			this.Text = NetworkConverter.AttachTemplate(47077);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
