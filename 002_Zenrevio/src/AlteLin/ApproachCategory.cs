namespace AlteLin
{
    /// <summary>
    /// AIRBUS abbreviations for different categories.
    /// </summary>
    public enum ApproachCategory
    {
        /// <summary>
        /// Manual landing only.
        /// </summary>
        cat1,

        /// <summary>
        /// Single autoland mode available, but no single autoland guarantee during landing.
        /// </summary>
        cat2,

        /// <summary>
        /// Autoland guaranteed using at least one autoland system enabled and 1 engine operating.
        /// </summary>
        cat3_single,

        /// <summary>
        /// Autoland guaranteed using at least two autoland systems enabled and 2 engines operating.
        /// </summary>
        cat3_dual,

        /// <summary>
        /// The QRH requirement for landing with no autoland system available.
        /// </summary>
        no_autoland,

        /// <summary>
        /// Autoland using at least one autoland system enabled and 1 engine operating.
        /// </summary>
        land2,

        /// <summary>
        /// Autoland using at least two autoland systems enabled and 2 engines operating.
        /// </summary>
        land3
    }
}
