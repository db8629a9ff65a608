/*
 * Defines a family of audio alerts that share one base type: each subclass hands a name, a sound
 * file name and a fixed integer priority to the AlertBase constructor, which wraps them in its own
 * AudioElement. The base supplies default answers that subclasses may override: not enabled,
 * inhibited, condition not met, repeat interval 4 and minimum interval 2. Several subclasses keep
 * a MultiStateSwitch passed in by the caller. The glideslope alert also builds its own inhibit
 * switches and indicator lamps, routing their callbacks through a nested handler object that holds
 * the aircraft and the alert itself.
 */
using System;
using System.Windows.Forms;

namespace AlteLin {
    internal class AlertBase
    {
	    private AudioElement _audio;
        internal int Priority;
	    private DateTime _lastPlayed;
	    internal bool IsActive;

        /// <summary>
        /// Default answers mean a plain AlertBase never reports itself enabled or its condition
        /// met, and always reports IsInhibited2 as true.
        /// </summary>
        internal virtual bool IsEnabled()
        {
            return false;
        }

        internal virtual bool IsInhibited2()
        {
            return true;
        }

        internal virtual AudioElement GetAudio()
	    {
		    return _audio;
	    }

        internal virtual bool IsConditionMet()
        {
            return false;
        }

        internal virtual void Refresh()
	    {
	    }

	    internal bool IsArmed = true;

        /// <summary>
        /// Every alert gets exactly one AudioElement here, built with the same fixed flags; only
        /// the name and file vary.
        /// </summary>
        internal AlertBase(string name, string fileName, int priority)
	    {
		    _audio = new AudioElement(name, fileName, false, null, true, 1);
		    Priority = priority;
	    }

	    internal virtual float GetRepeatInterval()
	    {
		    return 4f;
	    }

	    internal virtual float GetMinimumInterval()
	    {
		    return 2f;
	    }

	    /// <summary>
	    /// Unlike IsInhibited2, this is read straight from the audio element's CanPlay state rather
	    /// than fixed.
	    /// </summary>
	    internal virtual bool IsInhibited => _audio.CanPlay;

	    /// <summary>
	    /// Re-arms the alert. Overrides that do not call the base leave IsArmed unchanged.
	    /// </summary>
	    internal virtual void Reset()
	    {
		    IsArmed = true;
	    }
    }

    internal class AltitudeCallout : AlertBase
    {

	    private readonly int _altitude;
        private readonly ObdeTro.CockpitSetupItemsEnum _setupItem;

        /// <summary>
        /// The altitude builds both the alert name and the file name, so altitude 500 gives "GPWS
        /// 500" and "500.wav"; priority is 13 for every altitude.
        /// </summary>
        internal AltitudeCallout(int altitude, ObdeTro.CockpitSetupItemsEnum setupItem) : base("GPWS " + altitude, altitude + ".wav", 13)
	    {
		    _setupItem = setupItem;
		    _altitude = altitude;
	    }
    }

    internal class ModeSwitchAlert : AlertBase
    {
	    private int _bankAngle;

        /// <summary>
        /// Priority sums to 21; the stored bank angle starts at 35.
        /// </summary>
        internal ModeSwitchAlert() : base("Bank angle", "bank_angle.wav", 3+6+3+3+6)
	    {
		    _bankAngle = 35;
	    }
    }

    internal class GearAlert : AlertBase
    {

	    /// <summary>
	    /// Priority 4+3+2 = 9. Its minimum interval is overridden to 1 instead of 2.
	    /// </summary>
	    internal GearAlert() : base("Minimums", "minimums.wav", 4+3+2)
	    {
	    }

	    internal override float GetMinimumInterval()
	    {
		    return 1f;
	    }
    }

    internal class ApproachingMinimumsAlert : AlertBase
    {

	    private readonly AudioElement _plusHundredAudio;

	    /// <summary>
	    /// Priority 20. A second AudioElement for the "plus 100" sound is built with the same flags
	    /// as the base one.
	    /// </summary>
	    internal ApproachingMinimumsAlert() : base("Approaching Minimums", "app_minimums.wav", 5+3+12)
	    {
		    _plusHundredAudio = new AudioElement("Plus 100", "plus_100.wav", false, null, true, 1);
	    }
    }

    internal class TerrainInhibitLatch : AlertBase
    {

	    private readonly MultiStateSwitch _data;

	    /// <summary>
	    /// Priority is the constant 11.
	    /// </summary>
	    internal TerrainInhibitLatch(MultiStateSwitch data) : base("Too low terrain", "too_low_terrain.wav", checked(2+3+6))
	    {
		    _data = data;
	    }
    }
    internal class FlightPhaseMonitor : AlertBase
    {

	    public double WindshearLevel;
	    public double Sensitivity;

        /// <summary>
        /// Strictly greater, so a level of exactly 30.0 does not count. The threshold is static, so
        /// every instance shares it.
        /// </summary>
        public bool IsAboveThreshold => WindshearLevel > _threshold;

        /// <summary>
        /// Virtual so a subclass can read these values from another source.
        /// </summary>
        public virtual double PrimaryValue => Aircraft.Instance._mhndmOLmtr8uM9SZ7H422oXMRgP;

        public virtual double SecondaryValue => Aircraft.Instance._js78u1rsVQbN3Omjr6LxX2yCiDG;

        public virtual double TertiaryValue => Aircraft.Instance._Ep7HhlMVyrM4Bab78ZbgjQN0Fhc;

	    private static double _threshold = 30.0;

        /// <summary>
        /// Priority 13 - 12 = 1, with a minimum interval of 5.
        /// </summary>
        internal FlightPhaseMonitor() : base("Windshear", "windshear.wav", 13 - 12)
	    {
	    }

	    internal override float GetMinimumInterval()
	    {
		    return 5f;
	    }
    }

    internal class FlapInhibitLogic : AlertBase
    {

	    private readonly MultiStateSwitch _data;

	    /// <summary>
	    /// Priority 15.
	    /// </summary>
	    internal FlapInhibitLogic(MultiStateSwitch data) : base("Too low flap", "too_low_flaps.wav", 6+3+6)
	    {
		    _data = data;
	    }
    }

    internal class GearInhibitMonitor : AlertBase
    {
	    private bool _latched;
	    private readonly MultiStateSwitch _data;

        /// <summary>
        /// Priority 14.
        /// </summary>
        internal GearInhibitMonitor(MultiStateSwitch data) : base("Too low gear", "too_low_gear.wav", 14)
	    {
		    _data = data;
	    }

	    /// <summary>
	    /// Clears only the latch; IsArmed is not reset here because base.Reset is not called.
	    /// </summary>
	    internal override void Reset()
	    {
		    _latched = false;
	    }
    }

    internal partial class AircraftStateItem : AlertBase
    {
	    private float _repeatInterval;
	    private bool _latched;

        /// <summary>
        /// Priority 18, with a repeat interval of 4 held in a field rather than a constant.
        /// </summary>
        internal AircraftStateItem(Aircraft aircraft) : base("Glideslope", "glideslope.wav", 10 + 4 + 4)
	    {
		    _repeatInterval = 4f;
		    // One handler object serves both seats, so the captain and first officer callbacks
		    // share the same aircraft and owner references.
		    GlideslopeInhibitHandlers handlers = new GlideslopeInhibitHandlers();
		    handlers.aircraft = aircraft;
            handlers.owner = this;
            new MultiStateSwitch("Glideslope push to inhibit", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_GS_PUSH_INHIBIT), ElementCategory._I3F8PqvRa38dic2JNw6ehWmdJcp, handlers.OnCaptainInhibitChanged, 
		        new[]
		        {
			        "Normal",
			        "Pushed"
		        });
            new MultiStateSwitch("Glideslope push to inhibit F/O", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_GS_PUSH_INHIBIT_FO), ElementCategory._I3F8PqvRa38dic2JNw6ehWmdJcp, handlers.OnFirstOfficerInhibitChanged, 
		        new[]
		        {
			        "Normal",
			        "Pushed"
		        });
            // The two lamps differ only in entity id and in which ActiveMode entry they take
            // (index 1 for captain, index 5 for first officer).
            new IndicatorLamp("Below GS CP", "BELOW G/S PUSH INHIBIT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_BELOW_GS_CP), ElementCategory._I3F8PqvRa38dic2JNw6ehWmdJcp, handlers.aircraft.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[1], handlers.GetCaptainIndicatorState, BeldaLor.IndicatorColor.YELLOW);
            new IndicatorLamp("Below GS FO", "BELOW G/S PUSH INHIBIT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_BELOW_GS_FO), ElementCategory._I3F8PqvRa38dic2JNw6ehWmdJcp, handlers.aircraft.ActiveMode._Nax0LPZ6DtAh3lz7MFDgE6zG5Bn[5], handlers.GetFirstOfficerIndicatorState, BeldaLor.IndicatorColor.YELLOW);
	    }

	    internal override float GetRepeatInterval()
	    {
		    return _repeatInterval;
	    }

	    /// <summary>
	    /// Like GearInhibitMonitor, this clears only the latch and leaves IsArmed untouched.
	    /// </summary>
	    internal override void Reset()
	    {
		    _latched = false;
	    }

	    private sealed partial class GlideslopeInhibitHandlers
	    {

		    public GlideslopeInhibitHandlers()
		    {
		    }

		    public AircraftStateItem owner;

		    public Aircraft aircraft;
	    }
    }

    internal class TerrainInhibitMonitor : AlertBase
    {

	    private readonly MultiStateSwitch _data;

	    /// <summary>
	    /// Priority 16.
	    /// </summary>
	    internal TerrainInhibitMonitor(MultiStateSwitch data) : base("Sinkrate", "sink_rate.wav", 16)
	    {
		    _data = data;
	    }
    }
    internal class TerrainInhibitCondition : AlertBase
    {

	    private readonly MultiStateSwitch _data;

        /// <summary>
        /// Priority 6 + 3 - 7 = 2.
        /// </summary>
        internal TerrainInhibitCondition(MultiStateSwitch data) : base("Pullup", "pull_up.wav", 6 + 3 - 7)
	    {
		    _data = data;
	    }

	    internal override float GetRepeatInterval()
	    {
            // Repeat interval 9 - 7 = 2, half the base default of 4.
            return 9 - 7;
	    }
    }

    internal class FlapInhibitMonitor : AlertBase
    {
	    private bool _latched;
	    /// <summary>
	    /// Nullable, so "no reference altitude yet" stays distinct from an altitude of zero.
	    /// </summary>
	    private double? _referenceAltitude;
	    private bool _useAlternateSource;
	    private readonly MultiStateSwitch _data;

        /// <summary>
        /// Priority 17.
        /// </summary>
        internal FlapInhibitMonitor(MultiStateSwitch data) : base("Dont sink", "dont_sink.wav", 17)
	    {
		    _data = data;
	    }
    }
}
