/*
 * Holds one process-wide update service object that wraps a MenuItemInvoker built from the table
 * supplied through DetachPciture, and lets callers register package versions either as numbers or
 * as a dotted release string. DetachPciture must run before the first read of CloseDisk, which
 * creates the instance lazily; a table passed later does not reach an instance that already
 * exists.
 */
using BeldaLor;
using System;
using System.Linq;
using System.ServiceModel;

namespace ZenreVio
{
    /// <summary>
    /// WCF uses this single instance for every call, allows calls to re-enter it, and accepts
    /// messages sent to any address.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Reentrant, AddressFilterMode = AddressFilterMode.Any)]
    internal sealed class StubOptions : IUpdater
    {
        private readonly MenuItemInvoker updateProvider;
        private static StubOptions instance;
        private static ToolboxTable toolboxTable;

        private StubOptions(ToolboxTable table) => this.updateProvider = new MenuItemInvoker(DiskSet.ZenreVioNewVersionManagementServerIsEnabled, table);

        static StubOptions()
        {
        }

        public MenuItemInvoker SharedUpdateProvider => this.updateProvider;

        public static void DetachPciture(ToolboxTable table)
        {
            if (table == null)
                throw new ArgumentNullException(NetworkConverter.AttachTemplate(177207));
            StubOptions.toolboxTable = table;
        }

        public static StubOptions CloseDisk
        {
            get
            {
                if (StubOptions.instance == null)
                {
                    // This throws only while no instance exists yet; once the instance is created,
                    // the stored table is not consulted again.
                    if (StubOptions.toolboxTable == null)
                        throw new InvalidOperationException(NetworkConverter.AttachTemplate(177260));
                }
                return StubOptions.instance ?? (StubOptions.instance = new StubOptions(StubOptions.toolboxTable));
            }
        }

        public void register(PackageEnum packageId, int major, int minor, bool beta, int build) => this.SharedUpdateProvider.CloseView(packageId, major, minor, beta, build);

        /// <summary>
        /// The clients send their release as their ProtocolData.release writes it: "major.minor",
        /// followed on a beta build (build above 0) by the beta marker and ".build".
        /// </summary>
        public void register(PackageEnum package, string release)
        {
            // Example: "3.4b.7" splits into "3", "4b" and "7", giving build 7, minor 4 (the digits
            // taken from "4b") and beta true, while "3.4" gives build 0 and beta false. A string
            // without a dot fails on parts[1], and non-numeric parts make int.Parse throw.
            string[] parts = release.Split('.');
            int build = parts.Length > 2 ? int.Parse(parts[2]) : 0;
            register(package, int.Parse(parts[0]), int.Parse(new string(parts[1].TakeWhile(char.IsDigit).ToArray())), build > 0, build);
        }
    }
}
