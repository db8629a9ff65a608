/*
 * Holds a temperature and a dew point in whole degrees Celsius, plus an optional altitude, as a
 * serializable data contract. The values are plain auto-properties with no checks, so a dew point
 * above the temperature is accepted.
 */
using System;

namespace GalveVio.Weather
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using AlteLin;

    [DataContract]
    public partial class Temperature : IStringCodec, IComparable
    {
        #region Properties

        /// <summary>
        /// Integer value of the temperature in degC
        /// </summary>
        [DataMember]
        public int Temp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Integer value of the dew point in degC
        /// </summary>
        [DataMember]
        public int DewPoint { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Null means no altitude was given, while Temp and DewPoint default to 0.
        /// </summary>
        [DataMember]
        public int? Altitude { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion Properties

        #region Object override

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Temperature()
        { }

        #endregion Object override
    }
}
