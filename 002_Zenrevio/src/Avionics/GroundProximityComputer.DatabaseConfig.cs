/*
 * Describes the XML layout of the terrain-alert database for XmlSerializer. The egpwsDatabase root
 * carries serial, part and firmware attributes and a list of airport elements, and each airport
 * holds runway elements. Airports and runways share one base shape: an id plus optional tcf, rfcf
 * and lookAhead alert blocks. The parsed root is kept in a static field, so every DatabaseConfig
 * instance sees the same data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AlteLin;

namespace Avionics
{
    public partial class GroundProximityComputer
    {
        public partial class DatabaseConfig
        {
            /// <summary>
            /// XmlRoot makes the serializer expect and write a top-level element named
            /// egpwsDatabase, so a file with a different root name is rejected on load.
            /// </summary>
            [Serializable]
            [XmlRoot("egpwsDatabase")]
            public class EgpwsDatabase
            {
                [XmlAttribute("sn")]
                public string SerialNumber { get; set; }
                [XmlAttribute("pn")]
                public string PartNumber { get; set; }
                [XmlAttribute("fw")]
                public string FirmwareVersion { get; set; }

                [XmlElement("airport")]
                public List<AirportEntry> Airports { get => _airports; set => _airports = value; }

                /// <summary>
                /// Starts as an empty list, so a file with no airport elements still yields a
                /// non-null, zero-length Airports.
                /// </summary>
                private List<AirportEntry> _airports = new List<AirportEntry>();

                public class AirportEntry : DatabaseEntry
                {
                    [XmlElement("runway")]
                    public List<RunwayEntry> Runways { get => _runways; set => _runways = value; }

                    /// <summary>
                    /// Unlike _airports this has no initializer, so Runways is null until it is
                    /// assigned; guard before iterating it on an airport that may have no runway
                    /// elements.
                    /// </summary>
                    private List<RunwayEntry> _runways;
                }

                public class RunwayEntry : DatabaseEntry
                {
                }

                /// <summary>
                /// Each alert block is optional and stays null when its element is absent from the
                /// entry.
                /// </summary>
                public abstract class DatabaseEntry
                {
                    [XmlAttribute("id")]
                    public string Id { get => _id; set => _id = value; }
                    [XmlElement("tcf")]
                    public TcfConfig TerrainAlert { get => _terrainAlert; set => _terrainAlert = value; }
                    [XmlElement("rfcf")]
                    public RfcfConfig RfcfAlert { get => _rfcfAlert; set => _rfcfAlert = value; }
                    [XmlElement("lookAhead")]
                    public LookAheadConfig LookAhead { get => _lookAhead; set => _lookAhead = value; }


                    private string _id;
                    private TcfConfig _terrainAlert;
                    private RfcfConfig _rfcfAlert;
                    private LookAheadConfig _lookAhead;
                }

                public abstract class AlertConfig
                {
                    [XmlAttribute("enabled")]
                    public bool IsEnabled { get => _isEnabled; set => _isEnabled = value; }

                    /// <summary>
                    /// Defaults to true, so a block written without an enabled attribute counts as
                    /// enabled; only an explicit false value turns it off.
                    /// </summary>
                    private bool _isEnabled = true;
                }

                public abstract class BiasedAlertConfig : AlertConfig
                {
                    [XmlElement("bias")]
                    public int Bias { get => _bias; set => _bias = value; }

                    /// <summary>
                    /// Read from a child element rather than an attribute, and left at 0 when that
                    /// element is missing.
                    /// </summary>
                    private int _bias;
                }

                public class TcfConfig : BiasedAlertConfig
                {
                }

                public class RfcfConfig : BiasedAlertConfig
                {
                }

                public class LookAheadConfig : AlertConfig
                {
                    /// <summary>
                    /// All four timings are child elements in seconds, and any that are left out
                    /// stay 0.
                    /// </summary>
                    [XmlElement("warningLookAheadSeconds")]
                    public int WarningLookAheadSeconds { get => _warningLookAheadSeconds; set => _warningLookAheadSeconds = value; }
                    [XmlElement("cautionLookAheadSeconds")]
                    public int CautionLookAheadSeconds { get => _cautionLookAheadSeconds; set => _cautionLookAheadSeconds = value; }
                    [XmlElement("warningLookUpSeconds")]
                    public int WarningLookUpSeconds { get => _warningLookUpSeconds; set => _warningLookUpSeconds = value; }
                    [XmlElement("cautionLookUpSeconds")]
                    public int CautionLookUpSeconds { get => _cautionLookUpSeconds; set => _cautionLookUpSeconds = value; }

                    private int _warningLookAheadSeconds;
                    private int _cautionLookAheadSeconds;
                    private int _warningLookUpSeconds;
                    private int _cautionLookUpSeconds;
                }
            }

            public enum SettingKey
            {
                Rfcf,
                Tcf,
                LookAhead
            }

            private static EgpwsDatabase _database;
            /// <summary>
            /// Recomputed on every access by appending a literal backslash and the file name to the
            /// database folder, so folder X gives X\egpws.xml.
            /// </summary>
            private string DatabasePath => DataPaths.GetFolder(DataPaths.Folder.Database) + @"\egpws.xml";

            public DatabaseConfig()
            {
                Initialize();
            }
        }
    }
}
