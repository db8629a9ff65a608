namespace ZenreVio
{
    using System;
    using System.Linq;
    using CyvoTor;

    /// <summary>
    /// The result of checking whether a newer release is available.
    /// </summary>
    internal sealed class EditorList
    {
        /// <summary>
        /// Used by the factory below and by the update check (EmulatorTree).
        /// </summary>
        internal EditorList()
        {
        }

        /// <summary>
        /// Gets a value indicating whether there is an updated version available or not.
        /// </summary>
        public bool NewerVersionAvailable { get; internal set; }

        /// <summary>
        /// The releases the check found, when it kept them (null otherwise).
        /// </summary>
        public ReleasesDataCollection LastReleaseResult { get; internal set; }

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="EditorList"/> class.
        /// </summary>
        /// <param name="newerVersionAvailable">
        /// Whether or not a new version is available.
        /// </param>
        /// <param name="latestVersion">
        /// The latest version available.
        /// </param>
        /// <param name="ex">
        /// An exception that indicates something went wrong.  If this is not null, all other parameters are ignored.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="EditorList"/> class.
        /// </returns>
        public static EditorList AttachTemplate(bool newerVersionAvailable, string latestVersion, Exception ex = null)
        {
            var result = new EditorList
                             {
                                 NewerVersionAvailable = newerVersionAvailable
                             };

            // When an exception is passed, the status bar shows red with its message and the
            // newerVersionAvailable value is kept but not reported.
            if (ex != null)
            {
                ToolboxContext.DetachPciture.Invoke(StatusBarStatus.Red, string.Format(NetworkConverter.AttachTemplate(1219), ex.Message), false);
                return result;
            }

            if (!result.NewerVersionAvailable)
            {
                // Up to date: the status bar shows green with a message built from
                // PcitureStack.GenerateStream.
                ToolboxContext.DetachPciture.Invoke(StatusBarStatus.Green, string.Format(NetworkConverter.AttachTemplate(1336), PcitureStack.GenerateStream), false);
            }
            else
            {
                // Newer version available: the status bar shows amber, and the version text is
                // appended only when latestVersion is not null or empty.
                ToolboxContext.DetachPciture.Invoke(StatusBarStatus.Amber, ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(1411), !string.IsNullOrEmpty(latestVersion) ? ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(1482), latestVersion) : string.Empty), false);
            }

            return result;
        }
    }
}
