/// <summary>
/// ColdAndDark is 0, which makes it the default value of this type.
/// </summary>
public enum AircraftPhase
{
    ColdAndDark = 0,
    Ready,
    ApuStarted
}
