/*
 * Path operations numbered in declaration order, from None (0) to Transform (12).
 */
namespace App.Sequences;
internal enum PathCommand
{
	None,
	AddArc,
	AddCurve,
	AddEllipse,
	AddLine,
	AddLines,
	AddPath,
	AddPie,
	AddPolygon,
	AddRectangle,
	CloseFigure,
	StartFigure,
	Transform
}
