/*
 * Builds a fixed-size modal options dialog with two checkboxes and OK and Cancel buttons, all
 * placed in code at fixed pixel positions. The constructor creates the controls and then copies
 * its two flags into the checkboxes. A caller can show the dialog, see which button closed it, and
 * read the public checkbox fields for the user's choice. Every visible string and control name
 * comes from NetworkConverter.AttachTemplate.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenreVio
{
	public sealed class AssemblyOptions : Form
	{
		private IContainer components;

		private Button CancelButton;

		private Button OkButton;

		public CheckBox sendGaugeData;

		public CheckBox reverseRudderTrimGauge;

		/// <summary>
		/// DisableDisk must run before the two assignments because it creates the checkboxes; in
		/// the other order the fields are still null and setting Checked throws.
		/// </summary>
		public AssemblyOptions(bool parentVersion, bool propStoreLength)
		{
			DisableDisk();
			sendGaugeData.Checked = parentVersion;
			reverseRudderTrimGauge.Checked = propStoreLength;
		}

		protected override void Dispose(bool disposing)
		{
			// Only the component container is released here, and only on explicit disposal; the
			// child controls belong to the form's Controls collection, which the base Form
			// disposes.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void DisableDisk()
		{
			CancelButton = new Button();
			OkButton = new Button();
			sendGaugeData = new CheckBox();
			reverseRudderTrimGauge = new CheckBox();
			// Layout is suspended while sizes, positions and the control list change, so the form
			// lays out once at the end and not after every property set.
			SuspendLayout();
			// With DialogResult set on the buttons, a click closes a modal ShowDialog call and
			// returns Cancel or OK without any click handler.
			CancelButton.DialogResult = DialogResult.Cancel;
			CancelButton.Location = new System.Drawing.Point(218, 165);
			CancelButton.Name = NetworkConverter.AttachTemplate(46110);
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 3;
			CancelButton.Text = NetworkConverter.AttachTemplate(685);
			CancelButton.UseVisualStyleBackColor = true;
			OkButton.DialogResult = DialogResult.OK;
			OkButton.Location = new System.Drawing.Point(127, 165);
			OkButton.Name = NetworkConverter.AttachTemplate(46135);
			OkButton.Size = new System.Drawing.Size(75, 23);
			OkButton.TabIndex = 2;
			OkButton.Text = NetworkConverter.AttachTemplate(6957);
			OkButton.UseVisualStyleBackColor = true;
			sendGaugeData.AutoSize = true;
			sendGaugeData.Location = new System.Drawing.Point(12, 12);
			sendGaugeData.Name = NetworkConverter.AttachTemplate(37793);
			sendGaugeData.Size = new System.Drawing.Size(139, 21);
			sendGaugeData.TabIndex = 4;
			sendGaugeData.Text = NetworkConverter.AttachTemplate(46152);
			sendGaugeData.UseVisualStyleBackColor = true;
			reverseRudderTrimGauge.AutoSize = true;
			reverseRudderTrimGauge.Location = new System.Drawing.Point(12, 39);
			reverseRudderTrimGauge.Name = NetworkConverter.AttachTemplate(37820);
			reverseRudderTrimGauge.Size = new System.Drawing.Size(213, 21);
			reverseRudderTrimGauge.TabIndex = 5;
			reverseRudderTrimGauge.Text = NetworkConverter.AttachTemplate(46183);
			reverseRudderTrimGauge.UseVisualStyleBackColor = true;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(308, 201);
			// With no control box there is no title-bar close button, so the two buttons are the
			// normal way out of the dialog.
			ControlBox = false;
			base.Controls.Add(reverseRudderTrimGauge);
			base.Controls.Add(sendGaugeData);
			base.Controls.Add(CancelButton);
			base.Controls.Add(OkButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = NetworkConverter.AttachTemplate(46234);
			Text = NetworkConverter.AttachTemplate(46267);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
