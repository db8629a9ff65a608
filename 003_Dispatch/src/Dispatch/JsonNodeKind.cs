/*
 * Four node kinds: None, Object, Array and Constructor, numbered zero to three.
 */
namespace Dispatch
{
    internal enum JsonNodeKind
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }
}
