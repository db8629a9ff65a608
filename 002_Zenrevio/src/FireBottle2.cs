using CyvoTor;
using AlteLin;

internal class FireDetectionLoop
{
    private FireBottle2 _bottle;

    private bool _isDetecting;

    internal bool IsDetecting
    {
        get { return _isDetecting; }
    }

    internal FireDetectionLoop(FireBottle2 bottle)
    {
        _bottle = bottle;
    }

    internal void ClearDetection()
    {
        _isDetecting = false;
    }
}

internal partial class FireBottle2
{
    private bool _isDischarged;

    private NetworkElement _dischargedFault;

    internal FireDetectionLoop[] Loops;

    internal bool IsDischarged
    {
        get { return _isDischarged; }
    }

    internal FireBottle2()
    {
        // Two detection loops, each holding a back-reference to this bottle.
        Loops = new[] {new FireDetectionLoop(this), new FireDetectionLoop(this)};
        _dischargedFault = new NetworkElement("Cargo fire bottle discharged", FailDomainEnum.Misc);
        // Any update of the trainer fault resets the bottle, while activation marks it discharged,
        // so the discharged state follows the fault.
        _dischargedFault.Updated += OnDischargedFaultUpdated;
        _dischargedFault.Activated += OnDischargedFaultActivated;
    }

    private void OnDischargedFaultUpdated()
    {
        Reset();
    }

    private void OnDischargedFaultActivated()
    {
        // Set only here; no method shown ever sets it back to false.
        _isDischarged = true;
    }
}
