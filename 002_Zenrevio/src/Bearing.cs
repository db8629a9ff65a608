/// <summary>
/// The approach of a route leg (RouteLeg.Approach). Declared in no source; the built callers only carry it from leg to leg.
/// </summary>
public class Bearing
{
}
