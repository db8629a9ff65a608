namespace ZenreVio
{
    /// <summary>
    /// An installed flight profile that the updater serves: its folder, its name and the address
    /// its newest package downloads from. What the profile adds to the update query and what it
    /// does when it has no activation key are the profile's own.
    /// </summary>
    internal abstract class TemplateOptions
    {
        public string BdsParentPath;
        public string Product;
        public string AttachProduct;

        /// <summary>
        /// What the profile adds to the update query's user agent.
        /// </summary>
        public abstract string DisableDisk();

        /// <summary>
        /// Runs when the profile has no activation key.
        /// </summary>
        public abstract void AttachTemplate();
    }
}
