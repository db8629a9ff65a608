namespace AsyncStateMachines
{
    /// <summary>
    /// Values are implicit, so inserting a member renumbers all later ones.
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
