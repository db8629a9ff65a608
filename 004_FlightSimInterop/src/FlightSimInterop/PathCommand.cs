/*
 * Path-building commands, None at 0 and the rest numbered in declared order up to Transform at 12.
 */
namespace FlightSimInterop
{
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
