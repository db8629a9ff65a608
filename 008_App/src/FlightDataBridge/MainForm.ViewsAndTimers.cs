using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FlightDataBridge
{
	/// <summary>The other half of MainForm: the menus, the views and pages, the panels and the timer handlers.</summary>
	public partial class MainForm
	{
		private const int WM_MOUSEWHEEL = 0x20A;

		private void InitializeComponent()
		{
			components = new Container();
			contextMenu = new ContextMenuStrip(components);
			menuItem1 = new ToolStripMenuItem("View 1", null, OnViewOneClick);
			menuItem2 = new ToolStripMenuItem("View 2", null, OnViewTwoClick);
			menuItem3 = new ToolStripMenuItem("View 3", null, OnViewThreeClick);
			menuItem4 = new ToolStripMenuItem("View 4", null, OnViewFourClick);
			menuSeparator = new ToolStripSeparator();
			menuItem5 = new ToolStripMenuItem("Page 1", null, OnFirstPageClick);
			menuItem6 = new ToolStripMenuItem("Page 2", null, OnSecondPageClick);
			contextMenu.Items.AddRange(new ToolStripItem[] { menuItem1, menuItem2, menuItem3, menuItem4, menuSeparator, menuItem5, menuItem6 });
			ContextMenuStrip = contextMenu;
			ClientSize = new Size(540, 300);
			Text = "SolriRia";
		}

		/// <summary>The options menu: the two panels (quadrant axes, control-loading axes).</summary>
		private void InitializeMenus()
		{
			optionsMenuItem = new ToolStripMenuItem("Options");
			optionsMenuItem.DropDownItems.Add("Throttle quadrant", null, (s, e) => ShowPanel(0));
			optionsMenuItem.DropDownItems.Add("Control loading", null, (s, e) => ShowPanel(1));
			contextMenu.Items.Add(optionsMenuItem);
		}

		/// <summary>Builds the views over the panel callback: the EFIS panels of both sides and the MCP view.</summary>
		private void ResetDisplay()
		{
			instrumentPanels = new InstrumentPanel[] { new InstrumentPanel(Bridge.fcuPanel, 0), new InstrumentPanel(Bridge.fcuPanel, 1) };
			mapView = new MapView(Bridge, UseCompactMode);
		}

		/// <summary>Views 0 to 3: the MCP alone, captain EFIS and MCP, MCP and first officer EFIS, all three.</summary>
		private void SetView(int view)
		{
			Settings.Height = view;
			Control[][] views =
			{
				new Control[] { mapView },
				new Control[] { instrumentPanels[0], mapView },
				new Control[] { mapView, instrumentPanels[1] },
				new Control[] { instrumentPanels[0], mapView, instrumentPanels[1] },
			};
			ShowControls(views[view]);
			ToolStripMenuItem[] items = { menuItem1, menuItem2, menuItem3, menuItem4 };
			for (int i = 0; i < items.Length; i++)
				items[i].Checked = i == view;
		}

		/// <summary>Pages 0 and 1: the EFIS panel of one side alone.</summary>
		private void SetPage(int page)
		{
			ShowControls(new Control[] { instrumentPanels[page] });
			menuItem5.Checked = page == 0;
			menuItem6.Checked = page == 1;
		}

		private void ShowControls(Control[] shown)
		{
			SuspendLayout();
			Controls.Clear();
			foreach (Control control in shown.Reverse())
			{
				control.Dock = DockStyle.Left;
				control.Width = 540;
				Controls.Add(control);
			}
			ResumeLayout();
		}

		/// <summary>Sizes the window to the view when config.xml holds no window bounds.</summary>
		private void LoadLayout()
		{
			if (!Settings.ClipBounds.HasValue)
				ClientSize = new Size(Controls.Cast<Control>().Sum(c => c.Width), 300);
		}

		/// <summary>Called from any thread: the next frame tick redraws.</summary>
		private void RefreshWindows()
		{
			pendingRefresh = true;
		}

		/// <summary>Panel 0 shows the throttle quadrant axes, panel 1 the control-loading axes, one gauge each.</summary>
		private void ShowPanel(int index)
		{
			if (panelForms[index] == null || panelForms[index].IsDisposed)
			{
				FlightInstrument[] axes = index == 0
					? new[] { Settings.FlapsLever, Settings.Throttle1, Settings.Throttle2, Settings.Spoiler, Settings.Reverser1, Settings.Reverser2, Settings.TrimIndicator }
					: new[] { Settings.CLPitch, Settings.CLRoll, Settings.CLRudder };
				Form form = new Form { Text = index == 0 ? "Throttle quadrant" : "Control loading", Owner = this, ClientSize = new Size(300, axes.Length * 30) };
				foreach (FlightInstrument axis in axes.Reverse())
					form.Controls.Add(new GaugeControl(axis) { Dock = DockStyle.Top });
				panelForms[index] = form;
			}
			panelForms[index].Show();
		}

		/// <summary>Attaches and starts the hardware links.</summary>
		private void StartUpdates()
		{
			foreach (IToggleControl control in toggleControls)
			{
				control.Attach(Bridge, flightDataClient);
				control.Start();
			}
		}

		private void OnFrameTimerTick(object sender, EventArgs e)
		{
			viewState?.ProcessFrame(Settings);
		}

		private void OnSlowTimerTick(object sender, EventArgs e)
		{
			if (!pendingRefresh)
				return;
			pendingRefresh = false;
			Text = flightDataClient.IsConnected ? "SolriRia" : "SolriRia - not connected";
			foreach (Control control in Controls)
				control.Invalidate();
			foreach (Form form in panelForms.Where(f => f != null && !f.IsDisposed))
				form.Invalidate(true);
		}

		private void OnThrottle1Changed(int value)
		{
			RefreshWindows();
		}

		private void OnThrottle2Changed(int value)
		{
			RefreshWindows();
		}

		/// <summary>Sends the mouse wheel to the window under the cursor instead of the focused one.</summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_MOUSEWHEEL)
				return false;
			IntPtr target = WindowFromPoint(Cursor.Position);
			if (target == IntPtr.Zero || target == m.HWnd || Control.FromHandle(target) == null)
				return false;
			SendMessage(target, m.Msg, m.WParam, m.LParam);
			return true;
		}
	}
}
