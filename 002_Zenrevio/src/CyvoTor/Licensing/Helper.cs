using System.Collections.Generic;
using System.Reflection;
using CyvoTor.Lic.VersionManagement;

namespace CyvoTor.Licensing.Helper
{
    /// <summary>The running program's settings that the release list compares with.</summary>
    internal static class Configuration
    {
        /// <summary>The version of the running program.</summary>
        public static Version CurrentVersion
        {
            get { return new Version((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString()); }
        }
    }

    /// <summary>
    /// What the updater was started for. UpdateP3D also takes full setups, not only updaters
    /// (ReleasesDataCollection.NewerVersionIsAvailable).
    /// </summary>
    internal enum SessionState
    {
        UpdateP3D,
    }

    /// <summary>The releases, betas and add-ons the version management service answers with.</summary>
    internal class ReleaseCatalog
    {
        public IList<ProductReleaseForExport> ReleasesData { get; set; }

        public IList<ProductReleaseForExport> BetaReleases { get; set; }

        public IList<ProductReleaseForExport> AddOns { get; set; }
    }
}
