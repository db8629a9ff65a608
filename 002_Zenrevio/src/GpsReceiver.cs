/*
 * Models the left or right GPS receiver as an element with a nullable position, a mode and a
 * Failed flag. The constructor names the element by side and picks its source unit. It builds a
 * total-failure network element under ATA 34-58 and adds an update-failure element only when that
 * feature flag is on. It then registers a page cache entry, "GPS-L INVALID" or "GPS-R INVALID",
 * whose activation condition is IsFailed, so the entry follows the Failed field.
 */
using System;
using System.Runtime.CompilerServices;
using UFMC;
using PluginHub;
using BeldaLor;
using SimConnectLib.SimVars;
using ObdeTro;
using Sim = SimConnectLib.SimVars.Sim;
using AlteLin;

internal class GpsReceiver : Element {
	private ChannelBase _channel;

	private Aircraft _aircraft;

	private enum GpsMode {
		aquisition,
		navigation,
		altitude,
		aided
	}

	private bool _isLeft;

	private DateTime _lastUpdate;

	private double? _latitude;

	/// <summary>
	/// Null until a value is set; the setter is private, so only this class can change it.
	/// </summary>
	[DisplayText]
	public double? Latitude {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _latitude;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set => _latitude = value;
	}

	private double? _longitude;

	[DisplayText]
	public double? Longitude {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _longitude;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set => _longitude = value;
	}

	[DisplayText]
	private double _positionX;

	[DisplayText]
	private double _positionY;

	private DateTime _acquiredAt;

	private double[] _samples;

	/// <summary>
	/// Static, so the left and right receivers share one value.
	/// </summary>
	private static double _sharedOffset;

	private double _sampleIndex;

	private int _sampleCount;

	[DisplayText]
	private GpsMode? _mode;

	private Element _source;

	private NetworkElement _totalFailure;

	private NetworkElement _updateFailure;

	private DateTime _lastCheck;

	[DisplayText]
	public bool Failed;

	int[] _buffer;

	public GpsReceiver(Aircraft aircraft, bool isLeft) : base("GPS " + (isLeft ? "left" : "right")) {
		_isLeft = isLeft;
		_aircraft = aircraft;
		_mode = null;
		// The left receiver uses the primary unit, the right one the element at index 1 of Units.
		_source = isLeft ? aircraft.ActiveMode.PrimaryUnit : aircraft.ActiveMode.Units[1];

		var side = isLeft ? "Left" : "Right";
		_totalFailure = new NetworkElement(side + " GPS total failure", (GlobalEntityId)null, new CyvoTor.ATA(new short[] { 34, 58 }), string.Format("GPS {0} has failed.", side), "GPS total failure", side, new Interop.GenerationMode[1]);
		// When the flag is off, _updateFailure stays null, and any code that uses it must allow
		// for that.
		if (AircraftOptions.FeatureFlags.GpsUpdateFailure) {
			_updateFailure = new NetworkElement(side + " GPS failed to update", (GlobalEntityId)null, new CyvoTor.ATA(new short[] { 34, 58 }), string.Format("GPS {0} does not update position and may trigger UNABLE RNP message", side), "GPS update failure", side, new Interop.GenerationMode[1]);
		}
		NotifyAnnotation(_totalFailure);
		new PageCache(string.Format("GPS-{0} INVALID", isLeft ? "L" : "R"), true, new PageCache.ActivationCondition(IsFailed));
	}

	/// <summary>
	/// The page cache calls this as its condition, so each check reads the current Failed value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	bool IsFailed() {
		return Failed;
	}
}
