namespace ZenreVio
{
    /// <summary>
    /// The ground proximity warning computer whose spoken alerts StubSet schedules. StubSet only
    /// holds a reference to it; no file uses a member of it.
    /// </summary>
    internal sealed class GPWC
    {
    }
}
