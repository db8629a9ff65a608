/*
 * Internal enum of thirty-one graphics operation codes, numbered by declaration order from None at
 * zero through drawing, filling, clip, transform, state and rendering settings.
 */
namespace FlightSimBridge
{
	internal enum GraphicsCommand
	{
		None,
		BeginControl,
		EndControl,
		Clear,
		DrawArc,
		DrawEllipse,
		DrawImage,
		DrawLine,
		DrawLines,
		DrawPath,
		DrawRectangle,
		DrawString,
		FillEllipse,
		FillPath,
		FillPie,
		FillPolygon,
		FillRectangle,
		ResetClip,
		ResetTransform,
		Restore,
		RotateTransform,
		Save,
		ScaleTransform,
		SetClip,
		TranslateTransform,
		SetTextRenderingHint,
		SetSmoothingMode,
		SetPixelOffsetMode,
		SetInterpolationMode,
		SetCompositingQuality,
		SetCompositingMode
	}
}
