/*
 * Declares the parameterless callback type used for the evaluation-period event of ViewHelper.
 */
namespace ZenreVio
{
    internal sealed class PluginInfo
    {
        public delegate void ContextTree();
    }
}
