using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// The running product: which simulator build this is and its installed version.
    /// </summary>
    internal static class PcitureStack
    {
        internal enum Simulator
        {
            ZenreVio,
            Zenrevio = ZenreVio,
            GalbeRiaA320,
            ProSimA320,
            BothSims
        }

        /// <summary>
        /// This program is the ZenreVio system; BothSims is an unknown program and stops the updater.
        /// </summary>
        internal static Simulator LoadMethod = Simulator.ZenreVio;

        /// <summary>
        /// The installed version, as the server window and the update check show it.
        /// </summary>
        internal static string InsertNode
        {
            get { return ProtocolData.release; }
        }

        /// <summary>
        /// The version reported when no newer one is available.
        /// </summary>
        internal static string GenerateStream
        {
            get { return ProtocolData.release; }
        }

        /// <summary>
        /// Puts the product name into a name text ("{0}" stands for it).
        /// </summary>
        internal static string CheckActivator(string text)
        {
            return string.Format(text, ProtocolData.ProductName);
        }
    }
}
