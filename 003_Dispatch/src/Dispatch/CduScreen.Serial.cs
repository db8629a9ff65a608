using System;
using System.IO.Ports;
using ObdeTro;

namespace Dispatch
{
	// The serial CDU on the port named in the settings: twelve screen lines go out, each one only
	// when it changed, as "<line number>:<text>"; key characters come back.
	internal partial class CduScreen
	{
		private void OnMenuOpened()
		{
			Refresh();
		}

		private void OnMenuClosed()
		{
			Refresh();
		}

		private void OnMenuRefreshed()
		{
			Refresh();
		}

		private void OnMenuChanged()
		{
			Refresh();
		}

		private void OnMenuScrolled()
		{
			Refresh();
		}

		private void OnMenuSelected()
		{
			Refresh();
		}

		private void Refresh()
		{
			try
			{
				if (serialPort == null)
				{
					serialPort = new ExtendedSerialPort(portName, 9600, Parity.None, 8, StopBits.One);
					serialPort.DataReceived += OnDataReceived;
					serialPort.Open();
				}
				CduPage page = menuPanel.CurrentMenu;
				for (int i = 0; i < currentLines.Length; i++)
				{
					currentLines[i] = page != null && i < page.Rows.Count ? page.Rows[i] ?? "" : "";
					if (currentLines[i] != previousLines[i])
					{
						serialPort.WriteLine(i + ":" + currentLines[i]);
						previousLines[i] = currentLines[i];
					}
				}
			}
			catch (Exception)
			{
				serialPort = null;
			}
		}

		private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			foreach (char c in serialPort.ReadExisting())
			{
				CDUKey key = keyMap != null && keyMap.TryGetValue(c.ToString(), out CDUKey mapped) ? mapped : CDUKey.fromASCII(c.ToString());
				if (key != null)
				{
					menuPanel.HandleKey(key);
				}
			}
		}
	}
}
