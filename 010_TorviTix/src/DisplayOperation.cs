using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace TorviTix
{
    /// <summary>
    /// One recorded call of IWinFormsGraphics; resources are referred to by their index in the
    /// package lists. Fixed-size operations are written as their fields in order, Type first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public abstract class DisplayOperation
    {
        protected DisplayOperation(DisplayOperationType type) { Type = type; }

        public DisplayOperationType Type;

        internal abstract void Play(RemoteRenderingPlayer player);
    }

    [StructLayout(LayoutKind.Sequential)]
    public class BeginControlOperation : DisplayOperation
    {
        public BeginControlOperation() : base(DisplayOperationType.BeginControl) { }
        public int X, Y, Width, Height;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.BeginControl(new Rectangle(X, Y, Width, Height));
    }

    /// <summary>
    /// EndControl, ResetClip and ResetTransform: operations with no data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SimpleOperation : DisplayOperation
    {
        public SimpleOperation(DisplayOperationType type) : base(type) { }

        internal override void Play(RemoteRenderingPlayer player)
        {
            if (Type == DisplayOperationType.EndControl) player.Graphics.EndControl();
            else if (Type == DisplayOperationType.ResetClip) player.Graphics.ResetClip();
            else player.Graphics.ResetTransform();
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class ClearOperation : DisplayOperation
    {
        public ClearOperation() : base(DisplayOperationType.Clear) { }
        public int Color;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.Clear(new RemoteColor(Color));
    }

    /// <summary>
    /// DrawArc and FillPie: a pen or brush, a rectangle and two angles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ArcOperation : DisplayOperation
    {
        public ArcOperation(DisplayOperationType type) : base(type) { }
        public int ResourceId;
        public float X, Y, Width, Height, StartAngle, SweepAngle;

        internal override void Play(RemoteRenderingPlayer player)
        {
            if (Type == DisplayOperationType.DrawArc) player.Graphics.DrawArc(player.Package.Pens[ResourceId], X, Y, Width, Height, StartAngle, SweepAngle);
            else player.Graphics.FillPie(player.Package.Brushes[ResourceId], X, Y, Width, Height, StartAngle, SweepAngle);
        }
    }

    /// <summary>
    /// DrawEllipse, DrawRectangle, FillEllipse, FillRectangle: a pen or brush and a rectangle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ShapeOperation : DisplayOperation
    {
        public ShapeOperation(DisplayOperationType type) : base(type) { }
        public int ResourceId;
        public float X, Y, Width, Height;

        internal override void Play(RemoteRenderingPlayer player)
        {
            var g = player.Graphics;
            switch (Type)
            {
                case DisplayOperationType.DrawEllipse: g.DrawEllipse(player.Package.Pens[ResourceId], X, Y, Width, Height); break;
                case DisplayOperationType.DrawRectangle: g.DrawRectangle(player.Package.Pens[ResourceId], X, Y, Width, Height); break;
                case DisplayOperationType.FillEllipse: g.FillEllipse(player.Package.Brushes[ResourceId], X, Y, Width, Height); break;
                default: g.FillRectangle(player.Package.Brushes[ResourceId], X, Y, Width, Height); break;
            }
        }
    }

    /// <summary>
    /// -1 in the source rectangle or the destination size means the overload did not give it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DrawImageOperation : DisplayOperation
    {
        public DrawImageOperation() : base(DisplayOperationType.DrawImage) { }
        public int ImageId;
        public float SrcX, SrcY, SrcWidth, SrcHeight, DstX, DstY, DstWidth, DstHeight;
        public RemoteGraphicsUnit Unit;
        public float Brightness;

        internal override void Play(RemoteRenderingPlayer player)
        {
            var image = player.Images[ImageId];
            if (SrcWidth < 0 && DstWidth < 0)
            {
                if (Brightness == 1) player.Graphics.DrawImage(image, DstX, DstY);
                else player.Graphics.DrawImage(image, DstX, DstY, Brightness);
            }
            else if (SrcWidth < 0)
                player.Graphics.DrawImage(image, (int)DstX, (int)DstY, (int)DstWidth, (int)DstHeight);
            else if (Brightness != 1)
                player.Graphics.DrawImage(image, new Rectangle((int)DstX, (int)DstY, (int)DstWidth, (int)DstHeight), (int)SrcX, (int)SrcY, (int)SrcWidth, (int)SrcHeight, Unit, Brightness);
            else
                player.Graphics.DrawImage(image, new RectangleF(DstX, DstY, DstWidth, DstHeight), new RectangleF(SrcX, SrcY, SrcWidth, SrcHeight), Unit);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class DrawLineOperation : DisplayOperation
    {
        public DrawLineOperation() : base(DisplayOperationType.DrawLine) { }
        public int PenId;
        public float X1, Y1, X2, Y2;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.DrawLine(player.Package.Pens[PenId], X1, Y1, X2, Y2);
    }

    /// <summary>
    /// DrawPath and FillPath: a pen or brush and a path.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class PathDrawOperation : DisplayOperation
    {
        public PathDrawOperation(DisplayOperationType type) : base(type) { }
        public int ResourceId;
        public int PathId;

        internal override void Play(RemoteRenderingPlayer player)
        {
            if (Type == DisplayOperationType.DrawPath) player.Graphics.DrawPath(player.Package.Pens[ResourceId], player.Package.Paths[PathId]);
            else player.Graphics.FillPath(player.Package.Brushes[ResourceId], player.Package.Paths[PathId]);
        }
    }

    /// <summary>
    /// Save and Restore carry the id of the recorded state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class StateOperation : DisplayOperation
    {
        public StateOperation(DisplayOperationType type) : base(type) { }
        public int Id;

        internal override void Play(RemoteRenderingPlayer player)
        {
            if (Type == DisplayOperationType.Save) player.States[Id] = player.Graphics.Save();
            else player.Graphics.Restore(player.States[Id]);
        }
    }

    /// <summary>
    /// RotateTransform (X is the angle), ScaleTransform and TranslateTransform.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TransformChangeOperation : DisplayOperation
    {
        public TransformChangeOperation(DisplayOperationType type) : base(type) { }
        public float X, Y;

        internal override void Play(RemoteRenderingPlayer player)
        {
            if (Type == DisplayOperationType.RotateTransform) player.Graphics.RotateTransform(X);
            else if (Type == DisplayOperationType.ScaleTransform) player.Graphics.ScaleTransform(X, Y);
            else player.Graphics.TranslateTransform(X, Y);
        }
    }

    /// <summary>
    /// The SetSmoothingMode ... SetCompositingMode operations; Mode is the enum value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SetModeOperation : DisplayOperation
    {
        public SetModeOperation(DisplayOperationType type) : base(type) { }
        public int Mode;

        internal override void Play(RemoteRenderingPlayer player)
        {
            var g = player.Graphics;
            switch (Type)
            {
                case DisplayOperationType.SetSmoothingMode: g.SmoothingMode = (SmoothingMode)Mode; break;
                case DisplayOperationType.SetPixelOffsetMode: g.PixelOffsetMode = (PixelOffsetMode)Mode; break;
                case DisplayOperationType.SetInterpolationMode: g.InterpolationMode = (InterpolationMode)Mode; break;
                case DisplayOperationType.SetCompositingQuality: g.CompositingQuality = (CompositingQuality)Mode; break;
                default: g.CompositingMode = (CompositingMode)Mode; break;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class SetClipRectangleOperation : DisplayOperation
    {
        public SetClipRectangleOperation() : base(DisplayOperationType.SetClip) { }
        public SetClipType ClipType = SetClipType.Rectangle;
        public float X, Y, Width, Height;
        public RemoteCombineMode CombineMode;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.SetClip(new RectangleF(X, Y, Width, Height), CombineMode);
    }

    [StructLayout(LayoutKind.Sequential)]
    public class SetClipPathOperation : DisplayOperation
    {
        public SetClipPathOperation() : base(DisplayOperationType.SetClip) { }
        public SetClipType ClipType = SetClipType.Path;
        public int PathId;
        public RemoteCombineMode CombineMode;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.SetClip(player.Package.Paths[PathId], CombineMode);
    }

    /// <summary>
    /// The operations below hold a list or a string and are written by hand.
    /// </summary>
    public class DrawLinesOperation : DisplayOperation
    {
        public DrawLinesOperation() : base(DisplayOperationType.DrawLines) { }
        public int PenId;
        public RemotePoint[] Points;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.DrawLines(player.Package.Pens[PenId], Points);
    }

    public class FillPolygonOperation : DisplayOperation
    {
        public FillPolygonOperation() : base(DisplayOperationType.FillPolygon) { }
        public int BrushId;
        public RemotePoint[] Points;
        internal override void Play(RemoteRenderingPlayer player) => player.Graphics.FillPolygon(player.Package.Brushes[BrushId], Points);
    }

    public class DrawStringOperation : DisplayOperation
    {
        public DrawStringOperation() : base(DisplayOperationType.DrawString) { }
        public string Text;
        public int FontId, BrushId;
        public float X, Y, Width, Height;
        public int FormatId;
        public bool Outline;

        internal override void Play(RemoteRenderingPlayer player)
        {
            var raw = player.Package.Fonts[FontId];
            var font = new RemoteFont(player.Package.FontFamilies[raw.FontFamily], raw.Size, raw.Style, raw.Unit);
            player.Graphics.DrawString(Text, font, player.Package.Brushes[BrushId], new RectangleF(X, Y, Width, Height), player.Package.Formats[FormatId], Outline);
        }
    }

    /// <summary>
    /// Replays a package onto any IWinFormsGraphics: the images are prepared on it first, and
    /// recorded state ids are mapped to the states it hands out.
    /// </summary>
    public class RemoteRenderingPlayer
    {
        private RemoteRenderingPlayer(RemoteRenderingPackage package, IWinFormsGraphics graphics)
        {
            Package = package;
            Graphics = graphics;
            Images = package.Images.Select(b => graphics.PrepareBitmap(new Bitmap(new MemoryStream(b)))).ToArray();
        }

        internal RemoteRenderingPackage Package { get; }
        internal IWinFormsGraphics Graphics { get; }
        internal RemoteBitmapHandle[] Images { get; }
        internal Dictionary<int, RemoteGraphicsState> States { get; } = new Dictionary<int, RemoteGraphicsState>();

        public static void Play(RemoteRenderingPackage package, IWinFormsGraphics graphics)
        {
            var player = new RemoteRenderingPlayer(package, graphics);
            graphics.BeginDraw();
            try
            {
                foreach (var operation in package.Operations)
                    operation.Play(player);
            }
            finally
            {
                graphics.EndDraw();
                foreach (var image in player.Images)
                    graphics.DisposeBitmap(image);
            }
        }
    }
}
