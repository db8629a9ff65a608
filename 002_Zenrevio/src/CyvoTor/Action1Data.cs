namespace CyvoTor
{
    /// <summary>
    /// The value of a clickable cell in the releases list: a click runs its action.
    /// </summary>
    public abstract class Action1Data
    {
        public abstract void AttachTemplate();
    }
}
