/*
 * Fourteen radio IDs, NAV1 = 0; COM3 and XPDR2 are appended last, as 12 and 13.
 */
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace BeldaLor
{
    public enum RadioIDEnum
    {
        NAV1,
        NAV2,
        ADF1,
        ADF2,
        COM1,
        COM2,
        XPDR,
        HF1,
        HF2,
        Marker,
        ILS1,
        ILS2,
        COM3,
        XPDR2
    }
}
