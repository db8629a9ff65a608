internal partial class VelsaTixMcpBoard : ConfigurableHardwareModuleBase
{
    public override IPanelView createImplementor(int id)
    {
        // Builds the panel view for the given id by passing this board and the id to an
        // ImplementorFactory delegate fetched from Module1.Invoke.
        return ((ImplementorFactory)Module1.Invoke.Invoke(5867))(this, id);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Name() => "VelsaTix";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Description() => "VelsaTix boards/ICS MIP through MCP";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public override string Key() => "velsatix";

    public override string Tooltip
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => "Use only when the boards are connected to the MCP";
    }

    /// <summary>
    /// Always true here, so this module is marked as needing the MCP, in line with its tooltip and
    /// description.
    /// </summary>
    public override bool IsMcpRequired
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => true;
    }

    /// <summary>
    /// Reset passes this instance to a Configurer delegate fetched from Module1.Invoke.
    /// </summary>
    public override void Reset()
    {
        ((Configurer)Module1.Invoke.Invoke(5868))(this);
    }

    /// <summary>
    /// loadConfig takes an XElement and passes it with this instance to a ConfigLoader delegate
    /// from Module1.Invoke.
    /// </summary>
    public override void loadConfig(System.Xml.Linq.XElement element)
    {
        ((ConfigLoader)Module1.Invoke.Invoke(5869))(this, element);
    }

    /// <summary>
    /// createConfig returns whatever sequence of XElements the ConfigBuilder delegate from
    /// Module1.Invoke produces for this instance.
    /// </summary>
    public override System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> createConfig()
    {
        return ((ConfigBuilder)Module1.Invoke.Invoke(5870))(this);
    }

    /// <summary>
    /// Returns NONE for any entry, whatever its contents, so no gate selector is requested.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry) => CyvoTor.GateSelectorEnum.NONE;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static VelsaTixMcpBoard()
    {
        // The static constructor sets both firstFlag and secondFlag to true before any static
        // member of the class is first used.
        firstFlag = true;

        secondFlag = true;
    }
}
