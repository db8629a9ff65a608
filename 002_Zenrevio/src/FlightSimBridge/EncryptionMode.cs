/*
 * Three encryption modes; RSA is 0, so it is also the enum's default value.
 */
namespace FlightSimBridge;

internal enum EncryptionMode {
  RSA = 0,
  Compatible = 1,
  None = 2,
}
