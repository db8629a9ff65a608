/*
 * Identifies one hardware endpoint by family, serial and port or port string, and carries optional
 * calibration and tuning values for it. Only the DataMember fields take part in data-contract
 * serialization. The calibration table, augmentation and element type go through the XML form
 * instead: the XElement constructor reads it and ToXml writes it. Both the modifier constructor
 * and ApplyValues build the calibration table from a clone of an int array, so the table never
 * shares that array with the caller.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using AlteLin;

namespace CyvoTor
{
    [DataContract]
    public class HardwareAddress
    {
        [DataMember]
        public string serial;

        [DataMember]
        public int port;

        [DataMember]
        public string portString;

        [DataMember]
        public string family;

        /// <summary>
        /// Not a DataMember; in XML it is read from the first calibrator element and written back
        /// by ToXml.
        /// </summary>
        public CalibrationTable CalibrationData; // not saved in profile

        [DataMember]
        public string modifierString;

        /// <summary>The modifier parsed from modifierString (Command.EnablePath).</summary>
        public int[] modifier;

        public object Tag;

        public double? Augmentation;

        public double? pidFactor;

        public int? MaxSpeed;

        public IOElementType? ElementType;

        /// <summary>A switch's per-state latch flags (MultiStateSwitch.SetHardwareAddresses).</summary>
        public System.Collections.Generic.Dictionary<int, bool> techData1, techData2, techData3, techData4, techData5;

        public string niceName
        {
            get
            {
                try
                {
                    // The precedence is serial, then portString, then family and port. With no
                    // serial or port string, family "F" and port 3 give "F:3".
                    if (serial != null)
                    {
                        return serial;
                    }
                    else if (portString != null)
                    {
                        return portString;
                    }
                    else
                    {
                        return String.Format("{0}:{1}", family, port);
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gives the calibration table one point for each of the element's outputs, in their order:
        /// a point the table has keeps its input, a new one starts with its input at its output.
        /// </summary>
        public void fixCalibrationPoints(int[] points)
        {
            if (CalibrationData == null)
                CalibrationData = new CalibrationTable();
            SharpAdditions.IntBlockTable.IntBlock[] old = CalibrationData.calibrationOutputData;
            // Each output keeps the first old block whose End equals it. With points {10, 20} and
            // old blocks {Start 18, End 20}, the result is [{10,10}, {18,20}]. A null points array
            // gives an empty table.
            CalibrationData.calibrationOutputData = (points ?? new int[0])
                .Select(p => old.Any(b => b.End == p) ? old.First(b => b.End == p) : new SharpAdditions.IntBlockTable.IntBlock { Start = p, End = p })
                .ToArray();
        }

        private int[] RepackModifier(int[] x)
        {
            try
            {
                // A shallow clone is enough for int values, and a null argument throws
                // NullReferenceException.
                return x.Clone() as int[];
            }
            catch
            {
                throw;
            }
        }

        public HardwareAddress(string family, string serial, int port) : this(family, serial, port, null, null, null)
        {
        }

        public HardwareAddress(string family, string serial, int port, string portString, string modifierString, int[] modifier)
        {
            try
            {
                this.family = family;
                this.serial = serial;
                this.port = port;
                this.portString = portString;
                this.modifierString = modifierString;
                // The field keeps the caller's own array while the table gets a clone, so later
                // edits to that array change modifier but not the table.
                this.modifier = modifier;

                if (modifier != null)
                {
                    CalibrationData = new CalibrationTable(RepackModifier(modifier));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes a null modifier so that no new table is built. The source's table reference is
        /// then shared, so calibration changes made through either address show in both.
        /// </summary>
        public HardwareAddress(HardwareAddress x) : this(x.family, x.serial, x.port, x.portString, x.modifierString, null)
        {
            try
            {
                this.CalibrationData = x.CalibrationData;
                this.Augmentation = x.Augmentation;
                this.pidFactor = x.pidFactor;
                this.MaxSpeed = x.MaxSpeed;
                this.ElementType = x.ElementType;
            }
            catch
            {
                throw;
            }
        }

        public HardwareAddress(XElement x)
        {
            try
            {
                // The element name becomes the family, so <F serial="S" port="2"/> gives family F,
                // serial S and port 2.
                family = x.Name.ToString();

                if (x.Attribute("serial") == null)
                {
                    throw new Exception("Expected hardware address, but got: " + x.ToString());
                }

                serial = x.Attribute("serial").Value;

                XAttribute o;

                if ((o = x.Attribute("port")) != null)
                {
                    // Int32.Parse throws FormatException on a non-numeric port. pidFactor and
                    // maxSpeed instead use TryParse and stay null when parsing fails.
                    port = Int32.Parse(o.Value);
                }

                if (x.Attribute("portString") != null)
                {
                    portString = x.Attribute("portString").Value;
                }

                if (x.Attribute("modifier") != null)
                {
                    modifierString = x.Attribute("modifier").Value;
                }

                // The string form of IsDefined matches member names case-sensitively, so an
                // unknown type leaves ElementType null instead of throwing.
                if (x.Attribute("type") != null && Enum.IsDefined(typeof(IOElementType), x.Attribute("type").Value))
                {
                    ElementType = (IOElementType)Enum.Parse(typeof(IOElementType), x.Attribute("type").Value);
                }

                double parsedDouble;

                if (x.Attribute("pidFactor") != null)
                {
                    // This parse uses the current culture, while augmentation below is parsed with
                    // the invariant culture.
                    if (Double.TryParse(x.Attribute("pidFactor").Value, out parsedDouble))
                    {
                        pidFactor = parsedDouble;
                    }
                }

                int parsedInt;

                if (x.Attribute("maxSpeed") != null)
                {
                    if (Int32.TryParse(x.Attribute("maxSpeed").Value, out parsedInt))
                    {
                        MaxSpeed = parsedInt;
                    }
                }

                // Descendants searches the whole subtree and takes the first match in document
                // order.
                XElement calibratorXml = x.Descendants("calibrator").FirstOrDefault();

                if (calibratorXml != null)
                {
                    CalibrationData = new CalibrationTable(calibratorXml);
                }

                XElement augmentationXml = x.Descendants("augmentation").FirstOrDefault();

                if (augmentationXml != null)
                {
                    if (Double.TryParse(augmentationXml.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedDouble))
                    {
                        Augmentation = parsedDouble;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public XElement ToXml()
        {
            try
            {
                XElement item = new XElement(family);
                item.Add(new XAttribute("serial", serial));
                // Only one of the two port forms is written, and a port string takes precedence
                // over the number.
                if (portString != null)
                {
                    item.Add(new XAttribute("portString", portString));
                }
                else
                {
                    item.Add(new XAttribute("port", port));
                }

                if (CalibrationData != null)
                {
                    item.Add(CalibrationData.toXml());
                }

                if (Augmentation != null)
                {
                    item.Add(new XElement("augmentation", Augmentation));
                }

                if (ElementType != null)
                {
                    // Written as the enum member name, which the XElement constructor parses back
                    // through IsDefined.
                    item.Add(new XAttribute("type", ElementType));
                }

                return item;
            }
            catch
            {
                throw;
            }
        }

        public bool IsValid()
        {
            try
            {
                // An address with no table counts as invalid; otherwise the table's own calibrated
                // check decides.
                if (CalibrationData == null)
                {
                    return false;
                }
                else
                {
                    return CalibrationData.calibrated();
                }
            }
            catch
            {
                throw;
            }
        }

        public void ApplyValues(int[] value)
        {
            try
            {
                // There are three cases: with no table and a value, a new table is built from a
                // clone. A null value drops the table. Otherwise only analogModifier is replaced
                // on the existing table, which may be shared with copies.
                if (CalibrationData == null && value != null)
                {
                    CalibrationData = new CalibrationTable(RepackModifier(value));
                }
                else
                {
                    if (value == null)
                    {
                        CalibrationData = null;
                    }
                    else
                    {
                        CalibrationData.analogModifier = RepackModifier(value);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
