// The half of NetworkElement that is in no source file: written from its callers.
using System.Xml.Linq;
using CyvoTor;

namespace AlteLin
{
    public partial class NetworkElement
    {
        /// <summary>Raised when the failure becomes active (SetFrozen(true)), before Updated.</summary>
        public event ElementChangedHandler Triggered;

        /// <summary>As GetByKey, but null for a key that is not registered.</summary>
        public static NetworkElement FindByKey(string key)
        {
            NetworkElement element;
            return elementsByKey.TryGetValue(key, out element) ? element : null;
        }

        /// <summary>The system domain of a failure's first ATA chapter.</summary>
        private static FailDomainEnum ToFailDomain(ATA chapters)
        {
            switch (chapters.chapters.Length > 0 ? chapters.chapters[0] : 0)
            {
                case 24: return FailDomainEnum.Electric;
                case 26: return FailDomainEnum.Fire;
                case 28: return FailDomainEnum.Fuel;
                case 29: return FailDomainEnum.Hydraulic;
                case 30: return FailDomainEnum.Heating;
                case 31: return FailDomainEnum.Displays;
                case 32: return FailDomainEnum.Gear;
                case 34: return FailDomainEnum.Navigation;
                case 21:
                case 36: return FailDomainEnum.Pneumatic;
                default: return chapters.chapters[0] >= 70 && chapters.chapters[0] <= 80 ? FailDomainEnum.Engine : FailDomainEnum.Misc;
            }
        }

        /// <summary>The empty failure list (root as FailureInvoker's user failure file).</summary>
        private static XElement CreateEmptyXml()
        {
            return new XElement("failures");
        }
    }
}
