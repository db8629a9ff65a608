/*
 * Registers a seven-position SPD REF selector and a rotary encoder. Both are on the air-speed
 * channel and feed one StateChanged handler.
 */
using ObdeTro;

internal partial class SpdRefControl
{
    private MIPSwitch sw;
    private int[] lastRefSystem;
    private int? selectedManually;

    /// <summary>
    /// This stays false until lastRefSystem is assigned, and GetPositions returns null until then.
    /// </summary>
    public bool HasPositions => lastRefSystem != null;

    public int? SelectedValue
    {
        set { selectedManually = value; }
    }

    public int[] GetPositions() => lastRefSystem;

    public SpdRefControl()
    {
        sw = new MultiStateSwitch("SPD REF", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_SPDREF),
            Common.air_speed, new MultiStateSwitch.StateChangedHandler(StateChanged), new string[] {"AUTO", "V1", "VR", "WT", "VREF", "BUG", "SET" });

        // Encoder deltas reach the same StateChanged method through a different delegate type.
        new EncoderElement("SPD REF Rotary", EntityResolver.ToEntityId(GlobalEntityEnum.E_MIP_SPD_REF),
            Common.air_speed, EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_SPD_REF_VALUE), new EncoderElement.DeltaHandler(StateChanged), false);
    }
}
