/*
 * Models the two MFD push buttons, SYS and ENG, each a two-state switch whose changes go to
 * OnSysChanged and OnEngChanged with the old and new state. Their handling, and QueryPushed, are
 * delegated to handlers fetched by key from Module1.Invoke. The panel also tracks a pushed flag
 * that only this class can set, and a display type that starts at SEI and can be returned to SEI
 * with ResetDisplayType.
 */
using Phidgets;
using ObdeTro;

internal class MfdPanel
{
    /// <summary>
    /// Backing field for IsPushed; it starts false.
    /// </summary>
    private bool isPushed;

    public bool IsPushed
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this.isPushed;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set
        {
            this.isPushed = value;
        }
    }

    /// <summary>
    /// The initial value SEI is the same one that ResetDisplayType restores.
    /// </summary>
    private ObdeTro.DisplayTypeEnum displayType = ObdeTro.DisplayTypeEnum.SEI;

    public MfdPanel()
    {
        // The switch objects are not stored; the panel only learns of changes through these two
        // callbacks.
        new MultiStateSwitch("MFD SYS", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MFD_SYS), ElementCategory.Mip, new MultiStateSwitch.StateChangedHandler(OnSysChanged), new string[]
        {
            "Normal",
            "Pushed"
        });
        new MultiStateSwitch("MFD ENG", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MFD_ENG), ElementCategory.Mip, new MultiStateSwitch.StateChangedHandler(OnEngChanged), new string[]
        {
            "Normal",
            "Pushed"
        });
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObdeTro.DisplayTypeEnum GetDisplayType()
    {
        return this.displayType;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetDisplayType()
    {
        this.displayType = ObdeTro.DisplayTypeEnum.SEI;
    }
    /// <summary>
    /// Computed by the handler under key 910 rather than read from isPushed directly.
    /// </summary>
    public bool QueryPushed()
    {
        try
        {
            return ((PushedGetter)Module1.Invoke.Invoke(910))(this);
        }
        catch
        {
            throw;
        }
    }

    private void OnSysChanged(int oldValue, int newValue)
    {
        try
        {
            ((SysSetter)Module1.Invoke.Invoke(911))(this, oldValue, newValue);
        }
        catch
        {
            throw;
        }
    }

    private void OnEngChanged(int oldValue, int newValue)
    {
        try
        {
            ((EngSetter)Module1.Invoke.Invoke(912))(this, oldValue, newValue);
        }
        catch
        {
            throw;
        }
    }

    private delegate bool PushedGetter(MfdPanel target);

    private delegate void SysSetter(MfdPanel target, int oldValue, int newValue);

    private delegate void EngSetter(MfdPanel target, int oldValue, int newValue);
}
