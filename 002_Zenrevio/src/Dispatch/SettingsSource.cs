/*
 * Where settings are stored or loaded from, with None as the zero default.
 */
namespace Dispatch
{
    internal enum SettingsSource
    {
        None,
        ToFile,
        ToRegistry,
        FromAssembly
    }
}
