/*
 * Builds the weather radar element and its cockpit controls. The constructor creates analog gain
 * and tilt controls, a five-position mode switch and an AUTO push switch. It also creates push
 * buttons that are each tied to the mode switch and a fixed position in it, some with indicator
 * lamps. It publishes itself through the static Instance and, when either feature flag is set,
 * creates one fault element per FaultKind. The buttons share state with their lamps through a
 * closure object, so a button and its lamp see the same group and position.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ServiceModel;
using System.Net.Http;
using System.IO.Ports;
using System.Management;
using AlteLin;

internal partial class WeatherRadar : Element
{
	public WeatherRadar(Aircraft aircraft) : base("Weather Radar") {
		// The flat array lists alternating pairs: 0 with 4, 10000 with 3, 15000 with 2, up to
		// 35000 with -2. From 10000 up, the second value drops by one every 5000.
		this.altitudeTiltTable = new IntBlockTable(new int[] { 0, 4, 10000, 3, 15000, 2, 20000, 1, 25000, 0, 30000, -1, 35000, -2 });
		this.firstUpdate = true;
		// DateTime.MinValue is earlier than any real time, so this start counts as not yet set.
		this.faultCheckStart = DateTime.MinValue;
		this.stopwatch = Stopwatch.StartNew();
		this.aircraft = aircraft;
		// Each construction overwrites Instance, so the most recently built radar is the one
		// reachable statically.
		WeatherRadar.Instance = this;
		this.gainControl = new AnalogValueElement("Weather Radar Gain", ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.A_WR_GAIN), 0, 10, true, null);
		this.tiltControl = new AnalogValueElement("Weather Radar Tilt", ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.A_WR_TILT), -15, 15, true, null);
		// The positions 4, 0 and 1 passed to WeatherRadarSwitch below index this list as TEST,
		// WX+T and WX. Reordering these names changes which state each button is tied to.
		this.modeSwitch = new MultiStateSwitch("Weather Radar Mode", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_WR_MODE), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new MultiStateSwitch.StateChangedHandler(this.OnModeChanged), new string[]
		{
			"WX+T",
			"WX",
			"WXR(VAR)",
			"MAP",
			"TEST"
		});
		// The TEST button gets a null indicator, so no lamp is created for it.
		new WeatherRadar.WeatherRadarSwitch(this.modeSwitch, "Weather Radar TEST", ObdeTro.GlobalEntityEnum.S_WR_TEST, null, 4);
		this.autoSwitch = new MultiStateSwitch("Weather Radar AUTO", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_WR_AUTO), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new MultiStateSwitch.StateChangedHandler(this.OnAutoChanged), new string[]
		{
			"Normal",
			"Pushed"
		});
		new WeatherRadar.WeatherRadarSwitch(this.modeSwitch, "Weather Radar WX+T Left", ObdeTro.GlobalEntityEnum.S_WR_WXT_LEFT, new ObdeTro.GlobalEntityEnum?(ObdeTro.GlobalEntityEnum.I_WR_WXT_LEFT), 0);
		new WeatherRadar.WeatherRadarSwitch(this.modeSwitch, "Weather Radar WX Left", ObdeTro.GlobalEntityEnum.S_WR_WX_LEFT, new ObdeTro.GlobalEntityEnum?(ObdeTro.GlobalEntityEnum.I_WR_WX_LEFT), 1);
		this.displayElement = aircraft.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[1];
		// When neither flag is set, faults stays null, so any use of it must allow for that.
		if (AircraftOptions.FeatureFlags._sZ0L6u4L3tS7EHmHD3oblEscdcL || AircraftOptions.FeatureFlags._odXM3WUwlbYbzbvWKURhkmdg1EE)
		{
			this.faults = new Dictionary<WeatherRadar.FaultKind, NetworkElement>();
			// All five fault entries share the ATA numbers 34 and 43, a default entity id and an
			// empty trailing array. They differ only in their names and component label.
			this.faults[WeatherRadar.FaultKind.ReceiverTransmitter] = new NetworkElement("Weather Radar receiver/transmitter fault", default(BeldaLor.GlobalEntityId), new CyvoTor.ATA(new short[] { 34, 43 }), "Weather Radar Receiver/Transmitter fault", "Weather Radar", "R/T", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]);
			this.faults[WeatherRadar.FaultKind.Antenna] = new NetworkElement("Weather Radar antenna fault", default(BeldaLor.GlobalEntityId), new CyvoTor.ATA(new short[] { 34, 43 }), "Weather Radar antenna fault", "Weather Radar", "Antenna", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]);
			this.faults[WeatherRadar.FaultKind.CONT] = new NetworkElement("Weather Radar control panel fault", default(BeldaLor.GlobalEntityId), new CyvoTor.ATA(new short[] { 34, 43 }), "Weather Radar control panel fault", "Weather Radar", "Control Panel", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]);
			this.faults[WeatherRadar.FaultKind.Attitude] = new NetworkElement("Weather Radar attitude fault", default(BeldaLor.GlobalEntityId), new CyvoTor.ATA(new short[] { 34, 43 }), "Weather Radar attitude fault", "Weather Radar", "Attitude", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]);
			this.faults[WeatherRadar.FaultKind.WEAK] = new NetworkElement("Weather Radar calibration fault", default(BeldaLor.GlobalEntityId), new CyvoTor.ATA(new short[] { 34, 43 }), "Weather Radar calibration fault", "Weather Radar", "Calibration", new _Mkk7qW1C9pAqec5fG52v2G6ituc[0]);
		}
	}

	private MultiStateSwitch modeSwitch;

	private MultiStateSwitch secondarySwitch;

	private MultiStateSwitch autoSwitch;

	private bool testDone;

	private IntBlockTable altitudeTiltTable;

	private AnalogValueElement tiltControl;

	private AnalogValueElement secondaryTiltControl;

	private AnalogValueElement gainControl;

	private AnalogValueElement secondaryGainControl;

	public static WeatherRadar Instance;

	private Element displayElement;

	private bool wasPowered;

	private bool firstUpdate;

	private DateTime faultCheckStart;

	private Aircraft aircraft;

	private Dictionary<WeatherRadar.FaultKind, NetworkElement> faults;

	private bool suppressRender;

	/// <summary>
	/// Started in the constructor, so it measures time since this radar was built.
	/// </summary>
	private readonly Stopwatch stopwatch;

	internal partial class WeatherRadarSwitch
	{
		/// <summary>
		/// The switch handler and the optional lamp getter are both methods of one closure, so they
		/// read the same Group and Position passed in here.
		/// </summary>
		public WeatherRadarSwitch(MultiStateSwitch group, string name, ObdeTro.GlobalEntityEnum entity, ObdeTro.GlobalEntityEnum? indicator, int position)
		{
			WeatherRadar.WeatherRadarSwitch.SwitchClosure closure = new WeatherRadar.WeatherRadarSwitch.SwitchClosure();
			closure.Group = group;
			closure.Position = position;
			new MultiStateSwitch(name, EntityResolver.ToEntityId(entity), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new MultiStateSwitch.StateChangedHandler(closure.SetPosition), new string[]
			{
				"Normal",
				"Pushed"
			});
			// A lamp is created only when an indicator entity is supplied.
			if (indicator != null)
			{
				new IndicatorLamp(name + " Indicator", EntityResolver.ToEntityId(indicator.Value), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new IndicatorLamp.IndicatorStateGetter(closure.GetIndicatorState));
			}
		}

		private sealed partial class SwitchClosure
		{
			public SwitchClosure()
			{
			}

			public MultiStateSwitch Group;

			public int Position;
		}
	}

	/// <summary>
	/// These are the keys of the faults dictionary. When a feature flag is set, each of the five
	/// values gets an entry.
	/// </summary>
	private enum FaultKind
	{
		ReceiverTransmitter,
		Antenna,
		CONT,
		Attitude,
		WEAK
	}
}

#pragma warning restore 1591
