using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Dispatch
{
	// The interfaceIT board link: keys come in through the switch callback (keyMap), the panel's
	// lamps go out as LEDs. The device calls follow 005's FDS driver.
	internal partial class PanelController
	{
		/// <summary>
		/// Serial numbers of the connected boards, or null when no controller can be opened.
		/// </summary>
		internal static string[] GetDeviceList()
		{
			int size = 1024;
			// As in 005's FDS driver: -19 means no controller could be opened; the first list call
			// asks only for the size the list needs.
			if (interfaceIT_OpenControllers() == -19 || interfaceIT_GetDeviceList(null, ref size, null) != 0)
			{
				return null;
			}
			byte[] buffer = new byte[size];
			if (interfaceIT_GetDeviceList(buffer, ref size, null) != 0)
			{
				return null;
			}
			// A run of NUL-terminated serials ending with an extra NUL.
			List<string> serials = new List<string>();
			int start = 0;
			for (int i = 0; i < buffer.Length && buffer[i] != 0; i = start)
			{
				int end = Array.IndexOf(buffer, (byte)0, i);
				if (end < 0)
				{
					end = buffer.Length;
				}
				serials.Add(Encoding.ASCII.GetString(buffer, i, end - i));
				start = end + 1;
			}
			return serials.ToArray();
		}

		/// <summary>Binds the board named in the settings, or the first one found.</summary>
		private void InitializeBoard()
		{
			connected = false;
			if (deviceList == null || deviceList.Length == 0)
			{
				return;
			}
			string serial = Array.IndexOf(deviceList, CduForm.Display.Settings.DeviceName) >= 0 ? CduForm.Display.Settings.DeviceName : deviceList[0];
			if (interfaceIT_Bind(serial, ref session) != 0 || interfaceIT_GetBoardInfo(session, ref boardCaps) != 0)
			{
				return;
			}
			if (boardCaps.LedCount > 0)
			{
				interfaceIT_LED_Enable(session, true);
			}
			if (boardCaps.SwitchCount > 0)
			{
				interfaceIT_Switch_Enable_Callback(session, true, switchCallback);
			}
			connected = true;
			UpdateLights();
		}

		private bool OnSwitchCallback(int sessionId, int switchNumber, int direction)
		{
			bool pressed = direction == 1;
			switchStates[switchNumber] = pressed;
			if (pressed && keyMap.TryGetValue(switchNumber, out ObdeTro.CDUKey key))
			{
				menuPanel.HandleKey(key);
			}
			return true;
		}

		/// <summary>A board was plugged in or out: the binding is made again.</summary>
		private bool OnDeviceChange(int action)
		{
			if (connected)
			{
				interfaceIT_UnBind(session);
			}
			deviceList = GetDeviceList();
			InitializeBoard();
			return true;
		}

		private void PollLoop()
		{
			while (true)
			{
				Thread.Sleep(1000);
				UpdateLights();
			}
		}

		/// <summary>EXEC, CALL, FAIL and MSG lamps from the panel's flags, in that order.</summary>
		private void UpdateLights()
		{
			if (!connected)
			{
				return;
			}
			PanelCommand[] lamps = { PanelCommand.EXEC, PanelCommand.CALL, PanelCommand.FAIL, PanelCommand.MSG };
			for (int i = 0; i < lamps.Length; i++)
			{
				interfaceIT_LED_Set(session, (int)lamps[i], menuPanel.flags[i]);
			}
		}

		private void OnPanelChanged()
		{
			UpdateLights();
		}

		private void OnPanelScrolled()
		{
			UpdateLights();
		}

		private void OnPanelRefreshed()
		{
			UpdateLights();
		}

		private void OnPanelSelected()
		{
			UpdateLights();
		}

		private void OnPanelLoaded()
		{
			UpdateLights();
		}
	}
}
