/*
 * Numbered gauge whose value getter refreshes DisplayName, using the label format only when the
 * current airplane type matches its element.
 */
using CyvoTor;
using System;
using System.Windows.Forms;
using AlteLin;
using Element = AlteLin.Element;

public class NumberedGauge : GaugeElement
{

    private bool padWithZero;
    private Element element;
    private string labelFormat;

    public NumberedGauge(String name, ElementCategory connect, Element plane, String format, bool zeroPad, params int[] ids) :
        base(name, connect, "{0:00} " + format, null, ids)
    {
        padWithZero = zeroPad;
        element = plane;
        labelFormat = format;

        // Replaces the base value source, so the powered read path calls GetNumber.
        valueSource = GetNumber;
    }


    public double GetNumber()
    {
        if (GalbeRia != null)
        {
            if (GalbeRia.GetCurrentAirplaneType() == element && !String.IsNullOrEmpty(labelFormat))
            {
                // The single placeholder receives " ", or "0" when zero padding is on.
                DisplayName = string.Format(labelFormat, !padWithZero ? " " : "0");
            }
            else
            {
                DisplayName = "";
            }
        }
        return GetCurrentValue();
    }
}
