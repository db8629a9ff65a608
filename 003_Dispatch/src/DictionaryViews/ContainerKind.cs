/*
 * Names the enclosing container: none, object, array or constructor.
 */
namespace DictionaryViews
{
    internal enum ContainerKind
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }
}
