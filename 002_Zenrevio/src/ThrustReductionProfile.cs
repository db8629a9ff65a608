/// <summary>
/// History item holding one thrustReductionAltitude setting read through Config.GetOrCreate; when
/// the config supplies no start, default or end, they fall back to 1500, 800 and 9999 respectively.
/// </summary>
internal class ThrustReductionProfile : HistoryItem
{
    internal enum ThrustReductionField
    {
        ThrustReductionAltitude
    }

    public ThrustReductionProfile()
    {
        ParameterItem orCreate = Config.GetOrCreate("thrustReductionAltitude");
        EntriesById[0] = new Setting("thrustReductionAltitude", ParameterItemExtensions.GetStart(orCreate) ?? 1500.0, ParameterItemExtensions.GetDefault(orCreate) ?? 800.0, ParameterItemExtensions.GetEnd(orCreate) ?? 9999.0);
    }
}
