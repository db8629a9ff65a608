using System.Drawing;

namespace FlightDataBridge
{
    /// <summary>An element drawn on an InteractiveControl at a fixed centre.</summary>
    abstract class MapElement
    {
        internal int X;
        internal int Y;

        internal MapElement(int x, int y)
        {
            X = x;
            Y = y;
        }

        internal virtual void Draw(Graphics g)
        {
        }
    }

    /// <summary>A push button that selects one nav display option on one EFIS side.</summary>
    class OptionButton : MapElement
    {
        internal readonly FcuPanel Panel;
        internal readonly FcuPanel.NavDisplayOption Option;
        internal readonly int Side;

        internal OptionButton(FcuPanel panel, FcuPanel.NavDisplayOption option, int side, int x, int y)
            : base(x, y)
        {
            Panel = panel;
            Option = option;
            Side = side;
        }
    }

    /// <summary>A rotary knob cut from a bitmap; turning it calls the handler with the step change.</summary>
    class NeedleElement : MapElement
    {
        internal readonly Bitmap Sprite;
        internal readonly MapView.ValueChangedHandler Handler;
        internal readonly float MinAngle;
        internal readonly float MaxAngle;
        internal readonly int Steps;
        internal Rectangle[] Hotspots = new Rectangle[0];
        internal float Angle;

        internal NeedleElement(Bitmap source, Rectangle region, int x, int y, MapView.ValueChangedHandler handler)
            : this(source, region, x, y, handler, 0f, 360f, 0)
        {
        }

        internal NeedleElement(Bitmap source, Rectangle region, int x, int y, MapView.ValueChangedHandler handler, float minAngle, float maxAngle, int steps)
            : base(x, y)
        {
            Sprite = source.Clone(region, source.PixelFormat);
            Handler = handler;
            MinAngle = minAngle;
            MaxAngle = maxAngle;
            Steps = steps;
        }

        /// <summary>Puts the knob at the start of its range.</summary>
        internal void Setup()
        {
            Angle = MinAngle;
        }

        internal void SetHotspots(Rectangle[] hotspots)
        {
            Hotspots = hotspots;
        }
    }

    /// <summary>A two-position toggle cut from a bitmap (off and on regions).</summary>
    class ToggleButton : MapElement
    {
        internal readonly Bitmap OffSprite;
        internal readonly Bitmap OnSprite;
        internal readonly int Index;
        internal readonly int Side;
        internal readonly FcuPanel Panel;

        internal ToggleButton(Bitmap source, Rectangle offRegion, Rectangle onRegion, int index, int side, FcuPanel panel, int x, int y)
            : base(x, y)
        {
            OffSprite = source.Clone(offRegion, source.PixelFormat);
            OnSprite = source.Clone(onRegion, source.PixelFormat);
            Index = index;
            Side = side;
            Panel = panel;
        }
    }

    /// <summary>A numeric window of the MCP view.</summary>
    class Indicator
    {
    }

    /// <summary>A text window of the MCP view.</summary>
    class Readout
    {
    }

    /// <summary>Draws the MCP view.</summary>
    class Renderer
    {
    }

    /// <summary>The window's images: blank placeholders of the panel's size (no image is in the source).</summary>
    static class PanelResources
    {
        internal static readonly Bitmap PanelBackground = new Bitmap(540, 300);
        internal static readonly Bitmap StatusBitmap = new Bitmap(540, 300);
    }
}
