namespace AlteLin
{
    /// <summary>
    /// Specifies on how to handle read variables on startup.
    /// </summary>
    enum SettingsSource
    {
        /// <summary>
        /// Do nothing (default).
        /// </summary>
        None,

        /// <summary>
        /// Ensures that the read text variable is preloaded from the configuration file
        /// and updated if file timestamp changes.
        /// </summary>
        ToFile,

        /// <summary>
        /// Ensures that the read text variable is preloaded from the configuration
        /// (at current user level) of the computer system.
        /// </summary>
        ToRegistry,

        /// <summary>
        /// Indicates that the injected image should be preloaded from the assembly.
        /// </summary>
        FromAssembly
    }
}
