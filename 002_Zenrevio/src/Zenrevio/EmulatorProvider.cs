using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// The configurator of the PackageConverter panel driver on one serial port: when enabled it
    /// creates the driver on the configured port.
    /// </summary>
    internal sealed class EmulatorProvider : ComportConfigurator
    {
        /// <summary>
        /// The family name, which the driver reports as its driver name. Its text is in no file (the
        /// other configurators' are hidden strings), so it holds the configurator's own name as a key.
        /// </summary>
        public static string parentNames = "EmulatorProvider";

        public override IHardwareImplementor createImplementor(int instance)
        {
            // A disabled configuration creates no driver.
            if (!enabled)
            {
                return null;
            }
            return new PackageConverter(port);
        }

        public override string xmlName
        {
            get { return parentNames; }
        }

        public override string Family
        {
            get { return parentNames; }
        }
    }
}
