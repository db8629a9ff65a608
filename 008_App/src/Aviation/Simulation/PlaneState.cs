/*
 * Packed, sequential record of plane position, attitude, ground state and indicated airspeed. The
 * SimVarInfo on each field gives a variable name and unit, and the field order fixes the byte
 * layout.
 */
using System.Runtime.InteropServices;
namespace Aviation.Simulation {
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
  internal struct PlaneState {
    [SimVarInfo("Plane Latitude", "degrees")]
    public double Latitude;

    [SimVarInfo("Plane Longitude", "degrees")]
    public double Longitude;

    [SimVarInfo("Plane Altitude", "feet")]
    public double Altitude;

    [SimVarInfo("Plane Pitch Degrees", "degrees")]
    public double PitchDegrees;

    [SimVarInfo("Plane Bank Degrees", "degrees")]
    public double BankDegrees;

    [SimVarInfo("Plane heading Degrees magnetic", "degrees")]
    public double HeadingDegreesMagnetic;

    /// <summary>
    /// The bool variable is held in a four-byte uint, so the field keeps that width in the packed
    /// layout.
    /// </summary>
    [SimVarInfo("Sim on ground", "bool")]
    public uint OnGround;

    [SimVarInfo("Airspeed indicated", "knots")]
    public uint AirspeedIndicated;
  }
}
