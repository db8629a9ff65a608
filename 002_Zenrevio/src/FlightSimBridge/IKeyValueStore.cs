/*
 * Fetches an _wcaBJbfFEuxARWH7ssjN9O84lfN by index, reads a key, and sets string values by key.
 */
namespace FlightSimBridge;

public interface IKeyValueStore {
  _wcaBJbfFEuxARWH7ssjN9O84lfN GetItem(int index);

  string GetKey();

  void SetValue(string key, string value);
}
