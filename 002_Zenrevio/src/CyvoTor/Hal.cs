using System.Collections.Generic;

namespace CyvoTor
{
    /// <summary>
    /// The hardware layer: holds the configurator of each hardware family and answers for them.
    /// </summary>
    public class Hal
    {
        public static readonly Hal instance = new Hal();

        private readonly Dictionary<string, BasicConfigurator> configurators = new Dictionary<string, BasicConfigurator>();

        public void addConfigurator(string family, BasicConfigurator configurator)
        {
            configurators[family] = configurator;
        }

        /// <summary>The kind of port entry the configurator of the entry's family asks for.</summary>
        public GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            BasicConfigurator configurator;
            return entry.family != null && configurators.TryGetValue(entry.family, out configurator)
                ? configurator.needGateSelector(entry)
                : GateSelectorEnum.NONE;
        }
    }

    /// <summary>Base of the configurators, one for each hardware family.</summary>
    public abstract class BasicConfigurator
    {
        public virtual GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.NONE;
        }
    }
}
