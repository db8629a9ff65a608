/*
 * Drawing-path operations, numbered implicitly from None = 0 through Transform = 12.
 */
namespace Dispatch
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
