/*
 * Enum of four fill styles, with None as the zero default.
 */
namespace Dispatch
{
    public enum FillStyle
    {
        None,
        Solid,
        Hatch,
        Texture
    }
}
