/*
 * Drives a radio panel through GFDev.dll and tracks which radio IDs are active. OnRadioChanged
 * keeps RadioIds, BuildXml turns them into active SetCDUConnector elements, and Refresh adds an
 * inactive one for every enum value. A SetDisplayCDU request sets the active CDU in the sim.
 * Display text goes through SetDisplayValues and writeDisplay, which write nothing until
 * OnFlagChanged sees a connection and clears initialize.
 */
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ObdeTro;
using System.Runtime.InteropServices;
using BeldaLor;

class RadioPanel2 : HardwareElement
{
    private bool powered;
    private int dialValue;
    private byte switchValues;

    internal List<RadioIDEnum> RadioIds = new List<RadioIDEnum>();
    /// <summary>
    /// Starts true, so nothing is written to the display before the first OnFlagChanged; after that
    /// it is true exactly while the panel is not connected.
    /// </summary>
    private bool initialize = true;

    [DllImport("GFDev.dll", EntryPoint = "GF46_GetControlVals", CallingConvention = CallingConvention.Cdecl)] 
    private extern static int GF46_GetControlVals(int nDevIndex, out short pnLgDialVal, out short pnSmDialVal, out byte pbSwitchVals);
    [DllImport("GFDev.dll", EntryPoint = "GF46_SetAlpha", CallingConvention = CallingConvention.Cdecl)] 
    private extern static int GF46_SetAlpha(int nDevIndex, string szValue);
    [DllImport("GFDev.dll", EntryPoint = "GF46_SetNumeric", CallingConvention = CallingConvention.Cdecl)] 
    private extern static int GF46_SetNumeric(int nDevIndex, string szValue);

    internal override string Label => "GF-46";

    public RadioPanel2(string port, ushort productID) : base(port, productID)
    {
    }

    public override void GetRange(out int? thrustLever, out int? speedbreaks)
    {
        short LgVal, smVal; byte switchVals;
        int res = GF46_GetControlVals(DeviceIndex, out LgVal, out smVal, out switchVals);
        // The large dial goes out as thrustLever and the small dial as speedbreaks; the switch
        // byte is read but not returned.
        thrustLever = LgVal;
        speedbreaks = smVal;
    }

    internal override void OnRadioChanged(bool newState, RadioIDEnum cduid)
    {
        // Keeps RadioIds free of duplicates: adding an ID twice, or removing an absent one, leaves
        // the list unchanged.
        if (newState && !RadioIds.Contains(cduid))
            RadioIds.Add(cduid);
        else if (!newState && RadioIds.Contains(cduid))
            RadioIds.Remove(cduid);

        base.OnRadioChanged(newState, cduid);
    }

    private void writeDisplay()
    {
        if (!connected) return;
        if (initialize) return;

        // A 26-character seed lets each slot be replaced in place, because Remove followed by a
        // one-character Insert keeps the length at 26.
        string szValue = "12345678901234567890123456";

        //alpha
        for (int i = 0; i <= 12; i++)
        {
            // Slots 0 to 12 take entries 0 to 12 in order, and slots 13 to 25 take them reversed,
            // so entry 0 lands in both slot 0 and slot 25.
            szValue = szValue.Remove(i, 1);
            szValue = szValue.Insert(i, displayValues[i].ToString());
            szValue = szValue.Remove(13 + i, 1);
            szValue = szValue.Insert(13 + i, displayValues[12 - i].ToString());
        }

        GF46_SetAlpha(this.DeviceIndex, szValue);

        //numeric
        for (int i = 0; i <= 12; i++)
        {
            // Same mirrored layout, using entries 13 to 25.
            szValue = szValue.Remove(i, 1);
            szValue = szValue.Insert(i, displayValues[i+13].ToString());
            szValue = szValue.Remove(13 + i, 1);
            szValue = szValue.Insert(13 + i, displayValues[12 - i + 13].ToString());
        }

        // Entries 15, 14 and 13 give the hundreds, tens and units: 1, 2 and 3 give 123, and 0, 0
        // and 5 give the padded text 005.
        int val = 100 * displayValues[2 + 13] + 10 * displayValues[1 + 13] + displayValues[0 + 13];
        GF46_SetNumeric(this.DeviceIndex, val.ToString("000"));
    }

    protected override IEnumerable<XElement> BuildXml()
    {
        foreach (RadioIDEnum c in RadioIds)
        {
            XElement xeConnector = new XElement("SetCDUConnector", new XAttribute("LayoutName", LayoutName), new XAttribute("CDUID", (int)c), new XAttribute("active", 1));
            yield return xeConnector;
        }
    }

    internal override void PerformXMLActionRequest(XElement xeActionRequest)
    {
        switch (xeActionRequest.Name.ToString())
        {
            case "SetDisplayCDU":
                // Enum.Parse accepts a name or a number; a missing CDUID attribute or an unknown
                // name throws here.
                RadioIDEnum id = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), xeActionRequest.Attribute("CDUID").Value);
                SimHandler.Instance.SetValue<RadioIDEnum>(GlobalEntityEnum.S_CDU_ACTIVE, id);
                break;

            default:
                break;
        }
    }

    internal void SetDisplayValues(List<string> values)
    {
        base.SetDisplayValues(values);

        if (!initialize)
            writeDisplay();
    }

    public override void Refresh()
    {
        base.Refresh();

        foreach (RadioIDEnum c in Enum.GetValues(typeof(RadioIDEnum)))
        {
            xeConnector.Add(new XElement("SetCDUConnector", new XAttribute("LayoutName", LayoutName), new XAttribute("CDUID", (int)c), new XAttribute("active", 0)));
        }
    }

    protected override void OnFlagChanged(bool newState)
    {
        this.initialize = !this.connected;
        base.OnFlagChanged(newState);
    }
}
