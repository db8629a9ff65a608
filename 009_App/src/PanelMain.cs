/*
 * Hosts the main panel window: a Windows Forms form that is also a WCF duplex callback target,
 * with callbacks reentrant and marshalled through the UI synchronization context. Its constructor
 * loads the panel font data and saved settings, fills the layout submenu, restores the window
 * geometry, and then starts a timer, a polling thread and a panel thread before creating the
 * package updater. Settings are written back when the form closes. PanelView is the abstract
 * control that the form drives through reset, refresh, clear, layout and entity-value operations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = true)]
public partial class PanelForm : Form, IPanelCallback
{
	internal PanelSettings settings;

	private Thread pollingThread;

	private bool pollingStopped;

	public IPanels Panels;

	private bool powered;

	/// <summary>
	/// Assigned first in the constructor, so it refers to the most recently created form.
	/// </summary>
	internal static PanelForm Instance;

	internal PanelView View;

	internal FontFamily PanelFontFamily;

	private Dictionary<GlobalEntityId, int> entityValues = new Dictionary<GlobalEntityId, int>();

	internal bool needsRefresh = true;

	internal Dictionary<GlobalEntityEnum, string[]> LcdTexts = new Dictionary<GlobalEntityEnum, string[]>();

	private PackageUpdater updater;

	internal PrivateFontCollection Fonts = new PrivateFontCollection();

	private string[] layoutNames = new string[6] { "Forward overhead", "Aft overhead", "Forward/Aft overhead", "Upper MIP", "Pedestal", "Lower MIP" };

	private IContainer components;

	private ContextMenuStrip contextMenu;

	private ToolStripMenuItem toolStripMenuItem1;

	private ToolStripMenuItem toolStripMenuItem2;

	private ToolStripMenuItem toolStripMenuItem3;

	private ToolStripMenuItem toolStripMenuItem4;

	private ToolStripSeparator menuSeparator;

	private System.Windows.Forms.Timer refreshTimer;

	private ToolStripMenuItem alwaysOnTopMenuItem;

	private ToolStripMenuItem layoutMenuItem;

	private ToolStripMenuItem toolStripMenuItem5;

	public PanelForm()
	{
		Instance = this;
		InitializeComponent();
		LoadFontData(FontResources.PanelFont);
		// Reads the first family of the private collection, so LoadFontData must have added at
		// least one font by this point.
		PanelFontFamily = Fonts.Families[0];
		settings = PanelSettings.Load();
		foreach (string name in layoutNames)
		{
			layoutMenuItem.DropDownItems.Add(name).Click += OnLayoutItemClick;
		}
		// Point.IsEmpty is true only at (0,0), so a form saved at the top-left corner keeps the
		// default start position and size.
		if (!settings.Location.IsEmpty)
		{
			// Manual start position is required for the assigned Location to take effect when the
			// form is shown.
			StartPosition = FormStartPosition.Manual;
			Location = settings.Location;
			Width = settings.Width;
			Height = settings.Height;
		}
		SetTitle(settings.Layout);
		alwaysOnTopMenuItem.Checked = settings.AlwaysOnTop;
		BindMenu();
		StartTimer();
		pollingThread = new Thread(PollLoop);
		// Background threads do not keep the process alive after Application.Exit.
		pollingThread.IsBackground = true;
		pollingThread.Start();
		new Thread(RunPanel)
		{
			IsBackground = true
		}.Start();
		updater = new PackageUpdater(PackageEnum.BrasaTor, settings.UpdateSource, settings.UpdateChannel, ProtocolData.version);
		new Bootstrapper().Run();
	}

	private void OnQuitClick(object sender, EventArgs e)
	{
		Application.Exit();
	}

	private void OnResetClick(object sender, EventArgs e)
	{
		View.ResetView();
	}

	private void OnRefreshClick(object sender, EventArgs e)
	{
		View.RefreshView();
	}

	private void PanelForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		settings.Save();
	}
}

internal abstract class PanelView : UserControl
{
	public static Bitmap OnImage;

	public static Bitmap OffImage;

	public virtual float ScaleFactor
	{
		get
		{
			return 1f;
		}
	}

	public PanelView()
	{
	}

	internal abstract void ResetView();

	internal abstract void RefreshView();

	internal abstract void ClearView();

	internal abstract void SetActive(bool active);

	internal abstract void ApplyLayout();

	internal abstract void RefreshEntity(GlobalEntityEnum entity);

	internal abstract void RefreshLayout();

	public abstract void SetEntityValue(GlobalEntityEnum entity, int value);
}
