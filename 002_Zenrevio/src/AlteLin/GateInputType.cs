namespace AlteLin
{
    /// <summary>
    /// Selects which kind of input control a port configuration needs.
    /// </summary>
    public enum GateInputType
    {
        NONE,
        TEXT,
        TEXTHEX,
        FSUIPCCOMPOUND,
        DROPDOWN,
        SIOCVAR
    }
}
