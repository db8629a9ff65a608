using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Threading;

namespace TorviTix
{
    /// <summary>
    /// Records every drawing call into Package instead of drawing: resources are registered and the
    /// operation keeps their ids. Text is measured at once on a private 1x1 bitmap.
    /// </summary>
    public class RemoteGraphics : IWinFormsGraphics
    {
        private int _stateCounter = -1;
        private readonly Bitmap _measureBitmap = new Bitmap(1, 1);
        private readonly WinFormsGraphics _measure;
        private CompositingMode _compositingMode;
        private CompositingQuality _compositingQuality;
        private InterpolationMode _interpolationMode;
        private PixelOffsetMode _pixelOffsetMode;
        private SmoothingMode _smoothingMode;

        public RemoteGraphics(int width = 0, int height = 0)
        {
            Width = width;
            Height = height;
            _measure = new WinFormsGraphics(Graphics.FromImage(_measureBitmap));
        }

        public RemoteRenderingPackageSource Package { get; } = new RemoteRenderingPackageSource();

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Kept here only: no operation is recorded, playback clips through SetClip.
        /// </summary>
        public Rectangle ClipRectangle { get; set; }

        public CompositingMode CompositingMode
        {
            get => _compositingMode;
            set { _compositingMode = value; Package.Add(new SetModeOperation(DisplayOperationType.SetCompositingMode) { Mode = (int)value }); }
        }

        public CompositingQuality CompositingQuality
        {
            get => _compositingQuality;
            set { _compositingQuality = value; Package.Add(new SetModeOperation(DisplayOperationType.SetCompositingQuality) { Mode = (int)value }); }
        }

        public InterpolationMode InterpolationMode
        {
            get => _interpolationMode;
            set { _interpolationMode = value; Package.Add(new SetModeOperation(DisplayOperationType.SetInterpolationMode) { Mode = (int)value }); }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get => _pixelOffsetMode;
            set { _pixelOffsetMode = value; Package.Add(new SetModeOperation(DisplayOperationType.SetPixelOffsetMode) { Mode = (int)value }); }
        }

        public SmoothingMode SmoothingMode
        {
            get => _smoothingMode;
            set { _smoothingMode = value; Package.Add(new SetModeOperation(DisplayOperationType.SetSmoothingMode) { Mode = (int)value }); }
        }

        /// <summary>
        /// Kept here only: playback applies transforms through Rotate, Scale and Translate.
        /// </summary>
        public Matrix3x2 Transform { get; set; } = Matrix3x2.Identity;

        public void Clear(RemoteColor color) => Package.Add(new ClearOperation { Color = color.Color });

        public void DrawArc(RemotePen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) =>
            Package.Add(new ArcOperation(DisplayOperationType.DrawArc) { ResourceId = Package.GetId(pen), X = x, Y = y, Width = width, Height = height, StartAngle = startAngle, SweepAngle = sweepAngle });

        /// <summary>
        /// No operation of its own: recorded as the path that draws the same curve.
        /// </summary>
        public void DrawCurve(RemotePen pen, RemotePoint[] points, float tension)
        {
            var path = new RemoteGraphicsPath();
            path.AddCurve(points, tension);
            DrawPath(pen, path);
        }

        public void DrawEllipse(RemotePen pen, float x, float y, float width, float height) => AddShape(DisplayOperationType.DrawEllipse, Package.GetId(pen), x, y, width, height);

        public void DrawImage(RemoteBitmapHandle image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, RemoteGraphicsUnit srcUnit, float brightness) =>
            AddImage(image, srcX, srcY, srcWidth, srcHeight, destRect.X, destRect.Y, destRect.Width, destRect.Height, srcUnit, brightness);

        public void DrawImage(RemoteBitmapHandle image, Rectangle destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit) =>
            AddImage(image, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, destRect.X, destRect.Y, destRect.Width, destRect.Height, srcUnit, 1);

        public void DrawImage(RemoteBitmapHandle image, float x, float y) => AddImage(image, -1, -1, -1, -1, x, y, -1, -1, RemoteGraphicsUnit.Pixel, 1);

        public void DrawImage(RemoteBitmapHandle image, float x, float y, float brightness) => AddImage(image, -1, -1, -1, -1, x, y, -1, -1, RemoteGraphicsUnit.Pixel, brightness);

        public void DrawImage(RemoteBitmapHandle image, int x, int y, int width, int height) => AddImage(image, -1, -1, -1, -1, x, y, width, height, RemoteGraphicsUnit.Pixel, 1);

        public void DrawImage(RemoteBitmapHandle image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit) =>
            AddImage(image, srcX, srcY, srcWidth, srcHeight, destRect.X, destRect.Y, destRect.Width, destRect.Height, srcUnit, 1);

        public void DrawImage(RemoteBitmapHandle image, RectangleF destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit) =>
            AddImage(image, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, destRect.X, destRect.Y, destRect.Width, destRect.Height, srcUnit, 1);

        private void AddImage(RemoteBitmapHandle image, float srcX, float srcY, float srcWidth, float srcHeight, float dstX, float dstY, float dstWidth, float dstHeight, RemoteGraphicsUnit unit, float brightness) =>
            Package.Add(new DrawImageOperation
            {
                ImageId = image.Handle, SrcX = srcX, SrcY = srcY, SrcWidth = srcWidth, SrcHeight = srcHeight,
                DstX = dstX, DstY = dstY, DstWidth = dstWidth, DstHeight = dstHeight, Unit = unit, Brightness = brightness
            });

        public void DrawLine(RemotePen pen, float x1, float y1, float x2, float y2) =>
            Package.Add(new DrawLineOperation { PenId = Package.GetId(pen), X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });

        public void DrawLines(RemotePen pen, RemotePoint[] points) => Package.Add(new DrawLinesOperation { PenId = Package.GetId(pen), Points = points });

        public void DrawPath(RemotePen pen, RemoteGraphicsPath path) =>
            Package.Add(new PathDrawOperation(DisplayOperationType.DrawPath) { ResourceId = Package.GetId(pen), PathId = Package.GetId(path) });

        /// <summary>
        /// No operation of its own: recorded as the path that draws the same polygon.
        /// </summary>
        public void DrawPolygon(RemotePen pen, RemotePoint[] points)
        {
            var path = new RemoteGraphicsPath();
            path.AddPolygon(points);
            DrawPath(pen, path);
        }

        public void DrawRectangle(RemotePen pen, float x, float y, float width, float height) => AddShape(DisplayOperationType.DrawRectangle, Package.GetId(pen), x, y, width, height);

        public void DrawString(string s, RemoteFont font, RemoteBrush brush, RectangleF layoutRectangle, RemoteStringFormat format, bool outline = false) =>
            Package.Add(new DrawStringOperation
            {
                Text = s, FontId = Package.GetId(font), BrushId = Package.GetId(brush), X = layoutRectangle.X, Y = layoutRectangle.Y,
                Width = layoutRectangle.Width, Height = layoutRectangle.Height, FormatId = Package.GetId(format), Outline = outline
            });

        public void FillEllipse(RemoteBrush brush, float x, float y, float width, float height) => AddShape(DisplayOperationType.FillEllipse, Package.GetId(brush), x, y, width, height);

        public void FillPath(RemoteBrush brush, RemoteGraphicsPath path) =>
            Package.Add(new PathDrawOperation(DisplayOperationType.FillPath) { ResourceId = Package.GetId(brush), PathId = Package.GetId(path) });

        public void FillPie(RemoteBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle) =>
            Package.Add(new ArcOperation(DisplayOperationType.FillPie) { ResourceId = Package.GetId(brush), X = x, Y = y, Width = width, Height = height, StartAngle = startAngle, SweepAngle = sweepAngle });

        public void FillPolygon(RemoteBrush brush, RemotePoint[] points) => Package.Add(new FillPolygonOperation { BrushId = Package.GetId(brush), Points = points });

        public void FillRectangle(RemoteBrush brush, float x, float y, float width, float height) => AddShape(DisplayOperationType.FillRectangle, Package.GetId(brush), x, y, width, height);

        private void AddShape(DisplayOperationType type, int resourceId, float x, float y, float width, float height) =>
            Package.Add(new ShapeOperation(type) { ResourceId = resourceId, X = x, Y = y, Width = width, Height = height });

        /// <summary>
        /// Against the recorded clip rectangle; an empty rectangle never intersects.
        /// </summary>
        public bool IsVisible(float x, float y, float width, float height) => new RectangleF(x, y, width, height).IntersectsWith(ClipRectangle);

        public RemoteSize MeasureString(string text, RemoteFont font, RemoteStringFormat format) => _measure.MeasureString(text, font, format);

        public void ResetClip() => Package.Add(new SimpleOperation(DisplayOperationType.ResetClip));

        public void ResetTransform() => Package.Add(new SimpleOperation(DisplayOperationType.ResetTransform));

        public void Restore(RemoteGraphicsState gstate) => Package.Add(new StateOperation(DisplayOperationType.Restore) { Id = gstate.Id });

        public void RotateTransform(float angle) => Package.Add(new TransformChangeOperation(DisplayOperationType.RotateTransform) { X = angle });

        /// <summary>
        /// Ids count up from 0; playback maps each to the state its own Save returns.
        /// </summary>
        public RemoteGraphicsState Save()
        {
            int id = Interlocked.Increment(ref _stateCounter);
            Package.Add(new StateOperation(DisplayOperationType.Save) { Id = id });
            return new RemoteGraphicsState(id);
        }

        public void ScaleTransform(float sx, float sy) => Package.Add(new TransformChangeOperation(DisplayOperationType.ScaleTransform) { X = sx, Y = sy });

        public void SetClip(Rectangle rect, RemoteCombineMode combineMode) => SetClip((RectangleF)rect, combineMode);

        public void SetClip(RectangleF rect, RemoteCombineMode combineMode) =>
            Package.Add(new SetClipRectangleOperation { X = rect.X, Y = rect.Y, Width = rect.Width, Height = rect.Height, CombineMode = combineMode });

        public void SetClip(RemoteGraphicsPath path, RemoteCombineMode combineMode) =>
            Package.Add(new SetClipPathOperation { PathId = Package.GetId(path), CombineMode = combineMode });

        public void TranslateTransform(float dx, float dy) => Package.Add(new TransformChangeOperation(DisplayOperationType.TranslateTransform) { X = dx, Y = dy });

        public float GetFontHeight(RemoteFont font) => _measure.GetFontHeight(font);

        public RectangleF MeasureCharacterRanges(string text, RemoteFont font, RectangleF layoutRect, RemoteStringFormat stringFormat) =>
            _measure.MeasureCharacterRanges(text, font, layoutRect, stringFormat);

        public void BeginControl(Rectangle bounds) =>
            Package.Add(new BeginControlOperation { X = bounds.X, Y = bounds.Y, Width = bounds.Width, Height = bounds.Height });

        public void EndControl() => Package.Add(new SimpleOperation(DisplayOperationType.EndControl));

        public void BeginDraw()
        {
        }

        public void EndDraw()
        {
        }

        /// <summary>
        /// The image goes into the package; its index there is the handle.
        /// </summary>
        public RemoteBitmapHandle PrepareBitmap(Bitmap image) => new RemoteBitmapHandle(Package.GetId(new RemoteBitmap(image)));

        public void DisposeBitmap(RemoteBitmapHandle handle)
        {
        }

        /// <summary>
        /// A package has no operation for drawing another surface, so these are not recorded.
        /// </summary>
        public void DrawImage(IWinFormsGraphics image, float dstX, float dstY, float dstWidth, float dstHeight, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit, float brightness) =>
            throw new NotSupportedException();

        public void DrawImage(IWinFormsGraphics image, float x, float y) => throw new NotSupportedException();

        public IWinFormsGraphics GetBitmapRT(int width, int height) => throw new NotSupportedException();

        public bool IsCompatible(IWinFormsGraphics graphics) => false;

        public void Dispose()
        {
            _measure.Dispose();
            _measureBitmap.Dispose();
        }
    }
}
