namespace FlightSimBridge;

/// <summary>
/// an enum describing which version of the flightsim software the client is connected to
/// </summary>
public enum SimulatorVersion {
  /// <summary>
  /// FSX Service Pack 2
  /// </summary>
  FSX_SP2,

  /// <summary>
  /// FSX Gold Edition (RTM)
  /// </summary>
  FSX_RTM,

  /// <summary>
  /// Lockheed Martin Prepar3D v1
  /// </summary>
  Prepar3Dv1_4,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_0,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_1,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_2,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_3,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_4,

  /// <summary>
  /// Lockheed Martin Prepar3D v2
  /// </summary>
  Prepar3Dv2_5,

  /// <summary>
  /// Lockheed Martin Prepar3D v3
  /// </summary>
  Prepar3Dv3_0,

  /// <summary>
  /// Lockheed Martin Prepar3D v3
  /// </summary>
  Prepar3Dv3_1,

  /// <summary>
  /// Lockheed Martin Prepar3D v3
  /// </summary>
  Prepar3Dv3_2,

  /// <summary>
  /// Lockheed Martin Prepar3D v3
  /// </summary>
  Prepar3Dv3_3,

  /// <summary>
  /// Lockheed Martin Prepar3D v3
  /// </summary>
  Prepar3Dv3_4,

  /// <summary>
  /// Lockheed Martin Prepar3D v4
  /// </summary>
  Prepar3Dv4_0,

  /// <summary>
  /// Lockheed Martin Prepar3D v4
  /// </summary>
  Prepar3Dv4_1,

  /// <summary>
  /// Member with no summary, listed last after the Prepar3D entries.
  /// </summary>
  FSW
}
