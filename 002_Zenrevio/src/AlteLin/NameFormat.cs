/*
 * Assigns fixed numeric codes to hardware variants. The codes are sparse, with gaps such as 4–9
 * and 12–14, so they must be matched exactly and not treated as a range or index. 255 is reserved
 * for the unsupported case.
 */
namespace AlteLin
{
    internal enum NameFormat
    {
        /// <summary>
        /// Casting an unlisted number to this enum still succeeds, so Enum.IsDefined is needed to
        /// detect it.
        /// </summary>
        PoKeys55v1 = 0,
        PoKeys55v2 = 1,
        PoKeys55v3 = 2,
        PoKeys55_Recovery = 3,
        PoKeys56U = 10,
        PoKeys56E = 11,
        PoKeys56U_recovery = 15,
        PoKeys56E_recovery = 16,
        PoTLog27U = 20,
        PoTLog27E = 21,
        PoKeys57Uv0 = 28,
        PoKeys57Ev0 = 29,
        PoKeys57U = 30,
        PoKeys57E = 31,
        PoKeys57CNC = 32,
        PoPLC57NG = 37,
        PoKeys57CNCdb25 = 38,
        PoKeys57Utest = 39,
        PoKeys58EU = 40,
        PoBootload = 41,
        PoPLC = 50,
        UnsupportedDevice = 255
    }
}
