/*
 * Twelve path commands plus None at zero, running from AddArc at one to Transform at twelve.
 */
namespace Dispatch
{
    internal enum PathCommand
    {
        None = 0,
        AddArc = 1,
        AddCurve = 2,
        AddEllipse = 3,
        AddLine = 4,
        AddLines = 5,
        AddPath = 6,
        AddPie = 7,
        AddPolygon = 8,
        AddRectangle = 9,
        CloseFigure = 10,
        StartFigure = 11,
        Transform = 12,
    }
}
