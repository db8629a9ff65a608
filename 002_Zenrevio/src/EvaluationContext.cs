/*
 * Holds a scalar, durations, a start/end pair and a timestamp; private setters and a private
 * constructor leave creating and filling instances to code inside the class.
 */
using System;
using System.Windows.Forms;

public class EvaluationContext
{
    public double Scalar { get; private set; }
    public TimeSpan Duration { get; private set; }
    public DateTime Start { get; private set; }
    public DateTime End { get; private set; }
    public TimeSpan? OptionalDuration { get; private set; }
    public DateTime Timestamp { get; private set; }

    private EvaluationContext() { }

    private static bool IsPositive(int aa)
    {
        return aa > 0;
    }

    /// <summary>
    /// True for every double except NaN, including the infinities.
    /// </summary>
    private static bool IsNotNaN(double aa)
    {
        return !double.IsNaN(aa);
    }
}
