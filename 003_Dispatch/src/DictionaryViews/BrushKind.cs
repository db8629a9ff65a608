/*
 * Names the brush type: none, solid, hatch or texture, with None as the zero default.
 */
namespace DictionaryViews
{
    internal enum BrushKind
    {
        None = 0,
        Solid = 1,
        Hatch = 2,
        Texture = 3,
    }
}
