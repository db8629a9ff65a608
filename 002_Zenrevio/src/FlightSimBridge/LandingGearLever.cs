/*
 * Models one landing gear leg, where index 0 is nose, 1 is right and any other value is left. The
 * leg has three cockpit indicators, an optional manual extension handle and two GearLockMonitor
 * instances. IsExtended and IsRetracted read the position field directly. The other state
 * properties, CheckPosition, SetPosition, Extend, Tick, the three indicator getters and the manual
 * extension callback each call a handler fetched through Module1.Invoke.Invoke with this instance.
 * IsInTransitNow simply reuses IsInTransit. Properties marked [DataPoint], including the private
 * IsFaulted, carry that attribute regardless of their access level.
 */
namespace FlightSimBridge;

using global::System;

using global::ObdeTro;

using global::System.Collections;

using global::System.Collections.Generic;

using global::System.Collections.Concurrent;

using global::System.Collections.Specialized;

using global::System.Dynamic;

using global::System.Linq.Expressions;

using global::System.Reflection;

using global::System.Runtime.CompilerServices;

using global::System.Threading;

using global::System.Threading.Tasks;

using global::System.Windows.Forms;

using global::System.Runtime.InteropServices;

using global::Microsoft.Win32.SafeHandles;

internal class LandingGearLever : BaseSystem
{
	private AircraftModel model;
	private int gearIndex;
	internal GearLockMonitor uplockMonitor;
	internal GearLockMonitor downlockMonitor;
	/// <summary>
	/// IsExtended and IsRetracted compare this double exactly with 1 and 0. A value such as 0.5
	/// therefore makes both false.
	/// </summary>
	private double position;
	private Geometry.GearPosition selectedPosition;
	[DataPoint]
	public bool IsExtended { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
			return position == 1;
		} }
	[DataPoint]
	public bool IsRetracted { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
			return position == 0;
		} }
	internal GearLockMonitor[] GearLockMonitors { get {
			try
			{
				return ((GetMonitorsHandler)Module1.Invoke.Invoke(324))(this);
			}
			catch
			{
				throw;
			}
		} }
	/// <summary>
	/// The system name is built from the raw index, for example "Gear 2" for the left leg.
	/// </summary>
	public LandingGearLever(AircraftModel v, int w) : base("Gear " + w)
	{
		gearIndex = w;
		// x, y, z, aa and ad each pick one of three enum values by leg, in the same right, nose,
		// left order. For w = 0 they are 1522, 1, 4, 717 and 1659.
		GlobalEntityEnum x = (GlobalEntityEnum)(w == 1 ? 1521 : (w == 0 ? 1522 : 1519));
		GlobalEntityEnum y = (GlobalEntityEnum)(w == 1 ? 3 : (w == 0 ? 1 : 2));
		GlobalEntityEnum z = (GlobalEntityEnum)(w == 1 ? 6 : (w == 0 ? 4 : 5));
		GlobalEntityEnum aa = (GlobalEntityEnum)(w == 1 ? 718 : (w == 0 ? 717 : 719));
		string ab = w == 1 ? "right" : (w == 0 ? "nose" : "left");
		model = v;
		IndicatorPanel ac = v.Indicators;
		// The green gear light is on Buses[4] and takes its state from GetGearIndicatorState. It
		// also drives entity x as a secondary output with the argument false.
		new Indicator("Gear " + ab, ab.ToUpper() + "\nGEAR", EntityLookup.GetEntityId(y), Availability.MainPanel, ac.Buses[4], new Indicator.IndicatorStateGetter(GetGearIndicatorState), BeldaLor.IndicatorColor.GREEN).WithSecondaryOutput(EntityLookup.GetEntityId(x), false);
		// This aft overhead light is built without a bus argument, unlike the other two
		// indicators.
		new Indicator("Gear " + ab + " aft ovh", ab.ToUpper() + "\nGEAR", EntityLookup.GetEntityId(aa), Availability.MainPanel, new Indicator.IndicatorStateGetter(GetAftIndicatorState), BeldaLor.IndicatorColor.GREEN);
		// The red transit light is on Buses[1] and shares secondary output x with the green light.
		// So Buses needs at least five entries for this constructor.
		new Indicator("Gear " + ab + " transit", ab.ToUpper() + "\nGEAR", EntityLookup.GetEntityId(z), Availability.MainPanel, ac.Buses[1], new Indicator.IndicatorStateGetter(GetTransitIndicatorState), BeldaLor.IndicatorColor.RED).WithSecondaryOutput(EntityLookup.GetEntityId(x), false);
		// Both monitors get the same leg index, so their alert names refer to this leg.
		downlockMonitor = new GearLockMonitor(w, true);
		uplockMonitor = new GearLockMonitor(w, false);
		GlobalEntityEnum ad = (GlobalEntityEnum)(w == 1 ? 1660 : (w == 0 ? 1659 : 1661));
		// ManualExtensionEnabled is read once, at construction. If it is false then, this leg
		// never gets a manual extension handle.
		if (AircraftSystems.ElectricalSystems.ManualExtensionEnabled)
			new ButtonControl(StringHelper.Capitalize(ab) + " gear manual extension", EntityLookup.GetEntityId(ad), Availability.MainPanel, new ButtonControl.ButtonAction(OnManualExtensionChanged), new string[]
			{
					"Normal",
					"Pulled"
			});
	}
	[DataPoint]
	public bool IsInTransit { get {
			try
			{
				return ((IsExtendedHandler)Module1.Invoke.Invoke(325))(this);
			}
			catch
			{
				throw;
			}
		} }
	[DataPoint]
	public bool IsUnlocked { get {
			try
			{
				return ((IsRetractedHandler)Module1.Invoke.Invoke(326))(this);
			}
			catch
			{
				throw;
			}
		} }
	private bool IsReady { get {
			try
			{
				return ((IsReadyHandler)Module1.Invoke.Invoke(327))(this);
			}
			catch
			{
				throw;
			}
		} }
	[DataPoint]
	private bool IsFaulted { get {
			try
			{
				return ((IsFaultedHandler)Module1.Invoke.Invoke(328))(this);
			}
			catch
			{
				throw;
			}
		} }
	public bool CheckPosition()
	{
		try
		{
			return ((CanOperateHandler)Module1.Invoke.Invoke(329))(this);
		}
		catch
		{
			throw;
		}
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool IsInTransitNow()
	{
		// Reads IsInTransit, so it runs the same handler and returns the same result.
		return IsInTransit ;
	}
	/// <summary>
	/// Passes the requested GearPosition unchanged to its handler.
	/// </summary>
	public void SetPosition(Geometry.GearPosition v)
	{
		try
		{
			((SetPositionHandler)Module1.Invoke.Invoke(330))(this, v);
		}
		catch
		{
			throw;
		}
	}
	public void Extend()
	{
		try
		{
			((ExtendHandler)Module1.Invoke.Invoke(331))(this);
		}
		catch
		{
			throw;
		}
	}
	public override void Tick()
	{
		try
		{
			((TickHandler)Module1.Invoke.Invoke(332))(this);
		}
		catch
		{
			throw;
		}
	}
	private CyvoTor.IndicatorState GetGearIndicatorState()
	{
		try
		{
			return ((UplockIndicatorHandler)Module1.Invoke.Invoke(333))(this);
		}
		catch
		{
			throw;
		}
	}
	private CyvoTor.IndicatorState GetAftIndicatorState()
	{
		try
		{
			return ((DownlockIndicatorHandler)Module1.Invoke.Invoke(334))(this);
		}
		catch
		{
			throw;
		}
	}
	private CyvoTor.IndicatorState GetTransitIndicatorState()
	{
		try
		{
			return ((TransitIndicatorHandler)Module1.Invoke.Invoke(335))(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The handle's position labels are listed as Normal then Pulled. v and w are forwarded as
	/// oldValue and newValue.
	/// </summary>
	private void OnManualExtensionChanged(int v, int w)
	{
		try
		{
			((SelectionChangeHandler)Module1.Invoke.Invoke(336))(this, v, w);
		}
		catch
		{
			throw;
		}
	}
	private delegate GearLockMonitor[] GetMonitorsHandler(LandingGearLever instance);
	private delegate bool IsExtendedHandler(LandingGearLever instance);
	private delegate bool IsRetractedHandler(LandingGearLever instance);
	private delegate bool IsReadyHandler(LandingGearLever instance);
	private delegate bool IsFaultedHandler(LandingGearLever instance);
	private delegate bool CanOperateHandler(LandingGearLever instance);
	private delegate void SetPositionHandler(LandingGearLever instance, Geometry.GearPosition position);
	private delegate void ExtendHandler(LandingGearLever instance);
	private delegate void TickHandler(LandingGearLever instance);
	private delegate CyvoTor.IndicatorState UplockIndicatorHandler(LandingGearLever instance);
	private delegate CyvoTor.IndicatorState DownlockIndicatorHandler(LandingGearLever instance);
	private delegate CyvoTor.IndicatorState TransitIndicatorHandler(LandingGearLever instance);
	private delegate void SelectionChangeHandler(LandingGearLever instance, int oldValue, int newValue);
}
