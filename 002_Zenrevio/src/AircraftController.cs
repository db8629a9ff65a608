/*
 * Defines a generic controller over an aircraft state type and its non-generic abstract base,
 * which keeps a static current instance, shared regexes for fault commands and the abstract values
 * each concrete controller must supply. PropertyMeta-tagged properties act as named commands:
 * setters reposition the aircraft, delete a flight file, edit stored company routes, manage
 * cockpit setups, mute audio or advance the phase, and getters report state. Company routes are
 * read through a cached tuple array that UpdateCompanyRoutes rebuilds only when the stored list
 * changes. Mute state is shared between automatic muting in UpdateMuteState and manual muting
 * through Mute, with manuallyMuted keeping a manual mute from being lifted automatically.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using GalveVio;
using AlteLin;

public abstract class AircraftController<T0> : AircraftController where T0 : IAircraftState
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IAircraftState GetAircraftState()
    {
        return Aircraft;
    }

    [PropertyMeta("aircraft.reposition", "Reposition aircraft", Order = 2)]
    public RepositionData Reposition
    {
        set
        {
            // The fourth constructor argument is always 0 rather than taken from value; the built
            // position is handed to the abstract Send, so delivery is up to the concrete
            // controller.
            var rep = new AircraftPosition2(value.Latitude, value.Longitude, value.Altitude, 0d, value.Pitch, value.Bank, value.HeadingMagnetic, value.Ias, value.OnGround);

            Send(rep);
        }
    }

    [PropertyMeta("aircraft.repositionLatLonHeading", "Reposition aircraft with latitude, longitude and heading only", Order = 2)]
    public RepositionLatLonHeadingData RepositionLatLonHeading
    {
        // Unlike Reposition, this bypasses Send and calls the state object directly, using true
        // heading and no altitude or attitude.
        set => Aircraft.SetPosition(value.Latitude, value.Longitude, value.HeadingTrue);
    }

    [PropertyMeta("simulator.flight.delete", "Delete a flight by setting its file name")]
    public string DeleteFlight
    {
        set
        {
            string standaloneFlightsFolder;
            try
            {
                // A null folder means there is nowhere to delete from, so the setter does nothing.
                standaloneFlightsFolder = Simulation.ParkingManager.QueryText();

                if (standaloneFlightsFolder == null)
                    return;
                // Appending the separator before GetFullPath makes baseFolder end in a separator,
                // so a sibling folder such as "Flights2" cannot pass the prefix check against
                // "Flights".
                string baseFolder = System.IO.Path.GetFullPath(standaloneFlightsFolder + System.IO.Path.DirectorySeparatorChar);
                string path = System.IO.Path.GetFullPath(standaloneFlightsFolder + System.IO.Path.DirectorySeparatorChar + value);

                // Rejects names that resolve outside the folder, e.g. "..\x.flt", and an empty
                // name that resolves to the folder itself (equal length); the comparison ignores
                // case.
                if (!path.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || path.Length == baseFolder.Length)
                    return;

                // A missing file is skipped; invalid path characters or IO errors fall to the
                // catch and are discarded.
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }

    [PropertyMeta("companyRoutes.getAll", "Get all stored company routes (item1 = name, item2 = route string)", Order = 2)]
    public SdkTuple[] CompanyRoutes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return companyRoutes;
        }
    }

    [PropertyMeta("companyRoutes.add", "Add new stored company route (format: \"name:route\")")]
    public string AddCompanyRoute
    {
        set
        {

            // The value must contain a colon: without one IndexOf returns -1 and Substring throws;
            // the name is the text before the first colon.
            string n = value.Substring(0, value.IndexOf(":", StringComparison.InvariantCulture));
            // Everything after the first colon is the route, so "A:B:C" gives name "A" and route
            // "B:C".
            var r = CyvoTor.CompanyRoute.parse(value.Substring(value.IndexOf(":", StringComparison.InvariantCulture) + 1), out _);
            // A route string that parse cannot read is dropped without storing anything.
            if (r == null)
                return;
            r.register(n);
            // save runs after every add and delete so companyroutes.xml follows the change.
            CyvoTor.CompanyRoute.save();
        }
    }

    [PropertyMeta("companyRoutes.delete", "Delete stored company route with specified name")]
    public string DeleteCompanyRoute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Deletion is followed by save, matching the add path, so the stored file reflects the
            // removal.
            CyvoTor.CompanyRoute.delete(value);
            CyvoTor.CompanyRoute.save();
        }
    }

    [PropertyMeta("system.config.cockpitSetup.current", "Returns name of currently load cockpit setup")]
    public string CurrentCockpitSetup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => ICockpitSettings.Instance.GetDisplayName();
    }

    [PropertyMeta("system.config.cockpitSetup.store", "Stores cockpit setup as cockpit setup with given name")]
    public string StoreCockpitSetup
    {
        set
        {
            // Null or empty names are ignored here and in the delete and load setters.
            if (string.IsNullOrEmpty(value))
                return;
            ICockpitSettings.Instance.SetSetting(value);
        }
    }

    [PropertyMeta("system.config.cockpitSetup.delete", "Deletes cockpit setup with given name")]
    public string DeleteCockpitSetup
    {
        set
        {
            if (string.IsNullOrEmpty(value))
                return;
            ICockpitSettings.Instance.RemoveSetting(value);
        }
    }

    [PropertyMeta("system.config.cockpitSetup.load", "Loads cockpit setup with given name")]
    public string LoadCockpitSetup
    {
        set
        {
            if (string.IsNullOrEmpty(value))
                return;
            ICockpitSettings.Instance.LoadProfile(value);
        }
    }

    /// <summary>
    /// Primary state object, returned by GetAircraftState and read by the mute logic.
    /// </summary>
    private T0 aircraft;
    private T0 secondaryAircraft;
    /// <summary>
    /// Current mute state as last applied to AudioService through SetMuted.
    /// </summary>
    private bool muted;
    public T0 Aircraft
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return aircraft;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            aircraft = value;
        }
    }

    public T0 SecondaryAircraft
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return secondaryAircraft;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            secondaryAircraft = value;
        }
    }

    /// <summary>
    /// Automatic muting: mute when paused, in a menu, loading or inactive, unmute when none holds;
    /// a manual mute returns early, so it is never lifted here.
    /// </summary>
    protected virtual void UpdateMuteState()
    {
        if (manuallyMuted)
            return;

        bool flag = Aircraft.IsPaused;

        bool flag2;
        // Being in a menu or loading counts as inactive regardless of IsInactive.
        if (!Aircraft.IsInMenu &&
            !this.Aircraft.IsLoading)
        {
            flag2 = Aircraft.IsInactive;
        }
        else
        {
            flag2 = true;
        }

        bool flag3 = flag2;


        // Acts only on a change of state; auto-muting passes manual false, so manuallyMuted stays
        // false and a later update may unmute.
        if ((flag || flag3) && !muted)
        {
            SetMuted(true, false);
            return;
        }

        if (!flag && !flag3 && muted)
        {
            SetMuted(false);
        }
    }

    protected void SetMuted(bool mute, bool manual = false)
    {
        // When the state is unchanged nothing happens, including the manual flag, which the Mute
        // setter handles itself.
        if (muted == mute)
            return;

        // The flag is set only by a manual mute; a manual or automatic unmute clears it, letting
        // UpdateMuteState take over again.
        manuallyMuted = (manual && mute);
        muted = mute;
        AudioService.Instance.SetAllMuted(mute);
    }

    private bool manuallyMuted;

    [PropertyMeta("simulator.mute", "Control for muting GalbeRiaAudio instances")]
    public bool Mute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => muted;
        set
        {
            // If already muted automatically and Mute is set true, only the flag changes, so the
            // mute becomes manual and survives the next UpdateMuteState.
            if (value != muted)
                SetMuted(value, true);
            else
                manuallyMuted = value;

            var castSim = Aircraft;

            // After the step above muted equals value, so SoundEnabled is set to !value only when
            // it differs.
            if (!value != castSim.SoundEnabled)
            {
                castSim = Aircraft;
                castSim.SoundEnabled = !muted;
            }
        }
    }

    [PropertyMeta("control.state", "Sets aircraft to a certain state", Order = 2)]
    public AircraftPhase State
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => IndicatorBus.Advance(value);
    }

    /// <summary>
    /// Returns two entries, for master indices 0 and 1.
    /// </summary>
    public bool[] GetMasterStates() => new[] { Aircraft.GetMasterState(0), Aircraft.GetMasterState(1) };

    /// <summary>
    /// Starts empty so CompanyRoutes returns an empty array rather than null before the first
    /// update.
    /// </summary>
    protected GalveVio.SdkTuple[] companyRoutes = new GalveVio.SdkTuple[0];

    /// <summary>
    /// Replaces the cached array only when the stored routes differ, so readers keep the same array
    /// reference while nothing changes.
    /// </summary>
    protected void UpdateCompanyRoutes()
    {
        var l = CyvoTor.CompanyRoute.all().ToList();

        var anyStateChanges = l.Count != companyRoutes.Length;

        // if count didn't change; ensure no changes occurred
        if (!anyStateChanges)
        {
            foreach (var y in l)
            {
                if (!companyRoutes.Any(x => (string)x.Item1 == y.name && (string)x.Item2 == y.input))
                {
                    anyStateChanges = true;
                    break;
                }
            }
        }

        // if previous are clear; ensure the reverse is also true (due to asymmetry of Any)
        if (!anyStateChanges)
        {
            // Needed for duplicates: list [A,A] against cache [A,B] passes the forward check,
            // since each A is found, but here B is missing from the list, so a change is flagged.
            foreach (var x in companyRoutes)
            {
                if (!l.Any(y => y.name == (string)x.Item1 && y.input == (string)x.Item2))
                {
                    anyStateChanges = true;
                    break;
                }
            }
        }

        if (!anyStateChanges)
            return;

        // The new array follows the stored list's order and is assigned in one step at the end.
        var n = new GalveVio.SdkTuple[l.Count];

        for (var i = 0; i < l.Count; i++)
            n[i] = new SdkTuple(l[i].name, l[i].input);

        companyRoutes = n;
    }
}

public abstract class AircraftController
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected AircraftController()
    {

    }

    public static uint Counter;

    public static Random Rng = new Random();

    /// <summary>
    /// ValueRange.ParseText's ADIRU fault commands: a fault phrase ("IRS 2 FAIL", "ADIRU2 FAULT") is
    /// rewritten to "ADIRU n FAULT ", whose unit number and remainder AdiruNumberRegex takes; the
    /// remainder's speed is an explicit "n KT", or "LOW n"/"LOW-n" (20 + n) or "HIGH n"/"HIGH-n"
    /// (50 + n).
    /// </summary>
    public static readonly Regex AdiruFaultRegex = new Regex(@"\b(?:ADIRU|IRS)\s*(\d+)\s*(?:FAULT|FAIL)\b\s*", RegexOptions.IgnoreCase);
    /// <summary>
    /// Group 1 is the unit number and group 2 the remainder to the end of the text; Singleline lets
    /// the remainder span newlines, and the single spaces match the rewritten form only.
    /// </summary>
    public static readonly Regex AdiruNumberRegex = new Regex(@"\bADIRU (\d+) FAULT\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    /// <summary>
    /// Matches forms such as "250 KT", "250KTS" or "12.5 kt"; group 1 is the number.
    /// </summary>
    public static readonly Regex SpeedRegex = new Regex(@"\b(\d+(?:\.\d+)?)\s*KTS?\b", RegexOptions.IgnoreCase);
    public static readonly Regex LowSpeedRegex = new Regex(@"\bLOW\s+(\d+(?:\.\d+)?)\b", RegexOptions.IgnoreCase);
    /// <summary>
    /// Unlike the spaced form, no word boundary follows the number, so "LOW-5X" still yields 5.
    /// </summary>
    public static readonly Regex LowSpeedRangeRegex = new Regex(@"\bLOW-(\d+(?:\.\d+)?)", RegexOptions.IgnoreCase);
    public static readonly Regex HighSpeedRegex = new Regex(@"\bHIGH\s+(\d+(?:\.\d+)?)\b", RegexOptions.IgnoreCase);
    public static readonly Regex HighSpeedRangeRegex = new Regex(@"\bHIGH-(\d+(?:\.\d+)?)", RegexOptions.IgnoreCase);

    /// <summary>
    /// Backing field for Instance; being protected, it can be assigned only from this class or its
    /// subclasses.
    /// </summary>
    protected static AircraftController current;

    public static AircraftController Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => current;
    }

    /// <summary>
    /// Lets code holding only the non-generic base reach the state object, which the generic
    /// subclass returns as its Aircraft.
    /// </summary>
    public abstract IAircraftState GetAircraftState();

    public abstract double Lower { get; }
    public abstract double Upper { get; }

    public abstract double Current2 { get; set; }

    public abstract double Step { get; }

    public abstract double Span { get; }
    public abstract double Offset { get; set; }

    public abstract double Scale { get; }

    public abstract double Target { get; set; }

    public abstract double Weight { get; }

    public abstract double Limit { get; }

    public abstract double Gain { get; set; }

    public abstract double UnitDivisor { get; }

    public abstract double[] Samples();

    public abstract double Total();

    [PropertyMeta("aircraft.time", "Aircraft time (considering option if actual or simulator time should be used)")]
    public abstract DateTime Stamp { get; }
    public abstract double Ratio { get; }
    public abstract BeldaLor.Weight Mode();
    public abstract List<ZenreVio.Point2D> GetPoints();
    public abstract double Radius { get; }
    public abstract bool IsClosed2();
    public abstract bool IsEmpty();
    public abstract string GetText(int index);
    public abstract bool IsOpen2 { get; }
    /// <summary>
    /// Called by the Reposition setter in the generic subclass with the position it builds.
    /// </summary>
    public abstract void Send(AircraftPosition2 position);
    public abstract bool IsValid2 { get; }
    public abstract double Compute();
    public abstract GalveVio.Weather.Observation GetWeatherObservation(string id);
    public abstract void SetWeatherObservation(GalveVio.Weather.Observation observation);
    public abstract void ApplyWeatherTheme(WeatherTheme theme);
}
