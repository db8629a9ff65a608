/*
 * Holds the N1 SET controls: a four-position selector (AUTO, 1, 2, Both) and a rotary encoder that
 * reports steps as deltas. Selector changes and rotary deltas are handed to handlers fetched by
 * key from Module1.Invoke. rotaryValues stays null until it is assigned.
 */
using Phidgets;
using ObdeTro;

internal class N1SetPanel
{
    private MultiStateSwitch n1SetSwitch;

    private float[] rotaryValues;

    public bool HasRotaryValues
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // This is false until rotaryValues is assigned, so callers should check it before
            // reading RotaryValues.
            return this.rotaryValues != null;
        }
    }

    public float[] RotaryValues
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Returns the array itself, not a copy, so writes by a caller change the panel's
            // values.
            return this.rotaryValues;
        }
    }

    public N1SetPanel()
    {
        this.n1SetSwitch = new MultiStateSwitch("N1 SET", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_N1_SET), ElementCategory.Mip, new MultiStateSwitch.StateChangedHandler(OnN1SetChanged), new string[]
        {
            "AUTO",
            "1",
            "2",
            "Both"
        });
        // Unlike the selector, the encoder is not kept in a field.
        new EncoderElement("N1 SET Rotary", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.E_MIP_N1_SET), ElementCategory.Mip, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_N1_SET_VALUE), new EncoderElement.DeltaHandler(OnRotaryDelta), false);
    }

    private void OnN1SetChanged(int oldValue, int newValue)
    {
        try
        {
            ((N1SetHandler)Module1.Invoke.Invoke(913))(this, oldValue, newValue);
        }
        catch
        {
            throw;
        }
    }

    private void OnRotaryDelta(int delta)
    {
        try
        {
            ((RotaryHandler)Module1.Invoke.Invoke(914))(this, delta);
        }
        catch
        {
            throw;
        }
    }

    private delegate void N1SetHandler(N1SetPanel target, int oldValue, int newValue);

    private delegate void RotaryHandler(N1SetPanel target, int delta);
}
