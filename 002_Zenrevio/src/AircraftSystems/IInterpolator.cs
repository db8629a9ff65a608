/*
 * Curve evaluator contract that returns a value and its derivative for a point with start and end
 * bounds, within a Tolerance.
 */
namespace AircraftSystems
{
    internal interface IInterpolator
    {
        double Tolerance { get; }

        double Evaluate(CurvePoint point, double start, double end);

        double EvaluateDerivative(CurvePoint point, double start, double end);
    }
}
