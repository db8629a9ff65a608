/*
 * Pairs a Satellite, built from two-line elements and a gravity model, with a display name.
 * Schedule queries go to that satellite as position requests at a given time.
 */
using System;

namespace Dispatch;

internal class NamedSatellite : ICalendarSource
{
    private string _name;

    private ITimeConverter _satellite;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public string GetName()
    {
        return _name;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    private void SetName(string value)
    {
        _name = value;
    }

    public ITimeConverter Satellite
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _satellite;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set
        {
            _satellite = value;
        }
    }

    /// <summary>
    /// An empty name, the default, falls back to the wrapped satellite's SatelliteName. A null name
    /// is not equal to "", so it is stored as null. The name can't change later because SetName is
    /// private.
    /// </summary>
    public NamedSatellite(TwoLineElements elements, GravityModel gravityModel, string name = "")
    {
        Satellite = new Satellite(elements, gravityModel);
        if (name == "")
        {
            SetName(Satellite.SatelliteName);
        }
        else
        {
            SetName(name);
        }
    }

    /// <summary>
    /// Forwards to the wrapped satellite's ToTimeOffset(DateTime) through ITimeConverter; the name
    /// plays no part.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EciCoordinate GetSchedule(DateTime time)
    {
        return Satellite.ToTimeOffset(time);
    }

}
