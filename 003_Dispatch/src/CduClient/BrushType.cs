/*
 * Names the kinds of brush: none, solid, hatch or texture.
 */
using System.Drawing.Drawing2D;

namespace CduClient
{
    internal enum BrushType
    {
        None,
        Solid,
        Hatch,
        Texture
    }
}
