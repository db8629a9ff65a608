/*
 * Defines a 42x42 panel element centred on the given point, whose drawing is handed to a delegate
 * fetched from Module1.Invoke.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

class CircleMarker : PanelElement
{
    int centerX;
    int centerY;
    Rectangle leftIndicatorArea;
    Rectangle rightIndicatorArea;
    public CircleMarker(int X, int Y, GlobalEntityEnum entity)
        : base(entity, new Rectangle(X - 21, Y - 21, 42, 42))
    {
        centerX = X;
        centerY = Y;
        // These two 9x9 areas have fixed coordinates that do not depend on X or Y.
        leftIndicatorArea = new Rectangle(5, 32, 9, 9);
        rightIndicatorArea = new Rectangle(25, 32, 9, 9);
    }
    internal override void Draw(Graphics g)
    {
        try
        {
            ((PaintHandler)Module1.Invoke(72))(this, g);
        }
        catch { throw; }
    }
    private delegate void PaintHandler(CircleMarker element, Graphics g);
}
