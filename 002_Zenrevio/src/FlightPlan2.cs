/// <summary>
/// History item whose constructor fills EntriesById slots 0 through 4 with five entries, passing 4,
/// 4, 5, 8 and 8, with only slot 1 created with its flag set to true.
/// </summary>
internal class FlightPlan2 : HistoryItem
{
    internal enum FlightPlanField
    {
        Origin,
        Destination,
        Runway,
        CoRoute,
        FltNr
    }

    public FlightPlan2()
    {
        EntriesById[0] = new FlightPlanEntry(4, false);
        EntriesById[1] = new FlightPlanEntry(4, true);
        EntriesById[2] = new FlightPlanEntry(5, false);
        EntriesById[3] = new FlightPlanEntry(8, false);
        EntriesById[4] = new FlightPlanEntry(8, false);
    }
}
