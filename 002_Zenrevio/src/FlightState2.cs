/*
 * Holds one snapshot of flight and engine readings and maps it to and from an XML document whose
 * root element is "state" through XmlSerializer. Each scalar reading lives in one nullable field
 * reached by two properties: a nullable XxxValue property the serializer ignores, and a
 * non-nullable property bound to an XML element. That element property is paired with a get-only
 * XxxSpecified flag, which decides whether the element is written at all. Arrays become wrapped
 * lists, and the two course numbers become attributes of the root. Write-only XxxReadings
 * properties offer a second, serializer-ignored way to fill the array fields.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// Without this attribute the serializer would use the class name as the root element name, so
/// documents written or read here must use the root name "state".
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("state")]
public class FlightState2
{
    /// <summary>
    /// A null in any of these nullable fields means the reading is unknown, and the matching XML
    /// element is left out. It is not stored as zero or false.
    /// </summary>
    private double? airspeedValue;
    private double? altitudeValue;
    private double? aoaValue;
    private double? bankValue;
    private double? headingValue;
    private double? latitudeValue;
    private double? longitudeValue;
    private double? pitchValue;
    private double? verticalSpeedValue;
    private bool? onGroundValue;
    private bool? gearValue;
    private int? flapsValue;
    private double? qnhValue;
    private double? standbyBaroValue;
    private bool? spoilerArmedValue;
    private double? spoilerPercentValue;
    /// <summary>
    /// The arrays stay null until assigned, and a null array produces no XML element. Nothing here
    /// ties their lengths to each other, so a reader must not assume matching sizes.
    /// </summary>
    private System.Boolean[] engineStarted;
    private System.Int32[] fuel;
    private System.Double[] vibration;
    private System.Double[] oilPressure;
    private System.Double[] oilQuantity;
    private System.Double[] oilTemperature;
    private System.Double[] n1Values;
    private System.Double[] n2Values;
    private System.Double[] fuelFlow;
    private System.Double[] egt;
    /// <summary>
    /// Plain ints with no unset state, so they always serialize and read back as 0 when never
    /// assigned or absent from the XML.
    /// </summary>
    private int course1;
    private int course2;

    /// <summary>
    /// Ignored by the serializer so the reading appears only once in the XML, through the Airspeed
    /// element property. This nullable view is the only way to clear a reading back to unknown by
    /// assigning null.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? AirspeedValue
    {
        get { return this.airspeedValue; }
        set { this.airspeedValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? AltitudeValue
    {
        get { return this.altitudeValue; }
        set { this.altitudeValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? AoaValue
    {
        get { return this.aoaValue; }
        set { this.aoaValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? BankValue
    {
        get { return this.bankValue; }
        set { this.bankValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? HeadingValue
    {
        get { return this.headingValue; }
        set { this.headingValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? LatitudeValue
    {
        get { return this.latitudeValue; }
        set { this.latitudeValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? LongitudeValue
    {
        get { return this.longitudeValue; }
        set { this.longitudeValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? PitchValue
    {
        get { return this.pitchValue; }
        set { this.pitchValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? VerticalSpeedValue
    {
        get { return this.verticalSpeedValue; }
        set { this.verticalSpeedValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool? OnGroundValue
    {
        get { return this.onGroundValue; }
        set { this.onGroundValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool? GearValue
    {
        get { return this.gearValue; }
        set { this.gearValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public int? FlapsValue
    {
        get { return this.flapsValue; }
        set { this.flapsValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? QnhValue
    {
        get { return this.qnhValue; }
        set { this.qnhValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? StandbyBaroValue
    {
        get { return this.standbyBaroValue; }
        set { this.standbyBaroValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool? SpoilerArmedValue
    {
        get { return this.spoilerArmedValue; }
        set { this.spoilerArmedValue = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public double? SpoilerPercentValue
    {
        get { return this.spoilerPercentValue; }
        set { this.spoilerPercentValue = value; }
    }

    /// <summary>
    /// Written as a wrapper element named "engineStarted" holding one child element per item, with
    /// the child name taken from the item type. An empty array gives an empty wrapper, while a null
    /// array gives no element.
    /// </summary>
    [System.Xml.Serialization.XmlArrayAttribute("engineStarted")]
    public System.Boolean[] EngineStarted
    {
        get { return this.engineStarted; }
        set { this.engineStarted = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("fuel")]
    public System.Int32[] Fuel
    {
        get { return this.fuel; }
        set { this.fuel = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("vibration")]
    public System.Double[] Vibration
    {
        get { return this.vibration; }
        set { this.vibration = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("oilPressure")]
    public System.Double[] OilPressure
    {
        get { return this.oilPressure; }
        set { this.oilPressure = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("oilQuantity")]
    public System.Double[] OilQuantity
    {
        get { return this.oilQuantity; }
        set { this.oilQuantity = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("oilTemperature")]
    public System.Double[] OilTemperature
    {
        get { return this.oilTemperature; }
        set { this.oilTemperature = value; }
    }

    /// <summary>
    /// The XML names "N1", "N2" and "EGT" are upper-case, unlike the other array names. XML names
    /// are case-sensitive, so readers must match them exactly.
    /// </summary>
    [System.Xml.Serialization.XmlArrayAttribute("N1")]
    public System.Double[] N1Values
    {
        get { return this.n1Values; }
        set { this.n1Values = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("N2")]
    public System.Double[] N2Values
    {
        get { return this.n2Values; }
        set { this.n2Values = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("fuelFlow")]
    public System.Double[] FuelFlow
    {
        get { return this.fuelFlow; }
        set { this.fuelFlow = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute("EGT")]
    public System.Double[] Egt
    {
        get { return this.egt; }
        set { this.egt = value; }
    }

    /// <summary>
    /// Serialized as an attribute on the root "state" element instead of a child element.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("course1")]
    public int Course1
    {
        get { return this.course1; }
        set { this.course1 = value; }
    }

    [System.Xml.Serialization.XmlAttribute("course2")]
    public int Course2
    {
        get { return this.course2; }
        set { this.course2 = value; }
    }

    /// <summary>
    /// A setter that fills the same field as AirspeedValue. Any assignment here marks
    /// the value as set. There is no way to clear it through this setter; use AirspeedValue = null
    /// for that. The same pattern holds for every scalar setter below.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("airspeed")]
    public double Airspeed
    {
        // Returns 0 when no value is set, so a 0 here is ambiguous on its own. Check
        // AirspeedSpecified or AirspeedValue to tell 0 from unknown.
        get { return airspeedValue.GetValueOrDefault(); }
        set { airspeedValue = value; }
    }

    /// <summary>
    /// The serializer reads this flag before writing Airspeed. For example, a null field gives
    /// false, so no airspeed element is written. Setting Airspeed = 250 makes it true and writes
    /// airspeed with the value 250. There is no setter. On reading, the flag becomes true as a
    /// result of the element's value being assigned through Airspeed.
    /// </summary>
    public bool AirspeedSpecified { get { return airspeedValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("altitude")]
    public double Altitude
    {
        get { return altitudeValue.GetValueOrDefault(); }
        set { altitudeValue = value; }
    }

    public bool AltitudeSpecified { get { return altitudeValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("aoa")]
    public double Aoa
    {
        get { return aoaValue.GetValueOrDefault(); }
        set { aoaValue = value; }
    }

    public bool AoaSpecified { get { return aoaValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("latitude")]
    public double Latitude
    {
        get { return latitudeValue.GetValueOrDefault(); }
        set { latitudeValue = value; }
    }

    public bool LatitudeSpecified { get { return latitudeValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("longitude")]
    public double Longitude
    {
        get { return longitudeValue.GetValueOrDefault(); }
        set { longitudeValue = value; }
    }

    public bool LongitudeSpecified { get { return longitudeValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("heading")]
    public double Heading
    {
        get { return headingValue.GetValueOrDefault(); }
        set { headingValue = value; }
    }

    public bool HeadingSpecified { get { return headingValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("bank")]
    public double Bank
    {
        get { return bankValue.GetValueOrDefault(); }
        set { bankValue = value; }
    }

    public bool BankSpecified { get { return bankValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("pitch")]
    public double Pitch
    {
        get { return pitchValue.GetValueOrDefault(); }
        set { pitchValue = value; }
    }

    public bool PitchSpecified { get { return pitchValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("verticalSpeed")]
    public double VerticalSpeed
    {
        get { return verticalSpeedValue.GetValueOrDefault(); }
        set { verticalSpeedValue = value; }
    }

    public bool VerticalSpeedSpecified { get { return verticalSpeedValue.HasValue; } }

    /// <summary>
    /// For booleans the Specified flag matters most. An unset field and an explicit false both
    /// return false here, and only OnGroundSpecified separates them, so false is written only when
    /// it was actually assigned.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("onGround")]
    public bool OnGround
    {
        get { return onGroundValue.GetValueOrDefault(); }
        set { onGroundValue = value; }
    }

    public bool OnGroundSpecified { get { return onGroundValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("gear")]
    public bool Gear
    {
        get { return gearValue.GetValueOrDefault(); }
        set { gearValue = value; }
    }

    public bool GearSpecified { get { return gearValue.HasValue; } }

    /// <summary>
    /// Flaps is an integer reading, so text that is not an integer in the flaps element makes
    /// deserialization fail instead of rounding.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("flaps")]
    public int Flaps
    {
        get { return flapsValue.GetValueOrDefault(); }
        set { flapsValue = value; }
    }

    public bool FlapsSpecified { get { return flapsValue.HasValue; } }

    /// <summary>
    /// The element name is the upper-case "QNH", while the property is Qnh.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("QNH")]
    public double Qnh
    {
        get { return qnhValue.GetValueOrDefault(); }
        set { qnhValue = value; }
    }

    public bool QnhSpecified { get { return qnhValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("spoilerArmed")]
    public bool SpoilerArmed
    {
        get { return spoilerArmedValue.GetValueOrDefault(); }
        set { spoilerArmedValue = value; }
    }

    public bool SpoilerArmedSpecified { get { return spoilerArmedValue.HasValue; } }

    [System.Xml.Serialization.XmlElementAttribute("spoilerPercent")]
    public double SpoilerPercent
    {
        get { return spoilerPercentValue.GetValueOrDefault(); }
        set { spoilerPercentValue = value; }
    }

    public bool SpoilerPercentSpecified { get { return spoilerPercentValue.HasValue; } }

    /// <summary>
    /// Stores into the same field as Fuel, so whichever of the two is assigned last wins. The array
    /// reference itself is kept, not copied. Later changes to the caller's array therefore show up
    /// in Fuel and in the next serialized output.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Int32[] FuelReadings
    {
        set { fuel = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] VibrationReadings
    {
        set { vibration = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] OilPressureReadings
    {
        set { oilPressure = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] OilQuantityReadings
    {
        set { oilQuantity = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] OilTemperatureReadings
    {
        set { oilTemperature = value; }
    }

    /// <summary>
    /// Fills the engineStarted field used by EngineStarted. With no getter, reads must go through
    /// EngineStarted.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Boolean[] EngineStartedFlags
    {
        set { engineStarted = value; }
    }

    /// <summary>
    /// Declared apart from the other scalar readings but follows the same nullable-field and
    /// Specified pattern. Like the others, it is left out of the XML while standbyBaroValue is
    /// null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("standbyBaro")]
    public double StandbyBaro
    {
        get { return standbyBaroValue.GetValueOrDefault(); }
        set { standbyBaroValue = value; }
    }

    public bool StandbyBaroSpecified { get { return standbyBaroValue.HasValue; } }

    /// <summary>
    /// Like the other XxxReadings setters, this replaces the field that N1Values exposes. It is
    /// ignored by the serializer, so it never produces a second "N1" element.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] N1Readings
    {
        set { n1Values = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] N2Readings
    {
        set { n2Values = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] FuelFlowReadings
    {
        set { fuelFlow = value; }
    }

    /// <summary>
    /// The last write-only setter, feeding the field serialized as "EGT". Assigning null here
    /// removes the EGT element from the next output.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public System.Double[] EgtReadings
    {
        set { egt = value; }
    }
}
