/*
 * Drives a panel through native GFDev.dll entry points: text for six displays A to F, a 64-bit
 * indicator word, brightness, and dial and switch reads for the GFMCPPro and GFEFIS units. Most
 * methods fetch a delegate from Module1.Invoke by an integer key, cast it to a private delegate
 * type and call it with this instance first. Native device events arrive through OnDeviceConnect
 * and OnDeviceInput, whose signatures match the Cdecl ConnectCallback and InputCallback types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace AlteLin
{


	internal class PanelController : ISwitchable
	{


		/// <summary>
		/// Each private delegate type below takes the controller first and then mirrors one
		/// method's argument list, so the delegate returned from Module1.Invoke is called with this
		/// plus that method's arguments.
		/// </summary>
		private delegate void HostEventHandler(PanelController p0, AutopilotPanel p1, RemoteClient p2);
		private delegate void HostInitHandler(PanelController p0);
		private delegate void SwitchStateHandler(PanelController p0, bool p1);
		private delegate void ControlStateHandler(PanelController p0, _XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId p1, bool p2, int p3);
		private delegate void SwitchHandler(PanelController p0, _XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode p1, bool p2);
		private delegate void ControlValueHandler(PanelController p0, _XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId p1, int p2);
		private delegate void ControlTextHandler(PanelController p0, _XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId p1, string p2);
		private delegate int ReadDeviceHandler(PanelController p0, int p1, ushort p2, int p3);
		private delegate int ReadDialHandler(PanelController p0, int p1, short p2, uint p3);
		private delegate void ResetHandler(PanelController p0);


		private bool _enabled;


		private _XVOctqXpdEnsuASJ2I3jox9XmOm _mcpState;


		/// <summary>
		/// Cdecl matches the convention of the DllImport declarations, so native code can call this
		/// delegate with hardware type, token and data and read back an int.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int InputCallback(int hardwareType, short token, uint data);

		/// <summary>
		/// Same 64-bit width as the ulIndicatorState argument of GFMCPPro_SetIndicators.
		/// </summary>
		private ulong _indicatorState;

		/// <summary>
		/// A delegate handed to native code must stay referenced while the native side may call it;
		/// a field keeps it alive as long as this object, unlike a local.
		/// </summary>
		private InputCallback _inputCallback;


		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int ConnectCallback(int HWType, ushort nDevIndex, int eventId);

		private ConnectCallback _connectCallback;

		/// <summary>
		/// Same 32-bit width as the pulSwitchVals output of GFMCPPro_GetControlVals.
		/// </summary>
		private uint _switchValues;

		private bool _switchState = true;

		/// <summary>
		/// One ControlBinding per AutopilotMode: the indexer replaces an existing entry, while Add
		/// throws on a duplicate key.
		/// </summary>
		private Dictionary<_XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode, ControlBinding> _bindings = new Dictionary<_XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode, ControlBinding>();

		private Dictionary<int, bool[]> _deviceSwitches = new Dictionary<int, bool[]>();

		/// <summary>
		/// Values are ushort, the type ConnectCallback passes as nDevIndex.
		/// </summary>
		private Dictionary<int, ushort> _deviceIndices = new Dictionary<int, ushort>();

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFDev_Init(IntPtr hAppInstance);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFDev_Terminate();

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern ushort GFMCPPro_GetNumDevices();

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetADisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetBDisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetCDisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetDDisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetEDisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetFDisplayText(int nDevIndex, string pszText);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetIndicators(int nDevIndex, ulong ulIndicatorState);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool GFDev_RegisterInputCallback(InputCallback callBack);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFDev_UnregisterInputCallback();

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFDev_RegisterConnectCallback(ConnectCallback callBack);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFDev_UnregisterConnectCallback();

		/// <summary>
		/// Reads six signed 16-bit dials A to F and a 32-bit switch word for one device through out
		/// parameters; the EFIS variant below reads two dials, a 16-bit switch word and a selector
		/// byte.
		/// </summary>
		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_GetControlVals(int nDevIndex, out short pnADialVal, out short pnBDialVal, out short pnCDialVal, out short pnDDialVal, out short pnEDialVal, out short pnFDialVal, out uint pulSwitchVals);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFEFIS_GetControlVals(int nDevIndex, out short pnADialVal, out short pnBDialVal, out ushort pwSwitchVals, out byte pbSelectors);

		[DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int GFMCPPro_SetBrightness(int nDevIndex, int nBrightLevel);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetName()
		{
			return "GoFlight";
		}


		/// <summary>
		/// The bare throw in the catch rethrows the exception unchanged, keeping its original stack
		/// trace; the other wrappers here follow the same pattern.
		/// </summary>
		public void Connect(AutopilotPanel panel, RemoteClient client)
		{
			try
			{
				((HostEventHandler)Module1.Invoke.Invoke(5737))(this, panel, client);
			}
			catch
			{
				throw;
			}
		}


		private void Initialize()
		{
			try
			{
				((HostInitHandler)Module1.Invoke.Invoke(5738))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards straight to UpdateSwitchState, so both entry points reach the same delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSwitchStateChanged(bool state)
		{
			UpdateSwitchState(state);
		}


		private void UpdateSwitchState(bool state)
		{
			try
			{
				((SwitchStateHandler)Module1.Invoke.Invoke(5739))(this, state);
			}
			catch
			{
				throw;
			}
		}


		private void UpdateDisplay(_XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId display, bool visible, int value)
		{
			try
			{
				((ControlStateHandler)Module1.Invoke.Invoke(5740))(this, display, visible, value);
			}
			catch
			{
				throw;
			}
		}


		private void UpdateMode(_XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode mode, bool active)
		{
			try
			{
				((SwitchHandler)Module1.Invoke.Invoke(5741))(this, mode, active);
			}
			catch
			{
				throw;
			}
		}


		private void SetDisplayValue(_XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId display, int value)
		{
			try
			{
				((ControlValueHandler)Module1.Invoke.Invoke(5742))(this, display, value);
			}
			catch
			{
				throw;
			}
		}


		private void SetDisplayText(_XVOctqXpdEnsuASJ2I3jox9XmOm.DisplayId display, string text)
		{
			try
			{
				((ControlTextHandler)Module1.Invoke.Invoke(5743))(this, display, text);
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Its int, ushort, int parameters and int result match ConnectCallback, so it can be
		/// wrapped as that delegate; the result is whatever the delegate under key 5744 returns.
		/// </summary>
		private int OnDeviceConnect(int hardwareType, ushort deviceIndex, int eventId)
		{
			try
			{
				return ((ReadDeviceHandler)Module1.Invoke.Invoke(5744))(this, hardwareType, deviceIndex, eventId);
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Matches the InputCallback signature; hardware type, token and data pass unchanged with
		/// this to the delegate under key 5745.
		/// </summary>
		private int OnDeviceInput(int hardwareType, short token, uint data)
		{
			try
			{
				return ((ReadDialHandler)Module1.Invoke.Invoke(5745))(this, hardwareType, token, data);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Disconnect(_8JZeVIB3xmLfvi4Y5KaER8cAviq source)
		{
		}


		/// <summary>
		/// The delegate under key 5746 receives only this instance as its argument.
		/// </summary>
		public void Enable()
		{
			try
			{
				((ResetHandler)Module1.Invoke.Invoke(5746))(this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEnabled()
		{
			return _enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Disable()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEnabled(bool enabled)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool? TryToggle(bool state)
		{
			return default(bool?);
		}
	}
}
