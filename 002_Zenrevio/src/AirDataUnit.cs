/*
 * Builds and holds the air data sensors of one aircraft: three static ports, three pitot probes,
 * two airspeed sources and one TAT probe, all sharing the same Aircraft reference. Each pitot
 * probe is wired to the static port at the same array index: Captain with Captain, F/O with F/O,
 * and AUX with ALTN. Each of the eight GetChannelValues methods fetches a delegate from
 * Module1.Invoke by its own fixed integer key and returns the double array that delegate produces
 * for this unit.
 */
using AlteLin;
class AirDataUnit : LabeledItem
{
    private Aircraft aircraft;
    public PitotProbe[] pitotProbes;
    public StaticPort[] staticPorts;
    public AirspeedSource[] airspeedSources;
    public TatProbe tatProbe;

    public AirDataUnit(Aircraft aircraft)
        : base("AirData")
    {
        this.aircraft = aircraft;
        // Static ports are created first because the pitot probe constructors below take
        // staticPorts[0] to staticPorts[2]. In the reverse order, staticPorts would still be null
        // and indexing it would throw. The last flag is true for Captain and F/O and false for
        // ALTN.
        this.staticPorts = new StaticPort[] {
            new StaticPort("Captain", aircraft, true),
            new StaticPort("F/O", aircraft, true),
            new StaticPort("ALTN", aircraft, false) };
        this.pitotProbes = new PitotProbe[] {
            new PitotProbe("Captain", aircraft, true, this.staticPorts[0]),
            new PitotProbe("F/O", aircraft, true, this.staticPorts[1]),
            new PitotProbe("AUX", aircraft, false, this.staticPorts[2])};
        this.airspeedSources = new AirspeedSource[] {
            new AirspeedSource("Captain", aircraft),
            new AirspeedSource("F/O", aircraft)};
        // Auto OAT is on only when the cockpit setup item reads exactly 1; any other value, such
        // as 0 or 2, passes false.
        this.tatProbe = new TatProbe("TAT Probe", aircraft, CockpitSettings.Instance.GetItemValue(ObdeTro.CockpitSetupItemsEnum.FMSautoOAT) == 1);
    }

    internal double[] GetChannelValues1()
    {
        try
        {
            // Casts the object returned for key 402 to the matching delegate and calls it with
            // this unit. The bare throw rethrows with the original stack, so any failure,
            // including a failed cast, reaches the caller unchanged.
            return ((AirDataUnit.ChannelValuesInvoker1)Module1.Invoke.Invoke(402))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues2()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker2)Module1.Invoke.Invoke(403))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues3()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker3)Module1.Invoke.Invoke(404))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues4()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker4)Module1.Invoke.Invoke(405))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues5()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker5)Module1.Invoke.Invoke(406))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues6()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker6)Module1.Invoke.Invoke(407))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues7()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker7)Module1.Invoke.Invoke(408))(this);
        }
        catch
        {
            throw;
        }
    }

    internal double[] GetChannelValues8()
    {
        try
        {
            return ((AirDataUnit.ChannelValuesInvoker8)Module1.Invoke.Invoke(409))(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate double[] ChannelValuesInvoker1(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker2(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker3(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker4(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker5(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker6(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker7(AirDataUnit p0);
    private delegate double[] ChannelValuesInvoker8(AirDataUnit p0);
}
