/*
 * Status, flag, value and selector fields in a fixed order for native interop.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal struct RawRecord
    {
        // Note, must be in order

        public byte Status;

        public byte Flag1;
        public byte Flag2;
        public byte Flag3;

        public int Value1;
        /// <summary>
        /// With no Pack setting, default sequential layout pads after Phase: Value1 at 4, Phase at
        /// 8, Value2 at 12, Value3 at 16, selectors 20 to 26, size 28.
        /// </summary>
        public byte Phase;
        public int Value2;
        public int Value3;

        public byte Selector1;
        public byte Selector2;
        public byte Selector3;
        public byte Selector4;
        public byte Selector5;
        public byte Selector6;
        public byte Selector7;

    }
#pragma warning restore 169

#pragma warning restore 649
}
