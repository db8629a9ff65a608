/*
 * Models a device switch with a fixed list of named states, shown as a drop-down list whose
 * selected index is the switch's state. Changes come from the user or from SetLabel, which may
 * defer the change to a timed task and marshal it onto the UI thread. Either way, the combo box's
 * selection event updates SelectedIndex and then notifies the constructor callback and
 * StateChanged subscribers. LatchMode, set through ThreadSafeSetLatchMode, chooses which per-state
 * latch table GetLatchedValue consults. SetHardwareAddresses and GetUserChecksum expose those
 * tables to hardware addresses and to a printed listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlteLin;


public partial class MultiStateSwitch : DeviceElement, INamedEntity, IIndexSelectable
{
    /// <summary>
    /// Holds the caller's array itself, so later edits to that array change what GetStateNames and
    /// GetLabels return but not the combo box items, which were added as separate strings.
    /// </summary>
    protected string[] StateNames;
    /// <summary>
    /// Kept in step with the combo box by the selection handler; it starts at the constructor's
    /// default value.
    /// </summary>
    protected int SelectedIndex;
    protected int? OverrideIndex;
    protected LatchMode2 LatchMode;
    private bool? lastLatchedValue;

    public bool IsLatched { get; private set; }

    public bool IsPushed { get; private set; }

    public OutputCategory? Category;

    /// <summary>
    /// How GetLatchedValue maps a state to a latch flag: None reports false,
    /// HardwareLatchedToSoftwareMomentary reads techData1, and HardwareMomentaryToSoftwareLatched
    /// reads techData2 unless SetLabel is in the middle of an assignment.
    /// </summary>
    public enum LatchMode2
    {
        None,
        HardwareLatchedToSoftwareMomentary,
        HardwareMomentaryToSoftwareLatched
    }


    /// <summary>
    /// Receives the index before and after a selection change.
    /// </summary>
    public delegate void StateChangedHandler(int oldState, int newState);

    /// <summary>
    /// True only while SetLabel assigns an index in HardwareMomentaryToSoftwareLatched mode, so
    /// handlers run by that assignment see GetLatchedValue return false.
    /// </summary>
    private bool latchDisabled = false;

    private ComboBox comboBox;

    /// <summary>
    /// Optional; when set, it runs before StateChanged subscribers on each selection change.
    /// </summary>
    private StateChangedHandler stateCallback;

    /// <summary>Per-state latch flags that SetHardwareAddresses hands to the first hardware address.</summary>
    protected Dictionary<int, bool> techData1 = new Dictionary<int, bool>(), techData2 = new Dictionary<int, bool>(),
        techData3 = new Dictionary<int, bool>(), techData4 = new Dictionary<int, bool>(), techData5 = new Dictionary<int, bool>();

    public event StateChangedHandler StateChanged;

    /// <summary>
    /// The shorter constructors chain to the full one, passing null for whichever of the entity id
    /// and callback they omit, and 0 as the default index unless one is given.
    /// </summary>
    public MultiStateSwitch(string name, ElementCategory ciduChannel, params string[] stringOptions) :
        this(name, null, ciduChannel, null, stringOptions)
    { }

    public MultiStateSwitch(string name, BeldaLor.GlobalEntityId kmaApi, ElementCategory ciduChannel, params string[] stringOptions) :
      this(name, kmaApi, ciduChannel, null, stringOptions)
    { }

    public MultiStateSwitch(string name, BeldaLor.GlobalEntityId kmaApi, ElementCategory ciduChannel, int defaultValue, params string[] stringOptions) :
      this(name, kmaApi, ciduChannel, null, defaultValue, stringOptions)
    { }


    public MultiStateSwitch(string name, ElementCategory ciduChannel, StateChangedHandler stateCallback, params string[] stringOptions) :
        this(name, null, ciduChannel, stateCallback, stringOptions)
    { }

    public MultiStateSwitch(string name, BeldaLor.GlobalEntityId kmaApi, ElementCategory ciduChannel, StateChangedHandler stateCallback, params string[] stringOptions) :
        this(name, kmaApi, ciduChannel, stateCallback, 0, stringOptions)
    { }

    protected DateTime lastChangeTime = DateTime.MinValue;
    /// <summary>
    /// The default index must lie within the options, because the combo box rejects an index past
    /// its last item; an empty option list with the default of 0 therefore throws.
    /// </summary>
    public MultiStateSwitch(string name, BeldaLor.GlobalEntityId kmaApi, ElementCategory ciduChannel, StateChangedHandler stateCallback, int defaultValue, params string[] stringOptions) :
        base(name, ciduChannel, kmaApi, false)
    {
        this.StateNames = stringOptions;
        this.stateCallback = stateCallback;
        this.SelectedIndex = defaultValue;

        comboBox = new ComboBox();
        foreach (string s in stringOptions)
        {
            comboBox.Items.Add(s);
        }
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox.SelectedIndex = this.SelectedIndex;
        // Subscribed after the initial index is set, so building the switch fires neither the
        // callback nor StateChanged.
        comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
    }

    public string[] GetStateNames()
    {
        return this.StateNames;
    }

    /// <summary>
    /// Reports the current selected index.
    /// </summary>
    public virtual int GetId() { return SelectedIndex; }

    public ElementCategory GetKind()
    {
        return this.Parent;
    }


    /// <summary>
    /// Selects the option at index value, either at once or after delaySeconds on the combo box's
    /// UI thread. The automatic argument is not read.
    /// </summary>
    public void SetLabel(int value, double delaySeconds, string automatic)
    {
        if (comboBox == null)
            throw new Exception("Trying to set values of not yet existing combobox");

        Action action = delegate
        {
            if (LatchMode == LatchMode2.HardwareMomentaryToSoftwareLatched)
            {

                this.latchDisabled = true;
            }


            // Assigning SelectedIndex raises SelectedIndexChanged synchronously, so the handlers
            // run inside the latchDisabled window set above.
            comboBox.SelectedIndex = value;

            if (LatchMode == LatchMode2.HardwareMomentaryToSoftwareLatched)
            {

                this.latchDisabled = false;
            }
        };

        if (delaySeconds > 0)
        {
            // The delay task stays referenced until it completes, and action is marshalled onto the
            // UI thread when the combo box has one.
            System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(delaySeconds)).ContinueWith(t =>
            {
                // ContinueWith runs on a pool thread, and BeginInvoke queues the action without
                // waiting for it to finish.
                if (comboBox.InvokeRequired) comboBox.BeginInvoke(action); else action();
            });
        }
        else
        {
            action();
        }
    }

    /// <summary>
    /// When the combo box needs invoking, Invoke blocks until this same method reruns on the combo
    /// box's thread and assigns LatchMode there, the same thread that runs SetLabel's marshalled
    /// action.
    /// </summary>
    public void ThreadSafeSetLatchMode(LatchMode2 mode)
    {
        if (comboBox == null)
            throw new Exception("Trying to set latchMode of not yet existing combobox");

        if (comboBox.InvokeRequired)
        {
            comboBox.Invoke(new Action<LatchMode2>(ThreadSafeSetLatchMode), new object[] { mode });
        }
        else
        {
            LatchMode = mode;
        }
    }

    public override Control GetControl()
    {
        return comboBox;
    }

    private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Read before overwriting so that both notifications get the previous index.
        var oldState = SelectedIndex;
        SelectedIndex = comboBox.SelectedIndex;
        if (this.stateCallback != null) stateCallback(oldState, SelectedIndex);
        if (this.StateChanged != null) StateChanged(oldState, SelectedIndex);
    }

    /// <summary>
    /// The value is a state index used as a key, and an index absent from the table yields false.
    /// Example: in HardwareMomentaryToSoftwareLatched mode with techData2 = {1: true},
    /// GetLatchedValue(1) is true and GetLatchedValue(0) is false.
    /// </summary>
    public bool GetLatchedValue(int value)
    {
        if (LatchMode == LatchMode2.None) return false;

        if (LatchMode == LatchMode2.HardwareLatchedToSoftwareMomentary)
        {
            if (techData1.ContainsKey(value) && techData1[value])
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        if (LatchMode == LatchMode2.HardwareMomentaryToSoftwareLatched)
        {
            if (techData2.ContainsKey(value) && techData2[value] && !latchDisabled)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public override void SetHardwareAddresses(CyvoTor.HardwareAddress[] hardwareAddresses)
    {
        // Only the first address receives tables, and only non-empty ones, so an address's
        // existing tables are not replaced by empty ones. When all five tables are empty the array
        // is never indexed, so an empty array passes.
        if (this.techData1.Count > 0) hardwareAddresses[0].techData1 = this.techData1;
        if (this.techData2.Count > 0) hardwareAddresses[0].techData2 = this.techData2;
        if (this.techData3.Count > 0) hardwareAddresses[0].techData3 = this.techData3;
        if (this.techData4.Count > 0) hardwareAddresses[0].techData4 = this.techData4;
        if (this.techData5.Count > 0) hardwareAddresses[0].techData5 = this.techData5;
    }

    public override OutputCategory CreateSnapshot()
    {
        // Falls back to Switches when no category was set; IndicatorSwitch sets Audio.
        return Category ?? OutputCategory.Switches;
    }

    public override CyvoTor.IOElementType GetElementType()
    {
        return CyvoTor.IOElementType.SWITCH;
    }

    public override IEnumerable<string> GetLabels()
    {
        // Enumerates lazily over the same array GetStateNames returns, reading it at enumeration
        // time.
        foreach (string stateName in this.StateNames)
        {
            yield return stateName;
        }
    }

    /// <summary>
    /// Lists only the first non-empty table, checked in order from techData1 to techData5, into
    /// eipString and standard output. It returns the key of that table's first enumerated entry, or
    /// 0 when all tables are empty. Example: a switch named X with techData1 empty and techData2 =
    /// {3: true} gives "X:\n\tX: techData2[3] = True\n" and returns 3.
    /// </summary>
    public int GetUserChecksum(out string eipString)
    {
        eipString = Name + ":\n";
        var checksum = 0;
        var chk = 0;
        if (this.techData1.Count > 0)
        {
            foreach (var item in this.techData1)
            {
                checksum += item.Key;
                eipString += "\t" + Name + ": techData1[" + item.Key + "] = " + item.Value + "\n";
            }
            chk = this.techData1.First().Key;
        }
        else if (this.techData2.Count > 0)
        {
            foreach (var item in this.techData2)
            {
                checksum += item.Key;
                eipString += "\t" + Name + ": techData2[" + item.Key + "] = " + item.Value + "\n";
            }
            chk = this.techData2.First().Key;
        }
        else if (this.techData3.Count > 0)
        {
            foreach (var item in this.techData3)
            {
                checksum += item.Key;
                eipString += "\t" + Name + ": techData3[" + item.Key + "] = " + item.Value + "\n";
            }
            chk = this.techData3.First().Key;

        }
        else if (this.techData4.Count > 0)
        {
            foreach (var item in this.techData4)
            {
                checksum += item.Key;
                eipString += "\t" + Name + ": techData4[" + item.Key + "] = " + item.Value + "\n";

            }
            chk = this.techData4.First().Key;

        }
        else if (this.techData5.Count > 0)
        {
            foreach (var item in this.techData5)
            {
                checksum += item.Key;
                eipString += "\t" + Name + ": techData5[" + item.Key + "] = " + item.Value + "\n";

            }
            chk = this.techData5.First().Key;
        }

        Console.Out.WriteLine(eipString);
        return chk;
    }
}
