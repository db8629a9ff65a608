internal abstract class SwitchElement : PanelElement
{
    internal abstract int ResolveState(int p0);
    /// <summary>
    /// A null entity gives a null entities array rather than an array holding one value.
    /// </summary>
    public SwitchElement(System.Nullable<ObdeTro.GlobalEntityEnum> g, System.Drawing.Rectangle h) : base(!g.HasValue ? null : new ObdeTro.GlobalEntityEnum[] { g.Value }, h) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override ElementCommands.CommandResult GetCommand(ObdeTro.GlobalEntityEnum g, int h) { return ElementCommands.CommandResult.Switch; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ApplyLevel(int g)
    {
        this.Level = g;
    }
}
