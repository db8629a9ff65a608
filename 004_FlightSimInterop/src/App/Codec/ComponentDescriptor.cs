namespace App.Codec
{
    /// <summary>A controller (uplink) message of the CPDLC queue; ComponentState is the answer it asks for.</summary>
    internal class ComponentDescriptor
    {
        internal enum ComponentState
        {
            Wilco,
            Affirm,
            Roger,
            Negative,
            Yes,
            No
        }
    }
}
