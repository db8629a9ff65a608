/*
 * Configures a hardware entry that creates a BitmapSite implementor when enabled and requests a
 * triple gate selector.
 */
using BeldaLor;
using CyvoTor;
namespace ZenreVio
{
    internal sealed class PageInvoker : CheckBoxConfigurator
    {
        public override string xmlName => NetworkConverter.AttachTemplate(49703);

		public override string configDescription => NetworkConverter.AttachTemplate(49730);

		public override string Family => NetworkConverter.AttachTemplate(17601);

		public PageInvoker()
        {
        }

        public override IHardwareImplementor createImplementor(int instance)
        {
            // When disabled no implementor is created. The instance argument is not used.
            if (!enabled)
            {
                return null;
            }
            return new BitmapSite();
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.TRIPLE;
        }
    }
}
