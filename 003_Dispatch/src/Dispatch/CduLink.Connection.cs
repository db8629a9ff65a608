using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	// The hardware keypad link: a TCP client to the host in settings.Tooltip, port settings.Width.
	// Each line it receives is a panel button code (keyMap); each panel change sends the lamp
	// states back.
	internal partial class CduLink
	{
		private void RunLoop()
		{
			while (true)
			{
				try
				{
					client = new TcpClient(tooltip, width);
					reader = new StreamReader(client.GetStream());
					writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
					OnRefreshed();
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						if (int.TryParse(line.Trim(), out int code) && keyMap.TryGetValue(code, out CDUKey key))
						{
							menuPanel.HandleKey(key);
						}
					}
				}
				catch (Exception)
				{
				}
				client = null;
				Thread.Sleep(1000);
			}
		}

		private void OnScrolled()
		{
			OnRefreshed();
		}

		private void OnChanged()
		{
			OnRefreshed();
		}

		/// <summary>Sends the panel's lamp flags, one 0/1 digit each.</summary>
		private void OnRefreshed()
		{
			try
			{
				StreamWriter w = writer;
				if (IsConnected && w != null)
				{
					char[] lamps = new char[menuPanel.flags.Length];
					for (int i = 0; i < lamps.Length; i++)
					{
						lamps[i] = menuPanel.flags[i] ? '1' : '0';
					}
					w.WriteLine(new string(lamps));
				}
			}
			catch (IOException)
			{
			}
		}
	}
}
