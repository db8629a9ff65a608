namespace ZenreVio
{
    /// <summary>
    /// The SISMO driver. Its code is in no source; only the types that other files name are here.
    /// </summary>
    internal sealed class ToolbarDictionary
    {
        internal sealed class DomainSet
        {
        }

        internal sealed class DeploymentConverter
        {
            internal enum boardTypesEnum
            {
            }

            internal enum availableModulesEnum
            {
            }
        }
    }
}
