/*
 * Models one of two radio altimeters as an Element whose output word is published through
 * Zentenor429. The constructor registers the RadioAltitude label with a supplier delegate, so the
 * registered supplier returns OutputData by way of SupplyOutputData and ReadOutputData. It also
 * announces a failure network element for the unit.
 */
using System.Runtime.CompilerServices;
using AlteLin;

public partial class RadioAltimeterWord : Element
{
    private AircraftController controller;

    private Element parent;

    /// <summary>
    /// Each access builds a new supplier bound to SupplyOutputData, so the two RegisterLabel calls
    /// get separate delegate instances for the same method.
    /// </summary>
    private global::BeldaLor.Zentenor429.ZentenorDataStructs.DataStructSupplier DataSupplier
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return new global::BeldaLor.Zentenor429.ZentenorDataStructs.DataStructSupplier(SupplyOutputData); }
    }

    public RadioAltimeterWord(AircraftController controller, Element parent, bool isFirst)
        : base("LRRA " + (isFirst ? "1" : "2"))
    {
        this.controller = controller;
        this.parent = parent;
        // The equipment index follows the same choice: 0 for the first unit and 1 for the second.
        global::BeldaLor.Zentenor429.EquipmentWord equipment = new global::BeldaLor.Zentenor429.EquipmentWord(global::BeldaLor.Zentenor429.EquipmentListEnum.RadioAltimeter, (isFirst ? 0 : 1));
        // RadioAltitude is registered under both slot 0 and slot 1 of the same equipment word.
        global::BeldaLor.Zentenor429.RegisterLabel(equipment, 0, global::BeldaLor.Zentenor429.DataLabelsEnum.RadioAltitude, DataSupplier);
        global::BeldaLor.Zentenor429.RegisterLabel(equipment, 1, global::BeldaLor.Zentenor429.DataLabelsEnum.RadioAltitude, DataSupplier);
        // The failure element uses ATA 34-33 and the same 1 or 2 suffix in its text. Its
        // one-element FailureMode array holds a default value.
        NotifyAnnotation(new NetworkElement("RA " + (isFirst ? "1" : "2") + " fail", null, new CyvoTor.ATA(new short[] { 34, 33 }), "RA " + (isFirst ? "1" : "2") + " has failed.", "Radio Altimeter", (isFirst ? "1" : "2"), new FailureMode[1]));
    }

    [DisplayText]
    public bool HasFailed
    {
        get
        {
            return ReadHasFailed(this);
        }
    }

    public double RadioHeight
    {
        get
        {
            return ReadRadioHeight(this);
        }
    }

    [DisplayText]
    public global::BeldaLor.Zentenor429.DataStruct OutputData
    {
        get
        {
            return ReadOutputData(this);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private global::BeldaLor.Zentenor429.DataStruct SupplyOutputData()
    {
        return OutputData;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool? GetFailedState()
    {
        return new bool?(HasFailed);
    }
}
