namespace BeldaLor
{
    /// <summary>
    /// The simulator FSUIPC reports at offset 0x3308, a 16-bit code that FsuipcConnection casts
    /// into this type; no file names its members, so it has none here.
    /// </summary>
    public enum FlightSim : ushort
    {
    }
}
