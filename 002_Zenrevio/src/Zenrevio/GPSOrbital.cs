namespace ZenreVio
{
    /// <summary>
    /// The satellite constellation a GPS receiver (XmlFileHelper) tracks. No file uses a member of
    /// it.
    /// </summary>
    internal sealed class GPSOrbital
    {
    }
}
