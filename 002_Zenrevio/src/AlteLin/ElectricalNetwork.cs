namespace AlteLin
{
    /// <summary>The network a ComponentGroup belongs to, which its constructor keeps. No caller
    /// passes one (PowerComponent gives null) and nothing reads it.</summary>
    public class ElectricalNetwork
    {
    }
}
