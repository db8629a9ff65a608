/// <summary>
/// Seeds slot 0 with the thrust reduction altitude setting from config, using 1500, 800 and 9999
/// when the start, default or end is null.
/// </summary>
internal class ThrustSettings : HistoryItem
{
    public ThrustSettings()
    {
        ParameterItem d = Config.GetParameter("thrustReductionAltitude");
        EntriesById[0] = new Setting("thrustReductionAltitude", ParameterItemExtensions.GetStart(d) ?? 1500.0, ParameterItemExtensions.GetDefault(d) ?? 800.0, ParameterItemExtensions.GetEnd(d) ?? 9999.0);
    }

    internal enum ThrustSettingKey
    {
        ThrustReductionAltitude = 0
    }
}
