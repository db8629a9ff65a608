/*
 * Represents a GF-166 panel as a hardware element. It exposes a fixed label and writes its port
 * number, plus an optional radio id, as one XML element. Most other operations (loading state,
 * power, indicators, dial range, switch reads, display name) fetch a delegate from Module1.Invoke
 * by an integer key, cast it to a private delegate type and call it. Instance handlers receive the
 * panel itself as their first argument, so they act on this instance. The extern declarations bind
 * cdecl entry points in GFDev.dll for reading controls, writing displays and setting indicators.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Hardware
{
	internal class Gf166Panel : HardwareElement
	{
		/// <summary>
		/// Static, so the resolved delegate takes no panel argument. The catch only rethrows, so
		/// any failure reaches the caller with its stack trace intact.
		/// </summary>
		public static string[] GetDeviceNames()
		{
			try
			{
				return ((DeviceNamesProvider)Module1.Invoke.Invoke(5044)).Invoke();
			}
			catch
			{
				throw;
			}
		}
		private ParentSystem _radio;
		public ParentSystem Radio
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _radio;
			}
		}
		private bool _needsRefresh = true;
		private bool[] _switchFlags = new bool[2];
		/// <summary>
		/// Reads both dial values and the switch byte in one call, returning them through out
		/// parameters alongside an int result.
		/// </summary>
		[DllImport("GFDev.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int GF166_GetControlVals(int nDevIndex, out short pnLgDialVal, out short pnSmDialVal, out byte pbSwitchVals);
		private byte _switchState;
		private byte _indicatorState;
		/// <summary>
		/// The left and right display texts are set through separate entry points, each taking the
		/// device index and a managed string marshalled by the default rules.
		/// </summary>
		[DllImport("GFDev.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int GF166_SetLDisplayText(int nDevIndex, global::System.String pszText);
		
		[DllImport("GFDev.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int GF166_SetRDisplayText(int nDevIndex, global::System.String pszText);
		
		[DllImport("GFDev.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int GF166_SetIndicators(int nDevIndex, byte bIndicatorState);
		
		public Gf166Panel(string o, ushort p) : base(o, p)
		{
			Index = 2;
			Group = 2;
		}
		internal override string Label
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "GF-166";
			}
		}
		/// <summary>
		/// Because this is an iterator, the lock on the panel is taken on the first MoveNext. It
		/// stays held while the caller sits at the yield and is released only when enumeration
		/// resumes or the enumerator is disposed.
		/// </summary>
		protected override IEnumerable<global::System.Xml.Linq.XElement> BuildXml()
		{
			lock (this)
			{
				XElement element = new XElement("GF166", 
				new XAttribute("id", PortNumber));
				// The radio attribute is written only when a radio is attached. With none, the
				// element carries just the id, e.g. <GF166 id="3"/> for port 3.
				if(_radio != null)
				{
					element.Add(new XAttribute("radio", _radio.RadioId.ToString()));
				}
				yield return element;
			}
		}
		internal override void LoadState(global::System.Xml.Linq.XElement o)
		{
			try
			{
				((StateLoadHandler)Module1.Invoke.Invoke(5053)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		private bool MatchesElement(global::System.Xml.Linq.XElement o)
		{
			try
			{
				return ((StateElementMatcher)Module1.Invoke.Invoke(5057)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// This string overload resolves a different handler key from the XElement overload, so the
		/// two are not interchangeable.
		/// </summary>
		internal void LoadState(global::System.String o)
		{
			try
			{
				((DeviceIdLoadHandler)Module1.Invoke.Invoke(5054)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		internal override void OnRadioChanged(bool o, global::BeldaLor.RadioIDEnum p)
		{
			try
			{
				((RadioStateHandler)Module1.Invoke.Invoke(5056)).Invoke(this, o, p);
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
				((InitializeHandler)Module1.Invoke.Invoke(5045)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private string FormatDisplayText(string o)
		{
			try
			{
				return ((DisplayTextFormatter)Module1.Invoke.Invoke(5046)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		public override void SetPowered(bool o)
		{
			try
			{
				((PowerStateHandler)Module1.Invoke.Invoke(5047)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		public override void WriteAddressColor(global::CyvoTor.HardwareAddress o, bool p, global::BeldaLor.IndicatorColor q)
		{
			try
			{
				((IndicatorHandler)Module1.Invoke.Invoke(5048)).Invoke(this, o, p, q);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Both bounds are nullable, so the handler can report a missing minimum or maximum as null
		/// instead of a number.
		/// </summary>
		public override void GetRange(out int? o, out int? p)
		{
			try
			{
				((DialValuesReader)Module1.Invoke.Invoke(5049)).Invoke(this, out o, out p);
			}
			catch
			{
				throw;
			}
		}
		protected override void OnFlagChanged(bool o)
		{
			try
			{
				((SwitchStateHandler)Module1.Invoke.Invoke(5050)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The nullable result lets the handler report no state for an address rather than true or
		/// false.
		/// </summary>
		public override bool? ReadAddressState(CyvoTor.HardwareAddress o)
		{
			try
			{
				return ((SwitchReader)Module1.Invoke.Invoke(5055)).Invoke(this, o);
			}
			catch
			{
				throw;
			}
		}
		public override string GetDisplayName2()
		{
			try
			{
				return ((DisplayNameProvider)Module1.Invoke.Invoke(5051)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private bool _isAvailable;
		/// <summary>
		/// Plain flag with no checks; setting it has no other effect here.
		/// </summary>
		public bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isAvailable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isAvailable = value;
			}
		}
		/// <summary>
		/// Each delegate type fixes the signature that the object returned for a key must match. If
		/// that object is not of the expected type, the cast in the calling method throws
		/// InvalidCastException.
		/// </summary>
		private delegate global::System.String[] DeviceNamesProvider();
		private delegate void InitializeHandler(Gf166Panel panel);
		private delegate global::System.String DisplayTextFormatter(Gf166Panel panel, global::System.String text);
		private delegate void PowerStateHandler(Gf166Panel panel, bool powered);
		private delegate void IndicatorHandler(Gf166Panel panel, global::CyvoTor.HardwareAddress address, bool on, global::BeldaLor.IndicatorColor color);
		private delegate void DialValuesReader(Gf166Panel panel, out int? minimum, out int? maximum);
		private delegate void SwitchStateHandler(Gf166Panel panel, bool value);
		private delegate global::System.String DisplayNameProvider(Gf166Panel panel);
		private delegate void StateLoadHandler(Gf166Panel panel, global::System.Xml.Linq.XElement element);
		private delegate void DeviceIdLoadHandler(Gf166Panel panel, global::System.String value);
		private delegate global::System.Nullable<System.Boolean> SwitchReader(Gf166Panel panel, global::CyvoTor.HardwareAddress address);
		private delegate void RadioStateHandler(Gf166Panel panel, bool value, global::BeldaLor.RadioIDEnum radio);
		private delegate bool StateElementMatcher(Gf166Panel panel, global::System.Xml.Linq.XElement element);
	}
}
