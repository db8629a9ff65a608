/// <summary>
/// Single-method contract for painting onto a drawing context the caller supplies.
/// </summary>
internal interface IRemotePainter
{
    void RemotePaint(IDrawingContext graphics);
}
