/*
 * Turns a set of two-line orbital elements and a gravity model into orbit geometry and a
 * propagator for positions over time. The constructor first stores the elements and reads each
 * value, with angles through ReadElement and the rest through GetField. It then recovers the mean
 * motion and semi-major axis with two corrections, and derives the semi-minor axis and the perigee
 * and apogee heights. Last, it builds DeepSpacePropagator or NearEarthPropagator according to
 * GetCacheAge; this must come last because the propagator's constructor reads this object's
 * getters. Name, cache age, positions and element reads are each done by a delegate fetched from
 * Module1.Invoke and called with this instance.
 */
using System;

namespace Dispatch;

internal partial class Satellite : ITimeConverter
{
    /// <summary>
    /// The constructor sets this to a span of minus one second. GetCacheAge doesn't read it
    /// directly; it returns whatever its delegate returns.
    /// </summary>
    private TimeSpan _cacheAge;

    /// <summary>
    /// Filled by ReadElement. The constructor passes it to Math.Cos, which treats it as radians.
    /// </summary>
    private double _inclination;

    /// <summary>
    /// Taken straight from GetField. It must stay below 1, or the 1 − e² terms in the constructor
    /// reach zero or go negative and give infinity or NaN.
    /// </summary>
    private double _eccentricity;

    private double _raan;

    private double _argPerigee;

    /// <summary>
    /// Taken unchanged from GetField. NearEarthPropagator multiplies it into its _omgcof and _xmcof
    /// coefficients.
    /// </summary>
    private double _bStarDrag;

    private double _meanMotionDt;

    private double _meanAnomaly;

    private double _meanMotion;

    /// <summary>
    /// Measured in Earth radii. The constructor subtracts 1 and scales by EarthRadiusKm to get the
    /// perigee and apogee heights.
    /// </summary>
    private double _semiMajorAxis;

    private double _semiMinorAxis;

    /// <summary>
    /// Mean motion in radians per minute after the second correction. It comes out below the raw
    /// rate whenever that correction is positive.
    /// </summary>
    private double _recoveredMeanMotion;

    /// <summary>
    /// Height above the Earth's surface in kilometres, not distance from the centre; _apogee is
    /// measured the same way.
    /// </summary>
    private double _perigee;

    private double _apogee;

    /// <summary>
    /// Source of every element value and of Line1, Line2, the title and the name. The constructor
    /// sets it before anything else reads it.
    /// </summary>
    private TwoLineElements _elements;

    private SatelliteState _state;

    private GravityModel _gravityModel;

    /// <summary>
    /// Stays null until the end of the constructor, so nothing the constructor calls before that
    /// point can use it.
    /// </summary>
    private PropagatorBase _propagator;

    private TwoLineElements Elements
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _elements;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _elements = value;
        }
    }

    public string Line1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return Elements.Line1;
        }
    }

    public string Line2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return Elements.Line2;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public SatelliteState GetCurrentState()
    {
        return _state;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    private void SetCurrentState(SatelliteState value)
    {
        _state = value;
    }

    /// <summary>
    /// Converts EpochTime on every call instead of caching the DateTime.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public DateTime GetEpoch()
    {
        return EpochTime.ToTime();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public GravityModel GetGravityModel()
    {
        return _gravityModel;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    private void SetGravityModel(GravityModel value)
    {
        _gravityModel = value;
    }

    private PropagatorBase Propagator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _propagator;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _propagator = value;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetSemiMajorAxis()
    {
        return _semiMajorAxis;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetSemiMinorAxis()
    {
        return _semiMinorAxis;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetRecoveredMeanMotion()
    {
        return _recoveredMeanMotion;
    }

    /// <summary>
    /// Twice the semi-major axis, so it stays in Earth radii; GetMinorAxis does the same with the
    /// semi-minor axis.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetMajorAxis()
    {
        return 2.0 * GetSemiMajorAxis();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetMinorAxis()
    {
        return 2.0 * GetSemiMinorAxis();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetPerigee()
    {
        return _perigee;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetApogee()
    {
        return _apogee;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetInclination()
    {
        return _inclination;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetEccentricity()
    {
        return _eccentricity;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetRaan()
    {
        return _raan;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetArgPerigee()
    {
        return _argPerigee;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetBStarDrag()
    {
        return _bStarDrag;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public double GetMeanMotionDt()
    {
        return _meanMotionDt;
    }

    /// <summary>
    /// Public because NearEarthPropagator reads it to fill its cached cosine-based and sine terms.
    /// </summary>
    public double MeanAnomaly
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meanAnomaly;
        }
    }

    /// <summary>
    /// Raw value from GetField, before any correction; the constructor uses it to seed
    /// radPerMinute.
    /// </summary>
    private double MeanMotion
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meanMotion;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public string GetTitle()
    {
        return Elements.Title;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public string GetSatelliteName()
    {
        return Elements.Name;
    }

    /// <summary>
    /// Result comes from a NameDelegate fetched from Module1.Invoke and called with this instance.
    /// The catch rethrows with throw;, so exceptions keep their original stack trace.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string GetName()
    {
        try
        {
            return ((NameDelegate)Module1.Invoke.Invoke(18509)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Same dispatch pattern as GetName. The constructor calls it before Propagator is assigned, so
    /// its delegate must not need a propagator.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public TimeSpan GetCacheAge()
    {
        try
        {
            return ((CacheAgeDelegate)Module1.Invoke.Invoke(18510)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Order matters here. Elements and the gravity model are stored first because every later read
    /// goes through them. The derived values come next, and Propagator comes last.
    /// </summary>
    public Satellite(TwoLineElements elements, GravityModel gravityModel)
    {
        // Sets the starting cache age before GetCacheAge is consulted below.
        _cacheAge = new TimeSpan(0, 0, 0, -1);
        Elements = elements;
        SetGravityModel(gravityModel);
        // EpochTime has to be set here, before GetEpoch or TimeSinceEpoch are used.
        EpochTime = Elements.Epoch;
        // Inclination, RAAN, argument of perigee and mean anomaly go through ReadElement.
        // Eccentricity, drag and the two mean-motion values come straight from GetField.
        _inclination = ReadElement(TwoLineElements.OrbitalElement.Inclination);
        _eccentricity = Elements.GetField(TwoLineElements.OrbitalElement.Eccentricity);
        _raan = ReadElement(TwoLineElements.OrbitalElement.Raan);
        _argPerigee = ReadElement(TwoLineElements.OrbitalElement.ArgPerigee);
        _bStarDrag = Elements.GetField(TwoLineElements.OrbitalElement.BStarDrag);
        _meanMotionDt = Elements.GetField(TwoLineElements.OrbitalElement.MeanMotionDt);
        _meanAnomaly = ReadElement(TwoLineElements.OrbitalElement.MeanAnomaly);
        _meanMotion = Elements.GetField(TwoLineElements.OrbitalElement.MeanMotion);
        // The factor is 2π over 1440, turning rounds per day into radians per minute. Example: a
        // MeanMotion of 15 gives 15 × 6.2832 / 1440 ≈ 0.06545.
        double radPerMinute = MeanMotion * 6.283185307179586 / 1440.0;
        // Kepler's third law in the gravity model's units: a = (Xke / n)^(2/3).
        double semiMajorEstimate = Math.Pow(GetGravityModel().Xke / radPerMinute, 0.6666666666666666);
        double eccentricity = GetEccentricity();
        double inclination = GetInclination();
        // Shared factor for both corrections. It is zero when 3·cos²i = 1, and then the axis and
        // mean motion keep their first estimates.
        double temp = 1.5 * GetGravityModel().Ck2 * (3.0 * MathUtil.Sqr(Math.Cos(inclination)) - 1.0) / Math.Pow(1.0 - eccentricity * eccentricity, 1.5);
        double firstCorrection = temp / (semiMajorEstimate * semiMajorEstimate);
        // Series correction of the first estimate: a1·(1 − d1·(1/3 + d1·(1 + k·d1))), with k the
        // fixed coefficient shown. For small d1 this is close to a1·(1 − d1/3).
        double correctedAxis = semiMajorEstimate * (1.0 - firstCorrection * (0.3333333333333333 + firstCorrection * (1.0 + 1.654320987654321 * firstCorrection)));
        // Recomputed from the corrected axis and then applied twice: the rate is divided by (1 +
        // d0) and the axis by (1 − d0).
        double secondCorrection = temp / (correctedAxis * correctedAxis);
        _recoveredMeanMotion = radPerMinute / (1.0 + secondCorrection);
        _semiMajorAxis = correctedAxis / (1.0 - secondCorrection);
        // b = a·√(1 − e²), so e = 0 gives a circle with b equal to a.
        _semiMinorAxis = _semiMajorAxis * Math.Sqrt(1.0 - eccentricity * eccentricity);
        // Example: a = 1.0636 and e = 0.001 with EarthRadiusKm of 6378 give a perigee of 6378 ×
        // (1.0625 − 1) ≈ 399 km. The apogee line below gives 6378 × (1.0647 − 1) ≈ 412 km.
        _perigee = GetGravityModel().EarthRadiusKm * (_semiMajorAxis * (1.0 - eccentricity) - 1.0);
        _apogee = GetGravityModel().EarthRadiusKm * (_semiMajorAxis * (1.0 + eccentricity) - 1.0);
        // A GetCacheAge of 225 minutes or more selects DeepSpacePropagator. Anything less,
        // including a negative span, selects NearEarthPropagator.
        if (GetCacheAge().TotalMinutes >= 225.0)
        {
            Propagator = new DeepSpacePropagator(this);
        }
        else
        {
            Propagator = new NearEarthPropagator(this);
        }
    }

    /// <summary>
    /// Position at a count of minutes, computed by a delegate from Module1.Invoke called with this
    /// instance; ToTimeOffset(double) forwards here.
    /// </summary>
    public EciCoordinate PositionEci2(double minutes)
    {
        try
        {
            return ((PositionByMinutesDelegate)Module1.Invoke.Invoke(18511)).Invoke(this, minutes);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Same as PositionEci2 but keyed by a DateTime; ToTimeOffset(DateTime) forwards here.
    /// </summary>
    public EciCoordinate PositionEci3(DateTime time)
    {
        try
        {
            return ((PositionByTimeDelegate)Module1.Invoke.Invoke(18512)).Invoke(this, time);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Marked Obsolete, so direct uses warn at compile time, but the call still works.
    /// NamedSatellite.GetSchedule reaches the DateTime overload through ITimeConverter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [Obsolete("Use PositionEci()")]
    public EciCoordinate ToTimeOffset(double minutes)
    {
        return PositionEci2(minutes);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [Obsolete("Use PositionEci()")]
    public EciCoordinate ToTimeOffset(DateTime time)
    {
        return PositionEci3(time);
    }

    /// <summary>
    /// Negative when the time is before the epoch. DateTime subtraction ignores Kind, so the time
    /// must be in the same zone as the epoch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TimeSpan TimeSinceEpoch(DateTime time)
    {
        return time - GetEpoch();
    }

    /// <summary>
    /// Uses UtcNow, so the result is right only if GetEpoch yields a UTC time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TimeSpan TimeSinceEpoch()
    {
        return TimeSinceEpoch(DateTime.UtcNow);
    }

    /// <summary>
    /// Delegate-backed read used for four of the angles in the constructor. Its results are passed
    /// to Math.Cos and Math.Sin, which treat them as radians.
    /// </summary>
    protected double ReadElement(TwoLineElements.OrbitalElement element)
    {
        try
        {
            return ((ElementDelegate)Module1.Invoke.Invoke(18513)).Invoke(this, element);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Same dispatch pattern as ReadElement but with its own delegate type; the constructor doesn't
    /// call it.
    /// </summary>
    protected double ReadElementFallback(TwoLineElements.OrbitalElement element)
    {
        try
        {
            return ((ElementFallbackDelegate)Module1.Invoke.Invoke(18514)).Invoke(this, element);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Each looked-up delegate is cast to one of these signatures. A delegate of the wrong type
    /// throws InvalidCastException at the call.
    /// </summary>
    private delegate string NameDelegate(Satellite satellite);

    private delegate TimeSpan CacheAgeDelegate(Satellite satellite);

    private delegate EciCoordinate PositionByMinutesDelegate(Satellite satellite, double minutes);

    private delegate EciCoordinate PositionByTimeDelegate(Satellite satellite, DateTime time);

    private delegate double ElementDelegate(Satellite satellite, TwoLineElements.OrbitalElement element);

    private delegate double ElementFallbackDelegate(Satellite satellite, TwoLineElements.OrbitalElement element);
}
