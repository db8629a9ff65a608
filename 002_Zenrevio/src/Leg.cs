/*
 * The abstract root for every leg type. It holds the panel context, exposes pass-through readings
 * from the panel and aircraft, and declares Execute and IsComplete for subclasses to fill in.
 * Distance, Calculate and CalculateOptional each run through a delegate fetched by key, cast to
 * its private delegate type and called with this leg.
 */
using System;
using System.Runtime.CompilerServices;

internal abstract class Leg
{
    internal AutopilotPanel Context;
    internal double Speed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Context.PitchAttitude;
        }
    }
    internal double Altitude
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Context.RollAttitude;
        }
    }
    internal double MagneticVariation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Context.Aircraft.MagneticVariation;
        }
    }
    internal double TurnRadius
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Context.Aircraft.TurnRadius;
        }
    }
    internal double Distance
    {
        get
        {
            return ((ValueGetter)Module1.Invoke.Invoke(1426)).Invoke(this);
        }
    }
    internal abstract void Execute(TimeSpan elapsed, int index);
    /// <summary>
    /// Defaults to an empty string, so it is not null unless null is assigned.
    /// </summary>
    public string Label = "";
    internal Leg(AutopilotPanel context)
    {
        Context = context;
    }
    internal double Calculate(float factor, double first, double second)
    {
        return ((CalculateHandler)Module1.Invoke.Invoke(1427)).Invoke(this, factor, first, second);
    }
    /// <summary>
    /// The optional limit may be null, and the fetched delegate receives it as given.
    /// </summary>
    internal double CalculateOptional(float? limit, bool enabled, double value)
    {
        return ((CalculateOptionalHandler)Module1.Invoke.Invoke(1428)).Invoke(this, limit, enabled, value);
    }
    /// <summary>
    /// By default any leg may start; ArcLeg and HoldPatternLeg override this with fetched checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual bool CanStart()
    {
        return true;
    }
    internal abstract bool IsComplete();
    private delegate double ValueGetter(Leg leg);
    private delegate double CalculateHandler(Leg leg, float factor, double first, double second);
    private delegate double CalculateOptionalHandler(Leg leg, float? limit, bool enabled, double value);
}
