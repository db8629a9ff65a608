/*
 * Supplies one angle-of-attack reading taken from the aircraft's EnableClient value and registers
 * an ATA 34 failure for it. While that failure is active the reading is 0.
 */
using CyvoTor;
using BeldaLor;
using FSUIPC;

namespace ZenreVio
{
    /// <summary>
    /// AoA source class.
    /// </summary>
    sealed class AssemblyResolver : Element
    {
        PathTree aircraft;
        /// <summary>
        /// AoA failure.
        /// </summary>
        public Failure AoAFailed;
        public AssemblyResolver(string parentVersion, PathTree propStoreLength)
            : base(parentVersion + " " + CyvoTor.Database.AoA_Sensor)
        {
            aircraft = propStoreLength;
            // The failure name and ID both append the side label, so the two sensors get separate
            // failures.
            AoAFailed = new Failure(CyvoTor.Failures.AOA_FAILURE + " " + parentVersion, null, new ATA(new short[] { 34 }), CyvoTor.Failures.AOA_FAILURE + " " + parentVersion, CyvoTor.Failures.AOA_FAILURE_DESC, parentVersion, Element.Emergency);
        }
        /// <summary>
        /// AoA in deg.
        /// </summary>
        public double aoa {
            get {
                // A null failure counts as healthy, so the live value passes through.
                if (AoAFailed==null || !AoAFailed.failed)
                    return aircraft.EnableClient;
                else
                    return 0;
            }
        }
    }
}
