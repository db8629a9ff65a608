using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using ObdeTro;

namespace Dispatch
{
	// The designer half of CduForm and the members its other half, the keypad and the WCF
	// callbacks call.
	public partial class CduForm
	{
		internal ConnectionSettings Options => settings;

		internal ConnectionSettings Settings => settings;

		public bool IsOffline => !isConnected;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			contextMenu = new ContextMenuStrip(components);
			menuItem1 = new ToolStripMenuItem("Settings...", null, OnSettingsClick);
			menuItem2 = new ToolStripMenuItem("Redraw", null, OnRedrawClick);
			showFpsMenuItem = new ToolStripMenuItem("Show FPS") { CheckOnClick = true };
			menuSeparator = new ToolStripSeparator();
			menuItem3 = new ToolStripMenuItem("Exit", null, OnExitClick);
			contextMenu.Items.AddRange(new ToolStripItem[] { menuItem1, menuItem2, showFpsMenuItem, menuSeparator, menuItem3 });
			SuspendLayout();
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Black;
			ClientSize = new Size(420, 640);
			ContextMenuStrip = contextMenu;
			Text = "ZenreVio CDU";
			FormClosing += OnFormClosing;
			ResumeLayout(false);
		}

		/// <summary>Adds a font held in memory to the form's private font collection; the memory stays allocated, as the collection reads it.</summary>
		private void LoadFont(byte[] data)
		{
			IntPtr buffer = Marshal.AllocCoTaskMem(data.Length);
			Marshal.Copy(data, 0, buffer, data.Length);
			fontCollection.AddMemoryFont(buffer, data.Length);
		}

		/// <summary>
		/// Keeps the duplex channel to the server's ICDUGlobal open at settings.HostAddress and
		/// PortNumber; the server's calls come back through callbackClient.
		/// </summary>
		private void RunWorker()
		{
			while (isRunning)
			{
				if (!isConnected)
				{
					try
					{
						NetTcpBinding binding = new NetTcpBinding(System.ServiceModel.SecurityMode.None) { ReceiveTimeout = TimeSpan.MaxValue, MaxReceivedMessageSize = int.MaxValue };
						binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
						DuplexChannelFactory<ICDUGlobal> factory = new DuplexChannelFactory<ICDUGlobal>(new InstanceContext(callbackClient), binding, new EndpointAddress("net.tcp://" + settings.HostAddress + ":" + settings.PortNumber + "/CDU"));
						cduGlobal = factory.CreateChannel();
						((ICommunicationObject)cduGlobal).Faulted += delegate { isConnected = false; };
						cduGlobal.subscribe(settings.IsEnabled, ProtocolData.cduVersion, settings.Sequence, out bool commercialFeatures);
						isConnected = true;
					}
					catch (Exception)
					{
						isConnected = false;
					}
				}
				Thread.Sleep(1000);
			}
		}

		/// <summary>Indexes the pages by their page index, for the web CDU callbacks.</summary>
		private void InitializePages()
		{
			foreach (MenuPanel page in pages)
			{
				pagesByIndex[page.pageIndex] = page;
			}
		}

		private void InitializeControls()
		{
			FormBorderStyle = settings.ShowBorder ? FormBorderStyle.Sizable : FormBorderStyle.None;
			contentVisible = true;
		}

		private void RefreshDisplay()
		{
			if (contentVisible)
			{
				cduPanel.RefreshView();
			}
		}

		/// <summary>A double click on the keypad shows or hides the window border.</summary>
		private void OnPanelDoubleClick(object sender, EventArgs e)
		{
			settings.ShowBorder = FormBorderStyle == FormBorderStyle.None;
			FormBorderStyle = settings.ShowBorder ? FormBorderStyle.Sizable : FormBorderStyle.None;
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			using (SerialSettingsForm form = new SerialSettingsForm(settings))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					settings.BindToForm(form);
					ConnectionSettings.SaveTo(settings);
				}
			}
		}

		/// <summary>Position and size are kept in the settings, as the constructor reads them.</summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			isRunning = false;
			if (WindowState == FormWindowState.Normal)
			{
				settings.Origin = Location;
				settings.MarginLeft = Width;
				settings.MarginTop = Height;
			}
			ConnectionSettings.SaveTo(settings);
		}

		/// <summary>The server opened a web CDU: it gets its own page with that index.</summary>
		internal void SelectFunction(int id)
		{
			MenuPanel page = new MenuPanel();
			page.pageIndex = id;
			lock (pages)
			{
				pages.Add(page);
				pagesByIndex[id] = page;
			}
		}

		/// <summary>The server closed a web CDU.</summary>
		internal void SetPageIndex(int id)
		{
			lock (pages)
			{
				if (pagesByIndex.TryGetValue(id, out MenuPanel page))
				{
					pages.Remove(page);
					pagesByIndex.Remove(id);
				}
			}
		}

		/// <summary>A key pressed on a web CDU goes to that CDU's page.</summary>
		internal void HandleKeyEvent(int id, CDUKey key)
		{
			if (pagesByIndex.TryGetValue(id, out MenuPanel page))
			{
				page.HandleKey(key);
			}
		}
	}

	internal static class LayoutHelper
	{
		internal static void RefreshLayout(Control control)
		{
			control.PerformLayout();
		}
	}
}
