/*
 * A flat record of twenty-three integers and two fixed-width strings, laid out in declaration
 * order (the C# default for structs) so it can be marshaled to or from an unmanaged block.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    internal struct AircraftConfig
    {
        public int Value01;

        public int Value02;

        public int Value03;

        public int Value04;

        public int Value05;

        public int Value06;

        public int Value07;

        public int Value08;

        public int Value09;

        public int Value10;

        public int Value11;

        public int Value12;

        public int Value13;

        public int Value14;

        public int Value15;

        public int Value16;

        public int Value17;

        public int Value18;

        public int Value19;

        public int Value20;

        public int Value21;

        /// <summary>
        /// ByValTStr with SizeConst 5 keeps the string inline in a 5-character buffer that includes
        /// the terminator, so at most 4 characters survive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ShortCode;

        /// <summary>
        /// Same rule here: the 9-character buffer keeps at most 8 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string LongCode;

        public int Value22;

        public int Value23;
    }
}
