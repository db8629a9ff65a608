/*
 * Drawing commands numbered by position, from None at 0 to SetCompositingMode at 30. Inserting a
 * member shifts the value of every later one.
 */
namespace FlightSimInterop;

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
