/*
 * Computes values on a Curve from two inputs and exposes a Range.
 */
namespace App.Codec
{
    internal interface IInterpolator
    {
        double Interpolate(Curve curve, double x, double y);
        double Extrapolate(Curve curve, double x, double y);
        double Range { get; }
    }
}
