using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	// The TCP text client to settings.Subtitle ("host:port"): each line received is a key code
	// (KeyMap: a to l for the line select keys, three-letter page keys) or a key character; the
	// panel's page goes back as text lines.
	internal partial class CduNetworkClient
	{
		private void ReceiveLoop()
		{
			while (!stopRequested)
			{
				try
				{
					string[] parts = host.Split(':');
					client = new TcpClient(parts[0], int.Parse(parts[1]));
					StreamReader reader = new StreamReader(client.GetStream());
					writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
					connected = true;
					SendScreen();
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						CDUKey key;
						if (!KeyMap.TryGetValue(line, out key))
						{
							key = CDUKey.fromASCII(line);
						}
						if (key != null)
						{
							menuPanel.HandleKey(key);
						}
					}
				}
				catch (Exception)
				{
				}
				connected = false;
				Thread.Sleep(1000);
			}
		}

		private void OnMenuClosed()
		{
			menuOpen = false;
			SendScreen();
		}

		private void OnMenuChanged()
		{
			redrawRequested = true;
			SendScreen();
		}

		/// <summary>Sends the rows of the current page, screenLines.Length lines.</summary>
		private void SendScreen()
		{
			StreamWriter w = writer;
			if (!connected || w == null)
			{
				return;
			}
			CduPage page = menuPanel.CurrentMenu;
			for (int i = 0; i < screenLines.Length; i++)
			{
				screenLines[i] = page != null && i < page.Rows.Count ? page.Rows[i] : "";
			}
			try
			{
				lock (w)
				{
					foreach (string line in screenLines)
					{
						w.WriteLine(line);
					}
				}
				redrawRequested = false;
			}
			catch (IOException)
			{
			}
		}
	}
}
