/*
 * Whether a module is ignored or loaded; Ignore is the zero default.
 */
namespace Dispatch
{
    public enum ModuleLoadMode
    {
        Ignore,

        Load
    }
}
