/*
 * Names the drawing and graphics-state operations, each numbered by its declaration order.
 */
namespace Interop
{
	internal enum DrawCommand
	{
		/// <summary>
		/// Values run implicitly from None = 0 to SetCompositingMode = 30, so inserting a member
		/// shifts every later code.
		/// </summary>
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
