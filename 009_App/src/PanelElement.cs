internal abstract partial class PanelElement
{
    /// <summary>
    /// Null when an element passes null to the array constructor, as IndicatorElement,
    /// RotaryKnobElement and a SwitchElement without an entity do; the single-entity constructor
    /// always wraps exactly one value.
    /// </summary>
    internal ObdeTro.GlobalEntityEnum[] entities;
    internal System.Drawing.Rectangle bounds;
    internal ElementContainer container;
    internal PanelElement(ObdeTro.GlobalEntityEnum entity, System.Drawing.Rectangle bounds) : this(new ObdeTro.GlobalEntityEnum[] { entity }, bounds) { }
    internal bool isVisible = true;
    /// <summary>
    /// Clickable rectangles start empty and are filled by subclasses; CrossfeedSwitch, for example,
    /// adds one rectangle matching its 95x95 bounds.
    /// </summary>
    internal System.Collections.Generic.List<System.Drawing.Rectangle> hitAreas = new System.Collections.Generic.List<System.Drawing.Rectangle>();
    internal PanelElement(ObdeTro.GlobalEntityEnum[] entities, System.Drawing.Rectangle bounds)
    {
        this.entities = entities;
        this.bounds = bounds;
    }

    /// <summary>
    /// The base returns None, so a command only comes from an override such as SwitchElement, which
    /// returns Switch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual ElementCommands.CommandResult GetCommand(ObdeTro.GlobalEntityEnum entity, int area) { return ElementCommands.CommandResult.None; }

    /// <summary>
    /// Draw, SetValue, Activate, SetStep and the hooks below do nothing by default; a subclass
    /// overrides only the ones it needs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void Draw(System.Drawing.Graphics g) { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void SetValue(int value) { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void Activate() { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void SetStep(int step) { }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void ApplyEntityChange(ObdeTro.GlobalEntityEnum entity, int value) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void OnEnter()
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void SetHighlighted(bool highlighted)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void Update()
    {
    }

    /// <summary>
    /// Returns false unless a subclass overrides it.
    /// </summary>
    internal virtual bool IsInteractive
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return false; }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InvalidateContainer()
    {
        // container is set by the ElementContainer constructor; for an element never passed to
        // one, it is null and this call throws NullReferenceException.
        this.container.Invalidate();
    }
}
