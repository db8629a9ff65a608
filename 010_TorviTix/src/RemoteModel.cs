using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace TorviTix
{
    /// <summary>
    /// Same order as System.Drawing.GraphicsUnit, so a cast keeps the meaning.
    /// </summary>
    public enum RemoteGraphicsUnit { World, Display, Pixel, Point, Inch, Document, Millimeter }

    /// <summary>
    /// An ARGB colour as one number, the form System.Drawing.Color.FromArgb takes back.
    /// </summary>
    public struct RemoteColor
    {
        public RemoteColor(int color) { Color = color; }

        public int Color { get; }

        public static explicit operator RemoteColor(Color color) => new RemoteColor(color.ToArgb());
    }

    public struct RemotePoint
    {
        public RemotePoint(float x, float y) { X = x; Y = y; }

        public float X { get; }
        public float Y { get; }
    }

    public struct RemoteSize
    {
        public RemoteSize(float width, float height) { Width = width; Height = height; }

        public float Width { get; }
        public float Height { get; }
    }

    /// <summary>
    /// Only the id crosses to the remote side; the graphics that handed it out keeps the state.
    /// </summary>
    public struct RemoteGraphicsState
    {
        public RemoteGraphicsState(int id) { Id = id; }

        public int Id { get; }
    }

    public abstract class RemoteCustomLineCap
    {
        protected RemoteCustomLineCap(CustomLineCapType type) { Type = type; }

        public CustomLineCapType Type { get; }
    }

    public class RemotePathLineCap : RemoteCustomLineCap
    {
        public RemotePathLineCap(RemoteGraphicsPath fillPath, RemoteGraphicsPath strokePath, LineCap baseCap = LineCap.Flat, float baseInset = 0)
            : base(CustomLineCapType.Path)
        {
            FillPath = fillPath;
            StrokePath = strokePath;
            BaseCap = baseCap;
            BaseInset = baseInset;
        }

        public RemoteGraphicsPath FillPath { get; }
        public RemoteGraphicsPath StrokePath { get; }
        public LineCap BaseCap { get; }
        public float BaseInset { get; }
    }

    public class RemoteAdjustableArrowCap : RemoteCustomLineCap
    {
        public RemoteAdjustableArrowCap(float width, float height, bool isFilled = true) : base(CustomLineCapType.AdjustableArrow)
        {
            Width = width;
            Height = height;
            IsFilled = isFilled;
        }

        public float Width { get; }
        public float Height { get; }
        public bool IsFilled { get; }
    }

    /// <summary>
    /// Compared by value, so equal pens share one id in a package.
    /// </summary>
    public class RemotePen : IEquatable<RemotePen>
    {
        public RemotePen(Color color, float width = 1f) : this(color.ToArgb(), width) { }

        public RemotePen(int color, float width)
        {
            Color = color;
            Width = width;
        }

        public int Color { get; }
        public float Width { get; }
        public LineCap StartCap { get; set; }
        public LineCap EndCap { get; set; }
        public RemoteDashStyle DashStyle { get; set; }
        public float[] DashPattern { get; set; }
        public RemoteCustomLineCap CustomEndCap { get; set; }

        public bool Equals(RemotePen other)
        {
            return other != null && Color == other.Color && Width.Equals(other.Width) && StartCap == other.StartCap && EndCap == other.EndCap
                   && DashStyle == other.DashStyle && Equals(CustomEndCap, other.CustomEndCap)
                   && (DashPattern ?? new float[0]).SequenceEqual(other.DashPattern ?? new float[0]);
        }

        public override bool Equals(object obj) => Equals(obj as RemotePen);

        public override int GetHashCode()
        {
            unchecked { return (Color * 397) ^ Width.GetHashCode() ^ ((int)DashStyle << 8); }
        }
    }

    public abstract class RemoteBrush
    {
        protected RemoteBrush(BrushType type) { Type = type; }

        public BrushType Type { get; }
    }

    public class RemoteSolidBrush : RemoteBrush
    {
        public RemoteSolidBrush(Color color) : this(color.ToArgb()) { }

        public RemoteSolidBrush(int color) : base(BrushType.Solid) { Color = color; }

        public int Color { get; }

        public override bool Equals(object obj) => obj is RemoteSolidBrush b && b.Color == Color;

        public override int GetHashCode() => Color;
    }

    public class RemoteHatchBrush : RemoteBrush
    {
        public RemoteHatchBrush(HatchStyle hatchstyle, int foreColor, int backColor) : base(BrushType.Hatch)
        {
            Hatchstyle = hatchstyle;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public HatchStyle Hatchstyle { get; }
        public int ForeColor { get; }
        public int BackColor { get; }

        public override bool Equals(object obj) => obj is RemoteHatchBrush b && b.Hatchstyle == Hatchstyle && b.ForeColor == ForeColor && b.BackColor == BackColor;

        public override int GetHashCode() => ((int)Hatchstyle * 397) ^ ForeColor ^ (BackColor << 1);
    }

    /// <summary>
    /// Value type, so two formats with the same settings are one key; Default is the format
    /// WinFormsGraphics maps to StringFormat.GenericDefault.
    /// </summary>
    public struct RemoteStringFormat : IEquatable<RemoteStringFormat>
    {
        public static RemoteStringFormat Default => new RemoteStringFormat { Trimming = RemoteStringTrimming.Character };

        public RemoteStringAlignment Alignment { get; set; }
        public RemoteStringAlignment LineAlignment { get; set; }
        public StringFormatFlags FormatFlags { get; set; }
        public RemoteStringTrimming Trimming { get; set; }

        public bool Equals(RemoteStringFormat other) =>
            Alignment == other.Alignment && LineAlignment == other.LineAlignment && FormatFlags == other.FormatFlags && Trimming == other.Trimming;

        public override bool Equals(object obj) => obj is RemoteStringFormat f && Equals(f);

        public override int GetHashCode() => (int)Alignment | ((int)LineAlignment << 2) | ((int)Trimming << 4) | ((int)FormatFlags << 8);

        public static bool operator ==(RemoteStringFormat left, RemoteStringFormat right) => left.Equals(right);

        public static bool operator !=(RemoteStringFormat left, RemoteStringFormat right) => !left.Equals(right);
    }

    /// <summary>
    /// A local bitmap; each graphics it is drawn on prepares it once and keeps the handle.
    /// </summary>
    public class RemoteBitmap
    {
        private readonly Dictionary<IWinFormsGraphics, RemoteBitmapHandle> _handles = new Dictionary<IWinFormsGraphics, RemoteBitmapHandle>();

        public RemoteBitmap(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }

        public RemoteBitmapHandle GetRemoteHandle(IWinFormsGraphics graphics)
        {
            lock (_handles)
            {
                if (!_handles.TryGetValue(graphics, out var handle))
                    _handles[graphics] = handle = graphics.PrepareBitmap(Bitmap);
                return handle;
            }
        }
    }
}
