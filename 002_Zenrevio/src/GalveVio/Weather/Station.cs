using System;

namespace GalveVio.Weather
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using AlteLin;

    [DataContract]
    public partial class Station : Object, IStringCodec
    {
        /// <summary>
        /// Backing field for Icao; null until it is set.
        /// </summary>
        private string _icao;
        #region Properties

        /// <summary>
        /// ICAO of the station the METAR it refered to
        /// </summary>
        [DataMember]
        public string Icao { [MethodImpl(MethodImplOptions.NoInlining)] get => _icao; [MethodImpl(MethodImplOptions.NoInlining)] set => _icao = value; }

        #endregion Properties

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Format(IFormatOptions options)
        {
            // Returns the ICAO code unchanged and ignores the options, so a null Icao yields null.
            return Icao;
        }

        #region Object override

        /// <summary>
        /// Initializes a new instance of the Station class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Station()
        { }

        #endregion Object override
    }
}
