/*
 * Models one static port: its pressure, failure and blocked state, static altitude, pressure rate
 * and a DataStruct. Each of these comes from a delegate fetched from Module1.Invoke by a fixed key
 * and called with this port. Each port belongs to one aircraft and, through AirDataUnit, is handed
 * to the pitot probe at the same index. The constructor may create blocked and ADM failure
 * elements, and a change to the blocked failure is routed through OnBlockedChanged using the same
 * dispatch.
 */
using BeldaLor.Zentenor429;
using AlteLin;

class StaticPort : Element
{
    private Aircraft aircraft;
    /// <summary>
    /// Both failure elements stay null unless port failures are enabled, and admFailure also needs
    /// hasAdm.
    /// </summary>
    private NetworkElement portBlockedFailure;
    private NetworkElement admFailure;
    private double cachedValue1;
    private double cachedValue2;

    [DisplayText]
    public double Pressure
    {
        get
        {
            try
            {
                return ((StaticPort.PressureGetter)Module1.Invoke.Invoke(423))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    public bool IsFailed
    {
        get
        {
            try
            {
                return ((StaticPort.IsFailedGetter)Module1.Invoke.Invoke(424))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    /// <summary>
    /// Kept separate from IsFailed and dispatched under its own key 425, so a blocked port and a
    /// failed port can be queried apart.
    /// </summary>
    public bool IsStaticBlocked
    {
        get
        {
            try
            {
                return ((StaticPort.IsStaticBlockedGetter)Module1.Invoke.Invoke(425))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    /// <summary>
    /// The name "ALTN" yields the element name "ALTN Static port". Because AirDataUnit passes
    /// hasAdm false for it, that port gets no ADM failure even when port failures are enabled.
    /// </summary>
    public StaticPort(string name, Aircraft aircraft, bool hasAdm)
        : base(name + " Static port")
    {
        this.aircraft = aircraft;
        if (AircraftOptions.FeatureFlags.PortFailuresEnabled)
        {
            this.portBlockedFailure = new NetworkElement(
                "Static port blocked " + name,
                null,
                new CyvoTor.ATA(
                    new short[] { (short)34 }),
                "Static port blocked " + name,
                "AD Static port blocked",
                name,
                new FailureArming[1]);
            // Only the blocked failure is hooked. Its Changed event runs OnBlockedChanged, which
            // calls the delegate under key 426 with this port.
            this.portBlockedFailure.Changed += new NetworkElement.ElementChangedHandler(this.OnBlockedChanged);
            if (hasAdm)
            {
                this.admFailure = new NetworkElement(
                "Static ADM failed " + name,
                null,
                new CyvoTor.ATA(
                    new short[] { (short)34 }),
                "Static ADM failed " + name,
                "AD Static ADM failed",
                name,
                new FailureArming[1]);
            }
        }
    }

    private void OnBlockedChanged()
    {
        try
        {
            ((StaticPort.BlockedChangedHandler)Module1.Invoke.Invoke(426))(this);
        }
        catch
        {
            throw;
        }
    }

    [DisplayText]
    public double StaticAltitude
    {
        get
        {
            try
            {
                return ((StaticPort.StaticAltitudeGetter)Module1.Invoke.Invoke(427))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public DataStruct StaticZentenorData
    {
        get
        {
            try
            {
                return ((StaticPort.StaticZentenorDataGetter)Module1.Invoke.Invoke(428))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public double StaticPressureRate
    {
        get
        {
            try
            {
                return ((StaticPort.StaticPressureRateGetter)Module1.Invoke.Invoke(429))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    private delegate double PressureGetter(StaticPort p0);
    private delegate bool IsFailedGetter(StaticPort p0);
    private delegate bool IsStaticBlockedGetter(StaticPort p0);
    /// <summary>
    /// Delegate shapes for the dispatched members. Each takes the port as its only argument and
    /// must match what Module1.Invoke returns for its key.
    /// </summary>
    private delegate void BlockedChangedHandler(StaticPort p0);
    private delegate double StaticAltitudeGetter(StaticPort p0);
    private delegate DataStruct StaticZentenorDataGetter(StaticPort p0);
    private delegate double StaticPressureRateGetter(StaticPort p0);
}
