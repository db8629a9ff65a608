/*
 * Near-earth propagator that works out five coefficients from the satellite's elements once, at
 * construction. Position requests go to a delegate fetched by number.
 */
using System;

namespace Dispatch;

internal class NearEarthPropagator : PropagatorBase
{
    private readonly double _c5;

    private readonly double _omgcof;

    private readonly double _xmcof;

    private readonly double _delmo;

    private readonly double _sinmo;

    public NearEarthPropagator(Satellite satellite)
        : base(satellite)
    {
        _c5 = 2d * Coef1 * Aodp * Betao2 * (1.0 + 2.75 * (Etasq + Eeta) + Eeta * Etasq);
        _omgcof = Satellite.GetBStarDrag() * C3 * Math.Cos(Satellite.GetArgPerigee());
        // This is double division, so an Eeta of zero gives infinity or NaN rather than an
        // exception.
        _xmcof = -0.6666666666666666 * Coef * Satellite.GetBStarDrag() * 1.0 / Eeta;
        _delmo = Math.Pow(1.0 + Eta * Math.Cos(Satellite.MeanAnomaly), 3.0);
        _sinmo = Math.Sin(Satellite.MeanAnomaly);
    }

    public override EciCoordinate PositionEci(double minutes)
    {
        try
        {
            // Casts the fetched delegate and calls it with this instance and the minutes. A
            // delegate of the wrong type throws InvalidCastException here, and the catch rethrows
            // with the stack trace unchanged.
            return ((NearEarthPositionDelegate)Module1.Invoke.Invoke(18508)).Invoke(this, minutes);
        }
        catch
        {
            throw;
        }
    }

    private delegate EciCoordinate NearEarthPositionDelegate(NearEarthPropagator propagator, double minutes);
}
