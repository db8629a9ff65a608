/*
 * A callout bound to a start step and a repeat flag; HasWarning tells whether a RunwayWarning is
 * attached.
 */
using System;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class RunwayCallout : IDisposable
{
    private bool _isPending;
    private bool _repeat;
    internal int StartStep;

    private RunwayWarning _warning;

    internal RunwayCallout(int step, bool repeat)
    {
        StartStep = step;
        // Step 12 against a current step of 10 is pending; step 10 is not.
        _isPending = step > AircraftController.Instance.Step;
        _repeat = repeat;

    }


    public bool HasWarning { [MethodImpl(MethodImplOptions.NoInlining)] get { return _warning != null; } }
}
