/*
 * Public contract for a hardware panel: it builds a WinForms tree node, lists labels, reports
 * connection, sets indicators, power, switches and backlight, and resets, refreshes or shuts down.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace FlightSimBridge
{
	public interface IPanelDevice
	{
		TreeNode CreateTreeNode();

		IEnumerable<string> GetLabels();

		bool IsConnected();

		void SetIndicators(Dictionary<IndicatorColor, int[]> indicators);

		void SetPower(bool on);

		void SetSwitchState(HardwareAddress address, bool value, bool flag);

		void SetBacklight(bool on);

		void Reset();

		void Refresh();

		void Shutdown();
	}
}
