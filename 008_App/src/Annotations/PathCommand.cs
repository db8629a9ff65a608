namespace Annotations
{
	/// <summary>
	/// Path-building commands numbered implicitly from None at 0 through Transform at 12.
	/// </summary>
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
}
