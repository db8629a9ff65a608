/*
 * Four strategies for combining collections; Concat is the zero default value.
 */
namespace FlightSimBridge;

public enum MergeStrategy
{
  Concat,
  Union,
  Replace,
  Merge,
}
