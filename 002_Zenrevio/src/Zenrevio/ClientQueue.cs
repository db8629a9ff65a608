/*
 * Wraps a product name that maps one-to-one onto a LicenseType. It can be built from a license
 * type, which looks up the matching name, or from a name, which is checked by converting it back
 * to a type. That check throws when no type matches. Equality and hashing come from the base class
 * and use the lower-cased name, so names that differ only in letter case count as equal.
 */
using CyvoTor.Lic.Core;
using System;

namespace ZenreVio
{
    /// <summary>
    /// Possible product names
    /// </summary>
    internal sealed class ClientQueue : MemorySerializer<ClientQueue>
    {
        /// <summary>
        /// Only the three license types listed have a name; any other value throws, with the type's
        /// name placed in the message.
        /// </summary>
        public ClientQueue(LicenseType parentVersion)
        {
            switch (parentVersion)
            {
                case LicenseType.Product:
                    propStoreLength = PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10901));
                    break;
                case LicenseType.Subscription:
                    propStoreLength = PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10765));
                    break;
                case LicenseType.EvaluationProduct:
                    propStoreLength = PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10835));
                    break;
                default:
                    throw new Exception(string.Format(NetworkConverter.AttachTemplate(12297), parentVersion.ToString()));
            }
        }

        public ClientQueue(string parentVersion)
        {
            propStoreLength = parentVersion;
            // Reading SearchConnection here validates the name: an unknown name makes the
            // constructor throw, so every instance built from a name holds one of the three known
            // names.
            var license = SearchConnection;
        }

        public string Name { get { return propStoreLength; } }

        public LicenseType SearchConnection
        {
              get
              {
                if (Name.Equals(PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10901)), StringComparison.InvariantCultureIgnoreCase))
                {
                    return LicenseType.Product;
                }
                else if (Name.Equals(PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10765)), StringComparison.InvariantCultureIgnoreCase))
                {
                    return LicenseType.Subscription;
                }
                else if (Name.Equals(PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(10835)), StringComparison.InvariantCultureIgnoreCase))
                {
                    return LicenseType.EvaluationProduct;
                }
                else
                {
                    throw new Exception(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(12252), Name));
                }
            }
        }

        protected override object FormatContext()
        {
            return Name.ToLower();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equality and inequality helpers that, through the base class, treat two nulls as equal
        /// and a single null as unequal.
        /// </summary>
        public static bool CloseDisk(ClientQueue parentVersion, ClientQueue propStoreLength)
        {
            return CheckActivator(parentVersion, propStoreLength);
        }

        public static bool BatchBuildStub(ClientQueue parentVersion, ClientQueue propStoreLength)
        {
            return !CheckActivator(parentVersion, propStoreLength);
        }

        private readonly string propStoreLength;
    }
}
