/*
 * Wind layer aloft that passes the type string A to Wind.
 */
using System;
using System.Runtime.Serialization;

namespace GalveVio.Weather
{
    [DataContract]
    internal partial class WindsAloft : Wind, IComparable
    {
        public WindsAloft() : base("A")
        {
        }
    }
}
