/// <summary>
/// Base for switches: a null entity gives a null entities array, otherwise a one-element array.
/// GetCommand answers Switch for any entity and area, ApplyLevel assigns Level, and ResolveState is
/// left to subclasses.
/// </summary>
internal abstract class SwitchElement : PanelElement
{
    internal abstract int ResolveState(int p0);
    public SwitchElement(System.Nullable<ObdeTro.GlobalEntityEnum> entity, System.Drawing.Rectangle bounds) : base(!entity.HasValue ? null : new ObdeTro.GlobalEntityEnum[] { entity.Value }, bounds) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override ElementCommands.CommandResult GetCommand(ObdeTro.GlobalEntityEnum entity, int area) { return ElementCommands.CommandResult.Switch; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ApplyLevel(int level)
    {
        this.Level = level;
    }
}
