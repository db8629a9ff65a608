namespace CyvoTor
{
    /// <summary>
    /// The magnetic variation (east positive) at a place, for turning true courses into magnetic
    /// ones and back. The variation comes from the program's declination model (the global
    /// MagneticDeclination, which reads magdec.bgl); its instance and queries are hidden bodies
    /// (Module1 12634-12637), so magVar stops there.
    /// </summary>
    public class MagDec
    {
        public static readonly MagDec instance = new MagDec();

        public float magVar(double lat, double lon)
        {
            return MagneticDeclination.Instance.GetDeclination(lat, lon);
        }

        /// <summary>The true course of a magnetic one (a leg's course, which may be unset: taken as 0).</summary>
        public float magneticToTrue(double? magnetic, double lat, double lon)
        {
            return (float)((magnetic.GetValueOrDefault() + magVar(lat, lon) + 360.0) % 360.0);
        }

        public float trueToMagnetic(double trueCourse, double lat, double lon)
        {
            return (float)((trueCourse - magVar(lat, lon) + 360.0) % 360.0);
        }
    }
}
