/*
 * A navigation leg that wraps an AutoLeg and forwards its nav mode to it. The constructor first
 * evaluates IsOnCourse and passes that boolean value into the new AutoLeg. Only then does it run
 * Initialize, so Initialize sees _autoLeg already set. Each advance step goes through a fetched
 * delegate.
 */
using System;
using System.Runtime.CompilerServices;

internal class DirectLeg : NavLeg
{
    private readonly AutoLeg _autoLeg;
    internal bool IsOnCourse
    {
        get
        {
            return ((FlagGetter)Module1.Invoke.Invoke(1423)).Invoke(this);
        }
    }
    internal DirectLeg(AutopilotPanel context) : base(context)
    {
        _autoLeg = new AutoLeg(context, IsOnCourse);
        Initialize();
    }
    private void Initialize()
    {
        ((InitHandler)Module1.Invoke.Invoke(1424)).Invoke(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override ObdeTro.NavModeEnum GetNavMode()
    {
        return _autoLeg.GetNavMode();
    }
    internal override void Advance(TimeSpan elapsed)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1425)).Invoke(this, elapsed);
    }
    private delegate bool FlagGetter(DirectLeg leg);
    private delegate void InitHandler(DirectLeg leg);
    private delegate void ExecuteHandler(DirectLeg leg, TimeSpan elapsed);
}
