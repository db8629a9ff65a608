/*
 * Thirteen warning groups; NONE is 0, so unset values read NONE.
 */
namespace ZenreVio
{
    public enum warningGroupEnum
    {
        NONE,
        FLT_CONT,
        ELEC,
        IRS,
        APU,
        FUEL,
        OVHT_DET,
        ANTI_ICE,
        ENG,
        HYD,
        OVERHEAD,
        DOORS,
        AIR_COND
    }
}
