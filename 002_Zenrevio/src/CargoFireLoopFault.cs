using AlteLin;
/** Failure of one cargo fire detection loop. */
internal class CargoFireLoopFault
{
    private NetworkElement _loopFault;

    private NetworkElement _parentFault;

    private Aircraft _aircraft;

    private bool _isLatched;

    /// <summary>
    /// A loop counts as failed while its network element is frozen.
    /// </summary>
    internal bool IsFaultActive
    {
        get { return _loopFault.IsFrozen; }
    }

    public CargoFireLoopFault(Aircraft aircraft, bool forward, string af, NetworkElement parentFault)
    {
        _aircraft = aircraft;
        _parentFault = parentFault;
        var activeProsimphraseToLower = forward ? "fwd" : "aft";
        var detailsProsimphrase = "Cargo fire " + activeProsimphraseToLower + " detection loop " + af;
        // Has no entity id, unlike the parent fire fault, and its scope covers 16 as well as 26.
        _loopFault = new NetworkElement(detailsProsimphrase, null,
            new CyvoTor.ATA(new short[] {26, 16}),
            detailsProsimphrase + " has failed. Crew should switch fire detection to the working loop.",
            "Cargo fire loop", activeProsimphraseToLower + " " + af, new FaultEffect[1]);
    }


    internal void SetLoopLatched(bool latched)
    {
        _isLatched = latched;
    }
}
