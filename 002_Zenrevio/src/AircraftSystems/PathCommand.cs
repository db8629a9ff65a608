/*
 * Graphics path operation tags, one per path-building call, with None (0) meaning no command.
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
