/*
 * Public list of four target platforms; the first member is the zero default.
 */
namespace Annotations 
    {
    public enum SimulatorPlatform
        {
        MSFS
        ,XPlane
        ,Embedded
        ,SimConnect
        }
    }
