/*
 * Defines five alert kinds derived from AlertBase, each passing a display name, a sound file name
 * and a number to the base constructor. Most checks are not written in place: a method looks up an
 * object in Module1.Invoke by a numeric key, casts it to a private delegate type matching its own
 * signature and calls it with the current instance. Each catch block only rethrows, so a failed
 * lookup, a failed cast or an exception inside the delegate reaches the caller unchanged.
 * TcasTrafficAlert extends TcasAlert and fixes its RA type to Traffic.
 */
using System;
using System.Runtime.CompilerServices;
using AlteLin;

/// <summary>
/// Low-airspeed alert whose inhibit and condition checks both come from keyed delegates that
/// receive this instance.
/// </summary>
class AirspeedLowAlert : AlertBase
{
    private BeldaLor.Weight? lastQuantity;
    private bool isTriggered;
    private double speedLimit;
    private double lastSpeed;
    private double speedTrend;

    internal AirspeedLowAlert()
        : base("Airspeed Low", "airspeed_low.wav", 15)
    {
        // A bool field already defaults to false, so this line only makes the untriggered starting
        // state explicit.
        isTriggered = false;
    }

    internal override bool IsInhibited
    {
        get
        {
            try
            {
                // An object of another type under this key makes the cast throw
                // InvalidCastException, which the catch passes on as is.
                return ((InhibitGetter)Module1.Invoke.Invoke(3104)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    internal override bool IsConditionMet()
    {
        try
        {
            // Same lookup pattern as IsInhibited but with a different key, so inhibit and
            // condition are separate delegates.
            return ((ConditionGetter)Module1.Invoke.Invoke(3105)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Each delegate takes the alert as an explicit argument, which is how the looked-up code is
    /// given the instance.
    /// </summary>
    private delegate bool InhibitGetter(AirspeedLowAlert alert);
    private delegate bool ConditionGetter(AirspeedLowAlert alert);
}


/// <summary>
/// Alert tied to a RunwayWarning.Side, with name, sound file and side all chosen by the caller.
/// </summary>
class ConditionalAlert : AlertBase
{
    private readonly RunwayWarning.Side side;

    internal ConditionalAlert(string name, string soundFile, RunwayWarning.Side side)
        : base(name, soundFile, 1)
    {
        this.side = side;
    }

    /// <summary>
    /// NoInlining keeps this a real call rather than a folded constant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsEnabled()
    {
        return true;
    }

    internal override bool IsConditionMet()
    {
        try
        {
            return ((ConditionGetter)Module1.Invoke.Invoke(3106)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsInhibited2()
    {
        try
        {
            return ((InhibitGetter)Module1.Invoke.Invoke(3107)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate bool ConditionGetter(ConditionalAlert alert);
    private delegate bool InhibitGetter(ConditionalAlert alert);
}


/// <summary>
/// One class serves every RA type; each instance stores the raType it was built with.
/// </summary>
class TcasAlert : AlertBase
{
    private BeldaLor.TCASRAEnum raType;

    internal TcasAlert(string name, string soundFile, BeldaLor.TCASRAEnum raType)
        : base(name, soundFile, 22)
    {
        this.raType = raType;
    }

    internal override bool IsConditionMet()
    {
        try
        {
            return ((ConditionGetter)Module1.Invoke.Invoke(3108)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// NoInlining keeps this a real call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsInhibited2()
    {
        return !IsConditionMet();
    }

    private delegate bool ConditionGetter(TcasAlert alert);
}


/// <summary>
/// Clear-of-conflict alert with a fixed name and sound file, and separate keyed delegates for
/// condition and inhibit.
/// </summary>
class TcasClearOfConflictAlert : AlertBase
{
    bool wasActive;

    internal TcasClearOfConflictAlert()
        : base("TCAS Clear of conflict", "tcas_clearofconflict.wav", 22)
    {
    }

    internal override bool IsConditionMet()
    {
        try
        {
            return ((ConditionGetter)Module1.Invoke.Invoke(3109)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsInhibited2()
    {
        try
        {
            return ((InhibitGetter)Module1.Invoke.Invoke(3110)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate bool ConditionGetter(TcasClearOfConflictAlert alert);
    private delegate bool InhibitGetter(TcasClearOfConflictAlert alert);
}


/// <summary>
/// Traffic advisory built on TcasAlert with RA type Traffic; it replaces both the condition and the
/// negated-condition inhibit of its base.
/// </summary>
class TcasTrafficAlert : TcasAlert
{
    private int lastState;

    internal TcasTrafficAlert()
        : base("TCAS Traffic", "tcas_traffic2.wav", BeldaLor.TCASRAEnum.Traffic)
    {
    }

    internal override bool IsConditionMet()
    {
        try
        {
            return ((ConditionGetter)Module1.Invoke.Invoke(3111)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Private range reading from a keyed delegate returning int, as is Altitude below.
    /// </summary>
    int Range
    {
        get
        {
            try
            {
                return ((RangeGetter)Module1.Invoke.Invoke(3112)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    int Altitude
    {
        get
        {
            try
            {
                return ((AltitudeGetter)Module1.Invoke.Invoke(3113)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Overrides TcasAlert's version, so inhibition here no longer follows the negated condition.
    /// </summary>
    internal override bool IsInhibited2()
    {
        try
        {
            return ((InhibitGetter)Module1.Invoke.Invoke(3114)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate bool ConditionGetter(TcasTrafficAlert alert);
    private delegate int RangeGetter(TcasTrafficAlert alert);
    private delegate int AltitudeGetter(TcasTrafficAlert alert);
    private delegate bool InhibitGetter(TcasTrafficAlert alert);
}
