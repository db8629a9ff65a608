/// <summary>
/// Three switch levels ordered by value: Off is 0, Low 1 and High 2.
/// </summary>
internal enum PanelSwitchLevel
{
    Off = 0,
    Low = 1,
    High = 2,
}
