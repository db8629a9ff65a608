/*
 * Interpolates or extrapolates a value for a CurvePoint from given lower and upper values, and
 * exposes a tolerance.
 */
namespace FlightSimInterop
{
    internal interface IInterpolator
    {
        double Tolerance {
            get;
        }

        double Interpolate(CurvePoint point, double lower, double upper);
        double Extrapolate(CurvePoint point, double lower, double upper);
    }
}
