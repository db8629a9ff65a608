/*
 * Element that tracks an alert state, silenced and triggered flags and the previous condition,
 * with one alert sound created per instance.
 */
using AlteLin;
internal class AltitudeAlert : Element
{
    private int alertState;

    public bool IsSilenced;

    public bool IsTriggered;

    private bool previousCondition;

    private readonly FmsComputer fmsComputer;

    private readonly AudioElement alertSound;

    public AltitudeAlert(FmsComputer v)
    {
        fmsComputer = v;
        alertSound = new AudioElement("Altitude alert", "altitude_alert.wav", false, null, true, 1);
    }
}
