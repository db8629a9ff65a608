namespace Aircraft_Systems
{
    /// <summary>
    /// Represents the validation state of the loaded data. The valid validation states are:
    /// <list type="bullet">
    /// <item><description><see cref="ValidationState.Initializing"/> - The data is initializing</description></item>
    /// <item><description><see cref="ValidationState.Error"/> - The data file is corrupt or an IO error has occurred while loading the data.</description></item>
    /// <item><description><see cref="ValidationState.Valid"/> - The data is valid and can be used.</description></item>
    /// </list>
    /// </summary>
    internal enum ValidationState
    {
        /// <summary>
        /// The data is initializing
        /// </summary>
        Initializing = 0,
        /// <summary>
        /// The data file is corrupt or an IO error has occurred while loading the data.
        /// </summary>
        Error = 1,
        /// <summary>
        /// The data is valid and can be used. This is returned unless the data can't be loaded or is curropt.
        /// </summary>
        Valid = 2
    }
}
