/// <summary>
/// Timeline of FlightPlan2 items that keeps the given ForecastManager and starts with no active
/// entry; LabelContext pairs an owner with a label.
/// </summary>
internal class LabelSetter : Timeline<FlightPlan2>
{
	private readonly ForecastManager forecastManager;

	public LabelSetter(ForecastManager manager)
	{
		forecastManager = manager;
        activeEntry = null;
    }

    private sealed class LabelContext
    {
        public LabelSetter Owner;

        public string Label;
    }
}
