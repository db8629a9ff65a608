/*
 * Declares, inside the partial hardware bridge class, a panel kind enumeration, two callback
 * delegate types that can be passed to native code, and a nested indicator contract.
 */
using FlightSimInterop;
using Hardware;
using BeldaLor;
using CyvoTor;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;

namespace FlightSimInterop
{
	internal partial class HardwareBridge : IIndicatorPanel, IIndicatorDevice, IHardwareRegistry, IHardwareEventSource, IHardwareAddressSource
	{
		public enum PanelType
		{
			Generic,
			RMP
		}
		/// <summary>
		/// The StdCall attribute makes these delegates marshal as native function pointers using
		/// that calling convention.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate bool SwitchDirectionCallback(int session, int switchNumber, int direction);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate bool HardwareActionCallback(int action);

		public interface IIndicator
		{
			string Label { get; }
			void SetState(bool active, int level);
		}
	}
}
