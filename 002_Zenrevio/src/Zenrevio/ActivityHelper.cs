/*
 * Registers a Misc-family configurator that, when enabled, connects the shared
 * XmlFileService.DisableActivity object to the configured port and returns that object as its
 * implementor; it never asks for a gate selector.
 */
using CyvoTor;
namespace ZenreVio
{
    sealed class ActivityHelper : ComportConfigurator
    {
        public ActivityHelper() { }

        public override IHardwareImplementor createImplementor(int instance)
        {
            // A disabled entry yields null, so no implementor is produced and the shared object is
            // neither connected nor returned.
            if (!enabled) return null;
            XmlFileService.DisableActivity.ConnectClient(port);
            return XmlFileService.DisableActivity;
        }
        public override string xmlName
        {
            get { return "GalbeRia1Server"; }
        }
        public override string configDescription
        {
            get { return "Leon Client"; }
        }
        public override string Family
        {
            get { return "Misc"; }
        }
        public override string helpString
        {
            get { return "Maybe later it will be used for more\nfor now its just a xml config for a single client and multiple servers\nLan or Wifi"; }
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.NONE;
        }
    }

}
