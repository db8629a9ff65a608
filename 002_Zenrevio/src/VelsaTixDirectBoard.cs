internal partial class VelsaTixDirectBoard : SerialPortConfigBase
{
    public override IPanelView createImplementor(int id)
    {
        // Builds the panel view for the given id by passing this board and the id to an
        // ImplementorFactory delegate fetched from Module1.Invoke.
        return ((ImplementorFactory)Module1.Invoke.Invoke(5873))(this, id);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Name() => "VelsaTixDirect";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Description() => "VelsaTix boards direct connection";

    /// <summary>
    /// Kept distinct from "velsatix" so the two connection modes are saved and selected as separate
    /// modules.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Key() => "velsatixDirect";

    /// <summary>
    /// The tooltip limits this module to boards attached straight to the computer, which sets it
    /// apart from the MCP-connected VelsaTix module.
    /// </summary>
    public override string Tooltip
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => "Use only when the boards are directly connected to the computer without an MCP";
    }

    /// <summary>
    /// Returns NONE for every entry and ignores the argument, so this module never asks for a gate
    /// selector.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) => CyvoTor.GateSelectorEnum.NONE;
}
