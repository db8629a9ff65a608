/*
 * A dialog that copies the host, auto-connect, refresh and timeout values and the display toggles
 * from an AppSettings into its text boxes and check boxes, then applies layout and refreshes
 * control state. Option changes route through OnOptionChanged, which reruns UpdateControls. Many
 * of the input controls are public or internal, so code outside the form can read the user's
 * choices. A link label hands a fixed download address to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal partial class SettingsForm : Form
{
	private Button OkButton;

	private Button CancelDialogButton;

	private Label HostLabel;

	internal TextBox HostTextBox;

	private GroupBox ConnectionGroupBox;

	public CheckBox AutoConnectCheckBox;

	private GroupBox TimingGroupBox;

	private Label RefreshLabel;

	private Label TimeoutLabel;

	public TextBox RefreshTextBox;

	public TextBox TimeoutTextBox;

	public CheckBox ShowOverlayCheckBox;

	public CheckBox ShowGridCheckBox;

	private GroupBox DisplayGroupBox;

	private GroupBox WeatherGroupBox;

	public CheckBox ShowCloudsCheckBox;

	public CheckBox ShowRainCheckBox;

	public CheckBox ShowWindCheckBox;

	public CheckBox ShowTerrainCheckBox;

	internal CheckBox ShowTextCheckBox;

	private GroupBox TextGroupBox;

	internal CheckBox ShowAirportsCheckBox;

	private GroupBox MapGroupBox;

	public CheckBox ShowAxesCheckBox;

	public CheckBox ShowCoastlinesCheckBox;

	public CheckBox ShowCitiesCheckBox;

	private LinkLabel DownloadLinkLabel;

	private Label DownloadLabel;

	public CheckBox ShowHeatmapCheckBox;

	public CheckBox ShowLabelsCheckBox;

	public CheckBox ShowMarkersCheckBox;

	/// <summary>
	/// InitializeComponent must run first because it creates the controls assigned below. Numbers
	/// are shown as text, so a RefreshSeconds of 10 appears as "10". Port, ShowTooltips and the
	/// window position are not put into any control.
	/// </summary>
	public SettingsForm(AppSettings settings)
	{
		InitializeComponent();
		HostTextBox.Text = settings.Host;
		AutoConnectCheckBox.Checked = settings.AutoConnect;
		RefreshTextBox.Text = settings.RefreshSeconds.ToString();
		TimeoutTextBox.Text = settings.TimeoutSeconds.ToString();
		ShowOverlayCheckBox.Checked = settings.ShowOverlay;
		ShowGridCheckBox.Checked = settings.ShowGrid;
		ShowCloudsCheckBox.Checked = settings.ShowClouds;
		ShowRainCheckBox.Checked = settings.ShowRain;
		ShowWindCheckBox.Checked = settings.ShowWind;
		ShowTerrainCheckBox.Checked = settings.ShowTerrain;
		ShowTextCheckBox.Checked = settings.ShowText;
		ShowCoastlinesCheckBox.Checked = settings.ShowCoastlines;
		ShowAxesCheckBox.Checked = settings.ShowAxes;
		ShowCitiesCheckBox.Checked = settings.ShowCities;
		ShowLabelsCheckBox.Checked = settings.ShowLabels;
		ShowHeatmapCheckBox.Checked = settings.ShowHeatmap;
		ShowAirportsCheckBox.Checked = settings.ShowAirports;
		ShowMarkersCheckBox.Checked = settings.ShowMarkers;
		// Runs after all values are loaded, so layout and dependent control state reflect the
		// loaded settings rather than the designer defaults.
		ApplyLayout();
		UpdateControls();
	}

	/// <summary>
	/// Shared handler for option changes; every wired control that changes re-evaluates the
	/// dependent control state.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnOptionChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	/// <summary>
	/// Ignores the clicked link's own data and always starts the same fixed download address.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DownloadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("http://www.microsoft.com/downloads/details.aspx?familyid=fc456c44-3bf8-483e-9d49-9e45c02b8a41&displaylang=en-us");
	}
}
