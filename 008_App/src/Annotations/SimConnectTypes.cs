/*
 * Declares enumerations for surface kinds, parking spots, autopilot flags, measurement units,
 * refresh rates and view commands, plus packed value structs for waypoints, sizes, vectors and
 * bounding boxes. The surface and parking enums carry explicit numbers. Each struct uses one-byte
 * packing, so its byte layout follows field order exactly, with no padding. The enums without
 * explicit values take their numbers from declaration order, starting at 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
  /// <summary>
  /// Real surfaces run consecutively from 0 to 24, and LAST = 25 marks the end of that range.
  /// UNKNOWN (254) and UNDEFINED (255) lie outside it, so a check such as value &lt; LAST excludes
  /// them.
  /// </summary>
  internal enum SurfaceType
  {
    SIMCONNECT_SURFACE_TYPE_CONCRETE = 0,
    SIMCONNECT_SURFACE_TYPE_GRASS = 1,
    SIMCONNECT_SURFACE_TYPE_WATER = 2,
    SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY = 3,
    SIMCONNECT_SURFACE_TYPE_ASPHALT = 4,
    SIMCONNECT_SURFACE_TYPE_SHORT_GRASS = 5,
    SIMCONNECT_SURFACE_TYPE_LONG_GRASS = 6,
    SIMCONNECT_SURFACE_TYPE_HARD_TURF = 7,
    SIMCONNECT_SURFACE_TYPE_SNOW = 8,
    SIMCONNECT_SURFACE_TYPE_ICE = 9,
    SIMCONNECT_SURFACE_TYPE_URBAN = 10,
    SIMCONNECT_SURFACE_TYPE_FOREST = 11,
    SIMCONNECT_SURFACE_TYPE_DIRT = 12,
    SIMCONNECT_SURFACE_TYPE_CORAL = 13,
    SIMCONNECT_SURFACE_TYPE_GRAVEL = 14,
    SIMCONNECT_SURFACE_TYPE_OIL_TREATED = 15,
    SIMCONNECT_SURFACE_TYPE_STEEL_MATS = 16,
    SIMCONNECT_SURFACE_TYPE_BITUMINUS = 17,
    SIMCONNECT_SURFACE_TYPE_BRICK = 18,
    SIMCONNECT_SURFACE_TYPE_MACADAM = 19,
    SIMCONNECT_SURFACE_TYPE_PLANKS = 20,
    SIMCONNECT_SURFACE_TYPE_SAND = 21,
    SIMCONNECT_SURFACE_TYPE_SHALE = 22,
    SIMCONNECT_SURFACE_TYPE_TARMAC = 23,
    SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK = 24,
    SIMCONNECT_SURFACE_TYPE_LAST = 25,
    SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
    SIMCONNECT_SURFACE_TYPE_UNDEFINED = 255
  }

  /// <summary>
  /// 0 is none, 1 is generic parking, 2 to 9 are the eight compass directions, 10 is gate and 11 is
  /// dock. Lettered gates run from 12 for A, so GATE_C is 12 + 2 = 14 and GATE_Z is 37.
  /// </summary>
  internal enum ParkingType2
  {
    SIMCONNECT_PARKING_NONE = 0,
    SIMCONNECT_PARKING_PARKING = 1,
    SIMCONNECT_PARKING_N_PARKING = 2,
    SIMCONNECT_PARKING_NE_PARKING = 3,
    SIMCONNECT_PARKING_E_PARKING = 4,
    SIMCONNECT_PARKING_SE_PARKING = 5,
    SIMCONNECT_PARKING_S_PARKING = 6,
    SIMCONNECT_PARKING_SW_PARKING = 7,
    SIMCONNECT_PARKING_W_PARKING = 8,
    SIMCONNECT_PARKING_NW_PARKING = 9,
    SIMCONNECT_PARKING_GATE = 10,
    SIMCONNECT_PARKING_DOCK = 11,
    SIMCONNECT_PARKING_GATE_A = 12,
    SIMCONNECT_PARKING_GATE_B = 13,
    SIMCONNECT_PARKING_GATE_C = 14,
    SIMCONNECT_PARKING_GATE_D = 15,
    SIMCONNECT_PARKING_GATE_E = 16,
    SIMCONNECT_PARKING_GATE_F = 17,
    SIMCONNECT_PARKING_GATE_G = 18,
    SIMCONNECT_PARKING_GATE_H = 19,
    SIMCONNECT_PARKING_GATE_I = 20,
    SIMCONNECT_PARKING_GATE_J = 21,
    SIMCONNECT_PARKING_GATE_K = 22,
    SIMCONNECT_PARKING_GATE_L = 23,
    SIMCONNECT_PARKING_GATE_M = 24,
    SIMCONNECT_PARKING_GATE_N = 25,
    SIMCONNECT_PARKING_GATE_O = 26,
    SIMCONNECT_PARKING_GATE_P = 27,
    SIMCONNECT_PARKING_GATE_Q = 28,
    SIMCONNECT_PARKING_GATE_R = 29,
    SIMCONNECT_PARKING_GATE_S = 30,
    SIMCONNECT_PARKING_GATE_T = 31,
    SIMCONNECT_PARKING_GATE_U = 32,
    SIMCONNECT_PARKING_GATE_V = 33,
    SIMCONNECT_PARKING_GATE_W = 34,
    SIMCONNECT_PARKING_GATE_X = 35,
    SIMCONNECT_PARKING_GATE_Y = 36,
    SIMCONNECT_PARKING_GATE_Z = 37
  }

  /// <summary>
  /// Pack = 1 removes alignment padding: the three doubles fill bytes 0 to 23, Flags fills 24 to
  /// 27, Heading starts at 28 and Throttle at 36, for 44 bytes in total. Default packing would push
  /// Heading to 32.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct Waypoint
  {
    public double Latitude;
    public double Longitude;
    public double Altitude;
    public uint Flags;
    public double Heading;
    public double Throttle;
  }

  /// <summary>
  /// Low bits 4 to 32 and high bits from 0x100000 combine freely; for example, SPEED_REQUESTED |
  /// ON_GROUND is 0x100004.
  /// </summary>
  [Flags]
  internal enum AutopilotFlags
  {
    NONE = 0,
    SPEED_REQUESTED = 4,
    THROTTLE_REQUESTED = 8,
    COMPUTE_VERTICAL_SPEED = 16,
    ALTITUDE_IS_AGL = 32,
    ON_GROUND = 0x100000,
    REVERSE = 0x200000,
    WRAP_TO_FIRST = 0x400000
  }

  /// <summary>
  /// Two uints make an 8-byte struct.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct SizePair
  {
    public uint Width;
    public uint Height;
  }

  /// <summary>
  /// Three doubles give 24 bytes, in X, Y, Z order.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct Vector3
  {
    public double X;
    public double Y;
    public double Z;
  }

  /// <summary>
  /// The minimum corner comes first, then the maximum corner, for 48 bytes in total.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct BoundingBox
  {
    public double MinX;
    public double MinY;
    public double MinZ;
    public double MaxX;
    public double MaxY;
    public double MaxZ;
  }

  internal enum MeasureUnit
  {
    RADIANS,
    DEGREES,
    METERS
  }

  /// <summary>
  /// A field of this type that is never assigned reads as NEVER, because that member is 0.
  /// </summary>
  internal enum RefreshRate
  {
    NEVER,
    ONCE,
    VISUAL_FRAME,
    SIM_FRAME,
    SECOND
  }

  /// <summary>
  /// Numbers follow declaration order from 0, so inserting or reordering a member shifts the value
  /// of every member after it.
  /// </summary>
  internal enum ViewCommand
  {
    ChaseViewDistanceAdd,
    ChaseViewDistanceSub,
    ChaseViewNext,
    ChaseViewPrev,
    ChaseViewToggle,
    EyepointBack,
    EyepointDown,
    EyepointForward,
    EyepointLeft,
    EyepointReset,
    EyepointRight,
    EyepointUp,
    PanDown,
    PanLeft,
    PanLeftDown,
    PanLeftUp,
    PanReset,
    PanResetCockpit,
    PanRight,
    PanRightDown,
    PanRightUp,
    PanTiltLeft,
    PanTiltRight,
    PanUp,
    ViewCockpitForward,
    ViewDown,
    ViewForward,
    ViewForwardLeft,
    ViewForwardLeftUp,
    ViewForwardRight,
    ViewForwardRightUp,
    ViewForwardUp,
    ViewLeft,
    ViewLeftUp,
    ViewMode,
    ViewModeRev,
    ViewRear,
    ViewRearLeft,
    ViewRearLeftUp,
    ViewRearRight,
    ViewRearRightUp,
    ViewRearUp,
    ViewReset,
    ViewRight,
    ViewRightUp,
    ViewUp,
    ViewVirtualCockpitForward,
    ZoomIn,
    ZoomMinus,
    ZoomOut,
    ZoomOutFine
  }
}
