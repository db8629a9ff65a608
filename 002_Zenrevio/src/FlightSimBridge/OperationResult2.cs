/*
 * Operation outcome; Failed is zero, so a default value reads as failure.
 */
namespace FlightSimBridge;

internal enum OperationResult2 
{
  Failed = 0,
  Succeeded = 1
}
