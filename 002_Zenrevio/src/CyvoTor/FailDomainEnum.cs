/*
 * Fourteen failure domains, numbered Engine = 0 through FWS = 13 in declaration order.
 */
namespace CyvoTor
{
    public enum FailDomainEnum
    {
        Engine,
        Fuel,
        Electric,
        Busses,
        Displays,
        Pneumatic,
        Hydraulic,
        Heating,
        Navigation,
        Misc,
        Fire,
        Gear,
        SYSTEMB_AIR_GROUND,
        FWS
    }
}
