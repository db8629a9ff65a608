namespace CyvoTor
{
    /// <summary>
    /// Selects which kind of input control a port configuration needs (text, hexadecimal text,
    /// address, number, a dropdown of choices...).
    /// </summary>
    public enum GateSelectorEnum
    {
        NONE,
        TEXT,
        TEXTHEX,
        FSUIPCCOMPOUND,
        DROPDOWN,
        SIOCVAR,
        ADDRESS,
        NUMBER,
        ENGINES,
        RADIOPANELS,
        ANY,
        SELECTOR_BOARD_TYPE,
        TRIPLE
    }
}
