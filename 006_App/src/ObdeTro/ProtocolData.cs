using App.Naming;

namespace ObdeTro
{
    static class ProtocolData
    {
        /// <summary>
        /// Kept public and mutable, so any code can change the product name that the properties
        /// report.
        /// </summary>
        public static string _productName = "ZenreVio";
        public static string _fullProductName = "ZenreVio Professional Software Suite";
        public static string FullProductName { get { return _fullProductName; } }
        public static string ProductName { get { return _productName; } }

        //This is the version of the communication protocol. Need to be increased when the protocol is changed e.g. new remote data
        public static int displayVersion = 21;

        //MCP Version
        public static int mcpVersion = 15;

        //CDU Version
        public static int cduVersion = 11;

        //Version number of the electronic panels (can operate multiple ones behind an arduino)
        public static int panelVersion = 2;

        //This version is used to set the release version in the server GUI (actual release)
        public static int majorRelease = 2;
        public static int minorRelease = 23;
        public static int build = 0; // build = 0 means it is not a beta release version

        public static int hotfix = 0; // hotfix =0 means it is not a hotfix version

        /// <summary>
        /// These flags are computed once at type initialisation, so changing hotfix or build at
        /// runtime does not update them.
        /// </summary>
        public static bool isHotfix = (hotfix > 0);
        public static bool beta = build > 0;

        //activate for various debuggings
        public static bool clientLogging = false;

        /// <summary>
        /// This runs before the static constructor and reads release, which depends on the flags
        /// set above it, so field order matters.
        /// </summary>
        public static NameHolder version = new NameHolder() { Name = release };

        static ProtocolData()
        {
            // Diagnostic reporting is switched on only for beta builds.
            DiagnosticReporter.Instance.IsEnabled = beta;
        }

        public static string release
        {
            get
            {
                // A hotfix overrides beta in the suffix. For example 2, 23 with hotfix 1 gives
                // "2.23.1", and with build 4 gives "2.23b4".
                string releaseLevel = isHotfix ? string.Format(".{0}", hotfix) : (beta ? "b" + build : "");
                return majorRelease + "." + minorRelease.ToString("00") + releaseLevel;
            }
        }

        /// <summary>
        /// A non-beta build compares as build 999, so it meets any minimum at the same major.minor.
        /// For example, with 2.23 release, "2.23.5" passes, while a beta with build 4 fails against
        /// "2.23.5".
        /// </summary>
        public static bool hasMinVersion(string minimumVersion)
        {
            try
            {
                // A malformed or null string throws here, and the catch turns that into false.
                System.Version minVersion = new System.Version(minimumVersion);
                System.Version actualVersion = new System.Version(string.Format("{0}.{1}.{2}", majorRelease, minorRelease, beta ? build : 999));
                return actualVersion.CompareTo(minVersion) >= 0;
            }
            catch { }
            return false;
        }
    }
}
