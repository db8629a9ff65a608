/*
 * Drawing commands numbered implicitly from None at 0. Inserting or reordering members shifts
 * every later value, so numbers already stored or sent would then map to different commands.
 */
namespace Annotations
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
