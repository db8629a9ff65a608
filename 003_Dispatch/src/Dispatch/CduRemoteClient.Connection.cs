using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	// The TCP client for a CDU hardware server (settings.Label : settings.Index) serving two CDUs.
	// Every message is three big-endian 32-bit numbers: an ObjectOperation, a DeviceMessage and a
	// value; a SetDisplay message carries the screen as ANSI text after its length.
	internal partial class CduRemoteClient
	{
		private void SetConnected(bool value)
		{
			connected = value;
			statusChanged?.Invoke();
		}

		private void AddStatusChanged(StatusChangedHandler handler)
		{
			statusChanged += handler;
		}

		private void RemoveStatusChanged(StatusChangedHandler handler)
		{
			statusChanged -= handler;
		}

		private void RunReceiveLoop()
		{
			isRunning = true;
			while (isRunning)
			{
				try
				{
					_client = new TcpClient(serverip, serverport);
					reader = new BinaryReader(_client.GetStream());
					writer = new BinaryWriter(_client.GetStream());
					Send(ObjectOperation.RegisterForInput, DeviceMessage.keyboard, 0);
					IsConnected = true;
					for (int i = 0; i < _modules.Length; i++)
					{
						SetScreen(i);
					}
					while (true)
					{
						ObjectOperation operation = (ObjectOperation)ReadInt32();
						DeviceMessage device = (DeviceMessage)ReadInt32();
						int value = ReadInt32();
						if (operation == ObjectOperation.InputEvent)
						{
							CDUKey key;
							if (!KeyMap.TryGetValue(value, out key))
							{
								key = CDUKey.fromASCII(((char)value).ToString());
							}
							if (key != null)
							{
								_modules[device == DeviceMessage.FocusCdu ? 1 : 0].HandleKey(key);
							}
						}
					}
				}
				catch (Exception)
				{
					connectFailed = true;
				}
				IsConnected = false;
				Thread.Sleep(1000);
			}
		}

		private void Send(ObjectOperation operation, DeviceMessage device, int value)
		{
			BinaryWriter w = writer;
			if (!connected || w == null)
			{
				return;
			}
			lock (w)
			{
				w.Write(IPAddress.HostToNetworkOrder((int)operation));
				w.Write(IPAddress.HostToNetworkOrder((int)device));
				w.Write(IPAddress.HostToNetworkOrder(value));
				w.Flush();
			}
		}

		private DeviceMessage Unit(int module)
		{
			return module == 0 ? DeviceMessage.CaptCDU : DeviceMessage.FocusCdu;
		}

		private void NotifyKeyPressed(int module)
		{
			SetScreen(module);
		}

		private void SetLedState(int module)
		{
			Send(ObjectOperation.SetObjectValue, DeviceMessage.EXEC, _modules[module].flags[0] ? 1 : 0);
		}

		private void SetBrightness(int module)
		{
			Send(ObjectOperation.SetObjectValue, DeviceMessage.power, _modules[module].Brightness);
		}

		private void SetCursor(int module)
		{
			SetScreen(module);
		}

		private void SetAnnunciator(int module)
		{
			Send(ObjectOperation.SetObjectValue, DeviceMessage.FAIL, _modules[module].flags[2] ? 1 : 0);
			Send(ObjectOperation.SetObjectValue, DeviceMessage.MSG, _modules[module].flags[3] ? 1 : 0);
		}

		/// <summary>Sends the unit's page: clear screen, then each row in white.</summary>
		private void SetScreen(int module)
		{
			BinaryWriter w = writer;
			if (!connected || w == null)
			{
				return;
			}
			StringBuilder text = new StringBuilder(ClearDispMode);
			CduPage page = _modules[module].CurrentMenu;
			if (page != null)
			{
				foreach (string row in page.Rows)
				{
					text.Append(Color_White).Append(row).Append('\n');
				}
			}
			byte[] bytes = Encoding.ASCII.GetBytes(text.ToString());
			try
			{
				lock (w)
				{
					w.Write(IPAddress.HostToNetworkOrder((int)ObjectOperation.SetDisplay));
					w.Write(IPAddress.HostToNetworkOrder((int)Unit(module)));
					w.Write(IPAddress.HostToNetworkOrder(bytes.Length));
					w.Write(bytes);
					w.Flush();
				}
			}
			catch (IOException)
			{
			}
		}
	}
}
