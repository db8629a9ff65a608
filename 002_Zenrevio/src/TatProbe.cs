/*
 * Models the total air temperature probe, holding the aircraft, an auto OAT flag and a failure
 * element. TatValue and SatValue each come from a delegate fetched from Module1.Invoke under its
 * own key.
 */
using BeldaLor.Zentenor429;
using AlteLin;

class TatProbe : Element
{
    private Aircraft aircraft;
    public NetworkElement probeFailure;
    [DisplayText]
    private bool autoOat;

    public TatProbe(string name, Aircraft aircraft, bool autoOat)
        : base(name)
    {
        this.aircraft = aircraft;
        this.autoOat = autoOat;
        // Created unconditionally, unlike the port failures, and its name stays "TAT probe failed"
        // whatever name is passed. The name argument is used only as the element name and as the
        // failure's seventh argument.
        this.probeFailure = new NetworkElement(
                "TAT probe failed",
                null,
                new CyvoTor.ATA(
                    new short[] { (short)34 }),
                "TAT probe failed",
                "TAT probe failed",
                name,
                new FailureArming[1]);
    }

    public double TatValue
    {
        get
        {
            try
            {
                return ((TatProbe.TatValueGetter)Module1.Invoke.Invoke(431))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    public double SatValue
    {
        get
        {
            try
            {
                return ((TatProbe.SatValueGetter)Module1.Invoke.Invoke(432))(this);
            }
            catch
            {
                throw;
            }

        }
    }

    private delegate double TatValueGetter(TatProbe p0);
    private delegate double SatValueGetter(TatProbe p0);
}
