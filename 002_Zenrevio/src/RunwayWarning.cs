/*
 * Each RunwayWarning stores a latitude and longitude and, when constructed, registers itself with
 * Aircraft.Instance and in a shared static list. Static fields hold the current and pending
 * callouts, the current warning level and mode, and first-run and initialized flags, shared across
 * every instance.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

internal class RunwayWarning
{
    private static List<RunwayWarning> _warnings = new List<RunwayWarning>();
    internal static RunwayCallout _currentCallout;
    internal static RunwayCallout _pendingCallout;
    private static bool _firstRun = true;

    private static bool _initialized;

    public double Latitude;
    public double Longitude;

    public enum WarningLevel : int
    {
        none,
        caution,
        warningApproach,
        warningTakeoff
    }

    public static RunwayWarning.WarningLevel CurrentLevel = RunwayWarning.WarningLevel.none;

    public enum WarningMode : int
    {
        inhibit,
        takeoff,
        approach
    }

    public static RunwayWarning.WarningMode CurrentMode = RunwayWarning.WarningMode.inhibit;

    internal static bool IsCalloutActive { [MethodImpl(MethodImplOptions.NoInlining)] get { return _currentCallout != null; } }

    public RunwayWarning(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;

        Aircraft.Instance.AddRunwayWarning(this);
        // Locks the shared list while adding, so additions made under the same lock on other
        // threads do not interleave.
        lock (_warnings)
        {
            _warnings.Add(this);
        }

    }
}
