/*
 * Records drawing as a queue of commands instead of painting at once: every draw, fill, clip and
 * transform call enqueues a command object on Commands. Pens, brushes, fonts, paths and text
 * formats are first passed to Commands.Register, and the command carries the returned id rather
 * than the object itself. Render modes are mirrored in fields, so each setter updates its field
 * and enqueues a matching command, while each getter reads only the field. Text measurement and
 * font height answer immediately instead, resolving the font through RenderContext.Fonts. Commands
 * land on the queue in call order.
 */
using System;
using System.Drawing;
using System.Numerics;
using System.ServiceModel;
using System.Threading;

namespace App.Naming {
	partial class GdiRenderTarget : IDisposable, ICanvas {
		/// <summary>
		/// Starts at -1 so that the first Interlocked.Increment in BeginScope yields scope id 0,
		/// then 1, 2 and so on, with no duplicate ids even across threads.
		/// </summary>
		private int _scopeCounter = -1;
		/// <summary>
		/// Used only by MeasureText, which needs a real GDI+ surface to return a size right away
		/// and cannot wait for the queued commands to be replayed.
		/// </summary>
		Graphics _measureGraphics = System.Drawing.Graphics.FromHwndInternal(IntPtr.Zero);
		/// <summary>
		/// Replacing the queue through the setter sends later commands to the new queue, but the
		/// cached mode fields below keep their values and are not re-sent.
		/// </summary>
		CommandQueue _commands = new CommandQueue();

		public CommandQueue Commands {
			get { return _commands; }
			set { _commands = value; }
		}

		#region パフォーマンスのために保持しておく
		System.Drawing.Text.TextRenderingHint _textRenderingHint;
		System.Drawing.Drawing2D.SmoothingMode _smoothingMode;
		System.Drawing.Drawing2D.PixelOffsetMode _pixelOffsetMode;
		System.Drawing.Drawing2D.InterpolationMode _interpolationMode;
		System.Drawing.Drawing2D.CompositingQuality _compositingQuality;
		System.Drawing.Drawing2D.CompositingMode _compositingMode;
		readonly int _width;
		readonly int _height;
		System.Drawing.Rectangle _clipBounds;
		System.Numerics.Matrix3x2 _transform;


		/// <summary>
		/// Like the Set… methods below, this caches the value for the getter and also enqueues a
		/// command so the change takes effect in order with the drawing commands around it.
		/// </summary>
		public System.Drawing.Text.TextRenderingHint TextRenderingHint {
			get { return _textRenderingHint; }
			set {
				_textRenderingHint = value;
				Commands.Enqueue(new SetTextRenderingHintCommand(value));
			}
		}



		[System.Runtime.CompilerServices.SpecialName()]
		public int GetWidth() {
			return _width;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public int GetHeight2() {
			return _height;
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Rectangle GetClipBounds() {
			return _clipBounds;
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public void SetClipBounds(System.Drawing.Rectangle a) {
			_clipBounds = a;
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Drawing2D.CompositingMode GetCompositingMode() {
			return _compositingMode;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void SetCompositingMode(System.Drawing.Drawing2D.CompositingMode a) {
			_compositingMode = a;
			Commands.Enqueue(new SetCompositingModeCommand(a));
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Drawing2D.CompositingQuality GetCompositingQuality() {
			return _compositingQuality;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void SetCompositingQuality(System.Drawing.Drawing2D.CompositingQuality a) {
			_compositingQuality = a;
			Commands.Enqueue(new SetCompositingQualityCommand(a));
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Drawing2D.InterpolationMode GetInterpolationMode() {
			return _interpolationMode;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void SetInterpolationMode(System.Drawing.Drawing2D.InterpolationMode a) {
			_interpolationMode = a;
			Commands.Enqueue(new SetInterpolationModeCommand(a));
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Drawing2D.PixelOffsetMode GetPixelOffsetMode() {
			return _pixelOffsetMode;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void SetPixelOffsetMode(System.Drawing.Drawing2D.PixelOffsetMode a) {
			_pixelOffsetMode = a;
			Commands.Enqueue(new SetPixelOffsetModeCommand(a));
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public System.Drawing.Drawing2D.SmoothingMode GetSmoothingMode() {
			return _smoothingMode;
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public Matrix3x2 GetTransform() {
			return _transform;
		}
		[System.Runtime.CompilerServices.SpecialName()]
		public void SetTransform(System.Numerics.Matrix3x2 a) {
			_transform = a;
		}

		[System.Runtime.CompilerServices.SpecialName()]
		public void SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode a) {
			_smoothingMode = a;
			Commands.Enqueue(new SetSmoothingModeCommand(a));
		}

		#endregion

		/// <summary>
		/// Carries only the color; no path or pen is registered for this command.
		/// </summary>
		public void DrawPath(ColorValue a) {
			Commands.Enqueue(new DrawPathCommand(a));
		}

		public void DrawPie(Pen2 a, float b, float c, float d, float e, float f, float h) {
			// Registering the pen first yields the id the command stores, so the pen must be
			// registered before the command that refers to it is enqueued.
			var id = Commands.Register(a);
			Commands.Enqueue(new DrawPieCommand(id, b, c, d, e, f, h));
		}

		public void DrawEllipse(Pen2 a, float b, float c, float d, float e) {
			var id = Commands.Register(a);
			Commands.Enqueue(new DrawEllipseCommand(id, b, c, d, e));
		}

		public void DrawImage(ImageHandle a, System.Drawing.Rectangle b, int c, int d, int e, int f, ImageUnit h, float i) {
			// Argument order swaps here: b is the destination, c to f are the source, and the
			// shared overload takes the source fields before the destination fields, then the unit
			// and scale.
			DrawImage(a, c, d, e, f, b.X, b.Y, b.Width, b.Height, h, i);
		}

		/// <summary>指定の倍率で単純に等倍コピーだけしている</summary>
		public void DrawImage(ImageHandle a, System.Drawing.Rectangle b, System.Drawing.RectangleF c, ImageUnit d) {
			// c supplies the source fields and b the destination, with a fixed scale of 1.
			DrawImage(a, c.X, c.Y, c.Width, c.Height, b.X, b.Y, b.Width, b.Height, d, 1);
		}

		public void DrawImage(ImageHandle a, float b, float c) {
			// -1 fills every source field and the destination width and height, leaving only the
			// position b, c; the next overload differs only by passing d as the scale.
			DrawImage(a, -1, -1, -1, -1, b, c, -1, -1, ImageUnit.Pixel, 1);
		}

		public void DrawImage(ImageHandle a, float b, float c, float d) {
			DrawImage(a, -1, -1, -1, -1, b, c, -1, -1, ImageUnit.Pixel, d);
		}
		public void DrawImage(ImageHandle a, int b, int c, int d, int e) {
			// Here the destination size d, e is given, so only the source fields are -1.
			DrawImage(a, -1, -1, -1, -1, b, c, d, e, ImageUnit.Pixel, 1);
		}

		public void DrawImage(ImageHandle a, System.Drawing.Rectangle b, float c, float d, float e, float f, ImageUnit h) {
			DrawImage(a, c, d, e, f, b.X, b.Y, b.Width, b.Height, h, 1);
		}

		public void DrawImage(ImageHandle a, System.Drawing.RectangleF b, System.Drawing.RectangleF c, ImageUnit d) {
			DrawImage(a, c.X, c.Y, c.Width, c.Height, b.X, b.Y, b.Width, b.Height, d, 1);
		}

		public void DrawRectangle(Pen2 a, float b, float c, float d, float e) {
			var id = Commands.Register(a);
			Commands.Enqueue(new DrawRectangleCommand(id, b, c, d, e));
		}

		public void DrawPolygon(Pen2 a, PointF2[] b) {
			var id = Commands.Register(a);
			Commands.Enqueue(new DrawCurveCommand(id, b));
		}
		public void DrawLine(Pen2 a, PathSpec b) {
			// Pen and path are registered separately, so the command holds two ids in the order
			// pen, path.
			var id1 = Commands.Register(a);
			var id2 = Commands.Register(b);
			Commands.Enqueue(new DrawLineCommand(id1, id2));
		}

		public void DrawArc(Pen2 a, float b, float c, float d, float e) {
			var id = Commands.Register(a);
			Commands.Enqueue(new DrawArcCommand(id, b, c, d, e));
		}

		public void DrawString(string a, Font2 b, Brush2 c, System.Drawing.RectangleF d, TextFormat e, bool f) {
			// Three ids, for font, brush and format, travel with the raw string and the layout
			// rectangle split into its four floats.
			var id1 = Commands.Register(b);
			var id2 = Commands.Register(c);
			var id3 = Commands.Register(e);
			Commands.Enqueue(new DrawTextCommand(a, id1, id2, d.X, d.Y, d.Width, d.Height, id3, f));
		}

		public void FillRectangle(Brush2 a, float b, float c, float d, float e) {
			var id = Commands.Register(a);
			Commands.Enqueue(new FillRectangleCommand(id, b, c, d, e));
		}

		public void FillRegion(Brush2 a, PathSpec b) {
			var id1 = Commands.Register(a);
			var id2 = Commands.Register(b);
			Commands.Enqueue(new FillRegionCommand(id1, id2));
		}

		public void FillPie(Brush2 a, float b, float c, float d, float e, float f, float h) {
			var id = Commands.Register(a);
			Commands.Enqueue(new FillPieCommand(id, b, c, d, e, f, h));
		}

		public void FillPolygon(Brush2 a, PointF2[] b) {
			var id = Commands.Register(a);
			Commands.Enqueue(new FillPolygonCommand(id, b));
		}

		public void FillEllipse(Brush2 a, float b, float c, float d, float e) {
			var id = Commands.Register(a);
			Commands.Enqueue(new FillEllipseCommand(id, b, c, d, e));
		}

		public bool IsRectangleVisible(float a, float b, float c, float d) {
			// RectangleF.IntersectsWith uses strict comparisons, so a rectangle that only touches
			// VisibleBounds counts as not visible: (0,0,10,10) against (10,0,5,5) tests 10 < 10,
			// which is false.
			var r = new RectangleF(a, b, c, d);

			return r.IntersectsWith(VisibleBounds);
		}

		public SizeSpec MeasureText(string a, Font2 b, TextFormat c) {
			// Measures with the resolved GDI font against _measureGraphics at once, bypassing the
			// command queue.
			var n = RenderContext.Fonts.GetFont(b);
			var v = _measureGraphics.MeasureString(a, n);
			return new SizeSpec(v.Width, v.Height);
		}

		public void PushState() {
			// PushState and PopState only enqueue save and restore commands; the cached mode
			// fields are not saved or restored with them.
			Commands.Enqueue(new SaveStateCommand());
		}

		public void PopState() {
			Commands.Enqueue(new RestoreStateCommand());
		}

		public void EndScope(RenderScope a) {
			// The command carries the same id that BeginScope returned inside the scope.
			Commands.Enqueue(new TranslateCommand(a.Id));
		}

		public void Rotate(float a) {
			Commands.Enqueue(new RotateCommand(a));
		}

		public RenderScope BeginScope() {
			// The id is returned inside the RenderScope so that EndScope can enqueue the same id.
			int id = Interlocked.Increment(ref _scopeCounter);
			Commands.Enqueue(new BeginScopeCommand(id));
			return new RenderScope(id);
		}

		public void Scale(float a, float b) {
			Commands.Enqueue(new ScaleCommand(a, b));
		}

		public void SetClip(System.Drawing.Rectangle a, ClipMode b) {
			// Converts the integer rectangle to floats and reuses the RectangleF overload, so both
			// overloads enqueue the same command type.
			SetClip(new System.Drawing.RectangleF(a.X, a.Y, a.Width, a.Height), b);
		}
		public void SetClip(RectangleF a, ClipMode b) {
			Commands.Enqueue(new SetClipRectCommand(a.X, a.Y, a.Width, a.Height, b));
		}

		public void SetClip(PathSpec a, ClipMode b) {
			// A path clip is registered like other resources and referenced by id, unlike
			// rectangle clips, which embed their four floats directly.
			var id = Commands.Register(a);
			Commands.Enqueue(new SetClipRegionCommand(id, b));
		}

		public void SetOrigin(float a, float b) {
			Commands.Enqueue(new SetOriginCommand(a, b));
		}

		public float GetFontHeight(Font2 a) {
			// Resolves the font the same way MeasureText does and returns its height directly,
			// without going through the queue.
			var k = RenderContext.Fonts.GetFont(a);
			return k.GetHeight();
		}

		public void IntersectClip(System.Drawing.Rectangle a) {
			Commands.Enqueue(new IntersectClipCommand(a));
		}

		public void ResetClip() {
			Commands.Enqueue(new ResetClipCommand());
		}

		public void Dispose() {
		}
	}
}
