/*
 * Thirteen path operations valued 0 to 12; None is the zero default.
 */
namespace AircraftSystems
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
