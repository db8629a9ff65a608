namespace ZenreVio
{
    /// <summary>
    /// Texts of the configurator SelectionScope. They are in no file, so each holds its own name.
    /// </summary>
    internal static class Res
    {
        internal const string bitloadCmd = "bitloadCmd";
        internal const string cmdCmapk = "cmdCmapk";
        internal const string cmdDevio = "cmdDevio";
        internal const string cmdMfareC = "cmdMfareC";
        internal const string cmdMfprc = "cmdMfprc";
        internal const string cmdMifare = "cmdMifare";
        internal const string cmdMifpro = "cmdMifpro";
        internal const string cmdRType = "cmdRType";
        internal const string cmdRctac = "cmdRctac";
        internal const string cmdRetya = "cmdRetya";
        internal const string cmdRetyc = "cmdRetyc";
        internal const string cmdRicta = "cmdRicta";
        internal const string cmdType = "cmdType";
        internal const string cmdTypea = "cmdTypea";
        internal const string cmdTypec = "cmdTypec";
        internal const string cmdTypec2 = "cmdTypec2";
        internal const string cmdTypeca = "cmdTypeca";
        internal const string cmdVcrda = "cmdVcrda";
        internal const string itemVactor = "itemVactor";
        internal const string losVtypeDescription = "losVtypeDescription";
        internal const string madZero = "madZero";
        internal const string ndrMfare = "ndrMfare";
        internal const string nsSpecificId = "nsSpecificId";
        internal const string offName = "offName";
        internal const string saveAll = "saveAll";
    }
}
