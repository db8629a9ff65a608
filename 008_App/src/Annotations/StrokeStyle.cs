/*
 * Line dash patterns from Solid to Custom; Solid is the zero default, so an unset style reads as
 * Solid.
 */
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace Annotations 
    {
    internal enum StrokeStyle {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Custom
        }
    }
