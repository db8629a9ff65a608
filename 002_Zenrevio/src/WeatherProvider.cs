/*
 * Exposes weather environment settings, a wind shear layer and icing levels, as XML-serializable
 * classes nested in Models. The three static methods share one pattern: each fetches an object
 * from Module1.Invoke.Invoke by a fixed integer key, casts it to a private delegate type, and
 * calls it. InvokeInitializer returns nothing, while GetWindshear and GetIcing return the model
 * their delegate produces.
 */
using System;
using System.Xml.Serialization;


public class WeatherProvider {

    private static WeatherProvider.Models.EnvironmentConfig _environment;


    internal static void InvokeInitializer() {
        // The bare rethrow hands any exception to the caller with its stack trace intact,
        // including an InvalidCastException when the fetched object is not an
        // EnvironmentInitializer.
        try {
            ( ( EnvironmentInitializer ) Module1.Invoke.Invoke( 13944 ) ).Invoke();
        } catch {
            throw;
        }
    }


    public static WeatherProvider.Models.WindshearModel GetWindshear() {
        try {
            // Key 13945 has to yield a WindshearFactory, otherwise the cast throws.
            return ( ( WindshearFactory ) Module1.Invoke.Invoke( 13945 ) ).Invoke();
        } catch {
            throw;
        }
    }

    public static WeatherProvider.Models.IcingSettings GetIcing() {
        try {
            // Key 13946 has to yield an IcingFactory, otherwise the cast throws.
            return ( ( IcingFactory ) Module1.Invoke.Invoke( 13946 ) ).Invoke();
        } catch {
            throw;
        }
    }

    public class Models {

        /// <summary>
        /// Environment Data XML instance
        /// </summary>
        [Serializable]
        [XmlRoot( "Environment" )]
        public class EnvironmentConfig {
            /// <summary>
            /// XmlSerializer runs these initializers before reading, so a missing windshear or
            /// icing element leaves the default model in place.
            /// </summary>
            [XmlElement( "windshear" )]
            public WeatherProvider.Models.WindshearModel Windshear { get; set; } = new WeatherProvider.Models.WindshearModel();


            [XmlElement( "icing" )]
            public WeatherProvider.Models.IcingSettings Icing { get; set; } = new WeatherProvider.Models.IcingSettings();

        }

        //WindhShear Model
        public class WindshearModel {

            /// <summary>
            /// Height kof the windshere layer above sea level
            /// </summary>
            [XmlAttribute( "altitude" )]
            public float Altitude { get; set; } = 50F;

            /// <summary>
            /// Radial Size of the cylindrical windshere layer
            /// </summary>
            [XmlAttribute( "radius" )]
            public float Radius { get; set; } = 200F;

            /// <summary>
            /// Height of the cylindrical windshere layer
            /// </summary>
            [XmlAttribute( "height" )]
            public float Height { get; set; } = 1000F;


            #region "Core of Windshere events"
            /// <summary>
            /// CoreRate defaults to -8 and SinkRate to 8, so by default the two have opposite
            /// signs.
            /// </summary>
            [XmlAttribute( "coreRate" )]
            public float CoreRate { get; set; } = -8F;

            [XmlAttribute( "coreTurbulence" )]
            public float CoreTurbulence { get; set; } = 16F;
            #endregion

            #region "Sink of windshere events"
            [XmlAttribute( "sinkRate" )]
            public float SinkRate { get; set; } = 8F;

            [XmlAttribute( "sinkTurbulence" )]
            public float SinkTurbulence { get; set; } = 8F;
            #endregion

            [XmlAttribute( "coreSize" )]
            public float CoreSize { get; set; } = 200F;

            [XmlAttribute( "coreTransitionSize" )]
            public float CoreTransitionSize { get; set; } = 5F;

            /// <summary>
            /// Both sink sizes stay zero unless their attributes are present.
            /// </summary>
            [XmlAttribute( "sinkLayerSize" )]
            public float SinkLayerSize { get; set; } = default( float );

            [XmlAttribute( "sinkTransitionSize" )]
            public float SinkTransitionSize { get; set; } = default( float );
        }

        public class IcingSettings {
            [XmlAttribute( "maxIceWeight" )]
            public int MaxIceWeight { get; set; } = 16000;

            [XmlElement( "quick" )]
            public WeatherProvider.Models.IcingLevel Quick { get; set; } = new WeatherProvider.Models.IcingLevel { Initial = 0.8, Max = 1 };


            [XmlElement( "moderate" )]
            public WeatherProvider.Models.IcingLevel Moderate { get; set; } = new WeatherProvider.Models.IcingLevel { Initial = 0, Max = 0.5 };


            [XmlElement( "severe" )]
            public WeatherProvider.Models.IcingLevel Severe { get; set; } = new WeatherProvider.Models.IcingLevel { Initial = 0, Max = 1 };

        }

        public class IcingLevel {
            /// <summary>
            /// Has no default, so it stays null when the id attribute is missing.
            /// </summary>
            [XmlAttribute( "id" )]
            public string Id { get; set; }

            /// <summary>
            /// Initial Icing Weight Contribution
            /// </summary>
            [XmlElement( "initial" )]
            public double Initial { get; set; }

            [XmlElement( "max" )]
            public double Max { get; set; }
        }
    }

    /// <summary>
    /// These delegate types are used only to type the objects returned by Module1.Invoke.Invoke.
    /// Each signature must match what its key yields.
    /// </summary>
    private delegate void EnvironmentInitializer();

    private delegate WeatherProvider.Models.WindshearModel WindshearFactory();

    private delegate WeatherProvider.Models.IcingSettings IcingFactory();
}
