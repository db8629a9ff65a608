using System;
using System.Collections.Generic;
using System.Drawing;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using BrasaTor;
using ObdeTro;
using _S8p927XkgK16NjztRF2RF6ANIY;

public partial class PanelForm
{
    /// <summary>
    /// The families of the panel font, read by the elements that draw digits and labels.
    /// </summary>
    internal static class FontFamilies
    {
        internal static FontFamily SmallFont;
        internal static FontFamily Display;
        internal static FontFamily DisplayFont;
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        contextMenu = new ContextMenuStrip(components);
        layoutMenuItem = new ToolStripMenuItem("Layout");
        alwaysOnTopMenuItem = new ToolStripMenuItem("Always on top");
        toolStripMenuItem1 = new ToolStripMenuItem("Reset size");
        toolStripMenuItem2 = new ToolStripMenuItem("Refresh");
        menuSeparator = new ToolStripSeparator();
        toolStripMenuItem3 = new ToolStripMenuItem("Quit");
        toolStripMenuItem4 = new ToolStripMenuItem("Show frame");
        toolStripMenuItem5 = new ToolStripMenuItem("Settings file");
        refreshTimer = new System.Windows.Forms.Timer(components);
        contextMenu.Items.AddRange(new ToolStripItem[] { layoutMenuItem, alwaysOnTopMenuItem, toolStripMenuItem4, toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem5, menuSeparator, toolStripMenuItem3 });
        refreshTimer.Interval = 100;
        BackColor = Color.Black;
        ClientSize = new Size(960, 908);
        ContextMenuStrip = contextMenu;
        Name = "PanelForm";
        Text = "ZenreVio Panel";
    }

    /// <summary>
    /// Adds the panel font and gives its family to the elements.
    /// </summary>
    private void LoadFontData(byte[] fontData)
    {
        IntPtr memory = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(fontData.Length);
        System.Runtime.InteropServices.Marshal.Copy(fontData, 0, memory, fontData.Length);
        Fonts.AddMemoryFont(memory, fontData.Length);
        FontFamilies.SmallFont = FontFamilies.Display = FontFamilies.DisplayFont = Fonts.Families[0];
    }

    /// <summary>
    /// Shows the layout's panel and names it in the title.
    /// </summary>
    private void SetTitle(int layout)
    {
        Text = "ZenreVio Panel - " + layoutNames[layout];
        for (int i = 0; i < layoutMenuItem.DropDownItems.Count; i++)
        {
            ((ToolStripMenuItem)layoutMenuItem.DropDownItems[i]).Checked = i == layout;
        }
        if (View != null)
        {
            Controls.Remove(View);
            View.Dispose();
        }
        View = CreateView(layout);
        View.Dock = DockStyle.Fill;
        View.ContextMenuStrip = contextMenu;
        Controls.Add(View);
        View.SetActive(powered || Panels == null);
        foreach (KeyValuePair<GlobalEntityId, int> pair in entityValues)
        {
            View.SetEntityValue((GlobalEntityEnum)pair.Key.id, pair.Value);
        }
    }

    internal static PanelView CreateView(int layout)
    {
        switch (layout)
        {
            case 0: return new OverheadPage();
            case 1: return new OverheadPanelView();
            case 2: return new CockpitPanelForm();
            case 3: return new MipStatusPanel();
            case 4: return new RadioPedestalPanel();
            default: return new MipBrightnessPanel();
        }
    }

    private void OnLayoutItemClick(object sender, EventArgs e)
    {
        settings.Layout = layoutMenuItem.DropDownItems.IndexOf((ToolStripItem)sender);
        SetTitle(settings.Layout);
    }

    private void BindMenu()
    {
        toolStripMenuItem1.Click += OnResetClick;
        toolStripMenuItem2.Click += OnRefreshClick;
        toolStripMenuItem3.Click += OnQuitClick;
        toolStripMenuItem4.Checked = settings.ShowFrame;
        toolStripMenuItem4.Click += OnShowFrameClick;
        toolStripMenuItem5.Click += OnSettingsFileClick;
        alwaysOnTopMenuItem.Click += OnAlwaysOnTopClick;
        TopMost = settings.AlwaysOnTop;
        FormBorderStyle = settings.ShowFrame ? FormBorderStyle.Sizable : FormBorderStyle.None;
        FormClosing += PanelForm_FormClosing;
        FormClosed += delegate { pollingStopped = true; };
        Move += OnMoveOrResize;
        Resize += OnMoveOrResize;
    }

    private void OnAlwaysOnTopClick(object sender, EventArgs e)
    {
        settings.AlwaysOnTop = alwaysOnTopMenuItem.Checked = !alwaysOnTopMenuItem.Checked;
        TopMost = settings.AlwaysOnTop;
    }

    private void OnShowFrameClick(object sender, EventArgs e)
    {
        settings.ShowFrame = toolStripMenuItem4.Checked = !toolStripMenuItem4.Checked;
        FormBorderStyle = settings.ShowFrame ? FormBorderStyle.Sizable : FormBorderStyle.None;
    }

    private void OnSettingsFileClick(object sender, EventArgs e)
    {
        MessageBox.Show(this, PanelSettings.FileName + "\nServer: " + settings.ServerAddress + ":" + settings.ServerPort, Text);
    }

    private void OnMoveOrResize(object sender, EventArgs e)
    {
        if (WindowState == FormWindowState.Normal)
        {
            settings.Location = Location;
            settings.Width = Width;
            settings.Height = Height;
        }
    }

    /// <summary>
    /// Redraws what the server changed since the last tick.
    /// </summary>
    private void StartTimer()
    {
        refreshTimer.Tick += delegate
        {
            if (View != null && changedEntities.Count > 0)
            {
                lock (changedEntities)
                {
                    foreach (KeyValuePair<GlobalEntityEnum, int> pair in changedEntities)
                    {
                        View.SetEntityValue(pair.Key, pair.Value);
                    }
                    changedEntities.Clear();
                }
            }
        };
        refreshTimer.Start();
    }

    private Dictionary<GlobalEntityEnum, int> changedEntities = new Dictionary<GlobalEntityEnum, int>();

    private void Remember(GlobalEntityId id, int value)
    {
        lock (changedEntities)
        {
            entityValues[id] = value;
            changedEntities[(GlobalEntityEnum)id.id] = value;
        }
    }

    /// <summary>
    /// Tells the server, once a second, that this client is alive, and fetches the whole state
    /// again when a refresh was asked for.
    /// </summary>
    private void PollLoop()
    {
        while (!pollingStopped)
        {
            IPanels panels = Panels;
            if (panels != null)
            {
                try
                {
                    panels.guard();
                    if (needsRefresh)
                    {
                        needsRefresh = false;
                        LoadState(panels);
                    }
                }
                catch
                {
                    Panels = null;
                }
            }
            Thread.Sleep(1000);
        }
    }

    private void LoadState(IPanels panels)
    {
        foreach (KeyValuePair<GlobalEntityId, int> pair in panels.getInitialState())
        {
            Remember(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// Keeps the link to the server's panel service at the address of the settings, opening it
    /// again a second after it fails.
    /// </summary>
    private void RunPanel()
    {
        while (!pollingStopped)
        {
            if (Panels == null)
            {
                Connect();
            }
            Thread.Sleep(1000);
        }
    }

    internal bool Connect()
    {
        NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
        binding.MaxReceivedMessageSize = 512000;
        binding.ReceiveTimeout = TimeSpan.MaxValue;
        binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
        binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
        DuplexChannelFactory<IPanels> factory = new DuplexChannelFactory<IPanels>(this, binding, new EndpointAddress("net.tcp://" + settings.ServerAddress + ":" + settings.ServerPort + "/Panels"));
        IPanels panels = null;
        try
        {
            panels = factory.CreateChannel();
            if (!panels.subscribe(true))
            {
                ((ICommunicationObject)panels).Abort();
                return false;
            }
            ((ICommunicationObject)panels).Faulted += delegate { Panels = null; };
            needsRefresh = false;
            LoadState(panels);
            Panels = panels;
            return true;
        }
        catch
        {
            factory.Abort();
            return false;
        }
    }

    /// <summary>
    /// Sends a value the user set on the panel.
    /// </summary>
    internal void SendValue(GlobalEntityEnum entity, int value)
    {
        IPanels panels = Panels;
        if (panels == null)
        {
            return;
        }
        try
        {
            panels.updateState(new GlobalEntityId((int)entity), value, "BrasaTor", false);
        }
        catch
        {
            Panels = null;
        }
    }

    public void pushUpdate(panelUpdate update)
    {
        Remember(update.entity, update.state);
    }

    public void pushLCD(GlobalEntityId entity, string[] lcdContent)
    {
        lock (changedEntities)
        {
            LcdTexts[(GlobalEntityEnum)entity.id] = lcdContent;
        }
        BeginInvoke((MethodInvoker)delegate { View.RefreshEntity((GlobalEntityEnum)entity.id); });
    }

    public void setPower(bool power)
    {
        powered = power;
        needsRefresh = power;
        BeginInvoke((MethodInvoker)delegate { View.SetActive(power); });
    }

    public void shutdown()
    {
        pollingStopped = true;
        BeginInvoke((MethodInvoker)Close);
    }
}
