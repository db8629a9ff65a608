namespace ZenreVio
{
    /// <summary>
    /// An element that SceneLayer sorts into its grid cells. SceneLayer's bodies are hidden, so no file shows a
    /// member of it.
    /// </summary>
    internal class MapElement
    {
    }
}
