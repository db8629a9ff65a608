/*
 * Models a SELCAL unit in which each entry becomes a push switch keyed by its radio, alongside a
 * failure element under ATA chapter 23. Channel queries and selection pass the target radio to
 * QueryChannelActive and ApplyChannel.
 */
using BeldaLor;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class SelcalUnit
{
    private readonly Element parent;

    private readonly NetworkElement failureElement;

    public Dictionary<RadioIDEnum, IControl> Switches = new Dictionary<RadioIDEnum, IControl>();

    internal SelcalUnit(Element parent, IEnumerable<SelcalEntry> entries, AudioElement audio = null)
    {
        // A null entries sequence throws. The indexer assigns, so a later entry with the same
        // Radio replaces the earlier switch.
        foreach (SelcalEntry item in entries)
        {
            Switches[item.Radio] = (IControl)new PushSwitch("SELCAL " + item.Name, item.PrimaryEntityId, item.SecondaryEntityId, parent, audio);
        }
        // The failure element is kept in a field rather than announced here, and its FailureMode
        // array holds one default element.
        failureElement = new NetworkElement("SELCAL Failure", null, new CyvoTor.ATA(new short[] { 23 }), "SELCAL failed", "SELCAL", "FAIL", new FailureMode[1]);
        this.parent = parent;
    }

    private bool HasFailed
    {
        get
        {
            return ReadHasFailed(this);
        }
    }

    public bool IsChannelActive(RadioIDEnum radio)
    {
        return QueryChannelActive(this, radio);
    }

    public void SelectChannel(RadioIDEnum radio)
    {
        ApplyChannel(this, radio);
    }

    /// <summary>
    /// Describes one switch: the radio that keys it, the name that follows "SELCAL ", and two
    /// entity ids that are passed to PushSwitch.
    /// </summary>
    public class SelcalEntry
    {
        public RadioIDEnum Radio;

        public string Name;

        public GlobalEntityId PrimaryEntityId;

        public GlobalEntityId SecondaryEntityId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelcalEntry()
        {
        }
    }
}
