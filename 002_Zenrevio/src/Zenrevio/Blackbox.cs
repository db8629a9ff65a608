namespace ZenreVio
{
    /// <summary>
    /// The flight data recorder of the misc systems (ToolbarSet.blackBox). No file uses a member
    /// of it.
    /// </summary>
    internal sealed class Blackbox
    {
    }
}
