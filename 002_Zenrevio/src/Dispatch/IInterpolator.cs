/*
 * Contract for computing values between or beyond two samples, plus a current value.
 */
namespace Dispatch
{
    public interface IInterpolator
    {
        double Interpolate(InterpolationSample sample, double first, double second);
        double Extrapolate(InterpolationSample sample, double first, double second);
        double CurrentValue { get; }
    }
}
