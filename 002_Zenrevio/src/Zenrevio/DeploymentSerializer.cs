namespace ZenreVio
{
    /// <summary>
    /// Its code is in no source; DockingPaneDesigner casts to it.
    /// </summary>
    internal sealed class DeploymentSerializer
    {
    }
}
