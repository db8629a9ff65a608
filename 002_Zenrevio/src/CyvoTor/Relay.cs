namespace CyvoTor
{
    /// <summary>
    /// A relay of the systems model. Its code is in no source; NetworkTree holds one.
    /// </summary>
    public class Relay
    {
    }
}
