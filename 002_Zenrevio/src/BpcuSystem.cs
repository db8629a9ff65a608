/*
 * Models a power-control unit with three named switch items and two overload flags. The
 * constructor builds the Left, Right and IFE items, each starting at value 0. It then creates one
 * network element for minor overload and one for major overload. Each element's Triggered event
 * sets its flag and its Updated event clears it. Each item reports its current value through GetId
 * and raises Changed whenever SetValue stores a value.
 */
using System.Collections.Generic;
using ObdeTro;
using AlteLin;

internal class BpcuSystem : Element
{
    private ElectricalSystem2 electrical;
    public List<BPCU_Item> Items;
    private bool _minorOverload;
    private bool _majorOverload;

    private bool MinorOverload
    {
        get
        {
            return _minorOverload;
        }
        set
        {
            _minorOverload = value;
        }
    }
    private bool MajorOverload
    {
        get
        {
            return _majorOverload;
        }
        set
        {
            _majorOverload = value;
        }
    }

    public BpcuSystem(ElectricalSystem2 v) : base("BPCU")
    {
        this.electrical = v;
        // Items get a null state-changed handler, so only Changed subscribers hear about value
        // updates.
        this.Items = new List<BPCU_Item>() {
            new BPCU_Item("Left", null),
            new BPCU_Item("Right", null),
            new BPCU_Item("IFE", null)
        };

        NetworkElement minor = new NetworkElement("Overload 1", EntityResolver.ToEntityId(GlobalEntityEnum.F_BPCU_MINOR), new CyvoTor.ATA(new short[] { 24 }), "Overload condition exists.", "Overload", "Minor");
        // The minor flag follows the latest event from this element: Triggered sets it true and
        // Updated sets it false.
        minor.Triggered += OnMinorOverloadRaised;
        minor.Updated += OnMinorOverloadCleared;
        NetworkElement major = new NetworkElement("Overload 2", EntityResolver.ToEntityId(GlobalEntityEnum.F_BPCU_MAJOR), new CyvoTor.ATA(new short[] { 24 }), "Overload condition exists.", "Overload", "Major");
        // The major flag follows the same pattern on its own element, so the two flags change
        // independently.
        major.Triggered += OnMajorOverloadRaised;
        major.Updated += OnMajorOverloadCleared;
    }
    private void OnMinorOverloadRaised()
    {
        this.MinorOverload = true;
    }
    private void OnMinorOverloadCleared()
    {
        this.MinorOverload = false;
    }
    private void OnMajorOverloadRaised()
    {
        this.MajorOverload = true;
    }
    private void OnMajorOverloadCleared()
    {
        this.MajorOverload = false;
    }

    public class BPCU_Item : ISwitchItem
    {
        public delegate void StateChangedHandler();
        public delegate void ItemEventHandler();
        private string m_caption;
        private StateChangedHandler m_stateChanged;
        private ItemEventHandler _changedEvent;
        public event ItemEventHandler Changed
        {
            add
            {
                this._changedEvent += value;
            }
            remove
            {
                this._changedEvent -= value;
            }
        }
        /// <summary>
        /// int.MinValue is only the field's start value, because the constructor immediately
        /// overwrites it with 0.
        /// </summary>
        private int index = int.MinValue;
        /// <summary>
        /// SetValue(0) runs before anyone can subscribe, so the null check skips the event and the
        /// item simply starts at 0.
        /// </summary>
        public BPCU_Item(string v, StateChangedHandler w)
        {
            this.m_caption = v;
            this.m_stateChanged = w;
            this.SetValue(0);
        }
        public ValueConnectorType GetKind()
        {
            return ValueConnectorType.Default2;
        }
        public string GetName()
        {
            return this.m_caption;
        }
        public int GetId()
        {
            return this.index;
        }
        internal void SetValue(int pInt)
        {
            this.index = pInt;
            if (this._changedEvent != null)
                this._changedEvent();
        }
    }
}
