using System.Configuration;

namespace ZenreVio.Properties
{
    /// <summary>
    /// The program's embedded resources. No image exists in the source: the logo the about
    /// dialog shows until the remote one arrives is a blank placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        internal static System.Drawing.Bitmap logo => new System.Drawing.Bitmap(206, 33);
    }

    /// <summary>The program's application settings (none are read from it in the source).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());
    }
}
