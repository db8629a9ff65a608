using BeldaLor;

namespace FlightSimBridge;

/// <summary>
/// Public interface that allows access to information about a map item.
/// </summary>
public interface IMapItem {
  /// <summary>
  /// Gets the latitude of the map item.
  /// </summary>
  /// <returns></returns>
  double GetLatitude();

  /// <summary>
  /// Gets the longitude of the map item.
  /// </summary>
  /// <returns></returns>
  double GetLongitude();

  /// <summary>
  /// Gets the type of the map item.
  /// </summary>
  /// <returns></returns>
  MapItem.MapItemType GetItemType();

  /// <summary>
  /// Gets a string representing any additional detail pertaining to the map item.
  /// </summary>
  /// <returns></returns>
  string GetLabel();
}
