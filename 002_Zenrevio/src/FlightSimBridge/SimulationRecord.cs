/*
 * Sequential marshaling record of 21 ints, then two inline fixed-width strings of 5 and 9
 * characters, then two more ints.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    struct SimulationRecord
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
        /// ByValTStr counts the terminating null within SizeConst, so at most 4 and 8 characters
        /// survive marshaling; with the default ANSI charset these two strings fill bytes 84 to 97.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ShortCode;

        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string LongCode;

        /// <summary>
        /// Two padding bytes place this int at offset 100, so the whole record marshals to 108
        /// bytes.
        /// </summary>
        public int Value22;

        public int Value23;
    }
}
