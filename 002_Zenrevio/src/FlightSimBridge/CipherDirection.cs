/*
 * Cipher direction; Encrypt is zero, so it is the default value.
 */
namespace FlightSimBridge;

internal enum CipherDirection 
{
  Encrypt = 0,
  Decrypt = 1,
}
