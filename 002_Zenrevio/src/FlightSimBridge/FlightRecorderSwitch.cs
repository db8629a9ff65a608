/*
 * Models the flight recorder switch system for one AircraftModel. The constructor makes the
 * model's first indicator system a dependency, then creates an overhead "OFF" indicator and a
 * two-position Normal/Test switch. Refresh, Tick and the indicator's state getter each fetch a
 * handler through Module1.Invoke.Invoke, cast it to the matching private delegate and call it with
 * this instance. The handler therefore gets the whole object, including isPowered, model and
 * testSwitch.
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

internal class FlightRecorderSwitch : BaseSystem
{
	private bool isPowered;
	private AircraftModel model;
	private BaseSystem dependency;
	private IFlightIdentity testSwitch;
	public FlightRecorderSwitch(AircraftModel v) : base("FlightRecorder")
	{
		model = v;
		// Requires v.Indicators.Systems to have at least one entry, since index 0 becomes the
		// dependency.
		dependency = v.Indicators.Systems[0];
		AddDependency(dependency);
		// The indicator is not stored. Its state comes from GetOffIndicatorState, and Buses[3]
		// needs the bus list to hold at least four entries.
		new Indicator("Flight recorder off", "OFF", EntityLookup.GetEntityId(GlobalEntityEnum.I_OH_FLIGHT_REC), Availability.Toggle, v.Indicators.Buses[3], new Indicator.IndicatorStateGetter(GetOffIndicatorState), (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.OVERHEAD));
		// Unlike the other switches in this folder, no change callback is passed here.
		testSwitch = new ButtonControl("Flight recorder", EntityLookup.GetEntityId(GlobalEntityEnum.S_OH_FLIGHT_REC), Availability.Toggle, new string[]
		{
				"Normal",
				"Test"
		});
	}
	public override void Refresh()
	{
		try
		{
			((RefreshHandler)Module1.Invoke.Invoke(315))(this);
		}
		catch
		{
			// Rethrows the handler's exception unchanged, so callers see it as if the handler were
			// called directly.
			throw;
		}
	}
	public override void Tick()
	{
		try
		{
			((TickHandler)Module1.Invoke.Invoke(316))(this);
		}
		catch
		{
			throw;
		}
	}
	private CyvoTor.IndicatorState GetOffIndicatorState()
	{
		try
		{
			return ((StateHandler)Module1.Invoke.Invoke(317))(this);
		}
		catch
		{
			throw;
		}
	}
	private delegate void RefreshHandler(FlightRecorderSwitch instance);
	private delegate void TickHandler(FlightRecorderSwitch instance);
	private delegate CyvoTor.IndicatorState StateHandler(FlightRecorderSwitch instance);
}
