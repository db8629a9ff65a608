/*
 * Models one pitot probe tied to a static port, exposing pressures, temperature, voltage and
 * failure state, plus derived altitude, airspeed, Mach and a DataStruct for display. Most computed
 * members work the same way: each fetches a delegate from Module1.Invoke by its own fixed integer
 * key, casts it to the matching private delegate type, calls it with this probe and rethrows any
 * exception unchanged. The constructor creates failure elements depending on two global switches
 * and hooks their events to private handlers, which dispatch the same way. Among the properties,
 * only IsHeaterOn and AircraftAltitude read state directly.
 */
using BeldaLor.Zentenor429;
using System;
using System.Runtime.CompilerServices;
using AlteLin;

class PitotProbe : Element
{
    private NetworkElement airspeedUnreliableFailure;
    private NetworkElement admFailure;
    private Aircraft aircraft;
    private StaticPort staticPort;
    /// <summary>
    /// Backing store for IsHeaterOn; it starts false because the constructor does not set it.
    /// </summary>
    private bool heaterOn;
    private double cachedValue1;
    private double cachedValue2;
    private double cachedValue3;
    private double cachedValue4;
    private NetworkElement portBlockedFailure;
    private bool isStandby;
    public double Correction;
    private double lastValue;
    private DateTime lastUpdateTime;
    private double lastRate;

    [DisplayText]
    public double TotalPressure
    {
        get
        {
            try
            {
                return ((PitotProbe.TotalPressureGetter)Module1.Invoke.Invoke(410))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public double Pressure
    {
        get
        {
            try
            {
                return ((PitotProbe.PressureGetter)Module1.Invoke.Invoke(411))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public double ProbeTemperature
    {
        get
        {
            try
            {
                return ((PitotProbe.ProbeTemperatureGetter)Module1.Invoke.Invoke(412))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public double ProbeVoltage
    {
        get
        {
            try
            {
                return ((PitotProbe.ProbeVoltageGetter)Module1.Invoke.Invoke(413))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    /// <summary>
    /// Plain stored flag with no side effects. NoInlining on both accessors keeps the JIT from
    /// inlining them, so each read or write is a real call.
    /// </summary>
    [DisplayText]
    public bool IsHeaterOn
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.heaterOn;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.heaterOn = value;
        }
    }

    [DisplayText]
    public bool IsFailed
    {
        get
        {
            try
            {
                return ((PitotProbe.IsFailedGetter)Module1.Invoke.Invoke(414))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    /// <summary>
    /// The element name gets a " Pitot" suffix, so "Captain" becomes "Captain Pitot". When hasAdm
    /// is false, as for the AUX probe, the probe is marked as standby.
    /// </summary>
    public PitotProbe(string name, Aircraft aircraft, bool hasAdm, StaticPort staticPort)
        : base(name + " Pitot")
    {
        this.aircraft = aircraft;
        this.staticPort = staticPort;
        this.isStandby = !hasAdm;
        // The unreliable-airspeed failure exists only when this global switch is on; otherwise
        // airspeedUnreliableFailure stays null and no handlers are attached to it.
        if (NameHook.Instance.UnreliableAirspeedEnabled)
        {
            this.airspeedUnreliableFailure = new NetworkElement(
       "Airspeed unreliable " + name,
       null,
       new CyvoTor.ATA(
           new short[] { (short)34 }),
       "Airspeed unreliable " + name,
       "Airspeed unreliable",
       name,
       new FailureArming[1]);
            // Changed and Updated are hooked to separate handlers, and each handler dispatches
            // under its own key.
            this.airspeedUnreliableFailure.Changed += new NetworkElement.ElementChangedHandler(this.OnUnreliableChanged);
            this.airspeedUnreliableFailure.Updated += new NetworkElement.ElementChangedHandler(this.OnUnreliableUpdated);
        }
        // Port failures depend on a different switch than the unreliable failure, so either set
        // can exist without the other. The ADM failure needs this switch and an ADM on the probe,
        // so it stays null for the AUX probe.
        if (AircraftOptions.FeatureFlags.PortFailuresEnabled)
        {
            this.portBlockedFailure = new NetworkElement(
                "Pitot port blocked " + name,
                null,
                new CyvoTor.ATA(
                    new short[] { (short)34 }),
                "Pitot port blocked " + name,
                "AD Pitot port blocked",
                name,
                new FailureArming[1]);
            this.portBlockedFailure.Changed += new NetworkElement.ElementChangedHandler(this.OnBlockedChanged);
            if (hasAdm)
            {
                // Unlike the port-blocked failure, the ADM failure gets no event handler here.
                this.admFailure = new NetworkElement(
                "Pitot ADM failed " + name,
                null,
                new CyvoTor.ATA(
                    new short[] { (short)34 }),
                "Pitot ADM failed " + name,
                "AD Pitot ADM failed",
                name,
                new FailureArming[1]);
            }
        }
    }

    private void OnBlockedChanged()
    {
        try
        {
            ((PitotProbe.BlockedChangedHandler)Module1.Invoke.Invoke(415))(this);
        }
        catch
        {
            throw;
        }
    }

    private void OnUnreliableChanged()
    {
        try
        {
            ((PitotProbe.UnreliableChangedHandler)Module1.Invoke.Invoke(416))(this);
        }
        catch
        {
            throw;
        }
    }

    private void OnUnreliableUpdated()
    {
        try
        {
            ((PitotProbe.UnreliableUpdatedHandler)Module1.Invoke.Invoke(417))(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Private computation dispatched under key 418, in the same way as the public getters.
    /// </summary>
    private double ComputeValue()
    {
        try
        {
            return ((PitotProbe.ComputeValueInvoker)Module1.Invoke.Invoke(418))(this);
        }
        catch
        {
            throw;
        }
    }

    [DisplayText]
    public double PitotAltitude
    {
        get
        {
            try
            {
                return ((PitotProbe.PitotAltitudeGetter)Module1.Invoke.Invoke(419))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public double PitotAirspeed
    {
        get
        {
            try
            {
                return ((PitotProbe.PitotAirspeedGetter)Module1.Invoke.Invoke(420))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    /// <summary>
    /// Unlike the other getters, this reads the shared Aircraft's altitude directly. It does not
    /// depend on this probe's pressures or failures.
    /// </summary>
    [DisplayText]
    public double AircraftAltitude
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.aircraft.Altitude;
        }
    }

    [DisplayText]
    public double PitotMach
    {
        get
        {
            try
            {
                return ((PitotProbe.PitotMachGetter)Module1.Invoke.Invoke(421))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    [DisplayText]
    public DataStruct PitotZentenorData
    {
        get
        {
            try
            {
                return ((PitotProbe.PitotZentenorDataGetter)Module1.Invoke.Invoke(422))(this);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Each delegate takes the probe as its only argument. Its signature must match the object
    /// stored under the corresponding key, or the cast in the caller fails.
    /// </summary>
    private delegate double TotalPressureGetter(PitotProbe p0);
    private delegate double PressureGetter(PitotProbe p0);
    private delegate double ProbeTemperatureGetter(PitotProbe p0);
    private delegate double ProbeVoltageGetter(PitotProbe p0);
    private delegate bool IsFailedGetter(PitotProbe p0);
    private delegate void BlockedChangedHandler(PitotProbe p0);
    private delegate void UnreliableChangedHandler(PitotProbe p0);
    private delegate void UnreliableUpdatedHandler(PitotProbe p0);
    private delegate double ComputeValueInvoker(PitotProbe p0);
    private delegate double PitotAltitudeGetter(PitotProbe p0);
    private delegate double PitotAirspeedGetter(PitotProbe p0);
    private delegate double PitotMachGetter(PitotProbe p0);
    private delegate DataStruct PitotZentenorDataGetter(PitotProbe p0);
}
