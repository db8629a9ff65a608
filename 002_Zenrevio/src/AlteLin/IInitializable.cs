namespace AlteLin
{
    /// <summary>
    /// Defines common interface for implementors to dispose events.
    /// </summary>
    public interface IInitializable
    {
        /// <summary>
        /// Indicates that the computer is powering-down
        /// and all input and output should be cut off.
        /// </summary>
        void PowerDown();
    }
}
