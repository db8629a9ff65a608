/// <summary>
/// Stores a route leg and scale limits alongside the FMS computer it is constructed with.
/// </summary>
internal class AirData
{
    private readonly FmsComputer fmsComputer;

    public RouteLeg altitudeSource;

    public double ScaleMinimum;

    public double ScaleMaximum;

    internal AirData(FmsComputer d)
    {
        fmsComputer = d;
    }
}
