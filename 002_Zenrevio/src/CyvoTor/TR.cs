namespace CyvoTor
{
    /// <summary>
    /// A transformer-rectifier unit of the electrical network (AC in, DC out); the electrical
    /// system watches whether it has failed.
    /// </summary>
    public class TR : Element
    {
    }
}
