using System;

namespace CyvoTor
{
    /// <summary>
    /// The magnetic variation (east positive) at a place, for turning true courses into magnetic
    /// ones and back. The variation itself comes from the declination grid (magdec.bgl) that the
    /// program's declination model reads; that model's bodies are hidden (the global
    /// MagneticDeclination, Module1 12634-12637), so magVar stops there.
    /// </summary>
    public class MagDec
    {
        public static readonly MagDec instance = new MagDec();

        public float magVar(double lat, double lon)
        {
            throw new NotSupportedException("magnetic variation: the declination model is hidden (MagneticDeclination, Module1 12635)");
        }

        public double magneticToTrue(double magnetic, double lat, double lon)
        {
            return (magnetic + magVar(lat, lon) + 360.0) % 360.0;
        }

        public double trueToMagnetic(double trueCourse, double lat, double lon)
        {
            return (trueCourse - magVar(lat, lon) + 360.0) % 360.0;
        }
    }
}
