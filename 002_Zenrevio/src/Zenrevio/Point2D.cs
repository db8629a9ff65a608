/*
 * Holds two public, mutable double fields and has no methods.
 */
namespace ZenreVio
{
    public class Point2D
    {
        public double X;

        public double Y;
    }
}
