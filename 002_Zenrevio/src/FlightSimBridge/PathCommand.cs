/*
 * Public enum of thirteen path-building operation codes; None is zero.
 */
namespace FlightSimBridge
{
	public enum PathCommand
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
}
