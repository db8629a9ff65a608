using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the controls the code-behind names, in six groups (connection, timing, display,
// weather, text, map) with the download link and OK/Cancel; every option box calls OnOptionChanged. ApplyLayout
// places the groups in two columns and sizes the dialog to them; UpdateControls enables the options that depend
// on another one (the timing fields on auto-connect, the weather layers on the overlay, the labels and markers
// on the text).
internal partial class SettingsForm
{
	private System.ComponentModel.IContainer components;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.HostLabel = new Label { Text = "Host", Location = new Point(10, 22), AutoSize = true };
		this.HostTextBox = new TextBox { Location = new Point(80, 19), Size = new Size(150, 20) };
		this.AutoConnectCheckBox = new CheckBox { Text = "Connect automatically", Location = new Point(10, 45), AutoSize = true };
		this.ConnectionGroupBox = new GroupBox { Text = "Connection", Size = new Size(250, 75) };
		this.ConnectionGroupBox.Controls.AddRange(new Control[] { this.HostLabel, this.HostTextBox, this.AutoConnectCheckBox });
		this.RefreshLabel = new Label { Text = "Refresh (s)", Location = new Point(10, 22), AutoSize = true };
		this.RefreshTextBox = new TextBox { Location = new Point(120, 19), Size = new Size(60, 20) };
		this.TimeoutLabel = new Label { Text = "Timeout (s)", Location = new Point(10, 48), AutoSize = true };
		this.TimeoutTextBox = new TextBox { Location = new Point(120, 45), Size = new Size(60, 20) };
		this.TimingGroupBox = new GroupBox { Text = "Timing", Size = new Size(250, 75) };
		this.TimingGroupBox.Controls.AddRange(new Control[] { this.RefreshLabel, this.RefreshTextBox, this.TimeoutLabel, this.TimeoutTextBox });
		this.ShowOverlayCheckBox = new CheckBox { Text = "Overlay", Location = new Point(10, 20), AutoSize = true };
		this.ShowGridCheckBox = new CheckBox { Text = "Grid", Location = new Point(10, 43), AutoSize = true };
		this.ShowAxesCheckBox = new CheckBox { Text = "Axes", Location = new Point(10, 66), AutoSize = true };
		this.DisplayGroupBox = new GroupBox { Text = "Display", Size = new Size(250, 95) };
		this.DisplayGroupBox.Controls.AddRange(new Control[] { this.ShowOverlayCheckBox, this.ShowGridCheckBox, this.ShowAxesCheckBox });
		this.ShowCloudsCheckBox = new CheckBox { Text = "Clouds", Location = new Point(10, 20), AutoSize = true };
		this.ShowRainCheckBox = new CheckBox { Text = "Rain", Location = new Point(10, 43), AutoSize = true };
		this.ShowWindCheckBox = new CheckBox { Text = "Wind", Location = new Point(10, 66), AutoSize = true };
		this.ShowHeatmapCheckBox = new CheckBox { Text = "Heat map", Location = new Point(10, 89), AutoSize = true };
		this.WeatherGroupBox = new GroupBox { Text = "Weather", Size = new Size(250, 118) };
		this.WeatherGroupBox.Controls.AddRange(new Control[] { this.ShowCloudsCheckBox, this.ShowRainCheckBox, this.ShowWindCheckBox, this.ShowHeatmapCheckBox });
		this.ShowTextCheckBox = new CheckBox { Text = "Text", Location = new Point(10, 20), AutoSize = true };
		this.ShowLabelsCheckBox = new CheckBox { Text = "Labels", Location = new Point(10, 43), AutoSize = true };
		this.ShowMarkersCheckBox = new CheckBox { Text = "Markers", Location = new Point(10, 66), AutoSize = true };
		this.TextGroupBox = new GroupBox { Text = "Text", Size = new Size(250, 95) };
		this.TextGroupBox.Controls.AddRange(new Control[] { this.ShowTextCheckBox, this.ShowLabelsCheckBox, this.ShowMarkersCheckBox });
		this.ShowTerrainCheckBox = new CheckBox { Text = "Terrain", Location = new Point(10, 20), AutoSize = true };
		this.ShowCoastlinesCheckBox = new CheckBox { Text = "Coastlines", Location = new Point(10, 43), AutoSize = true };
		this.ShowCitiesCheckBox = new CheckBox { Text = "Cities", Location = new Point(10, 66), AutoSize = true };
		this.ShowAirportsCheckBox = new CheckBox { Text = "Airports", Location = new Point(10, 89), AutoSize = true };
		this.DownloadLabel = new Label { Text = "Download", Location = new Point(10, 115), AutoSize = true };
		this.DownloadLinkLabel = new LinkLabel { Text = "Link", Location = new Point(10, 133), AutoSize = true };
		this.DownloadLinkLabel.LinkClicked += this.DownloadLinkLabel_LinkClicked;
		this.MapGroupBox = new GroupBox { Text = "Map", Size = new Size(250, 160) };
		this.MapGroupBox.Controls.AddRange(new Control[] { this.ShowTerrainCheckBox, this.ShowCoastlinesCheckBox, this.ShowCitiesCheckBox, this.ShowAirportsCheckBox, this.DownloadLabel, this.DownloadLinkLabel });
		foreach (CheckBox box in new CheckBox[] { this.AutoConnectCheckBox, this.ShowOverlayCheckBox, this.ShowGridCheckBox, this.ShowAxesCheckBox, this.ShowCloudsCheckBox, this.ShowRainCheckBox, this.ShowWindCheckBox, this.ShowHeatmapCheckBox, this.ShowTextCheckBox, this.ShowLabelsCheckBox, this.ShowMarkersCheckBox, this.ShowTerrainCheckBox, this.ShowCoastlinesCheckBox, this.ShowCitiesCheckBox, this.ShowAirportsCheckBox })
			box.CheckedChanged += this.OnOptionChanged;
		this.OkButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 23) };
		this.CancelDialogButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23) };
		this.Controls.AddRange(new Control[] { this.ConnectionGroupBox, this.TimingGroupBox, this.DisplayGroupBox, this.WeatherGroupBox, this.TextGroupBox, this.MapGroupBox, this.OkButton, this.CancelDialogButton });
		this.AcceptButton = this.OkButton;
		this.CancelButton = this.CancelDialogButton;
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Text = "Settings";
	}

	private void ApplyLayout()
	{
		int left = 12, right = 274, y1 = 12, y2 = 12;
		foreach (GroupBox group in new GroupBox[] { this.ConnectionGroupBox, this.TimingGroupBox, this.DisplayGroupBox })
		{
			group.Location = new Point(left, y1);
			y1 += group.Height + 6;
		}
		foreach (GroupBox group in new GroupBox[] { this.WeatherGroupBox, this.TextGroupBox, this.MapGroupBox })
		{
			group.Location = new Point(right, y2);
			y2 += group.Height + 6;
		}
		int bottom = System.Math.Max(y1, y2);
		this.OkButton.Location = new Point(368, bottom);
		this.CancelDialogButton.Location = new Point(449, bottom);
		this.ClientSize = new Size(536, bottom + 35);
	}

	private void UpdateControls()
	{
		this.RefreshTextBox.Enabled = this.TimeoutTextBox.Enabled = this.AutoConnectCheckBox.Checked;
		foreach (Control box in this.WeatherGroupBox.Controls)
			box.Enabled = this.ShowOverlayCheckBox.Checked;
		this.ShowLabelsCheckBox.Enabled = this.ShowMarkersCheckBox.Enabled = this.ShowTextCheckBox.Checked;
	}
}
