namespace FlightSimBridge;

/// <summary>
/// ATC facility identifiers.
/// </summary>
internal enum AtcFacility {
  /// <summary>
  /// NONE is 0, so a default-initialized field of this type means no facility.
  /// </summary>
  NONE,

  ATIS,

  CLEARANCEDELIVERY,

  GROUND,

  TOWER,

  CENTER,

  APPROACH,

  DEPARTURE,

  FSS,

  CTAF,

  ASOS
}
